/*
 * Runs the app session against a remote web service and keeps its results in the shared UserConf
 * and Settings state. GetConfigurationApp fetches the configuration list for the current platform
 * and SetConfigurations then copies single entries out of it by key. LogIn expects that list to be
 * loaded already. It then calls GetInformation, GetProducts and GetClientInfo in that order, and
 * GetProducts resets the image list before loading TAE and PS images. Most methods return a
 * message string rather than throwing, and Logout clears the user, products and saved session
 * data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Interfaces;
using Melretix.Models;
using Melretix.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace Melretix.Services
{
    public partial class ApiService
    {
        /// <summary>
        /// Replaces each two-character backslash-n sequence with a real newline, so server text
        /// "A\nB" written with a literal backslash is shown on two lines.
        /// </summary>
        public async Task<string> StringFormatQuestion(string strString)
        {
            return strString.Replace("\\n", "\n");
        }

        public async Task GetNotifications()
        {
            JObject parameters = new JObject();
            // The notifications call takes no input values, so an empty parameter object is sent.
            string respuesta = await M3rcurioWSAsync(parameters, Constants.GET_NOTIFICATIONS);
            if (!String.IsNullOrEmpty(respuesta))
            {
                JObject joResponse = new JObject();
                // JToken.Parse throws on text that is not valid JSON, and that exception leaves
                // this method. Wrapping the token under "Notifications" and reading it back gives
                // the token's indented JSON text.
                joResponse["Notifications"] = JToken.Parse(respuesta);
                respuesta = joResponse["Notifications"].ToString();
            }
        }

        /// <summary>
        /// The JSON keys come from nameof, so renaming one of these parameters also renames the key
        /// sent to the service. The caller picks the endpoint through method.
        /// </summary>
        internal async Task<string> Ticket(int Client_ID, long Supplier_Folio, TicketNames Ticket_Name, int Lang_ID, int SPT_ID, string method)
        {
            try
            {
                JObject parameters = new JObject();
                parameters[nameof(Client_ID)] = Client_ID;
                parameters[nameof(Supplier_Folio)] = Supplier_Folio;
                parameters[nameof(Ticket_Name)] = Ticket_Name.ToString();
                parameters[nameof(Lang_ID)] = Lang_ID;
                parameters[nameof(SPT_ID)] = SPT_ID;
                string respuesta = await M3rcurioWSAsync(parameters, method);
                // Newtonsoft reads a KeyValuePair from an object with "Key" and "Value"
                // properties. Only the Key text is returned and the nullable flag is dropped.
                KeyValuePair<string, bool?> keyvalue = JsonConvert.DeserializeObject<KeyValuePair<string, bool?>>(respuesta);
                return keyvalue.Key;
            }
            // Si los datos de entrada fallan
            catch (ArgumentNullException)
            {
                // This catch has to stay above the general one, because C# rejects a catch that a
                // previous catch already covers. A null response makes DeserializeObject throw
                // ArgumentNullException, which ends up here.
                return GetCodeDescription("11");
            }
            // Todo lo demás básicamente
            catch (Exception)
            {
                return GetCodeDescription("99");
            }
        }

        /// <summary>
        /// Does the same as Ticket but also sends Date exactly as the caller formatted it. No date
        /// parsing or formatting happens here.
        /// </summary>
        internal async Task<string> Ticket_History(int Client_ID, long Supplier_Folio, string Date, TicketNames Ticket_Name, int Lang_ID, int SPT_ID, string method)
        {
            try
            {
                JObject parameters = new JObject();
                parameters[nameof(Client_ID)] = Client_ID;
                parameters[nameof(Supplier_Folio)] = Supplier_Folio;
                parameters[nameof(Date)] = Date;
                parameters[nameof(Ticket_Name)] = Ticket_Name.ToString();
                parameters[nameof(Lang_ID)] = Lang_ID;
                parameters[nameof(SPT_ID)] = SPT_ID;
                string respuesta = await M3rcurioWSAsync(parameters, method);
                KeyValuePair<string, bool?> keyvalue = JsonConvert.DeserializeObject<KeyValuePair<string, bool?>>(respuesta);

                return keyvalue.Key;
            }
            // Si los datos de entrada fallan
            catch (ArgumentNullException)
            {
                return GetCodeDescription("11");
            }
            // Todo lo demás básicamente
            catch (Exception)
            {
                return GetCodeDescription("99");
            }
        }

        public void CloseApp()
        {
            // Get returns null when no platform implementation is registered, and then the close
            // request is skipped without any error.
            var closer = DependencyService.Get<ICloseApplication>();
            if (closer != null)
            {
                closer.closeApplication();
            }
        }

        public async Task<bool> GetConfigurationApp()
        {
            JObject parameters = new JObject();

            // The configuration name sent depends on the runtime platform. iOS and Android each
            // have their own name, and every other platform uses the shared one.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    parameters.Add("Name", Constants.CONFIG_ID_IOS);
                    break;
                case Device.Android:
                    parameters.Add("Name", Constants.CONFIG_ID_ANDROID);
                    break;
                default:
                    parameters.Add("Name", Constants.CONFIG_ID);
                    break;
            }

            // This call uses the configuration variant of the web-service helper. A JSON "null"
            // response leaves Config null, so the method returns false. Exceptions from the call
            // or from deserialization are not caught here.
            UserConf.Config = JsonConvert.DeserializeObject<Config[]>(await M3rcurioWSConfAsync(parameters, Constants.GET_CONFIGURATION));
            return UserConf.Config != null;
        }

        /// <summary>
        /// Must run after GetConfigurationApp has filled Config. Each field gets the first entry
        /// whose Applicative_Key matches, or null if there is none. Later duplicates of a key are
        /// ignored, and an empty or missing list leaves every field unchanged.
        /// </summary>
        public async Task SetConfigurations()
        {
            if ((UserConf.Config != null) && (UserConf.Config.Count() > 0))
            {
                UserConf.BrandsApp = UserConf.Config.Where(W => W.Applicative_Key == Constants.BRAND_CRITERIA).FirstOrDefault();
                UserConf.TaeMainProducts = UserConf.Config.Where(W => W.Applicative_Key == Constants.TAE_MAIN_PRODUCTS).FirstOrDefault();
                UserConf.TaeMainPackage = UserConf.Config.Where(W => W.Applicative_Key == Constants.TAE_MAIN_PACKAGE).FirstOrDefault();
                UserConf.ServicesMainProducts = UserConf.Config.Where(W => W.Applicative_Key == Constants.SERVICES_MAIN_PRODUCTS).FirstOrDefault();
                UserConf.OthersServicesMainProducts = UserConf.Config.Where(W => W.Applicative_Key == Constants.OTHERS_SERVICES_MAIN_PRODUCTS).FirstOrDefault();
                UserConf.PinesMainProducts = UserConf.Config.Where(W => W.Applicative_Key == Constants.PINES_MAIN_PRODUCTS).FirstOrDefault();
                UserConf.RedesPeajeMainProducts = UserConf.Config.Where(W => W.Applicative_Key == Constants.REDES_PEAJE_MAIN_PRODUCTS).FirstOrDefault();
                UserConf.ServicesFixedProviderAmount = UserConf.Config.Where(W => W.Applicative_Key == Constants.SERVICES_FIXED_PROVIDER_AMOUNT).FirstOrDefault();
                UserConf.Smpt_Host = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_HOST).FirstOrDefault();
                UserConf.Smpt_Pass = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_PASSWORD).FirstOrDefault();
                UserConf.Smpt_Port = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_PORT).FirstOrDefault();
                UserConf.Smpt_User = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_USER).FirstOrDefault();
                UserConf.Smpt_Deposit = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_DEPOSIT).FirstOrDefault();
                UserConf.Products_Keyboard_Default = UserConf.Config.Where(W => W.Applicative_Key == Constants.PRODUCTS_KEYBOARD_DEFAULT).FirstOrDefault();
                UserConf.CultureInfo_Default = UserConf.Config.Where(W => W.Applicative_Key == Constants.CULTUREINFO_DEFAULT).FirstOrDefault();
                // This line needs a CULTUREINFO_DEFAULT entry whose value is a valid culture name,
                // such as "es-MX". If the entry is missing, the dereference throws. If the name is
                // unknown, CultureInfo throws. In both cases the assignments after this line are
                // not reached.
                Constants.cultureInfo = new CultureInfo(UserConf.CultureInfo_Default.Applicative_Value);
                UserConf.Regex_Only_Numbers = UserConf.Config.Where(W => W.Applicative_Key == Constants.REGEX_ONLY_NUMBERS).FirstOrDefault();
                UserConf.Regex_Only_Numbers_And_Letters = UserConf.Config.Where(W => W.Applicative_Key == Constants.REGEX_ONLY_NUMBERS_AND_LETTERS).FirstOrDefault();
                UserConf.Products_Tae_Package_Label_Replaced = UserConf.Config.Where(W => W.Applicative_Key == Constants.PRODUCTS_TAE_PACKAGE_LABEL_REPLACED).FirstOrDefault();
                UserConf.Smpt_Deposit_By_BeOwnerID = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_DEPOSIT_BY_BEOWNERID).FirstOrDefault();
                UserConf.Smpt_Timeout = UserConf.Config.Where(W => W.Applicative_Key == Constants.SMPT_TIMEOUT).FirstOrDefault();
                UserConf.Debug_Mode = UserConf.Config.Where(W => W.Applicative_Key == Constants.DEBUG_MODE).FirstOrDefault();
                UserConf.Url_Help = UserConf.Config.Where(W => W.Applicative_Key == Constants.URL_HELP).FirstOrDefault();
                UserConf.Url_Help_Image = UserConf.Config.Where(W => W.Applicative_Key == Constants.URL_HELP_IMAGE).FirstOrDefault();
                UserConf.Special_Products = UserConf.Config.Where(W => W.Applicative_Key == Constants.SPECIAL_PRODUCTS).FirstOrDefault();
                UserConf.Default_Country_Code = UserConf.Config.Where(W => W.Applicative_Key == Constants.DEFAULT_COUNTRY_CODE).FirstOrDefault();
                UserConf.ServicesShowData = UserConf.Config.Where(W => W.Applicative_Key == Constants.SERVICES_SHOW_DATA).FirstOrDefault();
                UserConf.EnabledPrintOption = UserConf.Config.Where(W => W.Applicative_Key == Constants.ENABLED_PRINT_OPTION).FirstOrDefault();
                UserConf.Image_Deposit_Size = UserConf.Config.Where(W => W.Applicative_Key == Constants.IMAGE_DEPOSIT_SIZE).FirstOrDefault();
                UserConf.Deposit_Debug_Mode = UserConf.Config.Where(W => W.Applicative_Key == Constants.DEPOSIT_DEBUG_MODE).FirstOrDefault();
                UserConf.Tae_Images_Download = UserConf.Config.Where(W => W.Applicative_Key == Constants.TAE_IMAGES_DOWNLOAD).FirstOrDefault();
                UserConf.Ps_Images_Download = UserConf.Config.Where(W => W.Applicative_Key == Constants.PS_IMAGES_DOWNLOAD).FirstOrDefault();
                UserConf.Ps_References_Download = UserConf.Config.Where(W => W.Applicative_Key == Constants.PS_REFERENCES_IMAGES_DOWNLOAD).FirstOrDefault();
            }
        }

        /// <summary>
        /// The result is the last message set along the way. On the success path that is
        /// GetProducts' result, which is empty when no exception occurred. When no configuration is
        /// loaded, the result is also empty.
        /// </summary>
        public async Task<string> LogIn(string strUser, string strPassword)
        {
            string strBrandsApp = String.Empty;
            string strMensajeError = String.Empty;
            try
            {
                if ((UserConf.Config != null) && (UserConf.Config.Count() > 0))
                {
                    Error ErrorWs = new Error();
                    // The brand value is sent both to the user-information call and to the
                    // products call.
                    strBrandsApp = UserConf.BrandsApp.Applicative_Value;

                    if (UserConf.BrandsApp != null)
                    {
                        strMensajeError = await GetInformation(strUser, strPassword, Constants.MAC, strBrandsApp);
                        // A successful authentication is recognized by an entry with Error_Code
                        // "00" in the returned Errors list, not by the response being present.
                        ErrorWs = UserConf.UserInfo.Errors.Where(W => W.Error_Code == "00").FirstOrDefault();
                    }

                    // Products and client information are loaded only when the user data exists
                    // and contains the "00" entry.
                    if ((UserConf.UserInfo) != null && (ErrorWs) != null)
                    {
                        strMensajeError = await GetProducts(UserConf.UserInfo.Client_ID.ToString(), strBrandsApp);
                        await GetClientInfo();
                    }
                    else if (UserConf.UserInfo != null)
                    {
                        // Only the first error entry decides the message. An Authorization_Code
                        // entry gets its own label followed by the code.
                        if (UserConf.UserInfo.Errors.FirstOrDefault().Error_Name.Equals("Authorization_Code"))
                        {
                            strMensajeError = Dictionary.LABEL_LOGIN_ERROR_AUTHORIZATION_CODE_VALUE + ": " + UserConf.UserInfo.Errors.FirstOrDefault().Error_Code;
                        }
                        else
                        {
                            // For example, code "05" with description "Sin saldo" gives the error
                            // label, then " # 05", a newline, and "Sin saldo".
                            strMensajeError = String.Format(Dictionary.LABEL_ERROR_VALUE + " # {0}\n{1}"
                                                       , UserConf.UserInfo.Errors.FirstOrDefault().Error_Code
                                                       , UserConf.UserInfo.Errors.FirstOrDefault().Error_Description);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the block replaces the message with the generic sign-in label,
                // including failures reading UserInfo or its Errors list.
                strMensajeError = Dictionary.LABEL_LOGIN_ERROR_SINGIN_VALUE;
            }
            return strMensajeError;
        }

        public async Task<bool> Logout()
        {
            // Clears the user data, the product dictionary, the stored password and the
            // saved-session marker. UserConf.Login, UserConf.Password and ProductsImages are not
            // touched here. The method always returns true.
            UserConf.UserInfo = null;
            UserConf.Products = null;
            Settings.LastPassword = String.Empty;
            Settings.SaveSession = String.Empty;

            return true;
        }

        /// <summary>
        /// The real output is UserConf.UserInfo. The returned string is empty, or the
        /// information-error label when the call or deserialization fails.
        /// </summary>
        private async Task<string> GetInformation(string strUser, string strPassword, string strMac, string strBrandsApp)
        {
            string strMensajeError = String.Empty;
            try
            {
                JObject parameters = new JObject();
                parameters["user"] = strUser;
                parameters["password"] = strPassword;
                parameters["macAddress"] = strMac;
                parameters["brands"] = strBrandsApp;
                // The credentials are stored before the request, so they stay set even when the
                // call fails.
                UserConf.Login = strUser;
                UserConf.Password = strPassword;
                string respuesta = await M3rcurioWSAsync(parameters, Constants.GET_INFORMATION);
                // If this line throws, UserInfo keeps whatever value it had before, because the
                // assignment never happens.
                UserConf.UserInfo = JsonConvert.DeserializeObject<UserInformation>(respuesta);
            }
            catch (Exception)
            {
                strMensajeError = Dictionary.LABEL_LOGIN_ERROR_GET_INFORMATION_VALUE;
            }
            return strMensajeError;
        }

        private async Task<string> GetProducts(string strClientID, string strBrandsApp)
        {
            string strMensajeError = String.Empty;
            try
            {
                JObject parameters = new JObject();
                parameters.Add("Client_ID", strClientID);
                parameters.Add("Brands", strBrandsApp);
                // The service returns an array of key/value items. Each item's Key becomes an int
                // key, and its Value collection becomes an array.
                ProductsDictionary[] productsDictionary = JsonConvert.DeserializeObject<ProductsDictionary[]>(await M3rcurioWSAsync(parameters, Constants.GET_PRODUCTS_TO_SELL));
                Dictionary<int, ProductsDicValueResponse[]> dictProducts = new Dictionary<int, ProductsDicValueResponse[]>();
                foreach (ProductsDictionary item in productsDictionary)
                {
                    // Dictionary.Add throws ArgumentException on a repeated Key. The catch below
                    // turns that into the products error label, and UserConf.Products is then not
                    // replaced.
                    dictProducts.Add(item.Key, item.Value.ToArray());
                }
                UserConf.Products = dictProducts;
                // The image list is reset to empty before the TAE and PS image loaders run, in
                // that order.
                UserConf.ProductsImages = new List<ProductsImages>();
                await GetImagesTAE();
                await GetImagesPS();
            }
            catch (Exception)
            {
                // This label is returned whenever building the products or loading either image
                // set throws.
                strMensajeError = Dictionary.LABEL_LOGIN_ERROR_GET_PRODUCTS_VALUE;
            }
            return strMensajeError;
        }
    }
}
