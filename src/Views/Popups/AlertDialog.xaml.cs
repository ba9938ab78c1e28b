/*
 * Shows a popup alert whose title, message and confirm-button text come from the constructor, with
 * an icon chosen by type. Closing pops the top popup with animation, and disappearing clears the
 * shared Constants.OPEN_PAGE flag.
 */
using Melretix.AppCode;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertDialog : PopupPage
    {
        public AlertDialog(string strTitle, string strMenssage, string strType, string strBtnOK)
        {
            InitializeComponent();

            fTitle.Text = strTitle;
            fMessage.Text = strMenssage;
            fSuccess.Text = strBtnOK;

            // Only "Ok" and "Info" match, case-sensitively; any other type keeps the XAML image,
            // and a null type throws.
            if (strType.Equals("Ok"))
            {
                imgType.Source = "alertas_exitosa.png";
            }
            else if (strType.Equals("Info"))
            {
                imgType.Source = "alertas_referencia.png";
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAsync(true);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs whenever the page disappears, not only after OnClose.
            Constants.OPEN_PAGE = false;
        }
    }
}
