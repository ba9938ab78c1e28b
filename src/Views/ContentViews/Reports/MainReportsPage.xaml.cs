/*
 * Shows the reports menu: on appearing it sets two labels from Dictionary and paints both option
 * grids with the LoginLayoutColor resource, and each button navigates by name to the done or
 * received transfers page. Constants.OPEN_PAGE is a shared static flag: while it is set the back
 * button does nothing, and this page sets it while its close question is open.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Melretix.ViewModels;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainReportsPage : ContentPage
    {
        ApiService apiService;
        DialogService dialogService;
        NavigationService navigationService;

        public MainReportsPage()
		{
			InitializeComponent ();
			// Binding to the page itself lets the XAML read page properties such as IsBusy, which
			// stays true from here until OnAppearing has filled the controls.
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
            // "HomePage".
            Constants.ACTUAL_PAGE = "HomePage";
        }

        private async Task InitializeControls()
        {
            lblReports.Text = Dictionary.LABEL_REPORTS_VALUE;
            lblTransfersDone.Text = Dictionary.LABEL_TRANS_DONE_VALUE;
            lblTransfersReception.Text = Dictionary.LABEL_TRANS_RECEPTION_VALUE;
            lblTransfersDone.Margin = new Thickness(0);
            lblTransfersReception.Margin = new Thickness(0);
            // The resource is looked up by key and cast, so a missing key throws and a value that
            // is not a Color fails the cast.
            gdTransfersDone.BackgroundColor = (Color)Application.Current.Resources["LoginLayoutColor"];
            gdTransfersReception.BackgroundColor = (Color)Application.Current.Resources["LoginLayoutColor"];
        }

        private async void btnTransfersDone_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("TransfersDonePage", null);
        }

        private async void btnTransfersReception_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("TransfersReceivedPage", null);
        }

        protected override bool OnBackButtonPressed()
        {
            // The method always returns true, so the hardware back press is consumed; the question
            // is posted only when OPEN_PAGE is clear, so presses while it is open are ignored.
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
                        // and any navigation finishes, OPEN_PAGE is cleared.
                        await navigationService.Navigate(String.Empty, null);
                    }
                    Constants.OPEN_PAGE = false;
                });
            }
            return true;
        }
    }
}
