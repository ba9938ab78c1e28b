/*
 * Sells TAE and data products from a screen of brand tiles, package tiles and an amount picker. On
 * first appearance it fetches the product list once, keeps the raw JSON in strListProducts, builds
 * brand frames in the order the TaeMainProducts setting gives, and simulates a tap on the first
 * one. A brand tap stores the chosen code and name in entries. When TaeMainPackage lists packages
 * for that brand, the tap also fills gdCompany with tiles whose own taps switch the code again.
 * The amount tile opens a list popup that sets the product ID and amount; sending validates these,
 * checks the balance unless the client is on credit, asks for confirmation and calls the sale API.
 * Constants.OPEN_PAGE is a shared flag that keeps popups from overlapping across handlers.
 */
using Melretix.AppCode;
using Melretix.Interfaces;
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

namespace Melretix.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TAEPage : ContentPage
    {
        #region Inicio
        /// <summary>
        /// Makes the page its own binding context and marks it busy; OnAppearing clears IsBusy once
        /// brands and labels are loaded.
        /// </summary>
        public TAEPage()
        {
            InitializeComponent();
            this.BindingContext = this;
            this.IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
        }
        #endregion

        #region Appearing/Disappearing
        /// <summary>
        /// Loading runs on every appearance, but FillProductBrands skips the fetch when brand
        /// frames already exist, so only the first appearance calls the API. The clear icon is set
        /// here because OnDisappearing removes it.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            btnClear.Icon = "alertas_borrar.png";
            await FillProductBrands();
            await InitializeControls();
            this.IsBusy = false;
        }

        /// <summary>
        /// Removes the clear icon, which OnAppearing restores, and writes MainPage into the shared
        /// Constants.ACTUAL_PAGE value when this page leaves the screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            btnClear.Icon = null;
            Constants.ACTUAL_PAGE = "MainPage";
        }
        #endregion

        #region VARIABLES

        ApiService apiService;
        NavigationService navigationService;
        DialogService dialogService;
        /// <summary>
        /// Raw product JSON from the first load. FillProductBrands and OnButtonBrands parse it into
        /// code/brand pairs, and the amount popup receives it unchanged, so it must be set before
        /// any brand tap.
        /// </summary>
        string strListProducts;
        #endregion

        #region INITIALIZE CONTROLS

        /// <summary>
        /// Only assigns localized texts and awaits nothing, so it completes synchronously when
        /// OnAppearing awaits it.
        /// </summary>
        private async Task InitializeControls()
        {
            lblTAE.Text = Dictionary.LABEL_TAE_VALUE;

            etyPhone.Placeholder = Dictionary.LABEL_NUMBER_PHONE_VALUE;
            etyProductText.Placeholder = Dictionary.LABEL_AMOUNT_TAE_VALUE;

            btnSend.Text = Dictionary.LABEL_BUTTON_SEND_VALUE;
        }

        /// <summary>
        /// Each entry in the API's list overwrites the previous one, so the last balance wins; with
        /// swActualiza true it is also written, currency-formatted, into lblSaldo. An empty list
        /// returns 0. A failed call or parse shows an error popup and also returns 0, which makes
        /// btnSend_Clicked treat any positive total as exceeding the balance, e.g. 0 &lt; 100.
        /// </summary>
        private async Task<decimal> GetCurrentBalance(bool swActualiza = true)
        {
            decimal dcmSaldo = 0;
            try
            {
                var jsonBalanceCurrent = await apiService.GetCurrentBalance();
                var balances = JsonConvert.DeserializeObject<List<CurrentBalance>>(jsonBalanceCurrent);

                foreach (var balance in balances)
                {
                    dcmSaldo = Convert.ToDecimal(balance.Balance_Current, Constants.cultureInfo);
                    if (swActualiza)
                    {
                        this.lblSaldo.Text = Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " +
                            Convert.ToDecimal(balance.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }

            return dcmSaldo;
        }

        private async Task FillProductBrands()
        {
            try
            {
                // Returning to the page keeps the existing frames and selection instead of
                // fetching again and adding a second set.
                if (this.slBrands.Children.Count == 0)
                {
                    strListProducts = await apiService.GetProductsSaleType(
                        new SubProductTypes[] { SubProductTypes.TAE, SubProductTypes.Datos });

                    if (!string.IsNullOrEmpty(strListProducts))
                    {
                        // Duplicate codes are dropped, keeping the first occurrence, so each code
                        // yields at most one frame; two entries with code A and different brands
                        // give only the first brand.
                        var objBrands = JsonConvert.DeserializeAnonymousType(strListProducts,
                            new[] { new { code = "", brand = "" } }).ToList()
                            .GroupBy(g => g.code).Select(grp => grp.First());

                        // TaeMainProducts holds ';'-separated entries whose ','-separated second
                        // field is the product code. Frames follow this list's order, not the
                        // API's, so "x,A;y,B" places A before B.
                        var objBrandsPriority = Models.UserConf.TaeMainProducts.Applicative_Value.Split(';');
                        string[] strBrandPriority;
                        foreach (string objBrandPriority in objBrandsPriority)
                        {
                            strBrandPriority = objBrandPriority.Split(',');

                            // A configured code with no matching product, or an entry with no
                            // second field, is skipped, so it gets no frame.
                            var objBrand = objBrands.Where(w => w.code.Equals(strBrandPriority.ElementAtOrDefault(1))).FirstOrDefault();

                            if (objBrand != null)
                            {
                                // The outer frame carries "code|brand" in AutomationId, which the
                                // tap handler splits back into code and name, and it owns the tap
                                // recognizer. Its background uses the border color, so its 3-unit
                                // padding shows as a border around the inner frame.
                                var frameBorder = new Frame
                                {
                                    CornerRadius = 5.0f,
                                    AutomationId = objBrand.code + "|" + objBrand.brand,
                                    HasShadow = false,
                                    WidthRequest = 98,
                                    HeightRequest = 78,
                                    Padding = 3
                                };
                                frameBorder.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                                frameBorder.SetDynamicResource(Frame.BackgroundColorProperty, "FrameBorderColor");

                                var frameImages = new Frame
                                {
                                    CornerRadius = 5.0f,
                                    HasShadow = false,
                                    WidthRequest = 96,
                                    HeightRequest = 76
                                };
                                frameImages.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                                frameImages.SetDynamicResource(Frame.BackgroundColorProperty, "FrameBackgroundColor");

                                var oBrands = new TapGestureRecognizer();
                                oBrands.Tapped += OnButtonBrands;
                                frameBorder.GestureRecognizers.Add(oBrands);

                                // The logo falls back in three steps: a bundled file named
                                // logo_<code>_TAE.png, then stored bytes under that name in
                                // UserConf.ProductsImages, and finally a label with the brand
                                // name.
                                var imageChecker = DependencyService.Get<IImageChecker>();
                                bool exists = imageChecker.DoesImageExist("logo_" + objBrand.code + "_TAE.png");
                                if (exists)
                                {
                                    var imageFrame = new Image
                                    {
                                        HorizontalOptions = LayoutOptions.Center,
                                        Source = "logo_" + objBrand.code + "_TAE.png",
                                        Aspect = Aspect.AspectFit
                                    };
                                    frameImages.Content = imageFrame;
                                }
                                else
                                {
                                    bool errImg = false;
                                    var odbImg = UserConf.ProductsImages.Where(x => x.name.Equals("logo_" + objBrand.code + "_TAE.png")).FirstOrDefault();
                                    if (odbImg != null)
                                    {
                                        if (odbImg.Source != null)
                                        {
                                            // The factory opens a new stream over the stored
                                            // bytes each time, so every load reads from the start.
                                            var imageFrame = new Image
                                            {
                                                HorizontalOptions = LayoutOptions.Center,
                                                Source = ImageSource.FromStream(() => { return new System.IO.MemoryStream(odbImg.Source); }),
                                                Aspect = Aspect.AspectFit
                                            };
                                            frameImages.Content = imageFrame;
                                        }
                                        else
                                            errImg = true;
                                    }
                                    else
                                        errImg = true;

                                    // errImg is set both when no stored image matches the name and
                                    // when the matching entry has no bytes.
                                    if (errImg)
                                    {
                                        var lblCompanyText = new Label
                                        {
                                            HorizontalOptions = LayoutOptions.Center,
                                            VerticalOptions = LayoutOptions.Center,
                                            Text = objBrand.brand,
                                            HorizontalTextAlignment = TextAlignment.Center,
                                            VerticalTextAlignment = TextAlignment.Center
                                        };
                                        frameImages.Content = lblCompanyText;
                                    }
                                }

                                frameBorder.Content = frameImages;
                                this.slBrands.Children.Add(frameBorder);
                            }
                        }

                        // Esta llamada crea un clic en el primer frame para inicializar las opciones

                        Frame first = this.slBrands.Children.FirstOrDefault() as Frame;

                        // If no configured code matched, first is null; the handler then fails
                        // when it reads the frame, and its catch shows the package error popup.
                        OnButtonBrands(first, null);
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Handles a brand frame tap by copying code and name from AutomationId, clearing the
        /// product ID and amount, and moving the selected colors from every frame to this one. It
        /// then rebuilds gdCompany from TaeMainPackage, re-attaches the amount tap on stMonto and
        /// enables phone and send. Being async void, its catch is the only handler for failures
        /// here, including the null sender from FillProductBrands.
        /// </summary>
        private async void OnButtonBrands(object sender, EventArgs e)
        {
            try
            {
                etyProductText.IsVisible = true;

                var frameImage = (Frame)sender;
                var idBrand = frameImage.AutomationId.Split('|');
                this.etyBrandCode.Text = idBrand[0].ToString();
                this.etyBrandText.Text = idBrand[1].ToString();
                this.etyBrandID.Text = string.Empty;
                this.etyProduct.Text = string.Empty;

                foreach (Frame button in this.slBrands.Children)
                {
                    button.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                    button.SetDynamicResource(Frame.BackgroundColorProperty, "FrameBorderColor");
                }

                frameImage.SetDynamicResource(Frame.BorderColorProperty, "FrameSelectedBorderColor");
                frameImage.SetDynamicResource(Frame.BackgroundColorProperty, "FrameSelectedBorderColor");

                this.etyProductText.Text = string.Empty;
                this.gdCompany.IsVisible = false;
                this.gdCompany.Children.Clear();

                var listObjBrandPackage = new List<TAEBrandsPackage>();

                var objBrands = JsonConvert.DeserializeAnonymousType(strListProducts,
                    new[] { new { code = "", brand = "" } }).ToList()
                    .GroupBy(g => g.code).Select(grp => grp.First());

                // TaeMainPackage holds ';'-separated entries shaped code:pkg,pkg, and only the
                // first entry whose code equals the selected brand is used. With "A:A,B;C:C" and
                // brand A, column 0 shows the recharge label for A and column 1 the label fetched
                // for B. A matching entry without ':' throws on objImage[1] and ends in the catch.
                var PackageImages = Models.UserConf.TaeMainPackage.Applicative_Value.Split(';');
                foreach (string objImages in PackageImages)
                {
                    var objImage = objImages.Split(':');
                    if (objImage[0].Equals(this.etyBrandCode.Text))
                    {
                        this.gdCompany.IsVisible = true;
                        int col = 0;
                        string[] packs = objImage[1].Split(',');

                        foreach (var objPackage in packs)
                        {
                            // Package codes missing from the product list are skipped without
                            // taking a column, so col counts only added tiles.
                            var objBrand = objBrands.Where(w => w.code.Equals(objPackage)).FirstOrDefault();
                            if (objBrand != null)
                            {
                                string strDescription = string.Empty;
                                // The tile for the brand's own code gets the local recharge label.
                                // Every other tile's text comes from one awaited API call, so
                                // tiles are added one at a time.
                                if (objBrand.code.Equals(this.etyBrandCode.Text))
                                    strDescription = Dictionary.LABEL_RECHARGE_VALUE;
                                else
                                {
                                    strDescription = await apiService.SetLabel(Constants.LABEL_TAE_BRAND_CODE + objBrand.code);
                                }

                                // As with brand frames, AutomationId holds "code|brand" for
                                // OnButtonBrandsPackage, and the outer layout's 1-unit padding
                                // shows its background as a border.
                                var spFrame = new StackLayout
                                {
                                    Padding = 1,
                                    HeightRequest = 62,
                                    AutomationId = objBrand.code + "|" + objBrand.brand
                                };
                                spFrame.SetDynamicResource(StackLayout.BackgroundColorProperty, "SegmentStackBorderColor");

                                var spFrameCompany = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    Padding = 2,
                                    HeightRequest = 62
                                };
                                spFrameCompany.SetDynamicResource(StackLayout.BackgroundColorProperty, "SegmentStackBackgroundColor");

                                var lblCompanyText = new Label
                                {
                                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                                    VerticalOptions = LayoutOptions.CenterAndExpand,
                                    HorizontalTextAlignment = TextAlignment.Center,
                                    VerticalTextAlignment = TextAlignment.Center,
                                    Text = strDescription,
                                    FontSize = 16,
                                    Margin = 5
                                };
                                lblCompanyText.SetDynamicResource(Label.TextColorProperty, "SegmentStackTextColor");

                                var oBrands = new TapGestureRecognizer();
                                oBrands.Tapped += OnButtonBrandsPackage;
                                spFrame.GestureRecognizers.Add(oBrands);

                                spFrameCompany.Children.Add(lblCompanyText);
                                spFrame.Children.Add(spFrameCompany);

                                this.gdCompany.Children.Add(spFrame, col, 0);
                                col += 1;
                            }
                        }

                        break;
                    }
                }

                // When tiles exist, only the first is processed: it gets the selected colors, and
                // its code and name replace the brand values, making the first package the default
                // selection. If the matched entry produced no tiles, gdCompany is visible but
                // empty and this loop does nothing. The phone entry, send button and amount tap
                // then stay as they were.
                if (this.gdCompany.IsVisible)
                {
                    foreach (StackLayout mtsMenu in this.gdCompany.Children)
                    {
                        foreach (StackLayout spMenu in mtsMenu.Children)
                        {
                            spMenu.SetDynamicResource(StackLayout.BackgroundColorProperty, "SegmentStackSelectedBackgroundColor");
                            foreach (Label lblMenu in spMenu.Children)
                            {
                                lblMenu.SetDynamicResource(Label.TextColorProperty, "SegmentStackSelectedColor");
                            }
                        }

                        var idCode = mtsMenu.AutomationId.Split('|');
                        this.etyBrandCode.Text = idCode[0].ToString();
                        this.etyBrandText.Text = idCode[1].ToString();
                        this.etyBrandID.Text = string.Empty;
                        this.etyProduct.Text = string.Empty;

                        this.etyPhone.IsEnabled = true;
                        this.btnSend.IsEnabled = true;

                        // Clearing first keeps a single recognizer on stMonto however often a
                        // brand or package is chosen, so one tap opens the amount list once.
                        this.stMonto.GestureRecognizers.Clear();
                        var cGet = new TapGestureRecognizer();
                        cGet.Tapped += TapGestureRecognizer_Tapped;
                        this.stMonto.GestureRecognizers.Add(cGet);

                        break;
                    }
                }
                else
                {
                    // With no package entry for the brand, the brand code itself stays selected
                    // and the form is enabled directly.
                    this.etyPhone.IsEnabled = true;
                    this.btnSend.IsEnabled = true;

                    this.stMonto.GestureRecognizers.Clear();
                    var cGet = new TapGestureRecognizer();
                    cGet.Tapped += TapGestureRecognizer_Tapped;
                    this.stMonto.GestureRecognizers.Add(cGet);
                }

            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_PACKAGE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        /// <summary>
        /// Handles a package tile tap by making the tile's "code|brand" the selection and clearing
        /// amount and product ID, so an amount picked for another package is not reused. Every tile
        /// is reset to normal colors before this one gets the selected ones. The casts rely on the
        /// shape built in OnButtonBrands: tile, then inner StackLayout, then Label.
        /// </summary>
        private async void OnButtonBrandsPackage(object sender, EventArgs e)
        {
            try
            {
                etyProductText.IsVisible = true;

                var spFrame = (StackLayout)sender;
                var idCode = spFrame.AutomationId.Split('|');
                this.etyBrandCode.Text = idCode[0].ToString();
                this.etyBrandText.Text = idCode[1].ToString();
                this.etyBrandID.Text = string.Empty;
                this.etyProduct.Text = string.Empty;

                this.etyProductText.Text = string.Empty;

                this.etyPhone.IsEnabled = true;
                this.btnSend.IsEnabled = true;

                this.stMonto.GestureRecognizers.Clear();
                var cGet = new TapGestureRecognizer();
                cGet.Tapped += TapGestureRecognizer_Tapped;
                this.stMonto.GestureRecognizers.Add(cGet);

                foreach (StackLayout mtsMenu in this.gdCompany.Children)
                {
                    foreach (StackLayout spMenu in mtsMenu.Children)
                    {
                        spMenu.SetDynamicResource(StackLayout.BackgroundColorProperty, "SegmentStackBackgroundColor");
                        foreach (Label lblMenu in spMenu.Children)
                        {
                            lblMenu.SetDynamicResource(Label.TextColorProperty, "SegmentStackTextColor");
                        }
                    }
                }

                foreach (StackLayout spMenu in spFrame.Children)
                {
                    spMenu.SetDynamicResource(StackLayout.BackgroundColorProperty, "SegmentStackSelectedBackgroundColor");
                    foreach (Label lblMenu in spMenu.Children)
                    {
                        lblMenu.SetDynamicResource(Label.TextColorProperty, "SegmentStackSelectedColor");
                    }
                }
            }
            catch (Exception)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }

        private async void btnSend_Clicked(object sender, EventArgs e)
        {
            // The shared flag makes a second press, or one while another popup is open, do
            // nothing. Early returns inside try still pass through finally, which clears the flag,
            // restores the clear icon and ends the busy state.
            if (Constants.OPEN_PAGE == false)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    if (string.IsNullOrEmpty(this.etyBrandText.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_BRAND_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }
                    if (string.IsNullOrEmpty(this.etyPhone.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_PHONE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }
                    // etyPhone_TextChanged keeps only digits, so this demands exactly 10 digits.
                    if (etyPhone.Text.Length != 10)
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_PHONE_LENGHT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }
                    // etyProduct is filled only by the amount list popup, so this rejects sending
                    // before an amount is chosen.
                    if (string.IsNullOrEmpty(this.etyProduct.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_AMOUNT_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    this.btnClear.Icon = null;

                    this.IsBusy = true;

                    // Text that does not parse under Constants.cultureInfo throws here and ends in
                    // the send error popup.
                    var dbTotal = Convert.ToDecimal(this.etyProduct.Text, Constants.cultureInfo);

                    #region Información del cliente

                    // Credit clients skip the balance check. Any other type, or no type, needs a
                    // balance at least equal to the total; 80.00 against 100.00 shows the "05"
                    // message with the balance. The balance is read with swActualiza false, so the
                    // check leaves lblSaldo unchanged.
                    if (UserConf.NewClientInfo.Client_Info.Client_Type != null)
                    {
                        var strClientType = UserConf.NewClientInfo.Client_Info.Client_Type.ToString();
                        if (strClientType.Equals(ClientTypes.Credit.ToString()))
                        {
                            // Nuevo esquema si el usuario es un crédito, vende sin importar el saldo que tenga.
                            await ContinueSale(dbTotal);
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
                                var strErr = apiService.GetCodeDescription("05");
                                await dialogService.ShowAlertPopup(strErr + "\n"
                                    + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dbSaldo.ToString("c", Constants.cultureInfo),
                                    Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                            }
                        }
                    }
                    else
                    {
                        // Same balance check as above, for clients with no type set.
                        var dbSaldo = await GetCurrentBalance(false);
                        if (dbSaldo >= dbTotal)
                        {
                            await ContinueSale(dbTotal);
                        }
                        else
                        {
                            var strErr = apiService.GetCodeDescription("05");
                            await dialogService.ShowAlertPopup(strErr + "\n"
                                + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dbSaldo.ToString("c", Constants.cultureInfo),
                                Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                        }
                    }

                    #endregion

                }

                catch (Exception)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_SEND_TRANSACTION_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    this.btnClear.Icon = "alertas_borrar.png";
                    this.IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        /// <summary>
        /// Builds the confirmation text from phone, brand name and formatted total. Only on yes
        /// does it call SaleTAE with the phone, the product ID from etyBrandID and the amount text.
        /// Exceptions, including a null response reaching responseCode, are not caught here and
        /// land in btnSend_Clicked's catch.
        /// </summary>
        private async Task ContinueSale(decimal dbTotal)
        {
            var strQuestion = await apiService.StringFormatQuestion(string.Format(Dictionary.LABEL_QUESTION_TAE_VALUE,
                                    this.etyPhone.Text, this.etyBrandText.Text, dbTotal.ToString("c", Constants.cultureInfo)));

            bool answer = await dialogService.ShowQuestionPopup(strQuestion,
                Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);
            if (answer)
            {
                var objTransactionResponse =
                    await apiService.SaleTAE(this.etyPhone.Text, this.etyBrandID.Text, this.etyProduct.Text);

                // Clearing also refreshes the balance, awaited so lblSaldo holds the new balance
                // when it is read for the ticket.
                await ClearControls();

                // The result is judged by its description text: one containing "Error" shows an
                // alert, anything else a ticket.
                var strCodeDescription = apiService.GetCodeDescription(objTransactionResponse.responseCode);
                if (strCodeDescription.Contains("Error"))
                {
                    await dialogService.ShowAlertPopup(strCodeDescription, Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                }
                else
                {
                    // The folio line appears only when a provider folio exists and the response
                    // code is "00"; the refreshed balance from lblSaldo always follows after a
                    // newline.
                    await dialogService.ShowTicketPopup(((objTransactionResponse.providerFolio != null
                        && objTransactionResponse.responseCode == "00")
                        ? Dictionary.LABEL_FOLIO_VALUE + ": " + objTransactionResponse.providerFolio : "")
                        + "\n" + lblSaldo.Text, objTransactionResponse.providerFolio, "TAE");
                }
            }
        }

        /// <summary>
        /// Opens the amount list for the selected brand code with the raw product JSON and copies
        /// the chosen item back. "$100" becomes "100" in etyProduct and 100 with two decimals under
        /// Constants.cultureInfo in etyProductText, and itemValue becomes the product ID. The
        /// sender is never read, so etyPhone_Completed can pass null.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (Constants.OPEN_PAGE == false)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    var objList = await dialogService.ShowListViewPopup(strListProducts, "TAEPage", this.etyBrandCode.Text, false);

                    if (objList != null)
                    {
                        ListProducts objItem = (ListProducts)objList;

                        // etyProduct is set before the parse below, so an itemText that does not
                        // parse leaves the new amount there without updating etyBrandID, and the
                        // catch shows the amount error.
                        this.etyProduct.Text = objItem.itemText.Replace('$', ' ').Trim();
                        this.etyProductText.Text = Convert.ToDecimal(objItem.itemText.Replace('$', ' ').Trim(), Constants.cultureInfo)
                            .ToString("0.00", Constants.cultureInfo);
                        this.etyBrandID.Text = objItem.itemValue;
                    }
                }
                catch (Exception)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_SELECT_AMOUNT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        private async void btnInicio_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("MainPage", null);
        }

        private void btnSalir_Clicked(object sender, EventArgs e)
        {
            // Reuses the hardware back handling, so this button asks the close-app question too.
            OnBackButtonPressed();
        }

        private void btnClear_Clicked(object sender, EventArgs e)
        {
            // ClearControls' task is not awaited, so the handler returns before the balance
            // refresh finishes; GetCurrentBalance handles its own errors.
            ClearControls();
        }

        /// <summary>
        /// Empties phone, amount and product ID but keeps the brand selection, then refreshes the
        /// balance label.
        /// </summary>
        private async Task ClearControls()
        {
            this.etyPhone.Text = string.Empty;
            this.etyProductText.Text = string.Empty;
            this.etyBrandID.Text = string.Empty;
            this.etyProduct.Text = string.Empty;
            await GetCurrentBalance();
        }

        #endregion

        #region EVENTOS

        private void etyPhone_Completed(object sender, EventArgs e)
        {
            // Pressing return in the phone field goes straight to the amount list when no amount
            // is shown yet.
            if (!string.IsNullOrEmpty(this.etyPhone.Text) && string.IsNullOrEmpty(this.etyProductText.Text))
                TapGestureRecognizer_Tapped(null, null);
        }

        private void etyPhone_TextChanged(object sender, TextChangedEventArgs e)
        {
            // When the text fails the configured Regex_Only_Numbers pattern, every non-digit is
            // stripped, so pasted "55-12" becomes "5512".
            if (!Regex.IsMatch(etyPhone.Text, (Models.UserConf.Regex_Only_Numbers.Applicative_Value), RegexOptions.CultureInvariant))
            {
                etyPhone.Text = Regex.Replace(etyPhone.Text, "[^0-9]", "");
            }
        }

        #endregion

        #region Eventos de Botones

        /// <summary>
        /// Always returns true, so the platform never handles back itself. When no popup is open,
        /// it asks on the main thread whether to close and navigates to an empty route on yes. The
        /// flag is set inside the queued action and cleared after the question whatever the answer.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Constants.OPEN_PAGE == false)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;
                    bool answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE,
                                Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);

                    if (answer)
                        await navigationService.Navigate("", null);
                    Constants.OPEN_PAGE = false;
                });
            }
            return true;
        }

        #endregion
    }
}
