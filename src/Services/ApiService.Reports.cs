/*
 * Builds JSON requests from the shared UserConf session (user info, credentials, pending sale
 * data), sends each through M3rcurioWSAsync or M3rcurioWSConfAsync under a Constants endpoint key,
 * and reshapes the string replies for callers. The report pairs follow one pattern: a private or
 * public Get…Report method builds the request and returns the raw or unwrapped reply text, and a
 * public wrapper deserializes it, flattens grouped results, and re-serializes a JSON array string.
 * On an exception the Get…Report methods email the exception text only when the matching debug
 * flag equals "1", then return whatever string they hold. Every method here reads
 * UserConf.UserInfo. Most check it for null first, but GetClientInfo, saveDeposit, GetChilds and
 * SendTransfer use it directly, so it must be set before they are called.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Melretix.Services
{
    public partial class ApiService
    {
        #region Other Services Toka CashOut
        /// <summary>
        /// Realiza la venta para otros servicios Toka Cashout
        /// </summary>
        public async Task<TransactionResponse> OtherServicesTokaCashOut()
        {
            // Starts as an empty response so that a null UserInfo returns a response with no code
            // set, while the paths below set "03" or "99".
            TransactionResponse trResponse = new TransactionResponse();
            try
            {
                if (UserConf.UserInfo != null)
                {
                    TokaRequest tokaReq = new TokaRequest();

                    // A zero or negative deposit amount skips the service call and yields code
                    // "03".
                    if (UserConf.newSaleTokaServices.dbAmount > 0)
                    {
                        tokaReq.Reference = UserConf.newSaleTokaServices.strReference;
                        tokaReq.BEOwnerID = UserConf.UserInfo.BE_Owner_ID;
                        tokaReq.ClientID = UserConf.UserInfo.Client_ID;
                        tokaReq.CurrencyID = UserConf.UserInfo.Currency_ID;
                        tokaReq.IMEI = Constants.IMEI;
                        tokaReq.MACAddress = Constants.MAC;
                        tokaReq.ParentID = UserConf.UserInfo.Parent_ID;
                        tokaReq.STraceIP = Constants.IP_ADDRESS;
                        tokaReq.STracePort = 0;
                        tokaReq.TTID = UserConf.UserInfo.TT_ID;
                        tokaReq.UserLogin = UserConf.Login;
                        tokaReq.UserPassword = UserConf.Password;
                        tokaReq.ProductCode = UserConf.newSaleTokaServices.strProductCode;
                        // ProductAmount takes the fee and DepositAmount takes the deposit amount,
                        // so the two sale fields are not interchangeable here.
                        tokaReq.ProductAmount = UserConf.newSaleTokaServices.dbFee;
                        tokaReq.DepositAmount = UserConf.newSaleTokaServices.dbAmount;
                        tokaReq.TransactionFee = 0;
                        // A parity of 0 is sent as -1 and any other value passes through: 0
                        // becomes -1, while 2 stays 2.
                        tokaReq.BillingReferenceParity = UserConf.newSaleTokaServices.intReferenceParity != 0 ? UserConf.newSaleTokaServices.intReferenceParity : -1;

                        List<OptionalFields> lxOptionalFields = new List<OptionalFields>();
                        OptionalFields ofAdds = new OptionalFields();
                        ofAdds.name = "Adicionales";
                        // Builds one optional field of the form user:<name>;amount:<amount>, where
                        // the amount is formatted as currency under Constants.cultureInfo, so the
                        // symbol and separators come from that culture.
                        ofAdds.value = "user:" + UserConf.newSaleTokaServices.strName + ";amount:" + UserConf.newSaleTokaServices.dbAmount.ToString("c", Constants.cultureInfo);
                        lxOptionalFields.Add(ofAdds);

                        tokaReq.OptionalFields = lxOptionalFields;

                        JObject oRequest = JObject.FromObject(new { request = tokaReq });

                        // The reply string is deserialized straight into the response, and an
                        // empty reply deserializes to null.
                        trResponse = JsonConvert.DeserializeObject<TransactionResponse>(await M3rcurioWSAsync(oRequest, Constants.SEND_SERVICES_TOKA_OUT));

                        // A null result is replaced by a fresh response with code "99", so callers
                        // always get a non-null object with a code on this path.
                        if (trResponse == null)
                            trResponse = new TransactionResponse { responseCode = "99" };
                    }
                    else
                        trResponse.responseCode = "03";
                }
            }
            catch (Exception) { trResponse.responseCode = "99"; }

            // The catch writes "99" into whichever response object is current, so fields set
            // before the exception can survive alongside that code.
            return trResponse;
        }

        #endregion Other Services Toka CashOut

        #region Current Balance

        /// <summary>
        /// Obtiene el saldo de la cuenta
        /// </summary>
        public async Task<string> GetCurrentBalance()
        {
            // Stays empty unless the reply deserializes, so a missing UserInfo or a failed call
            // both return an empty string.
            string strRespuesta = string.Empty;

            if (UserConf.UserInfo != null)
            {
                // GetCurrentBalanceReport returns an empty string when the call throws;
                // deserialising that gives null, and the result is then the empty string.
                CurrentBalanceDictionary[] items = JsonConvert.DeserializeObject<CurrentBalanceDictionary[]>(await GetCurrentBalanceReport(UserConf.UserInfo.Client_ID, 1, "--"));
                if (items == null)
                    return strRespuesta;

                // Groups arrive as key/list pairs. Dictionary.Add requires each key to be unique,
                // and this method has no catch around it.
                Dictionary<string, List<CurrentBalance>> dictionary = new Dictionary<string, List<CurrentBalance>>();

                foreach (CurrentBalanceDictionary item in items)
                {
                    dictionary.Add(item.Key, item.Value);
                }

                if (dictionary != null)
                {
                    // Concatenates every group's list into one flat list in dictionary order. For
                    // example, groups A:[b1,b2] and B:[b3] become [b1,b2,b3]. No groups gives
                    // "[]", which is returned, unlike TransactionsReport, which returns an empty
                    // string when there is nothing.
                    string strReportInfoJson = JsonConvert.SerializeObject(dictionary.SelectMany((KeyValuePair<string, List<CurrentBalance>> s) => s.Value).ToList());

                    if (!string.IsNullOrEmpty(strReportInfoJson))
                    {
                        JObject oJObject = new JObject();
                        oJObject["items"] = JToken.Parse(strReportInfoJson);
                        // Parsing and printing through a JToken returns the same array as indented
                        // JSON text.
                        strRespuesta = oJObject["items"].ToString();
                    }
                }
            }
            return strRespuesta;
        }

        /// <summary>
        /// Obtiene el Saldo actual de la cuenta
        /// </summary>
        /// <param name="Parent_id"></param>
        /// <param name="PT_id"></param>
        /// <param name="Brand_Code"></param>
        /// <returns></returns>
        private async Task<string> GetCurrentBalanceReport(int Parent_id, int PT_id, string Brand_Code)
        {
            string strJson = string.Empty;
            try
            {
                JObject oRequest = new JObject();
                oRequest.Add("Parent_id", Parent_id);
                oRequest.Add("PT_id", PT_id);
                oRequest.Add("Brand_Code", Brand_Code);
                // PT_id and Brand_Code come from GetCurrentBalance as 1 and "--".
                strJson = await M3rcurioWSAsync(oRequest, Constants.GET_CURRENT_BALANCE);
            }
            catch (Exception ex)
            {
                // The error mail is sent only when the debug flag is exactly "1". If sending the
                // mail itself throws, that exception escapes this catch.
                if (UserConf.Debug_Mode.Applicative_Value.Equals("1"))
                {
                    string strUser = UserConf.Smpt_User.Applicative_Value;
                    string strPass = UserConf.Smpt_Pass.Applicative_Value;
                    string strSub = "Error en reporte de Saldo Actual " + Constants.PLATFORM;
                    string strBody = ex.ToString();
                    await SMTP_MailMessage.sendMessage(strUser, strPass, "app-errors@mail.example", strSub, strBody);
                }
            }
            return strJson;
        }

        #endregion Current Balance

        #region Transactions Report

        /// <summary>
        /// Método para saber si el parent o child tiene transacciones
        /// </summary>
        /// <returns></returns>
        public async Task<string> TransactionsReport(DateTime Start, DateTime End, int SPT_ID)
        {
            string strRespuesta = string.Empty;

            if (UserConf.UserInfo != null)
            {
                // Parent_ID is passed as Client_id and Client_ID as Child_id.
                // GetTransactionsReport returns "[]" for an empty reply, but if it throws the
                // string stays empty and items is null.
                Transactions[] items = JsonConvert.DeserializeObject<Transactions[]>(await GetTransactionsReport(UserConf.UserInfo.Parent_ID, UserConf.UserInfo.Client_ID, Start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), End.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), 1, SPT_ID));
                // Returns an empty string, not "[]", when there are no transactions or the call
                // failed, so callers can test for emptiness.
                if (items != null && items.Count() > 0)
                    strRespuesta = JsonConvert.SerializeObject(items);
            }
            return strRespuesta;
        }

        /// <summary>
        /// Obtiene el reporte de transacciones realizadas
        /// </summary>
        /// <param name="Client_id"></param>
        /// <returns></returns>
        public async Task<string> GetTransactionsReport(int Client_id, int Child_id, string StartDate, string EndDate, int PT_id, int SPT_id)
        {
            string strJson = string.Empty;
            try
            {
                JObject oRequest = new JObject();
                oRequest.Add("Client_id", Client_id);
                oRequest.Add("Child_id", Child_id);
                oRequest.Add("StartDate", StartDate);
                oRequest.Add("EndDate", EndDate);
                oRequest.Add("PT_id", PT_id);
                oRequest.Add("SPT_id", SPT_id);
                // The raw reply is stored before it is parsed, so if JObject.Parse below throws,
                // the catch leaves this raw text as the return value.
                strJson = await M3rcurioWSAsync(oRequest, Constants.GET_TRANSACTIONS_REPORT);

                // An empty reply, or an object with no properties, becomes "[]", so a successful
                // call with no data still deserializes to an empty array.
                if (!string.IsNullOrEmpty(strJson))
                {
                    JObject values = JObject.Parse(strJson);

                    // The reply is expected to be an object wrapping the list. The first
                    // property's value is taken whatever its name: {"X":[t1,t2]} yields "[t1,t2]".
                    if (values.Values().FirstOrDefault() != null)
                        strJson = values.Values().FirstOrDefault().ToString();
                    else
                        strJson = "[]";
                }
                else
                    strJson = "[]";
            }
            catch (Exception ex)
            {
                if (UserConf.Debug_Mode.Applicative_Value.Equals("1"))
                {
                    string strUser = UserConf.Smpt_User.Applicative_Value;
                    string strPass = UserConf.Smpt_Pass.Applicative_Value;
                    string strSub = "Error en reporte de Transacciones " + Constants.PLATFORM;
                    string strBody = ex.ToString();
                    await SMTP_MailMessage.sendMessage(strUser, strPass, "app-errors@mail.example", strSub, strBody);
                }
            }
            return strJson;
        }

        #endregion Transactions Report

        #region Transfers Report

        /// <summary>
        /// Obtiene el reporte de traspasos realizados
        /// </summary>
        public async Task<string> TransfersReport(DateTime Start, DateTime End)
        {
            string strRespuesta = string.Empty;

            if (UserConf.UserInfo != null)
            {
                // Passed as the brand code, the same value GetCurrentBalance uses.
                string strBrand_Code = "--";

                // Dates are formatted with the invariant culture as four-digit year, month and
                // day, so the device's culture cannot change the text sent.
                TransfersDictionary[] items = JsonConvert.DeserializeObject<TransfersDictionary[]>(await GetTransfersReport(UserConf.UserInfo.Client_ID, Start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), End.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), 1, strBrand_Code));
                // A failed call leaves the reply empty and items null; the result is then empty.
                if (items == null)
                    return strRespuesta;

                // Flattened the same way as the balance report. Keys must be unique because Add
                // throws on a repeat, and "[]" is returned when no groups arrive.
                Dictionary<string, List<Transfers>> dictionary = new Dictionary<string, List<Transfers>>();

                foreach (TransfersDictionary item in items)
                {
                    dictionary.Add(item.Key, item.Value);
                }

                if (dictionary != null)
                {
                    string strReportInfoJson = JsonConvert.SerializeObject(dictionary.SelectMany((KeyValuePair<string, List<Transfers>> s) => s.Value).ToList());

                    if (!string.IsNullOrEmpty(strReportInfoJson))
                    {
                        JObject oJObject = new JObject();
                        oJObject["items"] = JToken.Parse(strReportInfoJson);
                        strRespuesta = oJObject["items"].ToString();
                    }
                }
            }
            return strRespuesta;
        }

        /// <summary>
        /// Obtiene el reporte de todos los traspasos realizados
        /// </summary>
        public async Task<string> GetTransfersReport(int Client_id, string StartDate, string EndDate, int PT_id, string Brand_Code)
        {
            string strJson = string.Empty;
            try
            {
                JObject oRequest = new JObject();
                oRequest.Add("Client_id", Client_id);
                oRequest.Add("StartDate", StartDate);
                oRequest.Add("EndDate", EndDate);
                oRequest.Add("PT_id", PT_id);
                oRequest.Add("Brand_Code", Brand_Code);
                strJson = await M3rcurioWSAsync(oRequest, Constants.GET_TRANSFERS_REPORT);
            }
            catch (Exception ex)
            {
                if (UserConf.Debug_Mode.Applicative_Value.Equals("1"))
                {
                    string strUser = UserConf.Smpt_User.Applicative_Value;
                    string strPass = UserConf.Smpt_Pass.Applicative_Value;
                    string strSub = "Error en reporte de Traspasos " + Constants.PLATFORM;
                    string strBody = ex.ToString();
                    await SMTP_MailMessage.sendMessage(strUser, strPass, "app-errors@mail.example", strSub, strBody);
                }
            }
            return strJson;
        }

        #endregion Transfers Report

        #region Transfers Received Report

        /// <summary>
        /// Obtiene el reporte de traspasos recibidos
        /// </summary>
        public async Task<string> TransfersReceivedReport(DateTime Start, DateTime End)
        {
            string strRespuesta = string.Empty;

            if (UserConf.UserInfo != null)
            {
                // Unlike TransfersReport, no brand code is passed, and the product type is fixed
                // at 1.
                TransfersDictionary[] items = JsonConvert.DeserializeObject<TransfersDictionary[]>(await GetTransfersReceivedReport(UserConf.UserInfo.Client_ID, Start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), End.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), 1));
                if (items == null)
                    return strRespuesta;

                Dictionary<string, List<Transfers>> dictionary = new Dictionary<string, List<Transfers>>();

                foreach (TransfersDictionary item in items)
                {
                    dictionary.Add(item.Key, item.Value);
                }

                if (dictionary != null)
                {
                    string strReportInfoJson = JsonConvert.SerializeObject(dictionary.SelectMany((KeyValuePair<string, List<Transfers>> s) => s.Value).ToList());

                    if (!string.IsNullOrEmpty(strReportInfoJson))
                    {
                        JObject oJObject = new JObject();
                        oJObject["items"] = JToken.Parse(strReportInfoJson);
                        strRespuesta = oJObject["items"].ToString();
                    }
                }
            }
            return strRespuesta;
        }

        /// <summary>
        /// Obtiene el reporte de todos los traspasos recibidos realizados
        /// </summary>
        public async Task<string> GetTransfersReceivedReport(int Client_id, string StartDate, string EndDate, int PT_id)
        {
            string strJson = string.Empty;
            try
            {
                JObject oRequest = new JObject();
                // This endpoint takes different field names from the transfers report (Client_ID,
                // Date_Start, Date_End, Product_Type), so the two request builders cannot be
                // merged by name alone.
                oRequest.Add("Client_ID", Client_id);
                oRequest.Add("Date_Start", StartDate);
                oRequest.Add("Date_End", EndDate);
                oRequest.Add("Product_Type", PT_id);
                strJson = await M3rcurioWSAsync(oRequest, Constants.GET_TRANSFERS_RECEIVED_REPORT);
            }
            catch (Exception ex)
            {
                if (UserConf.Debug_Mode.Applicative_Value.Equals("1"))
                {
                    string strUser = UserConf.Smpt_User.Applicative_Value;
                    string strPass = UserConf.Smpt_Pass.Applicative_Value;
                    string strSub = "Error en reporte de Traspasos Recibidos " + Constants.PLATFORM;
                    string strBody = ex.ToString();
                    await SMTP_MailMessage.sendMessage(strUser, strPass, "app-errors@mail.example", strSub, strBody);
                }
            }
            return strJson;
        }

        #endregion Transfers Received Report

        #region Sales Report

        /// <summary>
        /// Método para saber si el parent o child tiene ventas
        /// </summary>
        public async Task<string> SalesReport(DateTime Start, DateTime End)
        {
            string strRespuesta = string.Empty;

            if (UserConf.UserInfo != null)
            {
                // Parent_ID goes as Client_id and Client_ID as Child_id, with CreditStatus true
                // and product type 1. An empty or failed reply gives null items and an empty
                // result.
                Sales[] items = JsonConvert.DeserializeObject<Sales[]>(await GetSalesReport(UserConf.UserInfo.Parent_ID, UserConf.UserInfo.Client_ID, Start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), End.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), true, 1));
                if (items != null && items.Count() > 0)
                    strRespuesta = JsonConvert.SerializeObject(items);
            }
            return strRespuesta;
        }

        /// <summary>
        /// Obtiene el reporte de ventas
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetSalesReport(int Client_id, int Child_id, string StartDate, string EndDate, bool CreditStatus, int PT_id)
        {
            string strJson = string.Empty;
            try
            {
                JObject oRequest = new JObject();
                oRequest.Add("Client_id", Client_id);
                oRequest.Add("Child_id", Child_id);
                oRequest.Add("StartDate", StartDate);
                oRequest.Add("EndDate", EndDate);
                oRequest.Add("CreditStatus", CreditStatus);
                oRequest.Add("PT_id", PT_id);
                strJson = await M3rcurioWSAsync(oRequest, Constants.GET_SALES_REPORT);

                // Unlike GetTransactionsReport, an empty reply stays empty rather than becoming
                // "[]".
                if (!string.IsNullOrEmpty(strJson))
                {
                    JObject values = JObject.Parse(strJson);

                    // The first property's value of the reply object is taken as the list. An
                    // object with no properties gives an empty string, which the caller
                    // deserializes to null.
                    if (values.Values().FirstOrDefault() != null)
                        strJson = values.Values().FirstOrDefault().ToString();
                    else
                        strJson = string.Empty;
                }
            }
            catch (Exception ex)
            {
                if (UserConf.Debug_Mode.Applicative_Value.Equals("1"))
                {
                    string strUser = UserConf.Smpt_User.Applicative_Value;
                    string strPass = UserConf.Smpt_Pass.Applicative_Value;
                    string strSub = "Error en reporte de Ventas " + Constants.PLATFORM;
                    string strBody = ex.ToString();
                    await SMTP_MailMessage.sendMessage(strUser, strPass, "app-errors@mail.example", strSub, strBody);
                }
            }
            return strJson;
        }

        #endregion Sales Report

        #region Ticket TAE | Services

        /// <summary>
        /// Obtiene el ticket para el servicio tae
        /// </summary>
        public async Task<string> GetTaeTicket(int Client_ID, long Supplier_Folio, TicketNames Ticket_Name, int Lang_ID)
        {
            // Each ticket wrapper pairs a sub-product type with an endpoint constant and wraps the
            // text returned by Ticket into a serialized TicketResponse.
            TicketResponse resp = new TicketResponse();
            resp.TicketLong = await Ticket(Client_ID, Supplier_Folio, Ticket_Name, Lang_ID, SubProductTypes.TAE.ToInt(), Constants.GET_TICKET_TAE);
            // Status is set to true whatever Ticket returned, so the outcome of the lookup is
            // carried only in TicketLong.
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        /// <summary>
        /// Obtiene el ticket para el pago de servicios
        /// </summary>
        public async Task<string> GetServicesTicket(int Client_ID, long Supplier_Folio, TicketNames Ticket_Name, int Lang_ID)
        {
            TicketResponse resp = new TicketResponse();
            resp.TicketLong = await Ticket(Client_ID, Supplier_Folio, Ticket_Name, Lang_ID, SubProductTypes.PagoDeServicios.ToInt(), Constants.GET_TICKET_SERVICES);
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        /// <summary>
        /// Obtiene el ticket para el servicio zuggy
        /// </summary>
        private async Task<string> GetZuggyTicket(int Client_ID, long Supplier_Folio, TicketNames Ticket_Name, int Lang_ID)
        {
            TicketResponse resp = new TicketResponse();
            resp.TicketLong = await Ticket(Client_ID, Supplier_Folio, Ticket_Name, Lang_ID, SubProductTypes.Zuggy.ToInt(), Constants.GET_TICKET_ZUGGY);
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        /// <summary>
        /// Obtiene el ticket para el servicio televia
        /// </summary>
        private async Task<string> GetTeleviaTicket(int Client_ID, long Supplier_Folio, TicketNames Ticket_Name, int Lang_ID)
        {
            TicketResponse resp = new TicketResponse();
            resp.TicketLong = await Ticket(Client_ID, Supplier_Folio, Ticket_Name, Lang_ID, SubProductTypes.RedesDePeaje.ToInt(), Constants.GET_TICKET_TELEVIA);
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        /// <summary>
        /// Obtiene el ticket para el servicio iave
        /// </summary>
        private async Task<string> GetIaveTicket(int Client_ID, long Supplier_Folio, TicketNames Ticket_Name, int Lang_ID)
        {
            TicketResponse resp = new TicketResponse();
            // Shares the RedesDePeaje sub-product type with GetTeleviaTicket. Only the endpoint
            // constant tells the two apart.
            resp.TicketLong = await Ticket(Client_ID, Supplier_Folio, Ticket_Name, Lang_ID, SubProductTypes.RedesDePeaje.ToInt(), Constants.GET_TICKET_IAVE);
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        #endregion Ticket TAE | Services

        #region Reprint From History

        /// <summary>
        /// Obtiene el ticket para el servicio tae from history
        /// </summary>
        public async Task<string> GetTaeTicket_History(int Client_ID, long Supplier_Folio, DateTime dtDate, TicketNames Ticket_Name, int Lang_ID)
        {
            TicketResponse resp = new TicketResponse();
            // The history variant adds the transaction date, formatted with the invariant culture
            // as year-month-day, and uses the history endpoint constants.
            resp.TicketLong = await Ticket_History(Client_ID, Supplier_Folio, dtDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), Ticket_Name, Lang_ID, SubProductTypes.TAE.ToInt(), Constants.GET_TICKET_TAE_HISTORY);
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        /// <summary>
        /// Obtiene el ticket para el pago de servicios from history
        /// </summary>
        public async Task<string> GetServicesTicket_History(int Client_ID, long Supplier_Folio, DateTime dtDate, TicketNames Ticket_Name, int Lang_ID)
        {
            TicketResponse resp = new TicketResponse();
            resp.TicketLong = await Ticket_History(Client_ID, Supplier_Folio, dtDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), Ticket_Name, Lang_ID, SubProductTypes.PagoDeServicios.ToInt(), Constants.GET_TICKET_SERVICES_HISTORY);
            resp.Status = true;
            return JsonConvert.SerializeObject(resp);
        }

        #endregion Reprint From History

        #region Get ClientInfo

        /// <summary>
        /// Obtiene la información del cliente
        /// </summary>
        public async Task GetClientInfo()
        {
            JObject oRequest = new JObject();
            // UserInfo is dereferenced without a check and nothing here catches, so a null
            // UserInfo or a failed call throws to the caller.
            oRequest.Add("Client_ID", UserConf.UserInfo.Client_ID);

            string strJson = await M3rcurioWSAsync(oRequest, Constants.GET_CLIENT_INFO);

            if (!string.IsNullOrEmpty(strJson))
            {
                // Turning both brackets into spaces makes a one-element reply such as [{...}]
                // parse as a single object. The reply is therefore expected to hold one client
                // record.
                strJson = strJson.Replace('[', ' ');
                strJson = strJson.Replace(']', ' ');
                // The result is stored in shared state rather than returned. An empty reply leaves
                // the previous NewClientInfo unchanged.
                UserConf.NewClientInfo = JsonConvert.DeserializeObject<ClientInfo>(strJson);
            }
        }

        #endregion Get ClientInfo

        #region Save Deposit

        /// <summary>
        /// Método que guarda un deposito
        /// </summary>
        public async Task<string> saveDeposit(string strClientBankReference, string strDate, decimal dcmAmount, string strFolio, Stream stream)
        {
            string strMensajeError = string.Empty;
            try
            {
                // The whole receipt stream is read into memory first. Newtonsoft writes the byte
                // array as a base64 string when the request is serialized.
                byte[] data = stream.ReadAllBytes();

                JObject oRequest = new JObject();
                oRequest["Client_ID"] = UserConf.UserInfo.Client_ID;
                oRequest["Client_Bank_Reference"] = strClientBankReference;
                oRequest["Deposit_Date"] = strDate;
                oRequest["Deposit_Import_Amount"] = dcmAmount;
                oRequest["Deposit_Folio"] = strFolio;
                oRequest["Deposit_Receipt"] = data;

                // Uses M3rcurioWSConfAsync rather than M3rcurioWSAsync, and returns its reply text
                // unchanged to the caller.
                strMensajeError = await M3rcurioWSConfAsync(oRequest, Constants.SAVE_DEPOSIT);

            }
            catch (Exception ex)
            {
                // Deposit errors follow their own flag, Deposit_Debug_Mode, not the general
                // Debug_Mode used by the reports.
                if (UserConf.Deposit_Debug_Mode.Applicative_Value.Equals("1"))
                {
                    string strUser = UserConf.Smpt_User.Applicative_Value;
                    string strPass = UserConf.Smpt_Pass.Applicative_Value;
                    string strSub = "Error en envio de registro de deposito " + Constants.PLATFORM;
                    string strBody = ex.ToString();
                    await SMTP_MailMessage.sendMessage(strUser, strPass, "app-errors@mail.example", strSub, strBody);
                }
            }
            return strMensajeError;
        }

        #endregion Save Deposit

        #region Get Childs

        /// <summary>
        /// Método para obtener los hijos del cliente
        /// </summary>
        public async Task<string> GetChilds()
        {
            string strMensajeError = string.Empty;

            try
            {
                JObject oRequest = new JObject();
                // The logged-in client's Client_ID is sent as Parent_ID, so the reply lists the
                // clients under the current user.
                oRequest.Add("Parent_ID", UserConf.UserInfo.Client_ID);

                string strJson = await M3rcurioWSAsync(oRequest, Constants.GET_CHILDS);

                if (!string.IsNullOrEmpty(strJson))
                {
                    JObject oJObject = new JObject();
                    // The reply must be valid JSON. A parse error or any other exception is
                    // swallowed, and the method returns an empty string.
                    oJObject["Childrens"] = JToken.Parse(strJson);
                    strJson = oJObject["Childrens"].ToString();
                    strMensajeError = strJson;
                }
            }
            catch (Exception)
            {
            }

            // Holds the re-indented children JSON on success and an empty string otherwise.
            return strMensajeError;
        }

        #endregion Get Childs

        #region Send Transfer

        /// <summary>
        /// Método para enviar un traspaso
        /// </summary>
        public async Task<string> SendTransfer(int Client_ID, double dbAmount, string strDescription)
        {
            string strMensajeError = string.Empty;

            try
            {
                JObject oRequest = new JObject();
                // The sender is the logged-in client, sent as Parent_ID, and the Client_ID
                // parameter names the receiving client.
                oRequest.Add("Parent_ID", UserConf.UserInfo.Client_ID);
                oRequest.Add("Client_ID", Client_ID);
                // The amount goes as a double; the service reply is returned unchanged, and any
                // exception goes on to the caller, which shows the send error.
                oRequest.Add("TransferAmount", dbAmount);
                oRequest.Add("Description", strDescription);

                strMensajeError = await M3rcurioWSAsync(oRequest, Constants.SEND_TRANSFER);
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }

            return strMensajeError;
        }

        #endregion Send Transfer
    }
}
