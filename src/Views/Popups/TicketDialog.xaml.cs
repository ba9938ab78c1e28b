/*
 * Shows a popup for a finished transaction with its folio and ticket type and, on request, fetches
 * the ticket text from the API and opens a details popup. The constructor fills the labels from
 * its arguments and Dictionary text. Details picks an ApiService call by ticket type, deserializes
 * the JSON into the shared Constants.TICKETRESPONSE, and passes the trimmed ticket to
 * DialogService. The shared Constants.OPEN_PAGE flag blocks repeat taps: Details sets it while
 * working, and both its finally block and OnDisappearing clear it.
 */
using System;
using Melretix.Animations;
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDialog : PopupPage
    {
        #region Attributes:

        DialogService dialogService;

        ApiService apiService;

        #endregion

        #region Constructor:

        //Constructor:
        public TicketDialog(string strMessage, string strFolio, string strTicketType)
        {
            InitializeComponent();

            //Sets the page's binding context to it's own attributes
            BindingContext = this;

            // Starts idle; Details sets this to true only while a lookup is in progress.
            IsBusy = false;

            dialogService = new DialogService();
            apiService = new ApiService();

            lblTitle.Text = Dictionary.LABEL_SUCCESS_TRANSACTION_VALUE;
            lblMessage.Text = strMessage;
            etyFolio.Text = strFolio;
            etyTicketType.Text = strTicketType;
            btnSee.Text = Dictionary.LABEL_BUTTON_SEE_TICKET_VALUE;
            btnBack.Text = Dictionary.LABEL_BUTTON_CANCEL_VALUE;
        }

        #endregion

        #region Overrides:

        //When the popup disappears:
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Clears the shared flag when the popup goes away, so a later popup's button is not
            // blocked by a flag left set here.
            if (Constants.OPEN_PAGE)
                Constants.OPEN_PAGE = false;
        }

        #endregion

        #region Events:

        //When the user clicks close:
        private void OnClose(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAsync(true);
        }


        //When the user clicks on the ticket details button:
        private async void Details(object sender, EventArgs e)
        {

            // Taps are ignored while the flag is set; it is set before the first await, so a
            // second tap during the request does nothing.
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                try
                {
                    IsBusy = true;
                    // If the ticket type matches no branch below, this stays empty and the method
                    // ends without a popup or an alert.
                    string response = string.Empty;

                    //TAE
                    if (etyTicketType.Text.Equals("TAE"))
                    {
                         // Task.Run moves the service call off the UI thread while the popup waits
                         // for its result.
                         response = await Task.Run(() => apiService.IsTicketTae(etyFolio.Text));
                    }

                    //SERVICIOS
                    else if (etyTicketType.Text.Equals("SERVICES"))
                    {
                        response = await Task.Run(() => apiService.IsTicketServices(etyFolio.Text));
                    }

                    //ZUGGY
                    else if (etyTicketType.Text.Equals("ZUGGY"))
                    {
                        response = await Task.Run(() => apiService.IsTicketZuggy(etyFolio.Text));
                    }
                    //TELEVIA
                    else if(etyTicketType.Text.Equals("16"))
                    {
                        // Ticket types "16", "59" and "61" are compared as text, exactly as they
                        // were passed to the constructor.
                        response= await Task.Run(() => apiService.IsTicketTelevia(etyFolio.Text));

                    }else if(etyTicketType.Text.Equals("59") || etyTicketType.Text.Equals("61"))
                    {
                        response = await Task.Run(() => apiService.IsTicketIave(etyFolio.Text));
                    }



                    if(!String.IsNullOrEmpty(response))
                    {
                        Constants.TICKETRESPONSE = new TicketResponse();
                        // If the JSON is the literal null, this yields null, the Status check
                        // throws, and the catch shows the error alert.
                        Constants.TICKETRESPONSE = JsonConvert.DeserializeObject<TicketResponse>(response);

                        // A response whose Status is false ends quietly, with no details popup and
                        // no alert.
                        if(Constants.TICKETRESPONSE.Status)
                        {
                                string TicketString = Constants.TICKETRESPONSE.TicketLong;
                                // This throws when TicketLong is shorter than six characters, and
                                // the catch turns that into the error alert. The popup gets the
                                // ticket without its last six characters.
                                TicketString= TicketString.Substring(0, TicketString.Length-6);
                                IsBusy = false;

                                await dialogService.ShowTicketDetailsPopup(TicketString, etyFolio.Text, etyTicketType.Text);

                        }
                    }

                }

                catch (Exception)
                {
                    // Any exception from the API call, deserialization or trimming ends here as
                    // one generic error alert.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_TICKET_DETAILS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }

                finally
                {
                    IsBusy = false;
                    // This runs after success, failure or no match, so the button always becomes
                    // usable again.
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        #endregion
    }
}
