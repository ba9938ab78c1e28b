/*
 * Sells PIN-type products. It loads the product list from the API, lays the logos named in a
 * configuration value out as a three-column grid of tappable frames, and fills a searchable list
 * with every product. Choosing a logo or a list entry copies that product's name, amount, fee and
 * code, packed as one pipe-separated string, into the sale form. Sending checks the phone and the
 * optional email, and checks the balance unless the client type is "Credit". It then asks for
 * confirmation, calls the sale API, resets the form and shows the result. Which panel is shown is
 * kept only in the visibility of slBrandSelect, slMoreServices, slVenta and slMore, and
 * Constants.OPEN_PAGE keeps a send or a dialog from starting while another is open.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PinesPage : ContentPage
    {
        #region Declaraciones

        /// <summary>
        /// The service helpers are created once in the constructor and used by every handler below.
        /// </summary>
        private NavigationService navigationService;
        private ApiService apiService;
        private DialogService dialogService;

        private string strData;

        /// <summary>
        /// Raw JSON text of the last product request; FillProductBrands tests it for null or empty
        /// before parsing.
        /// </summary>
        private string strListProducts;

        /// <summary>
        /// Full, unfiltered product list. The search box filters a query over it, so it must keep
        /// every product. Each itemValue has the form "name|value|fee|product".
        /// </summary>
        private List<ListProducts> ListProducts = new List<ListProducts>();
        #endregion Declaraciones

        #region Constructor
        /// <summary>
        /// The page is its own binding context so that IsBusy can drive a busy indicator, which
        /// stays on until OnAppearing has loaded the products.
        /// </summary>
        public PinesPage(string strDataPines)
        {
            InitializeComponent();

            BindingContext = this;
            IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();

            strData = strDataPines;
        }
        #endregion Constructor

        #region Metodos
        /// <summary>
        /// Runs on every appearance. FillProductBrands must finish before ItemsSource is assigned,
        /// because it only adds to ListProducts while the list has no source yet. Reassigning the
        /// same list also drops any search filter left from before.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The clear icon is shown only while neither the brand grid nor the More button is
            // visible, which in practice means the sale form is showing.
            if (slBrandSelect.IsVisible == true || slMore.IsVisible == true)
            {
                btnClear.Icon = null;
            }
            else
            {
                btnClear.Icon = "alertas_borrar.png";
            }

            await FillProductBrands();
            listView.ItemsSource = ListProducts;
            await InitializeControls();
            IsBusy = false;
        }

        /// <summary>
        /// Sets the shared page marker whenever this page leaves the screen, whatever the next page
        /// is.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            Constants.ACTUAL_PAGE = "OtherServicesPage";
        }

        /// <summary>
        /// Fills labels and placeholders with localized texts. It runs after the product load, so
        /// the texts appear once the data is in place.
        /// </summary>
        private async Task InitializeControls()
        {
            lblOtherServices.Text = Dictionary.LABEL_ZUGGY_VALUE;
            btnAtras.Text = Dictionary.LABEL_BUTTON_BACK_VALUE;
            lblServicesNo.Text = Dictionary.LABEL_NO_SERVICES_VALUE;
            lblMoreServices.Text = Dictionary.LABEL_MORE_ZUGGY_VALUE;
            etSearch.Placeholder = Dictionary.LABEL_SEARCH_ZUGGY_VALUE;
            btnMore.Text = Dictionary.LABEL_MORE_ZUGGY_VALUE;
            btnSend.Text = Dictionary.LABEL_ZUGGY_BUTTON_SEND_VALUE;
            lblMoreServicesPri.Text = Dictionary.LABEL_MORE_ZUGGY_VALUE;
            etyPhone.Placeholder = Dictionary.LABEL_NUMBER_PHONE_VALUE;
            etyEmail.Placeholder = Dictionary.LABEL_EMAIL_VALUE;
        }

        private async Task FillProductBrands()
        {
            try
            {
                // An empty grid serves as the "not loaded yet" test. On later appearances the
                // logos are already there, so no request is made and the list is not filled twice.
                if (gdCompanys.Children.Count == 0)
                {
                    // Only products of the Zuggy subtype are requested.
                    strListProducts = await apiService.GetProductsSaleType(new SubProductTypes[] { SubProductTypes.Zuggy });

                    // A null or empty response counts as "no services": the else branch hides the
                    // grid and the More button and shows lblNoServicios instead.
                    if (!string.IsNullOrEmpty(strListProducts))
                    {/////Producto, valor
                        lblNoServicios.IsVisible = false;
                        slMore.IsVisible = true;
                        gdCompanys.IsVisible = true;
                        string[] strBrandPriority;

                        // The anonymous template fixes the parsed types: value is a double and fee
                        // a string. Sorting by productName sets the order of the list view, while
                        // the grid follows the configuration order below.
                        var ListProductsPIN = JsonConvert.DeserializeAnonymousType(strListProducts,
                                                    new[] { new
                                                    {
                                                        productName="",
                                                        product="",
                                                        value=0.0,
                                                        fee=""
                                                    }}.ToList()).OrderBy(s => s.productName);

                        // The configured value is a list of entries separated by semicolons, each
                        // split on commas, and the second field is the product code to match. For
                        // example, "A,P1;B,P2" asks for the logo of P1 first, then P2.
                        var ListConfigProductOrders = UserConf.PinesMainProducts.Applicative_Value.Split(';');

                        // c is the column and r the row. After column 2 the count goes back to
                        // column 0 on the next row, so the fourth logo that matches lands at
                        // column 0, row 1.
                        int c = 0;
                        int r = 0;

                        foreach (var product in ListConfigProductOrders)
                        {
                            strBrandPriority = product.Split(',');

                            // A configured code that is missing from the response is skipped and
                            // uses no grid cell, so the logos that remain close up.
                            var data = ListProductsPIN.Where(w => w.product.Equals(strBrandPriority[1])).FirstOrDefault();
                            if (data != null)
                            {
                                // AutomationId carries the product data as
                                // "name|value|fee|product". The value is written with
                                // Constants.cultureInfo so that OnButtonBrands can read it back
                                // with the same culture.
                                Frame frameBrand = new Frame
                                {
                                    CornerRadius = 5,
                                    HasShadow = false,
                                    WidthRequest = 95,
                                    HeightRequest = 95,
                                    AutomationId = String.Format(Constants.cultureInfo, "{0}|{1}|{2}|{3}", data.productName.ToString(), data.value, data.fee, data.product)
                                };
                                // Dynamic resources make the frame follow the theme's colors if
                                // they change while the page is open.
                                frameBrand.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                                frameBrand.SetDynamicResource(BackgroundColorProperty, "FrameBackgroundColor");

                                // The logo file name is built from the product code, so product
                                // "P1" loads "logo_P1_OTHER_SERVICES.png".
                                Image image = new Image
                                {
                                    HorizontalOptions = LayoutOptions.Center,
                                    Source = "logo_" + data.product.ToString() + "_OTHER_SERVICES.png",
                                    WidthRequest = 93,
                                    HeightRequest = 93
                                };
                                TapGestureRecognizer frameBrandClick = new TapGestureRecognizer();
                                frameBrandClick.Tapped += OnButtonBrands;
                                frameBrand.GestureRecognizers.Add(frameBrandClick);
                                frameBrand.Content = image;

                                // Places the frame at column c, row r of the grid.
                                gdCompanys.Children.Add(frameBrand, c, r);

                                if (c.Equals(2))
                                {
                                    c = 0;
                                    r++;
                                }
                                else
                                {
                                    c++;
                                }
                            }
                        }

                        // True only on the first load, because OnAppearing assigns ItemsSource
                        // after this method returns.
                        if (listView.ItemsSource == null)
                        {
                            foreach (var productPin in ListProductsPIN)
                            {
                                // itemValue uses the same four-field order as the frame's
                                // AutomationId, so both tap handlers read index 0 to 3 in the same
                                // way. itemText is the text the search matches.
                                ListProducts.Add(new ListProducts() { itemValue = productPin.productName.ToString() + "|" + productPin.value.ToString(Constants.cultureInfo) + "|" + productPin.fee.ToString() + "|" + productPin.product.ToString(), itemText = productPin.productName });
                            }
                        }
                    }
                    else
                    {
                        gdCompanys.IsVisible = false;
                        lblNoServicios.IsVisible = true;
                        slMore.IsVisible = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether network, JSON or a badly formed configuration entry, ends
                // in this single alert. Logos added before the failure stay in the grid, and
                // because the grid is then not empty, later appearances skip loading.
                await dialogService.ShowAlertPopup(Dictionary.LABEL_ZUGGY_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Reads the product back from the tapped frame's AutomationId. etyAmount keeps the raw
        /// value for the sale call, while etyAmountText shows it with two decimals, so a value of
        /// 50 shows as 50.00 under the culture's decimal separator. It then switches from the grid
        /// to the sale form and clears the contact fields from any earlier sale.
        /// </summary>
        private async void OnButtonBrands(object sender, EventArgs e)
        {
            try
            {
                var item = (Frame)sender;

                string[] strProducts = item.AutomationId.Split('|');
                lblService.Text = strProducts[0].ToString();
                etyAmount.Text = strProducts[1].ToString();
                // Parses with the same culture used to write the value, so the decimal separator
                // matches.
                etyAmountText.Text = Convert.ToDouble(etyAmount.Text, Constants.cultureInfo).ToString("0.00", Constants.cultureInfo);
                etyFee.Text = strProducts[2].ToString();
                etyProductCode.Text = strProducts[3].ToString();
                etyPhone.Text = string.Empty;
                etyEmail.Text = string.Empty;

                slMoreServices.IsVisible = false;
                slBrandSelect.IsVisible = false;
                slVenta.IsVisible = true;
                slMore.IsVisible = false;
                btnAtras.IsVisible = true;
                btnClear.Icon = "alertas_borrar.png";
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Same steps as the logo handler, but the packed string comes from the list item's
        /// itemValue, so both formats must stay the same.
        /// </summary>
        private async void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as ListProducts;

                string[] strProducts = item.itemValue.Split('|');
                lblService.Text = strProducts[0].ToString();
                etyAmount.Text = strProducts[1].ToString();
                etyAmountText.Text = Convert.ToDouble(etyAmount.Text, Constants.cultureInfo).ToString("0.00", Constants.cultureInfo);
                etyFee.Text = strProducts[2].ToString();
                etyProductCode.Text = strProducts[3].ToString();
                etyPhone.Text = string.Empty;
                etyEmail.Text = string.Empty;

                slMoreServices.IsVisible = false;
                slBrandSelect.IsVisible = false;
                slVenta.IsVisible = true;
                slMore.IsVisible = false;
                btnAtras.IsVisible = true;
                btnClear.Icon = "alertas_borrar.png";
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Case-insensitive substring match on the product name. An empty box matches every item.
        /// The result is a lazy query over ListProducts, not a copy.
        /// </summary>
        private void etSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            string search = etSearch.Text.ToLower();
            listView.ItemsSource = ListProducts.Where(x => x.itemText.ToLower().Contains(search));
        }

        /// <summary>
        /// If the text fails the configured pattern, every non-digit is removed. Setting Text
        /// raises this handler again with the stripped value.
        /// </summary>
        private void etyPhone_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!Regex.IsMatch(etyPhone.Text, UserConf.Regex_Only_Numbers.Applicative_Value,
                                    RegexOptions.Singleline | RegexOptions.CultureInvariant))
            {
                etyPhone.Text = Regex.Replace(etyPhone.Text, @"[^0-9]", string.Empty); ;
            }
        }

        /// <summary>
        /// The OPEN_PAGE flag turns away a second tap while a send is running. The finally block
        /// clears it even after the early returns taken when validation fails.
        /// </summary>
        private async void btnSend_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                try
                {
                    if (string.IsNullOrEmpty(etyPhone.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_ZUGGY_ERROR_PHONE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    // The phone must be exactly 10 characters. The phone handler has already
                    // limited it to digits.
                    if (etyPhone.Text.Length != 10)
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_PHONE_LENGHT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    // The email is optional and is checked only when something was typed.
                    if (!string.IsNullOrEmpty(etyEmail.Text))
                    {
                        if (!CheckUserEmail())
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_EMAIL_INVALID_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                            return;
                        }
                    }

                    btnClear.Icon = null;

                    string strTransactionId = string.Empty;
                    // The raw amount string is parsed as a decimal with the page culture, so that
                    // it can be compared with the balance and formatted as currency.
                    var dbTotal = Convert.ToDecimal(etyAmount.Text, Constants.cultureInfo);
                    IsBusy = true;

                    #region Credit

                    // "Credit" clients skip the balance check. Any other type, or a null type,
                    // must have a balance of at least the total.
                    if (UserConf.NewClientInfo.Client_Info.Client_Type != null)
                    {
                        var strClientType = UserConf.NewClientInfo.Client_Info.Client_Type.ToString();
                        if (strClientType.Equals("Credit"))
                        {
                            await ContinueSale(dbTotal);
                        }
                        else
                        {
                            // Passing false keeps lblSaldo unchanged. On failure GetCurrentBalance
                            // shows its own alert and returns 0, so a positive total then also
                            // gets the insufficient-balance message.
                            var dbSaldo = await GetCurrentBalance(false);

                            // With a balance of 100 and a total of 150, the sale is refused and
                            // the description for code "05" is shown together with the balance as
                            // currency.
                            if (dbSaldo >= dbTotal)
                            {
                                await ContinueSale(dbTotal);
                            }
                            else
                            {
                                string strErrorText = apiService.GetCodeDescription("05");
                                await dialogService.ShowAlertPopup(strErrorText + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dbSaldo.ToString("c", Constants.cultureInfo), Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");

                            }
                        }
                    }
                    else
                    {
                        var dbSaldo = await GetCurrentBalance(false);

                        if (dbSaldo >= dbTotal)
                        {
                            await ContinueSale(dbTotal);
                        }
                        else
                        {
                            string strErrorText = apiService.GetCodeDescription("05");
                            await dialogService.ShowAlertPopup(strErrorText + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dbSaldo.ToString("c", Constants.cultureInfo), Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");

                        }

                    }

                    #endregion Credit
                }
                catch (Exception)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_ZUGGY_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    // A completed sale has gone back to the brand grid, where the icon stays hidden.
                    btnClear.Icon = slVenta.IsVisible ? (FileImageSource)"alertas_borrar.png" : null;

                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        /// <summary>
        /// Builds the confirmation text from the product name, phone, total as currency and email.
        /// If the user declines, nothing changes. On confirmation the raw amount string is sent,
        /// the form is cleared and the balance refreshed, and only then is the result shown.
        /// </summary>
        private async Task ContinueSale(decimal dbTotal)
        {
            if (await dialogService.ShowQuestionPopup(await apiService.StringFormatQuestion(String.Format(
                                                    Dictionary.LABEL_QUESTION_ZUGGY_VALUE,
                                                    lblService.Text,
                                                    etyPhone.Text,
                                                    dbTotal.ToString("c", Constants.cultureInfo), etyEmail.Text)),
                                                Dictionary.LABEL_QUESTION_VALUE,
                                                Dictionary.LABEL_BUTTON_YES_VALUE,
                                                Dictionary.LABEL_BUTTON_NO_VALUE))
            {
                var varResponse = await apiService.SaleZuggy(etyPhone.Text, etyAmount.Text, etyProductCode.Text, etyEmail.Text);

                await ClearControls();
                // The response code is mapped to a text, and whether that text contains "Error"
                // decides between the error popup and the ticket.
                string strResponseMessage = apiService.GetCodeDescription(varResponse.responseCode);
                if (strResponseMessage.Contains("Error"))
                {
                    await dialogService.ShowAlertPopup(strResponseMessage, Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                }
                else
                {
                    // The folio line appears only when a folio was returned and the code is "00";
                    // otherwise the ticket starts with an empty line. The second line is lblSaldo,
                    // which ClearControls has just refreshed.
                    await dialogService.ShowTicketPopup(((varResponse.providerFolio != null && varResponse.responseCode == "00") ? Dictionary.LABEL_FOLIO_VALUE + ": " + varResponse.providerFolio : "") + "\n" + lblSaldo.Text,
                                                        varResponse.providerFolio,
                                                        "ZUGGY");
                }
            }
        }

        /// <summary>
        /// Returns to the brand grid with an empty form. Refreshing with true updates lblSaldo, and
        /// ContinueSale reads that label right after this call, so the order matters.
        /// </summary>
        private async Task ClearControls()
        {
            etyPhone.Text = string.Empty;
            etyAmount.Text = string.Empty;
            etyAmountText.Text = string.Empty;
            etyEmail.Text = string.Empty;
            etyProductCode.Text = string.Empty;

            slVenta.IsVisible = false;
            slBrandSelect.IsVisible = true;
            slMoreServices.IsVisible = false;
            slMore.IsVisible = true;
            btnAtras.IsVisible = false;
            btnClear.Icon = null;
            await GetCurrentBalance(true);
        }

        /// <summary>
        /// The balance arrives as a JSON list. Each entry overwrites the result, so the last entry
        /// wins and an empty list gives 0. An exception shows an alert and also returns 0. When
        /// swActualiza is true the label is updated as well.
        /// </summary>
        private async Task<decimal> GetCurrentBalance(bool swActualiza = true)
        {
            decimal dcmSaldo = 0;
            try
            {
                var varResultText = await apiService.GetCurrentBalance();
                var varResult = JsonConvert.DeserializeObject<List<CurrentBalance>>(varResultText);

                foreach (var result in varResult)
                {
                    dcmSaldo = Convert.ToDecimal(result.Balance_Current, Constants.cultureInfo);

                    if (swActualiza)
                    {
                        lblSaldo.Text = Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + Convert.ToDecimal(result.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                    }
                }
                return dcmSaldo;
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            return dcmSaldo;
        }

        #endregion Metodos

        #region Eventos
        /// <summary>
        /// Back has three cases. From the sale form it clears the form and shows the grid. From the
        /// search panel with no product chosen, it shows the grid. From the search panel with a
        /// product still loaded in etyAmount, it goes back to that product's sale form.
        /// </summary>
        private void btnAtras_Clicked(object sender, EventArgs e)
        {
            if (slVenta.IsVisible == true)
            {
                etyPhone.Text = string.Empty;
                etyEmail.Text = string.Empty;
                etyAmount.Text = string.Empty;
                etyAmountText.Text = string.Empty;
                etyProductCode.Text = string.Empty;

                slVenta.IsVisible = false;
                slBrandSelect.IsVisible = true;
                slMoreServices.IsVisible = false;
                slMore.IsVisible = true;
                btnAtras.IsVisible = false;
                btnClear.Icon = null;
                return;
            }

            if (slMoreServices.IsVisible == true && string.IsNullOrEmpty(etyAmount.Text))
            {
                slMoreServices.IsVisible = false;
                slBrandSelect.IsVisible = true;
                slVenta.IsVisible = false;
                slMore.IsVisible = true;
                btnAtras.IsVisible = false;
                return;
            }

            if (slMoreServices.IsVisible == true && !string.IsNullOrEmpty(etyAmount.Text))
            {
                slMoreServices.IsVisible = false;
                slBrandSelect.IsVisible = false;
                slVenta.IsVisible = true;
                slMore.IsVisible = false;
                btnAtras.IsVisible = true;
                btnClear.Icon = "alertas_borrar.png";
            }
        }

        /// <summary>
        /// Opens the search panel. Clearing etSearch raises the search handler, which resets the
        /// filter to the full list.
        /// </summary>
        private void slMore_Clicked(object sender, EventArgs e)
        {
            slMoreServices.IsVisible = true;
            slBrandSelect.IsVisible = false;
            slVenta.IsVisible = false;
            slMore.IsVisible = false;
            btnAtras.IsVisible = true;
            etSearch.Text = string.Empty;
            btnClear.Icon = null;
        }

        /// <summary>
        /// Clears only the contact fields; the chosen product and amount stay.
        /// </summary>
        private void btnClear_Clicked(object sender, EventArgs e)
        {
            etyPhone.Text = string.Empty;
            etyEmail.Text = string.Empty;
        }
        #endregion Eventos

        private bool CheckUserEmail()
        {
            string strRegex = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";

            if (Regex.IsMatch(etyEmail.Text, strRegex) == false)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returning true cancels the default back action. A close prompt is shown on the main
        /// thread instead, and a "yes" navigates with an empty route. OPEN_PAGE stops a second
        /// prompt from opening, and no prompt opens at all while a send holds the flag.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;

                    if (await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                                                                      Dictionary.LABEL_QUESTION_VALUE,
                                                                      Dictionary.LABEL_BUTTON_YES_VALUE,
                                                                      Dictionary.LABEL_BUTTON_NO_VALUE))
                    {
                        await navigationService.Navigate("", null);
                    }

                    Constants.OPEN_PAGE = false;
                    return;
                });
            }
            return true;
        }
    }
}
