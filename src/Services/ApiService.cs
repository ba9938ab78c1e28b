/*
 * Talks to a JSON web service, builds sale and language data from the static UserConf and Settings
 * state, and formats result codes for display. M3rcurioWSAsync and M3rcurioWSConfAsync post a
 * JObject to the URL named by a method and hand back only the first value of the reply. Other
 * methods call them, or read UserConf.Products and UserConf.Config directly. GetLanguages needs
 * UserConf.Config already loaded. It may set Settings.Language, then calls GetLabels, which reads
 * that language. SetLabel can only look up labels after GetLabels has filled UserConf.NewLabels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Melretix.Services
{
    public partial class ApiService
    {
        /// <summary>
        /// The method name is put into Constants.WS_URL, and the reply must parse as a JSON object.
        /// Only that object's first property value is returned as a string, so a body of
        /// {"d":"abc"} yields abc. An object with no properties yields an empty string.
        /// </summary>
        public async Task<string> M3rcurioWSAsync(JObject JRequest, string method){
            string jsonResponse = string.Empty;
            var url = string.Format(Constants.WS_URL, method);
            // Uses the shared client; a non-success status throws before the body is read.
            HttpResponseMessage response = await Constants.CLIENT.PostAsync(url, new StringContent(JRequest.ToString(), Encoding.UTF8, "application/json")); 
            response.EnsureSuccessStatusCode();
            var data =  JObject.Parse(await response.Content.ReadAsStringAsync()).Values().FirstOrDefault();
            if(data != null)
                jsonResponse = data.ToString();
            return jsonResponse;
        }
        /// <summary>
        /// Same contract as M3rcurioWSAsync, but each call uses a new client whose 30 second
        /// timeout makes a slower reply end in an exception rather than a result.
        /// </summary>
        public async Task<string> M3rcurioWSConfAsync(JObject JRequest, string method){
            string jsonResponse = string.Empty;
            var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(30);
            var url = string.Format(Constants.WS_URL, method);
            HttpResponseMessage response =  await client.PostAsync(url, new StringContent(JRequest.ToString(), Encoding.UTF8, "application/json")); 
            response.EnsureSuccessStatusCode();
            var data =  JObject.Parse(await response.Content.ReadAsStringAsync()).Values().FirstOrDefault();
            if(data != null)
                jsonResponse = data.ToString();
            return jsonResponse;
        }
        /// <summary>
        /// Returns a JSON array of products for the requested sub-product types. It returns an
        /// empty string when the argument is null, no user info or products are loaded, no
        /// requested type is configured, or building the list throws.
        /// </summary>
        public async Task<string> GetProductsSaleType(params SubProductTypes[] sptID)
        {
            if (sptID == null)
                return string.Empty;

            string arrayproducts = string.Empty;
            if (UserConf.UserInfo != null 
                && UserConf.Products != null)
            {
                // Holds one flag per configured key, true when that key was requested. If the same
                // configured type is passed twice, SingleOrDefault throws here, outside the try
                // block.
                var products = new List<bool>();
                foreach (var key in UserConf.Products.Keys)
                    products.Add(sptID
                                        .Where(s => s.ToInt() == key)
                                        .Select(s => true)
                                        .SingleOrDefault());
                
                // With configured keys {1,2} and a request for type 3, the flags are [false,false]
                // and the method stops with an empty string.
                if (!products.Contains(true))
                    return arrayproducts;
                
                try
                {
                    // Each kept product carries the dictionary key of the first list holding its
                    // code, which need not be the requested category. Prices sort only within one
                    // category's list, and GroupBy on the alias keeps the first entry per alias,
                    // so a duplicate alias under a later category is dropped. The keys are the ones
                    // the sale screens and ListViewDialog read: product is the product code, code
                    // the brand code, name the alias, value and amount the price.
                    var response = UserConf.Products.Where(W => sptID.Select(ID => ID.ToInt()).Contains(W.Key))
                                                .SelectMany(S => S.Value.OrderBy(o => o.Public_Price).Select(t => new{
                                                                    name = t.Product_Allias,
                                                                    sptID = UserConf.Products.FirstOrDefault(f => f.Value.Any(v => v.Product_Code == t.Product_Code)).Key,
                                                                    fee = t.Transaction_Fee,
                                                                    product = t.Product_Code,
                                                                    brand = UserConf.Products.FirstOrDefault(f => f.Value.Any(v => v.Product_Code == t.Product_Code)).Key == Models.SubProductTypes.Todito.ToInt() ? "TODITO" : t.Brand_Name,
                                                                    code = t.Brand_Code,
                                                                    value = t.Public_Price,
                                                                    amount = t.Public_Price,
                                                                    productName = string.Format("{0} {1}", t.Public_Price, UserConf.Products.FirstOrDefault(f => f.Value.Contains(t)).Key == Models.SubProductTypes.Datos.ToInt() ? t.Product_Name : string.Empty),
                                                                    productDetails = t.Product_Name, 
                                                                    productValidity = t.Product_Expiration}))
                                                .GroupBy(G=> G.name)
                                                .Select(S => S.First())
                                                .ToList();
                    
                    // An empty result is returned as an empty string, never as "[]".
                    if (response != null && response.Count > 0)
                        arrayproducts = JsonConvert.SerializeObject(response);
                    else
                      arrayproducts = string.Empty;
                }
                catch (Exception)
                {
                    return arrayproducts;
                }
            }
            return arrayproducts;
        }

        public string GetCodeDescription(string Code)
        {
            // 99 is looked up and displayed as code 20, so the message reads #20.
            if (Code == "99")
                Code = "20";
            
            var new_error_code = UserConf.UserInfo?.Error_Codes.Where(c => c.Error_Code == Code).Select(c => c.Error_Description).SingleOrDefault();
            // Every code other than 00 is shown as an error; an unknown code, or no user info
            // loaded, prints with an empty description, and SingleOrDefault throws if two entries
            // share a code.
            if (Code != "00")
                return string.Format(Dictionary.LABEL_ERROR_VALUE + " #{0}\n{1}", Code, new_error_code);
            
            return Dictionary.LABEL_SUCCESS_TRANSACTION_VALUE + "!";
        }

        /// <summary>
        /// Obtains available  configured and available subproductId´s
        /// </summary>
        /// <returns>Integer List with subprductId.</returns>
        public List<int> GetAllSubProductTypes()
        {
            // Keeps only the SubProductTypes values whose integer is a key of UserConf.Products,
            // in enumeration order, without repeats. Returns an empty list when no products are
            // loaded.
            var list = new List<int>();
            if (UserConf.Products != null && UserConf.Products.Count > 0)
            {
                var subproducttypes = SubProductTypes.ToList().Where(x => UserConf.Products.ContainsKey(x.ToInt())).ToList();
                foreach (var subproduct in subproducttypes)
                    if (!list.Contains(subproduct.ToInt()))
                        list.Add(subproduct.ToInt());
            }

            return list;
        }

        public List<string> GetRequiredVCProductCodes()
        {
            // The first config entry with the verification key is split on commas with no
            // trimming, so "A1,B2" gives ["A1","B2"]. A missing entry or config gives an empty
            // list.
            if (UserConf.Config == null) { return new List<string>(); }

            var productCodes = UserConf.Config.Where(c => c.Applicative_Key == Constants.PRODUCT_VERIFICATION_CODE_CRITERIA)
                                        .Select(c => c.Applicative_Value.Split(',')).FirstOrDefault();

            return productCodes != null ? productCodes.ToList() : new List<string>();
        }

        public async Task<string> GetCompanyName(){
            var jInput = new JObject();
            // UserInfo must already be loaded, since its owner ID is read without a null check.
            jInput.Add("Be_Owner_ID", UserConf.UserInfo.BE_Owner_ID);
            return await M3rcurioWSAsync(jInput, Constants.GET_BUSINESS_ENTITIES_NAME);
        }

        public async Task GetLanguages() {
            string[] strLangs;
            // The value is read as entries separated by ';', each "id,culture,flag", for example
            // "1,es-MX,1;2,en-US,0".
            UserConf.LanguagesJson = UserConf.Config.Where(W => W.Applicative_Key == Constants.CONFIG_LANGUAGES).FirstOrDefault();
            var languages = UserConf.LanguagesJson.Applicative_Value.Split(';');

            var json = "[";
            var cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            foreach (var lang in languages){
                strLangs = lang.Split(',');
                // The culture name is matched case-insensitively, and its display name is used
                // upper-cased. The id is written unquoted into the JSON, so it must be numeric.
                var strLang = cultures.Where(c => c.Name.Equals(strLangs[1], StringComparison.OrdinalIgnoreCase)).FirstOrDefault().DisplayName;
                json += "{\"LanguageID\":"+ strLangs[0] +",\"LanguageName\":\"" + strLang.ToUpper() + "\"},";
                // Flag "1" marks the default language, taken only when no language is saved yet. A
                // saved choice is never overwritten here.
                if (strLangs[2].Equals("1") && string.IsNullOrEmpty(Settings.Language)){
                    Settings.Language = strLangs[0];
                }
            }

            // Drops the trailing comma left by the loop before closing the array.
            json = json.Substring(0, json.Length -1);
            json += "]";
            var arrayLang = JsonConvert.DeserializeObject<List<LanguageValue>>(json);
            // Entries are appended to UserConf.Langs, so calling this twice lists each language
            // twice.
            foreach (var x in arrayLang) {
                UserConf.Langs.Add(new LanguageValue{ LanguageID = x.LanguageID, LanguageName = x.LanguageName});
            }

            // Must follow the loop, because GetLabels parses Settings.Language as an integer and
            // throws if it is still empty.
            await this.GetLabels();
            await this.SetLabels();
        }

        public async Task GetLabels() {
            var jInput = new JObject();
            jInput.Add("Label_Category_ID", Constants.LABEL_CATEGORY_ID);
            jInput.Add("Language_ID", int.Parse(Settings.Language));
            var jsonResponse = await this.M3rcurioWSAsync(jInput, Constants.GET_LANGUAGE_LABELS);
            var joResponse = new JObject();
            // The reply is wrapped under "Labels" and read back, giving the same JSON reformatted,
            // which is then deserialized into a Labels object.
            joResponse["Labels"] = JToken.Parse(jsonResponse);
            jsonResponse = joResponse["Labels"].ToString();
            UserConf.NewLabels = JsonConvert.DeserializeObject<Labels>(jsonResponse);
        }

        public async Task<string> SetLabel(string strLabel) {
            // Returns the value of the first label whose name matches exactly and
            // case-sensitively, or null if none does. The task is already complete when returned,
            // since nothing is awaited.
            return UserConf.NewLabels.labels.ToList().Where(x => x.Label_Name == strLabel).Select(x => x.Label_Value).FirstOrDefault();
        }        
    }
}
