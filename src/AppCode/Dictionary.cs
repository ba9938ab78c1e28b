/*
 * Holds two sets of public static strings for display text. The first set gives each text entry a
 * string key, which is almost always the same as its own field name. The second set declares
 * fields whose names are those keys with _VALUE appended, and each of these starts as an empty
 * string. Nothing in the class connects a key to its value. Only the naming convention pairs them,
 * so any code that fills or reads the values must keep the two names in step. No field is const or
 * readonly, so other code can reassign keys and values at run time.
 */
using System.Collections.Generic;

namespace Melretix.AppCode
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and its fields are shared by the whole
    /// process. A value assigned once is seen by every later reader until some code assigns it
    /// again. There are no methods, so reading or writing an entry always means naming the field
    /// directly.
    /// </summary>
    public static class Dictionary
    {
        #region keys
        /// <summary>
        /// Each key string here repeats its field's identifier character for character, including
        /// unusual spellings. The compiler checks only the identifier. Renaming a field leaves its
        /// string unchanged, and editing a string leaves the field name unchanged. Any mismatch
        /// between them surfaces only where the string itself is used at run time.
        /// </summary>
        public static string LABEL_WELCOME = "LABEL_WELCOME";
        public static string LABEL_TAE = "LABEL_TAE";
        public static string LABEL_SERVICES = "LABEL_SERVICES";
        public static string LABEL_OTHER_SERVICES = "LABEL_OTHER_SERVICES";
        public static string LABEL_REPORTS = "LABEL_REPORTS";
        public static string LABEL_REGISTER = "LABEL_REGISTER";
        public static string LABEL_TRANSFER = "LABEL_TRANSFER";
        public static string LABEL_SALES = "LABEL_SALES";
        public static string LABEL_TRANSACTIONS = "LABEL_TRANSACTIONS";
        public static string LABEL_TRANSFER_RECEIVED = "LABEL_TRANSFER_RECEIVED";
        /// <summary>
        /// This key and LABEL_CURRENT_BALANCE_TOKA further down are two separate strings. Setting
        /// text for one never fills the other, even though their value fields sit next to each
        /// other in the values region.
        /// </summary>
        public static string LABEL_CURRENT_BALANCE = "LABEL_CURRENT_BALANCE";
        public static string LABEL_LOGOUT = "LABEL_LOGOUT";
        public static string LABEL_PHONE = "LABEL_PHONE";
        public static string LABEL_BRAND = "LABEL_BRAND";
        public static string LABEL_AMOUNT = "LABEL_AMOUNT";
        public static string LABEL_ADEUDO = "LABEL_ADEUDO";
        public static string LABEL_COMMISSION = "LABEL_COMMISSION";
        public static string LABEL_TOTAL = "LABEL_TOTAL";
        public static string LABEL_FOLIO = "LABEL_FOLIO";
        public static string LABEL_NAME = "LABEL_NAME";
        public static string LABEL_USER = "LABEL_USER";
        public static string LABEL_PASSWORD = "LABEL_PASSWORD";
        public static string LABEL_EMAIL = "LABEL_EMAIL";
        public static string LABEL_BALANCE = "LABEL_BALANCE";
        public static string LABEL_LANGUAGE = "LABEL_LANGUAGE";
        public static string LABEL_SELECT = "LABEL_SELECT";
        public static string LABEL_ERROR = "LABEL_ERROR";
        public static string LABEL_INFO = "LABEL_INFO";
        /// <summary>
        /// The error and success transaction keys are ordinary strings like the rest. Nothing in
        /// this class groups them, ranks them or marks one as an error. Any such meaning comes only
        /// from how other code uses the names.
        /// </summary>
        public static string LABEL_ERROR_TRANSACTION = "LABEL_ERROR_TRANSACTION";
        public static string LABEL_SUCCESS_TRANSACTION = "LABEL_SUCCESS_TRANSACTION";
        public static string LABEL_QUESTION = "LABEL_QUESTION";
        /// <summary>
        /// The two switch keys differ only in their last word. They are distinct strings with
        /// distinct value fields, so each needs its own text.
        /// </summary>
        public static string LABEL_SWITCH_NOT_FORGOT_USERNAME = "LABEL_SWITCH_NOT_FORGOT_USERNAME";
        public static string LABEL_SWITCH_NOT_FORGOT_SESSION = "LABEL_SWITCH_NOT_FORGOT_SESSION";
        public static string LABEL_NUMBER_PHONE = "LABEL_NUMBER_PHONE";
        public static string LABEL_AMOUNT_TAE = "LABEL_AMOUNT_TAE";
        public static string LABEL_NO_SERVICES = "LABEL_NO_SERVICES";
        public static string LABEL_MORE_SERVICES = "LABEL_MORE_SERVICES";
        public static string LABEL_SEARCH_SERVICE = "LABEL_SEARCH_SERVICE";
        public static string LABEL_ENTER_REFERENCE = "LABEL_ENTER_REFERENCE";
        public static string LABEL_ENTER_AMOUNT = "LABEL_ENTER_AMOUNT";
        public static string LABEL_ENTER_DV = "LABEL_ENTER_DV";
        public static string LABEL_ACCOUNT = "LABEL_ACCOUNT";
        public static string LABEL_COMPANY = "LABEL_COMPANY";
        public static string LABEL_CLIENT = "LABEL_CLIENT";
        public static string LABEL_ALIAS_CLIENT = "LABEL_ALIAS_CLIENT";
        public static string LABEL_DEVICE_VERSION = "LABEL_DEVICE_VERSION";
        public static string LABEL_DEPOSIT_DATA = "LABEL_DEPOSIT_DATA";
        public static string LABEL_DATE = "LABEL_DATE";
        public static string LABEL_TIME = "LABEL_TIME";
        public static string LABEL_PROOF = "LABEL_PROOF";
        public static string LABEL_CAPTURE_PROOF = "LABEL_CAPTURE_PROOF";
        public static string LABEL_CUTOFF_DATE = "LABEL_CUTOFF_DATE";
        public static string LABEL_DESCRIPTION = "LABEL_DESCRIPTION";
        public static string LABEL_VALUE = "LABEL_VALUE";
        public static string LABEL_NO_DATA = "LABEL_NO_DATA";
        public static string LABEL_REFERENCE = "LABEL_REFERENCE";
        public static string LABEL_PRODUCT = "LABEL_PRODUCT";
        public static string LABEL_FATHER_NAME = "LABEL_FATHER_NAME";
        public static string LABEL_NAME_SALE = "LABEL_NAME_SALE";
        public static string LABEL_START_DATE = "LABEL_START_DATE";
        public static string LABEL_END_DATE = "LABEL_END_DATE";
        public static string LABEL_TODAY = "LABEL_TODAY";
        public static string LABEL_YESTERDAY = "LABEL_YESTERDAY";
        public static string LABEL_OTHER_DAY = "LABEL_OTHER_DAY";
        public static string LABEL_NOMINAL_SALE = "LABEL_NOMINAL_SALE";
        public static string LABEL_TRANSFERS_OUT = "LABEL_TRANSFERS_OUT";
        public static string LABEL_TRANSFERS_IN = "LABEL_TRANSFERS_IN";
        public static string LABEL_DISCOUNT_SALE = "LABEL_DISCOUNT_SALE";
        public static string LABEL_CHILD_EARNINGS = "LABEL_CHILD_EARNINGS";
        public static string LABEL_ACUMULATED_CHILD_EARNINGS = "LABEL_ACUMULATED_CHILD_EARNINGS";
        /// <summary>
        /// The LABEL_BUTTON_ keys begin here. LABEL_BUTTON_SEND_UPPER and LABEL_BUTTON_SEND, a few
        /// lines down, are different keys with different strings. A text assigned to one is not
        /// shared with the other.
        /// </summary>
        public static string LABEL_BUTTON_SEND_UPPER = "LABEL_BUTTON_SEND_UPPER";
        public static string LABEL_BUTTON_APPLY = "LABEL_BUTTON_APPLY";
        public static string LABEL_BUTTON_OK = "LABEL_BUTTON_OK";
        public static string LABEL_BUTTON_CANCEL = "LABEL_BUTTON_CANCEL";
        public static string LABEL_BUTTON_BACK = "LABEL_BUTTON_BACK";
        public static string LABEL_BUTTON_SEND = "LABEL_BUTTON_SEND";
        public static string LABEL_BUTTON_CAPTURE_DEPOSIT = "LABEL_BUTTON_CAPTURE_DEPOSIT";
        public static string LABEL_BUTTON_SELECT_DEPOSIT = "LABEL_BUTTON_SELECT_DEPOSIT";
        public static string LABEL_BUTTON_CLOSE = "LABEL_BUTTON_CLOSE";
        /// <summary>
        /// This key is separate from LABEL_BUTTON_SEND_EMAIL_NEW near the end of the region.
        /// Because the strings differ, each pairs only with its own value field.
        /// </summary>
        public static string LABEL_BUTTON_SEND_EMAIL = "LABEL_BUTTON_SEND_EMAIL";
        public static string LABEL_BUTTON_SEE_TICKET = "LABEL_BUTTON_SEE_TICKET";
        public static string LABEL_BUTTON_YES = "LABEL_BUTTON_YES";
        public static string LABEL_BUTTON_NO = "LABEL_BUTTON_NO";
        public static string LABEL_BUTTON_SINGIN = "LABEL_BUTTON_SINGIN";
        public static string LABEL_BUTTON_OTHER_USERNAME = "LABEL_BUTTON_OTHER_USERNAME";
        public static string LABEL_BUTTON_HELP = "LABEL_BUTTON_HELP";
        public static string LABEL_BUTTON_NEXT = "LABEL_BUTTON_NEXT";
        public static string LABEL_BUTTON_APPLY_CHANGES = "LABEL_BUTTON_APPLY_CHANGES";
        public static string LABEL_BUTTON_GENERATE = "LABEL_BUTTON_GENERATE";
        /// <summary>
        /// The LABEL_QUESTION_ keys start here, but other question keys appear much later, next to
        /// the entries they share a prefix with. Keys are found by name, not by position, so their
        /// placement has no effect.
        /// </summary>
        public static string LABEL_QUESTION_CLOSE_APP_MESSAGE = "LABEL_QUESTION_CLOSE_APP_MESSAGE";
        public static string LABEL_QUESTION_TAE = "LABEL_QUESTION_TAE";
        public static string LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE = "LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE";
        public static string LABEL_QUESTION_SERVICES_SEND = "LABEL_QUESTION_SERVICES_SEND";
        public static string LABEL_PROMPT_AMOUNT_TITLE = "LABEL_PROMPT_AMOUNT_TITLE";
        public static string LABEL_PROMPT_AMOUNT_MESSAGE = "LABEL_PROMPT_AMOUNT_MESSAGE";
        /// <summary>
        /// The general error keys begin with LABEL_ERROR_. They do not share a prefix with
        /// LABEL_LOGIN_ERROR_ or the area-specific error keys that follow. Searching by one prefix
        /// will not find the others.
        /// </summary>
        public static string LABEL_ERROR_CONFIGURATION = "LABEL_ERROR_CONFIGURATION";
        public static string LABEL_ERROR_NOTIFICATIONS = "LABEL_ERROR_NOTIFICATIONS";
        public static string LABEL_ERROR_CULTURE = "LABEL_ERROR_CULTURE";
        public static string LABEL_ERROR_CURRENT_BALANCE = "LABEL_ERROR_CURRENT_BALANCE";
        public static string LABEL_LOGIN_ERROR_USERNAME = "LABEL_LOGIN_ERROR_USERNAME";
        public static string LABEL_LOGIN_ERROR_SINGIN = "LABEL_LOGIN_ERROR_SINGIN";
        /// <summary>
        /// Unlike the keys around it, this field's string does not equal its name. The field is
        /// PROFILE_LABEL_ENGLISH, but the stored key is LABEL_ENGLISH. Code that builds a key from
        /// the field name would produce a string that appears nowhere in this region. The Spanish
        /// entry on the next line has the same split, while PROFILE_TITLE two lines down matches
        /// its own name again.
        /// </summary>
        public static string PROFILE_LABEL_ENGLISH = "LABEL_ENGLISH";
        public static string PROFILE_LABEL_SPANISH = "LABEL_SPANISH";
        public static string PROFILE_TITLE = "PROFILE_TITLE";
        public static string LABEL_LOGIN_ERROR_AUTHORIZATION_CODE = "LABEL_LOGIN_ERROR_AUTHORIZATION_CODE";
        public static string LABEL_LOGIN_ERROR_GET_INFORMATION = "LABEL_LOGIN_ERROR_GET_INFORMATION";
        public static string LABEL_LOGIN_ERROR_GET_PRODUCTS = "LABEL_LOGIN_ERROR_GET_PRODUCTS";
        /// <summary>
        /// The LABEL_TAE_ERROR_ keys form a block here. LABEL_TAE_ERROR_SELECT_AMOUNT belongs to
        /// the same prefix but is declared further down, among the transfer keys.
        /// </summary>
        public static string LABEL_TAE_ERROR_BRAND = "LABEL_TAE_ERROR_BRAND";
        public static string LABEL_TAE_ERROR_PACKAGE = "LABEL_TAE_ERROR_PACKAGE";
        public static string LABEL_TAE_ERROR_PRODUCTS = "LABEL_TAE_ERROR_PRODUCTS";
        public static string LABEL_TAE_ERROR_PHONE_EMPTY = "LABEL_TAE_ERROR_PHONE_EMPTY";
        public static string LABEL_TAE_ERROR_PHONE_LENGHT = "LABEL_TAE_ERROR_PHONE_LENGHT";
        public static string LABEL_TAE_ERROR_BRAND_EMPTY = "LABEL_TAE_ERROR_BRAND_EMPTY";
        public static string LABEL_TAE_ERROR_AMOUNT_EMPTY = "LABEL_TAE_ERROR_AMOUNT_EMPTY";
        public static string LABEL_TAE_ERROR_SEND_TRANSACTION = "LABEL_TAE_ERROR_SEND_TRANSACTION";
        /// <summary>
        /// The LABEL_SERVICES_ERROR_ block runs from here through
        /// LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT. LABEL_SERVICES_ERROR_MINIMUM_AMOUNT shares
        /// the prefix but is declared much later. Code that relies on order to find a group will
        /// miss it.
        /// </summary>
        public static string LABEL_SERVICES_ERROR_VALIDATE_REFERENCE = "LABEL_SERVICES_ERROR_VALIDATE_REFERENCE";
        public static string LABEL_SERVICES_ERROR_FEE = "LABEL_SERVICES_ERROR_FEE";
        public static string LABEL_SERVICES_ERROR_BRAND = "LABEL_SERVICES_ERROR_BRAND";
        public static string LABEL_SERVICES_ERROR_DV_PRODUCTS = "LABEL_SERVICES_ERROR_DV_PRODUCTS";
        public static string LABEL_SERVICES_ERROR_PRODUCTS = "LABEL_SERVICES_ERROR_PRODUCTS";
        public static string LABEL_SERVICES_ERROR_REFERENCE_EMPTY = "LABEL_SERVICES_ERROR_REFERENCE_EMPTY";
        public static string LABEL_SERVICES_ERROR_AMOUNT_EMPTY = "LABEL_SERVICES_ERROR_AMOUNT_EMPTY";
        public static string LABEL_SERVICES_ERROR_DV_EMPTY = "LABEL_SERVICES_ERROR_DV_EMPTY";
        public static string LABEL_SERVICES_ERROR_BRAND_EMPTY = "LABEL_SERVICES_ERROR_BRAND_EMPTY";
        public static string LABEL_SERVICES_ERROR_NEXT_STEP = "LABEL_SERVICES_ERROR_NEXT_STEP";
        public static string LABEL_SERVICES_ERROR_AMOUNT_ZERO = "LABEL_SERVICES_ERROR_AMOUNT_ZERO";
        public static string LABEL_SERVICES_ERROR_CODE_QR = "LABEL_SERVICES_ERROR_CODE_QR";
        public static string LABEL_SERVICES_ERROR_SEND = "LABEL_SERVICES_ERROR_SEND";
        /// <summary>
        /// The two PROMPT keys differ from LABEL_SERVICES_ERROR_AMOUNT_ZERO only by suffix. All
        /// three are separate strings, so a text set for one does not appear under the others.
        /// </summary>
        public static string LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT = "LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT";
        public static string LABEL_SERVICES_ERROR_AMOUNT_PROMPT = "LABEL_SERVICES_ERROR_AMOUNT_PROMPT";
        public static string LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT = "LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT";
        /// <summary>
        /// The LABEL_REPORTS_ERROR_ keys are followed by two LABEL_REPORTS_*_ERROR_LOAD_GRID keys.
        /// In those two, the word ERROR sits after a second segment, so a search for the prefix
        /// LABEL_REPORTS_ERROR_ does not match them.
        /// </summary>
        public static string LABEL_REPORTS_ERROR_BALANCE = "LABEL_REPORTS_ERROR_BALANCE";
        public static string LABEL_REPORTS_ERROR_SELECT_DATE = "LABEL_REPORTS_ERROR_SELECT_DATE";
        public static string LABEL_REPORTS_ERROR_DATES = "LABEL_REPORTS_ERROR_DATES";
        public static string LABEL_REPORTS_ERROR_END_DATE = "LABEL_REPORTS_ERROR_END_DATE";
        public static string LABEL_REPORTS_ERROR_SALES = "LABEL_REPORTS_ERROR_SALES";
        public static string LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION = "LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION";
        public static string LABEL_REPORTS_ERROR_TYPE_TRANSACTION = "LABEL_REPORTS_ERROR_TYPE_TRANSACTION";
        public static string LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID = "LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID";
        public static string LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID = "LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID";
        /// <summary>
        /// This key has neither the LABEL_ nor the PROFILE_ prefix. Code that selects keys by one
        /// of those prefixes would skip it. Within this class it behaves like any other field.
        /// </summary>
        public static string DEPOSIT_POPUP_SUCCESS = "DEPOSIT_POPUP_SUCCESS";
        public static string LABEL_HOME = "LABEL_HOME";
        public static string LABEL_AVAILABLE_BALANCE = "LABEL_AVAILABLE_BALANCE";
        public static string LABEL_SEARCH_CLIENT = "LABEL_SEARCH_CLIENT";
        public static string LABEL_CLIENT_BALANCE = "LABEL_CLIENT_BALANCE";
        public static string LABEL_ENTER_DESCRIPTION = "LABEL_ENTER_DESCRIPTION";
        /// <summary>
        /// The LABEL_TRANSFERS_ERROR_ keys start here and continue, with interruptions, down to
        /// LABEL_TRANSFERS_ERROR_SEND. Only the names tie the group together.
        /// </summary>
        public static string LABEL_TRANSFERS_ERROR_CLIENT_EMPTY = "LABEL_TRANSFERS_ERROR_CLIENT_EMPTY";
        public static string LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY = "LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY";
        public static string LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY = "LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY";
        public static string LABEL_TRANSFERS_ERROR_AMOUNT_ZERO = "LABEL_TRANSFERS_ERROR_AMOUNT_ZERO";
        public static string LABEL_QUESTION_TRANSFERS = "LABEL_QUESTION_TRANSFERS";
        /// <summary>
        /// This key belongs to the LABEL_TAE_ERROR_ family but is declared among the transfer keys.
        /// Its value field sits in the same relative spot in the values region, so the two regions
        /// agree here.
        /// </summary>
        public static string LABEL_TAE_ERROR_SELECT_AMOUNT = "LABEL_TAE_ERROR_SELECT_AMOUNT";
        public static string LABEL_TRANSFERS_ERROR_CLIENTS = "LABEL_TRANSFERS_ERROR_CLIENTS";
        public static string LABEL_TRANSFERS_ERROR_SEND = "LABEL_TRANSFERS_ERROR_SEND";
        /// <summary>
        /// This is the only key whose name begins with LABEL_PROFILE_. The two PROFILE_LABEL_ keys
        /// earlier use the reversed word order, so a single prefix search covers either this key or
        /// those two, not all three.
        /// </summary>
        public static string LABEL_PROFILE_ERROR_LANGUAGE = "LABEL_PROFILE_ERROR_LANGUAGE";
        public static string LABEL_ENTER_FOLIO = "LABEL_ENTER_FOLIO";
        public static string LABEL_DEPOSIT_DATE = "LABEL_DEPOSIT_DATE";
        public static string LABEL_DEPOSIT_TIME = "LABEL_DEPOSIT_TIME";
        /// <summary>
        /// The LABEL_DEPOSITS_ERROR_ keys begin here. LABEL_DEPOSITS_ERROR_SELECT_DATE is declared
        /// apart from the rest, after LABEL_DEPOSITS_IMAGE_URL.
        /// </summary>
        public static string LABEL_DEPOSITS_ERROR_DATE_EMPTY = "LABEL_DEPOSITS_ERROR_DATE_EMPTY";
        public static string LABEL_DEPOSITS_ERROR_TIME_EMPTY = "LABEL_DEPOSITS_ERROR_TIME_EMPTY";
        public static string LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY = "LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY";
        public static string LABEL_DEPOSITS_ERROR_FOLIO_EMPTY = "LABEL_DEPOSITS_ERROR_FOLIO_EMPTY";
        public static string LABEL_DEPOSITS_ERROR_PROOF_EMPTY = "LABEL_DEPOSITS_ERROR_PROOF_EMPTY";
        public static string LABEL_DEPOSITS_ERROR_AMOUNT_ZERO = "LABEL_DEPOSITS_ERROR_AMOUNT_ZERO";
        public static string LABEL_DEPOSITS_ERROR_SEND = "LABEL_DEPOSITS_ERROR_SEND";
        public static string LABEL_DEPOSITS_ERROR_CAMERA = "LABEL_DEPOSITS_ERROR_CAMERA";
        public static string LABEL_DEPOSITS_ERROR_PHOTO = "LABEL_DEPOSITS_ERROR_PHOTO";
        public static string LABEL_DEPOSITS_ERROR_SELECT_PHOTO = "LABEL_DEPOSITS_ERROR_SELECT_PHOTO";
        public static string LABEL_QUESTION_DEPOSITS = "LABEL_QUESTION_DEPOSITS";
        /// <summary>
        /// This key is stored and paired exactly like the display-text keys around it, and its
        /// value field also starts empty.
        /// </summary>
        public static string LABEL_DEPOSITS_IMAGE_URL = "LABEL_DEPOSITS_IMAGE_URL";
        public static string LABEL_DEPOSITS_ERROR_SELECT_DATE = "LABEL_DEPOSITS_ERROR_SELECT_DATE";
        public static string LABEL_SUCCESS_EMAIL = "LABEL_SUCCESS_EMAIL";
        public static string LABEL_RECHARGE = "LABEL_RECHARGE";
        public static string LABEL_PROCESSING = "LABEL_PROCESSING";
        public static string LABEL_SEARCH_LISTVIEW = "LABEL_SEARCH_LISTVIEW";
        public static string LABEL_ENTER_EMAIL = "LABEL_ENTER_EMAIL";
        public static string LABEL_ERROR_EMAIL_INVALID = "LABEL_ERROR_EMAIL_INVALID";
        public static string LABEL_ERROR_EMAIL_SEND = "LABEL_ERROR_EMAIL_SEND";
        public static string LABEL_ERROR_TICKET_DETAILS = "LABEL_ERROR_TICKET_DETAILS";
        public static string LABEL_REGISTER_EMAIL_TITLE = "LABEL_REGISTER_EMAIL_TITLE";
        public static string LABEL_BANK_REFERENCE = "LABEL_BANK_REFERENCE";
        /// <summary>
        /// The two *_EMAIL keys are distinct from LABEL_DEPOSIT_DATE and LABEL_DEPOSIT_TIME above,
        /// which differ only by that suffix. Setting one pair leaves the other pair's values empty.
        /// </summary>
        public static string LABEL_DEPOSIT_DATE_EMAIL = "LABEL_DEPOSIT_DATE_EMAIL";
        public static string LABEL_DEPOSIT_TIME_EMAIL = "LABEL_DEPOSIT_TIME_EMAIL";
        public static string LABEL_SERVICES_ERROR_MINIMUM_AMOUNT = "LABEL_SERVICES_ERROR_MINIMUM_AMOUNT";
        /// <summary>
        /// This key's value field is declared right after LABEL_CURRENT_BALANCE_VALUE rather than
        /// in the matching position near the end. The two regions do not need the same order,
        /// because each field is reached by name.
        /// </summary>
        public static string LABEL_CURRENT_BALANCE_TOKA = "LABEL_CURRENT_BALANCE_TOKA";
        /// <summary>
        /// The LABEL_OTHER_SERVICES_ keys start here. Some end in _LABEL, such as
        /// LABEL_OTHER_SERVICES_AMOUNT_LABEL, and these are separate strings from the shorter forms
        /// like LABEL_OTHER_SERVICES_AMOUNT.
        /// </summary>
        public static string LABEL_OTHER_SERVICES_USER = "LABEL_OTHER_SERVICES_USER";
        public static string LABEL_OTHER_SERVICES_REFERENCE = "LABEL_OTHER_SERVICES_REFERENCE";
        public static string LABEL_OTHER_SERVICES_AMOUNT = "LABEL_OTHER_SERVICES_AMOUNT";
        public static string LABEL_OTHER_SERVICES_IDENTITY = "LABEL_OTHER_SERVICES_IDENTITY";
        public static string LABEL_OTHER_SERVICES_TITLE_ORDER = "LABEL_OTHER_SERVICES_TITLE_ORDER";
        public static string LABEL_OTHER_SERVICES_AMOUNT_LABEL = "LABEL_OTHER_SERVICES_AMOUNT_LABEL";
        public static string LABEL_OTHER_SERVICES_COMISION_LABEL = "LABEL_OTHER_SERVICES_COMISION_LABEL";
        public static string LABEL_OTHER_SERVICES_TOTAL_LABEL = "LABEL_OTHER_SERVICES_TOTAL_LABEL";
        public static string LABEL_OTHER_SERVICES_BUTTON_SEND = "LABEL_OTHER_SERVICES_BUTTON_SEND";
        public static string LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS = "LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS";
        public static string LABEL_OTHER_SERVICES_ERROR_PRODUCTS = "LABEL_OTHER_SERVICES_ERROR_PRODUCTS";
        public static string LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY = "LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY";
        public static string LABEL_OTHER_SERVICES_ERROR_USER_EMPTY = "LABEL_OTHER_SERVICES_ERROR_USER_EMPTY";
        public static string LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY = "LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY";
        public static string LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY = "LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY";
        public static string LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS = "LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS";
        public static string LABEL_OTHER_SERVICES_ERROR_SEND = "LABEL_OTHER_SERVICES_ERROR_SEND";
        /// <summary>
        /// The two question keys here differ only in their final word. Each has its own value
        /// field, which keeps the same order in the values region.
        /// </summary>
        public static string LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN = "LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN";
        public static string LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT = "LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT";
        /// <summary>
        /// The first two keys of this block appear in the opposite order in the values region.
        /// Because pairing depends only on names, the swap has no effect on which value belongs to
        /// which key.
        /// </summary>
        public static string LABEL_MORE_ZUGGY = "LABEL_MORE_ZUGGY";
        public static string LABEL_ZUGGY = "LABEL_ZUGGY";
        public static string LABEL_SEARCH_ZUGGY = "LABEL_SEARCH_ZUGGY";
        public static string LABEL_ZUGGY_BUTTON_SEND = "LABEL_ZUGGY_BUTTON_SEND";
        public static string LABEL_ZUGGY_ERROR_PRODUCTS = "LABEL_ZUGGY_ERROR_PRODUCTS";
        public static string LABEL_ZUGGY_ERROR_PHONE_EMPTY = "LABEL_ZUGGY_ERROR_PHONE_EMPTY";
        public static string LABEL_ZUGGY_ERROR_SEND = "LABEL_ZUGGY_ERROR_SEND";
        public static string LABEL_QUESTION_ZUGGY = "LABEL_QUESTION_ZUGGY";
        /// <summary>
        /// Every key in this block shares one prefix, including its question key. Earlier areas put
        /// the word QUESTION at the front instead. A search for LABEL_QUESTION_ therefore does not
        /// reach this block.
        /// </summary>
        public static string LABEL_REDES_PEAJE = "LABEL_REDES_PEAJE";
        public static string LABEL_REDES_PEAJE_AMOUNT = "LABEL_REDES_PEAJE_AMOUNT";
        public static string LABEL_REDES_PEAJE_TAG = "LABEL_REDES_PEAJE_TAG";
        public static string LABEL_REDES_PEAJE_BUTTON_SEND = "LABEL_REDES_PEAJE_BUTTON_SEND";
        public static string LABEL_REDES_PEAJE_ERROR_PRODUCTS = "LABEL_REDES_PEAJE_ERROR_PRODUCTS";
        public static string LABEL_REDES_PEAJE_ERROR_TAG_EMPTY = "LABEL_REDES_PEAJE_ERROR_TAG_EMPTY";
        public static string LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY = "LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY";
        public static string LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT = "LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT";
        public static string LABEL_REDES_PEAJE_ERROR_SEND = "LABEL_REDES_PEAJE_ERROR_SEND";
        public static string LABEL_REDES_PEAJE_QUESTION = "LABEL_REDES_PEAJE_QUESTION";
        /// <summary>
        /// The keys in this block are stored like the rest. Their value fields follow in the same
        /// order and carry no trailing key comments.
        /// </summary>
        public static string LABEL_ORIFLAME_SELECT_ACCOUNT = "LABEL_ORIFLAME_SELECT_ACCOUNT";
        public static string LABEL_ORIFLAME_ACCOUNT = "LABEL_ORIFLAME_ACCOUNT";
        public static string LABEL_ORIFLAME_DATE = "LABEL_ORIFLAME_DATE";
        public static string LABEL_ORIFLAME_AMOUNT = "LABEL_ORIFLAME_AMOUNT";
        public static string LABEL_ORIFLAME_CHANGE_ACCOUNT = "LABEL_ORIFLAME_CHANGE_ACCOUNT";
        /// <summary>
        /// The button key here and the error key on the next line are declared in the reverse order
        /// in the values region. Since fields are matched by name, the order does not matter.
        /// </summary>
        public static string LABEL_BUTTON_WHATSAPP = "LABEL_BUTTON_WHATSAPP";
        public static string LABEL_ERROR_SEND_WHATSAPP = "LABEL_ERROR_SEND_WHATSAPP";
        public static string LABEL_ENTER_NUMBER_WHATSAPP = "LABEL_ENTER_NUMBER_WHATSAPP";
        public static string LABEL_BUTTON_SEND_EMAIL_NEW = "LABEL_BUTTON_SEND_EMAIL_NEW";
        /// <summary>
        /// The LABEL_GET_TICKET_ keys keep their string equal to the field name, unusual spelling
        /// included. Correcting the spelling only in the string would make it differ from the
        /// identifier.
        /// </summary>
        public static string LABEL_GET_TICKET_TILTE = "LABEL_GET_TICKET_TILTE";
        public static string LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY = "LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY";
        public static string LABEL_GET_TICKET_ERROR_DATE_EMPTY = "LABEL_GET_TICKET_ERROR_DATE_EMPTY";
        public static string LABEL_GET_TICKET_ERROR_FOLIO_EMPTY = "LABEL_GET_TICKET_ERROR_FOLIO_EMPTY";
        public static string LABEL_GET_TICKET_ERROR_SEND = "LABEL_GET_TICKET_ERROR_SEND";
        /// <summary>
        /// The print-related keys are mixed in naming. Some start with LABEL_PRINT_SETTINGS_, and
        /// others use LABEL_BUTTON_, LABEL_ERROR_ or LABEL_QUESTION_ with PRINT or PRINTER later in
        /// the name. No single prefix covers them all.
        /// </summary>
        public static string LABEL_PRINT_SETTINGS_TITLE = "LABEL_PRINT_SETTINGS_TITLE";
        public static string LABEL_PRINT_SETTINGS_PRINTER = "LABEL_PRINT_SETTINGS_PRINTER";
        public static string LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR = "LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR";
        public static string LABEL_PRINT_SETTINGS_PRINTER_ERROR = "LABEL_PRINT_SETTINGS_PRINTER_ERROR";
        public static string LABEL_BUTTON_PRINT = "LABEL_BUTTON_PRINT";
        public static string LABEL_ERROR_PRINT = "LABEL_ERROR_PRINT";
        public static string LABEL_ERROR_PRINT_NO_PRINTER = "LABEL_ERROR_PRINT_NO_PRINTER";
        public static string LABEL_QUESTION_NO_PRINTER = "LABEL_QUESTION_NO_PRINTER";
        public static string LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR = "LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR";
        public static string LABEL_PRINT_SETTINGS_APPLY_ERROR = "LABEL_PRINT_SETTINGS_APPLY_ERROR";
        /// <summary>
        /// This is the last key. Its value field, LABEL_PRINT_SETTINGS_STEPS_VALUE, is also the
        /// last field of the values region.
        /// </summary>
        public static string LABEL_PRINT_SETTINGS_STEPS = "LABEL_PRINT_SETTINGS_STEPS";
        #endregion


        #region values
        /// <summary>
        /// Every field in this region starts as an empty string rather than null. Reading one
        /// before anything assigns it yields an empty string, and calling string methods on it does
        /// not throw. A new key added above needs its own field here, named with _VALUE appended,
        /// to keep the convention.
        /// </summary>
        public static string LABEL_WELCOME_VALUE = ""; //LABEL_WELCOME
        public static string LABEL_TAE_VALUE = ""; //LABEL_TAE
        public static string LABEL_SERVICES_VALUE = ""; //LABEL_SERVICES
        /// <summary>
        /// This line has no trailing key comment, but it follows the same convention. Removing
        /// _VALUE gives the key LABEL_OTHER_SERVICES.
        /// </summary>
        public static string LABEL_OTHER_SERVICES_VALUE = "";
        public static string LABEL_REPORTS_VALUE = ""; //LABEL_REPORTS
        public static string LABEL_REGISTER_VALUE = ""; //LABEL_REGISTER
        public static string LABEL_TRANSFER_VALUE = ""; //LABEL_TRANSFER
        public static string LABEL_SALES_VALUE = ""; //LABEL_SALES
        public static string LABEL_TRANSACTIONS_VALUE = ""; //LABEL_TRANSACTIONS
        public static string LABEL_TRANSFER_RECEIVED_VALUE = ""; //LABEL_TRANSFER_RECEIVED
        public static string LABEL_CURRENT_BALANCE_VALUE = ""; //LABEL_CURRENT_BALANCE
        /// <summary>
        /// This field is placed next to LABEL_CURRENT_BALANCE_VALUE, although its key is declared
        /// near the end of the keys region. Its position in either region carries no meaning.
        /// </summary>
        public static string LABEL_CURRENT_BALANCE_TOKA_VALUE = ""; //LABEL_CURRENT_BALANCE_TOKA
        public static string LABEL_LOGOUT_VALUE = ""; //LABEL_LOGOUT
        public static string LABEL_PHONE_VALUE = ""; //LABEL_PHONE
        public static string LABEL_BRAND_VALUE = ""; //LABEL_BRAND
        public static string LABEL_AMOUNT_VALUE = ""; //LABEL_AMOUNT
        public static string LABEL_ADEUDO_VALUE = ""; //LABEL_ADEUDO
        public static string LABEL_COMMISSION_VALUE = ""; //LABEL_COMMISSION
        public static string LABEL_TOTAL_VALUE = ""; //LABEL_TOTAL
        public static string LABEL_FOLIO_VALUE = ""; //LABEL_FOLIO
        public static string LABEL_NAME_VALUE = ""; //LABEL_NAME
        public static string LABEL_USER_VALUE = ""; //LABEL_USER
        public static string LABEL_PASSWORD_VALUE = ""; //LABEL_PASSWORD
        public static string LABEL_EMAIL_VALUE = ""; //LABEL_EMAIL
        public static string LABEL_BALANCE_VALUE = ""; //LABEL_BALANCE
        public static string LABEL_LANGUAGE_VALUE = ""; //LABEL_LANGUAGE
        public static string LABEL_SELECT_VALUE = ""; //LABEL_SELECT
        public static string LABEL_ERROR_VALUE = ""; //LABEL_ERROR
        public static string LABEL_INFO_VALUE = ""; //LABEL_INFO
        public static string LABEL_ERROR_TRANSACTION_VALUE = ""; //LABEL_ERROR_TRANSACTION
        public static string LABEL_SUCCESS_TRANSACTION_VALUE = ""; //LABEL_SUCCESS_TRANSACTION
        public static string LABEL_QUESTION_VALUE = ""; //LABEL_QUESTION
        public static string LABEL_SWITCH_NOT_FORGOT_USERNAME_VALUE = ""; //LABEL_SWITCH_NOT_FORGOT_USERNAME
        public static string LABEL_SWITCH_NOT_FORGOT_SESSION_VALUE = ""; //LABEL_SWITCH_NOT_FORGOT_SESSION
        public static string LABEL_NUMBER_PHONE_VALUE = ""; //LABEL_NUMBER_PHONE
        public static string LABEL_AMOUNT_TAE_VALUE = ""; //LABEL_AMOUNT_TAE
        public static string LABEL_NO_SERVICES_VALUE = ""; //LABEL_NO_SERVICES
        public static string LABEL_MORE_SERVICES_VALUE = ""; //LABEL_MORE_SERVICES
        public static string LABEL_SEARCH_SERVICE_VALUE = ""; //LABEL_SEARCH_SERVICE
        public static string LABEL_ENTER_REFERENCE_VALUE = ""; //LABEL_ENTER_REFERENCE
        public static string LABEL_ENTER_AMOUNT_VALUE = ""; //LABEL_ENTER_AMOUNT
        public static string LABEL_ENTER_DV_VALUE = ""; //LABEL_ENTER_DV
        /// <summary>
        /// The key string for this field is LABEL_ACCOUNT, as declared in the keys region.
        /// </summary>
        public static string LABEL_ACCOUNT_VALUE = ""; //Label account
        public static string LABEL_COMPANY_VALUE = ""; //LABEL_COMPANY
        public static string LABEL_CLIENT_VALUE = ""; //LABEL_CLIENT
        public static string LABEL_ALIAS_CLIENT_VALUE = ""; //LABEL_ALIAS_CLIENT
        public static string LABEL_DEVICE_VERSION_VALUE = ""; //LABEL_DEVICE_VERSION
        public static string LABEL_DEPOSIT_DATA_VALUE = ""; //LABEL_DEPOSIT_DATA
        public static string LABEL_DATE_VALUE = ""; //LABEL_DATE
        public static string LABEL_TIME_VALUE = ""; //LABEL_TIME
        public static string LABEL_PROOF_VALUE = ""; //LABEL_PROOF
        public static string LABEL_CAPTURE_PROOF_VALUE = ""; //LABEL_CAPTURE_PROOF
        public static string LABEL_CUTOFF_DATE_VALUE = ""; //LABEL_CUTOFF_DATE
        public static string LABEL_DESCRIPTION_VALUE = ""; //LABEL_DESCRIPTION
        /// <summary>
        /// The doubled word comes straight from the convention: the key LABEL_VALUE with _VALUE
        /// appended. It is not a separate suffix scheme.
        /// </summary>
        public static string LABEL_VALUE_VALUE = ""; //LABEL_VALUE
        public static string LABEL_NO_DATA_VALUE = ""; //LABEL_NO_DATA
        public static string LABEL_REFERENCE_VALUE = ""; //LABEL_REFERENCE
        public static string LABEL_PRODUCT_VALUE = ""; //LABEL_PRODUCT
        public static string LABEL_FATHER_NAME_VALUE = ""; //LABEL_FATHER_NAME
        public static string LABEL_NAME_SALE_VALUE = ""; //LABEL_NAME_SALE
        public static string LABEL_START_DATE_VALUE = ""; //LABEL_START_DATE
        public static string LABEL_END_DATE_VALUE = ""; //LABEL_END_DATE
        public static string LABEL_TODAY_VALUE = ""; //LABEL_TODAY
        public static string LABEL_YESTERDAY_VALUE = ""; //LABEL_YESTERDAY
        public static string LABEL_OTHER_DAY_VALUE = ""; //LABEL_OTHER_DAY
        public static string LABEL_NOMINAL_SALE_VALUE = ""; //LABEL_NOMINAL_SALE
        public static string LABEL_TRANSFERS_OUT_VALUE = ""; //LABEL_TRANSFERS_OUT
        public static string LABEL_TRANSFERS_IN_VALUE = ""; //LABEL_TRANSFERS_IN
        public static string LABEL_DISCOUNT_SALE_VALUE = ""; //LABEL_DISCOUNT_SALE
        public static string LABEL_CHILD_EARNINGS_VALUE = ""; //LABEL_CHILD_EARNINGS
        public static string LABEL_ACUMULATED_CHILD_EARNINGS_VALUE = ""; //LABEL_ACUMULATED_CHILD_EARNINGS
        public static string LABEL_BUTTON_SEND_UPPER_VALUE = ""; //LABEL_BUTTON_SEND_UPPER
        public static string LABEL_BUTTON_APPLY_VALUE = ""; //LABEL_BUTTON_APPLY
        public static string LABEL_BUTTON_OK_VALUE = ""; //LABEL_BUTTON_OK
        public static string LABEL_BUTTON_CANCEL_VALUE = ""; //LABEL_BUTTON_CANCEL
        public static string LABEL_BUTTON_BACK_VALUE = ""; //LABEL_BUTTON_BACK
        public static string LABEL_BUTTON_SEND_VALUE = ""; //LABEL_BUTTON_SEND
        public static string LABEL_BUTTON_CAPTURE_DEPOSIT_VALUE = ""; //LABEL_BUTTON_CAPTURE_DEPOSIT
        public static string LABEL_BUTTON_SELECT_DEPOSIT_VALUE = ""; //LABEL_BUTTON_SELECT_DEPOSIT
        public static string LABEL_BUTTON_CLOSE_VALUE = ""; //LABEL_BUTTON_CLOSE
        public static string LABEL_BUTTON_SEND_EMAIL_VALUE = ""; //LABEL_BUTTON_SEND_EMAIL
        public static string LABEL_BUTTON_SEE_TICKET_VALUE = ""; //LABEL_BUTTON_SEE_TICKET
        public static string LABEL_BUTTON_YES_VALUE = ""; //LABEL_BUTTON_YES
        public static string LABEL_BUTTON_NO_VALUE = ""; //LABEL_BUTTON_NO
        public static string LABEL_BUTTON_SINGIN_VALUE = ""; //LABEL_BUTTON_SINGIN
        public static string LABEL_BUTTON_OTHER_USERNAME_VALUE = ""; //LABEL_BUTTON_OTHER_USERNAME
        public static string LABEL_BUTTON_HELP_VALUE = ""; //LABEL_BUTTON_HELP
        public static string LABEL_BUTTON_NEXT_VALUE = ""; //LABEL_BUTTON_NEXT
        public static string LABEL_BUTTON_APPLY_CHANGES_VALUE = ""; //LABEL_BUTTON_APPLY_CHANGES
        public static string LABEL_BUTTON_GENERATE_VALUE = ""; //LABEL_BUTTON_GENERATE
        public static string LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE = ""; //LABEL_QUESTION_CLOSE_APP_MESSAGE
        public static string LABEL_QUESTION_TAE_VALUE = ""; //LABEL_QUESTION_TAE
        public static string LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE_VALUE = ""; //LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE
        public static string LABEL_QUESTION_SERVICES_SEND_VALUE = ""; //LABEL_QUESTION_SERVICES_SEND
        public static string LABEL_PROMPT_AMOUNT_TITLE_VALUE = ""; //LABEL_PROMPT_AMOUNT_TITLE
        public static string LABEL_PROMPT_AMOUNT_MESSAGE_VALUE = ""; //LABEL_PROMPT_AMOUNT_MESSAGE
        public static string LABEL_ERROR_CONFIGURATION_VALUE = ""; //LABEL_ERROR_CONFIGURATION
        public static string LABEL_ERROR_NOTIFICATIONS_VALUE = ""; //LABEL_ERROR_NOTIFICATIONS
        public static string LABEL_ERROR_CULTURE_VALUE = ""; //LABEL_ERROR_CULTURE
        public static string LABEL_ERROR_CURRENT_BALANCE_VALUE = ""; //LABEL_ERROR_CURRENT_BALANCE
        public static string LABEL_LOGIN_ERROR_USERNAME_VALUE = ""; //LABEL_LOGIN_ERROR_USERNAME
        public static string LABEL_LOGIN_ERROR_SINGIN_VALUE = ""; //LABEL_LOGIN_ERROR_SINGIN
        /// <summary>
        /// These two fields take their names from the identifiers PROFILE_LABEL_ENGLISH and
        /// PROFILE_LABEL_SPANISH, not from their key strings LABEL_ENGLISH and LABEL_SPANISH. Code
        /// that builds a value field name from a key string would look for LABEL_ENGLISH_VALUE, and
        /// no field with that name is declared here.
        /// </summary>
        public static string PROFILE_LABEL_ENGLISH_VALUE = "";
        public static string PROFILE_LABEL_SPANISH_VALUE = "";
        public static string PROFILE_TITLE_VALUE = "";
        /// <summary>
        /// From here until the block with trailing comments resumes, lines carry no key comment. In
        /// each case, dropping _VALUE from the field name gives the key field's name.
        /// </summary>
        public static string LABEL_LOGIN_ERROR_AUTHORIZATION_CODE_VALUE = "";
        public static string LABEL_LOGIN_ERROR_GET_INFORMATION_VALUE = "";
        public static string LABEL_LOGIN_ERROR_GET_PRODUCTS_VALUE = "";
        public static string LABEL_TAE_ERROR_BRAND_VALUE = "";
        public static string LABEL_TAE_ERROR_PACKAGE_VALUE = "";
        public static string LABEL_TAE_ERROR_PRODUCTS_VALUE = "";
        public static string LABEL_TAE_ERROR_PHONE_EMPTY_VALUE = "";
        public static string LABEL_TAE_ERROR_PHONE_LENGHT_VALUE = "";
        public static string LABEL_TAE_ERROR_BRAND_EMPTY_VALUE = "";
        public static string LABEL_TAE_ERROR_AMOUNT_EMPTY_VALUE = "";
        public static string LABEL_TAE_ERROR_SEND_TRANSACTION_VALUE = "";
        public static string LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE = "";
        public static string LABEL_SERVICES_ERROR_FEE_VALUE = "";
        public static string LABEL_SERVICES_ERROR_BRAND_VALUE = "";
        public static string LABEL_SERVICES_ERROR_DV_PRODUCTS_VALUE = "";
        public static string LABEL_SERVICES_ERROR_PRODUCTS_VALUE = "";
        public static string LABEL_SERVICES_ERROR_REFERENCE_EMPTY_VALUE = "";
        public static string LABEL_SERVICES_ERROR_AMOUNT_EMPTY_VALUE = "";
        public static string LABEL_SERVICES_ERROR_DV_EMPTY_VALUE = "";
        public static string LABEL_SERVICES_ERROR_BRAND_EMPTY_VALUE = "";
        public static string LABEL_SERVICES_ERROR_NEXT_STEP_VALUE = "";
        public static string LABEL_SERVICES_ERROR_AMOUNT_ZERO_VALUE = "";
        public static string LABEL_SERVICES_ERROR_CODE_QR_VALUE = "";
        public static string LABEL_SERVICES_ERROR_SEND_VALUE = "";
        public static string LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT_VALUE = "";
        public static string LABEL_SERVICES_ERROR_AMOUNT_PROMPT_VALUE = "";
        public static string LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT_VALUE = "";
        public static string LABEL_REPORTS_ERROR_BALANCE_VALUE = "";
        public static string LABEL_REPORTS_ERROR_SELECT_DATE_VALUE = "";
        public static string LABEL_REPORTS_ERROR_DATES_VALUE = "";
        public static string LABEL_REPORTS_ERROR_END_DATE_VALUE = "";
        public static string LABEL_REPORTS_ERROR_SALES_VALUE = "";
        public static string LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION_VALUE = "";
        public static string LABEL_REPORTS_ERROR_TYPE_TRANSACTION_VALUE = "";
        public static string LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID_VALUE = "";
        public static string LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID_VALUE = "";
        /// <summary>
        /// This field pairs with DEPOSIT_POPUP_SUCCESS, the key without a LABEL_ prefix. Its name
        /// follows the same _VALUE rule.
        /// </summary>
        public static string DEPOSIT_POPUP_SUCCESS_VALUE = "";
        public static string LABEL_HOME_VALUE = "";
        public static string LABEL_AVAILABLE_BALANCE_VALUE = "";
        public static string LABEL_SEARCH_CLIENT_VALUE = "";
        public static string LABEL_CLIENT_BALANCE_VALUE = "";
        public static string LABEL_ENTER_DESCRIPTION_VALUE = "";
        public static string LABEL_TRANSFERS_ERROR_CLIENT_EMPTY_VALUE = "";
        public static string LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY_VALUE = "";
        public static string LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY_VALUE = "";
        public static string LABEL_TRANSFERS_ERROR_AMOUNT_ZERO_VALUE = "";
        public static string LABEL_QUESTION_TRANSFERS_VALUE = "";
        /// <summary>
        /// This field sits among the transfer values, just as its key sits among the transfer keys.
        /// </summary>
        public static string LABEL_TAE_ERROR_SELECT_AMOUNT_VALUE = "";
        public static string LABEL_TRANSFERS_ERROR_CLIENTS_VALUE = "";
        public static string LABEL_TRANSFERS_ERROR_SEND_VALUE = "";
        public static string LABEL_PROFILE_ERROR_LANGUAGE_VALUE = "";
        public static string LABEL_ENTER_FOLIO_VALUE = "";
        public static string LABEL_DEPOSIT_DATE_VALUE = "";
        public static string LABEL_DEPOSIT_TIME_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_DATE_EMPTY_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_TIME_EMPTY_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_FOLIO_EMPTY_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_PROOF_EMPTY_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_AMOUNT_ZERO_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_SEND_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_CAMERA_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_PHOTO_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_SELECT_PHOTO_VALUE = "";
        public static string LABEL_QUESTION_DEPOSITS_VALUE = "";
        public static string LABEL_DEPOSITS_IMAGE_URL_VALUE = "";
        public static string LABEL_DEPOSITS_ERROR_SELECT_DATE_VALUE = "";
        public static string LABEL_SUCCESS_EMAIL_VALUE = "";
        public static string LABEL_RECHARGE_VALUE = "";
        public static string LABEL_PROCESSING_VALUE = "";
        public static string LABEL_SEARCH_LISTVIEW_VALUE = "";
        public static string LABEL_ENTER_EMAIL_VALUE = "";
        public static string LABEL_ERROR_EMAIL_INVALID_VALUE = "";
        public static string LABEL_ERROR_EMAIL_SEND_VALUE = "";
        public static string LABEL_ERROR_TICKET_DETAILS_VALUE = "";
        public static string LABEL_REGISTER_EMAIL_TITLE_VALUE = "";
        public static string LABEL_BANK_REFERENCE_VALUE = "";
        public static string LABEL_DEPOSIT_DATE_EMAIL_VALUE = "";
        public static string LABEL_DEPOSIT_TIME_EMAIL_VALUE = "";
        /// <summary>
        /// This field is declared after the email-related values, matching where its key appears.
        /// It is not grouped with the other LABEL_SERVICES_ERROR_ values above.
        /// </summary>
        public static string LABEL_SERVICES_ERROR_MINIMUM_AMOUNT_VALUE = "";
        public static string LABEL_OTHER_SERVICES_USER_VALUE = "";
        public static string LABEL_OTHER_SERVICES_REFERENCE_VALUE = "";
        public static string LABEL_OTHER_SERVICES_AMOUNT_VALUE = "";
        public static string LABEL_OTHER_SERVICES_IDENTITY_VALUE = "";
        public static string LABEL_OTHER_SERVICES_TITLE_ORDER_VALUE = "";
        public static string LABEL_OTHER_SERVICES_AMOUNT_LABEL_VALUE = "";
        public static string LABEL_OTHER_SERVICES_COMISION_LABEL_VALUE = "";
        public static string LABEL_OTHER_SERVICES_TOTAL_LABEL_VALUE = "";
        public static string LABEL_OTHER_SERVICES_BUTTON_SEND_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_USER_EMPTY_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS_VALUE = "";
        public static string LABEL_OTHER_SERVICES_ERROR_SEND_VALUE = "";
        public static string LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN_VALUE = "";
        public static string LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT_VALUE = "";
        /// <summary>
        /// Trailing key comments resume for this block. The first two fields are in the reverse
        /// order of their keys, which has no effect on the pairing.
        /// </summary>
        public static string LABEL_ZUGGY_VALUE = ""; //LABEL_ZUGGY
        public static string LABEL_MORE_ZUGGY_VALUE = ""; //LABEL_MORE_ZUGGY
        public static string LABEL_SEARCH_ZUGGY_VALUE = ""; //LABEL_SEARCH_ZUGGY
        public static string LABEL_ZUGGY_BUTTON_SEND_VALUE = ""; //LABEL_ZUGGY_BUTTON_SEND
        public static string LABEL_ZUGGY_ERROR_PRODUCTS_VALUE = ""; //LABEL_ZUGGY_ERROR_PRODUCTS
        public static string LABEL_ZUGGY_ERROR_PHONE_EMPTY_VALUE = ""; //LABEL_ZUGGY_ERROR_PHONE_EMPTY
        public static string LABEL_ZUGGY_ERROR_SEND_VALUE = ""; //LABEL_ZUGGY_ERROR_SEND
        public static string LABEL_QUESTION_ZUGGY_VALUE = ""; //LABEL_QUESTION_ZUGGY
        public static string LABEL_REDES_PEAJE_VALUE = ""; //LABEL_REDES_PEAJE
        public static string LABEL_REDES_PEAJE_AMOUNT_VALUE = ""; //LABEL_REDES_PEAJE_AMOUNT
        public static string LABEL_REDES_PEAJE_TAG_VALUE = ""; //LABEL_REDES_PEAJE_TAG
        public static string LABEL_REDES_PEAJE_BUTTON_SEND_VALUE = ""; //LABEL_REDES_PEAJE_BUTTON_SEND
        public static string LABEL_REDES_PEAJE_ERROR_PRODUCTS_VALUE = ""; //LABEL_REDES_PEAJE_ERROR_PRODUCTS
        public static string LABEL_REDES_PEAJE_ERROR_TAG_EMPTY_VALUE = ""; //LABEL_REDES_PEAJE_ERROR_TAG_EMPTY
        public static string LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY_VALUE = ""; //LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY
        public static string LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT_VALUE = ""; //LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT
        public static string LABEL_REDES_PEAJE_ERROR_SEND_VALUE = ""; //LABEL_REDES_PEAJE_ERROR_SEND
        public static string LABEL_REDES_PEAJE_QUESTION_VALUE = ""; //LABEL_REDES_PEAJE_QUESTION
        /// <summary>
        /// These five fields follow the order of their keys. Like the neighbouring values, they
        /// start empty until some code assigns them.
        /// </summary>
        public static string LABEL_ORIFLAME_SELECT_ACCOUNT_VALUE = "";
        public static string LABEL_ORIFLAME_ACCOUNT_VALUE = "";
        public static string LABEL_ORIFLAME_DATE_VALUE = "";
        public static string LABEL_ORIFLAME_AMOUNT_VALUE = "";
        public static string LABEL_ORIFLAME_CHANGE_ACCOUNT_VALUE = "";
        /// <summary>
        /// The error field comes before the button field here, the reverse of their key order. Each
        /// is still found only by its name.
        /// </summary>
        public static string LABEL_ERROR_SEND_WHATSAPP_VALUE = "";
        public static string LABEL_BUTTON_WHATSAPP_VALUE = "";
        public static string LABEL_ENTER_NUMBER_WHATSAPP_VALUE = "";
        public static string LABEL_BUTTON_SEND_EMAIL_NEW_VALUE = "";
        public static string LABEL_GET_TICKET_TILTE_VALUE = "";
        public static string LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY_VALUE = "";
        public static string LABEL_GET_TICKET_ERROR_DATE_EMPTY_VALUE = "";
        public static string LABEL_GET_TICKET_ERROR_FOLIO_EMPTY_VALUE = "";
        public static string LABEL_GET_TICKET_ERROR_SEND_VALUE = "";
        /// <summary>
        /// The print-related values follow the key order exactly, from the settings title through
        /// the steps entry.
        /// </summary>
        public static string LABEL_PRINT_SETTINGS_TITLE_VALUE = "";
        public static string LABEL_PRINT_SETTINGS_PRINTER_VALUE = "";
        public static string LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR_VALUE = "";
        public static string LABEL_PRINT_SETTINGS_PRINTER_ERROR_VALUE = "";
        public static string LABEL_BUTTON_PRINT_VALUE = "";
        public static string LABEL_ERROR_PRINT_VALUE = "";
        public static string LABEL_ERROR_PRINT_NO_PRINTER_VALUE = "";
        public static string LABEL_QUESTION_NO_PRINTER_VALUE = "";
        public static string LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR_VALUE = "";
        public static string LABEL_PRINT_SETTINGS_APPLY_ERROR_VALUE = "";
        /// <summary>
        /// This is the last value field. When a key is added at the end of the keys region, its
        /// _VALUE field would normally be added here.
        /// </summary>
        public static string LABEL_PRINT_SETTINGS_STEPS_VALUE = "";
        #endregion
    }
}
