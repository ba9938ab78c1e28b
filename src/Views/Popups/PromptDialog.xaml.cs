/*
 * Shows a popup that asks for a value and passes it back through the shared Constants.TCSSTRING
 * task source. The constructor resets Constants.RESPONSE, fills the title, placeholder and
 * message, and picks a numeric keyboard for ServicesPage. The Ok and Cancel handlers each pop the
 * popup and complete TCSSTRING, but only the first press completes it because both check RESPONSE.
 * While the user types, the entry keeps only digits and dots, with at most five integer and two
 * decimal characters.
 */
using Melretix.AppCode;
using Rg.Plugins.Popup.Services;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromptDialog : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Initial Constructor Alert Dialog
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strMenssage"></param>/// 
        public PromptDialog(string strTitle, string strMenssage, string strPage)
        {
            InitializeComponent();
            // Cleared so that the first button press in this dialog can complete TCSSTRING; the Ok
            // and Cancel handlers set it back to true.
            Constants.RESPONSE = false;
            fTitle.Text = strTitle;
            etyAmount.Placeholder = strTitle;
            fMessage.Text = strMenssage;

            // Only the exact string "ServicesPage" switches to a numeric keyboard; any other value
            // keeps the default keyboard.
            if (strPage.Equals("ServicesPage"))
            {
                etyAmount.Keyboard = Xamarin.Forms.Keyboard.Numeric;
            }
        }

        #region (+) Overrides functions
        /// <summary>
        /// View behaviour OnAppearing
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            await InitialiceLabels();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs whenever the popup leaves, including after Ok or Cancel pops it.
            Constants.OPEN_PAGE = false;
        }
        #endregion

        /// <summary>
        ///  Operation to initialize view labels
        /// </summary>
        /// <returns></returns>
        async Task InitialiceLabels()
        {
            btnCancel.Text = Dictionary.LABEL_BUTTON_CANCEL_VALUE;
            btnOk.Text = Dictionary.LABEL_BUTTON_OK_VALUE;
        }

        #region (+) Events

        /// <summary>
        /// Close Dialog with Response Ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOk_Clicked(object sender, EventArgs e)
        {
            // A second tap would call SetResult on a TaskCompletionSource that is already
            // completed, and that call throws.
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                var responsePopup = string.Empty;
                if (!string.IsNullOrEmpty(etyAmount.Text))
                {
                    responsePopup = etyAmount.Text;
                }
                PopupNavigation.Instance.PopAsync();

                // Blank input gives an empty string, the same result as Cancel, so the caller
                // cannot tell the two apart.
                Constants.TCSSTRING.SetResult(responsePopup);
            }
        }

        /// <summary>
        /// Close Dialog with Response Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnCancel_Clicked(object sender, EventArgs e)
        {
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                PopupNavigation.Instance.PopAsync();

                Constants.TCSSTRING.SetResult(string.Empty);
            }
        }

        /// <summary>
        /// Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void etyAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text made only of three or more digits is left as it is; any other text loses every
            // character except digits and dots.
            if (!Regex.IsMatch(etyAmount.Text, @"^\d\d\d+$", RegexOptions.RightToLeft))
            {
                etyAmount.Text = Regex.Replace(etyAmount.Text, "[^0-9.]", string.Empty);
            }

            if (etyAmount.Text.Contains('.'))
            {
                var strValues = etyAmount.Text.Split('.');

                // Each pass cuts only one trailing character, so "123456.789" becomes "12345.78".
                if (strValues[0].Length > 5)
                {
                    strValues[0] = strValues[0].Substring(0, strValues[0].Length - 1);
                }

                if (strValues[1].Length > 2)
                {
                    strValues[1] = strValues[1].Substring(0, strValues[1].Length - 1);
                }

                etyAmount.Text = strValues[0] + "." + strValues[1];
            }
            else
            {
                // Without a dot, "123456" is cut to "12345".
                if (!string.IsNullOrEmpty(etyAmount.Text) && etyAmount.Text.Length > 5)
                {
                    etyAmount.Text = etyAmount.Text.Substring(0, etyAmount.Text.Length - 1);
                }
            }
        }

        /// <summary>
        /// Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void etyAmount_Focused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            // imgType is hidden while the entry has focus and shown again when it loses focus.
            imgType.IsVisible = false;
        }

        /// <summary>
        /// Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void etyAmount_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            imgType.IsVisible = true;
        }
        #endregion
    }
}
