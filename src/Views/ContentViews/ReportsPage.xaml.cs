/*
 * Shows a menu of report buttons whose texts come from the shared text dictionary, and sends each
 * tap to the navigation service as a page-name string. Texts are set each time the page appears,
 * and IsBusy stays true until that is done. The back button never pops the page itself. It opens a
 * yes/no popup instead, and the shared OPEN_PAGE flag keeps a second popup from opening.
 */
namespace Melretix.Views.ContentViews {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportsPage : ContentPage {

        private Services.NavigationService navigationService;
        private Services.ApiService apiService;
        private Services.DialogService dialogService;
        
        public ReportsPage() {
            this.InitializeComponent();
            // Binding to itself lets the XAML bind to page properties such as IsBusy.
            this.BindingContext = this;
            IsBusy = true;
            apiService = new Services.ApiService();
            dialogService = new Services.DialogService();
            navigationService = new Services.NavigationService();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so returning to the page sets the texts again.
            await InitializeControls();

            this.IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Whatever page follows, the shared page marker is reset to MainPage when this page
            // leaves view.
            AppCode.Constants.ACTUAL_PAGE = "MainPage";
        }

        private async System.Threading.Tasks.Task InitializeControls() {
            lblReports.Text = AppCode.Dictionary.LABEL_REPORTS_VALUE;
            btnBalance.Text = AppCode.Dictionary.LABEL_CURRENT_BALANCE_VALUE;
            btnSales.Text = AppCode.Dictionary.LABEL_SALES_VALUE;
            btnTransactions.Text = AppCode.Dictionary.LABEL_TRANSACTIONS_VALUE;
            btnTransfers.Text = AppCode.Dictionary.LABEL_TRANSFER_VALUE;
            btnTransfersReceived.Text = AppCode.Dictionary.LABEL_TRANSFER_RECEIVED_VALUE;
        }
        private async void btnInicio_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("MainPage", null);
        }

        private async void btnBalance_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("BalancePage", null);
        }

        private async void btnTransactions_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("TransactionsPage", null);
        }

        private async void btnTransfers_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("TransfersPage", null);
        }

        private async void btnTransfersReceived_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("TransfersReceivedPage", null);
        }

        private async void btnSales_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("SalesPage", null);
        }

        /// <summary>
        /// Returning true on every press keeps the platform from handling back, so only the popup's
        /// answer acts.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (AppCode.Constants.OPEN_PAGE == false)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The flag is set before the await and cleared after it, whatever the answer,
                    // so presses made while the popup is open are ignored.
                    AppCode.Constants.OPEN_PAGE = true;
                    bool response = await dialogService.ShowQuestionPopup(AppCode.Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, AppCode.Dictionary.LABEL_QUESTION_VALUE, AppCode.Dictionary.LABEL_BUTTON_YES_VALUE, AppCode.Dictionary.LABEL_BUTTON_NO_VALUE);

                    if (response)
                    {
                        // A yes answer calls Navigate with an empty page name. A no answer leaves
                        // the page open.
                        await navigationService.Navigate("", null);
                    }

                    AppCode.Constants.OPEN_PAGE = false;
                });
            }

            return true;
        }
    }
}
