/*
 * Keeps session-wide settings and user data as static state: configuration entries, the signed-in
 * user's details, the latest reference responses, sale objects, product data, language labels and
 * credentials. Every member starts as null except Langs, which starts as an empty list, so code
 * that reads before values are loaded must check for null. The internal properties pass straight
 * through to private fields with no validation, and nothing synchronizes access, so concurrent
 * writers simply overwrite one another.
 */
namespace Melretix.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Not declared static, yet it has only static members, so any instance carries no state of its
    /// own.
    /// </summary>
    class UserConf
    {
        /// <summary>
        /// Full configuration array. The single-entry fields below are separate references, so
        /// replacing this array does not update them.
        /// </summary>
        private static Config[] config = null;
        /// <summary>
        /// One field per configuration entry, named like the key strings in Constants, each exposed
        /// through a matching property below.
        /// </summary>
        private static Config brandsApp = null;
        private static Config tae_main_products = null;
        private static Config tae_main_package = null;
        private static Config services_main_products = null;
        private static Config others_services_main_products = null;
        private static Config pines_main_products = null;
        private static Config redes_peaje_main_products = null;
        private static Config services_fixed_provider_amount = null;
        private static Config languagesJson = null;
        private static Config smpt_port = null;
        private static Config smpt_host = null;
        private static Config smpt_user = null;
        private static Config smpt_pass = null;
        private static Config smpt_deposit = null;
        private static Config products_keyboard_default = null;
        private static Config cultureinfo_default = null;
        private static Config regex_only_numbers = null;
        private static Config regex_only_numbers_and_letters = null;
        private static Config products_tae_package_label_replaced = null;
        private static Config smpt_deposit_by_beownerid = null;
        private static Config smpt_timeout = null;
        private static Config owners = null;
        private static Config debug_mode = null;
        private static Config url_help = null;
        private static Config url_help_image = null;
        private static Config special_products = null;
        private static Config default_country_code = null;
        private static Config services_show_data = null;
        private static Config enabled_print_option = null;
        private static Config image_deposit_size = null;
        private static Config deposit_debug_mode = null;
        private static Config tae_images_download = null;
        private static Config ps_images_download = null;
        private static Config ps_references_images_download = null;

        /// <summary>
        /// Signed-in user's details; null until assigned.
        /// </summary>
        public static UserInformation UserInfo = null;
        /// <summary>
        /// Latest reference lookups; each assignment replaces the previous response.
        /// </summary>
        public static bpReferenceResponse ReferenceResponse = null;
        public static tokaReferenceResponse TokaReferenceResponse = null;

        /// <summary>
        /// Static, so one object of each sale kind is held at a time for the whole app.
        /// </summary>
        public static SaleServices newSaleServices = null;
        public static SaleTokaServices newSaleTokaServices = null;

        /// <summary>
        /// Product arrays keyed by an integer. Indexing before this is assigned throws
        /// NullReferenceException, and indexing a missing key throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, ProductsDicValueResponse[]> Products = null;
        public static List<ProductsImages> ProductsImages = null;

        /// <summary>
        /// The only member initialized to a non-null value, so adding to it works before anything
        /// is loaded.
        /// </summary>
        public static List<LanguageValue> Langs = new List<LanguageValue>();
        public static Labels NewLabels;
        public static ClientInfo NewClientInfo;

        /// <summary>
        /// Login and password kept as static strings for the life of the process.
        /// </summary>
        public static string Login = null;
        public static string Password = null;

        /// <summary>
        /// Inside this class, Config in an expression means this Config[] property, not the Config
        /// type; in type positions, such as the field declarations above, it still means the type.
        /// </summary>
        internal static Config[] Config { get => config; set => config = value; }
        internal static Config BrandsApp { get => brandsApp; set => brandsApp = value; }
        internal static Config TaeMainProducts { get => tae_main_products; set => tae_main_products = value; }
        internal static Config TaeMainPackage { get => tae_main_package; set => tae_main_package = value; }
        internal static Config ServicesMainProducts { get => services_main_products; set => services_main_products = value; }
        internal static Config OthersServicesMainProducts { get => others_services_main_products; set => others_services_main_products = value; }
        internal static Config PinesMainProducts { get => pines_main_products; set => pines_main_products = value; }
        internal static Config RedesPeajeMainProducts { get => redes_peaje_main_products; set => redes_peaje_main_products = value; }
        internal static Config ServicesFixedProviderAmount { get => services_fixed_provider_amount; set => services_fixed_provider_amount = value; }
        internal static Config LanguagesJson { get => languagesJson; set => languagesJson = value; }
        internal static Config Smpt_Port { get => smpt_port; set => smpt_port = value; }
        internal static Config Smpt_Host { get => smpt_host; set => smpt_host = value; }
        internal static Config Smpt_User { get => smpt_user; set => smpt_user = value; }
        internal static Config Smpt_Pass { get => smpt_pass; set => smpt_pass = value; }
        internal static Config Smpt_Deposit { get => smpt_deposit; set => smpt_deposit = value; }
        internal static Config Products_Keyboard_Default { get => products_keyboard_default; set => products_keyboard_default = value; }
        internal static Config CultureInfo_Default { get => cultureinfo_default; set => cultureinfo_default = value; }
        internal static Config Regex_Only_Numbers { get => regex_only_numbers; set => regex_only_numbers = value; }
        internal static Config Regex_Only_Numbers_And_Letters { get => regex_only_numbers_and_letters; set => regex_only_numbers_and_letters = value; }
        internal static Config Products_Tae_Package_Label_Replaced { get => products_tae_package_label_replaced; set => products_tae_package_label_replaced = value; }
        internal static Config Smpt_Deposit_By_BeOwnerID { get => smpt_deposit_by_beownerid; set => smpt_deposit_by_beownerid = value; }
        internal static Config Smpt_Timeout { get => smpt_timeout; set => smpt_timeout = value; }
        internal static Config Owners { get => owners; set => owners = value; }
        internal static Config Debug_Mode { get => debug_mode; set => debug_mode = value; }
        internal static Config Url_Help { get => url_help; set => url_help = value; }
        internal static Config Url_Help_Image { get => url_help_image; set => url_help_image = value; }
        internal static Config Special_Products { get => special_products; set => special_products = value; }
        internal static Config ServicesShowData { get => services_show_data; set => services_show_data = value; }
        internal static Config Default_Country_Code { get => default_country_code; set => default_country_code = value; }
        internal static Config EnabledPrintOption { get => enabled_print_option; set => enabled_print_option = value; }
        internal static Config Image_Deposit_Size { get => image_deposit_size; set => image_deposit_size = value; }
        internal static Config Deposit_Debug_Mode { get => deposit_debug_mode; set => deposit_debug_mode = value; }
        internal static Config Tae_Images_Download { get => tae_images_download; set => tae_images_download = value; }
        internal static Config Ps_Images_Download { get => ps_images_download; set => ps_images_download = value; }
        /// <summary>
        /// The property name drops "Images" from its field, ps_references_images_download.
        /// </summary>
        internal static Config Ps_References_Download { get => ps_references_images_download; set => ps_references_images_download = value; }
    }
}
