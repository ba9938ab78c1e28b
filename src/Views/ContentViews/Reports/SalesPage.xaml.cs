/*
 * Sales report page: two date pickers feed text fields that show each date as a zero-padded day, a
 * short upper-case month name and the year. The Generate button checks that the range is in order,
 * requests the report for that range off the UI thread, and either passes the result to the report
 * result page or shows a no-data label. IsBusy is set in the constructor and cleared once
 * OnAppearing has filled the controls. The back button asks whether to close the app, using the
 * shared Constants.OPEN_PAGE flag so that only one question popup is open at a time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalesPage : ContentPage
    {
        ApiService apiService;
        DialogService dialogService;
        NavigationService navigationService;

        public SalesPage()
        {
            InitializeComponent();

            // With the page as its own binding context, bindings in the markup resolve against
            // page properties such as IsBusy, which stays true until OnAppearing finishes.
            this.BindingContext = this;
            this.IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }

        protected async override void OnAppearing()
        {

            base.OnAppearing();
            // This runs on every appearance, so coming back to the page resets both pickers and
            // both fields to today.
            await InitializeControls();

            this.IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Records "ReportsPage" in shared state when this page is left.
            Constants.ACTUAL_PAGE = "ReportsPage";
        }

        async Task InitializeControls()
        {
            lblReport.Text = Dictionary.LABEL_REPORTS_VALUE;
            lblSales.Text = Dictionary.LABEL_SALES_VALUE;
            lblStartDate.Text = Dictionary.LABEL_START_DATE_VALUE;

            fReportDateStart.Placeholder = Dictionary.LABEL_SELECT_VALUE;

            lblEndDate.Text = Dictionary.LABEL_END_DATE_VALUE;
            fReportDateEnd.Placeholder = Dictionary.LABEL_SELECT_VALUE;

            btnGenerar.Text = Dictionary.LABEL_BUTTON_GENERATE_VALUE;
            

            // Takes the first three letters of the localized month name, e.g. "ENE" for January in
            // Spanish, or the whole name when it is shorter, as in Japanese.
            var sMonth = $"{ string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month).Take(3))}".ToUpper();

            // The day is padded to two digits but the year is not, so day 5 gives "05" and day 12
            // stays "12". Both fields start with the same text, which is never empty.
            fReportDateStart.Text = fReportDateEnd.Text = $"{((DateTime.Now.Day < 10) ? $"0{DateTime.Now.Day}" : $"{ DateTime.Now.Day }")}/{ sMonth }/{ DateTime.Now.Year }";
            // The pickers are set to today as well, so they match the fields; Generate reads its
            // dates from the pickers, not the text.
            dateStart.Date = DateTime.Now;
            dateEnd.Date = DateTime.Now;

            lblDate.Text = fReportDateStart.Text + " - " + fReportDateEnd.Text;
        }

        /// <summary>
        /// Rebuilds the start field from the picker in the same format InitializeControls uses; any
        /// exception shows the date-selection error popup instead.
        /// </summary>
        async void dateStart_DateSelected(object sender, DateChangedEventArgs e)
        {
            try

            {
                var sMonth = $"{ string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dateStart.Date.Month).Take(3))}".ToUpper();

                fReportDateStart.Text = $"{((dateStart.Date.Day < 10) ? $"0{ dateStart.Date.Day }" : $"{ dateStart.Date.Day}")}/{ sMonth }/{ dateStart.Date.Year }";
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }

        }

        /// <summary>
        /// Mirror of dateStart_DateSelected for the end picker and field.
        /// </summary>
        async void dateEnd_DateSelected(object sender, DateChangedEventArgs e)
        {
            try

            {
                var sMonth = $"{ string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dateEnd.Date.Month).Take(3))}".ToUpper();

                fReportDateEnd.Text = $"{((dateEnd.Date.Day < 10) ? $"0{ dateEnd.Date.Day }" : $"{ dateEnd.Date.Day}")}/{ sMonth }/{ dateEnd.Date.Year }";
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        async void btnGenerar_Clicked(object sender, EventArgs e)
        {

            // Busy stays on for the whole request and is cleared in finally, even after an alert
            // or an exception.
            IsBusy = true;
            try
            {
                // Only both fields empty is rejected here.
                if (string.IsNullOrEmpty(fReportDateStart.Text) && string.IsNullOrEmpty(fReportDateEnd.Text))
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_DATES_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                else
                {
                    // The dates are the pickers' own, which the fields show: the fields' first
                    // three letters of a month name cannot always be read back, e.g. "JUI" for
                    // both June and July in French.
                    DateTime dtReportDateStart = dateStart.Date;
                    DateTime dtReportDateEnd = dateEnd.Date;

                    // Equal dates pass, so a single-day range is allowed; only an end before the
                    // start is rejected.
                    if (dtReportDateEnd < dtReportDateStart)
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_END_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");

                    }
                    else
                    {
                        lblDate.Text = fReportDateStart.Text + " - " + fReportDateEnd.Text;

                        // Once shown, the report panel stays visible for later runs.
                        if (!slReporte.IsVisible)
                        {
                            slReporte.IsVisible = true;
                        }

                        // A default date sends no request and leaves the no-data image unchanged.
                        if (dtReportDateStart != default(DateTime) && dtReportDateEnd != default(DateTime))
                        {
                            // Task.Run keeps the API call off the UI thread; an exception from it
                            // reaches the catch below and shows the sales error popup.
                            var data = await Task.Run(() => apiService.SalesReport(dtReportDateStart, dtReportDateEnd));

                            // A null or empty response shows the no-data label and stays on this
                            // page instead of navigating.
                            if (!string.IsNullOrEmpty(data))

                            {
                                lblNoDatos.IsVisible = false;

                                // The result page receives one pipe-separated string: title, date
                                // range, a literal 0, then the raw response, which goes last so a
                                // "|" inside it stays in it.
                                var request = Dictionary.LABEL_SALES_VALUE + "|" + lblDate.Text + "|0|" + data;
                                await navigationService.Navigate("ReportResultPage", request);
                            }
                            else
                                lblNoDatos.IsVisible = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SALES_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                IsBusy = false;
            }

        }
        private void Dates_Tapped(object sender, EventArgs e)
        {
            // A tap whose parameter is "start" opens the start picker; any other parameter opens
            // the end picker.
            if (((TappedEventArgs)e).Parameter.Equals("start"))
            {
                // On iOS the focus call is queued on the main thread rather than run inline.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    Device.BeginInvokeOnMainThread(() => { dateStart.Focus(); });
                }
                else
                    dateStart.Focus();
            }
            else
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    Device.BeginInvokeOnMainThread(() => { dateEnd.Focus(); });
                }
                else
                    dateEnd.Focus();
            }
        }

        /// <summary>
        /// Always returns true, so the default back handling never runs; whatever happens next is
        /// up to the popup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>

                {
                    // The flag is set before the popup opens and cleared after it closes, so
                    // further back presses while it is open do nothing.
                    Constants.OPEN_PAGE = true;
                    var answer = await dialogService.ShowQuestionPopup(
                                                      strMessage: Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                                                      strTitle: Dictionary.LABEL_QUESTION_VALUE,
                                                      strBtnOk: Dictionary.LABEL_BUTTON_YES_VALUE,
                                                      strBtnCancel: Dictionary.LABEL_BUTTON_NO_VALUE);

                    // Navigation happens only on a yes answer; a no leaves the page as it was.
                    if (answer)
                        await navigationService.Navigate("", null);

                    Constants.OPEN_PAGE = false;
                });
            }

            return true;
        }
    }
}
