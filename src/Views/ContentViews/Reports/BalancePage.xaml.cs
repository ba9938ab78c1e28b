/*
 * Shows a current-balance report. Each time the page appears, it sets label and column header
 * texts, then fetches the balance from the API service off the UI thread, parses the JSON as a
 * list of records and turns each record's amounts into title/value rows for the grid. IsBusy is
 * set by the constructor and by the reload button, and only the finally block of GetData clears
 * it, so every fetch ends the busy state whether it succeeds or fails. The back button asks a
 * yes/no question instead of going back, and a shared flag keeps a second question from opening
 * while one is showing.
 */
namespace Melretix.Views.ContentViews.Reports
{
    using Melretix.AppCode;
    using Melretix.Models;
    using Melretix.Services;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Telerik.XamarinForms.DataGrid;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BalancePage : ContentPage
    {
        #region attributes
        ApiService apiService;
        DialogService dialogService;
        NavigationService navigationService;
        /// <summary>
        /// Holds the rows built by GetData; it is cleared at the start of each fetch, so a reload
        /// replaces the old rows rather than adding to them.
        /// </summary>
        List<Balance> opciones = new List<Balance>();
        #endregion attributes

        #region constructor
        public BalancePage()
        {
            InitializeComponent();

            // Bindings in the XAML resolve against the page's own properties, such as IsBusy.
            this.BindingContext = this;

            // Marks the first load as busy before it starts; GetData's finally clears it.
            this.IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }
        #endregion constructor

        #region lifecycle
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Labels and headers are set before the fetch starts. GetData is async void and is not
            // awaited, so OnAppearing returns while the request is still running.
            await InitializeControls();
            this.GetData();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Leaving the page records the reports page in a shared setting that other code can
            // read.
            Constants.ACTUAL_PAGE = "ReportsPage";
        }

        #endregion lifecycle

        #region methods
        async Task InitializeControls()
        {
            this.lblReport.Text = Dictionary.LABEL_REPORTS_VALUE;
            this.lblBalanceTitle.Text = Dictionary.LABEL_CURRENT_BALANCE_VALUE;
            this.lblClient.Text = Dictionary.LABEL_ALIAS_CLIENT_VALUE;
            this.lblDate.Text = Dictionary.LABEL_CUTOFF_DATE_VALUE;

            // Columns are found by the Name set in the XAML, which the renaming below leaves as
            // it is, so they are found again each time the page appears.
            Telerik.XamarinForms.DataGrid.DataGridTextColumn titleColumn = this.DataGrid.Columns.Where(x => x.Name.Equals("Title")).FirstOrDefault() as DataGridTextColumn;
            // The XAML must contain text columns named Title and Value. If either is missing, the
            // cast gives null and the header assignment below throws.
            Telerik.XamarinForms.DataGrid.DataGridTextColumn valueColumn = this.DataGrid.Columns.Where(x => x.Name.Equals("Value")).FirstOrDefault() as DataGridTextColumn;

            titleColumn.HeaderText = Dictionary.LABEL_DESCRIPTION_VALUE;
            valueColumn.HeaderText = Dictionary.LABEL_VALUE_VALUE;
        }

        private void btnReload_Clicked(object sender, EventArgs e)
        {
            // A reload shows the busy state again until GetData finishes.
            this.IsBusy = true;
            this.GetData();
        }

        private async void GetData()
        {
            try
            {
                // The data panel is hidden while the fetch runs and shown again only after rows
                // are built, so it stays hidden after a failure.
                slData.IsVisible = false;
                opciones.Clear();
                // Task.Run keeps the network call off the UI thread; the UI updates after the
                // await run back on the page's context.
                string result = await Task.Run(() => this.apiService.GetCurrentBalance());
                var jsonList = JsonConvert.DeserializeObject<List<CurrentBalance>>(result);

                // Each record adds seven rows, so two records give fourteen rows, and the labels
                // show the last record's values. An empty list leaves the labels unchanged and
                // shows an empty grid.
                foreach (var item in jsonList)
                {
                    this.fClient.Text = item.Client_Alias;
                    this.fDate.Text = item.Balance_Date;
                    // Amounts are parsed and formatted as currency with the shared culture. A
                    // value that cannot be converted throws, and the catch below handles it.
                    this.lblBalance.Text = Convert.ToDecimal(item.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);

                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_BALANCE_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_NOMINAL_SALE_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Nominal_Sale, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_TRANSFERS_OUT_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Transfer_Out, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_TRANSFERS_IN_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Transfer_In, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_DISCOUNT_SALE_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Discount_Sale, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_CHILD_EARNINGS_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Child_Earnings, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                    opciones.Add(new Balance()
                    {
                        Title = Dictionary.LABEL_ACUMULATED_CHILD_EARNINGS_VALUE,
                        Value = Convert.ToDecimal(item.Balance_Acumulated_Child_Earnings, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                    });
                }

                // A new list each time, so the grid is told of the change and shows the new rows.
                this.DataGrid.ItemsSource = new List<Balance>(opciones);
                this.slData.IsVisible = true;
            }
            catch (Exception ex)
            {
                // Any failure, whether in the request, the JSON or the conversion, ends here with
                // a generic alert.
                await this.dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_BALANCE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            finally
            {
                // Runs on both paths, so the busy indicator never stays on.
                this.IsBusy = false;
            }
        }

        #endregion methods

        #region events

        protected override bool OnBackButtonPressed()
        {
            // While a question is already open, a further back press only returns true and does
            // nothing else.
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;

                    bool answer = await this.dialogService.ShowQuestionPopup(
                                  Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                                  Dictionary.LABEL_QUESTION_VALUE,
                                  Dictionary.LABEL_BUTTON_YES_VALUE,
                                  Dictionary.LABEL_BUTTON_NO_VALUE);

                    if (answer)
                    {
                        await this.navigationService.Navigate("", null);
                    }

                    // The flag is reset after either answer, so a later back press can ask again.
                    Constants.OPEN_PAGE = false;
                });
            }

            // Returning true consumes the press, so the default back navigation never happens
            // here.
            return true;
        }
        #endregion events
    }
}
