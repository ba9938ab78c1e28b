/*
 * Shows modal popups through Rg.Plugins.Popup and, for those that ask something, hands the caller
 * the answer. Each method builds its page, turns off closing on a background tap, and pushes it
 * onto PopupNavigation. Answers travel through three static TaskCompletionSource fields on
 * Constants: TCS for yes/no, TCSJSONLISTVIEW for list picks and TCSSTRING for text, each replaced
 * just before the push and awaited after it, so the shown page has to complete it or the call
 * never returns. If the push throws InvalidOperationException, all popups are popped, OPEN_PAGE is
 * cleared and the method returns its empty result.
 */
using System;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Views.Popups;
using Rg.Plugins.Popup.Services;

namespace Melretix.Services
{
    public class DialogService
    {

        /// <summary>
        /// Shows a one-button alert labelled OK; strType defaults to "Error" and is passed to the
        /// dialog unchanged. Returns once the page is pushed, without waiting for it to close.
        /// </summary>
        public async Task ShowAlertPopup(string strMessage, string strTitle, string strType = "Error")
        {

            try
            {
                var page = new AlertDialog(strTitle, strMessage, strType, "OK");
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
            }
            catch (InvalidOperationException)
            {              
                //Si es que la acción se ejecuto dos veces, se elimina todas las ventanas                   
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// strSource is handed to ImageDialog unchanged; like the alert, this returns after the
        /// push, not after the close.
        /// </summary>
        public async Task ShowImagePopup(string strTitle, string strSource)
        {

            try
            {
                var page = new ImageDialog(strTitle, strSource);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// Pushes a ticket popup from a message, folio and ticket type and returns without waiting
        /// for it to close.
        /// </summary>
        public async Task ShowTicketPopup(string strMessage, string strFolio, string strTicketType)
        {
            try
            {
                var page = new TicketDialog(strMessage, strFolio, strTicketType);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
            }
        }


        /// <summary>
        /// Same flow as ShowTicketPopup, but builds a TicketDetailsDialog from the same three
        /// values.
        /// </summary>
        public async Task ShowTicketDetailsPopup(string strMessage, string strFolio, string strTicketType)
        {

            try
            {
                var page = new TicketDetailsDialog(strMessage, strFolio, strTicketType);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
            }
        }

        /// <summary>
        /// The bool comes from whatever completes Constants.TCS; a failed push returns false, which
        /// the caller cannot tell apart from a "no" answer.
        /// </summary>
        public async Task<Boolean> ShowCloseAppPopup()
        {
            try
            {
                // A new source is made before the push because awaiting a source completed by an
                // earlier question would return that old answer at once.
                Constants.TCS = new TaskCompletionSource<Boolean>();

                var page = new CloseAppDialog();
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCS.Task;
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return false;
            }
        }

        /// <summary>
        /// Yes/no question with custom button labels; returns the bool set on Constants.TCS, or
        /// false when the push fails.
        /// </summary>
        public async Task<Boolean> ShowQuestionPopup(String strMessage, String strTitle, String strBtnOk, String strBtnCancel)
        {
            try
            {
                // Replacing the shared field means starting another TCS popup before this one
                // answers leaves this caller awaiting the old source while Constants.TCS points at
                // the new one.
                Constants.TCS = new TaskCompletionSource<Boolean>();

                var page = new QuestionDialog(strTitle, strMessage, strBtnOk, strBtnCancel);

                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCS.Task;
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return false;
            }
        }

        /// <summary>
        /// Session popup on the same TCS field; false on a failed push.
        /// </summary>
        public async Task<Boolean> ShowSessionPopup()
        {
            try
            {
                Constants.TCS = new TaskCompletionSource<Boolean>();

                var page = new SessionDialog();

                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCS.Task;
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return false;
            }
        }


        /// <summary>
        /// Opens a list picker from strSource, a page name and a code, with swShowFind passed to
        /// the dialog; returns the object set on TCSJSONLISTVIEW, or null when the push fails.
        /// </summary>
        public async Task<object> ShowListViewPopup(string strSource, string strPage, string strCode, bool swShowFind = false)
        {
            try
            {
                // Fresh source per call, for the same reason as TCS: a completed one would hand
                // back the previous pick at once.
                Constants.TCSJSONLISTVIEW = new TaskCompletionSource<object>();
                var page = new ListViewDialog(strSource, strPage, strCode, swShowFind);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCSJSONLISTVIEW.Task;
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return null;
            }
        }

        /// <summary>
        /// Shares TCSJSONLISTVIEW with ShowListViewPopup, so opening one while the other waits
        /// replaces the source the first is awaiting.
        /// </summary>
        public async Task<object> ShowListViewLangPopup(string strLanguage)
        {
            try
            {
                Constants.TCSJSONLISTVIEW = new TaskCompletionSource<object>();
                var page = new ListViewLangDialog(strLanguage);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCSJSONLISTVIEW.Task;
            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return null;
            }
        }


        /// <summary>
        /// Returns the text from TCSSTRING, or null when the push failed. The prompt, email and
        /// Obtarel popups share this field.
        /// </summary>
        public async Task<string> ShowPromptPopup(string strTitle, string strMenssage, string strPage)
        {
            try
            {
                // Reset before the push; a source completed by an earlier prompt, email or Obtarel
                // popup would otherwise return that old text immediately.
                Constants.TCSSTRING = new TaskCompletionSource<string>();
                var page = new PromptDialog(strTitle, strMenssage, strPage);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCSSTRING.Task;

            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return null;
            }
        }



        /// <summary>
        /// Email prompt on TCSSTRING; null on a failed push.
        /// </summary>
        public async Task<string> ShowPromptEmailPopup(string strTitle, string strMenssage)
        {
            try
            {
                Constants.TCSSTRING = new TaskCompletionSource<string>();
                var page = new PromptEmailDialog(strTitle, strMenssage);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCSSTRING.Task;

            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return null;
            }
        }

        /// <summary>
        /// Retorna los servicios del obtarel
        /// </summary>
        /// <returns></returns>
        public async Task<string> ShowObtarelPopup(string strProducts)
        {
            try
            {
                // strProducts goes to ObtarelItemsDialog unchanged; the chosen text comes back
                // through TCSSTRING, or null if the push throws.
                Constants.TCSSTRING = new TaskCompletionSource<string>();
                var page = new ObtarelItemsDialog(strProducts);
                page.CloseWhenBackgroundIsClicked = false;
                await PopupNavigation.Instance.PushAsync(page);
                return await Constants.TCSSTRING.Task;

            }
            catch (InvalidOperationException)
            {
                await PopupNavigation.Instance.PopAllAsync();
                Constants.OPEN_PAGE = false;
                return null;
            }
        }
    }
}
