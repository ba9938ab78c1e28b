/*
 * Shows a transfers report for today, yesterday or a day picked from a date picker, and opens a
 * result page with the server's JSON when there is data. OnAppearing fills the date labels through
 * InitializeControls and CargarRepInicial. A tap on a date segment either calls GenerateReport
 * directly or focuses the picker, whose DateSelected handler then calls GenerateReport. The static
 * Constants.OPEN_PAGE flag is shared with the back-button handler so that only one tap or popup is
 * handled at a time, and IsBusy marks the page as working while a report loads.
 */
using Melretix.AppCode;
using Melretix.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfersPage : ContentPage
    {
        #region Atributos
        /// <summary>
        /// These services are created once in the constructor and shared by every handler on the
        /// page.
        /// </summary>
        private ApiService apiService;
        private DialogService dialogService;
        private NavigationService navigationService;
        #endregion

        #region Constructores
        public TransfersPage()
        {
            InitializeComponent();
            // Binding the page to itself lets markup bindings resolve against the page's own
            // properties, such as IsBusy.
            BindingContext = this;
            // The page stays busy until OnAppearing has finished filling the labels.
            IsBusy = true;
            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }
        #endregion

        #region Eventos
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so the today and yesterday texts are rebuilt from the
            // current clock each time.
            await InitializeControls();
            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Constants.ACTUAL_PAGE = "ReportsPage";
        }

        private async Task InitializeControls()
        {
            lblReports.Text = Dictionary.LABEL_REPORTS_VALUE;
            lblTransfers.Text = Dictionary.LABEL_TRANSFER_VALUE;
            lblToday.Text = Dictionary.LABEL_TODAY_VALUE;
            lblYesterday.Text = Dictionary.LABEL_YESTERDAY_VALUE;
            lblOtherDay.Text = Dictionary.LABEL_OTHER_DAY_VALUE;          

            // This sets fReportDateToday, fReportDateYesterday and the picker before the segments
            // are coloured.
            CargarRepInicial();
            // Each child of gdDates and each of its children must be a StackLayout, or the typed
            // foreach throws InvalidCastException.
            foreach (StackLayout gd in gdDates.Children)
            {
                foreach (StackLayout sl in gd.Children)
                {
                    sl.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportBackgroundColor");
                }
            }
        }

        /// <summary>
        /// The sender is the tapped segment. The tap parameter "hoy" or "ayer" picks a fixed day,
        /// and any other value opens the date picker.
        /// </summary>
        async void btnDate_Clicked(object sender, EventArgs e)
        {
            // While the flag is set, further taps and the back button are ignored.
            if (!Constants.OPEN_PAGE)
            {
                //Indicamos que estamos abriendo una página
                Constants.OPEN_PAGE = true;

                try
                {
                    // The previous report area and custom date text are cleared before the new
                    // selection is shown.
                    slReporte.IsVisible = false;
                    fReportDate.Text = string.Empty;
                    StackLayout sl = (StackLayout)sender;

                    //Quitamos el color de todos los botones
                    foreach (StackLayout gd in gdDates.Children)
                    {
                        foreach (StackLayout segment in gd.Children)
                        {
                            segment.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportBackgroundColor");
                        }
                    }

                    //Mostramos el botón como seleccionado
                    foreach (StackLayout segment in sl.Children)
                    {
                        segment.SetDynamicResource(BackgroundColorProperty, "SegmentStackReportSelectedBackgroundColor");
                    }

                    // A null tap parameter makes ToString throw, which lands in the catch and
                    // shows the date-selection alert.
                    fDateSelect.Text = ((TappedEventArgs)e).Parameter.ToString();
                    if (((TappedEventArgs)e).Parameter.ToString().Equals("hoy"))
                    {
                        lblDate.Text = fReportDateToday.Text;
                        // GenerateReport is awaited, so the finally block clears the flag only
                        // once the server reply has been dealt with.
                        await this.GenerateReport(DateTime.Now.Date);
                    }
                    else if (((TappedEventArgs)e).Parameter.ToString().Equals("ayer"))
                    {
                        lblDate.Text = fReportDateYesterday.Text;
                        await this.GenerateReport(DateTime.Now.AddDays(-1).Date);
                    }
                    else
                    {
                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            // On iOS, focusing is queued on the main thread instead of being
                            // called inline.
                            Device.BeginInvokeOnMainThread(() => { date.Focus(); });

                        }
                        else
                        {
                            // Focusing only opens the picker. The report comes later from
                            // date_DateSelected, after this handler's finally has already cleared
                            // the flag.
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
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        async void date_DateSelected(object sender, DateChangedEventArgs e)
        {
            try
            {
                // Only a day other than today produces a report. Because GenerateReport resets the
                // picker to now, that reset is ignored here, and the "hoy" segment covers today.
                if ((date.Date.Day != DateTime.Now.Day) || (date.Date.Month != DateTime.Now.Month) || (date.Date.Year != DateTime.Now.Year))
                {
                    DateTimeFormatInfo formatMonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                    // The month becomes its first three letters in upper case. For example, in an
                    // English culture, March gives "MAR".
                    string month = string.Concat(formatMonth.GetMonthName(date.Date.Month).Take(3)).ToString().ToUpper();
                    // The day is padded to two digits, so 5 March 2024 becomes "05/MAR/2024".
                    fReportDate.Text = string.Format("{0}/{1}/{2}", (date.Date.Day >= 10 ? string.Format("{0}", date.Date.Day) : string.Format("0{0}", date.Date.Day)), month, date.Date.Year);
                    lblDate.Text = fReportDate.Text;
                    await this.GenerateReport(date.Date);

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

        private async Task GenerateReport(DateTime reportDate)
        {
            // IsBusy is cleared in the finally, even when the call fails.
            IsBusy = true;

            try
            {
                // The date is given, not read back from the day/MMM/year text, whose first three
                // letters of a month name cannot always be parsed in the current culture.
                if (reportDate != default(DateTime))
                {
                    // The report call runs on a worker thread. The same date is passed as both
                    // start and end, so the report covers a single day.
                    string reportJson = await Task.Run(() =>
                    {
                        return apiService.TransfersReport(reportDate, reportDate);
                    });

                    // An empty string and an empty JSON array both count as no data.
                    if (!string.IsNullOrEmpty(reportJson) && !reportJson.Equals("[]"))
                    {
                        lblNoDatos.IsVisible = false;
                        // The result page receives one pipe-separated string: the title, the shown
                        // date text, "0" and then the raw JSON.
                        string strPageParams = Dictionary.LABEL_TRANSFER_VALUE + "|" + lblDate.Text + "|0|" + reportJson;
                        await navigationService.Navigate("ReportResultPage", strPageParams);
                    }
                    else
                    {
                        lblNoDatos.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_TRANSFERS_ERROR_LOAD_GRID_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                IsBusy = false;
                // Resetting the picker to now means that picking a day again, even the same past
                // day, is a change and raises DateSelected.
                date.Date = DateTime.Now;
            }
        }

        private void CargarRepInicial()
        {
            DateTimeFormatInfo formatMonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            string monthToday = string.Concat(formatMonth.GetMonthName(DateTime.Now.Month).Take(3)).ToString().ToUpper();
            // Yesterday's month is looked up on its own, so on 1 April the yesterday label reads
            // "31/MAR/...".
            string monthYesterDay = string.Concat(formatMonth.GetMonthName(DateTime.Now.AddDays(-1).Month).Take(3)).ToString().ToUpper();
            fReportDateToday.Text = string.Format("{0}/{1}/{2}", (DateTime.Now.Day >= 10 ? string.Format("{0}", DateTime.Now.Day) : string.Format("0{0}", DateTime.Now.Day)), monthToday, DateTime.Now.Year);
            fReportDateYesterday.Text = string.Format("{0}/{1}/{2}", (DateTime.Now.AddDays(-1).Day >= 10 ? string.Format("{0}", DateTime.Now.AddDays(-1).Day) : string.Format("0{0}", DateTime.Now.AddDays(-1).Day)), monthYesterDay, DateTime.Now.AddDays(-1).Year);
            // Starting the picker at today keeps its first DateSelected event inside the check in
            // date_DateSelected.
            date.Date = DateTime.Now;
        }

        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                // The popup is awaited inside a queued main-thread action because this override
                // must return its bool synchronously.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    //Indicamos que estamos abriendo una página
                    Constants.OPEN_PAGE = true;

                    //Mostramos el mensaje de cerrar app
                    bool answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);

                    if (answer)
                    {
                        // Only a "yes" answer reaches this navigation, which uses an empty target
                        // and no parameters.
                        await navigationService.Navigate("", null);
                    }

                    // The flag is released whatever the answer, so later taps and back presses
                    // work again.
                    Constants.OPEN_PAGE = false;
                });
            }

            //Si devolvemos true, no pasa nada. Si devolvemos false, cierra la app.
            return true;
        }
        #endregion
    }
}
