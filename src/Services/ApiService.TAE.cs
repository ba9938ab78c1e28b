/*
 * Sends an airtime top-up sale for a phone number and product, returning the service's
 * TransactionResponse or a local code. An amount that is not positive gives code 03 and any
 * exception gives 99. With no logged-in user, the new response is returned without a code.
 * IsTicketTae fetches the ticket for a completed folio.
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
        #region TAE
        public async Task<TransactionResponse> SaleTAE(string strNumber, string strProductCode, string strProduct)
        {
            TransactionResponse trResponse = new TransactionResponse();
            try
            {
                if (UserConf.UserInfo != null)
                {
                    TAERequest request = new TAERequest();

                    // Parsed with Constants.cultureInfo, so the decimal separator follows that
                    // culture; text such as "abc" throws and ends up as code 99.
                    double amount = Convert.ToDouble(strProduct, Constants.cultureInfo);

                    // Values such as "0" or "-5" stop here with code 03, and nothing is sent.
                    if (amount > 0)
                    {
                        request.BEOwnerID = UserConf.UserInfo.BE_Owner_ID;
                        request.CellNumber = strNumber;
                        request.ClientID = UserConf.UserInfo.Client_ID;
                        request.CurrencyID = UserConf.UserInfo.Currency_ID;
                        request.IMEI = Constants.IMEI;
                        request.MACAddress = Constants.MAC;
                        request.ParentID = UserConf.UserInfo.Parent_ID;
                        request.ProductCode = strProductCode;
                        request.STraceIP = Constants.IP_ADDRESS;
                        request.STracePort = 0;
                        request.TTID = UserConf.UserInfo.TT_ID;
                        request.UserLogin = UserConf.Login;
                        request.UserPassword = UserConf.Password;

                        request.Brand_Code = "--";
                        request.ProductAmount = amount;

                        // Nests the fields under a request property before posting.
                        var JsonObject = JObject.FromObject(new { request });
                        trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(JsonObject, Constants.SEND_TOP_UP_SALE_2));

                        if (trResponse == null)
                            trResponse = new TransactionResponse { responseCode = "99" };
                    }
                    else
                        trResponse.responseCode = "03";
                }
            }
            catch
            (Exception)
            {
                trResponse.responseCode = "99";
            }

            return trResponse;
        }

        public async Task<string> IsTicketTae(string strFolio)
        {
            // Folio and language must be numeric; parse failures propagate to the caller.
            return await GetTaeTicket(UserConf.UserInfo.Client_ID, long.Parse(strFolio), TicketNames.TopUp, int.Parse(Utils.Settings.Language));
        }
        #endregion
    }
}
