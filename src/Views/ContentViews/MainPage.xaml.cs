/*
 * Builds a menu page whose labels come from a shared text dictionary and the signed-in login, and
 * whose option taps open pages. Each time the page appears, options other than the first lose the
 * highlight a tap gives them before navigating. The exit button and the hardware back button share
 * one yes/no popup, guarded by the static Constants.OPEN_PAGE flag so repeated presses show no
 * second popup.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        private NavigationService navigationService;
        private DialogService dialogService;
        private ApiService apiService;

        public MainPage()
        {
            InitializeComponent();

            // Binding to itself lets the XAML bind to this page's own properties, such as IsBusy.
            this.BindingContext = this;

            this.IsBusy = false;

            this.navigationService = new NavigationService();
            this.dialogService = new DialogService();
            this.apiService = new ApiService();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so option colors are restored after returning from a page
            // opened by Button_Clicked.
            await InitializeControls();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private async Task InitializeControls()
        {
            this.lblWelcome.Text = Dictionary.LABEL_WELCOME_VALUE;

            this.lblUser.Text = UserConf.Login;

            this.lblTAE.Text = Dictionary.LABEL_TAE_VALUE;
            this.lblServices.Text = Dictionary.LABEL_SERVICES_VALUE;
            this.lblOtherServices.Text = Dictionary.LABEL_OTHER_SERVICES_VALUE;
            this.lblReports.Text = Dictionary.LABEL_REPORTS_VALUE;

            int i = 0;

            foreach (var item in this.gdOptions.Children)
            {
                // The first child of gdOptions keeps its color; with children A, B, C only B and C
                // are reset.
                if (i > 0)
                {
                    item.SetDynamicResource(StackLayout.BackgroundColorProperty, "MainBackgroundColor");
                }

                i++;
            }
        }

        private void btnSalir_Clicked(object sender, EventArgs e)
        {
            // Reuses the back-button confirmation.
            OnBackButtonPressed();
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            var control = (StackLayout)sender;

            // The highlight stays until InitializeControls resets it when this page reappears.
            control.SetDynamicResource(StackLayout.BackgroundColorProperty, "ButtonRegresarBackgroundColor");

            // The target page name comes from the tap gesture's parameter.
            await this.navigationService.Navigate(((TappedEventArgs)e).Parameter.ToString(), null);
        }

        private async void Config_Tapped(object sender, EventArgs e)
        {
            await this.navigationService.Navigate("ProfilePage", null);
        }

        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Set before the popup is awaited, so another press meanwhile skips this
                    // block.
                    Constants.OPEN_PAGE = true;

                    if (await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE))
                    {
                        await this.navigationService.Navigate("", null);
                    }

                    Constants.OPEN_PAGE = false;
                });
            }

            // Returning true stops the default back navigation.
            return true;
        }
    }
}
