/*
 * Fills the _VALUE fields on Dictionary with the text that SetLabel returns for each key constant.
 * SetLabels awaits one SetLabel call per key in a fixed sequence and writes each result straight
 * into the matching field. Those fields are shared state that other code reads later. The calls
 * never overlap, because each await finishes before the next call starts. Callers should await
 * SetLabels before reading any of these fields. Until a given step has run, its field still holds
 * whatever it held before this run.
 */
using Melretix.AppCode;
using System.Threading.Tasks;

namespace Melretix.Services
{
    public partial class ApiService
    {
        /// <summary>
        /// Runs one SetLabel call per key, in order, and returns a Task with no result that
        /// completes after the final assignment. There is no try/catch, so if any SetLabel call
        /// throws or returns a faulted task, the await rethrows and the remaining steps never run.
        /// Fields written before that point keep their new text, and fields after it keep their
        /// earlier values. The returned Task then faults with that exception. No cancellation token
        /// is taken, so a started run goes on until it reaches the end or the first failure.
        /// </summary>
        public async Task SetLabels()
        {
            // Each step follows the same pattern. The Dictionary key constant goes in, and the
            // returned text is written to the field of the same name with a _VALUE suffix. A new
            // label needs its key constant, its _VALUE field and a line here. Pairing a
            // key with the wrong _VALUE field shows the wrong text with no other sign. Nothing
            // here checks the returned string, so whatever SetLabel returns is stored as it is.
            Dictionary.LABEL_WELCOME_VALUE = await SetLabel(Dictionary.LABEL_WELCOME);

            // Each _VALUE field is written once per run, right after its own request
            // completes.
            Dictionary.LABEL_TAE_VALUE = await SetLabel(Dictionary.LABEL_TAE);

            // No step reads a field that an earlier step wrote, so when every call succeeds the
            // order of these lines does not change the final values. Order matters only when a
            // call fails partway. For example, if the call for LABEL_REPORTS throws,
            // LABEL_WELCOME_VALUE through LABEL_OTHER_SERVICES_VALUE already hold new text.
            // LABEL_REPORTS_VALUE and every field after it keep what they held before.
            Dictionary.LABEL_SERVICES_VALUE = await SetLabel(Dictionary.LABEL_SERVICES);

            Dictionary.LABEL_OTHER_SERVICES_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES);

            Dictionary.LABEL_REPORTS_VALUE = await SetLabel(Dictionary.LABEL_REPORTS);

            // Nothing here locks or checks for a run already in progress. If SetLabels is started
            // again before an earlier run has finished, both runs write the same fields. Each
            // field ends up with the value from whichever run assigned it last, which can differ
            // from field to field.
            Dictionary.LABEL_REGISTER_VALUE = await SetLabel(Dictionary.LABEL_REGISTER);

            Dictionary.LABEL_TRANSFER_VALUE = await SetLabel(Dictionary.LABEL_TRANSFER);

            Dictionary.LABEL_SALES_VALUE = await SetLabel(Dictionary.LABEL_SALES);

            Dictionary.LABEL_TRANSACTIONS_VALUE = await SetLabel(Dictionary.LABEL_TRANSACTIONS);

            // The calls run strictly one after another, so the whole method takes about as long as
            // all the calls added together. For example, 200 steps at 50 ms each come to roughly
            // 10 seconds before the returned Task completes. Callers that wait on it wait that
            // long.
            Dictionary.LABEL_TRANSFER_RECEIVED_VALUE = await SetLabel(Dictionary.LABEL_TRANSFER_RECEIVED);

            Dictionary.LABEL_CURRENT_BALANCE_VALUE = await SetLabel(Dictionary.LABEL_CURRENT_BALANCE);

            Dictionary.LABEL_CURRENT_BALANCE_TOKA_VALUE = await SetLabel(Dictionary.LABEL_CURRENT_BALANCE_TOKA);

            Dictionary.LABEL_LOGOUT_VALUE = await SetLabel(Dictionary.LABEL_LOGOUT);

            Dictionary.LABEL_PHONE_VALUE = await SetLabel(Dictionary.LABEL_PHONE);

