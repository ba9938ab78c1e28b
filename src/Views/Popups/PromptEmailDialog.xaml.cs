/*
 * A popup that asks for an email address or, when its title is "WhatsApp", a number, and hands the
 * entered text back through the shared Constants.TCSSTRING. The title picks the icon and keyboard
 * here, and it also decides how typed text is filtered and how OK validates. Constants.RESPONSE
 * ensures only one answer is delivered per dialog. It is cleared on construction and set when a
 * button starts answering. It is cleared again when input is rejected, so the user can retry.
 */
namespace Melretix.Views.Popups
{
    using Melretix.AppCode;
    using Melretix.Models;
    using Rg.Plugins.Popup.Pages;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Text.RegularExpressions;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromptEmailDialog : PopupPage
    {
        public PromptEmailDialog(string strTitle , string strMenssage)
        {
            InitializeComponent();
            // Clear the shared answer flag so this new dialog's buttons can answer.
            Constants.RESPONSE = false;
            fTitle.Text = strTitle;
            fMessage.Text = strMenssage;

            // The title string doubles as the mode switch; "WhatsApp" selects number mode here and
            // in the text and OK handlers.
            if (strTitle.Equals("WhatsApp"))
            {
                imgType.Source = "alertas_whatsapp.png";
                etyEmail.Keyboard = Keyboard.Numeric;
            }
            else
            {
                imgType.Source = "alertas_email.png";
                etyEmail.Keyboard = Keyboard.Email;
            }
        }

        #region Overrride methods
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The error label's text is set here, but the label only shows after OK rejects an
            // address.
            lblEmail.Text = Dictionary.LABEL_ERROR_EMAIL_INVALID_VALUE;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clears the shared open-page flag whichever way the popup was closed.
            Constants.OPEN_PAGE = false;
        }
        #endregion

        #region Events
        private void etyEmail_Focused(object sender, FocusEventArgs e)
        {

            imgType.IsVisible = false;
        }

        private void etyEmail_Unfocused(object sender, FocusEventArgs e)
        {
            imgType.IsVisible = true;
        }

        private void etyEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (fTitle.Text.Equals("WhatsApp"))
            {
                // In WhatsApp mode, text failing the configured pattern loses every non-digit,
                // e.g. "55-12 3" becomes "55123"; assigning Text raises this handler again with
                // the stripped text.
                if (!Regex.IsMatch(etyEmail.Text, @UserConf.Regex_Only_Numbers.Applicative_Value, RegexOptions.IgnoreCase))
                {
                    etyEmail.Text = Regex.Replace(etyEmail.Text, "[^0-9]", string.Empty);
                }
            }
            
        }

        private void btnCancel_Clicked(object sender, EventArgs e)
        {
            // Taps arriving after an answer do nothing, so SetResult runs at most once per dialog.
            if (!Constants.RESPONSE)
            {
               
                Constants.RESPONSE = true;
                PopupNavigation.Instance.PopAsync(true);
                // Cancel answers with an empty string; OK never answers with empty text.
                Constants.TCSSTRING.SetResult(string.Empty);
            }
        }

        private void btnOk_Clicked(object sender, EventArgs e)
        {
            if (!Constants.RESPONSE)
            {
                Constants.RESPONSE = true;
                lblEmail.IsVisible = false;

                if (!fTitle.Text.Equals("WhatsApp"))
                {
                    string response = string.Empty;
                    if (!string.IsNullOrEmpty(etyEmail.Text))
                    {
                        string emailPattern = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";

                        if (Regex.IsMatch(etyEmail.Text, emailPattern))
                        {
                            response = etyEmail.Text;
                            PopupNavigation.Instance.PopAsync(true);
                            Constants.TCSSTRING.SetResult(response);
                        }
                        else
                        {
                            // Show the error and reopen the flag so the user can correct the text
                            // and press OK again.
                            lblEmail.IsVisible = true;
                            Constants.RESPONSE = false;
                        }
                    }
                    else
                    {
                        // Empty input keeps the dialog open without showing an error.
                        Constants.RESPONSE = false;
                    }
                }
                else
                {
                    // Number mode accepts any non-empty text, relying on the filtering done while
                    // typing.
                    string response = string.Empty;
                    if (!string.IsNullOrEmpty(etyEmail.Text))
                    {
                        response = etyEmail.Text;
                        PopupNavigation.Instance.PopAsync(true);
                        Constants.TCSSTRING.SetResult(response);
                    }
                    else
                    {
                        Constants.RESPONSE = false;
                    }
                }
                
                
            }
        }
        #endregion
    }
}
