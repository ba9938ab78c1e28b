/*
 * Shows a finished ticket's message, folio and type in a popup, and lets the user email it, send
 * it over WhatsApp or print it on a Bluetooth printer. The email, WhatsApp and print handlers
 * share the static Constants.OPEN_PAGE flag as a guard, so a tap is ignored while another action
 * is running. Each of them sets IsBusy while it works and clears both values in a finally block.
 * The constructor keeps the message for WhatsApp and printing, while email reads it back from the
 * label. When the popup disappears, OnDisappearing hands the page marker back to "MainPage".
 */
using System;

using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Melretix.AppCode;
using Melretix.Services;
using Melretix.Utils;
using Melretix.Models;
using Melretix.Interfaces;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailsDialog : PopupPage
    {
        private DialogService dialogService;
        private NavigationService navigationService;

        private readonly IBlueToothPrinter _blueToothService;
        /// <summary>
        /// Copy of the constructor's message text, used as the WhatsApp text and as the print
        /// payload.
        /// </summary>
        private string strMessagePrint = string.Empty;

        public TicketDetailsDialog(string strMessage, string strFolio, string strTicketType)
        {
            InitializeComponent();

            // Bindings on the page resolve against the page's own properties, such as IsBusy.
            BindingContext = this;
            IsBusy = false;

            dialogService = new DialogService();
            navigationService = new NavigationService();

            strMessagePrint = strMessage;
            lblMessage.Text = strMessage;
            etyFolio.Text = strFolio;
            etyTicketType.Text = strTicketType;
            btnClose.Text = Dictionary.LABEL_BUTTON_CLOSE_VALUE;
            lblCorreo.Text = Dictionary.LABEL_BUTTON_SEND_EMAIL_NEW_VALUE;
            lblWhatsApp.Text = Dictionary.LABEL_BUTTON_WHATSAPP_VALUE;
            lblPrint.Text = Dictionary.LABEL_BUTTON_PRINT_VALUE;

            // Resolved once here and reused by every print attempt.
            _blueToothService = DependencyService.Get<IBlueToothPrinter>();

            // Marks this popup as the current page; OnDisappearing sets the marker back.
            Constants.ACTUAL_PAGE = "Ticket";

            // Only the exact value "1" shows the print option; any other value hides it.
            if (UserConf.EnabledPrintOption.Applicative_Value=="1")
            {
                slPrint.IsVisible = true;
               
            }
            else
            {
                // Setting the third column's width to zero collapses the print cell, so the grid
                // must define at least three columns.
                gSendTicket.ColumnDefinitions[2].Width = 0;
                slPrint.IsVisible = false;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Resets the guard and the page marker when the popup leaves the screen, separately
            // from the handlers' finally blocks.
            Constants.OPEN_PAGE = false;
            Constants.ACTUAL_PAGE = "MainPage";
        }

        private void btnCerrar_Clicked(object sender, EventArgs e)
        {
            // Also called by the email handler, with null arguments, after a successful send.
            PopupNavigation.Instance.PopAsync(true);
        }

        private async void btnCorreo_Clicked(object sender, EventArgs e)
        {
            // If another action already holds the flag, the tap does nothing at all.
            if (Constants.OPEN_PAGE == false)
            {
                Constants.OPEN_PAGE = true;
                
                try
                {
                    string strEntry = await dialogService.ShowPromptEmailPopup(Dictionary.LABEL_EMAIL_VALUE, Dictionary.LABEL_ENTER_EMAIL_VALUE);
                    // A null or empty entry skips sending, but the finally block still clears the
                    // flag.
                    if (!string.IsNullOrEmpty(strEntry))
                    {
                        IsBusy = true;

                            string strFrom = UserConf.Smpt_User.Applicative_Value;
                            string strPassword = UserConf.Smpt_Pass.Applicative_Value;
                            string strTo = strEntry;
                            string strSubject = string.Empty;

                            // The subject comes from the ticket type; for example "59" gives
                            // "Ticket " plus the toll label, and an unmatched type leaves the
                            // subject empty.
                            if (etyTicketType.Text.Equals("TAE"))
                            {
                                strSubject = "Ticket " + Dictionary.LABEL_TAE_VALUE;
                            }

                            if (etyTicketType.Text.Equals("SERVICES"))
                            {
                                strSubject = "Ticket " + Dictionary.LABEL_SERVICES_VALUE;
                            }

                            if (etyTicketType.Text.Equals("ZUGGY"))
                            {
                                strSubject = "Ticket " + Dictionary.LABEL_ZUGGY_VALUE;
                            }

                            if (etyTicketType.Text.Equals("16")
                                || etyTicketType.Text.Equals("59")
                                || etyTicketType.Text.Equals("61"))
                            {
                                strSubject = "Ticket " + Dictionary.LABEL_REDES_PEAJE_VALUE;
                            }

                            // Runs the send on a background thread; the body is the label text,
                            // which the constructor filled with the same message.
                            await System.Threading.Tasks.Task.Run(() => SMTP_MailMessage.sendMessage(strFrom, strPassword, strTo, strSubject, this.lblMessage.Text, null, null));

                            // Success is read from Constants.IsMailSent after the send finishes,
                            // not from a return value; on false the alert shows and the popup
                            // stays open.
                            if(!Convert.ToBoolean(Constants.IsMailSent))
                            {
                                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_EMAIL_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        }
                        else
                        {
                            this.btnCerrar_Clicked(null, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the prompt or from the send gives the same alert as a
                    // failed send.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_EMAIL_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }

        }

        private async void btnWhatsApp_Clicked(object sender, EventArgs e)
        {
            if (Constants.OPEN_PAGE == false)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    // Reuses the email prompt popup to collect the phone number.
                    string strEntry = await dialogService.ShowPromptEmailPopup(Dictionary.LABEL_BUTTON_WHATSAPP_VALUE , Dictionary.LABEL_ENTER_NUMBER_WHATSAPP_VALUE);
                    if (!string.IsNullOrEmpty(strEntry))
                    {
                        IsBusy = true;
                        // The default country code is prefixed as plain text, so a code of "44"
                        // and an entry of "700" give "44700".
                        Xamarin.Forms.OpenWhatsApp.Chat.Open(UserConf.Default_Country_Code.Applicative_Value + strEntry, strMessagePrint);

                    }
                }
                catch (Exception ex)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_SEND_WHATSAPP_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }

            private async void btnPrint_Clicked(object sender, EventArgs e)
            {
                if (Constants.OPEN_PAGE == false)
                {
                    Constants.OPEN_PAGE = true;
                    try
                    {

                        IsBusy = true;
                        // With no saved printer name, the handler alerts without trying to print.
                        if (!String.IsNullOrEmpty(Settings.PrinterName))
                        {
                            // Print runs off the UI thread; on true nothing more happens and the
                            // popup stays open.
                            if (await System.Threading.Tasks.Task.Run(() => _blueToothService.Print(Settings.PrinterName, strMessagePrint)))
                            {

                            }
                            else
                            {
                                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_PRINT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                            }

                        }
                        else
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_PRINT_NO_PRINTER_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions thrown by Print or by the alerts above end up here.
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_PRINT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                    }
                    finally
                    {
                        IsBusy = false;
                        Constants.OPEN_PAGE = false;
                    }

                }
            }

        }
    }