            Dictionary.LABEL_BRAND_VALUE = await SetLabel(Dictionary.LABEL_BRAND);

            Dictionary.LABEL_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_AMOUNT);

            // Key and field are paired purely by name, whatever the key's wording. The field is
            // always the key constant's name with _VALUE appended, so LABEL_ADEUDO goes with
            // LABEL_ADEUDO_VALUE.
            Dictionary.LABEL_ADEUDO_VALUE = await SetLabel(Dictionary.LABEL_ADEUDO);

            Dictionary.LABEL_COMMISSION_VALUE = await SetLabel(Dictionary.LABEL_COMMISSION);

            Dictionary.LABEL_TOTAL_VALUE = await SetLabel(Dictionary.LABEL_TOTAL);

            Dictionary.LABEL_FOLIO_VALUE = await SetLabel(Dictionary.LABEL_FOLIO);

            Dictionary.LABEL_NAME_VALUE = await SetLabel(Dictionary.LABEL_NAME);

            Dictionary.LABEL_USER_VALUE = await SetLabel(Dictionary.LABEL_USER);

            Dictionary.LABEL_PASSWORD_VALUE = await SetLabel(Dictionary.LABEL_PASSWORD);

            Dictionary.LABEL_EMAIL_VALUE = await SetLabel(Dictionary.LABEL_EMAIL);

            Dictionary.LABEL_BALANCE_VALUE = await SetLabel(Dictionary.LABEL_BALANCE);

            Dictionary.LABEL_LANGUAGE_VALUE = await SetLabel(Dictionary.LABEL_LANGUAGE);

            Dictionary.LABEL_SELECT_VALUE = await SetLabel(Dictionary.LABEL_SELECT);

            // This error text is fetched the same way as every other label. If SetLabels fails at
            // an earlier step, this field is never reached in this run. Any message built from
            // LABEL_ERROR_VALUE would then show the text it held before the run.
            Dictionary.LABEL_ERROR_VALUE = await SetLabel(Dictionary.LABEL_ERROR);

            Dictionary.LABEL_INFO_VALUE = await SetLabel(Dictionary.LABEL_INFO);

            Dictionary.LABEL_ERROR_TRANSACTION_VALUE = await SetLabel(Dictionary.LABEL_ERROR_TRANSACTION);

            Dictionary.LABEL_SUCCESS_TRANSACTION_VALUE = await SetLabel(Dictionary.LABEL_SUCCESS_TRANSACTION);

            Dictionary.LABEL_QUESTION_VALUE = await SetLabel(Dictionary.LABEL_QUESTION);

            Dictionary.LABEL_SWITCH_NOT_FORGOT_USERNAME_VALUE = await SetLabel(Dictionary.LABEL_SWITCH_NOT_FORGOT_USERNAME);

            Dictionary.LABEL_SWITCH_NOT_FORGOT_SESSION_VALUE = await SetLabel(Dictionary.LABEL_SWITCH_NOT_FORGOT_SESSION);

            Dictionary.LABEL_NUMBER_PHONE_VALUE = await SetLabel(Dictionary.LABEL_NUMBER_PHONE);

            Dictionary.LABEL_AMOUNT_TAE_VALUE = await SetLabel(Dictionary.LABEL_AMOUNT_TAE);

            Dictionary.LABEL_NO_SERVICES_VALUE = await SetLabel(Dictionary.LABEL_NO_SERVICES);

            Dictionary.LABEL_MORE_SERVICES_VALUE = await SetLabel(Dictionary.LABEL_MORE_SERVICES);

            Dictionary.LABEL_SEARCH_SERVICE_VALUE = await SetLabel(Dictionary.LABEL_SEARCH_SERVICE);

            Dictionary.LABEL_ENTER_REFERENCE_VALUE = await SetLabel(Dictionary.LABEL_ENTER_REFERENCE);

