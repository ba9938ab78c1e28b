/*
 * Prepares, validates and sends a bill payment, keeping the sale in the shared
 * UserConf.newSaleServices between calls. FillSaleObject checks the product and the verification
 * code and stores the sale. ValidateBPReference posts that sale to the reference-validation
 * endpoint and stores the reply in UserConf.ReferenceResponse. SaleServices repeats the product
 * checks and posts the payment. Failures come back as a message or a response code rather than an
 * exception, except where a method below lets one pass.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melretix.Services
{
    public partial class ApiService
    {
        #region PS
        /// <summary>
        /// Runs the reference validation only for a logged-in user; with no UserInfo it returns an
        /// empty string, the same value as success.
        /// </summary>
        private async Task<string> BillPaymentValidateRefWCF()
        {
            string strMensajeError = string.Empty;

            if (UserConf.UserInfo != null)
            {
                if (UserConf.Products.ContainsKey(SubProductTypes.PagoDeServiciosElektra.ToInt()))
                {
                    // SingleOrDefault throws InvalidOperationException if two products share the
                    // code, and nothing here catches it.
                    ProductsDicValueResponse productValues = UserConf.Products[SubProductTypes.PagoDeServiciosElektra.ToInt()].Where(p => p.Product_Code == UserConf.newSaleServices.strProductCode).SingleOrDefault();
                }
                strMensajeError = await ValidateBPReference();

                // Any validation failure is reported as the generic code 99 description instead of
                // the validation label.
                if (!string.IsNullOrEmpty(strMensajeError))
                {
                    strMensajeError = GetCodeDescription("99");
                }
            }

            return strMensajeError;
        }

        private async Task<string> ValidateBPReference()
        {
            string strMensajeError = string.Empty;
            try
            {
                JObject jsonObject = new JObject();
                // Every value comes from newSaleServices, so validateRef must already have filled it.
                // A null newSaleServices throws and yields the error label.
                jsonObject["Amount"] = UserConf.newSaleServices.dbSubTotal;
                jsonObject["Reference"] = UserConf.newSaleServices.strReference;
                jsonObject["Product_Code"] = UserConf.newSaleServices.strProductCode;
                jsonObject["Billing_Reference_Parity"] = UserConf.newSaleServices.intCodeVerification;
                jsonObject["User_Login"] = UserConf.Login;

                // A reply that fails to deserialize throws into the catch below, the same as a
                // transport failure.
                var strResult = await M3rcurioWSAsync(jsonObject, Constants.SEND_REFERENCE_VALIDATION);
                // FillSaleObject reads Billing_Code and the amounts from this stored reply.
                UserConf.ReferenceResponse = JsonConvert.DeserializeObject<bpReferenceResponse>(strResult);
            }
            catch (Exception)
            {
                strMensajeError = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
            }
            return strMensajeError;
        }

        /// <summary>
        /// Needs a logged-in user and a UserConf.ReferenceResponse already filled by reference
        /// validation, because its Billing_Code is read without a null check. Returns an empty
        /// string on success, otherwise a code description.
        /// </summary>
        public async Task<string> FillSaleObject(string strReference, string strProductCode, int intSptID, double dbFee, int intCodeVerification, double dbSubTotal)
        {
            string strMensajeError = string.Empty;

            if (UserConf.UserInfo != null)
            {
                // A missing sub-product type and a code with no match both give product null and
                // the code 28 message; more than one match throws.
                var product = (UserConf.Products.ContainsKey(intSptID)) ? UserConf.Products[intSptID].Where(p => p.Product_Code == strProductCode).SingleOrDefault() : null;
                if (product == null)
                {
                    strMensajeError = GetCodeDescription("28");
                }
                else
                {
                    // True only when exactly one config row has this key and its comma list
                    // contains the product code, e.g. value "P1,P2" with code "P2". No matching
                    // row gives false, and two rows make SingleOrDefault throw.
                    var CodeVerificationRequired = UserConf.Config
                        .Where(c => c.Applicative_Key == Constants.PRODUCT_VERIFICATION_CODE_CRITERIA && c.Applicative_Value.Split(',').Contains(strProductCode))
                        .Select(c => true)
                        .SingleOrDefault();

                    // A verification code of -1 or less counts as not supplied, so products that
                    // require one are refused with code 11.
                    if (CodeVerificationRequired && intCodeVerification <= -1)
                    {
                        strMensajeError = GetCodeDescription("11");
                    }
                    else
                    {
                        #region Asignacion de los niveles de Fee
                        decimal subTotal, fee;
                        if (UserConf.ReferenceResponse.Billing_Code.Equals(Constants.CLIENT_REFERENCE_CODE_PARITY))
                        {
                            subTotal = UserConf.ReferenceResponse.Client_Pay_Amount;
                            fee = UserConf.ReferenceResponse.Client_Fee;
                        }
                        else
                        {
                            subTotal = UserConf.ReferenceResponse.Agent_Pay_Amount;
                            fee = UserConf.ReferenceResponse.Agent_Fee;
                        }
                        #endregion

                        // Replaces any earlier sale object; optionalFields is not assigned here.
                        UserConf.newSaleServices = new SaleServices()
                        {
                            strProductCode = strProductCode,
                            strReference = strReference,
                            intSptID = intSptID,
                            dbFee = dbFee,
                            intCodeVerification = intCodeVerification,
                            dbSubTotal = dbSubTotal
                        };
                    }
                }
            }
            else
            {
                // A missing user is reported with the same code 11 as a missing verification code.
                strMensajeError = GetCodeDescription("11");
            }
            return strMensajeError;
        }

        /// <summary>
        /// Sends the bill payment built from newSaleServices. When the product or verification
        /// check fails, its response code is returned and nothing is sent.
        /// </summary>
        public async Task<TransactionResponse> SaleServices()
        {
            TransactionResponse trResponse = new TransactionResponse();
            try
            {
                string strMensajeError = string.Empty;
                ProductsDicValueResponse product = null;

                if (UserConf.UserInfo != null)
                {
                    // When the sub-product type is not in Products, both checks are skipped and
                    // the sale is still sent.
                    if (UserConf.Products.ContainsKey(UserConf.newSaleServices.intSptID))
                    {
                        product = UserConf.Products[UserConf.newSaleServices.intSptID].Where(p => p.Product_Code == UserConf.newSaleServices.strProductCode).SingleOrDefault();

                        if (product == null)
                        {
                            trResponse.responseCode = "28";
                        }
                        else
                        {
                            var CodeVerificationRequired = UserConf.Config
                                .Where(c => c.Applicative_Key == Constants.PRODUCT_VERIFICATION_CODE_CRITERIA && c.Applicative_Value.Split(',').Contains(UserConf.newSaleServices.strProductCode))
                                .Select(c => true)
                                .SingleOrDefault();

                            if (CodeVerificationRequired && UserConf.newSaleServices.intCodeVerification <= -1)
                            {
                                trResponse.responseCode = "11";
                            }
                        }
                    }

                    // Any code set by the checks above stops the send here.
                    if (!string.IsNullOrEmpty(trResponse.responseCode))
                        return trResponse;

                    billPaymentRequest request = new billPaymentRequest();
                    request.BEOwnerID = UserConf.UserInfo.BE_Owner_ID;
                    request.Reference = UserConf.newSaleServices.strReference;
                    request.ClientID = UserConf.UserInfo.Client_ID;
                    request.CurrencyID = UserConf.UserInfo.Currency_ID;
                    request.IMEI = string.Empty;
                    request.MACAddress = Constants.MAC;
                    request.ParentID = UserConf.UserInfo.Parent_ID;
                    request.ProductCode = UserConf.newSaleServices.strProductCode;
                    request.STraceIP = Constants.IP_ADDRESS;
                    request.STracePort = 0;
                    request.TTID = UserConf.UserInfo.TT_ID;
                    request.UserLogin = UserConf.Login;
                    request.UserPassword = UserConf.Password;

                    request.ProductAmount = UserConf.newSaleServices.dbSubTotal;
                    request.BillingReferenceParity = UserConf.newSaleServices.intCodeVerification;
                    request.TransactionFee = UserConf.newSaleServices.dbFee;
                    request.OptionalFields = UserConf.newSaleServices.optionalFields;

                    // Wraps the request under a property named request, giving {"request": {...}}.
                    var JsonObject = JObject.FromObject(new { request });
                    trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(JsonObject, Constants.SEND_SERVICES_SALE));
                    // A null deserialization result is replaced with code 99, so callers always
                    // receive a response with a code.
                    if (trResponse == null)
                        trResponse = new TransactionResponse { responseCode = "99" };
                }
                else
                {
                    trResponse.responseCode = "11";
                }

            }
            catch (Exception)
            {
                // Covers a null newSaleServices, duplicate product matches and transport or parse
                // failures alike.
                trResponse.responseCode = "99";
            }
            return trResponse;
        }

        /// <summary>
        /// The folio and the language setting go through long.Parse and int.Parse, which throw on
        /// non-numeric text; nothing here catches that, and UserInfo must be set.
        /// </summary>
        public async Task<string> IsTicketServices(string strFolio)
        {
            return await GetServicesTicket(UserConf.UserInfo.Client_ID, long.Parse(strFolio), TicketNames.SERVICES, int.Parse(Utils.Settings.Language));
        }
        #endregion
    }
}
