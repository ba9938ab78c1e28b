/*
 * Validates a service payment reference before a sale by storing the sale in the shared UserConf
 * state, calling a remote validation on a worker thread and reading the result back from UserConf.
 * Both methods return an empty string on success and otherwise a message: a code description, a
 * description taken from the response with "|Info" appended, or a dictionary label when anything
 * throws. validateRef fills UserConf.newSaleServices and, for the one subproduct type it checks,
 * turns the response's name/value fields into extra sale data: a balance, payment lines and
 * customer fields chosen by configuration. validateToka fills UserConf.newSaleTokaServices and
 * validates in two calls, first with the user as the reference and then with the real reference.
 * Each call replaces the sale object left by the previous one.
 */
using Melretix.AppCode;
using Melretix.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

/*
 * All services related to services 
 */

namespace Melretix.Services
{
    public partial class ApiService
    {
        #region "BEA - Servicios"

        /// <summary>
        /// Builds a new sale in UserConf.newSaleServices and validates its reference. Only the
        /// subproduct type checked below reaches the remote call; for any other type the sale is
        /// stored and an empty string, meaning success, is returned without validation.
        /// </summary>
        public async Task<string> validateRef(int intCodeVerification, int intSptID, string strProductCode, string strReference, double dbFee, double dbSubTotal)
        {
            string strErrorMessage = string.Empty;

            try
            {
                UserConf.newSaleServices = new SaleServices();
                // A zero verification code is stored as -1, so 0 becomes -1 while 5 stays 5.
                UserConf.newSaleServices.intCodeVerification = intCodeVerification != 0 ? intCodeVerification : -1;
                UserConf.newSaleServices.intSptID = intSptID;
                UserConf.newSaleServices.strProductCode = strProductCode;
                UserConf.newSaleServices.strReference = strReference;
                UserConf.newSaleServices.dbFee = dbFee;
                UserConf.newSaleServices.dbSubTotal = dbSubTotal;
                // The amount is fee plus subtotal, for example 10 + 250 = 260. The subtotal may be
                // replaced later from the response's balance.
                UserConf.newSaleServices.dbAmount = dbFee + dbSubTotal;
                UserConf.newSaleServices.optionalFields = new List<OptionalFields>();

                if (UserConf.newSaleServices.intSptID.Equals(SubProductTypes.PagoDeServiciosElektra.ToInt()))
                {
                    // The synchronous validation runs through Task.Run so the caller can await it.
                    // A non-empty result is an error and skips all response parsing.
                    strErrorMessage = await Task.Run(() => BillPaymentValidateRefWCF());

                    if (string.IsNullOrEmpty(strErrorMessage))
                    {
                        // The code reads the validation result from UserConf.ReferenceResponse,
                        // where "00" means success and null means no usable answer.
                        string strErrorCode = UserConf.ReferenceResponse.responseCode;
                        Dictionary<string, string> result = new Dictionary<string, string>();
                        string strProducto = string.Empty;
                        string strvAdicionales = string.Empty;
                        string strVerificador = string.Empty;
                        string folio = string.Empty;
                        string strCodeCompany = string.Empty;
                        double totalIVA_Comission = 0;

                        if (strErrorCode == null)
                        {
                            strErrorMessage = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
                        }
                        else
                        {
                            if (strErrorCode != "00")
                            {
                                strErrorMessage = GetCodeDescription(strErrorCode);

                                // Any field named descResp or DESCRIPCION, in any letter case,
                                // replaces the coded description. If several such fields match,
                                // the last one wins.
                                foreach (var item in UserConf.ReferenceResponse.optionalFields)
                                {
                                    if (item.name.ToUpper() == "descResp".ToUpper() || item.name.ToUpper() == "DESCRIPCION".ToUpper())
                                    {
                                        strErrorMessage = item.value.ToString() + "|Info";
                                    }
                                }
                            }
                            else if (UserConf.ReferenceResponse != null && UserConf.ReferenceResponse.optionalFields.Count() > 0)
                            {
                                foreach (var item in UserConf.ReferenceResponse.optionalFields)
                                {
                                    // Field names become dictionary keys. A repeated name makes
                                    // Add throw, which the outer catch turns into the generic
                                    // validation error.
                                    result.Add(item.name, item.value);
                                }

                                // This branch applies only when the producto field holds the
                                // special product tag. strProducto stays empty when the field is
                                // missing, which keeps the later Equals calls from failing.
                                if (result.Where(x => x.Key.Equals("producto")).Count() > 0 && result.TryGetValue("producto", out strProducto) && strProducto.Equals("ANTAD"))
                                {
                                    UserConf.newSaleServices.producto = "ANTAD";
                                    if (result.TryGetValue("vFolioTransaccion", out folio))
                                    {
                                        if (UserConf.Special_Products.Applicative_Value.Contains(strProductCode))
                                        {
                                            if (result.TryGetValue("vNumAuth", out strVerificador))
                                            {
                                                // The extra field joins the authorization number and
                                                // the folio read as an integer. Auth "A1" with folio
                                                // "00045" gives "A1,45", and a non-numeric folio
                                                // throws into the outer catch.
                                                OptionalFields opcional = new OptionalFields() { name = "vAdicionales", value = strVerificador + "," + Convert.ToInt32(folio) };
                                                UserConf.newSaleServices.optionalFields.Add(opcional);
                                            }
                                        }
                                    }
                                    if (result.TryGetValue("vAdicionales", out strvAdicionales))
                                    {  
                                        // vAdicionales is split on '|' and the segment after the
                                        // first one containing "saldo" (any case) becomes the
                                        // subtotal. For example, segments "Cliente", "Saldo", "
                                        // 350 " give 350, and an unparsable value sets the
                                        // subtotal to 0.
                                        if (strvAdicionales.Contains('|'))
                                        {
                                            string[] words = strvAdicionales.Split('|');
                                            for (int i = 0; i < words.Count(); i++)
                                            {
                                                if (words[i].ToString().ToLower().Contains("saldo"))
                                                {
                                                    if (double.TryParse(words[i + 1].Trim(), NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out _))
                                                    {
                                                        UserConf.newSaleServices.dbSubTotal = Convert.ToDouble(words[i + 1].Trim(), Constants.cultureInfo);
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        UserConf.newSaleServices.dbSubTotal = 0; break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // For other products, the response's own field list replaces the
                                // empty list when producto matches the second tag, or when the
                                // product code appears in the ServicesFixedProviderAmount setting.
                                if (!strProducto.Equals("ANTAD"))
                                {
                                    if (strProducto.ToUpper().Equals("OBTAREL"))
                                    {   
                                        UserConf.newSaleServices.producto = "OBTAREL";
                                        UserConf.newSaleServices.optionalFields = UserConf.ReferenceResponse.optionalFields;
                                    }
                                    else
                                    {
                                        if (UserConf.ServicesFixedProviderAmount.Applicative_Value.Contains(UserConf.newSaleServices.strProductCode))
                                        {
                                            UserConf.newSaleServices.producto = "JMAS";
                                            UserConf.newSaleServices.optionalFields = UserConf.ReferenceResponse.optionalFields;
                                        }

                                    }
                                }

                                if (result.TryGetValue("vAdicionales", out strvAdicionales))
                                {
                                    // vAdicionales may hold several sibling XML elements, so it is
                                    // wrapped in one root to parse. "<A>1</A><B>2</B>" becomes
                                    // "<adicional><A>1</A><B>2</B></adicional>". Malformed XML
                                    // throws into the outer catch.
                                    var root = string.Concat("<adicional>", strvAdicionales, "</adicional>");
                                    var document = System.Xml.Linq.XDocument.Parse(root);
                                    // Descendants includes the wrapping root itself, so the loop
                                    // below reaches the top-level elements of vAdicionales through
                                    // it.
                                    var adicionales = document.Descendants("adicional");
                                    foreach (var adicional in adicionales)
                                    {
                                        foreach (var element in adicional.Elements())
                                        {
                                            // A PagosCliente element carries a Cabecero company
                                            // code and a Pagos list. Every other element is
                                            // checked against the configured display fields
                                            // instead.
                                            if (element.Name.ToString().Equals("PagosCliente"))
                                            {
                                                foreach (var child in element.Elements())
                                                {
                                                    if (child.Name.ToString().Equals("Cabecero"))
                                                    {
                                                        strCodeCompany = child.Value;
                                                    }
                                                    if (child.Name.ToString().Equals("Pagos"))
                                                    {
                                                        // Pagos holds comma-separated orders, each as
                                                        // pedido|monto|fecha. "P1|100|D1,P2|50|D2" yields
                                                        // two Payment entries, and an order with fewer than
                                                        // three parts makes the indexing throw into the
                                                        // outer catch.
                                                        foreach (string pedido in child.Value.Split(','))
                                                        {
                                                            string[] datosPedido = pedido.Split('|');

                                                            Payment pago = new Payment();
                                                            pago.pedido = datosPedido[0].ToString();
                                                            pago.monto = datosPedido[1].ToString();
                                                            pago.fecha = datosPedido[2].ToString();

                                                            // Contains relies on Payment's equality to skip an
                                                            // order already in payList.
                                                            if (!UserConf.newSaleServices.payList.Contains(pago))
                                                            {
                                                                UserConf.newSaleServices.payList.Add(pago);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // ServicesShowData is read as
                                                // "code:field,field;code:field". The ':' in the
                                                // prefix keeps code "S0" from matching an entry for
                                                // "S01". With "S01:Nombre,Direccion" and product
                                                // S01, an element named Nombre is copied into
                                                // optionalFields.
                                                if (UserConf.ServicesShowData.Applicative_Value.Split(';').Any(x => x.StartsWith(UserConf.newSaleServices.strProductCode + ":")))
                                                {
                                                    string strData = UserConf.ServicesShowData.Applicative_Value.Split(';').Where(x => x.StartsWith(UserConf.newSaleServices.strProductCode + ":")).FirstOrDefault().ToString();

                                                    foreach (var data in strData.Split(':')[1].ToString().Split(','))
                                                    {
                                                        // Empty names, such as those left by a trailing
                                                        // comma, are skipped.
                                                        if (!string.IsNullOrEmpty(data))
                                                        {
                                                            if (element.Name.ToString().Equals(data))
                                                            {
                                                                OptionalFields datosDeCliente = new OptionalFields();

                                                                datosDeCliente.name = data;
                                                                datosDeCliente.value = element.Value.ToString();

                                                                UserConf.newSaleServices.optionalFields.Add(datosDeCliente);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Customer commission and tax are added together, so "10" and
                                // "1.6" give 11.6. A parse failure is reported as a fee error
                                // rather than the generic validation error.
                                if (result.TryGetValue("vComsionCliente", out strCodeCompany))
                                {
                                    if (result.TryGetValue("vIva", out strVerificador))
                                    {
                                        try
                                        {
                                            totalIVA_Comission = double.Parse(strVerificador) + double.Parse(strCodeCompany);
                                        }
                                        catch (Exception ex)
                                        {
                                            strErrorMessage = Dictionary.LABEL_SERVICES_ERROR_FEE_VALUE;
                                        }
                                    }
                                }
                            }

                            // This check comes after the coded and response descriptions, so a
                            // NOadeudo code always ends with this fixed message.
                            if (strErrorCode == "NOadeudo") strErrorMessage = "La Cuenta No Presenta Adeudo";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including malformed response data handled above, collapses into
                // the generic validation message.
                strErrorMessage = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
            }

            // Empty means the reference is valid and the sale data in UserConf is ready for use.
            return strErrorMessage;
        }

        /// <summary>
        /// Validates in two stages on UserConf.newSaleTokaServices. The first call, passed true,
        /// runs with the user stored as the reference. Only if it returns code "00" is the real
        /// reference stored and the second call, passed false, made. Fee, subtotal and amount stay
        /// zero here.
        /// </summary>
        public async Task<string> validateToka(string strProductCode, string strUser, string strReference)
        {
            string strErrorMessage = string.Empty;

            try
            {
                UserConf.newSaleTokaServices = new SaleTokaServices();
                UserConf.newSaleTokaServices.strProductCode = strProductCode;
                // The user value goes into strReference on purpose for the first stage; the real
                // reference replaces it before the second call.
                UserConf.newSaleTokaServices.strReference = strUser;
                UserConf.newSaleTokaServices.strUser = strUser;
                UserConf.newSaleTokaServices.dbFee = 0;
                UserConf.newSaleTokaServices.dbSubTotal = 0;
                UserConf.newSaleTokaServices.dbAmount = 0;
                UserConf.newSaleTokaServices.optionalFields = new List<OptionalFields>();

                strErrorMessage = await Task.Run(() => TokaValidateRefWCF(true));

                if (string.IsNullOrEmpty(strErrorMessage))
                {
                    // As in validateRef, "00" is success, null is treated as a failed validation,
                    // and any other code is turned into a message.
                    string strErrorCode = UserConf.TokaReferenceResponse.responseCode;

                    if (strErrorCode == null)
                    {
                        strErrorMessage = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
                    }
                    else if (strErrorCode != "00")
                    {
                        strErrorMessage = GetCodeDescription(strErrorCode);

                        // A descResp or DESCRIPCION field overrides the coded message, with the
                        // last match winning and "|Info" appended.
                        foreach (var item in UserConf.TokaReferenceResponse.optionalFields)
                        {
                            if (item.name.ToUpper() == "descResp".ToUpper() || item.name.ToUpper() == "DESCRIPCION".ToUpper())
                            {
                                strErrorMessage = item.value.ToString() + "|Info";
                            }
                        }
                    }
                    else if (UserConf.TokaReferenceResponse != null)
                    {
                        UserConf.newSaleTokaServices.strReference = strReference;
                        // The second call reuses the same response slot in UserConf, so the first
                        // stage's response is replaced before it is read again.
                        strErrorMessage = await Task.Run(() => TokaValidateRefWCF(false));

                        if (string.IsNullOrEmpty(strErrorMessage))
                        {
                            strErrorCode = UserConf.TokaReferenceResponse.responseCode;

                            if (strErrorCode == null)
                            {
                                strErrorMessage = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
                            }
                            else if (strErrorCode != "00")
                            {
                                strErrorMessage = GetCodeDescription(strErrorCode);

                                foreach (var item in UserConf.TokaReferenceResponse.optionalFields)
                                {
                                    if (item.name.ToUpper() == "descResp".ToUpper() || item.name.ToUpper() == "DESCRIPCION".ToUpper())
                                    {
                                        strErrorMessage = item.value.ToString() + "|Info";
                                    }
                                }
                            }
                            else if (UserConf.TokaReferenceResponse != null && UserConf.TokaReferenceResponse.optionalFields.Count() > 0)
                            {
                                // On success, the response's non-empty field list replaces the
                                // empty list created for the sale. An empty list leaves the sale's
                                // own list in place.
                                UserConf.newSaleTokaServices.optionalFields = UserConf.TokaReferenceResponse.optionalFields;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during either stage returns the generic validation message.
                strErrorMessage = Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE;
            }

            return strErrorMessage;
        }
        #endregion


    }
}
