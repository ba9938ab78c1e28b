/*
 * Sends a toll-tag recharge and retrieves its tickets. SaleRedesPeaje fills a request from the
 * logged-in user and the tag, then picks one of two endpoints by brand. The ticket lookups pass
 * the folio with a ticket name for each brand. Results use the same codes as the other sales: 03
 * for a subtotal not above zero, and 99 for any exception or null reply. With no logged-in user,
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
        #region RedesPeaje
        public async Task<TransactionResponse> SaleRedesPeaje(string strTag, string strBrand, string strProductCode, double dbSubTotal, double dbFee, double dbTotal)
        {
            TransactionResponse trResponse = new TransactionResponse();
            try
            {
                if (UserConf.UserInfo != null)
                {
                    RedesPeajeRequest request = new RedesPeajeRequest();

                    // dbSubTotal is the amount sent; a value of 0 or less gives code 03.
                    if (dbSubTotal > 0)
                    {
                        request.TTID = UserConf.UserInfo.TT_ID;
                        request.BEOwnerID = UserConf.UserInfo.BE_Owner_ID;
                        request.ParentID = UserConf.UserInfo.Parent_ID;
                        request.ClientID = UserConf.UserInfo.Client_ID;
                        request.ProductCode = strProductCode;
                        request.ProductAmount = dbSubTotal;
                        request.CurrencyID = UserConf.UserInfo.Currency_ID;
                        // The tag is sent both as the reference and as the tag.
                        request.Reference = strTag;
                        request.Tag = strTag;
                        request.Dv = string.Empty;
                        request.MACAddress = Constants.MAC;
                        request.IMEI = Constants.IMEI;
                        request.STraceIP = Constants.IP_ADDRESS;
                        request.STracePort = 0;
                        request.UserLogin = UserConf.Login;
                        request.UserPassword = UserConf.Password;

                        var JsonObject = JObject.FromObject(new { request });
                        // The brand is lower-cased before comparing, so "TeleVia" matches. Every
                        // other brand, including an empty one, goes to the IAVE endpoint, and a
                        // null brand throws and gives 99.
                        if (strBrand.ToLower().Equals("televia"))
                        {
                            trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(JsonObject, Constants.SEND_TELEVIA_SALE));
                        }
                        else
                        {
                            trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(JsonObject, Constants.SEND_IAVE_SALE));
                        }
                        // A null deserialization result is replaced with code 99.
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

        public async Task<string> IsTicketTelevia(string strFolio)
        {
            // A non-numeric folio or language setting throws to the caller, as in the other ticket
            // lookups.
            return await GetTeleviaTicket(UserConf.UserInfo.Client_ID, long.Parse(strFolio), TicketNames.TELEVIA, int.Parse(Utils.Settings.Language));
        }

        public async Task<string> IsTicketIave(string strFolio)
        {
            // Identical to the Televia lookup except for the ticket name and the lookup method.
            return await GetIaveTicket(UserConf.UserInfo.Client_ID, long.Parse(strFolio), TicketNames.IAVE, int.Parse(Utils.Settings.Language));
        }
        #endregion
    }
}
