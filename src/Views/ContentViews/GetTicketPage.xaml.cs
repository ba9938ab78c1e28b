/*
 * A page for looking up a ticket. The user picks a product type from a list popup, a date from a
 * hidden picker, and types a folio. Send checks all three fields, then runs one of two ApiService
 * history calls on a background task. It parses the JSON into Constants.TICKETRESPONSE and shows
 * the ticket in a popup. The tap, date-button and send handlers share the static
 * Constants.OPEN_PAGE flag, so a second tap is ignored while one of them is running. Each of them
 * clears the flag in its finally block.
 */
using Melretix.AppCode;
using Melretix.Models;
using static Melretix.Models.UserConf;
using Melretix.Services;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GetTicketPage : ContentPage
    {
        ApiService apiService;
        NavigationService navigationService;
        DialogService dialogService;
        public GetTicketPage()
        {
            InitializeComponent();

            // Bindings in the page's markup resolve against the page's own properties.
            BindingContext = this;

            // The page stays busy until OnAppearing has filled the controls.
            IsBusy = true;
            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The clear icon is set here and removed on disappearing. It is also removed while a
            // send runs and restored in that send's finally block.
            btnClear.Icon = "alertas_borrar.png";
            await InitializeControls();
            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            btnClear.Icon = null;
            // Leaving the page records "MainPage" as the current page. The interpolated string has
            // no holes, so it equals the plain literal.
            Constants.ACTUAL_PAGE = $"MainPage";
        }

        async Task InitializeControls()
        {
            lblTitle.Text = Dictionary.LABEL_GET_TICKET_TILTE_VALUE;
            etyProduct.Placeholder = Dictionary.LABEL_SELECT_VALUE;
            etyDateText.Placeholder = Dictionary.LABEL_DATE_VALUE;
            etyFolio.Placeholder = Dictionary.LABEL_FOLIO_VALUE;
            btnSend.Text = Dictionary.LABEL_BUTTON_SEND_VALUE;

            // The picker is reset to today, so date.Date, which Send passes to the API, matches
            // the text shown.
            date.Date = DateTime.Now;
            string month = string.Empty;
            // The first three letters of the month name (all of it when shorter), upper-cased,
            // give a date such as 05/ENE/2024 under a Spanish culture.
            month = string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month).Take(3)).ToUpper();
            // The day is zero-padded to two digits: day 5 gives "05", and day 23 stays "23".
            etyDateText.Text = $"{(date.Date.Day < 10 ? $"0{date.Date.Day}" : $"{date.Date.Day}")}/{(month)}/{date.Date.Year}";
            // etyDate is the hidden copy that validation reads. etyDateText is only what the user
            // sees.
            etyDate.Text = etyDateText.Text;
        }
        /// <summary>
        /// Empties the product and folio fields, then rebuilds today's date the same way
        /// InitializeControls does. After a clear, the date fields are therefore filled again, not
        /// left empty.
        /// </summary>
        void btnClear_Clicked(object sender, EventArgs e)
        {
            etyProduct.Text = string.Empty;
            etyDateText.Text = string.Empty;
            etyFolio.Text = string.Empty;
            etyProductType.Text = string.Empty;
            etyProductTypeID.Text = string.Empty;
            etyDateText.Text = string.Empty;
            etyDate.Text = string.Empty;
            date.Date = DateTime.Now;
            string month = string.Empty;
            month = string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month).Take(3)).ToUpper();
            etyDateText.Text = $"{(date.Date.Day < 10 ? $"0{date.Date.Day}" : $"{date.Date.Day}")}/{(month)}/{date.Date.Year}";
            etyDate.Text = etyDateText.Text;
        }

        async void stProductType_Tapped(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    // A null result leaves the previous choice in place. Any other result is cast
                    // to ListProducts, so a result of another type throws and reaches the alert
                    // below.
                    var list_value = await dialogService.ShowListViewPopup(string.Empty, "GetTicketPage", string.Empty, false);
                    if (list_value != null)
                    {
                        ListProducts item = (ListProducts)list_value;
                        etyProductType.Text = item.itemText;
                        etyProduct.Text = item.itemText;
                        // The item's value, not its text, goes into etyProductTypeID, which Send
                        // compares with "1" and "2".
                        etyProductTypeID.Text = item.itemValue;
                    }
                }
                catch (Exception)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    // Runs on success, on cancel and on error, so the flag can never stay set.
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        async void btnDate_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    // On iOS the focus call is posted to the main thread; on other platforms it
                    // runs directly. The flag is cleared as soon as Focus returns, not when the
                    // picker closes.
                    if (Device.RuntimePlatform.Equals("iOS"))
                        Device.BeginInvokeOnMainThread(() => { date.Focus(); });
                    else
                        date.Focus();
                }
                catch (System.Exception)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        /// <summary>
        /// Fires when the picker's date changes. The text uses the picked month rather than the
        /// current one, so choosing 14 March gives 14/MAR/2024 under a culture whose March name
        /// starts with "Mar". This handler does not check OPEN_PAGE.
        /// </summary>
        async void date_DateSelected(object sender, DateChangedEventArgs e)
        {
            try
            {
                string month = string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Date.Month).Take(3)).ToUpper();
                etyDateText.Text = $"{(date.Date.Day < 10 ? $"0{date.Date.Day}" : $"{date.Date.Day}")}/{(month)}/{date.Date.Year}";
                etyDate.Text = etyDateText.Text;
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }
        async void btnSend_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    // The checks run in order (product type, then date, then folio), and only the
                    // first empty field gets its alert. The early return still goes through
                    // finally, so the flag, icon and busy state are reset.
                    if (string.IsNullOrEmpty(etyProductTypeID.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_GET_TICKET_ERROR_PRODUCT_TYPE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }
                    else if (string.IsNullOrEmpty(etyDate.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_GET_TICKET_ERROR_DATE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }
                    else if (string.IsNullOrEmpty(etyFolio.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_GET_TICKET_ERROR_FOLIO_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    // While the request runs, the page shows busy and the clear button loses its
                    // icon.
                    btnClear.Icon = null;
                    IsBusy = true;

                    string response = string.Empty;
                    // Only the IDs "1" and "2" send a request. Any other ID leaves response empty,
                    // so no popup or alert appears.
                    if (etyProductTypeID.Text.Equals("1"))
                    {
                        // The date is the picker's, which etyDate.Text always shows. long.Parse
                        // throws on a folio that is blank-padded, too long or non-numeric, and the
                        // outer catch turns that into the send-error alert.
                        response = await Task.Run(() => apiService.GetTaeTicket_History(UserInfo.Client_ID, long.Parse(etyFolio.Text), date.Date, TicketNames.TopUp, 1));
                    }
                    else if (etyProductTypeID.Text.Equals("2"))
                    {
                        // Task.Run keeps the history call off the UI thread, and await resumes on
                        // it before the controls are touched.
                        response = await Task.Run(() => apiService.GetServicesTicket_History(UserInfo.Client_ID, long.Parse(etyFolio.Text), date.Date, TicketNames.SERVICES, 1));
                    }

                    if (!string.IsNullOrEmpty(response))
                    {
                        Constants.TICKETRESPONSE = new TicketResponse();
                        // The parsed result goes into a static field that other code can read. If
                        // the JSON is the literal null, reading Status throws and reaches the
                        // catch.
                        Constants.TICKETRESPONSE = JsonConvert.DeserializeObject<TicketResponse>(response);

                        // When Status is false, the send-error alert is shown.
                        if (Constants.TICKETRESPONSE.Status)
                        {
                            string ticket = Constants.TICKETRESPONSE.TicketLong;
                            // The popup receives the ticket without its last six characters. A
                            // TicketLong shorter than six characters throws here and reaches the
                            // send-error alert.
                            ticket = ticket.Substring(0, ticket.Length - 6);
                            // Busy is cleared before the popup is awaited, so the page is not busy
                            // while the ticket is shown. The finally block clears it again.
                            IsBusy = false;
                            // The last argument is "TAE" for ID "1" and "SERVICES" otherwise,
                            // which here means ID "2".
                            await dialogService.ShowTicketDetailsPopup(ticket, etyFolio.Text, etyProductTypeID.Text.Equals("1") ? "TAE" : "SERVICES");
                        }
                        else
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_GET_TICKET_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        }
                    }
                }
                catch (Exception)
                {
                    // A failure in parsing, the request, the JSON or the substring step all
                    // produce this same alert.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_GET_TICKET_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    // Runs on every path, including the validation returns: it restores the icon,
                    // ends the busy state and frees the flag for the next tap.
                    btnClear.Icon = "alertas_borrar.png";
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }
    }
}
