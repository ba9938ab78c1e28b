/*
 * Tests two ApiService methods against data written into the static UserConf and Dictionary
 * holders. The first test covers how result codes become messages. The second covers how one
 * sub-product type's products become a JSON array. Each test sets the static state it needs before
 * creating the service.
 */
using System.Collections.Generic;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melretix.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which keeps these tests from changing
    /// the shared static state while another test in the collection reads it.
    /// </summary>
    [Collection("App")]
    public class ApiServiceTests
    {
        [Fact]
        public void GetCodeDescription_names_the_code_and_reports_99_as_20()
        {
            // The expected messages are built from these labels: "Error" + " #05\n" + the code's
            // description, or the success label + "!".
            Dictionary.LABEL_ERROR_VALUE = "Error";
            Dictionary.LABEL_SUCCESS_TRANSACTION_VALUE = "Transacción exitosa";
            UserConf.UserInfo = new UserInformation
            {
                Error_Codes = new List<ErrorCode>
                {
                    new ErrorCode { Error_Code = "05", Error_Description = "Saldo insuficiente" },
                    new ErrorCode { Error_Code = "20", Error_Description = "Servicio no disponible" }
                }
            };
            var apiService = new ApiService();

            Assert.Equal("Transacción exitosa!", apiService.GetCodeDescription("00"));
            Assert.Equal("Error #05\nSaldo insuficiente", apiService.GetCodeDescription("05"));
            // Code 99 has no entry of its own, and the test expects it to come back as code 20,
            // with code 20's number and description.
            Assert.Equal("Error #20\nServicio no disponible", apiService.GetCodeDescription("99"));

            // With no user info loaded the error still comes back, with the code alone.
            UserConf.UserInfo = null;
            Assert.Equal("Error #11\n", apiService.FillSaleTokaObject("5512340001", "TOKA01", "ana.ruiz@mail.example").Result);
        }

        [Fact]
        public void GetProductsSaleType_lists_only_the_asked_types_under_the_keys_the_screens_read()
        {
            UserConf.UserInfo = new UserInformation();
            UserConf.Products = new Dictionary<int, ProductsDicValueResponse[]>
            {
                [SubProductTypes.TAE.ToInt()] = new[]
                {
                    new ProductsDicValueResponse { Product_Code = "CMX050", Product_Allias = "Celumex $50", Brand_Code = "CMX", Brand_Name = "Celumex", Public_Price = 50m, Transaction_Fee = 0m }
                },
                [SubProductTypes.Zuggy.ToInt()] = new[]
                {
                    new ProductsDicValueResponse { Product_Code = "ZG_CINE100", Product_Allias = "Cine", Brand_Code = "ZG", Brand_Name = "Zuggy", Public_Price = 100m, Transaction_Fee = 5m }
                }
            };
            var apiService = new ApiService();

            // The TAE product is also loaded, so Assert.Single checks that only the asked type is
            // listed.
            var products = JArray.Parse(apiService.GetProductsSaleType(SubProductTypes.Zuggy).Result);

            var product = Assert.Single(products);
            // The keys map product to Product_Code, code to Brand_Code, name to Product_Allias
            // (not Brand_Name), fee to Transaction_Fee and value to Public_Price.
            Assert.Equal("ZG_CINE100", (string)product["product"]);
            Assert.Equal("ZG", (string)product["code"]);
            Assert.Equal("Cine", (string)product["name"]);
            Assert.Equal(14, (int)product["sptID"]);
            Assert.Equal(5m, (decimal)product["fee"]);
            Assert.Equal(100m, (decimal)product["value"]);
            // A type with no entry in UserConf.Products is expected to give an empty string rather
            // than "[]".
            Assert.Equal(string.Empty, apiService.GetProductsSaleType(SubProductTypes.RedesDePeaje).Result);
        }
    }
}
