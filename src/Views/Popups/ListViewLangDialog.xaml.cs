/*
 * Shows the user's languages in a popup list and delivers the choice through the shared
 * Constants.TCSJSONLISTVIEW, setting the tapped LanguageValue or null on cancel. A shared
 * Constants.RESPONSE flag, reset on construction, lets only the first tap or cancel deliver a
 * result.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewLangDialog
    {
        private ApiService apiService;

        public ListViewLangDialog(string strLanguageID)
        {
            InitializeComponent();

            apiService = new ApiService();

            // Reset so this popup's first tap or cancel can deliver a result.
            Constants.RESPONSE = false;

            listView.ItemsSource = UserConf.Langs;
            listView.ItemTapped += async (s, e) =>
            {
                // Taps after the first are ignored, so the result is set once.
                if (e.Item != null && !Constants.RESPONSE)
                {
                    Constants.RESPONSE = true;

                    // An item that is not a LanguageValue becomes null here, which the caller sees
                    // the same as a cancel.
                    LanguageValue items = e.Item as LanguageValue;
                    // The popup is closed before the result reaches the waiting caller.
                    await PopupNavigation.Instance.PopAsync(true);
                    Constants.TCSJSONLISTVIEW.SetResult(items);
                }
            };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await InitialiceLabels();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Closing the popup clears the shared open-page flag.
            Constants.OPEN_PAGE = false;
        }
        private async Task InitialiceLabels()
        {
            fTitle.Text = Dictionary.LABEL_SELECT_VALUE;
            fCancel.Text = Dictionary.LABEL_BUTTON_CANCEL_VALUE;
        }

        private void fCancel_Clicked(object sender, EventArgs e)
        {
            // Same once-only guard as the item tap.
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                PopupNavigation.Instance.PopAsync(true);
                Constants.TCSJSONLISTVIEW.SetResult(null);
            }
        }
    }
}
