using Melretix.AppCode;
using System.Threading.Tasks;

namespace Melretix.Services
{
    public partial class ApiService
    {
        /// <summary>
        /// Fetches each screen text from the backend through SetLabel and stores the result in the
        /// matching Dictionary _VALUE field. Each call is awaited before the next one starts, so
        /// the requests run strictly one after another and the total time is the sum of every round
        /// trip. Callers that show screens should await this whole method first. Until it finishes,
        /// any _VALUE field further down the list still holds whatever it held before.
        /// </summary>
        public async Task SetLabels()
        {
            // Each step follows the same pattern. The Dictionary key constant goes in, and the
            // returned text is written to the field of the same name with a _VALUE suffix. A new
            // label needs its key constant, its _VALUE field and a pair of lines here. Pairing a
            // key with the wrong _VALUE field shows the wrong text with no other sign. Nothing
            // here checks the returned string, so whatever SetLabel returns is stored as it is.
            string LABEL_WELCOME = await SetLabel(Dictionary.LABEL_WELCOME);
            Dictionary.LABEL_WELCOME_VALUE = LABEL_WELCOME;

            // The local variable only carries the awaited result to the assignment on the next
            // line. Each _VALUE field is written once per run, right after its own request
            // completes.
            string LABEL_TAE = await SetLabel(Dictionary.LABEL_TAE);
            Dictionary.LABEL_TAE_VALUE = LABEL_TAE;

            string LABEL_SERVICES = await SetLabel(Dictionary.LABEL_SERVICES);
            Dictionary.LABEL_SERVICES_VALUE = LABEL_SERVICES;

            string LABEL_OTHER_SERVICES = await SetLabel(Dictionary.LABEL_OTHER_SERVICES);
            Dictionary.LABEL_OTHER_SERVICES_VALUE = LABEL_OTHER_SERVICES;

            string LABEL_REPORTS = await SetLabel(Dictionary.LABEL_REPORTS);
            Dictionary.LABEL_REPORTS_VALUE = LABEL_REPORTS;

            string LABEL_REGISTER = await SetLabel(Dictionary.LABEL_REGISTER);
            Dictionary.LABEL_REGISTER_VALUE = LABEL_REGISTER;

            string LABEL_TRANSFER = await SetLabel(Dictionary.LABEL_TRANSFER);
            Dictionary.LABEL_TRANSFER_VALUE = LABEL_TRANSFER;

            string LABEL_SALES = await SetLabel(Dictionary.LABEL_SALES);
            Dictionary.LABEL_SALES_VALUE = LABEL_SALES;

            string LABEL_TRANSACTIONS = await SetLabel(Dictionary.LABEL_TRANSACTIONS);
            Dictionary.LABEL_TRANSACTIONS_VALUE = LABEL_TRANSACTIONS;

            string LABEL_TRANSFER_RECEIVED = await SetLabel(Dictionary.LABEL_TRANSFER_RECEIVED);
            Dictionary.LABEL_TRANSFER_RECEIVED_VALUE = LABEL_TRANSFER_RECEIVED;

            string LABEL_CURRENT_BALANCE = await SetLabel(Dictionary.LABEL_CURRENT_BALANCE);
            Dictionary.LABEL_CURRENT_BALANCE_VALUE = LABEL_CURRENT_BALANCE;

            string LABEL_CURRENT_BALANCE_TOKA = await SetLabel(Dictionary.LABEL_CURRENT_BALANCE_TOKA);
            Dictionary.LABEL_CURRENT_BALANCE_TOKA_VALUE = LABEL_CURRENT_BALANCE_TOKA;

            string LABEL_LOGOUT = await SetLabel(Dictionary.LABEL_LOGOUT);
            Dictionary.LABEL_LOGOUT_VALUE = LABEL_LOGOUT;

            string LABEL_PHONE = await SetLabel(Dictionary.LABEL_PHONE);
            Dictionary.LABEL_PHONE_VALUE = LABEL_PHONE;

            string LABEL_BRAND = await SetLabel(Dictionary.LABEL_BRAND);
            Dictionary.LABEL_BRAND_VALUE = LABEL_BRAND;

            string LABEL_AMOUNT = await SetLabel(Dictionary.LABEL_AMOUNT);
            Dictionary.LABEL_AMOUNT_VALUE = LABEL_AMOUNT;

            string LABEL_ADEUDO = await SetLabel(Dictionary.LABEL_ADEUDO);
            Dictionary.LABEL_ADEUDO_VALUE = LABEL_ADEUDO;

            string LABEL_COMMISSION = await SetLabel(Dictionary.LABEL_COMMISSION);
            Dictionary.LABEL_COMMISSION_VALUE = LABEL_COMMISSION;

            string LABEL_TOTAL = await SetLabel(Dictionary.LABEL_TOTAL);
            Dictionary.LABEL_TOTAL_VALUE = LABEL_TOTAL;

            string LABEL_FOLIO = await SetLabel(Dictionary.LABEL_FOLIO);
            Dictionary.LABEL_FOLIO_VALUE = LABEL_FOLIO;

            string LABEL_NAME = await SetLabel(Dictionary.LABEL_NAME);
            Dictionary.LABEL_NAME_VALUE = LABEL_NAME;

            string LABEL_USER = await SetLabel(Dictionary.LABEL_USER);
            Dictionary.LABEL_USER_VALUE = LABEL_USER;

            string LABEL_PASSWORD = await SetLabel(Dictionary.LABEL_PASSWORD);
            Dictionary.LABEL_PASSWORD_VALUE = LABEL_PASSWORD;

            string LABEL_EMAIL = await SetLabel(Dictionary.LABEL_EMAIL);
            Dictionary.LABEL_EMAIL_VALUE = LABEL_EMAIL;

            string LABEL_BALANCE = await SetLabel(Dictionary.LABEL_BALANCE);
            Dictionary.LABEL_BALANCE_VALUE = LABEL_BALANCE;

            string LABEL_LANGUAGE = await SetLabel(Dictionary.LABEL_LANGUAGE);
            Dictionary.LABEL_LANGUAGE_VALUE = LABEL_LANGUAGE;

            string LABEL_SELECT = await SetLabel(Dictionary.LABEL_SELECT);
            Dictionary.LABEL_SELECT_VALUE = LABEL_SELECT;

            // The generic error and info captions are loaded partway through the list, not first.
            // If an earlier request throws, the exception leaves this method before these fields
            // are written, so they keep their previous contents.
            string LABEL_ERROR = await SetLabel(Dictionary.LABEL_ERROR);
            Dictionary.LABEL_ERROR_VALUE = LABEL_ERROR;

            string LABEL_INFO = await SetLabel(Dictionary.LABEL_INFO);
            Dictionary.LABEL_INFO_VALUE = LABEL_INFO;

            string LABEL_ERROR_TRANSACTION = await SetLabel(Dictionary.LABEL_ERROR_TRANSACTION);
            Dictionary.LABEL_ERROR_TRANSACTION_VALUE = LABEL_ERROR_TRANSACTION;

            string LABEL_SUCCESS_TRANSACTION = await SetLabel(Dictionary.LABEL_SUCCESS_TRANSACTION);
            Dictionary.LABEL_SUCCESS_TRANSACTION_VALUE = LABEL_SUCCESS_TRANSACTION;

            string LABEL_QUESTION = await SetLabel(Dictionary.LABEL_QUESTION);
            Dictionary.LABEL_QUESTION_VALUE = LABEL_QUESTION;

            string LABEL_SWITCH_NOT_FORGOT_USERNAME = await SetLabel(Dictionary.LABEL_SWITCH_NOT_FORGOT_USERNAME);
            Dictionary.LABEL_SWITCH_NOT_FORGOT_USERNAME_VALUE = LABEL_SWITCH_NOT_FORGOT_USERNAME;

            string LABEL_SWITCH_NOT_FORGOT_SESSION = await SetLabel(Dictionary.LABEL_SWITCH_NOT_FORGOT_SESSION);
            Dictionary.LABEL_SWITCH_NOT_FORGOT_SESSION_VALUE = LABEL_SWITCH_NOT_FORGOT_SESSION;

            string LABEL_NUMBER_PHONE = await SetLabel(Dictionary.LABEL_NUMBER_PHONE);
            Dictionary.LABEL_NUMBER_PHONE_VALUE = LABEL_NUMBER_PHONE;

            string LABEL_AMOUNT_TAE = await SetLabel(Dictionary.LABEL_AMOUNT_TAE);
            Dictionary.LABEL_AMOUNT_TAE_VALUE = LABEL_AMOUNT_TAE;

            string LABEL_NO_SERVICES = await SetLabel(Dictionary.LABEL_NO_SERVICES);
            Dictionary.LABEL_NO_SERVICES_VALUE = LABEL_NO_SERVICES;

            string LABEL_MORE_SERVICES = await SetLabel(Dictionary.LABEL_MORE_SERVICES);
            Dictionary.LABEL_MORE_SERVICES_VALUE = LABEL_MORE_SERVICES;

            string LABEL_SEARCH_SERVICE = await SetLabel(Dictionary.LABEL_SEARCH_SERVICE);
            Dictionary.LABEL_SEARCH_SERVICE_VALUE = LABEL_SEARCH_SERVICE;

            string LABEL_ENTER_REFERENCE = await SetLabel(Dictionary.LABEL_ENTER_REFERENCE);
            Dictionary.LABEL_ENTER_REFERENCE_VALUE = LABEL_ENTER_REFERENCE;

            string LABEL_ENTER_AMOUNT = await SetLabel(Dictionary.LABEL_ENTER_AMOUNT);
            Dictionary.LABEL_ENTER_AMOUNT_VALUE = LABEL_ENTER_AMOUNT;

            string LABEL_ENTER_DV = await SetLabel(Dictionary.LABEL_ENTER_DV);
            Dictionary.LABEL_ENTER_DV_VALUE = LABEL_ENTER_DV;

            string LABEL_ACCOUNT = await SetLabel(Dictionary.LABEL_ACCOUNT);
            Dictionary.LABEL_ACCOUNT_VALUE = LABEL_ACCOUNT;

            string LABEL_COMPANY = await SetLabel(Dictionary.LABEL_COMPANY);
            Dictionary.LABEL_COMPANY_VALUE = LABEL_COMPANY;

            string LABEL_CLIENT = await SetLabel(Dictionary.LABEL_CLIENT);
            Dictionary.LABEL_CLIENT_VALUE = LABEL_CLIENT;

            string LABEL_ALIAS_CLIENT = await SetLabel(Dictionary.LABEL_ALIAS_CLIENT);
            Dictionary.LABEL_ALIAS_CLIENT_VALUE = LABEL_ALIAS_CLIENT;

            string LABEL_DEVICE_VERSION = await SetLabel(Dictionary.LABEL_DEVICE_VERSION);
            Dictionary.LABEL_DEVICE_VERSION_VALUE = LABEL_DEVICE_VERSION;

            string LABEL_DEPOSIT_DATA = await SetLabel(Dictionary.LABEL_DEPOSIT_DATA);
            Dictionary.LABEL_DEPOSIT_DATA_VALUE = LABEL_DEPOSIT_DATA;

            string LABEL_DATE = await SetLabel(Dictionary.LABEL_DATE);
            Dictionary.LABEL_DATE_VALUE = LABEL_DATE;

            string LABEL_TIME = await SetLabel(Dictionary.LABEL_TIME);
            Dictionary.LABEL_TIME_VALUE = LABEL_TIME;

            string LABEL_PROOF = await SetLabel(Dictionary.LABEL_PROOF);
            Dictionary.LABEL_PROOF_VALUE = LABEL_PROOF;

            string LABEL_CAPTURE_PROOF = await SetLabel(Dictionary.LABEL_CAPTURE_PROOF);
            Dictionary.LABEL_CAPTURE_PROOF_VALUE = LABEL_CAPTURE_PROOF;

            string LABEL_CUTOFF_DATE = await SetLabel(Dictionary.LABEL_CUTOFF_DATE);
            Dictionary.LABEL_CUTOFF_DATE_VALUE = LABEL_CUTOFF_DATE;

            string LABEL_DESCRIPTION = await SetLabel(Dictionary.LABEL_DESCRIPTION);
            Dictionary.LABEL_DESCRIPTION_VALUE = LABEL_DESCRIPTION;

            string LABEL_VALUE = await SetLabel(Dictionary.LABEL_VALUE);
            Dictionary.LABEL_VALUE_VALUE = LABEL_VALUE;

            string LABEL_NO_DATA = await SetLabel(Dictionary.LABEL_NO_DATA);
            Dictionary.LABEL_NO_DATA_VALUE = LABEL_NO_DATA;

            string LABEL_REFERENCE = await SetLabel(Dictionary.LABEL_REFERENCE);
            Dictionary.LABEL_REFERENCE_VALUE = LABEL_REFERENCE;

            string LABEL_PRODUCT = await SetLabel(Dictionary.LABEL_PRODUCT);
            Dictionary.LABEL_PRODUCT_VALUE = LABEL_PRODUCT;

            string LABEL_FATHER_NAME = await SetLabel(Dictionary.LABEL_FATHER_NAME);
            Dictionary.LABEL_FATHER_NAME_VALUE = LABEL_FATHER_NAME;

            string LABEL_NAME_SALE = await SetLabel(Dictionary.LABEL_NAME_SALE);
            Dictionary.LABEL_NAME_SALE_VALUE = LABEL_NAME_SALE;

            string LABEL_START_DATE = await SetLabel(Dictionary.LABEL_START_DATE);
            Dictionary.LABEL_START_DATE_VALUE = LABEL_START_DATE;

            string LABEL_END_DATE = await SetLabel(Dictionary.LABEL_END_DATE);
            Dictionary.LABEL_END_DATE_VALUE = LABEL_END_DATE;

            string LABEL_TODAY = await SetLabel(Dictionary.LABEL_TODAY);
            Dictionary.LABEL_TODAY_VALUE = LABEL_TODAY;

            string LABEL_YESTERDAY = await SetLabel(Dictionary.LABEL_YESTERDAY);
            Dictionary.LABEL_YESTERDAY_VALUE = LABEL_YESTERDAY;

            string LABEL_OTHER_DAY = await SetLabel(Dictionary.LABEL_OTHER_DAY);
            Dictionary.LABEL_OTHER_DAY_VALUE = LABEL_OTHER_DAY;

            string LABEL_NOMINAL_SALE = await SetLabel(Dictionary.LABEL_NOMINAL_SALE);
            Dictionary.LABEL_NOMINAL_SALE_VALUE = LABEL_NOMINAL_SALE;

            string LABEL_TRANSFERS_OUT = await SetLabel(Dictionary.LABEL_TRANSFERS_OUT);
            Dictionary.LABEL_TRANSFERS_OUT_VALUE = LABEL_TRANSFERS_OUT;

            string LABEL_TRANSFERS_IN = await SetLabel(Dictionary.LABEL_TRANSFERS_IN);
            Dictionary.LABEL_TRANSFERS_IN_VALUE = LABEL_TRANSFERS_IN;

            string LABEL_DISCOUNT_SALE = await SetLabel(Dictionary.LABEL_DISCOUNT_SALE);
            Dictionary.LABEL_DISCOUNT_SALE_VALUE = LABEL_DISCOUNT_SALE;

            string LABEL_CHILD_EARNINGS = await SetLabel(Dictionary.LABEL_CHILD_EARNINGS);
            Dictionary.LABEL_CHILD_EARNINGS_VALUE = LABEL_CHILD_EARNINGS;

            string LABEL_ACUMULATED_CHILD_EARNINGS = await SetLabel(Dictionary.LABEL_ACUMULATED_CHILD_EARNINGS);
            Dictionary.LABEL_ACUMULATED_CHILD_EARNINGS_VALUE = LABEL_ACUMULATED_CHILD_EARNINGS;

            // From here the entries are button captions. Their order in this list has no effect on
            // the screens. It only decides which fields are filled sooner during a run.
            string LABEL_BUTTON_SEND_UPPER = await SetLabel(Dictionary.LABEL_BUTTON_SEND_UPPER);
            Dictionary.LABEL_BUTTON_SEND_UPPER_VALUE = LABEL_BUTTON_SEND_UPPER;

            string LABEL_BUTTON_APPLY = await SetLabel(Dictionary.LABEL_BUTTON_APPLY);
            Dictionary.LABEL_BUTTON_APPLY_VALUE = LABEL_BUTTON_APPLY;

            string LABEL_BUTTON_OK = await SetLabel(Dictionary.LABEL_BUTTON_OK);
            Dictionary.LABEL_BUTTON_OK_VALUE = LABEL_BUTTON_OK;

            string LABEL_BUTTON_CANCEL = await SetLabel(Dictionary.LABEL_BUTTON_CANCEL);
            Dictionary.LABEL_BUTTON_CANCEL_VALUE = LABEL_BUTTON_CANCEL;

            string LABEL_BUTTON_BACK = await SetLabel(Dictionary.LABEL_BUTTON_BACK);
            Dictionary.LABEL_BUTTON_BACK_VALUE = LABEL_BUTTON_BACK;

            string LABEL_BUTTON_SEND = await SetLabel(Dictionary.LABEL_BUTTON_SEND);
            Dictionary.LABEL_BUTTON_SEND_VALUE = LABEL_BUTTON_SEND;

            string LABEL_BUTTON_CAPTURE_DEPOSIT = await SetLabel(Dictionary.LABEL_BUTTON_CAPTURE_DEPOSIT);
            Dictionary.LABEL_BUTTON_CAPTURE_DEPOSIT_VALUE = LABEL_BUTTON_CAPTURE_DEPOSIT;

            string LABEL_BUTTON_SELECT_DEPOSIT = await SetLabel(Dictionary.LABEL_BUTTON_SELECT_DEPOSIT);
            Dictionary.LABEL_BUTTON_SELECT_DEPOSIT_VALUE = LABEL_BUTTON_SELECT_DEPOSIT;

            string LABEL_BUTTON_CLOSE = await SetLabel(Dictionary.LABEL_BUTTON_CLOSE);
            Dictionary.LABEL_BUTTON_CLOSE_VALUE = LABEL_BUTTON_CLOSE;

            string LABEL_BUTTON_SEND_EMAIL = await SetLabel(Dictionary.LABEL_BUTTON_SEND_EMAIL);
            Dictionary.LABEL_BUTTON_SEND_EMAIL_VALUE = LABEL_BUTTON_SEND_EMAIL;

            string LABEL_BUTTON_SEE_TICKET = await SetLabel(Dictionary.LABEL_BUTTON_SEE_TICKET);
            Dictionary.LABEL_BUTTON_SEE_TICKET_VALUE = LABEL_BUTTON_SEE_TICKET;

            string LABEL_BUTTON_YES = await SetLabel(Dictionary.LABEL_BUTTON_YES);
            Dictionary.LABEL_BUTTON_YES_VALUE = LABEL_BUTTON_YES;

            string LABEL_BUTTON_NO = await SetLabel(Dictionary.LABEL_BUTTON_NO);
            Dictionary.LABEL_BUTTON_NO_VALUE = LABEL_BUTTON_NO;

            string LABEL_BUTTON_SINGIN = await SetLabel(Dictionary.LABEL_BUTTON_SINGIN);
            Dictionary.LABEL_BUTTON_SINGIN_VALUE = LABEL_BUTTON_SINGIN;

            string LABEL_BUTTON_OTHER_USERNAME = await SetLabel(Dictionary.LABEL_BUTTON_OTHER_USERNAME);
            Dictionary.LABEL_BUTTON_OTHER_USERNAME_VALUE = LABEL_BUTTON_OTHER_USERNAME;

            string LABEL_BUTTON_HELP = await SetLabel(Dictionary.LABEL_BUTTON_HELP);
            Dictionary.LABEL_BUTTON_HELP_VALUE = LABEL_BUTTON_HELP;

            string LABEL_BUTTON_NEXT = await SetLabel(Dictionary.LABEL_BUTTON_NEXT);
            Dictionary.LABEL_BUTTON_NEXT_VALUE = LABEL_BUTTON_NEXT;

            string LABEL_BUTTON_APPLY_CHANGES = await SetLabel(Dictionary.LABEL_BUTTON_APPLY_CHANGES);
            Dictionary.LABEL_BUTTON_APPLY_CHANGES_VALUE = LABEL_BUTTON_APPLY_CHANGES;

            string LABEL_BUTTON_GENERATE = await SetLabel(Dictionary.LABEL_BUTTON_GENERATE);
            Dictionary.LABEL_BUTTON_GENERATE_VALUE = LABEL_BUTTON_GENERATE;

            // Confirmation prompts shown before an action. Each one is stored the same way as a
            // plain caption.
            string LABEL_QUESTION_CLOSE_APP_MESSAGE = await SetLabel(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE);
            Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE = LABEL_QUESTION_CLOSE_APP_MESSAGE;

            string LABEL_QUESTION_TAE = await SetLabel(Dictionary.LABEL_QUESTION_TAE);
            Dictionary.LABEL_QUESTION_TAE_VALUE = LABEL_QUESTION_TAE;

            string LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE = await SetLabel(Dictionary.LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE);
            Dictionary.LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE_VALUE = LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE;

            string LABEL_QUESTION_SERVICES_SEND = await SetLabel(Dictionary.LABEL_QUESTION_SERVICES_SEND);
            Dictionary.LABEL_QUESTION_SERVICES_SEND_VALUE = LABEL_QUESTION_SERVICES_SEND;

            string LABEL_PROMPT_AMOUNT_TITLE = await SetLabel(Dictionary.LABEL_PROMPT_AMOUNT_TITLE);
            Dictionary.LABEL_PROMPT_AMOUNT_TITLE_VALUE = LABEL_PROMPT_AMOUNT_TITLE;

            string LABEL_PROMPT_AMOUNT_MESSAGE = await SetLabel(Dictionary.LABEL_PROMPT_AMOUNT_MESSAGE);
            Dictionary.LABEL_PROMPT_AMOUNT_MESSAGE_VALUE = LABEL_PROMPT_AMOUNT_MESSAGE;

            string LABEL_ERROR_CONFIGURATION = await SetLabel(Dictionary.LABEL_ERROR_CONFIGURATION);
            Dictionary.LABEL_ERROR_CONFIGURATION_VALUE = LABEL_ERROR_CONFIGURATION;

            string LABEL_ERROR_NOTIFICATIONS = await SetLabel(Dictionary.LABEL_ERROR_NOTIFICATIONS);
            Dictionary.LABEL_ERROR_NOTIFICATIONS_VALUE = LABEL_ERROR_NOTIFICATIONS;

            string LABEL_ERROR_CULTURE = await SetLabel(Dictionary.LABEL_ERROR_CULTURE);
            Dictionary.LABEL_ERROR_CULTURE_VALUE = LABEL_ERROR_CULTURE;

            string LABEL_ERROR_CURRENT_BALANCE = await SetLabel(Dictionary.LABEL_ERROR_CURRENT_BALANCE);
            Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE = LABEL_ERROR_CURRENT_BALANCE;

            // Login error texts. Nothing in this method depends on the order of these entries.
            string LABEL_LOGIN_ERROR_USERNAME = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_USERNAME);
            Dictionary.LABEL_LOGIN_ERROR_USERNAME_VALUE = LABEL_LOGIN_ERROR_USERNAME;

