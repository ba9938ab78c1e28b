/*
 * Sets up, validates and sends a Toka cash-in. FillSaleTokaObject stores the reference and product
 * code in UserConf.newSaleTokaServices. ValidateTokaReference reads that object, so it must run
 * afterwards, and stores the reply in UserConf.TokaReferenceResponse. OtherServicesTokaCashIn
 * takes every sale value as an argument rather than from the stored object, and posts the request.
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
        #region Toka
        /// <summary>
        /// Replaces any earlier Toka sale with just these two fields. Returns an empty string on
        /// success, or the code 11 description when no user is logged in.
        /// </summary>
        public async Task<string> FillSaleTokaObject(string strReference, string strProductCode, string strUser)
        {
            string strMensajeError = string.Empty;

            if (UserConf.UserInfo != null)
            {
                UserConf.newSaleTokaServices = new SaleTokaServices()
                {
                    strProductCode = strProductCode,
                    strReference = strReference
                };
            }
            else
            {
                strMensajeError = GetCodeDescription("11");
            }
            return strMensajeError;
        }

        /// <summary>
        /// Without a logged-in user nothing is validated, and the empty string returned looks like
        /// success; a validation failure is reported as the code 99 description.
        /// </summary>
        private async Task<string> TokaValidateRefWCF(bool swUser = false)
        {
            string strMensajeError = string.Empty;

            if (UserConf.UserInfo != null)
            {
                strMensajeError = await ValidateTokaReference(swUser);

                if (!string.IsNullOrEmpty(strMensajeError))
                {
                    strMensajeError = GetCodeDescription("99");
                }
                return strMensajeError;
            }
            return strMensajeError;
        }

        /// <summary>
        /// When swUser is true, Billing_Reference_Parity is added with the value 1; when it is
        /// false, the field is left out entirely rather than sent as 0.
        /// </summary>
        private async Task<string> ValidateTokaReference(bool swUser = false)
        {
            string strMensajeError = string.Empty;
            try
            {
                JObject jsonObject = new JObject();
                // A null newSaleTokaServices throws here and yields the validation error label.
                jsonObject["Reference"] = UserConf.newSaleTokaServices.strReference;
                jsonObject["Product_Code"] = UserConf.newSaleTokaServices.strProductCode;
                jsonObject["User_Login"] = UserConf.Login;

                if (swUser)
                    jsonObject["Billing_Reference_Parity"] = 1;

                var strResult = await M3rcurioWSAsync(jsonObject, Constants.SEND_REFERENCE_TOKA_VALIDATION);
                // A reply that fails to deserialize throws into the catch and gives the same
                // label.
                UserConf.TokaReferenceResponse = JsonConvert.DeserializeObject<tokaReferenceResponse>(strResult);
            }
            catch (Exception)
            {
                strMensajeError = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
            }
            return strMensajeError;
        }

        public async Task<TransactionResponse> OtherServicesTokaCashIn(string strName, string strReference, decimal dcmSubTotal, decimal dbFee, decimal dcmAmount, string strProductCode, int intCodeVerification)
        {
            TransactionResponse trResponse = new TransactionResponse();
            try
            {
                if (UserConf.UserInfo != null)
                {
                    TokaRequest request = new TokaRequest();

                    // dcmAmount decides whether anything is sent, while dcmSubTotal and dbFee are
                    // the values the request carries.
                    if (dcmAmount > 0)
                    {
                        request.Reference = strReference;
                        request.BEOwnerID = UserConf.UserInfo.BE_Owner_ID;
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
                        request.ProductCode = strProductCode;
                        request.ProductAmount = Convert.ToDouble(dcmSubTotal);
                        request.TransactionFee = Convert.ToDouble(dbFee);
                        // A value of 0 means no verification code and is sent as -1; any other
                        // value, e.g. 7 or -3, is sent unchanged.
                        request.BillingReferenceParity = intCodeVerification != 0 ? intCodeVerification : -1;
                        var TxOptionalFields = new System.Collections.Generic.List<OptionalFields>();
                        var TxOptionalField = new OptionalFields();
                        {
                            // The only optional field carries the user name; strName "abc" gives
                            // "user:abc", and a null name gives "user:".
                            TxOptionalField.name = "Adicionales";
                            TxOptionalField.value = ("user:" + strName);
                        }
                        TxOptionalFields.Add(TxOptionalField);
                        request.OptionalFields = TxOptionalFields;

                        var JsonObject = JObject.FromObject(new { request });
                        // As in the other sales, a null reply is turned into code 99 on the next
                        // line.
                        trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(JsonObject, Constants.SEND_SERVICES_TOKA));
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
        #endregion
    }
}
