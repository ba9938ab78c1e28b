/*
 * A Xamarin.Forms page for sending a transfer to a client. The user picks a client from a
 * searchable list, enters an amount and a description, confirms, and the transfer is sent through
 * ApiService. OnAppearing loads the clients into the ListClients cache, binds them to the list,
 * fetches the current balance and then sets the control texts. Two panels are swapped: slClients
 * holds the client list and svTransfer holds the transfer form. The shared Constants.OPEN_PAGE
 * flag blocks a second transfer or close prompt while one is running, and after a successful
 * transfer the clients and balance are fetched again.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddTransfersPage : ContentPage
    {
        private ApiService apiService;
        private DialogService dialogService;
        private NavigationService navigationService;
        /// <summary>
        /// Raw JSON from the most recent GetChilds call; FillClients deserializes it straight away.
        /// </summary>
        private string strListClients;
        /// <summary>
        /// In-memory cache of clients, filled in place by FillClients. Searching filters this list
        /// without calling the API again.
        /// </summary>
        private List<ListClientsValues> ListClients = new List<ListClientsValues>();

        /// <summary>
        /// The page is its own BindingContext, so bindings in its XAML resolve against page
        /// properties such as IsBusy. IsBusy starts true and OnAppearing clears it once loading is
        /// done.
        /// </summary>
        public AddTransfersPage()
        {
            InitializeComponent();
            BindingContext = this;
            IsBusy = true;
            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }

        /// <summary>
        /// Steps run in order because ListClients is a plain List that raises no change events. The
        /// list view only sees items that are already present when ItemsSource is assigned. On
        /// later appearances FillClients skips the fetch because the cache is already filled, but
        /// the balance is always fetched again.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await FillClients();
            listView.ItemsSource = ListClients;
            await GetCurrentBalance();
            await InitializeControls();
            IsBusy = false;
        }

        /// <summary>
        /// Resets the shared ACTUAL_PAGE marker to "MainPage" whenever this page leaves the screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Constants.ACTUAL_PAGE = "MainPage";
        }

        /// <summary>
        /// Sets labels, placeholders and button texts from the Dictionary strings. The amount and
        /// description labels get a trailing colon.
        /// </summary>
        private async Task InitializeControls()
        {
            lblTransfer.Text = Dictionary.LABEL_TRANSFER_VALUE;
            etSearch.Placeholder = Dictionary.LABEL_SEARCH_CLIENT_VALUE;
            btnBack.Text= Dictionary.LABEL_BUTTON_BACK_VALUE;
            lblAmount.Text = Dictionary.LABEL_AMOUNT_VALUE + ":";
            etyAmount.Placeholder = Dictionary.LABEL_ENTER_AMOUNT_VALUE;
            lblDescription.Text = Dictionary.LABEL_DESCRIPTION_VALUE + ":";
            etyNotes.Placeholder = Dictionary.LABEL_ENTER_DESCRIPTION_VALUE;
            btnTransfer.Text = Dictionary.LABEL_BUTTON_SEND_VALUE;
        }
        /// <summary>
        /// Case-insensitive substring match on Client_Alias. An empty search matches every client,
        /// since Contains("") is true. For example, "an" matches both "Plant" and "ANT". The query
        /// is lazy and reads ListClients whenever the list view enumerates it.
        /// </summary>
        private void etSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            var search = etSearch.Text.ToLower();
            listView.ItemsSource = ListClients.Where(x => x.Client_Alias.ToLower().Contains(search));
        }

        /// <summary>
        /// Copies the tapped client into the form, with the ID kept in the hidden fClientID field.
        /// It clears any earlier amount and notes, shows the client's balance as currency in
        /// Constants.cultureInfo, and switches from the list to the form.
        /// </summary>
        private void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ListClientsValues client = e.Item as ListClientsValues;
            fClientID.Text = client.Client_ID;
            etyCliente.Text = client.Client_Alias;
            etyAmount.Text = string.Empty;
            etyNotes.Text = string.Empty;
            lblSaldoClient.Text = Dictionary.LABEL_CLIENT_BALANCE_VALUE + ": " + Convert.ToDecimal(client.Client_Balance, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
            slClients.IsVisible = false;
            svTransfer.IsVisible = true;
        }

        /// <summary>
        /// Tapping the client area brings the list back and shows btnBack, which can return to the
        /// form only if a client is already chosen.
        /// </summary>
        private void slClients_Tapped(object sender, EventArgs e)
        {
            slClients.IsVisible = true;
            svTransfer.IsVisible = false;
            btnBack.IsVisible = true;

        }

        private void etyAmount_Completed(object sender, EventArgs e)
        {
            double amount = 0;
            // This rewrites the amount with two decimals in Constants.cultureInfo. Text that does
            // not parse is left as typed; Enviar then refuses it.
            if (!String.IsNullOrEmpty(etyAmount.Text) && !etyAmount.Text.Equals("0.00"))
            {
                // When TryParse fails, amount stays 0, so the next check leaves the text
                // untouched. For example, in a culture whose decimal mark is "." and group mark is
                // ",", "1,234.5" parses to 1234.5 and is rewritten as "1234.50".
                double.TryParse(etyAmount.Text, NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out amount);
            }
            if (amount != 0)
            {
                etyAmount.Text = amount.ToString("0.00", Constants.cultureInfo);
            }
        }

        /// <summary>
        /// Same normalization as etyAmount_Completed, so the amount is formatted whether the user
        /// presses return or leaves the field.
        /// </summary>
        private void etyAmount_Unfocused(object sender, FocusEventArgs e)
        {
            double amount = 0;
            if (!String.IsNullOrEmpty(etyAmount.Text) && !etyAmount.Text.Equals("0.00"))
            {
                double.TryParse(etyAmount.Text, NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out amount);
            }
            if (amount != 0)
            {
                etyAmount.Text = amount.ToString("0.00", Constants.cultureInfo);
            }
        }

        /// <summary>
        /// OPEN_PAGE is set before the first await and reset in finally. Repeated taps are
        /// therefore ignored while a transfer is in progress, and the flag is released after early
        /// returns and exceptions as well. The checks run in order: client, amount, description,
        /// then a zero amount.
        /// </summary>
        private async void btnTransfer_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    if (String.IsNullOrEmpty(etyCliente.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TRANSFERS_ERROR_CLIENT_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    if (String.IsNullOrEmpty(etyAmount.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    if (String.IsNullOrEmpty(etyNotes.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TRANSFERS_ERROR_DESCRIPTION_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    // Text that does not convert throws here and lands in the catch block, which
                    // shows the generic send error. Both "0" and "0.00" convert to zero and get
                    // the zero-amount alert.
                    if (Convert.ToDecimal(etyAmount.Text, Constants.cultureInfo).Equals(decimal.Zero))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TRANSFERS_ERROR_AMOUNT_ZERO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }
                    
                    // The busy indicator is turned on before the confirmation prompt and stays on
                    // until finally, even when the user answers no.
                    IsBusy = true;

                    // The question is built from a Dictionary format string that takes the client
                    // alias and the amount formatted as currency. It is passed through
                    // StringFormatQuestion before it is shown.
                    bool response = await dialogService.ShowQuestionPopup(
                                                        await apiService.StringFormatQuestion(
                                                            string.Format(Dictionary.LABEL_QUESTION_TRANSFERS_VALUE,
                                                                            etyCliente.Text,
                                                                            Convert.ToDecimal(etyAmount.Text, Constants.cultureInfo).ToString("c",
                                                                                                                                                Constants.cultureInfo))),
                                                        Dictionary.LABEL_QUESTION_VALUE,
                                                        Dictionary.LABEL_BUTTON_YES_VALUE,
                                                        Dictionary.LABEL_BUTTON_NO_VALUE);
                    if (response)
                    {
                        // Only reached after the user confirms. The client ID is parsed from the
                        // hidden field as an int and the amount as a double, both in
                        // Constants.cultureInfo.
                        string transferResult = await apiService.SendTransfer(Convert.ToInt32(fClientID.Text, Constants.cultureInfo),
                                                                              Convert.ToDouble(etyAmount.Text, Constants.cultureInfo),
                                                                              etyNotes.Text);

                        // When the result is empty, no message is shown, but the form is still
                        // cleared below.
                        if (!String.IsNullOrEmpty(transferResult))
                        {
                            // The response is read as a JSON array of objects with Response_Code
                            // and Response_Description. Each element produces its own alert.
                            var transfers = JsonConvert.DeserializeAnonymousType(transferResult,
                                                                                 new[]{
                                                                                        new
                                                                                        {
                                                                                            Response_Code="",
                                                                                            Response_Description=""
                                                                                        }
                                                                                 }
                                                                                 ); 
                            foreach (var transfer in transfers)
                            {
                                // Code "00" counts as success. FillClients(true) forces a new
                                // fetch so balances are current. The list is then rebound, and the
                                // success message appends the balance that GetCurrentBalance has
                                // just written into fBalance.
                                if (transfer.Response_Code.Equals("00"))
                                {
                                    await FillClients(true);
                                    listView.ItemsSource = ListClients;
                                    await GetCurrentBalance();
                                    var Balance = Dictionary.LABEL_AVAILABLE_BALANCE_VALUE + ": " + fBalance.Text;

                                    await dialogService.ShowAlertPopup(transfer.Response_Description + "\n" + Balance,
                                        Dictionary.LABEL_SUCCESS_TRANSACTION_VALUE, "Ok");
                                }
                                else
                                {
                                    // Any other code is shown as an error that includes the code
                                    // and the server's description.
                                    await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_VALUE + " #" + transfer.Response_Code + "\n" + transfer.Response_Description,
                                        Dictionary.LABEL_ERROR_VALUE, "Error");
                                }
                            }
                        }
                        // CLEAR CONTROLS
                        etyCliente.Text = string.Empty;
                        fClientID.Text = string.Empty;
                        etyAmount.Text = string.Empty;
                        etyNotes.Text = string.Empty;
                        // The form is cleared only when the user confirmed. If the user declines,
                        // the entered values stay in the form.
                        slClients.IsVisible = true;
                        svTransfer.IsVisible = false;
                    }
                }
                catch (Exception)
                {
                    // Catches failures from conversions, the API calls or deserialization, and
                    // shows a single generic send error.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_TRANSFERS_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        /// <summary>
        /// Each entry in the response overwrites fBalance and lblSaldo, so the last entry wins. An
        /// empty array leaves the old text in place. fBalance holds the currency text that the
        /// transfer success message reuses.
        /// </summary>
        private async Task GetCurrentBalance()
        {
            decimal CurrentBalance;
            try
            {
                //CURRENT BALANCE
                CurrentBalance = 0;
                var current = JsonConvert.DeserializeObject<List<CurrentBalance>>(await apiService.GetCurrentBalance());
                foreach (var balance in current)
                {
                    CurrentBalance = Convert.ToDecimal(balance.Balance_Current, Constants.cultureInfo);
                    fBalance.Text = Convert.ToDecimal(balance.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                    lblSaldo.Text = Dictionary.LABEL_AVAILABLE_BALANCE_VALUE + ": " + Convert.ToDecimal(balance.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Fetches only when the cache is empty, or when swActualizaLista forces a reload of a
        /// filled cache. A null response leaves the list empty, and during a reload that means the
        /// cleared list. Client_ID is stored as a string for the hidden form field. During a
        /// reload, a failure can leave the list empty or partly filled.
        /// </summary>
        private async Task FillClients(bool swActualizaLista = false)
        {
            try
            {
                if (ListClients.Count == 0)
                {
                    strListClients = await apiService.GetChilds();
                    if (strListClients != null)
                    {
                        var listClients = JsonConvert.DeserializeObject<ListClients>(strListClients);
                        foreach (var item in listClients.Childrens.ToList())
                        {
                            ListClients.Add(new ListClientsValues()
                            {
                                Client_ID = item.Client_ID.ToString(),
                                Client_Alias = item.Client_Alias,
                                Client_Balance = item.Client_Balance
                            });
                        }
                    }

                }
                else
                {
                    if (swActualizaLista)
                    { 
                        // ItemsSource is detached before Clear so the list view never shows a list
                        // while it is being changed. Callers bind it again after this method
                        // returns.
                        listView.ItemsSource = null;
                        ListClients.Clear();
                        strListClients = await apiService.GetChilds();
                        if (strListClients != null)
                        {
                            var listClients = JsonConvert.DeserializeObject<ListClients>(strListClients);
                            foreach (var item in listClients.Childrens.ToList())
                            {
                                ListClients.Add(new ListClientsValues()
                                {
                                    Client_ID = item.Client_ID.ToString(),
                                    Client_Alias = item.Client_Alias,
                                    Client_Balance = item.Client_Balance
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_TRANSFERS_ERROR_CLIENTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }
        /// <summary>
        /// Returns to the form only if a client has been chosen; otherwise the tap does nothing.
        /// </summary>
        private void btnBack_Clicked(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(fClientID.Text))
            {
                slClients.IsVisible = false;
                svTransfer.IsVisible = true;
            }            
        }

        /// <summary>
        /// Returning true always stops the system back action from leaving this page. A close-app
        /// question is shown instead, queued on the main thread because this override must return
        /// synchronously. OPEN_PAGE keeps a second prompt from stacking while one is open, and it
        /// is cleared after the answer and any navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;
                    var response = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                                                                                Dictionary.LABEL_QUESTION_VALUE,
                                                                                Dictionary.LABEL_BUTTON_YES_VALUE,
                                                                                Dictionary.LABEL_BUTTON_NO_VALUE);
                    if (response)
                    {
                        await navigationService.Navigate("", null);
                    }
                    Constants.OPEN_PAGE = false;
                });
            }
            return true;
        }

    }
}
