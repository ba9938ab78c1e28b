/*
 * Works like the transfers-done report page, but fetches received transfers and titles its result
 * with the received-transfers label. Today and yesterday are formatted into hidden fields on
 * appearing; a segment tap highlights it and either fetches that day at once or opens the date
 * picker, and a picker choice fetches the chosen day. GenerateReport calls the API on a worker
 * thread, then opens ReportResultPage with a pipe-joined string or shows lblNoDatos when nothing
 * came back. Constants.OPEN_PAGE is shared with the other pages and makes taps and the back-button
 * question wait for each other.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfersReceivedPage : ContentPage
    {
        ApiService apiService;
        DialogService dialogService;
        NavigationService navigationService;

        public TransfersReceivedPage()
		{
			InitializeComponent ();
			// The page binds to itself so XAML can read IsBusy, which is set true here and cleared
			// once OnAppearing has finished setting up the controls.
			BindingContext = this;
            IsBusy = true;
            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await InitializeControls();
            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Every time this page leaves the screen, the shared Constants.ACTUAL_PAGE is set to
            // "ReportsPage".
            Constants.ACTUAL_PAGE = "ReportsPage";
        }

        private async Task InitializeControls()
        {
            lblReports.Text = Dictionary.LABEL_REPORTS_VALUE;
            lblTransfers.Text = Dictionary.LABEL_TRANSFER_RECEIVED_VALUE;
            lblToday.Text = Dictionary.LABEL_TODAY_VALUE;
            lblYesterday.Text= Dictionary.LABEL_YESTERDAY_VALUE;
            lblOtherDay.Text= Dictionary.LABEL_OTHER_DAY_VALUE;

            // Sets the hidden today and yesterday display texts that a segment tap later copies
            // into lblDate, and puts the picker on today.
            CargarRepInicial();

            // Each child of gdDates and each of their children must be a StackLayout, or the typed
            // foreach throws; every segment starts with the unselected colour.
            foreach (StackLayout sl in gdDates.Children)
            {
                foreach(StackLayout stSegments in sl.Children)
                {
                    stSegments.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportBackgroundColor");
                }
            }
        }


        /// <summary>
        /// The handler takes plain EventArgs and casts it to TappedEventArgs below; any other
        /// argument type throws inside the try and shows the select-date popup.
        /// </summary>
        private async void btnDate_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                // The flag is set before anything is awaited and released in finally, so a second
                // tap or a back press that comes during a fetch is ignored.
                Constants.OPEN_PAGE = true;
                try
                {
                    // The report area stays hidden until the end; for today and yesterday this is
                    // after GenerateReport returns, which can be after navigating to the result
                    // page.
                    slReporte.IsVisible = false;
                    fReportDate.Text = string.Empty;
                    var tcDate = (StackLayout)sender;
                    foreach (StackLayout sl in gdDates.Children)
                    {
                        foreach (StackLayout stSegments in sl.Children)
                        {
                            stSegments.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportBackgroundColor");
                        }
                    }

                    // After every segment was reset above, only the tapped layout's children get
                    // the selected colour.
                    foreach (StackLayout child in tcDate.Children)
                    {
                        child.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportSelectedBackgroundColor");
                    }

                    // The raw tap parameter is stored in fDateSelect; "hoy" and "ayer" pick today
                    // and yesterday, and anything else opens the picker.
                    fDateSelect.Text = ((TappedEventArgs)e).Parameter.ToString();


                    if (((TappedEventArgs)e).Parameter.ToString().Equals("hoy"))
                    {
                        lblDate.Text = fReportDateToday.Text;
                        // GenerateReport is awaited, so OPEN_PAGE stays set until the fetch
                        // finishes; its errors are handled inside it.
                        await GenerateReport(DateTime.Now.Date);
                    }
                    else if(((TappedEventArgs)e).Parameter.ToString().Equals("ayer"))
                    {
                        lblDate.Text = fReportDateYesterday.Text;
                        await GenerateReport(DateTime.Now.AddDays(-1).Date);
                    }
                    else
                    {
                        // On iOS, Focus is posted to a later main-thread turn and so runs after
                        // this handler has shown slReporte and released OPEN_PAGE; other platforms
                        // focus the picker at once.
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                date.Focus();
                            });
                        }
                        else
                        {
                            date.Focus();
                        }
                    }


                    if(!slReporte.IsVisible)
                    {
                        slReporte.IsVisible = true;
                    }
                }
                catch (Exception ex)
                {
                    // Every exception in the tap path, including a failed cast of sender or of a
                    // child, shows this one select-date error.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        private async void date_DateSelected(object sender, DateChangedEventArgs e)
        {
            try
            {
                // Only a day, month and year different from today's are fetched; picking today in
                // the picker does nothing.
                if (date.Date.Day != DateTime.Now.Day || date.Date.Month != DateTime.Now.Month || date.Date.Year != DateTime.Now.Year)
                {
                    DateTimeFormatInfo currentInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                    // The month becomes the first three characters of the culture's full month
                    // name, upper-cased, such as "MAR" for the English name of the third month.
                    var date3Letters = ((string.Concat(currentInfo.GetMonthName(date.Date.Month).Take(3))).ToString()).ToUpper();
                    // The day gets a leading zero below 10 (7 gives "07", 12 gives "12"), then the
                    // month letters and the full year follow, separated by "/".
                    fReportDate.Text = string.Format("{0}/{1}/{2}",
                    date.Date.Day >= 10 ? string.Format("{0}", date.Date.Day) : string.Format("0{0}", date.Date.Day),
                    date3Letters,
                    date.Date.Year);
                    lblDate.Text = fReportDate.Text;
                    // Unlike the tap path, this handler does not use OPEN_PAGE, so the flag
                    // neither blocks this fetch nor is held during it.
                    await GenerateReport(date.Date);

                    if (!slReporte.IsVisible)
                    {
                        slReporte.IsVisible = true;
                    }

                    
                }
            }
            catch (Exception ex)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Fetches the given day; the display text is not read back, since the first three
        /// letters of a month name cannot always be parsed in the current culture.
        /// </summary>
        private async Task GenerateReport(DateTime dtReportDate)
        {
            IsBusy = true;
            try
            {
                // A default DateTime skips the API call, but finally still clears IsBusy and
                // resets the picker to today.
                if(dtReportDate != default(DateTime))
                {
                    // The synchronous TransfersReceivedReport call runs on a worker thread so the
                    // UI stays free; it receives the same day for both date arguments.
                    var response = await Task.Run<string>(() =>
                    {
                        return apiService.TransfersReceivedReport(dtReportDate, dtReportDate);
                    });
                    // Null, empty or exactly "[]" is treated as no data and shows lblNoDatos;
                    // anything else is passed on as it stands.
                    if (!string.IsNullOrEmpty(response) && !response.Equals("[]"))
                    {
                        lblNoDatos.IsVisible = false;
                        // The parameter string is the received-transfers title, the lblDate text,
                        // a literal 0 and the raw response, joined by "|".
                        string strParameters = Dictionary.LABEL_TRANSFER_RECEIVED_VALUE + "|" + lblDate.Text + "|0|" + response;
                        await navigationService.Navigate("ReportResultPage", strParameters);
                    }
                    else
                    {
                        lblNoDatos.IsVisible = true;
                    }
                }          
            }
            catch (Exception ex)
            {
                // A failure in the API call or in the navigation ends in the same load-grid error
                // popup.
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                IsBusy = false;
                // Moving the picker back to today lets a repeat pick of the same other day fire
                // DateSelected again; this reset also fires date_DateSelected, where the today
                // check stops it.
                date.Date = DateTime.Now;
            }
        }

        /// <summary>
        /// Formats today and yesterday as "dd/MMM/yyyy" using the first three letters (or fewer)
        /// of the culture's month name. Yesterday's month and year come from AddDays(-1), so 1
        /// March gives the last day of February.
        /// </summary>
        private void CargarRepInicial()
        {
            DateTimeFormatInfo currentInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            string dateToday = ((string.Concat(currentInfo.GetMonthName(DateTime.Now.Month).Take(3))).ToString()).ToUpper();
            currentInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            string dateYesterday = ((string.Concat(currentInfo.GetMonthName(DateTime.Now.AddDays(-1).Month).Take(3))).ToString()).ToUpper();
            currentInfo = null;

            fReportDateToday.Text = string.Format("{0}/{1}/{2}",
                                DateTime.Now.Day >= 10 ? string.Format("{0}", DateTime.Now.Day) : string.Format("0{0}", DateTime.Now.Day),
                                dateToday,
                                DateTime.Now.Year);

            fReportDateYesterday.Text = string.Format("{0}/{1}/{2}",
                                DateTime.Now.AddDays(-1).Day >= 10 ? string.Format("{0}", DateTime.Now.AddDays(-1).Day) : string.Format("0{0}", DateTime.Now.AddDays(-1).Day),
                                dateYesterday,
                                DateTime.Now.AddDays(-1).Year);

            // The picker starts on today, so choosing any other day is a change.
            date.Date = DateTime.Now;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true below always consumes the back press; the close question is posted
            // only when OPEN_PAGE is clear.
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;
                    if (await dialogService.ShowQuestionPopup(
                        Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                        Dictionary.LABEL_QUESTION_VALUE,
                        Dictionary.LABEL_BUTTON_YES_VALUE,
                        Dictionary.LABEL_BUTTON_NO_VALUE))
                    {
                        // A yes answer navigates with an empty page name; OPEN_PAGE is released
                        // after the popup closes and any navigation finishes.
                        await navigationService.Navigate(String.Empty, null);
                    }
                    Constants.OPEN_PAGE = false;
                });
            }
            return true;
        }
    }
}
