/*
 * Shows a yes/no popup whose title, message and two button captions come from the constructor, and
 * reports the answer through the shared AppCode.Constants.TCS task source. RESPONSE is a shared
 * guard: the constructor resets it to false, and whichever answers first, either button or the
 * disappearing handler, sets it true and completes TCS, so later paths do nothing. TCS must be
 * assigned before the popup can answer.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionDialog : Rg.Plugins.Popup.Pages.PopupPage
    {
        public QuestionDialog(string strTitle, string strMenssage, string strBntOk, string strBtnCancel)
        {
            InitializeComponent();
            this.lblTitle.Text = strTitle;
            this.fMessage.Text = strMenssage;
            this.fSuccess.Text = strBntOk;
            this.fCancel.Text = strBtnCancel;

            // Reset so a true value left by an earlier dialog does not block this dialog's
            // buttons.
            AppCode.Constants.RESPONSE = false;

            //Eventos del Botón
            fSuccess.Clicked += async (s, e) =>
            {
                
                if(AppCode.Constants.RESPONSE == false)
                {
                    // Set before awaiting PopAsync, so a second tap or the OnDisappearing raised
                    // by the pop finds RESPONSE true and leaves TCS to this handler.
                    AppCode.Constants.RESPONSE = true;
                    await PopupNavigation.Instance.PopAsync(true);
                    AppCode.Constants.TCS.SetResult(true);
                }
            };

            fCancel.Clicked += async (s, e) =>
            {
                if (AppCode.Constants.RESPONSE == false)
                {
                    AppCode.Constants.RESPONSE = true;
                    await PopupNavigation.Instance.PopAsync(true);
                    AppCode.Constants.TCS.SetResult(false);
                }
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs however the popup is dismissed; one closed without a button answers no, so the
            // waiter resumes.
            AppCode.Constants.OPEN_PAGE = false;
            if (AppCode.Constants.RESPONSE == false)
            {
                AppCode.Constants.RESPONSE = true;
                AppCode.Constants.TCS.TrySetResult(false);
            }
        }
    }
}
