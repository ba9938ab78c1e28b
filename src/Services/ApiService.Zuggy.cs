/*
 * Sends a Zuggy sale for a phone number and e-mail and fetches its ticket. SaleZuggy parses the
 * amount text, checks that it is positive and posts a request built from the logged-in user. It
 * returns 03 for a zero or negative amount, and 99 for any exception or null reply. With no user,
 * the response is returned without a code.
 */
using System;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melretix.Services
{
    public partial class ApiService
    {
        #region Zuggy
        public async Task<TransactionResponse> SaleZuggy(string strNumber, string strAmount, string strProductCode, string strEmail)
        {
            TransactionResponse trResponse = new TransactionResponse();
            try
            {
                if (UserConf.UserInfo != null)
                {
                    ZuggyRequest request = new ZuggyRequest();

                    // Parsed with Constants.cultureInfo; text that cannot be parsed throws and
                    // becomes code 99.
                    double amount = Convert.ToDouble(strAmount, Constants.cultureInfo);

                    if (amount > 0)
                    {
                        request.BEOwnerID = UserConf.UserInfo.BE_Owner_ID;
                        request.CellNumber = strNumber;
                        request.ClientID = UserConf.UserInfo.Client_ID;
                        request.CurrencyID = UserConf.UserInfo.Currency_ID;
                        request.IMEI = Constants.IMEI;
                        request.MACAddress = Constants.MAC;
                        request.ParentID = UserConf.UserInfo.Parent_ID;
                        request.STraceIP = Constants.IP_ADDRESS;
                        request.STracePort = 0;
                        request.TTID = UserConf.UserInfo.TT_ID;
                        request.UserLogin = UserConf.Login;
                        request.UserPassword = UserConf.Password;
                        request.Email = strEmail;

                        // The parsed number is sent, not the original text.
                        request.ProductAmount = amount;
                        request.ProductCode = strProductCode;

                        // Nests the fields under a request property before posting.
                        var JsonObject = JObject.FromObject(new { request });
                        trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(JsonObject, Constants.SEND_ZUGGY_SALE));
                        if (trResponse == null)
                            trResponse = new TransactionResponse { responseCode = "99" };
                    }
                    else
                        trResponse.responseCode = "03";
                }
            }
            catch (Exception)
            {
                trResponse.responseCode = "99";
            }

            return trResponse;
        }

        public async Task<string> IsTicketZuggy(string strFolio)
        {
            // Folio and language go through long.Parse and int.Parse, and their failures are not
            // caught here.
            return await GetZuggyTicket(UserConf.UserInfo.Client_ID, long.Parse(strFolio), TicketNames.Zuggy, int.Parse(Utils.Settings.Language));
        }
        #endregion
    }
}
