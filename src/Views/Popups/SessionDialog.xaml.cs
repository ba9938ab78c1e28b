/*
 * A popup that a caller awaits via the shared Constants.TCS: the first fSuccess tap closes it and
 * completes TCS with true, and closing it by any route clears Constants.OPEN_PAGE.
 */
using Melretix.AppCode;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionDialog : PopupPage
    {
        public SessionDialog()
        {
            InitializeComponent();

            // Resetting the shared flag lets this dialog's button respond once.
            Constants.RESPONSE = false;

            fSuccess.Clicked += async (s, e) =>
            {
                // Later taps skip, so TCS is completed only once.
                if (!Constants.RESPONSE)
                {
                    Constants.RESPONSE = true;
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
                    Constants.TCS.SetResult(true);
                }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs on every close, including ones without a tap.
            Constants.OPEN_PAGE = false;
        }
    }
}
