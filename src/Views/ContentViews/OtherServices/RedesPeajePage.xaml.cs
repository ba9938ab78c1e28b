#pragma warning disable 1591

namespace Melretix.Views.ContentViews.OtherServices {
    using System;
    using System.Linq;
    using Xamarin.Forms;
    
    
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class RedesPeajePage : ContentPage {
        
        private Melretix.Services.NavigationService navigationService;
        
        private Melretix.Services.ApiService apiService;
        
        private Melretix.Services.DialogService dialogService;
        
        private string strData;
        
        private string strListProducts;
        
        /// <summary>
        /// The page stays busy from construction until OnAppearing has built the tiles and set the
        /// texts.
        /// </summary>
        public RedesPeajePage(string strDataRedesPeaje) {
            this.InitializeComponent();
            this.BindingContext = this;
            base.IsBusy = true;
            this.apiService = new Melretix.Services.ApiService();
            this.dialogService = new Melretix.Services.DialogService();
            this.navigationService = new Melretix.Services.NavigationService();
            this.strData = strDataRedesPeaje;
        }
        
        protected override async void OnAppearing() {
            base.OnAppearing();
            // The clear icon only belongs to the sale form. While the brand grid shows there is
            // nothing to clear.
            if (this.slBrandSelect.IsVisible) {
                this.btnClear.Icon = null;
            }
            else {
                this.btnClear.Icon = "alertas_borrar.png";
            }
            await this.FillProductBrands();
            await this.InitializeControls();
            base.IsBusy = false;
        }
        
        protected override void OnDisappearing() {
            base.OnDisappearing();
            Melretix.AppCode.Constants.ACTUAL_PAGE = "OtherServicesPage";
        }
        
        private async System.Threading.Tasks.Task InitializeControls() {
            this.lblOtherServices.Text = Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_VALUE;
            this.btnAtras.Text = Melretix.AppCode.Dictionary.LABEL_BUTTON_BACK_VALUE;
            this.lblServicesNo.Text = Melretix.AppCode.Dictionary.LABEL_NO_SERVICES_VALUE;
            this.btnSend.Text = Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_BUTTON_SEND_VALUE;
            this.etyTag.Placeholder = Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_TAG_VALUE;
            this.etyProductText.Placeholder = Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_AMOUNT_VALUE;
        }
        
        private async System.Threading.Tasks.Task FillProductBrands() {
            try {
                // Tiles are built only once: a grid that already has children is left as it is.
                // Coming back to the page neither fetches again nor adds duplicate tiles.
                // strListProducts is kept for the amount list in stMonto_Tapped.
                if ((this.gdCompanys.Children.Count == 0)) {
                    this.strListProducts = await this.apiService.GetProductsSaleType(Melretix.Models.SubProductTypes.RedesDePeaje);
                    if ((string.IsNullOrEmpty(this.strListProducts) == false)) {
                        this.lblNoServicios.IsVisible = false;
                        this.gdCompanys.IsVisible = true;
                        var jsonRedesPeaje = Newtonsoft.Json.JsonConvert.DeserializeAnonymousType(this.strListProducts, new[] {new {
                                    product = "",
                                    brand = "",
                                    amount = 0.0,
                                    code = "",
                                    productName = "",
                                    permissions = ""}});
                        var dataProducts = jsonRedesPeaje.ToList().OrderBy(s => s.productName);
                        // Which tiles appear, and in what order, follows this setting, not the
                        // product list. Entries are separated by ';', and the second ','-separated
                        // part of each must equal a product's "product" field. An entry without a
                        // ',' throws and lands in the catch below.
                        string[] strBrand = Melretix.Models.UserConf.RedesPeajeMainProducts.Applicative_Value.Split(';');
                        string[] strBrandPriority;
                        int columna = 0;
                        int renglon = 0;
                        for (int i = 0; i < strBrand.Length; i++) {
                            strBrandPriority = strBrand[i].Split(',');
                            // A product named in the setting but missing from the list is skipped
                            // and takes no grid cell.
                            var dataOtrosServicios = dataProducts.Where(w => w.product.Equals(strBrandPriority[1])).FirstOrDefault();
                            if ((dataOtrosServicios != null)) {
                                Frame frame = new Frame();
                                frame.CornerRadius = 5;
                                frame.HasShadow = false;
                                // Stored as code|product|brand and split apart again in
                                // OnButtonBrands. A '|' inside any part would shift those fields.
                                frame.AutomationId = ((dataOtrosServicios.code).ToString() + ("|" + (dataOtrosServicios.product + ("|" + dataOtrosServicios.brand))));
                                frame.SetDynamicResource(Frame.BorderColorProperty, "FrameBorderColor");
                                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "FrameBackgroundColor");
                                Image img = new Image();
                                img.HorizontalOptions = LayoutOptions.Center;
                                img.Source = ("logo_" + (dataOtrosServicios.product).ToString() + "_OTHER_SERVICES.png");
                                img.WidthRequest = 95;
                                img.HeightRequest = 95;
                                var tapGestureRecognizer = new TapGestureRecognizer();
                                tapGestureRecognizer.Tapped += OnButtonBrands;
                                frame.GestureRecognizers.Add(tapGestureRecognizer);
                                frame.Content = img;
                                this.gdCompanys.Children.Add(frame, columna, renglon);
                                // Three tiles per row. After column 2 the next tile goes to column
                                // 0 of the next row, so the fourth tile lands at column 0, row 1.
                                if ((columna == 2)) {
                                    columna = 0;
                                    renglon++;
                                }
                                else {
                                    columna++;
                                }
                            }
                        }
                    }
                    else {
                        this.gdCompanys.IsVisible = false;
                        this.lblNoServicios.IsVisible = true;
                    }
                }
            }
            catch (Exception) {
                // Any failure here, including a malformed setting or response, keeps the tiles
                // already added and shows one alert.
                await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_ERROR_PRODUCTS_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }
        
        /// <summary>
        /// Switches from the brand grid to the sale form for the tapped tile, emptying the values
        /// left by an earlier brand.
        /// </summary>
        private async void OnButtonBrands(object sender, EventArgs e) {
            try {
                Frame frame = ((Frame)(sender));
                var infBrand = frame.AutomationId.Split('|');
                this.etyBrandCode.Text = (infBrand[0]).ToString();
                this.imgService.Source = ("logo_" + (infBrand[1] + "_OTHER_SERVICES.png"));
                this.etyBrand.Text = (infBrand[2]).ToString().ToLower();
                this.etyTag.Text = string.Empty;
                this.etyFee.Text = string.Empty;
                this.etyProductText.Text = string.Empty;
                this.etyProduct.Text = string.Empty;
                this.slBrandSelect.IsVisible = false;
                this.slVenta.IsVisible = true;
                this.btnAtras.IsVisible = true;
                this.slTotals.IsVisible = false;
                this.btnClear.Icon = "alertas_borrar.png";
            }
            catch (Exception) {
                await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_OTHER_SERVICES_ERROR_PRODUCTS_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
            }
        }
        
        private async void stMonto_Tapped(object sender, EventArgs e) {
            // OPEN_PAGE is shared between pages and blocks a second popup while one is open. The
            // finally block always releases it.
            if ((Melretix.AppCode.Constants.OPEN_PAGE
                        == false)) {
                Melretix.AppCode.Constants.OPEN_PAGE = true;
                try {
                    double dbSubTotal = 0;
                    double dbFee = 0;
                    double dbTotal = 0;
                    object result = await this.dialogService.ShowListViewPopup(this.strListProducts, "RedesPeajePage", this.etyBrandCode.Text);
                    // A null result means the popup closed without a choice, and the form is left
                    // unchanged.
                    if ((result != null)) {
                        Melretix.Models.ListProducts selectedProduct = ((Melretix.Models.ListProducts)(result));
                        // itemText holds the amount with a '$'. For example, "$100" stores "100"
                        // here and "100.00" in the shown field.
                        this.etyProduct.Text = selectedProduct.itemText.Replace('$', ' ').Trim();
                        this.etyProductText.Text = Convert.ToDecimal(selectedProduct.itemText.Replace('$', ' ').Trim(), Melretix.AppCode.Constants.cultureInfo).ToString("0.00", Melretix.AppCode.Constants.cultureInfo);
                        // itemValue is "productCode|fee". For example, amount 100 with fee "5"
                        // gives total 105 and shows the totals panel. With an empty fee part, fee
                        // and total stay 0 and the panel keeps its previous visibility.
                        string[] strValues = selectedProduct.itemValue.Split('|');
                        this.etyProductCode.Text = (strValues[0]).ToString();
                        this.etyFee.Text = (strValues[1]).ToString();
                        if (string.IsNullOrEmpty(strValues[1]) == false) {
                            dbSubTotal = Convert.ToDouble(this.etyProduct.Text, Melretix.AppCode.Constants.cultureInfo);
                            dbFee = Convert.ToDouble(this.etyFee.Text, Melretix.AppCode.Constants.cultureInfo);
                            dbTotal = (dbSubTotal + dbFee);
                            if ((dbFee > 0)) {
                                this.slTotals.IsVisible = true;
                            }
                            else {
                                this.slTotals.IsVisible = false;
                            }
                        }
                        // Written even without a fee, showing zero amounts in that case.
                        this.lblComision.Text = ((Melretix.AppCode.Dictionary.LABEL_COMMISSION_VALUE + ": ") 
                                    + dbFee.ToString("c", Melretix.AppCode.Constants.cultureInfo));
                        this.lblTotal.Text = ((Melretix.AppCode.Dictionary.LABEL_TOTAL_VALUE + ": ") 
                                    + dbTotal.ToString("c", Melretix.AppCode.Constants.cultureInfo));
                        this.etyTotal.Text = dbTotal.ToString(Melretix.AppCode.Constants.cultureInfo);
                    }
                }
                catch (Exception) {
                    await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_ERROR_SELECT_AMOUNT_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally {
                    Melretix.AppCode.Constants.OPEN_PAGE = false;
                }
            }
        }
        
        private async void btnSend_Clicked(object sender, EventArgs e) {
            if ((Melretix.AppCode.Constants.OPEN_PAGE
                        == false)) {
                Melretix.AppCode.Constants.OPEN_PAGE = true;
                try {
                    // The inner catch shows the alert. The outer finally restores the icon, the
                    // busy state and the guard even when the alert or the sale throws.
                    try {
                        // The tag is checked before the amount, so one tap shows at most one
                        // alert.
                        if ((string.IsNullOrEmpty(this.etyTag.Text) == true)) {
                            await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_ERROR_TAG_EMPTY_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                        }
                        else {
                            if ((string.IsNullOrEmpty(this.etyProduct.Text) == true)) {
                                await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_ERROR_AMOUNT_EMPTY_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                            }
                            else {
                                this.btnClear.Icon = null;
                                base.IsBusy = true;
                                string strResultSale = string.Empty;
                                // The stored values from stMonto_Tapped are used as they are, not
                                // recomputed.
                                double dbSubTotal = Convert.ToDouble(this.etyProduct.Text, Melretix.AppCode.Constants.cultureInfo);
                                double dbFee = Convert.ToDouble(this.etyFee.Text, Melretix.AppCode.Constants.cultureInfo);
                                double dbTotal = Convert.ToDouble(this.etyTotal.Text, Melretix.AppCode.Constants.cultureInfo);
                                // Only "Credit" clients skip the balance check. A client with no
                                // type is checked like any other.
                                if ((Melretix.Models.UserConf.NewClientInfo.Client_Info.Client_Type != null)) {
                                    if ((Melretix.Models.UserConf.NewClientInfo.Client_Info.Client_Type.ToString().Equals("Credit") == false)) {
                                        // false leaves the balance label as it is. The label is
                                        // refreshed in ClearControls after a confirmed sale.
                                        double dcmSaldo = await this.GetCurrentBalance(false);
                                        if ((dcmSaldo >= dbTotal)) {
                                            await this.ContinueSale(dbSubTotal, dbFee, dbTotal);
                                        }
                                        else {
                                            // The description of code "05" plus the current
                                            // balance forms the shortfall message.
                                            var strErrorDescription = this.apiService.GetCodeDescription("05");
                                            await this.dialogService.ShowAlertPopup(((strErrorDescription + ("\n" 
                                                                    + (Melretix.AppCode.Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": ")))
                                                            + dcmSaldo.ToString("c", Melretix.AppCode.Constants.cultureInfo)), Melretix.AppCode.Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                                        }
                                    }
                                    else {
                                        await this.ContinueSale(dbSubTotal, dbFee, dbTotal);
                                    }
                                }
                                else {
                                    double dcmSaldo = await this.GetCurrentBalance(false);
                                    if ((dcmSaldo >= dbTotal)) {
                                        await this.ContinueSale(dbSubTotal, dbFee, dbTotal);
                                    }
                                    else {
                                        var strErrorDescription = this.apiService.GetCodeDescription("05");
                                        await this.dialogService.ShowAlertPopup(((strErrorDescription + ("\n" 
                                                                + (Melretix.AppCode.Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": ")))
                                                        + dcmSaldo.ToString("c", Melretix.AppCode.Constants.cultureInfo)), Melretix.AppCode.Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception) {
                        await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_ERROR_SEND_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
                    }
                }
                finally {
                    this.btnClear.Icon = "alertas_borrar.png";
                    base.IsBusy = false;
                    Melretix.AppCode.Constants.OPEN_PAGE = false;
                }
            }
        }
        
        private async System.Threading.Tasks.Task ContinueSale(double dbSubTotal, double dbFee, double dbTotal) {
            // A "no" answer ends here without calling the sale service.
            var answer = await this.dialogService.ShowQuestionPopup((await this.apiService.StringFormatQuestion(string.Format(Melretix.AppCode.Dictionary.LABEL_REDES_PEAJE_QUESTION_VALUE, this.etyBrand.Text.ToUpper().Trim(), this.etyTag.Text, dbSubTotal.ToString("c", Melretix.AppCode.Constants.cultureInfo), dbFee.ToString("c", Melretix.AppCode.Constants.cultureInfo), dbTotal.ToString("c", Melretix.AppCode.Constants.cultureInfo)))), Melretix.AppCode.Dictionary.LABEL_QUESTION_VALUE, Melretix.AppCode.Dictionary.LABEL_BUTTON_YES_VALUE, Melretix.AppCode.Dictionary.LABEL_BUTTON_NO_VALUE);
            if (answer) {
                Melretix.Models.TransactionResponse rspSale = await this.apiService.SaleRedesPeaje(this.etyTag.Text, this.etyBrand.Text, this.etyProductCode.Text, dbSubTotal, dbFee, dbTotal);
                // The form is reset and the balance label refreshed before the outcome is shown,
                // whatever the outcome. The ticket below therefore carries the balance read after
                // the sale.
                await this.ClearControls();
                string strCodeDescription = this.apiService.GetCodeDescription(rspSale.responseCode);
                // Failure is recognised by the description text containing "Error", not by the
                // response code itself.
                if (strCodeDescription.Contains("Error")) {
                    await this.dialogService.ShowAlertPopup(strCodeDescription, Melretix.AppCode.Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                }
                else {
                    // The folio line is added only when the response has a folio and code "00".
                    // Otherwise the ticket starts with the balance line.
                    await this.dialogService.ShowTicketPopup((((rspSale.providerFolio != null) 
                                    && (rspSale.responseCode == "00")) 
                                    ? (Melretix.AppCode.Dictionary.LABEL_FOLIO_VALUE + (": " + rspSale.providerFolio)) 
                                    : "") + "\n" + this.lblSaldo.Text, rspSale.providerFolio, this.etyBrandCode.Text);
                }
            }
        }
        
        private async System.Threading.Tasks.Task ClearControls() {
            this.etyTag.Text = string.Empty;
            this.etyProduct.Text = string.Empty;
            this.etyProductText.Text = string.Empty;
            this.etyFee.Text = string.Empty;
            this.slVenta.IsVisible = false;
            this.slBrandSelect.IsVisible = true;
            this.slTotals.IsVisible = false;
            this.btnAtras.IsVisible = false;
            this.btnClear.Icon = null;
            await this.GetCurrentBalance();
        }
        
        /// <summary>
        /// With several entries the last one wins, and an empty list returns 0. On failure an alert
        /// is shown and 0 is returned, so the send check then rejects any total above 0.
        /// </summary>
        private async System.Threading.Tasks.Task<double> GetCurrentBalance(bool swActualiza = true) {
            double dcmSaldo = 0;
            try {
                var json_responseCurrentBalance = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Melretix.Models.CurrentBalance>>(await this.apiService.GetCurrentBalance());
                foreach (var rspCurrentBalance in json_responseCurrentBalance) {
                    dcmSaldo = Convert.ToDouble(rspCurrentBalance.Balance_Current, Melretix.AppCode.Constants.cultureInfo);
                    if (swActualiza) {
                        this.lblSaldo.Text = (Melretix.AppCode.Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": ") 
                                    + Convert.ToDecimal(rspCurrentBalance.Balance_Current, Melretix.AppCode.Constants.cultureInfo).ToString("c", Melretix.AppCode.Constants.cultureInfo);
                    }
                }
            }
            catch (Exception) {
                await this.dialogService.ShowAlertPopup(Melretix.AppCode.Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE, Melretix.AppCode.Dictionary.LABEL_ERROR_VALUE, "Error");
            }
            return dcmSaldo;
        }
        
        /// <summary>
        /// Unlike clear, this also forgets the chosen brand and returns to the grid.
        /// </summary>
        private void btnAtras_Clicked(object sender, EventArgs e) {
            this.etyTag.Text = string.Empty;
            this.etyProduct.Text = string.Empty;
            this.etyProductText.Text = string.Empty;
            this.etyFee.Text = string.Empty;
            this.etyBrandCode.Text = string.Empty;
            this.etyBrand.Text = string.Empty;
            this.slVenta.IsVisible = false;
            this.slTotals.IsVisible = false;
            this.slBrandSelect.IsVisible = true;
            this.btnAtras.IsVisible = false;
            this.btnClear.Icon = null;
        }
        
        /// <summary>
        /// Empties the entered values but keeps the chosen brand and the sale form.
        /// </summary>
        private void btnClear_Clicked(object sender, EventArgs e) {
            this.etyTag.Text = string.Empty;
            this.etyProduct.Text = string.Empty;
            this.etyProductText.Text = string.Empty;
            this.etyFee.Text = string.Empty;
            this.slTotals.IsVisible = false;
        }
        
        /// <summary>
        /// Always returns true, so the system back button never closes this page directly. The
        /// question is asked on the main thread, and only while no popup holds OPEN_PAGE. A press
        /// during a popup is ignored.
        /// </summary>
        protected override bool OnBackButtonPressed() {
            if ((Melretix.AppCode.Constants.OPEN_PAGE == false)) {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => {
                    Melretix.AppCode.Constants.OPEN_PAGE = true;
                    var answer = await this.dialogService.ShowQuestionPopup(Melretix.AppCode.Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Melretix.AppCode.Dictionary.LABEL_QUESTION_VALUE, Melretix.AppCode.Dictionary.LABEL_BUTTON_YES_VALUE, Melretix.AppCode.Dictionary.LABEL_BUTTON_NO_VALUE);
                    if (answer) {
                        await this.navigationService.Navigate("");
                    }
                    Melretix.AppCode.Constants.OPEN_PAGE = false;
                });
            }
            return true;
        }
    }
}
