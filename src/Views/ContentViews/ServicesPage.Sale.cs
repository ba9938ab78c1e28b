/*
 * Runs the two-step payment of a service on this page. btnNext_Clicked checks the form and has
 * apiService.validateRef validate the reference. It then fills the amount, commission and total
 * labels according to the product, and swaps btnNext for btnSend. btnSend_Clicked requires a
 * positive subtotal and, unless the client type is "Credit", a balance that covers the total, then
 * hands off to ContinueSale, which confirms, calls apiService.SaleServices and shows an error or a
 * ticket. Both handlers use the static Constants.OPEN_PAGE flag as a re-entry guard, set on entry
 * and released in finally. UserConf.newSaleServices carries dbSubTotal, dbFee and dbAmount from
 * validation to sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Melretix.Services;
using Melretix.Models;
using Melretix.AppCode;

namespace Melretix.Views.ContentViews
{
    public partial class ServicesPage : ContentPage
    {
        //Boton inicio
        private async void btnNext_Clicked(object sender, EventArgs e)
        {

            // While this handler or btnSend_Clicked holds the guard, a repeated tap does nothing.
            // The finally block releases it on every exit, including the early returns of the
            // checks below.
            if(!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {
                    string strMsgError = string.Empty;

                    //Validaciones de comision
                    if (string.IsNullOrEmpty(etyReference.Text))
                    {
                        // The checks run in a fixed order and stop at the first failure, each with
                        // its own message. The reference is required for every product.
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    // The amount is checked only while its grid is shown. When the grid is hidden
                    // the entry may stay empty, and it is then sent as 0 below.
                    if (gdAmount.IsVisible)
                    {
                        if (string.IsNullOrEmpty(etyAmount.Text))
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                            return;
                        }

                        if (!string.IsNullOrEmpty(etyAmount.Text) && Convert.ToDouble(etyAmount.Text, Constants.cultureInfo) <= 0)
                        {
                            await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                            return;
                        }
                    }

                    // The DV entry is required only while its layout is visible.
                    if (slDV.IsVisible && string.IsNullOrEmpty(etyDV.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_DV_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    if (string.IsNullOrEmpty(etyBrandText.Text))
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_BRAND_EMPTY_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        return;
                    }

                    // The clear icon is removed and IsBusy set while the remote validation runs;
                    // the finally block restores both on every path.
                    btnClear.Icon = null;
                    this.IsBusy = true;


                    // Both optional values default to 0 when their entries are empty, so
                    // validateRef always receives numbers. For example, an empty DV and an amount
                    // text that parses to 150.5 give intOptionalDV 0 and dboOptionalAmount 150.5.
                    double dboOptionalAmount = 0;
                    int intOptionalDV = 0;


                    if(!string.IsNullOrEmpty(etyDV.Text))
                    {
                        // This conversion passes no culture, and non-numeric text throws into the
                        // outer catch.
                        intOptionalDV = Convert.ToInt32(etyDV.Text);
                    }

                    if (!string.IsNullOrEmpty(etyAmount.Text))
                    {
                        dboOptionalAmount = Convert.ToDouble(etyAmount.Text, Constants.cultureInfo);
                    }

                    // validateRef receives the DV, the service id from etySptId, the brand code,
                    // the reference, the fee from etyFee and the optional amount. An empty result
                    // means the reference was accepted. The branches below then read the sale
                    // state in UserConf.newSaleServices, such as producto, optionalFields,
                    // dbSubTotal, dbFee and payList.
                    var strMessage = await apiService.validateRef(intOptionalDV, Convert.ToInt32(etySptId.Text), etyBrandCode.Text, etyReference.Text, Convert.ToDouble(etyFee.Text, Constants.cultureInfo), dboOptionalAmount);

                    //Validamos si el producto tiene cobro fijo o requiere ma.s informacion
                    if (string.IsNullOrEmpty(strMessage))
                    {

                        //Borrar imagen
                        imgAmount.Source = "icono_blanco.png";


                        // Applicative_Value is text, so Contains is a substring test: a brand code
                        // matches if it appears anywhere in the configured value.
                        if (UserConf.ServicesFixedProviderAmount.Applicative_Value.Contains(etyBrandCode.Text))
                        {
                            double dbAmount = 0;
                            // swClean records the outcomes that must reset the form. It is read
                            // once, after all three product blocks, so the reset comes after any
                            // popup has been dismissed.
                            bool swClean = false;

                            //Si es JMAS
                            if (UserConf.newSaleServices.producto.Equals("JMAS"))
                            {
                                // JMAS shows the amount grid and the info panel and takes the
                                // name, address and debt from optionalFields by exact name. Other
                                // names are ignored, and a missing "importe" leaves dbAmount at 0.
                                gdAmount.IsVisible = true;
                                slJMASInfo.IsVisible = true;
                                string strName = string.Empty;
                                string strAddress = string.Empty;

                                foreach (OptionalFields optField in UserConf.newSaleServices.optionalFields)
                                {
                                    if (optField.name.Equals("nombre"))
                                    {
                                        strName = optField.value;
                                    }
                                    else if(optField.name.Equals("direccion"))
                                    {
                                        strAddress = optField.value;
                                    }
                                    else if (optField.name.Equals("importe"))
                                    {
                                        // If several fields carry the same name, the last one
                                        // wins.
                                        dbAmount = Convert.ToDouble(optField.value, Constants.cultureInfo);
                                    }

                                }

                                lblName.Text = strName;
                                lblAddress.Text = strAddress;
                                // The label uses currency format "c", while the entry below gets
                                // plain "0.00" text in the same culture, so ContinueSale can parse
                                // it back.
                                lblAmountJMAS.Text = Dictionary.LABEL_ADEUDO_VALUE + ": " + dbAmount.ToString("c", Constants.cultureInfo);

                                etyAmount.Text = dbAmount.ToString("0.00", Constants.cultureInfo);
                                etyAmount.IsEnabled = false;

                                UserConf.newSaleServices.dbSubTotal = dbAmount;
                                // The total is the fee plus the subtotal. For example, a fee of 10
                                // and an importe of 250 give dbSubTotal 250 and dbAmount 260,
                                // which feed the labels here and the checks in btnSend_Clicked.
                                UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;

                                // A zero debt for JMAS does not stop the sale; the user is asked
                                // whether to pay this reference in advance.
                                if (dbAmount.Equals(0))
                                {
                                    bool bconfirm = await dialogService.ShowQuestionPopup(
                                        await apiService.StringFormatQuestion(String.Format(Dictionary.LABEL_QUESTION_SERVICES_PAYMENT_ADVANCE_VALUE, etyReference.Text)),
                                        Dictionary.LABEL_QUESTION_VALUE,
                                        Dictionary.LABEL_BUTTON_YES_VALUE,
                                        Dictionary.LABEL_BUTTON_NO_VALUE);
                                    if (bconfirm)
                                    {
                                        // On yes, the amount entry is emptied and unlocked for the
                                        // user to type a value, while the reference stays locked.
                                        // At this moment dbSubTotal is 0, so the total label shows
                                        // just the fee.
                                        etyAmount.Text = string.Empty;
                                        etyAmount.IsEnabled = true;
                                        etyReference.IsEnabled = false;
                                        etyDV.IsEnabled = true;
                                        lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                                        lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                        slTotals.IsVisible = true;
                                        btnSend.IsVisible = true;
                                        btnNext.IsVisible = false;
                                    }
                                    else
                                    {
                                        // Declining marks the form for the reset that runs after
                                        // the product blocks.
                                        swClean = true;
                                    }
                                }
                                else
                                {
                                    // A nonzero debt locks all three inputs, and the
                                    // partial-amount icon becomes tappable and runs
                                    // btnImporte_Clicked.
                                    etyReference.IsEnabled = false;
                                    etyAmount.IsEnabled = false;
                                    etyDV.IsEnabled = false;

                                    imgAmount.Source = "alertas_monto_parcial.png";
                                    var img_tap = new TapGestureRecognizer();
                                    img_tap.Tapped += btnImporte_Clicked;
                                    imgAmount.GestureRecognizers.Add(img_tap);


                                    lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                                    lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                    slTotals.IsVisible = true;
                                    btnSend.IsVisible = true;
                                    btnNext.IsVisible = false;
                                }
                            }

                            // The product checks are separate ifs, but they test producto for
                            // equality against distinct strings, so at most one block runs per
                            // call.
                            if (UserConf.newSaleServices.producto.Equals("ANTAD"))
                            {
                                // ANTAD takes its amount from the subtotal filled by
                                // validateRef, not from optionalFields.
                                dbAmount = UserConf.newSaleServices.dbSubTotal;
                                
                                // A negative subtotal is clamped to 0. For example, -5 becomes 0,
                                // so the total equals the fee and the zero case below applies.
                                if (dbAmount < 0)
                                {
                                    dbAmount = 0;
                                }

                                etyAmount.Text = dbAmount.ToString("0.00", Constants.cultureInfo);
                                etyAmount.IsEnabled = false;

                                UserConf.newSaleServices.dbSubTotal = dbAmount;
                                UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;

                                etyReference.IsEnabled = false;
                                etyAmount.IsEnabled = false;
                                etyDV.IsEnabled = false;
                                gdAmount.IsVisible = true;

                                lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                                lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                slTotals.IsVisible = true;
                                btnSend.IsVisible = true;
                                btnNext.IsVisible = false;

                                // In the zero case the totals and btnSend are already shown; the
                                // alert follows, and swClean then resets the form.
                                if (dbAmount.Equals(0))
                                {
                                    await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                                    swClean = true;
                                }
                            }

                            // OBTAREL reads the name, address and debt from optionalFields exactly
                            // as JMAS does, with the same fallback to 0 when "importe" is missing.
                            if (UserConf.newSaleServices.producto.Equals("OBTAREL"))
                            {
                                gdAmount.IsVisible = true;
                                slJMASInfo.IsVisible = true;
                                string strName = string.Empty;
                                string strAddress = string.Empty;

                                foreach (OptionalFields optField in UserConf.newSaleServices.optionalFields)
                                {
                                    if (optField.name.Equals("nombre"))
                                    {
                                        strName = optField.value;
                                    }
                                    else if (optField.name.Equals("direccion"))
                                    {
                                        strAddress = optField.value;
                                    }
                                    else if (optField.name.Equals("importe"))
                                    {
                                        dbAmount = Convert.ToDouble(optField.value, Constants.cultureInfo);
                                    }

                                }

                                lblName.Text = strName;
                                lblAddress.Text = strAddress;
                                lblAmountJMAS.Text = Dictionary.LABEL_ADEUDO_VALUE + ": " + dbAmount.ToString("c", Constants.cultureInfo);

                                etyAmount.Text = dbAmount.ToString("0.00", Constants.cultureInfo);
                                etyAmount.IsEnabled = false;

                                UserConf.newSaleServices.dbSubTotal = dbAmount;
                                UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;


                                // With OBTAREL, a zero debt is rejected outright. JMAS offers an
                                // advance payment in the same case.
                                if (dbAmount.Equals(0))
                                {
                                    await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_REFERENCE_NOT_AMOUNT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                                    swClean = true;
                                }
                                else
                                {
                                    etyReference.IsEnabled = false;
                                    etyAmount.IsEnabled = false;
                                    etyDV.IsEnabled = false;

                                    imgAmount.Source = "alertas_monto_parcial.png";
                                    var img_tap = new TapGestureRecognizer();
                                    img_tap.Tapped += btnImporte_Clicked;
                                    imgAmount.GestureRecognizers.Add(img_tap);


                                    lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                                    lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                    slTotals.IsVisible = true;
                                    btnSend.IsVisible = true;
                                    btnNext.IsVisible = false;
                                }
                            }

                            // This is awaited after each product block has finished, so the reset
                            // runs only after the user has closed any popup shown above.
                            if (swClean)
                            {
                                await ClearControls();
                            }

                        }
                        else if (UserConf.ServicesShowData.Applicative_Value.Contains(etyBrandCode.Text))
                        {
                            // Products listed in ServicesShowData show chosen optional fields as
                            // text. The split below expects entries separated by ';', each in the
                            // form "productCode:field1,field2".
                            slJMASInfo.IsVisible = true;
                            string showFields = string.Empty;
                            foreach (OptionalFields optField in UserConf.newSaleServices.optionalFields)
                            {
                                // For each optional field, the entry for strProductCode is looked
                                // up again and its comma list compared by exact name. For example,
                                // the config "P1:nombre,saldo;P2:x" with code "P1" gives arrFields
                                // nombre and saldo. Fields nombre=A and saldo=12 then give
                                // "nombre:\nA\nsaldo:\n12", in the order of optionalFields.
                                string strFields = UserConf.ServicesShowData.Applicative_Value.Split(';').Where(x => x.StartsWith(UserConf.newSaleServices.strProductCode + ":")).FirstOrDefault().ToString();
                                var arrFields = strFields.Split(':')[1].ToString().Split(',');
                                foreach (string strComp in arrFields)
                                {
                                    // Empty names, such as the one left by a trailing comma in
                                    // "nombre,", are skipped.
                                    if (!String.IsNullOrEmpty(strComp))
                                    {
                                        if (optField.name.ToString().Equals(strComp))
                                        {
                                            showFields += (showFields.Length > 0 ? "\n" : "") + strComp + ":\n" + optField.value;
                                        }
                                    }
                                }
                            }

                            // All the collected text goes into lblName. The address and debt
                            // labels are blanked because this branch has no fixed layout.
                            lblName.Text = showFields;
                            lblAddress.Text = string.Empty;
                            lblAmountJMAS.Text = string.Empty;

                            lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                            lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                            slTotals.IsVisible = true;
                            btnSend.IsVisible = true;
                            btnNext.IsVisible = false;

                            etyReference.IsEnabled = false;
                            etyAmount.IsEnabled = false;
                            etyDV.IsEnabled = false;
                        }
                        else
                        {
                            // For the remaining products, a non-empty payList shows its own info
                            // panel and btnSend without the totals block, and the DV entry stays
                            // editable.
                            if(UserConf.newSaleServices.payList.Count > 0)
                            {
                                slOriflameInfo.IsVisible = true;
                                btnSend.IsVisible = true;
                                btnNext.IsVisible = false;

                                etyReference.IsEnabled = false;
                                etyAmount.IsEnabled = false;
                            }
                            else
                            {
                                // With no payList, no further input is needed: the totals are
                                // shown and the sale is sent at once.
                                lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                                lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                slTotals.IsVisible = true;
                                btnSend.IsVisible = true;
                                btnNext.IsVisible = false;

                                etyReference.IsEnabled = false;
                                etyAmount.IsEnabled = false;
                                etyDV.IsEnabled = false;

                                // The guard is released first, or btnSend_Clicked would return at once.
                                Constants.OPEN_PAGE = false;
                                // The call is not awaited because btnSend_Clicked is async void.
                                // It runs synchronously up to its first await, and then control
                                // returns here.
                                btnSend_Clicked(sender, e);
                            }
                        }

                    }
                    else if(strMessage.Contains('|'))
                    {
                        // A message containing '|' is read as text and type. Only the first part
                        // is shown, as an info popup, so "text|x" shows "text" and any further
                        // parts are ignored.
                        var arrMessage = strMessage.Split('|');
                        string strMensaje = arrMessage[0].ToString();
                        string strType = arrMessage[1].ToString();

                        await dialogService.ShowAlertPopup(strMensaje, Dictionary.LABEL_INFO_VALUE, "Info");
                    }
                    else
                    {
                        // Any other non-empty message from validateRef is shown as an error.
                        // The form stays editable so the cashier can correct the input.
                        await dialogService.ShowAlertPopup(strMessage, Dictionary.LABEL_ERROR_VALUE, "Error");
                    }
                    
                }
                catch (Exception ex)
                {
                    // Any exception in the steps above, including parse failures and service
                    // errors, ends in this generic error. The controls stay as they were when it
                    // was thrown.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_NEXT_STEP_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    // Icon, busy state and guard are restored here whether validation succeeded,
                    // failed or threw.
                    btnClear.Icon = "alertas_borrar.png";
                    this.IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }


        //Boton venta
        private async void btnSend_Clicked(object sender, EventArgs e)
        {
            // This is the same re-entry guard as in btnNext_Clicked. btnNext_Clicked releases it
            // before calling this handler directly.
            if(!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;
                try
                {

                    btnClear.Icon = null;

                    this.IsBusy = true;

                    string strMensaje = string.Empty;
                    // Only a positive subtotal goes on to the sale. Zero or less shows the
                    // zero-amount error and clears the form through btnClear_Clicked.
                    if (UserConf.newSaleServices.dbSubTotal > 0)
                    {
                        //Monto y Saldo
                        decimal dbTotal = Convert.ToDecimal(UserConf.newSaleServices.dbAmount, Constants.cultureInfo);

                        // A null client type gets the balance check in the else branch below. Only
                        // the exact string "Credit" skips the check.
                        if (UserConf.NewClientInfo.Client_Info.Client_Type != null)
                        {
                            string strProductType = UserConf.NewClientInfo.Client_Info.Client_Type.ToString();
                            if (!strProductType.Equals("Credit"))
                            {
                                // The balance must cover the total, and being equal is enough: a
                                // balance of 260 against a total of 260 goes on to the
                                // confirmation.
                                decimal dbCurrentBalance = await GetCurrentBalance(false);
                                if (dbCurrentBalance >= dbTotal)
                                {
                                    // The total line is added to the confirmation text only while
                                    // the amount grid is visible.
                                    if (gdAmount.IsVisible)
                                    {
                                        strMensaje = "\n" + lblTotal.Text;
                                    }

                                    await ContinueSale(dbTotal, strMensaje, sender, e);
                                }
                                else
                                {
                                    // With too little balance, the description of code "05" is
                                    // shown with the current balance, no sale is attempted and the
                                    // form is left as it is.
                                    string strCodeDescription = apiService.GetCodeDescription("05");
                                    await dialogService.ShowAlertPopup(strCodeDescription + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dbCurrentBalance.ToString("c", Constants.cultureInfo), Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");

                                }
                            }
                            else
                            {
                                // Credit clients go straight to the confirmation, with no balance
                                // lookup.
                                if (gdAmount.IsVisible)
                                {
                                    strMensaje = "\n" + lblTotal.Text;
                                }

                                await ContinueSale(dbTotal, strMensaje, sender, e);
                            }
                        }
                        else
                        {

                            // With no client type known, the same balance rule applies as for
                            // non-credit clients.
                            decimal dbCurrentBalance = await GetCurrentBalance(false);
                            if (dbCurrentBalance >= dbTotal)
                            {
                                if (gdAmount.IsVisible)
                                {
                                    strMensaje = "\n" + lblTotal.Text;
                                }

                                await ContinueSale(dbTotal, strMensaje, sender, e);
                            }
                            else
                            {
                                string strCodeDescription = apiService.GetCodeDescription("05");
                                await dialogService.ShowAlertPopup(strCodeDescription + "\n" + Dictionary.LABEL_CURRENT_BALANCE_VALUE + ": " + dbCurrentBalance.ToString("c", Constants.cultureInfo), Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                            }
                        }
                    }
                    else
                    {
                        await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                        btnClear_Clicked(sender, e);
                    }
                   
                }
                catch (Exception ex)
                {
                    // Any exception while checking or sending ends in this generic send error, and
                    // the finally block then restores the controls.
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_SEND_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    btnClear.Icon = "alertas_borrar.png";
                    this.IsBusy = false;
                    Constants.OPEN_PAGE = false;
                }
            }
        }

        /// <summary>
        /// Builds the confirmation text from the brand, the reference and the amount parsed back
        /// from etyAmount as currency, followed by the commission label and the optional total
        /// line. An empty or unparseable etyAmount throws here, and the error reaches the catch in
        /// btnSend_Clicked.
        /// </summary>
        private async Task ContinueSale(decimal dbTotal, string strMensaje, object sender, EventArgs e)
        {
            bool bconfirm = await dialogService.ShowQuestionPopup(
                await apiService.StringFormatQuestion(String.Format(Dictionary.LABEL_QUESTION_SERVICES_SEND_VALUE, etyBrandText.Text, etyReference.Text, Convert.ToDouble(etyAmount.Text, Constants.cultureInfo).ToString("c", Constants.cultureInfo))) + "\n" + lblComision.Text + strMensaje,
                Dictionary.LABEL_QUESTION_VALUE,
                Dictionary.LABEL_BUTTON_YES_VALUE,
                Dictionary.LABEL_BUTTON_NO_VALUE);

            // Only an explicit yes reaches SaleServices.
            if (bconfirm)
            {
                var resultWebService = await apiService.SaleServices();
                // The controls are cleared right after the call returns, so the form is reset
                // whether the sale succeeded or not, and the balance label is refreshed before
                // the ticket reads it.
                await ClearControls();
                // Whether the sale failed is decided by whether the description text contains
                // "Error". The response code itself is checked again only when building the folio
                // line.
                string strMessage = apiService.GetCodeDescription(resultWebService.responseCode);

                if (strMessage.ToString().Contains("Error"))
                {
                    await dialogService.ShowAlertPopup(strMessage.ToString(), Dictionary.LABEL_ERROR_TRANSACTION_VALUE, "Error");
                }
                else
                {
                    // The folio line appears only when providerFolio is not null and the code is
                    // "00". Otherwise the ticket text starts with a newline followed by lblSaldo.
                    // providerFolio is passed as the second argument in either case.
                    await dialogService.ShowTicketPopup((resultWebService.providerFolio != null && resultWebService.responseCode == "00" ? Dictionary.LABEL_FOLIO_VALUE +": " + resultWebService.providerFolio : "") + "\n" + lblSaldo.Text, resultWebService.providerFolio, "SERVICES");
                }
            }
            else
            {
                // Declining resets the form through btnClear_Clicked, so the next sale starts from
                // empty inputs.
                btnClear_Clicked(sender, e);
            }
        }
    }
}
