/*
 * Popup whose close handler dismisses it once and signals true through shared Constants state.
 */
using Melretix.AppCode;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloseAppDialog : PopupPage
    {
        public CloseAppDialog()
        {
            InitializeComponent();
            // Lets the first close tap pass the guard in OnClose.
            Constants.RESPONSE = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared whenever the popup leaves the screen, including when OnClose pops it.
            Constants.OPEN_PAGE = false;
        }

        async void OnClose(object sender, EventArgs e)
        {
            if (!Constants.RESPONSE)
            {
                // Set before awaiting so repeated taps during the pop skip a second PopAsync and
                // SetResult.
                Constants.RESPONSE = true;
                await PopupNavigation.Instance.PopAsync(true);
                Constants.TCS.SetResult(true);
            }
        }
    }
}
