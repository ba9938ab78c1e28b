/*
 * Lets the user pick a pending payment from a popup list and fills the sale form from it, and asks
 * for confirmation when the back button is pressed. The selected item's pipe-separated value
 * supplies the order id, amount and date, which are written to the labels and to the shared
 * UserConf.newSaleServices state, and the fee is added to give the total. Both handlers use the
 * shared Constants.OPEN_PAGE flag so only one popup is open at a time.
 */
using System;
using System.Linq;
using Melretix.AppCode;
using Melretix.Models;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Melretix.Views.ContentViews {
    
    
    public partial class ServicesPage : ContentPage {
        
        private async void etyOriflameAccount_Tapped(object sender, System.EventArgs e)
        {
            // A second tap while a popup is open is ignored because the flag is already set.
            if (!Constants.OPEN_PAGE)
            {
                Constants.OPEN_PAGE = true;

                try
                {
                    // The payment list is sent to the popup as JSON, and a null result means
                    // nothing was chosen.
                    var result = await dialogService.ShowListViewPopup(JsonConvert.SerializeObject(UserConf.newSaleServices.payList), "OriflameItems", etyBrandText.Text);
                    if (result != null)
                    {
                        // Any bad cast, missing field or unparsable amount in this block goes to
                        // the catch and shows the error popup.
                        var item = (ListAccountsOriflame)result;

                        //Se divide el order id de su fecha de generacion
                        var strValues = item.itemValue.Split('|');

                        //Se llenan los componentes
                        etyAmount.Text = strValues[1];
                        lblAccountOriflame.Text = strValues[0];
                        lblDateOriflame.Text = strValues[2];
                        // The amount is parsed with the app's culture, so its decimal separator
                        // must match that culture.
                        lblAmountOriflame.Text = Convert.ToDouble(strValues[1], Constants.cultureInfo).ToString("c", Constants.cultureInfo);
                        slDataOriflame.IsVisible = true;
                        slAccountOriflame.IsVisible = false;

                        //Se procesa el valor para mostrar y guardar la comision y monto total.
                        UserConf.newSaleServices.dbSubTotal = Convert.ToDouble(strValues[1], Constants.cultureInfo);

                        // For example, a subtotal of 150.5 and a fee of 10 give a dbAmount of
                        // 160.5.
                        UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbSubTotal + UserConf.newSaleServices.dbFee;

                        // If no entry's pedido matches the chosen id, FirstOrDefault returns null
                        // and the serializer writes the text null.
                        var infoOrder = JsonConvert.SerializeObject(UserConf.newSaleServices.payList.Where(x => x.pedido.Equals(strValues[0])).FirstOrDefault());
                        infoOrder = infoOrder.Replace("\"", "\\\"");

                        UserConf.newSaleServices.optionalFields.Add(new OptionalFields { name = "vAdicionales", value = infoOrder });
                        lblComision.Text = Dictionary.LABEL_COMMISSION_VALUE + ": " + UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo);
                        lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                        slTotals.IsVisible = true;
                    }
                }
                catch (Exception)
                {
                    //Notificacion de error
                    await dialogService.ShowAlertPopup(Dictionary.LABEL_TAE_ERROR_SELECT_AMOUNT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
                }
                finally
                {
                    // Resetting the flag here frees it again after success, cancel or error.
                    Constants.OPEN_PAGE = false;
                }
            }
        }
        
        protected override bool OnBackButtonPressed()
        {
            if (!Constants.OPEN_PAGE)
            {
                // The question popup runs later on the UI thread, so this method returns before
                // the user answers.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Constants.OPEN_PAGE = true;
                    if (await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE))
                    {
                        await navigationService.Navigate("");
                    }
                    Constants.OPEN_PAGE = false;
                });
            }

            // Returning true always stops the default back navigation, and leaving only happens
            // through the Yes answer.
            return true;
        }
    }
}