            string LABEL_LOGIN_ERROR_SINGIN = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_SINGIN);
            Dictionary.LABEL_LOGIN_ERROR_SINGIN_VALUE = LABEL_LOGIN_ERROR_SINGIN;

            // The captions for the language choices come from the same backend lookup as every
            // other text. They show in the language the backend answers in, and that follows the
            // keys sent, not this method.
            string PROFILE_LABEL_ENGLISH = await SetLabel(Dictionary.PROFILE_LABEL_ENGLISH);
            Dictionary.PROFILE_LABEL_ENGLISH_VALUE = PROFILE_LABEL_ENGLISH;

            string PROFILE_LABEL_SPANISH = await SetLabel(Dictionary.PROFILE_LABEL_SPANISH);
            Dictionary.PROFILE_LABEL_SPANISH_VALUE = PROFILE_LABEL_SPANISH;

            string PROFILE_TITLE = await SetLabel(Dictionary.PROFILE_TITLE);
            Dictionary.PROFILE_TITLE_VALUE = PROFILE_TITLE;

            string LABEL_LOGIN_ERROR_AUTHORIZATION_CODE = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_AUTHORIZATION_CODE);
            Dictionary.LABEL_LOGIN_ERROR_AUTHORIZATION_CODE_VALUE = LABEL_LOGIN_ERROR_AUTHORIZATION_CODE;

            string LABEL_LOGIN_ERROR_GET_INFORMATION = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_GET_INFORMATION);
            Dictionary.LABEL_LOGIN_ERROR_GET_INFORMATION_VALUE = LABEL_LOGIN_ERROR_GET_INFORMATION;

            string LABEL_LOGIN_ERROR_GET_PRODUCTS = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_GET_PRODUCTS);
            Dictionary.LABEL_LOGIN_ERROR_GET_PRODUCTS_VALUE = LABEL_LOGIN_ERROR_GET_PRODUCTS;

            string LABEL_TAE_ERROR_BRAND = await SetLabel(Dictionary.LABEL_TAE_ERROR_BRAND);
            Dictionary.LABEL_TAE_ERROR_BRAND_VALUE = LABEL_TAE_ERROR_BRAND;

            string LABEL_TAE_ERROR_PACKAGE = await SetLabel(Dictionary.LABEL_TAE_ERROR_PACKAGE);
            Dictionary.LABEL_TAE_ERROR_PACKAGE_VALUE = LABEL_TAE_ERROR_PACKAGE;

            string LABEL_TAE_ERROR_PRODUCTS = await SetLabel(Dictionary.LABEL_TAE_ERROR_PRODUCTS);
            Dictionary.LABEL_TAE_ERROR_PRODUCTS_VALUE = LABEL_TAE_ERROR_PRODUCTS;

            string LABEL_TAE_ERROR_PHONE_EMPTY = await SetLabel(Dictionary.LABEL_TAE_ERROR_PHONE_EMPTY);
            Dictionary.LABEL_TAE_ERROR_PHONE_EMPTY_VALUE = LABEL_TAE_ERROR_PHONE_EMPTY;

            string LABEL_TAE_ERROR_PHONE_LENGHT = await SetLabel(Dictionary.LABEL_TAE_ERROR_PHONE_LENGHT);
            Dictionary.LABEL_TAE_ERROR_PHONE_LENGHT_VALUE = LABEL_TAE_ERROR_PHONE_LENGHT;

            string LABEL_TAE_ERROR_BRAND_EMPTY = await SetLabel(Dictionary.LABEL_TAE_ERROR_BRAND_EMPTY);
            Dictionary.LABEL_TAE_ERROR_BRAND_EMPTY_VALUE = LABEL_TAE_ERROR_BRAND_EMPTY;

            string LABEL_TAE_ERROR_AMOUNT_EMPTY = await SetLabel(Dictionary.LABEL_TAE_ERROR_AMOUNT_EMPTY);
            Dictionary.LABEL_TAE_ERROR_AMOUNT_EMPTY_VALUE = LABEL_TAE_ERROR_AMOUNT_EMPTY;

            string LABEL_TAE_ERROR_SEND_TRANSACTION = await SetLabel(Dictionary.LABEL_TAE_ERROR_SEND_TRANSACTION);
            Dictionary.LABEL_TAE_ERROR_SEND_TRANSACTION_VALUE = LABEL_TAE_ERROR_SEND_TRANSACTION;

            string LABEL_SERVICES_ERROR_VALIDATE_REFERENCE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE);
            Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE = LABEL_SERVICES_ERROR_VALIDATE_REFERENCE;

            string LABEL_SERVICES_ERROR_FEE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_FEE);
            Dictionary.LABEL_SERVICES_ERROR_FEE_VALUE = LABEL_SERVICES_ERROR_FEE;

            string LABEL_SERVICES_ERROR_BRAND = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_BRAND);
            Dictionary.LABEL_SERVICES_ERROR_BRAND_VALUE = LABEL_SERVICES_ERROR_BRAND;

            string LABEL_SERVICES_ERROR_DV_PRODUCTS = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_DV_PRODUCTS);
            Dictionary.LABEL_SERVICES_ERROR_DV_PRODUCTS_VALUE = LABEL_SERVICES_ERROR_DV_PRODUCTS;

            string LABEL_SERVICES_ERROR_PRODUCTS = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_PRODUCTS);
            Dictionary.LABEL_SERVICES_ERROR_PRODUCTS_VALUE = LABEL_SERVICES_ERROR_PRODUCTS;

            string LABEL_SERVICES_ERROR_REFERENCE_EMPTY = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_EMPTY);
            Dictionary.LABEL_SERVICES_ERROR_REFERENCE_EMPTY_VALUE = LABEL_SERVICES_ERROR_REFERENCE_EMPTY;

            string LABEL_SERVICES_ERROR_AMOUNT_EMPTY = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_EMPTY);
            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_EMPTY_VALUE = LABEL_SERVICES_ERROR_AMOUNT_EMPTY;

            string LABEL_SERVICES_ERROR_DV_EMPTY = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_DV_EMPTY);
            Dictionary.LABEL_SERVICES_ERROR_DV_EMPTY_VALUE = LABEL_SERVICES_ERROR_DV_EMPTY;

            string LABEL_SERVICES_ERROR_BRAND_EMPTY = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_BRAND_EMPTY);
            Dictionary.LABEL_SERVICES_ERROR_BRAND_EMPTY_VALUE = LABEL_SERVICES_ERROR_BRAND_EMPTY;

            string LABEL_SERVICES_ERROR_NEXT_STEP = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_NEXT_STEP);
            Dictionary.LABEL_SERVICES_ERROR_NEXT_STEP_VALUE = LABEL_SERVICES_ERROR_NEXT_STEP;

            string LABEL_SERVICES_ERROR_AMOUNT_ZERO = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO);
            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_VALUE = LABEL_SERVICES_ERROR_AMOUNT_ZERO;

            string LABEL_SERVICES_ERROR_CODE_QR = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_CODE_QR);
            Dictionary.LABEL_SERVICES_ERROR_CODE_QR_VALUE = LABEL_SERVICES_ERROR_CODE_QR;

            string LABEL_SERVICES_ERROR_SEND = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_SEND);
            Dictionary.LABEL_SERVICES_ERROR_SEND_VALUE = LABEL_SERVICES_ERROR_SEND;

            string LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT);
            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT_VALUE = LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT;

            string LABEL_SERVICES_ERROR_AMOUNT_PROMPT = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_PROMPT);
            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_PROMPT_VALUE = LABEL_SERVICES_ERROR_AMOUNT_PROMPT;

            string LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT);
            Dictionary.LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT_VALUE = LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT;

            string LABEL_REPORTS_ERROR_BALANCE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_BALANCE);
            Dictionary.LABEL_REPORTS_ERROR_BALANCE_VALUE = LABEL_REPORTS_ERROR_BALANCE;

            string LABEL_REPORTS_ERROR_SELECT_DATE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE);
            Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE = LABEL_REPORTS_ERROR_SELECT_DATE;

            string LABEL_REPORTS_ERROR_DATES = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_DATES);
            Dictionary.LABEL_REPORTS_ERROR_DATES_VALUE = LABEL_REPORTS_ERROR_DATES;

            string LABEL_REPORTS_ERROR_END_DATE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_END_DATE);
            Dictionary.LABEL_REPORTS_ERROR_END_DATE_VALUE = LABEL_REPORTS_ERROR_END_DATE;

            string LABEL_REPORTS_ERROR_SALES = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_SALES);
            Dictionary.LABEL_REPORTS_ERROR_SALES_VALUE = LABEL_REPORTS_ERROR_SALES;

            string LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION);
            Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION_VALUE = LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION;

            string LABEL_REPORTS_ERROR_TYPE_TRANSACTION = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_TYPE_TRANSACTION);
            Dictionary.LABEL_REPORTS_ERROR_TYPE_TRANSACTION_VALUE = LABEL_REPORTS_ERROR_TYPE_TRANSACTION;

            string LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID = await SetLabel(Dictionary.LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID);
            Dictionary.LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID_VALUE = LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID;

            string LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID = await SetLabel(Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID);
            Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID_VALUE = LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID;

            // This key has no LABEL_ prefix, but it is fetched and stored exactly like the others,
            // into DEPOSIT_POPUP_SUCCESS_VALUE.
            string DEPOSIT_POPUP_SUCCESS = await SetLabel(Dictionary.DEPOSIT_POPUP_SUCCESS);
            Dictionary.DEPOSIT_POPUP_SUCCESS_VALUE = DEPOSIT_POPUP_SUCCESS;

            string LABEL_HOME = await SetLabel(Dictionary.LABEL_HOME);
            Dictionary.LABEL_HOME_VALUE = LABEL_HOME;

            string LABEL_AVAILABLE_BALANCE = await SetLabel(Dictionary.LABEL_AVAILABLE_BALANCE);
            Dictionary.LABEL_AVAILABLE_BALANCE_VALUE = LABEL_AVAILABLE_BALANCE;

            string LABEL_SEARCH_CLIENT = await SetLabel(Dictionary.LABEL_SEARCH_CLIENT);
            Dictionary.LABEL_SEARCH_CLIENT_VALUE = LABEL_SEARCH_CLIENT;

            string LABEL_CLIENT_BALANCE = await SetLabel(Dictionary.LABEL_CLIENT_BALANCE);
            Dictionary.LABEL_CLIENT_BALANCE_VALUE = LABEL_CLIENT_BALANCE;

            string LABEL_ENTER_DESCRIPTION = await SetLabel(Dictionary.LABEL_ENTER_DESCRIPTION);
            Dictionary.LABEL_ENTER_DESCRIPTION_VALUE = LABEL_ENTER_DESCRIPTION;

            string LABEL_TRANSFERS_ERROR_CLIENT_EMPTY = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_CLIENT_EMPTY);
            Dictionary.LABEL_TRANSFERS_ERROR_CLIENT_EMPTY_VALUE = LABEL_TRANSFERS_ERROR_CLIENT_EMPTY;

            string LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY);
            Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY_VALUE = LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY;

            string LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY);
            Dictionary.LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY_VALUE = LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY;

            string LABEL_TRANSFERS_ERROR_AMOUNT_ZERO = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_ZERO);
            Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_ZERO_VALUE = LABEL_TRANSFERS_ERROR_AMOUNT_ZERO;

            string LABEL_QUESTION_TRANSFERS = await SetLabel(Dictionary.LABEL_QUESTION_TRANSFERS);
            Dictionary.LABEL_QUESTION_TRANSFERS_VALUE = LABEL_QUESTION_TRANSFERS;

            string LABEL_TAE_ERROR_SELECT_AMOUNT = await SetLabel(Dictionary.LABEL_TAE_ERROR_SELECT_AMOUNT);
            Dictionary.LABEL_TAE_ERROR_SELECT_AMOUNT_VALUE = LABEL_TAE_ERROR_SELECT_AMOUNT;

            string LABEL_TRANSFERS_ERROR_CLIENTS = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_CLIENTS);
            Dictionary.LABEL_TRANSFERS_ERROR_CLIENTS_VALUE = LABEL_TRANSFERS_ERROR_CLIENTS;

            string LABEL_TRANSFERS_ERROR_SEND = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_SEND);
            Dictionary.LABEL_TRANSFERS_ERROR_SEND_VALUE = LABEL_TRANSFERS_ERROR_SEND;

            string LABEL_PROFILE_ERROR_LANGUAGE = await SetLabel(Dictionary.LABEL_PROFILE_ERROR_LANGUAGE);
            Dictionary.LABEL_PROFILE_ERROR_LANGUAGE_VALUE = LABEL_PROFILE_ERROR_LANGUAGE;

            string LABEL_ENTER_FOLIO = await SetLabel(Dictionary.LABEL_ENTER_FOLIO);
            Dictionary.LABEL_ENTER_FOLIO_VALUE = LABEL_ENTER_FOLIO;

            string LABEL_DEPOSIT_DATE = await SetLabel(Dictionary.LABEL_DEPOSIT_DATE);
            Dictionary.LABEL_DEPOSIT_DATE_VALUE = LABEL_DEPOSIT_DATE;

            string LABEL_DEPOSIT_TIME = await SetLabel(Dictionary.LABEL_DEPOSIT_TIME);
            Dictionary.LABEL_DEPOSIT_TIME_VALUE = LABEL_DEPOSIT_TIME;

            string LABEL_DEPOSITS_ERROR_DATE_EMPTY = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_DATE_EMPTY);
            Dictionary.LABEL_DEPOSITS_ERROR_DATE_EMPTY_VALUE = LABEL_DEPOSITS_ERROR_DATE_EMPTY;

            string LABEL_DEPOSITS_ERROR_TIME_EMPTY = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_TIME_EMPTY);
            Dictionary.LABEL_DEPOSITS_ERROR_TIME_EMPTY_VALUE = LABEL_DEPOSITS_ERROR_TIME_EMPTY;

            string LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY);
            Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY_VALUE = LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY;

            string LABEL_DEPOSITS_ERROR_FOLIO_EMPTY = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_FOLIO_EMPTY);
            Dictionary.LABEL_DEPOSITS_ERROR_FOLIO_EMPTY_VALUE = LABEL_DEPOSITS_ERROR_FOLIO_EMPTY;

            string LABEL_DEPOSITS_ERROR_PROOF_EMPTY = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_PROOF_EMPTY);
            Dictionary.LABEL_DEPOSITS_ERROR_PROOF_EMPTY_VALUE = LABEL_DEPOSITS_ERROR_PROOF_EMPTY;

            string LABEL_DEPOSITS_ERROR_AMOUNT_ZERO = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_ZERO);
            Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_ZERO_VALUE = LABEL_DEPOSITS_ERROR_AMOUNT_ZERO;

            string LABEL_DEPOSITS_ERROR_SEND = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_SEND);
            Dictionary.LABEL_DEPOSITS_ERROR_SEND_VALUE = LABEL_DEPOSITS_ERROR_SEND;

            string LABEL_DEPOSITS_ERROR_CAMERA = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_CAMERA);
            Dictionary.LABEL_DEPOSITS_ERROR_CAMERA_VALUE = LABEL_DEPOSITS_ERROR_CAMERA;

            string LABEL_DEPOSITS_ERROR_PHOTO = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO);
            Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE = LABEL_DEPOSITS_ERROR_PHOTO;

            string LABEL_DEPOSITS_ERROR_SELECT_PHOTO = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_SELECT_PHOTO);
            Dictionary.LABEL_DEPOSITS_ERROR_SELECT_PHOTO_VALUE = LABEL_DEPOSITS_ERROR_SELECT_PHOTO;

            string LABEL_QUESTION_DEPOSITS = await SetLabel(Dictionary.LABEL_QUESTION_DEPOSITS);
            Dictionary.LABEL_QUESTION_DEPOSITS_VALUE = LABEL_QUESTION_DEPOSITS;

            // This value is stored as returned, like every other label. Nothing in this method
            // checks its format before it is stored.
            string LABEL_DEPOSITS_IMAGE_URL = await SetLabel(Dictionary.LABEL_DEPOSITS_IMAGE_URL);
            Dictionary.LABEL_DEPOSITS_IMAGE_URL_VALUE = LABEL_DEPOSITS_IMAGE_URL;

            string LABEL_DEPOSITS_ERROR_SELECT_DATE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_SELECT_DATE);
            Dictionary.LABEL_DEPOSITS_ERROR_SELECT_DATE_VALUE = LABEL_DEPOSITS_ERROR_SELECT_DATE;

            string LABEL_SUCCESS_EMAIL = await SetLabel(Dictionary.LABEL_SUCCESS_EMAIL);
            Dictionary.LABEL_SUCCESS_EMAIL_VALUE = LABEL_SUCCESS_EMAIL;

            string LABEL_RECHARGE = await SetLabel(Dictionary.LABEL_RECHARGE);
            Dictionary.LABEL_RECHARGE_VALUE = LABEL_RECHARGE;

            string LABEL_PROCESSING = await SetLabel(Dictionary.LABEL_PROCESSING);
            Dictionary.LABEL_PROCESSING_VALUE = LABEL_PROCESSING;

            string LABEL_SEARCH_LISTVIEW = await SetLabel(Dictionary.LABEL_SEARCH_LISTVIEW);
            Dictionary.LABEL_SEARCH_LISTVIEW_VALUE = LABEL_SEARCH_LISTVIEW;

            string LABEL_ENTER_EMAIL = await SetLabel(Dictionary.LABEL_ENTER_EMAIL);
            Dictionary.LABEL_ENTER_EMAIL_VALUE = LABEL_ENTER_EMAIL;

            string LABEL_ERROR_EMAIL_INVALID = await SetLabel(Dictionary.LABEL_ERROR_EMAIL_INVALID);
            Dictionary.LABEL_ERROR_EMAIL_INVALID_VALUE = LABEL_ERROR_EMAIL_INVALID;

            string LABEL_ERROR_EMAIL_SEND = await SetLabel(Dictionary.LABEL_ERROR_EMAIL_SEND);
            Dictionary.LABEL_ERROR_EMAIL_SEND_VALUE = LABEL_ERROR_EMAIL_SEND;

            string LABEL_ERROR_TICKET_DETAILS = await SetLabel(Dictionary.LABEL_ERROR_TICKET_DETAILS);
            Dictionary.LABEL_ERROR_TICKET_DETAILS_VALUE = LABEL_ERROR_TICKET_DETAILS;

            string LABEL_REGISTER_EMAIL_TITLE = await SetLabel(Dictionary.LABEL_REGISTER_EMAIL_TITLE);
            Dictionary.LABEL_REGISTER_EMAIL_TITLE_VALUE = LABEL_REGISTER_EMAIL_TITLE;

            string LABEL_BANK_REFERENCE = await SetLabel(Dictionary.LABEL_BANK_REFERENCE);
            Dictionary.LABEL_BANK_REFERENCE_VALUE = LABEL_BANK_REFERENCE;

            string LABEL_DEPOSIT_DATE_EMAIL = await SetLabel(Dictionary.LABEL_DEPOSIT_DATE_EMAIL);
            Dictionary.LABEL_DEPOSIT_DATE_EMAIL_VALUE = LABEL_DEPOSIT_DATE_EMAIL;

            string LABEL_DEPOSIT_TIME_EMAIL = await SetLabel(Dictionary.LABEL_DEPOSIT_TIME_EMAIL);
            Dictionary.LABEL_DEPOSIT_TIME_EMAIL_VALUE = LABEL_DEPOSIT_TIME_EMAIL;

            string LABEL_SERVICES_ERROR_MINIMUM_AMOUNT = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_MINIMUM_AMOUNT);
            Dictionary.LABEL_SERVICES_ERROR_MINIMUM_AMOUNT_VALUE = LABEL_SERVICES_ERROR_MINIMUM_AMOUNT;

            string LABEL_OTHER_SERVICES_USER = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_USER);
            Dictionary.LABEL_OTHER_SERVICES_USER_VALUE = LABEL_OTHER_SERVICES_USER;

            string LABEL_OTHER_SERVICES_REFERENCE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_REFERENCE);
            Dictionary.LABEL_OTHER_SERVICES_REFERENCE_VALUE = LABEL_OTHER_SERVICES_REFERENCE;

            string LABEL_OTHER_SERVICES_AMOUNT = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_AMOUNT);
            Dictionary.LABEL_OTHER_SERVICES_AMOUNT_VALUE = LABEL_OTHER_SERVICES_AMOUNT;

            string LABEL_OTHER_SERVICES_IDENTITY = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_IDENTITY);
            Dictionary.LABEL_OTHER_SERVICES_IDENTITY_VALUE = LABEL_OTHER_SERVICES_IDENTITY;

            string LABEL_OTHER_SERVICES_TITLE_ORDER = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_TITLE_ORDER);
            Dictionary.LABEL_OTHER_SERVICES_TITLE_ORDER_VALUE = LABEL_OTHER_SERVICES_TITLE_ORDER;

            string LABEL_OTHER_SERVICES_AMOUNT_LABEL = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_AMOUNT_LABEL);
            Dictionary.LABEL_OTHER_SERVICES_AMOUNT_LABEL_VALUE = LABEL_OTHER_SERVICES_AMOUNT_LABEL;

            string LABEL_OTHER_SERVICES_COMISION_LABEL = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_COMISION_LABEL);
            Dictionary.LABEL_OTHER_SERVICES_COMISION_LABEL_VALUE = LABEL_OTHER_SERVICES_COMISION_LABEL;

            string LABEL_OTHER_SERVICES_TOTAL_LABEL = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_TOTAL_LABEL);
            Dictionary.LABEL_OTHER_SERVICES_TOTAL_LABEL_VALUE = LABEL_OTHER_SERVICES_TOTAL_LABEL;

            string LABEL_OTHER_SERVICES_BUTTON_SEND = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_BUTTON_SEND);
            Dictionary.LABEL_OTHER_SERVICES_BUTTON_SEND_VALUE = LABEL_OTHER_SERVICES_BUTTON_SEND;

            string LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS_VALUE = LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS;

            string LABEL_OTHER_SERVICES_ERROR_PRODUCTS = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE = LABEL_OTHER_SERVICES_ERROR_PRODUCTS;

            string LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY_VALUE = LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY;

            string LABEL_OTHER_SERVICES_ERROR_USER_EMPTY = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_USER_EMPTY);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_USER_EMPTY_VALUE = LABEL_OTHER_SERVICES_ERROR_USER_EMPTY;

            string LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY_VALUE = LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY;

            string LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY_VALUE = LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY;

            string LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS_VALUE = LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS;

            string LABEL_OTHER_SERVICES_ERROR_SEND = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_SEND);
            Dictionary.LABEL_OTHER_SERVICES_ERROR_SEND_VALUE = LABEL_OTHER_SERVICES_ERROR_SEND;

            // The two cash-in and cash-out prompts use separate keys and fields. Swapping the
            // pairs would show one prompt in place of the other.
            string LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN = await SetLabel(Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN);
            Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN_VALUE = LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN;

            string LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT = await SetLabel(Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT);
            Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT_VALUE = LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT;

            // Entries from here to the end follow the same key-to-_VALUE pattern. Adding a block
            // here makes the full run longer by one more sequential request per entry.
            string LABEL_ZUGGY = await SetLabel(Dictionary.LABEL_ZUGGY);
            Dictionary.LABEL_ZUGGY_VALUE = LABEL_ZUGGY;

            string LABEL_MORE_ZUGGY = await SetLabel(Dictionary.LABEL_MORE_ZUGGY);
            Dictionary.LABEL_MORE_ZUGGY_VALUE = LABEL_MORE_ZUGGY;

            string LABEL_QUESTION_ZUGGY = await SetLabel(Dictionary.LABEL_QUESTION_ZUGGY);
            Dictionary.LABEL_QUESTION_ZUGGY_VALUE = LABEL_QUESTION_ZUGGY;

            string LABEL_SEARCH_ZUGGY = await SetLabel(Dictionary.LABEL_SEARCH_ZUGGY);
            Dictionary.LABEL_SEARCH_ZUGGY_VALUE = LABEL_SEARCH_ZUGGY;

            string LABEL_ZUGGY_BUTTON_SEND = await SetLabel(Dictionary.LABEL_ZUGGY_BUTTON_SEND);
            Dictionary.LABEL_ZUGGY_BUTTON_SEND_VALUE = LABEL_ZUGGY_BUTTON_SEND;

            string LABEL_ZUGGY_ERROR_PHONE_EMPTY = await SetLabel(Dictionary.LABEL_ZUGGY_ERROR_PHONE_EMPTY);
            Dictionary.LABEL_ZUGGY_ERROR_PHONE_EMPTY_VALUE = LABEL_ZUGGY_ERROR_PHONE_EMPTY;

            string LABEL_ZUGGY_ERROR_PRODUCTS = await SetLabel(Dictionary.LABEL_ZUGGY_ERROR_PRODUCTS);
            Dictionary.LABEL_ZUGGY_ERROR_PRODUCTS_VALUE = LABEL_ZUGGY_ERROR_PRODUCTS;

            string LABEL_ZUGGY_ERROR_SEND = await SetLabel(Dictionary.LABEL_ZUGGY_ERROR_SEND);
            Dictionary.LABEL_ZUGGY_ERROR_SEND_VALUE = LABEL_ZUGGY_ERROR_SEND;

            string LABEL_REDES_PEAJE = await SetLabel(Dictionary.LABEL_REDES_PEAJE);
            Dictionary.LABEL_REDES_PEAJE_VALUE = LABEL_REDES_PEAJE;

            string LABEL_REDES_PEAJE_AMOUNT = await SetLabel(Dictionary.LABEL_REDES_PEAJE_AMOUNT);
            Dictionary.LABEL_REDES_PEAJE_AMOUNT_VALUE = LABEL_REDES_PEAJE_AMOUNT;

            string LABEL_REDES_PEAJE_BUTTON_SEND = await SetLabel(Dictionary.LABEL_REDES_PEAJE_BUTTON_SEND);
            Dictionary.LABEL_REDES_PEAJE_BUTTON_SEND_VALUE = LABEL_REDES_PEAJE_BUTTON_SEND;

            string LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY);
            Dictionary.LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY_VALUE = LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY;

            string LABEL_REDES_PEAJE_ERROR_PRODUCTS = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_PRODUCTS);
            Dictionary.LABEL_REDES_PEAJE_ERROR_PRODUCTS_VALUE = LABEL_REDES_PEAJE_ERROR_PRODUCTS;

            string LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT);
            Dictionary.LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT_VALUE = LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT;

            string LABEL_REDES_PEAJE_ERROR_SEND = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_SEND);
            Dictionary.LABEL_REDES_PEAJE_ERROR_SEND_VALUE = LABEL_REDES_PEAJE_ERROR_SEND;

            string LABEL_REDES_PEAJE_ERROR_TAG_EMPTY = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_TAG_EMPTY);
            Dictionary.LABEL_REDES_PEAJE_ERROR_TAG_EMPTY_VALUE = LABEL_REDES_PEAJE_ERROR_TAG_EMPTY;

            string LABEL_REDES_PEAJE_QUESTION = await SetLabel(Dictionary.LABEL_REDES_PEAJE_QUESTION);
            Dictionary.LABEL_REDES_PEAJE_QUESTION_VALUE = LABEL_REDES_PEAJE_QUESTION;

            string LABEL_REDES_PEAJE_TAG = await SetLabel(Dictionary.LABEL_REDES_PEAJE_TAG);
            Dictionary.LABEL_REDES_PEAJE_TAG_VALUE = LABEL_REDES_PEAJE_TAG;

            string LABEL_ORIFLAME_ACCOUNT = await SetLabel(Dictionary.LABEL_ORIFLAME_ACCOUNT);
            Dictionary.LABEL_ORIFLAME_ACCOUNT_VALUE = LABEL_ORIFLAME_ACCOUNT;

            string LABEL_ORIFLAME_AMOUNT = await SetLabel(Dictionary.LABEL_ORIFLAME_AMOUNT);
            Dictionary.LABEL_ORIFLAME_AMOUNT_VALUE = LABEL_ORIFLAME_AMOUNT;

            string LABEL_ORIFLAME_CHANGE_ACCOUNT = await SetLabel(Dictionary.LABEL_ORIFLAME_CHANGE_ACCOUNT);
            Dictionary.LABEL_ORIFLAME_CHANGE_ACCOUNT_VALUE = LABEL_ORIFLAME_CHANGE_ACCOUNT;

            string LABEL_ORIFLAME_DATE = await SetLabel(Dictionary.LABEL_ORIFLAME_DATE);
            Dictionary.LABEL_ORIFLAME_DATE_VALUE = LABEL_ORIFLAME_DATE;

            string LABEL_ORIFLAME_SELECT_ACCOUNT = await SetLabel(Dictionary.LABEL_ORIFLAME_SELECT_ACCOUNT);
            Dictionary.LABEL_ORIFLAME_SELECT_ACCOUNT_VALUE = LABEL_ORIFLAME_SELECT_ACCOUNT;

            string LABEL_ERROR_SEND_WHATSAPP = await SetLabel(Dictionary.LABEL_ERROR_SEND_WHATSAPP);
            Dictionary.LABEL_ERROR_SEND_WHATSAPP_VALUE = LABEL_ERROR_SEND_WHATSAPP;

            string LABEL_BUTTON_WHATSAPP = await SetLabel(Dictionary.LABEL_BUTTON_WHATSAPP);
            Dictionary.LABEL_BUTTON_WHATSAPP_VALUE = LABEL_BUTTON_WHATSAPP;

            string LABEL_ENTER_NUMBER_WHATSAPP = await SetLabel(Dictionary.LABEL_ENTER_NUMBER_WHATSAPP);
            Dictionary.LABEL_ENTER_NUMBER_WHATSAPP_VALUE = LABEL_ENTER_NUMBER_WHATSAPP;

            string LABEL_BUTTON_SEND_EMAIL_NEW = await SetLabel(Dictionary.LABEL_BUTTON_SEND_EMAIL_NEW);
            Dictionary.LABEL_BUTTON_SEND_EMAIL_NEW_VALUE = LABEL_BUTTON_SEND_EMAIL_NEW;

            string LABEL_GET_TICKET_TILTE = await SetLabel(Dictionary.LABEL_GET_TICKET_TILTE);
            Dictionary.LABEL_GET_TICKET_TILTE_VALUE = LABEL_GET_TICKET_TILTE;

            string LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY);
            Dictionary.LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY_VALUE = LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY;

            string LABEL_GET_TICKET_ERROR_DATE_EMPTY = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_DATE_EMPTY);
            Dictionary.LABEL_GET_TICKET_ERROR_DATE_EMPTY_VALUE = LABEL_GET_TICKET_ERROR_DATE_EMPTY;

            string LABEL_GET_TICKET_ERROR_FOLIO_EMPTY = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_FOLIO_EMPTY);
            Dictionary.LABEL_GET_TICKET_ERROR_FOLIO_EMPTY_VALUE = LABEL_GET_TICKET_ERROR_FOLIO_EMPTY;

            string LABEL_GET_TICKET_ERROR_SEND = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_SEND);
            Dictionary.LABEL_GET_TICKET_ERROR_SEND_VALUE = LABEL_GET_TICKET_ERROR_SEND;

            string LABEL_PRINT_SETTINGS_TITLE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_TITLE);
            Dictionary.LABEL_PRINT_SETTINGS_TITLE_VALUE = LABEL_PRINT_SETTINGS_TITLE;

            string LABEL_PRINT_SETTINGS_PRINTER = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_PRINTER);
            Dictionary.LABEL_PRINT_SETTINGS_PRINTER_VALUE = LABEL_PRINT_SETTINGS_PRINTER;

            string LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR);
            Dictionary.LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR_VALUE = LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR;

            string LABEL_PRINT_SETTINGS_PRINTER_ERROR = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_PRINTER_ERROR);
            Dictionary.LABEL_PRINT_SETTINGS_PRINTER_ERROR_VALUE = LABEL_PRINT_SETTINGS_PRINTER_ERROR;

            string LABEL_BUTTON_PRINT = await SetLabel(Dictionary.LABEL_BUTTON_PRINT);
            Dictionary.LABEL_BUTTON_PRINT_VALUE = LABEL_BUTTON_PRINT;

            string LABEL_ERROR_PRINT = await SetLabel(Dictionary.LABEL_ERROR_PRINT);
            Dictionary.LABEL_ERROR_PRINT_VALUE = LABEL_ERROR_PRINT;

            string LABEL_ERROR_PRINT_NO_PRINTER = await SetLabel(Dictionary.LABEL_ERROR_PRINT_NO_PRINTER);
            Dictionary.LABEL_ERROR_PRINT_NO_PRINTER_VALUE = LABEL_ERROR_PRINT_NO_PRINTER;

            string LABEL_QUESTION_NO_PRINTER = await SetLabel(Dictionary.LABEL_QUESTION_NO_PRINTER);
            Dictionary.LABEL_QUESTION_NO_PRINTER_VALUE = LABEL_QUESTION_NO_PRINTER;

            string LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR);
            Dictionary.LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR_VALUE = LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR;

            string LABEL_PRINT_SETTINGS_APPLY_ERROR = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_APPLY_ERROR);
            Dictionary.LABEL_PRINT_SETTINGS_APPLY_ERROR_VALUE = LABEL_PRINT_SETTINGS_APPLY_ERROR;

            // This is the last assignment. Once the method returns normally, every _VALUE field
            // listed above has been written during this run.
            string LABEL_PRINT_SETTINGS_STEPS = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_STEPS);
            Dictionary.LABEL_PRINT_SETTINGS_STEPS_VALUE = LABEL_PRINT_SETTINGS_STEPS;
        }
    }
}
