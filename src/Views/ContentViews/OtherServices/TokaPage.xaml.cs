/*
 * Runs a two-mode screen for Toka card sales. In cash-in the user types name, reference and amount
 * and sends in one step; in cash-out the reference is validated first, then the server's amount is
 * shown before sending. OnAppearing runs InitializeControls, which loads one product, fills hidden
 * entries (brand code, sptID, fee, product code) and sets etyTokaType to "in" or "out"; the later
 * handlers branch on that text. Cash-out amounts are kept in the shared
 * UserConf.newSaleTokaServices: btnNext_Clicked writes them, and btnSend_Clicked and
 * ContinueSaleTokaOut read them, so Next must succeed before Send. Handlers that show dialogs or
 * call the service take the shared Constants.OPEN_PAGE flag first and release it after, so a
 * second tap during a run does nothing.
 */
using Melretix.AppCode;
using Melretix.Models;
using Melretix.Services;
using Melretix.Utils;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;

namespace Melretix.Views.ContentViews.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TokaPage : ContentPage
    {
        #region Variables Globales

        /// <summary>
        /// Service helpers, each created once in the constructor and reused by every handler.
        /// </summary>
        NavigationService navigationService;
        ApiService apiService;
        DialogService dialogService;

        /// <summary>
        /// Selector passed to the constructor: "22" asks for the cash-in product list, "23" for
        /// cash-out, and any other value loads nothing.
        /// </summary>
        string strData = string.Empty;
        /// <summary>
        /// Raw JSON product list; it stays empty when strData matches neither selector, and then
        /// InitializeControls skips all product setup.
        /// </summary>
        string strListProducts = string.Empty;

        #endregion
        /// <summary>
        /// BindingContext is the page itself, so XAML bindings such as a busy indicator can read
        /// IsBusy. IsBusy starts true and is cleared only after OnAppearing's loading finishes.
        /// </summary>
        public TokaPage(string strDataToka)
        {
            InitializeComponent();
            BindingContext = this;
            IsBusy = true;

            apiService = new ApiService();
            dialogService = new DialogService();
            navigationService = new NavigationService();
            strData = strDataToka;
        }
        /// <summary>
        /// Runs on every appearance, so product, fee, balance and the cleared entries are reloaded
        /// each time the page is shown again.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            await InitializeControls();
            IsBusy = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Marks the other-services page as the current page once this page leaves the screen.
            Constants.ACTUAL_PAGE = "OtherServicesPage";
        }
        /// <summary>
        /// Sets all on-screen texts, requests the product for strData, copies its fields into
        /// hidden entries, then picks the layout by brand code and loads the balance.
        /// </summary>
        private async Task InitializeControls()
        {
            #region Textos en Pantalla
            lblOtherServices.Text = Dictionary.LABEL_OTHER_SERVICES_VALUE;
            btnAtras.Text = Dictionary.LABEL_BUTTON_BACK_VALUE;
            etyName.Placeholder = Dictionary.LABEL_OTHER_SERVICES_USER_VALUE;
            etyProxy.Placeholder = Dictionary.LABEL_OTHER_SERVICES_REFERENCE_VALUE;
            etyAmount.Placeholder = Dictionary.LABEL_OTHER_SERVICES_AMOUNT_VALUE;
            etyIdentify.Placeholder = Dictionary.LABEL_OTHER_SERVICES_IDENTITY_VALUE;
            lblTitleOrder.Text = Dictionary.LABEL_OTHER_SERVICES_TITLE_ORDER_VALUE;
            lblAmountLabel.Text = Dictionary.LABEL_OTHER_SERVICES_AMOUNT_LABEL_VALUE;
            lblComisionLabel.Text = Dictionary.LABEL_OTHER_SERVICES_COMISION_LABEL_VALUE;
            lblTotalLabel.Text = Dictionary.LABEL_OTHER_SERVICES_TOTAL_LABEL_VALUE;
            btnNext.Text = Dictionary.LABEL_BUTTON_NEXT_VALUE;
            btnSend.Text = Dictionary.LABEL_OTHER_SERVICES_BUTTON_SEND_VALUE;
            btnCancel.Text = Dictionary.LABEL_BUTTON_CANCEL_VALUE;
            btnClear.Icon = "alertas_borrar.png";

            // String comparison on the constructor argument; only these two values fetch a product
            // list.
            if (strData.Equals("22"))
            {
                strListProducts = await apiService.GetProductsSaleType(new[] { SubProductTypes.TokaCashIn });
            }
            else if (strData.Equals("23"))
            {
                strListProducts = await apiService.GetProductsSaleType(new[] { SubProductTypes.TokaCashOut });
            }

            if (!string.IsNullOrEmpty(strListProducts))
            {
                // Template for DeserializeAnonymousType: only its shape matters. The JSON must be
                // an array of objects with these fields; a missing field keeps the default shown
                // here. Only the first element is used.
                var anonymousTypeList = new[] { new { code = "", sptID = "", fee = 0.0, product = "", name = "" } };

                var product = JsonConvert.DeserializeAnonymousType(strListProducts, anonymousTypeList).ToList().FirstOrDefault();

                etyBrandCode.Text = product.code.ToString();
                etySptId.Text = product.sptID;
                etyFee.Text = product.fee.ToString();
                etyBrandText.Text = product.name;
                etyProductCode.Text = product.product;

                // Default keyboard unless one of the known brand codes below switches it to
                // Numeric.
                etyProxy.Keyboard = Keyboard.Default;

                // Brand "97" gives the cash-in layout: amount entry visible, Send shown at once,
                // Next hidden, and etyTokaType set to "in".
                if (etyBrandCode.Text.Equals("97"))
                {
                    lblService.Text = etyBrandText.Text;

                    etyName.Text = string.Empty;
                    etyProxy.Text = string.Empty;
                    etyAmount.Text = string.Empty;
                    etyTokaType.Text = "in";
                    lblName.Text = string.Empty;
                    lblAmount.Text = string.Empty;

                    etyProxy.Keyboard = Keyboard.Numeric;

                    gdUser.IsVisible = true;
                    gdProxy.IsVisible = true;
                    gdAmount.IsVisible = true;
                    slDataCashOut.IsVisible = false;
                    btnNext.IsVisible = false;
                    btnAtras.IsVisible = true;
                    // The balance label stays hidden, but GetCurrentBalance still writes its text.
                    lblSaldo.IsVisible = false;

                    //*** Cash In
                    slDataCashOut.IsVisible = false;
                    slTotals.IsVisible = false;
                    btnSend.IsVisible = true;
                    btnNext.IsVisible = false;

                    // Fee shown as currency in Constants.cultureInfo; the total appears only after
                    // etyAmount_Unfocused computes it.
                    double dbComision = Convert.ToDouble(etyFee.Text);
                    lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + dbComision.ToString("c", Constants.cultureInfo);

                    #region Obtiene Saldo Actual
                    // Called with swActualiza left true, so the label text is updated; the
                    // returned value is not used here.
                    await GetCurrentBalance();
                    #endregion
                }
                else if (etyBrandCode.Text.Equals("144"))
                {
                    // Brand "144" gives the cash-out layout: the amount entry is hidden because
                    // the amount comes from validation, Next is shown and Send stays hidden until
                    // Next succeeds. Any other brand code leaves the layout and etyTokaType as the
                    // XAML defines them.
                    lblService.Text = etyBrandText.Text;

                    etyName.Text = string.Empty;
                    etyProxy.Text = string.Empty;
                    etyAmount.Text = string.Empty;
                    etyTokaType.Text = "out";
                    lblName.Text = string.Empty;
                    lblAmount.Text = string.Empty;

                    etyProxy.Keyboard = Keyboard.Numeric;

                    gdUser.IsVisible = true;
                    gdProxy.IsVisible = true;
                    gdAmount.IsVisible = false;
                    // slVentaToka is made visible only in this cash-out branch.
                    slVentaToka.IsVisible = true;

                    btnNext.IsVisible = true;
                    btnAtras.IsVisible = true;
                    lblSaldo.IsVisible = false;

                    slDataCashOut.IsVisible = false;
                    slTotals.IsVisible = false;
                    btnSend.IsVisible = false;
                    btnNext.IsVisible = true;

                    double dbComision = Convert.ToDouble(etyFee.Text);
                    lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + dbComision.ToString("c", Constants.cultureInfo);

                    #region Obtiene Saldo Actual
                    await GetCurrentBalance();
                    #endregion
                }
            }
            #endregion
        }
        #region Events

        /// <summary>
        /// Empties and re-enables the name, reference and amount entries and hides the totals. Also
        /// called by both confirmation methods when the user answers No.
        /// </summary>
        private void btnClear_Clicked(object sender, EventArgs e)
        {
            btnAtras.IsVisible = true;

            etyName.Text = string.Empty;
            etyName.IsEnabled = true;

            etyProxy.Text = string.Empty;
            etyProxy.IsEnabled = true;

            etyAmount.Text = string.Empty;
            etyAmount.IsEnabled = true;

            lblName.Text = string.Empty;
            lblAmount.Text = string.Empty;

            btnAtras.IsVisible = false;
            slTotals.IsVisible = false;

            // Only in cash-out after a successful Next (Send showing) does it step back to the
            // Next stage. It drops the shared sale so a later Send cannot reuse amounts validated
            // for the old reference. In cash-in Send stays visible.
            if (btnSend.IsVisible && etyTokaType.Text.Equals("out"))
            {

                btnCancel.IsVisible = false;
                slDataCashOut.IsVisible = false;
                btnNext.IsVisible = true;
                btnSend.IsVisible = false;
                gdAmount.IsVisible = false;

                UserConf.newSaleTokaServices = null;
            }
        }

        /// <summary>
        /// async void, so the confirmation methods that call it directly do not wait for the
        /// navigation to finish.
        /// </summary>
        private async void btnAtras_Clicked(object sender, EventArgs e)
        {
            await navigationService.Navigate("OtherServicesPage");
        }

        /// <summary>
        /// Each list entry overwrites dcmSaldo, so the last entry's Balance_Current is returned; an
        /// empty list returns 0. Any failure (request or parse) shows an alert and also returns 0,
        /// so a send check against a positive total then reports insufficient balance.
        /// </summary>
        private async Task<decimal> GetCurrentBalance(bool swActualiza = true)
        {
            decimal dcmSaldo = 0;

            try
            {
                var result = await apiService.GetCurrentBalance();

                List<CurrentBalance> balance = JsonConvert.DeserializeObject<List<CurrentBalance>>(result);

                foreach (var b in balance)
                {
                    //*** Balance Actual
                    dcmSaldo = Convert.ToDecimal(b.Balance_Current, Constants.cultureInfo);

                    if (swActualiza)
                    {
                        // Parsed with Constants.cultureInfo, so the service's number format must
                        // match that culture.
                        lblSaldo.Text = Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + Convert.ToDecimal(b.Balance_Current, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_CURRENT_BALANCE_VALUE, Dictionary.LABEL_ERROR_VALUE);
            }

            return dcmSaldo;
        }

        /// <summary>
        /// Guarded by OPEN_PAGE so two taps cannot open two scanners. The code only checks the
        /// camera permission and never requests it; if it is not already granted, the tap does
        /// nothing visible.
        /// </summary>
        private async void imgBarcode_Tapped(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                var initializedFilePicker = await CrossMedia.Current.Initialize();

                var cameraStatus = await Permissions.CheckPermissions(Permission.Camera);

                if (cameraStatus == PermissionStatus.Granted)
                {
                    var scanner = new MobileBarcodeScanner();

                    var result = await scanner.Scan();

                    if (result != null)
                    {
                        // A null result, as when the scan is cancelled, leaves the reference as it
                        // was; otherwise the scan result's string form replaces it.
                        etyProxy.Text = result.ToString();
                    }
                }

                Constants.OPEN_PAGE = false;
            }
        }
        /// <summary>
        /// When the text fails the pattern, every character other than a digit or a dot is removed,
        /// e.g. "12a,5" becomes "125". Writing Text fires this handler again, but a replace that
        /// yields the same text changes nothing, so it settles.
        /// </summary>
        private void etyAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!Regex.IsMatch(etyAmount.Text, @"^?\d\d\d+$", RegexOptions.CultureInvariant))
            {
                etyAmount.Text = Regex.Replace(etyAmount.Text, "[^0-9.]", string.Empty);
            }
        }

        /// <summary>
        /// Computes the cash-in preview. For example, "150" with fee "10" gives 150.00 and total
        /// 160.00, formatted as currency in Constants.cultureInfo. Empty text, "0.00" or a zero
        /// amount hides the totals.
        /// </summary>
        private void etyAmount_Unfocused(object sender, FocusEventArgs e)
        {
            double dcmAmount = 0;
            double dcmFee = 0;
            double dcmTotal = 0;

            if (!string.IsNullOrEmpty(etyAmount.Text) && !etyAmount.Text.Equals("0.00"))
            {
                // Text such as "1.2.3" still passes the filter above; it reads as 0 and hides the
                // totals.
                double.TryParse(etyAmount.Text, NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out dcmAmount);
            }

            if (dcmAmount > 0)
            {
                // Rewrites the entry as "0.00" in Constants.cultureInfo; btnSend_Clicked and
                // ContinueSaleToka parse it back with the same culture.
                etyAmount.Text = dcmAmount.ToString("0.00", Constants.cultureInfo);

                dcmFee = Convert.ToDouble(etyFee.Text);
                // Cash-in adds the fee to the amount; cash-out in btnNext_Clicked subtracts it
                // instead.
                dcmTotal = dcmAmount + dcmFee;

                lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + dcmFee.ToString("c", Constants.cultureInfo);
                lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + dcmTotal.ToString("c", Constants.cultureInfo);

                slTotals.IsVisible = true;
            }
            else
            {
                slTotals.IsVisible = false;
            }
        }

        /// <summary>
        /// Branches on etyTokaType. Cash-in validates the entries and checks the balance before
        /// confirming. Cash-out uses the amounts stored by btnNext_Clicked. Any exception ends in
        /// one generic send alert.
        /// </summary>
        private async void btnSend_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                try
                {
                    decimal dcmSaldo = 0;

                    // Checks run in order and only the first failing one is reported.
                    if (etyTokaType.Text.Equals("in"))
                    {
                        if (string.IsNullOrEmpty(etyName.Text))
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_USER_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE);
                        }
                        else if (string.IsNullOrEmpty(etyProxy.Text))
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE);
                        }
                        else if (string.IsNullOrEmpty(etyAmount.Text))
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_AMOUNT_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE);
                        }
                        else if (gdIdentify.IsVisible && string.IsNullOrEmpty(etyIdentify.Text))
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_IDENTITY_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE);
                        }
                        else if (!CheckUserEmail() && etyTokaType.Text.Equals("in"))
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_EMAIL_INVALID_VALUE, Dictionary.LABEL_ERROR_VALUE);
                        }
                        else
                        {
                            // Removing the clear icon stops the form from being reset mid-send;
                            // finally restores it on every path.
                            btnClear.Icon = null;
                            IsBusy = true;

                            // The fee parses with the device culture that wrote it; the amount
                            // with Constants.cultureInfo, which the preview formatted it in.
                            decimal dcmFee = Convert.ToDecimal(etyFee.Text);
                            decimal dcmSubTotal = Convert.ToDecimal(etyAmount.Text, Constants.cultureInfo);
                            decimal dcmTotal = dcmSubTotal + dcmFee;

                            // A non-numeric identity makes Convert.ToInt32 throw, which lands in
                            // the generic send alert below.
                            int intDv = 0;

                            if (!string.IsNullOrEmpty(etyIdentify.Text))
                            {
                                intDv = Convert.ToInt32(etyIdentify.Text);
                            }

                            #region Valida si el Tipo de Cliente es de Credito
                            // Credit clients skip the balance check. Every other client, including
                            // one with no type, needs balance ≥ amount + fee. For example, balance
                            // 100 with amount 95 and fee 10 gives a total of 105, so the alert
                            // shows code "05"'s description and the balance.
                            if (UserConf.NewClientInfo.Client_Info.Client_Type != null)
                            {
                                var strClientType = UserConf.NewClientInfo.Client_Info.Client_Type.ToString();

                                if (strClientType.Equals("Credit"))
                                {
                                    await ContinueSaleToka(intDv, dcmSubTotal, dcmFee, dcmTotal, sender, e);
                                }
                                else
                                {
                                    // swActualiza false keeps this off-thread call from writing to
                                    // the balance label.
                                    dcmSaldo = await Task.Run(() => GetCurrentBalance(false));

                                    if (dcmSaldo >= dcmTotal)
                                    {
                                        await ContinueSaleToka(intDv, dcmSubTotal, dcmFee, dcmTotal, sender, e);
                                    }
                                    else
                                    {
                                        // The service's description for code "05" heads the
                                        // insufficient-balance message.
                                        var strError = apiService.GetCodeDescription("05");

                                        await dialogService.ShowAlertPopup(strError + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dcmSaldo.ToString("c", Constants.cultureInfo),
                                                                            Dictionary.LABEL_ERROR_TRANSACTION_VALUE);
                                    }
                                }
                            }
                            else
                            {
                                dcmSaldo = await Task.Run(() => GetCurrentBalance(false));

                                if (dcmSaldo >= dcmTotal)
                                {
                                    await ContinueSaleToka(intDv, dcmSubTotal, dcmFee, dcmTotal, sender, e);
                                }
                                else
                                {
                                    var strError = apiService.GetCodeDescription("05");

                                    await dialogService.ShowAlertPopup(strError + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dcmSaldo.ToString("c", Constants.cultureInfo),
                                                                        Dictionary.LABEL_ERROR_TRANSACTION_VALUE);
                                }
                            }
                            #endregion

                        }
                    }
                    else if (etyTokaType.Text.Equals("out"))
                    {
                        // Cash-out amounts come from the sale stored by btnNext_Clicked, not from
                        // the entries.
                        btnClear.Icon = null;
                        IsBusy = true;

                        decimal dcmFee = Convert.ToDecimal(UserConf.newSaleTokaServices.dbFee);
                        decimal dcmSubTotal = Convert.ToDecimal(UserConf.newSaleTokaServices.dbSubTotal);
                        decimal dcmTotal = Convert.ToDecimal(UserConf.newSaleTokaServices.dbAmount);

                        // Reset first so an identity value from an earlier send does not carry
                        // over when the entry is now empty.
                        UserConf.newSaleTokaServices.intReferenceParity = 0;

                        if (!string.IsNullOrEmpty(etyIdentify.Text))
                        {
                            UserConf.newSaleTokaServices.intReferenceParity = Convert.ToInt32(etyIdentify.Text);
                        }

                        #region Valida si el Tipo de Cliente es de Credito
                        // Credit clients are refused for cash-out.
                        if (UserConf.NewClientInfo.Client_Info.Client_Type != null)
                        {
                            var strClientType = UserConf.NewClientInfo.Client_Info.Client_Type.ToString();

                            if (strClientType.Equals("Credit"))
                            {
                                await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_CREDIT_CLIENTS_VALUE,
                                                                   Dictionary.LABEL_ERROR_VALUE);
                            }
                            else
                            {
                                // Clients with a type compare the balance with the fee only;
                                // clients with no type compare it with dbAmount. For example,
                                // subtotal 500 and fee 10 need a balance of 10 in the first case
                                // and 490 in the second.
                                dcmSaldo = await Task.Run(() => GetCurrentBalance(false));

                                if (dcmSaldo >= dcmFee)
                                {
                                    await ContinueSaleTokaOut(sender, e);
                                }
                                else
                                {
                                    var strError = apiService.GetCodeDescription("05");

                                    await dialogService.ShowAlertPopup(strError + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dcmSaldo.ToString("c", Constants.cultureInfo),
                                                                        Dictionary.LABEL_ERROR_TRANSACTION_VALUE);
                                }
                            }
                        }
                        else
                        {
                            dcmSaldo = await Task.Run(() => GetCurrentBalance(false));

                            if (dcmSaldo >= dcmTotal)
                            {
                                await ContinueSaleTokaOut(sender, e);
                            }
                            else
                            {
                                var strError = apiService.GetCodeDescription("05");

                                await dialogService.ShowAlertPopup(strError + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dcmSaldo.ToString("c", Constants.cultureInfo),
                                                                    Dictionary.LABEL_ERROR_TRANSACTION_VALUE);
                            }
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Parse failures, a missing stored sale and service exceptions all show this
                    // same alert.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE);
                }
                finally
                {
                    // Runs after every outcome, so the icon, the busy state and the shared flag
                    // are always restored.
                    btnClear.Icon = "alertas_borrar.png";
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }
        /// <summary>
        /// Asks for confirmation with name, reference, amount and the commission and total labels.
        /// Those labels hold whatever the last etyAmount_Unfocused preview wrote. On Yes it sends
        /// and shows an error or a receipt, then navigates back; on No it clears the form.
        /// </summary>
        private async Task ContinueSaleToka(int intDv, decimal dcmSubTotal, decimal dcmFee, decimal dcmTotal, object sender, EventArgs e)
        {
            if (await dialogService.ShowQuestionPopup(await apiService.StringFormatQuestion(string.Format(Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_IN_VALUE,
                                                                                            etyName.Text, etyProxy.Text, Convert.ToDecimal(etyAmount.Text, Constants.cultureInfo).ToString("c", Constants.cultureInfo))) + "\n" +
                                                                                            lblComision.Text + "\n" + lblTotal.Text,
                                                                                            Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE))
            {
                // Runs off the UI thread; the entry texts are read when the lambda runs.
                var result = await Task.Run(() => apiService.OtherServicesTokaCashIn(etyName.Text, etyProxy.Text, dcmSubTotal, dcmFee, dcmTotal, etyProductCode.Text, intDv));

                string strBalanceToka = string.Empty;

                // Without a "Saldo" field the receipt shows no card balance.
                if (result.optionalFields != null && result.optionalFields.Any(x => x.name.Equals("Saldo")))
                {
                    var strBalance = result.optionalFields.Where(x => x.name.Equals("Saldo")).FirstOrDefault().value;
                    strBalanceToka = Convert.ToDecimal(strBalance, Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                }

                // A response whose mapped description contains "Error" is treated as failed; any
                // other description leads to the receipt.
                var strDescription = apiService.GetCodeDescription(result.responseCode);

                if (strDescription.ToString().Contains("Error"))
                {
                    await dialogService.ShowAlertPopup(strDescription.ToString(), Dictionary.LABEL_ERROR_TRANSACTION_VALUE);
                }
                else
                {
                    // The folio line appears only when a folio exists and the response code is
                    // "00"; otherwise the receipt starts with an empty line.
                    await dialogService.ShowTicketPopup((result.providerFolio != null && result.responseCode == "00" ? Dictionary.LABEL_FOLIO_VALUE + ": " + result.providerFolio : "") + "\n " +
                                                        Dictionary.LABEL_CURRENT_BALANCE_TOKA_VALUE + ":  " + strBalanceToka,
                                                        result.providerFolio,
                                                        "SERVICES");
                }

                // Back navigation happens after both success and error, so a failed sale also
                // leaves the page.
                btnAtras_Clicked(sender, e);
            }
            else
            {
                btnClear_Clicked(sender, e);
            }
        }
        /// <summary>
        /// Confirms with the stored sale's user, reference, subtotal, fee and amount, sends the
        /// cash-out, then shows an error or a receipt and navigates back; No clears the form
        /// instead.
        /// </summary>
        private async Task ContinueSaleTokaOut(object sender, EventArgs e)
        {
            if (await dialogService.ShowQuestionPopup(await apiService.StringFormatQuestion(string.Format(Dictionary.LABEL_QUESTION_OTHER_SERVICES_SEND_TOKA_CASH_OUT_VALUE,
                                                                                    new[]{ UserConf.newSaleTokaServices.strUser, UserConf.newSaleTokaServices.strReference,
                                                                                    UserConf.newSaleTokaServices.dbSubTotal.ToString("c", Constants.cultureInfo),
                                                                                    UserConf.newSaleTokaServices.dbFee.ToString("c", Constants.cultureInfo),
                                                                                    UserConf.newSaleTokaServices.dbAmount.ToString("c", Constants.cultureInfo)})),
                                                                                    Dictionary.LABEL_QUESTION_VALUE,
                                                                                    Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE))
            {
                // The name entry overwrites the "Nombre" value stored during validation just
                // before the call. OtherServicesTokaCashOut takes no arguments.
                UserConf.newSaleTokaServices.strName = etyName.Text;

                var result = await Task.Run(() => apiService.OtherServicesTokaCashOut());

                var strDescription = apiService.GetCodeDescription(result.responseCode);

                if (strDescription.ToString().Contains("Error"))
                {
                    await dialogService.ShowAlertPopup(strDescription.ToString(), Dictionary.LABEL_ERROR_TRANSACTION_VALUE);
                }
                else
                {
                    // The receipt shows the balance after the sale, not the one loaded at start.
                    await GetCurrentBalance();
                    await dialogService.ShowTicketPopup((result.providerFolio != null && result.responseCode == "00" ? Dictionary.LABEL_FOLIO_VALUE + ": " + result.providerFolio : "") + "\n" +
                                                    lblSaldo.Text,
                                                    result.providerFolio,
                                                    "SERVICES");
                }

                btnAtras_Clicked(sender, e);
            }
            else
            {
                btnClear_Clicked(sender, e);
            }
        }
        /// <summary>
        /// Validates reference, name and, in cash-out, the email format, then asks the service to
        /// validate the Toka reference. On success it stores the amounts in the shared sale and
        /// moves the page to its Send stage.
        /// </summary>
        private async void btnNext_Clicked(object sender, EventArgs e)
        {
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                try
                {
                    if (string.IsNullOrEmpty(etyProxy.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_REFERENCE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE);
                    }
                    else if (string.IsNullOrEmpty(etyName.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_OTHER_SERVICES_ERROR_USER_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE);
                    }
                    else if (!CheckUserEmail() && etyTokaType.Text.Equals("out"))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_ERROR_EMAIL_INVALID_VALUE, Dictionary.LABEL_ERROR_VALUE);
                    }
                    else
                    {
                        btnClear.Icon = null;
                        IsBusy = true;

                        #region Valida Referencia
                        // An empty reply means the reference is valid; any other text is a message
                        // for the user.
                        var strValidate = await Task.Run(() => apiService.validateToka(etyProductCode.Text, etyName.Text, etyProxy.Text));

                        if (string.IsNullOrEmpty(strValidate))
                        {
                            string strUserName = string.Empty;
                            double dbAmount = 0;

                            // Reads the holder name and amount from the sale's optional fields; a
                            // missing "Monto" leaves the amount at 0.
                            foreach (var x in UserConf.newSaleTokaServices.optionalFields)
                            {
                                if (x.name.Equals("Nombre"))
                                {
                                    strUserName = x.value;
                                }
                                else if (x.name.Equals("Monto"))
                                {
                                    dbAmount = Convert.ToDouble(x.value, Constants.cultureInfo);
                                }
                            }

                            UserConf.newSaleTokaServices.dbSubTotal = dbAmount;
                            UserConf.newSaleTokaServices.dbFee = Convert.ToDouble(etyFee.Text);
                            // The amount paid out is the validated amount minus the fee, e.g.
                            // Monto "500.00" and fee "10" give 490.
                            UserConf.newSaleTokaServices.dbAmount = UserConf.newSaleTokaServices.dbSubTotal - UserConf.newSaleTokaServices.dbFee;
                            UserConf.newSaleTokaServices.strName = strUserName;

                            //*** Datos de Toka
                            lblComision.Text = lblComisionLabel.Text + ": " + UserConf.newSaleTokaServices.dbFee.ToString("c", Constants.cultureInfo);
                            lblTotal.Text = lblTotalLabel.Text + ": " + UserConf.newSaleTokaServices.dbAmount.ToString("c", Constants.cultureInfo);
                            lblAmount.Text = UserConf.newSaleTokaServices.dbSubTotal.ToString("c", Constants.cultureInfo);

                            lblComisionToka.Text = UserConf.newSaleTokaServices.dbFee.ToString("c", Constants.cultureInfo);
                            lblTotalToka.Text = UserConf.newSaleTokaServices.dbAmount.ToString("c", Constants.cultureInfo);
                            // Setting this text fires etyAmount_TextChanged, which strips currency
                            // symbols and separators from the formatted value, leaving digits and
                            // dots.
                            etyAmount.Text = UserConf.newSaleTokaServices.dbSubTotal.ToString("c", Constants.cultureInfo);

                            lblName.Text = Dictionary.LABEL_NAME_VALUE + ":\n" + UserConf.newSaleTokaServices.strName;

                            // Locks reference and name so the sale sent matches the one validated;
                            // btnClear_Clicked unlocks them.
                            etyProxy.IsEnabled = false;
                            etyName.IsEnabled = false;
                            btnSend.IsVisible = true;
                            btnNext.IsVisible = false;

                            slTotals.IsVisible = false;
                            slDataCashOut.IsVisible = true;
                            btnCancel.IsVisible = true;
                        }
                        else
                        {
                            // A '|' marks an informational reply: only the text before the first
                            // '|' is shown, as Info rather than as an error.
                            if (strValidate.Contains('|'))
                            {
                                var arrValidate = strValidate.Split('|');

                                var strDescription = arrValidate[0].ToString();

                                await dialogService.ShowAlertPopup(strDescription, Dictionary.LABEL_INFO_VALUE, "Info");
                            }
                            else
                            {
                                await dialogService.ShowAlertPopup(strValidate, Dictionary.LABEL_ERROR_VALUE);
                            }
                        }
                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_NEXT_STEP_VALUE, Dictionary.LABEL_ERROR_VALUE);
                }
                finally
                {
                    btnClear.Icon = "alertas_borrar.png";
                    IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }
        #endregion
        #region Validaciones
        private bool CheckUserEmail()
        {
            string pattern = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
            if (!System.Text.RegularExpressions.Regex.IsMatch(etyName.Text, pattern))
            {
                return false;
            }
            return true;
        }
        #endregion
        #region Back Button
        /// <summary>
        /// Always returns true, so the system back button never pops the page itself. Instead it
        /// asks the close question on the main thread and, on Yes, navigates with an empty route.
        /// While another action holds OPEN_PAGE, the press is ignored.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;

                    if (await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE,
                                                        Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE))
                    {
                        await navigationService.Navigate(string.Empty);
                    }

                    Constants.OPEN_PAGE = false;
                });
            }

            return true;
        }
        #endregion
    }
}
