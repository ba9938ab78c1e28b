/*
 * Lets the user choose a day (today, yesterday, or any other day from a date picker) and fetches
 * the transfers-done report for it. On appearing, the labels are set from Dictionary, hidden
 * fields receive today's and yesterday's display text, and every date segment gets the unselected
 * background. A segment tap marks that segment and either calls GenerateReport at once or focuses
 * the picker, whose DateSelected handler calls GenerateReport later. GenerateReport runs the API
 * call off the UI thread and, when data comes back, navigates to ReportResultPage with a
 * pipe-joined string; otherwise it shows lblNoDatos. The shared Constants.OPEN_PAGE flag makes
 * taps and the back button wait while a tap is being handled.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Melretix.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfersDonePage : ContentPage
    {
        ApiService apiService;
        DialogService dialogService;
        NavigationService navigationService;

        public TransfersDonePage()
        {
            InitializeComponent();
            // The page is its own binding source, so XAML can bind IsBusy, which is true until
            // OnAppearing has finished setting up the controls.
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
            // Each time this page leaves the screen, the shared Constants.ACTUAL_PAGE is set to
            // "ReportsPage".
            Constants.ACTUAL_PAGE = "ReportsPage";
        }

        private async Task InitializeControls()
        {
            lblReports.Text = Dictionary.LABEL_REPORTS_VALUE;
            lblTransfers.Text = Dictionary.LABEL_TRANSFER_DONE_VALUE;
            lblToday.Text = Dictionary.LABEL_TODAY_VALUE;
            lblYesterday.Text = Dictionary.LABEL_YESTERDAY_VALUE;
            lblOtherDay.Text = Dictionary.LABEL_OTHER_DAY_VALUE;

            // This fills the hidden today and yesterday texts that a segment tap copies into
            // lblDate, and puts the picker back on today.
            CargarRepInicial();

            // The foreach casts each child of gdDates, and each of their children, to StackLayout,
            // so any other view type there throws; the inner layouts all get the unselected
            // colour.
            foreach (StackLayout sl in gdDates.Children)
            {
                foreach (StackLayout stSegments in sl.Children)
                {
                    stSegments.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportBackgroundColor");
                }
            }
        }

        private async void btnDate_Clicked(object sender, TappedEventArgs e)
        {
            // The flag is set before the first await and cleared in finally, so a second tap or a
            // back press that comes while a fetch is running is ignored.
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    // The report area is hidden while the choice changes; for today and yesterday
                    // it is shown again only after GenerateReport returns, which can be after
                    // navigating to the result page.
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

                    // All segments were reset above, so only the tapped segment's children are
                    // left with the selected colour.
                    foreach (StackLayout child in tcDate.Children)
                    {
                        child.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportSelectedBackgroundColor");
                    }

                    // The tap parameter is kept in fDateSelect; "hoy" and "ayer" pick today and
                    // yesterday, and any other value falls through to the picker branch.
                    fDateSelect.Text = e.Parameter.ToString();


                    if (e.Parameter.ToString().Equals("hoy"))
                    {
                        lblDate.Text = fReportDateToday.Text;
                        // GenerateReport is awaited, so the finally below clears OPEN_PAGE only
                        // once the fetch ends; its errors are caught inside it, not here.
                        await GenerateReport(DateTime.Now.Date);
                    }
                    else if (e.Parameter.ToString().Equals("ayer"))
                    {
                        lblDate.Text = fReportDateYesterday.Text;
                        await GenerateReport(DateTime.Now.AddDays(-1).Date);
                    }
                    else
                    {
                        // On iOS the focus is posted to a later main-thread turn, so it runs after
                        // this handler has shown slReporte and cleared OPEN_PAGE; on other
                        // platforms the picker is focused at once.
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


                    if (!slReporte.IsVisible)
                    {
                        slReporte.IsVisible = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the tap path ends in the same select-date error popup, for
                    // example a sender or child that is not a StackLayout.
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
                // Only a day other than today is fetched, comparing day, month and year so the
                // time of day is ignored; choosing today in the picker does nothing.
                if (date.Date.Day != DateTime.Now.Day || date.Date.Month != DateTime.Now.Month || date.Date.Year != DateTime.Now.Year)
                {
                    DateTimeFormatInfo currentInfo = CultureInfo.CurrentCulture.DateTimeFormat;
                    // The month is the culture's full month name cut to its first three characters
                    // and upper-cased; for the English name of the third month this gives "MAR".
                    var date3Letters = ((string.Concat(currentInfo.GetMonthName(date.Date.Month).Take(3))).ToString()).ToUpper();
                    // The day is zero-padded by hand, so 7 becomes "07" and 12 stays "12", and the
                    // year is written with all its digits.
                    fReportDate.Text = string.Format("{0}/{1}/{2}",
                    date.Date.Day >= 10 ? string.Format("{0}", date.Date.Day) : string.Format("0{0}", date.Date.Day),
                    date3Letters,
                    date.Date.Year);
                    lblDate.Text = fReportDate.Text;
                    // This path does not touch OPEN_PAGE, so a fetch started from the picker
                    // neither waits for that flag nor blocks taps.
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
                // With a default DateTime the fetch is skipped, but finally still clears IsBusy
                // and resets the picker.
                if (dtReportDate != default(DateTime))
                {
                    // TransfersDoneReport returns a string synchronously, so Task.Run keeps it off
                    // the UI thread; the same day is passed as both date arguments.
                    var response = await Task.Run<string>(() =>
                    {
                        return apiService.TransfersDoneReport(dtReportDate, dtReportDate);
                    });
                    // A null or empty response, or exactly "[]", counts as no data; any other text
                    // is forwarded as it stands.
                    if (!string.IsNullOrEmpty(response) && !response.Equals("[]"))
                    {
                        lblNoDatos.IsVisible = false;
                        // The result page gets one string: the report title, the lblDate text, a
                        // literal 0 and the raw response, joined by "|".
                        string strParameters = Dictionary.LABEL_TRANSFER_DONE_VALUE + "|" + lblDate.Text + "|0|" + response;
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
                // A failure in either the API call or the navigation shows the same load-grid
                // error popup.
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                IsBusy = false;
                // Putting the picker back on today means a later pick of the same other day is
                // still a change, so it fires DateSelected; this reset fires date_DateSelected
                // too, and its today check makes that a no-op.
                date.Date = DateTime.Now;
            }
        }

        /// <summary>
        /// Fills the hidden fields with today and yesterday as "dd/MMM/yyyy", with the month cut to
        /// three letters (or fewer) of the current culture's name. Yesterday takes its month and year from
        /// AddDays(-1), so 1 January gives "31/DEC/" with the previous year.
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

            // The picker starts on today, so the first pick of any other day counts as a change.
            date.Date = DateTime.Now;
        }

        protected override bool OnBackButtonPressed()
        {
            // The back press is always consumed by returning true; the close question is posted
            // only when no other handler holds OPEN_PAGE.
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
                        // A yes answer navigates with an empty page name; after the popup closes
                        // and any navigation finishes, the flag is released.
                        await navigationService.Navigate(String.Empty, null);
                    }
                    Constants.OPEN_PAGE = false;
                });
            }
            return true;
        }
    }
}