            Dictionary.LABEL_ENTER_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_ENTER_AMOUNT);

            Dictionary.LABEL_ENTER_DV_VALUE = await SetLabel(Dictionary.LABEL_ENTER_DV);

            Dictionary.LABEL_ACCOUNT_VALUE = await SetLabel(Dictionary.LABEL_ACCOUNT);

            Dictionary.LABEL_COMPANY_VALUE = await SetLabel(Dictionary.LABEL_COMPANY);

            Dictionary.LABEL_CLIENT_VALUE = await SetLabel(Dictionary.LABEL_CLIENT);

            Dictionary.LABEL_ALIAS_CLIENT_VALUE = await SetLabel(Dictionary.LABEL_ALIAS_CLIENT);

            Dictionary.LABEL_DEVICE_VERSION_VALUE = await SetLabel(Dictionary.LABEL_DEVICE_VERSION);

            Dictionary.LABEL_DEPOSIT_DATA_VALUE = await SetLabel(Dictionary.LABEL_DEPOSIT_DATA);

            Dictionary.LABEL_DATE_VALUE = await SetLabel(Dictionary.LABEL_DATE);

            Dictionary.LABEL_TIME_VALUE = await SetLabel(Dictionary.LABEL_TIME);

            Dictionary.LABEL_PROOF_VALUE = await SetLabel(Dictionary.LABEL_PROOF);

            Dictionary.LABEL_CAPTURE_PROOF_VALUE = await SetLabel(Dictionary.LABEL_CAPTURE_PROOF);

            Dictionary.LABEL_CUTOFF_DATE_VALUE = await SetLabel(Dictionary.LABEL_CUTOFF_DATE);

            Dictionary.LABEL_DESCRIPTION_VALUE = await SetLabel(Dictionary.LABEL_DESCRIPTION);

            // This line is a worked case of the suffix rule. The key constant is LABEL_VALUE, so
            // appending _VALUE gives the field LABEL_VALUE_VALUE. The doubled word comes from the
            // rule, and the field to write is the one with both parts.
            Dictionary.LABEL_VALUE_VALUE = await SetLabel(Dictionary.LABEL_VALUE);

            Dictionary.LABEL_NO_DATA_VALUE = await SetLabel(Dictionary.LABEL_NO_DATA);

            Dictionary.LABEL_REFERENCE_VALUE = await SetLabel(Dictionary.LABEL_REFERENCE);

            Dictionary.LABEL_PRODUCT_VALUE = await SetLabel(Dictionary.LABEL_PRODUCT);

            Dictionary.LABEL_FATHER_NAME_VALUE = await SetLabel(Dictionary.LABEL_FATHER_NAME);

            Dictionary.LABEL_NAME_SALE_VALUE = await SetLabel(Dictionary.LABEL_NAME_SALE);

            Dictionary.LABEL_START_DATE_VALUE = await SetLabel(Dictionary.LABEL_START_DATE);

            Dictionary.LABEL_END_DATE_VALUE = await SetLabel(Dictionary.LABEL_END_DATE);

            Dictionary.LABEL_TODAY_VALUE = await SetLabel(Dictionary.LABEL_TODAY);

            Dictionary.LABEL_YESTERDAY_VALUE = await SetLabel(Dictionary.LABEL_YESTERDAY);

            Dictionary.LABEL_OTHER_DAY_VALUE = await SetLabel(Dictionary.LABEL_OTHER_DAY);

            Dictionary.LABEL_NOMINAL_SALE_VALUE = await SetLabel(Dictionary.LABEL_NOMINAL_SALE);

            Dictionary.LABEL_TRANSFERS_OUT_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_OUT);

            Dictionary.LABEL_TRANSFERS_IN_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_IN);

            Dictionary.LABEL_DISCOUNT_SALE_VALUE = await SetLabel(Dictionary.LABEL_DISCOUNT_SALE);

            Dictionary.LABEL_CHILD_EARNINGS_VALUE = await SetLabel(Dictionary.LABEL_CHILD_EARNINGS);

            Dictionary.LABEL_ACUMULATED_CHILD_EARNINGS_VALUE = await SetLabel(Dictionary.LABEL_ACUMULATED_CHILD_EARNINGS);

            // LABEL_BUTTON_SEND_UPPER and LABEL_BUTTON_SEND further down are separate keys with
            // separate fields. Filling one never fills the other, so each needs its own step here.
            Dictionary.LABEL_BUTTON_SEND_UPPER_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SEND_UPPER);

            Dictionary.LABEL_BUTTON_APPLY_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_APPLY);

            Dictionary.LABEL_BUTTON_OK_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_OK);

            Dictionary.LABEL_BUTTON_CANCEL_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_CANCEL);

            Dictionary.LABEL_BUTTON_BACK_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_BACK);

            Dictionary.LABEL_BUTTON_SEND_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SEND);

            Dictionary.LABEL_BUTTON_CAPTURE_DEPOSIT_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_CAPTURE_DEPOSIT);

            Dictionary.LABEL_BUTTON_SELECT_DEPOSIT_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SELECT_DEPOSIT);

            Dictionary.LABEL_BUTTON_CLOSE_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_CLOSE);

            Dictionary.LABEL_BUTTON_SEND_EMAIL_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SEND_EMAIL);

            Dictionary.LABEL_BUTTON_SEE_TICKET_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SEE_TICKET);

            Dictionary.LABEL_BUTTON_YES_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_YES);

            Dictionary.LABEL_BUTTON_NO_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_NO);

            Dictionary.LABEL_BUTTON_SINGIN_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SINGIN);

            Dictionary.LABEL_BUTTON_OTHER_USERNAME_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_OTHER_USERNAME);

            Dictionary.LABEL_BUTTON_HELP_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_HELP);

            Dictionary.LABEL_BUTTON_NEXT_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_NEXT);

            Dictionary.LABEL_BUTTON_APPLY_CHANGES_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_APPLY_CHANGES);

            Dictionary.LABEL_BUTTON_GENERATE_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_GENERATE);

            // The LABEL_QUESTION_* keys follow the same one-call, one-field pattern. This method
            // treats question texts no differently from plain labels or button captions.
            Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE);

            Dictionary.LABEL_QUESTION_TAE_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_TAE);

            Dictionary.LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE);

            Dictionary.LABEL_QUESTION_SERVICES_SEND_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_SERVICES_SEND);

            Dictionary.LABEL_PROMPT_AMOUNT_TITLE_VALUE = await SetLabel(Dictionary.LABEL_PROMPT_AMOUNT_TITLE);

            Dictionary.LABEL_PROMPT_AMOUNT_MESSAGE_VALUE = await SetLabel(Dictionary.LABEL_PROMPT_AMOUNT_MESSAGE);

            Dictionary.LABEL_ERROR_CONFIGURATION_VALUE = await SetLabel(Dictionary.LABEL_ERROR_CONFIGURATION);

            Dictionary.LABEL_ERROR_NOTIFICATIONS_VALUE = await SetLabel(Dictionary.LABEL_ERROR_NOTIFICATIONS);

            Dictionary.LABEL_ERROR_CULTURE_VALUE = await SetLabel(Dictionary.LABEL_ERROR_CULTURE);

            Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE = await SetLabel(Dictionary.LABEL_ERROR_CURRENT_BALANCE);

            Dictionary.LABEL_LOGIN_ERROR_USERNAME_VALUE = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_USERNAME);

            Dictionary.LABEL_LOGIN_ERROR_SINGIN_VALUE = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_SINGIN);

            // These three keys do not start with LABEL_, yet the suffix rule still holds. For
            // example, PROFILE_TITLE is passed in and its result lands in PROFILE_TITLE_VALUE.
            Dictionary.PROFILE_LABEL_ENGLISH_VALUE = await SetLabel(Dictionary.PROFILE_LABEL_ENGLISH);

            Dictionary.PROFILE_LABEL_SPANISH_VALUE = await SetLabel(Dictionary.PROFILE_LABEL_SPANISH);

            Dictionary.PROFILE_TITLE_VALUE = await SetLabel(Dictionary.PROFILE_TITLE);

            Dictionary.LABEL_LOGIN_ERROR_AUTHORIZATION_CODE_VALUE = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_AUTHORIZATION_CODE);

            // Nothing merges or compares results across steps. If the same _VALUE field were
            // assigned on two lines, the later line would silently replace the earlier text.
            Dictionary.LABEL_LOGIN_ERROR_GET_INFORMATION_VALUE = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_GET_INFORMATION);

            Dictionary.LABEL_LOGIN_ERROR_GET_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_LOGIN_ERROR_GET_PRODUCTS);

            Dictionary.LABEL_TAE_ERROR_BRAND_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_BRAND);

            Dictionary.LABEL_TAE_ERROR_PACKAGE_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_PACKAGE);

            Dictionary.LABEL_TAE_ERROR_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_PRODUCTS);

            Dictionary.LABEL_TAE_ERROR_PHONE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_PHONE_EMPTY);

            Dictionary.LABEL_TAE_ERROR_PHONE_LENGHT_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_PHONE_LENGHT);

            Dictionary.LABEL_TAE_ERROR_BRAND_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_BRAND_EMPTY);

            Dictionary.LABEL_TAE_ERROR_AMOUNT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_AMOUNT_EMPTY);

            Dictionary.LABEL_TAE_ERROR_SEND_TRANSACTION_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_SEND_TRANSACTION);

            Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_VALIDATE_REFERENCE);

            Dictionary.LABEL_SERVICES_ERROR_FEE_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_FEE);

            Dictionary.LABEL_SERVICES_ERROR_BRAND_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_BRAND);

            Dictionary.LABEL_SERVICES_ERROR_DV_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_DV_PRODUCTS);

            Dictionary.LABEL_SERVICES_ERROR_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_PRODUCTS);

            Dictionary.LABEL_SERVICES_ERROR_REFERENCE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_EMPTY);

            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_EMPTY);

            Dictionary.LABEL_SERVICES_ERROR_DV_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_DV_EMPTY);

            Dictionary.LABEL_SERVICES_ERROR_BRAND_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_BRAND_EMPTY);

            Dictionary.LABEL_SERVICES_ERROR_NEXT_STEP_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_NEXT_STEP);

            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO);

            Dictionary.LABEL_SERVICES_ERROR_CODE_QR_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_CODE_QR);

            Dictionary.LABEL_SERVICES_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_SEND);

            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT);

            Dictionary.LABEL_SERVICES_ERROR_AMOUNT_PROMPT_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_PROMPT);

            Dictionary.LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT);

            // The report error keys sit near the middle of the sequence. If any call from here on
            // fails, every field above keeps its new text and these keep their earlier values. A
            // failure here therefore leaves the labels partly updated rather than all old or all
            // new.
            Dictionary.LABEL_REPORTS_ERROR_BALANCE_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_BALANCE);

            Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE);

            Dictionary.LABEL_REPORTS_ERROR_DATES_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_DATES);

            Dictionary.LABEL_REPORTS_ERROR_END_DATE_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_END_DATE);

            Dictionary.LABEL_REPORTS_ERROR_SALES_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_SALES);

            Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION);

            Dictionary.LABEL_REPORTS_ERROR_TYPE_TRANSACTION_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_ERROR_TYPE_TRANSACTION);

            Dictionary.LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID);

            Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID_VALUE = await SetLabel(Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID);

            // DEPOSIT_POPUP_SUCCESS is another key without the LABEL_ prefix. Its field is
            // DEPOSIT_POPUP_SUCCESS_VALUE under the same rule.
            Dictionary.DEPOSIT_POPUP_SUCCESS_VALUE = await SetLabel(Dictionary.DEPOSIT_POPUP_SUCCESS);

            Dictionary.LABEL_HOME_VALUE = await SetLabel(Dictionary.LABEL_HOME);

            Dictionary.LABEL_AVAILABLE_BALANCE_VALUE = await SetLabel(Dictionary.LABEL_AVAILABLE_BALANCE);

            Dictionary.LABEL_SEARCH_CLIENT_VALUE = await SetLabel(Dictionary.LABEL_SEARCH_CLIENT);

            Dictionary.LABEL_CLIENT_BALANCE_VALUE = await SetLabel(Dictionary.LABEL_CLIENT_BALANCE);

            Dictionary.LABEL_ENTER_DESCRIPTION_VALUE = await SetLabel(Dictionary.LABEL_ENTER_DESCRIPTION);

            Dictionary.LABEL_TRANSFERS_ERROR_CLIENT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_CLIENT_EMPTY);

            Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY);

            Dictionary.LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY);

            Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_ZERO_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_ZERO);

            Dictionary.LABEL_QUESTION_TRANSFERS_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_TRANSFERS);

            // This TAE key sits among the transfer keys instead of with the other
            // LABEL_TAE_ERROR_* lines. Because no step depends on another, its position only
            // decides whether it is filled before or after a failing call.
            Dictionary.LABEL_TAE_ERROR_SELECT_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_TAE_ERROR_SELECT_AMOUNT);

            Dictionary.LABEL_TRANSFERS_ERROR_CLIENTS_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_CLIENTS);

            Dictionary.LABEL_TRANSFERS_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_TRANSFERS_ERROR_SEND);

            Dictionary.LABEL_PROFILE_ERROR_LANGUAGE_VALUE = await SetLabel(Dictionary.LABEL_PROFILE_ERROR_LANGUAGE);

            Dictionary.LABEL_ENTER_FOLIO_VALUE = await SetLabel(Dictionary.LABEL_ENTER_FOLIO);

            Dictionary.LABEL_DEPOSIT_DATE_VALUE = await SetLabel(Dictionary.LABEL_DEPOSIT_DATE);

            Dictionary.LABEL_DEPOSIT_TIME_VALUE = await SetLabel(Dictionary.LABEL_DEPOSIT_TIME);

            Dictionary.LABEL_DEPOSITS_ERROR_DATE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_DATE_EMPTY);

            Dictionary.LABEL_DEPOSITS_ERROR_TIME_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_TIME_EMPTY);

            Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_EMPTY);

            Dictionary.LABEL_DEPOSITS_ERROR_FOLIO_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_FOLIO_EMPTY);

            Dictionary.LABEL_DEPOSITS_ERROR_PROOF_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_PROOF_EMPTY);

            Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_ZERO_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_AMOUNT_ZERO);

            Dictionary.LABEL_DEPOSITS_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_SEND);

            Dictionary.LABEL_DEPOSITS_ERROR_CAMERA_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_CAMERA);

            Dictionary.LABEL_DEPOSITS_ERROR_PHOTO_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_PHOTO);

            Dictionary.LABEL_DEPOSITS_ERROR_SELECT_PHOTO_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_SELECT_PHOTO);

            Dictionary.LABEL_QUESTION_DEPOSITS_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_DEPOSITS);

            // Despite its name, this key is stored exactly like every other label. Whatever text
            // SetLabel returns goes into LABEL_DEPOSITS_IMAGE_URL_VALUE with no check on its form.
            Dictionary.LABEL_DEPOSITS_IMAGE_URL_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_IMAGE_URL);

            Dictionary.LABEL_DEPOSITS_ERROR_SELECT_DATE_VALUE = await SetLabel(Dictionary.LABEL_DEPOSITS_ERROR_SELECT_DATE);

            Dictionary.LABEL_SUCCESS_EMAIL_VALUE = await SetLabel(Dictionary.LABEL_SUCCESS_EMAIL);

            Dictionary.LABEL_RECHARGE_VALUE = await SetLabel(Dictionary.LABEL_RECHARGE);

            Dictionary.LABEL_PROCESSING_VALUE = await SetLabel(Dictionary.LABEL_PROCESSING);

            Dictionary.LABEL_SEARCH_LISTVIEW_VALUE = await SetLabel(Dictionary.LABEL_SEARCH_LISTVIEW);

            Dictionary.LABEL_ENTER_EMAIL_VALUE = await SetLabel(Dictionary.LABEL_ENTER_EMAIL);

            Dictionary.LABEL_ERROR_EMAIL_INVALID_VALUE = await SetLabel(Dictionary.LABEL_ERROR_EMAIL_INVALID);

            Dictionary.LABEL_ERROR_EMAIL_SEND_VALUE = await SetLabel(Dictionary.LABEL_ERROR_EMAIL_SEND);

            Dictionary.LABEL_ERROR_TICKET_DETAILS_VALUE = await SetLabel(Dictionary.LABEL_ERROR_TICKET_DETAILS);

            Dictionary.LABEL_REGISTER_EMAIL_TITLE_VALUE = await SetLabel(Dictionary.LABEL_REGISTER_EMAIL_TITLE);

            Dictionary.LABEL_BANK_REFERENCE_VALUE = await SetLabel(Dictionary.LABEL_BANK_REFERENCE);

            // LABEL_DEPOSIT_DATE_EMAIL and LABEL_DEPOSIT_TIME_EMAIL are keys of their own, apart
            // from LABEL_DEPOSIT_DATE and LABEL_DEPOSIT_TIME above. Each pair fills different
            // fields.
            Dictionary.LABEL_DEPOSIT_DATE_EMAIL_VALUE = await SetLabel(Dictionary.LABEL_DEPOSIT_DATE_EMAIL);

            Dictionary.LABEL_DEPOSIT_TIME_EMAIL_VALUE = await SetLabel(Dictionary.LABEL_DEPOSIT_TIME_EMAIL);

            Dictionary.LABEL_SERVICES_ERROR_MINIMUM_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_SERVICES_ERROR_MINIMUM_AMOUNT);

            Dictionary.LABEL_OTHER_SERVICES_USER_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_USER);

            Dictionary.LABEL_OTHER_SERVICES_REFERENCE_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_REFERENCE);

            Dictionary.LABEL_OTHER_SERVICES_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_AMOUNT);

            Dictionary.LABEL_OTHER_SERVICES_IDENTITY_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_IDENTITY);

            Dictionary.LABEL_OTHER_SERVICES_TITLE_ORDER_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_TITLE_ORDER);

            Dictionary.LABEL_OTHER_SERVICES_AMOUNT_LABEL_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_AMOUNT_LABEL);

            Dictionary.LABEL_OTHER_SERVICES_COMISION_LABEL_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_COMISION_LABEL);

            Dictionary.LABEL_OTHER_SERVICES_TOTAL_LABEL_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_TOTAL_LABEL);

            Dictionary.LABEL_OTHER_SERVICES_BUTTON_SEND_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_BUTTON_SEND);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_PRODUCTS);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_USER_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_USER_EMPTY);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS);

            Dictionary.LABEL_OTHER_SERVICES_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_OTHER_SERVICES_ERROR_SEND);

            // Long key names change nothing. The field is still the full key name plus _VALUE, and
            // it must match that name exactly.
            Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN);

            Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT);

            Dictionary.LABEL_ZUGGY_VALUE = await SetLabel(Dictionary.LABEL_ZUGGY);

            Dictionary.LABEL_MORE_ZUGGY_VALUE = await SetLabel(Dictionary.LABEL_MORE_ZUGGY);

            Dictionary.LABEL_QUESTION_ZUGGY_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_ZUGGY);

            Dictionary.LABEL_SEARCH_ZUGGY_VALUE = await SetLabel(Dictionary.LABEL_SEARCH_ZUGGY);

            Dictionary.LABEL_ZUGGY_BUTTON_SEND_VALUE = await SetLabel(Dictionary.LABEL_ZUGGY_BUTTON_SEND);

            Dictionary.LABEL_ZUGGY_ERROR_PHONE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_ZUGGY_ERROR_PHONE_EMPTY);

            Dictionary.LABEL_ZUGGY_ERROR_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_ZUGGY_ERROR_PRODUCTS);

            Dictionary.LABEL_ZUGGY_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_ZUGGY_ERROR_SEND);

            // Each group of keys sharing a prefix is filled in a block of consecutive calls. A
            // failure inside a block leaves part of that group new and the rest old.
            Dictionary.LABEL_REDES_PEAJE_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE);

            Dictionary.LABEL_REDES_PEAJE_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_AMOUNT);

            Dictionary.LABEL_REDES_PEAJE_BUTTON_SEND_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_BUTTON_SEND);

            Dictionary.LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY);

            Dictionary.LABEL_REDES_PEAJE_ERROR_PRODUCTS_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_PRODUCTS);

            Dictionary.LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT);

            Dictionary.LABEL_REDES_PEAJE_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_SEND);

            Dictionary.LABEL_REDES_PEAJE_ERROR_TAG_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_ERROR_TAG_EMPTY);

            Dictionary.LABEL_REDES_PEAJE_QUESTION_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_QUESTION);

            Dictionary.LABEL_REDES_PEAJE_TAG_VALUE = await SetLabel(Dictionary.LABEL_REDES_PEAJE_TAG);

            Dictionary.LABEL_ORIFLAME_ACCOUNT_VALUE = await SetLabel(Dictionary.LABEL_ORIFLAME_ACCOUNT);

            Dictionary.LABEL_ORIFLAME_AMOUNT_VALUE = await SetLabel(Dictionary.LABEL_ORIFLAME_AMOUNT);

            Dictionary.LABEL_ORIFLAME_CHANGE_ACCOUNT_VALUE = await SetLabel(Dictionary.LABEL_ORIFLAME_CHANGE_ACCOUNT);

            Dictionary.LABEL_ORIFLAME_DATE_VALUE = await SetLabel(Dictionary.LABEL_ORIFLAME_DATE);

            Dictionary.LABEL_ORIFLAME_SELECT_ACCOUNT_VALUE = await SetLabel(Dictionary.LABEL_ORIFLAME_SELECT_ACCOUNT);

            // This block again takes one call per key. Adding a key to this group means adding its
            // own line, with a field whose name is that key plus _VALUE.
            Dictionary.LABEL_ERROR_SEND_WHATSAPP_VALUE = await SetLabel(Dictionary.LABEL_ERROR_SEND_WHATSAPP);

            Dictionary.LABEL_BUTTON_WHATSAPP_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_WHATSAPP);

            Dictionary.LABEL_ENTER_NUMBER_WHATSAPP_VALUE = await SetLabel(Dictionary.LABEL_ENTER_NUMBER_WHATSAPP);

            Dictionary.LABEL_BUTTON_SEND_EMAIL_NEW_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_SEND_EMAIL_NEW);

            Dictionary.LABEL_GET_TICKET_TILTE_VALUE = await SetLabel(Dictionary.LABEL_GET_TICKET_TILTE);

            Dictionary.LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY);

            Dictionary.LABEL_GET_TICKET_ERROR_DATE_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_DATE_EMPTY);

            Dictionary.LABEL_GET_TICKET_ERROR_FOLIO_EMPTY_VALUE = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_FOLIO_EMPTY);

            Dictionary.LABEL_GET_TICKET_ERROR_SEND_VALUE = await SetLabel(Dictionary.LABEL_GET_TICKET_ERROR_SEND);

            // The print settings keys come near the end. Any earlier failure leaves them untouched
            // for this run, and they keep their earlier values.
            Dictionary.LABEL_PRINT_SETTINGS_TITLE_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_TITLE);

            Dictionary.LABEL_PRINT_SETTINGS_PRINTER_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_PRINTER);

            Dictionary.LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR);

            Dictionary.LABEL_PRINT_SETTINGS_PRINTER_ERROR_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_PRINTER_ERROR);

            Dictionary.LABEL_BUTTON_PRINT_VALUE = await SetLabel(Dictionary.LABEL_BUTTON_PRINT);

            Dictionary.LABEL_ERROR_PRINT_VALUE = await SetLabel(Dictionary.LABEL_ERROR_PRINT);

            Dictionary.LABEL_ERROR_PRINT_NO_PRINTER_VALUE = await SetLabel(Dictionary.LABEL_ERROR_PRINT_NO_PRINTER);

            Dictionary.LABEL_QUESTION_NO_PRINTER_VALUE = await SetLabel(Dictionary.LABEL_QUESTION_NO_PRINTER);

            Dictionary.LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR);

            Dictionary.LABEL_PRINT_SETTINGS_APPLY_ERROR_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_APPLY_ERROR);

            // This is the last assignment. Once it completes, the Task returned by SetLabels
            // completes successfully, and every _VALUE field assigned in this method holds the
            // text returned during this run.
            Dictionary.LABEL_PRINT_SETTINGS_STEPS_VALUE = await SetLabel(Dictionary.LABEL_PRINT_SETTINGS_STEPS);
        }
    }
}
