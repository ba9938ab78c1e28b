using System.Collections.Generic;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class ApiServiceTests
    {
        [Fact]
        public void GetCodeDescription_names_the_code_and_reports_99_as_20()
        {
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
            Assert.Equal("Error #20\nServicio no disponible", apiService.GetCodeDescription("99"));
        }
    }
}
