/*
 * Drives the service-payment screen: picking a provider, entering reference, check digit and
 * amount, scanning the reference from a barcode, and stepping back through the panels. The panels
 * slBrandSelect, slMoreServices and slVenta are switched together so that one stage shows at a
 * time. btnAtras reads which panel and which of btnNext or btnSend is visible to decide where to
 * go back to. Provider data arrives as a '|'-separated string whose fields fill etyBrandCode,
 * etySptId and etyFee, and later checks test etyBrandCode against configured code lists. Handlers
 * that open popups share the static Constants.OPEN_PAGE flag, so a second tap does nothing while
 * one is open.
 */
using Melretix.AppCode;
using Melretix.Interfaces;
using Melretix.Models;
using Melretix.Utils;
using Plugin.Media;
using Plugin.Permissions.Abstractions;
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;

namespace Melretix.Views.ContentViews
{
	public partial class ServicesPage : ContentPage
	{
		/// <summary>
		/// Fills the sale form from the tapped provider and resets it for a fresh entry. itemValue
		/// must split into at least three '|' fields (code, SptId, fee), for example "123|45|10.00"
		/// gives code 123, id 45 and fee 10.00. A shorter value throws IndexOutOfRangeException,
		/// which the catch turns into the products error alert.
		/// </summary>
		private async void listView_ItemTapped(object sender, ItemTappedEventArgs e)
		{
			try
			{
				var item = e.Item as ListProducts;
				string[] itemValores = item.itemValue.Split('|');

				etyBrandCode.Text = itemValores[0].ToString();
				etySptId.Text = itemValores[1].ToString();
				etyFee.Text = itemValores[2].ToString();
				etyBrandText.Text = item.itemText;
				etyReference.Text = string.Empty;
				etyDV.Text = string.Empty;
				etyAmount.Text = string.Empty;
                slTotals.IsVisible = false;
                btnSend.IsVisible = false;
                btnNext.IsVisible = true;
                slJMASInfo.IsVisible = false;
                slOriflameInfo.IsVisible = false;
                slAccountOriflame.IsVisible = true;
                etyAmount.IsEnabled = true;
                etyReference.IsEnabled = true;
                etyDV.IsEnabled = true;
                gdReference.IsVisible = true;


                btnClear.Icon = "alertas_borrar.png";
                imgAmount.Source = "icono_blanco.png";
                imgAmount.GestureRecognizers.Clear();
                // With the pending sale dropped, etyAmount_Unfocused skips its total update until
                // a new sale object is set elsewhere.
                UserConf.newSaleServices = null;

                IImageChecker imageChecker = DependencyService.Get<IImageChecker>();

				// The logo is looked up in this order: a bundled image named
				// logo_<code>_SERVICES.png, then bytes cached in UserConf.ProductsImages under the
				// same name, and last the provider text shown in lblService.
				bool ImageExist = imageChecker.DoesImageExist("logo_" + etyBrandCode.Text + "_SERVICES.png");

                if (ImageExist)
				{
					imgService.Source = "logo_" + etyBrandCode.Text + "_SERVICES.png";
					imgService.IsVisible = true;
					lblService.IsVisible = false;
				}
				else
				{
					// This flag covers both fallbacks, an unknown name and a cached entry without
					// bytes, so the text label is set in one place.
					bool swNoImageFromRepository = false;
					var objImageProvider = UserConf.ProductsImages.Where(z => z.name.Equals("logo_" + etyBrandCode.Text + "_SERVICES.png")).FirstOrDefault();

					if (objImageProvider != null)
					{
						if (objImageProvider.Source != null)
						{
							// The factory opens a new stream over the stored bytes each time, so
							// every load of the logo reads from the start.
							imgService.Source = ImageSource.FromStream(() => new MemoryStream(objImageProvider.Source));
							imgService.IsVisible = true;
							lblService.IsVisible = false;
						}
						else
						{
							swNoImageFromRepository = true;
						}
					}
					else
					{
						swNoImageFromRepository = true;
					}

					if (swNoImageFromRepository)
					{
						imgService.IsVisible = false;
						lblService.IsVisible = true;
						lblService.Text = etyBrandText.Text;
					}
				}

                // The amount grid is hidden for the provider whose text is "oriflame" in any
                // letter case and for codes in ServicesFixedProviderAmount. Every other provider
                // gets it.
                if (etyBrandText.Text.ToString().ToLower().Equals("oriflame"))
                {
                    gdAmount.IsVisible = false;
                }
                else if (UserConf.ServicesFixedProviderAmount.Applicative_Value.Contains(etyBrandCode.Text))
				{
					gdAmount.IsVisible = false;
				}
				else
				{
					gdAmount.IsVisible = true;
				}

				// The same list also drives etyReference_TextChanged, so the keyboard and the
				// character filter stay matched: listed codes allow letters and digits, and the
				// rest allow digits only.
				if (UserConf.Products_Keyboard_Default.Applicative_Value.Contains(etyBrandCode.Text.ToString()))
				{
					etyReference.Keyboard = Keyboard.Default;
				}
				else
				{
					etyReference.Keyboard = Keyboard.Numeric;
				}

				// A substring test on the serialized codes that need a check digit decides whether
				// the check-digit field is shown.
				if (etyBPData.Text.Contains(itemValores[0].ToString()))
                {
                    slDV.IsVisible = true;
                }
                else
                {
                    slDV.IsVisible = false;
                }

				slMoreServices.IsVisible = false;
				slBrandSelect.IsVisible = false;
				slVenta.IsVisible = true;
				slMore.IsVisible = false;

                if (!btnAtras.IsVisible)
                {
                    btnAtras.IsVisible = true;
                }
            }
			catch (Exception ex)
			{
				// Any failure above ends here. Controls that were already changed keep their new
				// values, because nothing is rolled back.
				await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_PRODUCTS_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
			}
		}


		/// <summary>
		/// Shows the product popup built from strListProducts and fills the provider fields from
		/// the answer. It returns true only for a non-empty answer, and false when another popup
		/// holds OPEN_PAGE or when anything throws, since the catch swallows the error. The answer
		/// has a different layout from list items: the provider text is the fourth field, so at
		/// least four '|' parts are needed.
		/// </summary>
		private async Task<bool> ObtarelItems()
		{			
			var swRespuesta = false;

			if (!Constants.OPEN_PAGE)
			{
				Constants.OPEN_PAGE = true;

				try
				{
					string respuesta = await dialogService.ShowObtarelPopup(strListProducts);

					if (!string.IsNullOrEmpty(respuesta))
					{
						string[] itemValores = respuesta.Split('|');

						etyBrandCode.Text = itemValores[0].ToString();
						etyBrandText.Text = itemValores[3].ToString();
						etySptId.Text = itemValores[1].ToString();
						etyFee.Text = itemValores[2].ToString();

                        swRespuesta = true;
					}

				}
				catch (Exception ex)
				{
				}
				finally
				{
					// Releasing the flag in finally matters: if it stayed set, every guarded
					// handler on the page would ignore taps from then on.
					Constants.OPEN_PAGE = false;
				}
			}

			return swRespuesta;
		}

        /// <summary>
        /// Prompts for an amount, then checks it in this order: greater than zero, at least every
        /// configured minimum, not above the balance, and for the JMAS product type exactly equal
        /// to the balance. Only then are the subtotal and total written.
        /// </summary>
        private async void btnImporte_Clicked(object sender, EventArgs e)
		{	
			if (!Constants.OPEN_PAGE)
			{
				Constants.OPEN_PAGE = true;

				try
				{
					double dbAmountValue = 0;
					double dbPagoMinimoValue = 0;
					bool swContinue = true;
					string strProductType = string.Empty;

					string input = await dialogService.ShowPromptPopup(Dictionary.LABEL_PROMPT_AMOUNT_TITLE_VALUE, string.Format(Dictionary.LABEL_PROMPT_AMOUNT_MESSAGE_VALUE, etyBrandText.Text), "ServicesPage");

					if (!string.IsNullOrEmpty(input))
					{
						// Text that won't parse under the app culture throws FormatException,
						// which the catch reports as an amount prompt error.
						dbAmountValue = Convert.ToDouble(input, Constants.cultureInfo);

						if (dbAmountValue > 0)
						{
                            // Any optional field whose name contains "min" that is above the
                            // amount blocks the sale. The alert shows the last minimum read. The
                            // last field whose name contains "producto" sets the product type.
                            foreach (OptionalFields item in UserConf.newSaleServices.optionalFields)
                            {
                                if (item.name.Contains("min"))
                                {
                                    dbPagoMinimoValue = Convert.ToDouble(item.value, Constants.cultureInfo);

                                    if (dbAmountValue < dbPagoMinimoValue)
                                    {
                                        swContinue = false;
                                    }
                                }

                                if (item.name.Contains("producto"))
                                {
                                    strProductType = item.value;
                                }
                            }

                            if (swContinue)
                            {
                                // The balance comes from the label text: each '$' becomes a space,
                                // the first eight characters are dropped and the rest is trimmed.
                                // For example "XXXXXXXX$150.00" gives " 150.00", then 150. A label
                                // shorter than eight characters throws, and the catch handles it.
                                double saldo = Convert.ToDouble(lblAmountJMAS.Text.Replace('$', ' ').Substring(8, lblAmountJMAS.Text.Length - 8).Trim(), Constants.cultureInfo);

                                if (dbAmountValue > 0 && dbAmountValue > saldo)
                                {
                                    await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_PROMPT_VALUE + saldo, Dictionary.LABEL_ERROR_VALUE, "Error");
                                    return;
                                }

                                if (!string.IsNullOrEmpty(strProductType))
                                {
                                    // For JMAS the amount must match the balance exactly, compared
                                    // as doubles. With a balance of 150, an entry of 149.99 is
                                    // rejected and the alert shows 150 as the required amount.
                                    if (strProductType.Equals("JMAS"))
                                    {
                                        if (!dbAmountValue.Equals(saldo))
                                        {
                                            await dialogService.ShowAlertPopup(string.Format(Dictionary.LABEL_SERVICES_ERROR_MINIMUM_AMOUNT_VALUE, etyReference.Text, saldo.ToString("c", Constants.cultureInfo)), Dictionary.LABEL_ERROR_VALUE, "Error");
                                            return;
                                        }

                                        // Total = fee + subtotal, for example fee 10 and amount
                                        // 150 give 160, shown as currency in
                                        // Constants.cultureInfo. All three branches write the same
                                        // values.
                                        etyAmount.Text = dbAmountValue.ToString("0.00", Constants.cultureInfo);
                                        UserConf.newSaleServices.dbSubTotal = dbAmountValue;
                                        UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;
                                        lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                    }
                                    else
                                    {
                                        etyAmount.Text = dbAmountValue.ToString("0.00", Constants.cultureInfo);
                                        UserConf.newSaleServices.dbSubTotal = dbAmountValue;
                                        UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;
                                        lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                    }
                                }
                                else
                                {
                                    etyAmount.Text = dbAmountValue.ToString("0.00", Constants.cultureInfo);
                                    UserConf.newSaleServices.dbSubTotal = dbAmountValue;
                                    UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;
                                    lblTotal.Text = Dictionary.LABEL_TOTAL_VALUE + ": " + UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo);
                                }

                            }
                            else
                            {
                                await dialogService.ShowAlertPopup(string.Format(Dictionary.LABEL_SERVICES_ERROR_MINIMUM_AMOUNT_VALUE, etyReference.Text, dbPagoMinimoValue.ToString("c", Constants.cultureInfo)), Dictionary.LABEL_ERROR_VALUE, "Error");
                            }
                        }
						else
						{
							await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_ZERO_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
						}
					}
				}
				catch (Exception ex)
				{
					await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_AMOUNT_PROMPT_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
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


		/// <summary>
		/// Scans only when camera permission reports Granted, and otherwise just releases the flag.
		/// The result is ignored when etyReference is disabled. QR codes are rejected: the
		/// reference is cleared and an alert is shown. Every other format fills the reference.
		/// </summary>
		private async void imgBarcode_Tapped(object sender, EventArgs e)
		{
			if (!Constants.OPEN_PAGE)
			{
				Constants.OPEN_PAGE = true;

				var cameraStatus = await CrossMedia.Current.Initialize();
				var cameraPermission = await Permissions.CheckPermissions(Permission.Camera);

				if (cameraPermission == PermissionStatus.Granted)
				{
					var scanner = new MobileBarcodeScanner();
					var result = await scanner.Scan();

					if (result != null)
					{
						if (etyReference.IsEnabled)
						{
							if (result.BarcodeFormat != ZXing.BarcodeFormat.QR_CODE)
							{
								string referenceInput = string.Empty;

								if (etyBrandCode.Text.Equals(Constants.PRODUCT_ABONO_REFERENCIADO))
								{
									// For referenced deposits the reference is the 18 characters
									// starting at offset 7 of the scan, taken only when the scan
									// contains the "$$$" marker and is long enough to hold them.
									// Otherwise the reference is set to empty.
									if (result.Text.Contains("$$$") && result.Text.Length >= 25)
									{
										referenceInput = result.Text.Substring(7, 18);
									}
								}
								else
								{
									// Other providers take the whole scanned text.
									// etyReference_TextChanged then strips the characters the
									// provider doesn't allow.
									referenceInput = result.Text;
								}

								etyReference.Text = referenceInput;
							}
							else
							{
								etyReference.Text = string.Empty;
								await dialogService.ShowAlertPopup(Dictionary.LABEL_SERVICES_ERROR_CODE_QR_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
							}
						}
					}
				}

				Constants.OPEN_PAGE = false;
			}
		}

		/// <summary>
		/// Shows the sample-reference picture for the current provider, named
		/// img_&lt;code&gt;_referencia.jpg, while holding the popup flag.
		/// </summary>
		private async void imgReference_Tapped(object sender, EventArgs e)
		{
			if (!Constants.OPEN_PAGE)
			{
				Constants.OPEN_PAGE = true;

				await dialogService.ShowImagePopup(etyBrandText.Text, "img_" + etyBrandCode.Text + "_referencia.jpg");

				Constants.OPEN_PAGE = false;
			}
		}



		/// <summary>
		/// Goes back one stage, chosen from the visible panel and button. From the sale form before
		/// Next, it clears the provider and returns to brand selection. From the sale form after
		/// Next, it resets the entries but keeps the provider. From the more-services list, it
		/// returns to brand selection if no provider is chosen, or to the sale form if one is. Any
		/// other combination does nothing.
		/// </summary>
		private void btnAtras_Clicked(object sender, EventArgs e)
        {
			if (slVenta.IsVisible && btnNext.IsVisible)
			{
				etyReference.Text = string.Empty;
				etyDV.Text = string.Empty;
				etyAmount.Text = string.Empty;

				etyBrandCode.Text = string.Empty;
				etySptId.Text = string.Empty;
				etyFee.Text = string.Empty;
                etyBrandText.Text = string.Empty;

                slMoreServices.IsVisible = false;
				slBrandSelect.IsVisible = true;
				slVenta.IsVisible = false;
				slMore.IsVisible = true;
				btnAtras.IsVisible = false;

                btnClear.Icon = null;
                imgAmount.Source = "icono_blanco.png";
                imgAmount.GestureRecognizers.Clear();
            }
            else
            {
                if (slVenta.IsVisible && btnSend.IsVisible == true)
                {
                    // Delegating to btnClear_Clicked keeps the chosen provider and the sale panel,
                    // and returns the form to its first step with btnNext.
                    btnClear_Clicked(sender, e);
                }
                else
                {
                    if (slMoreServices.IsVisible && btnNext.IsVisible && string.IsNullOrEmpty(etyBrandCode.Text))
                    {
                        slMoreServices.IsVisible = false;
                        slBrandSelect.IsVisible = true;
                        slVenta.IsVisible = false;
                        slMore.IsVisible = true;
                        btnAtras.IsVisible = false;

                        imgAmount.Source = "icono_blanco.png";
                        imgAmount.GestureRecognizers.Clear();
                    }
                    else
                    {
                        if (slMoreServices.IsVisible && btnSend.IsVisible && !string.IsNullOrEmpty(etyBrandCode.Text))
                        {
                            slMoreServices.IsVisible = false;
                            slBrandSelect.IsVisible = false;
                            slVenta.IsVisible = true;
                            slMore.IsVisible = false;
                            btnAtras.IsVisible = true;

                            btnClear.Icon = "alertas_borrar.png";
                        }
                        else
                        {
                            // This case and the previous one produce the same screen; they differ
                            // only in which button was visible.
                            if (slMoreServices.IsVisible && btnNext.IsVisible && !string.IsNullOrEmpty(etyBrandCode.Text))
                            {
                                slMoreServices.IsVisible = false;
                                slBrandSelect.IsVisible = false;
                                slVenta.IsVisible = true;
                                slMore.IsVisible = false;
                                btnAtras.IsVisible = true;

                                btnClear.Icon = "alertas_borrar.png";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filters the provider list by a case-insensitive substring of itemText. An empty search
        /// matches every item, because every string contains "".
        /// </summary>
        private void etSearch_TextChanged(object sender, TextChangedEventArgs e)
		{
			string search = etSearch.Text.ToLower();
			listView.ItemsSource = ListProducts.Where(x => x.itemText.ToLower().Contains(search));
		}

		/// <summary>
		/// Opens the full provider list. Clearing etSearch raises TextChanged when it held text,
		/// which restores the unfiltered list.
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


        private void btnSalir_Clicked(object sender, EventArgs e)
        {
			// The exit button does the same as the hardware back button by calling the page's own
			// back handler.
			OnBackButtonPressed();
        }


		/// <summary>
		/// Runs the full reset and then refreshes the balance; callers await it so the balance
		/// label is current when they go on.
		/// </summary>
		private async Task ClearControls()
		{
			// Unlike btnClear_Clicked, this reset also clears the provider fields and returns to
			// brand selection.
			etyReference.Text = string.Empty;

			slVenta.IsVisible = false;
			slBrandSelect.IsVisible = true;
			slMoreServices.IsVisible = false;
			slMore.IsVisible = true;
			btnAtras.IsVisible = false;

			etyDV.Text = string.Empty;
			etyAmount.Text = string.Empty;

			etyBrandCode.Text = string.Empty;
			etyBrandText.Text = string.Empty;
			etySptId.Text = string.Empty;
			etyFee.Text = string.Empty;

			slTotals.IsVisible = false;
			btnSend.IsVisible = false;
			btnNext.IsVisible = true;
			slJMASInfo.IsVisible = false;
			slOriflameInfo.IsVisible = false;
			slAccountOriflame.IsVisible = true;

			etyAmount.IsEnabled = true;
			etyReference.IsEnabled = true;
			etyDV.IsEnabled = true;
			UserConf.newSaleServices = null;

			imgAmount.Source = "icono_blanco.png";
			imgAmount.GestureRecognizers.Clear();

            btnClear.Icon = null;

            await GetCurrentBalance(true);
		}

		/// <summary>
		/// When the user presses Enter on the reference, focus moves to the first empty, visible,
		/// enabled field: the amount first, then the check digit. Once both are filled and the
		/// reference isn't empty, btnNext_Clicked runs with a null sender and null args.
		/// </summary>
		private void etyReference_Completed(object sender, EventArgs e)
		{
			if (gdAmount.IsVisible && etyAmount.IsEnabled && string.IsNullOrEmpty(etyAmount.Text))
			{
				etyAmount.Focus();
			}
			else
			{
				if (slDV.IsVisible && etyDV.IsEnabled && string.IsNullOrEmpty(etyDV.Text))
				{
					etyDV.Focus();
				}
				else
				{
					if (!string.IsNullOrEmpty(etyReference.Text))
					{
						btnNext_Clicked(null, null);
					}
				}
			}
		}

		/// <summary>
		/// Moves focus in the order reference, then check digit. With the amount filled, it runs
		/// Next or Send depending on which button is showing.
		/// </summary>
		private void etyAmount_Completed(object sender, EventArgs e)
		{
			if (etyReference.IsEnabled && string.IsNullOrEmpty(etyReference.Text))
			{
				etyReference.Focus();
			}
			else
			{
				if (slDV.IsVisible && etyDV.IsEnabled && string.IsNullOrEmpty(etyDV.Text))
				{
					etyDV.Focus();
				}
				else
				{
					if (!string.IsNullOrEmpty(etyAmount.Text) && btnNext.IsVisible)
					{
						btnNext_Clicked(null, null);
					}
					else
					{
						if (!string.IsNullOrEmpty(etyAmount.Text) && btnSend.IsVisible == true)
						{
							btnSend_Clicked(null, null);
						}
					}
				}
			}
		}

        /// <summary>
        /// Normalises the amount when the field loses focus and recomputes the totals. For example
        /// "150.5" becomes "150.50", and with a fee of 10 the total label shows 160.50 as currency.
        /// Empty text, "0.00" or a non-positive value leaves the text and the totals untouched.
        /// </summary>
        private void etyAmount_Unfocused(object sender, FocusEventArgs e)
        {
			var dbAmountEty = 0.00;

			if (!string.IsNullOrEmpty(etyAmount.Text) && !etyAmount.Text.Equals("0.00"))
			{
                // Text that still will not parse, such as a lone ".", leaves the amount at zero.
                double.TryParse(etyAmount.Text, NumberStyles.Float | NumberStyles.AllowThousands, Constants.cultureInfo, out dbAmountEty);
            }

			if (dbAmountEty > 0)
            {
                etyAmount.Text = dbAmountEty.ToString("0.00", Constants.cultureInfo);

				if (UserConf.newSaleServices != null)
                {
					UserConf.newSaleServices.dbSubTotal = dbAmountEty;
					UserConf.newSaleServices.dbAmount = UserConf.newSaleServices.dbFee + UserConf.newSaleServices.dbSubTotal;

					lblComision.Text = $"{Dictionary.LABEL_COMMISSION_VALUE}: {UserConf.newSaleServices.dbFee.ToString("c", Constants.cultureInfo)}";
					lblTotal.Text = $"{Dictionary.LABEL_TOTAL_VALUE}: {UserConf.newSaleServices.dbAmount.ToString("c", Constants.cultureInfo)}";
				}				
			}
        }

        /// <summary>
        /// Focus order here is reference, then amount. Next runs only when the check digit is
        /// filled.
        /// </summary>
        private void etyDV_Completed(object sender, EventArgs e)
		{
			if (etyReference.IsEnabled && string.IsNullOrEmpty(etyReference.Text))
			{
				etyReference.Focus();
			}
			else
			{
				if (gdAmount.IsVisible && etyAmount.IsEnabled && string.IsNullOrEmpty(etyAmount.Text))
				{
					etyAmount.Focus();
				}
				else
				{
					if (!string.IsNullOrEmpty(etyDV.Text))
					{
						btnNext_Clicked(null, null);
					}
				}
			}
		}

		/// <summary>
		/// Resets the entries, the totals and the pending sale but keeps the chosen provider, then
		/// reapplies the amount and check-digit visibility used in listView_ItemTapped. For
		/// "oriflame" it toggles the Oriflame data and account panels and leaves gdAmount as it
		/// was.
		/// </summary>
		private void btnClear_Clicked(object sender, EventArgs e)
		{
			etyReference.Text = string.Empty;
			etyReference.IsEnabled = true;
			etyDV.IsEnabled = true;
			etyDV.Text = string.Empty;
			etyAmount.Text = string.Empty;
			slTotals.IsVisible = false;
			btnSend.IsVisible = false;
			btnNext.IsVisible = true;
			slJMASInfo.IsVisible = false;
			slOriflameInfo.IsVisible = false;
			etyAmount.IsEnabled = true;
			UserConf.newSaleServices = null;


            if (etyBrandText.Text.ToString().ToLower().Equals("oriflame"))
            {
                slDataOriflame.IsVisible = false;
                slAccountOriflame.IsVisible = true;
            }
            else if (UserConf.ServicesFixedProviderAmount.Applicative_Value.Contains(etyBrandCode.Text))
			{
				gdAmount.IsVisible = false;
			}
			else
			{
				gdAmount.IsVisible = true;
			}

			// This is the same check-digit test as in listView_ItemTapped; here the code is read
			// from etyBrandCode.
			if (etyBPData.Text.Contains(etyBrandCode.Text))
			{
				slDV.IsVisible = true;
			}
			else
			{
				slDV.IsVisible = false;
			}
		}

		/// <summary>
		/// The configured pattern only decides whether to filter. The replacement patterns are
		/// fixed: digits only for codes not in Products_Keyboard_Default, ASCII letters and digits
		/// for listed codes.
		/// </summary>
		private void etyReference_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (!UserConf.Products_Keyboard_Default.Applicative_Value.Contains(etyBrandCode.Text.ToString()))
			{
				if (!Regex.IsMatch(etyReference.Text, UserConf.Regex_Only_Numbers.Applicative_Value, RegexOptions.CultureInvariant))
				{
					etyReference.Text = Regex.Replace(etyReference.Text, @"[^0-9]", string.Empty);
				}
			}
            else
            {
                if (!Regex.IsMatch(etyReference.Text, UserConf.Regex_Only_Numbers_And_Letters.Applicative_Value, RegexOptions.CultureInvariant))
                {
                    etyReference.Text = Regex.Replace(etyReference.Text, @"[^a-zA-Z0-9]", string.Empty);
                }
            }
		}

		/// <summary>
		/// Empty text fails the pattern, but the replace returns the same empty string, so the
		/// field stays empty.
		/// </summary>
		private void etyDV_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (!Regex.IsMatch(etyDV.Text, @"^[0-9]+$", RegexOptions.CultureInvariant))
			{
				etyDV.Text = Regex.Replace(etyDV.Text, @"[^0-9]", string.Empty);
			}
		}
    
		/// <summary>
		/// Strips everything except digits and dots from text that fails the pattern, for example
		/// "1a2.5" becomes "12.5". It then caps the whole part at five characters and the decimals
		/// at two by dropping the last character.
		/// </summary>
		private void etyAmount_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (!Regex.IsMatch(etyAmount.Text, @"^?\d\d\d+$", RegexOptions.CultureInvariant))
			{
				etyAmount.Text = Regex.Replace(etyAmount.Text, @"[^0-9.]", string.Empty);
			}

			if (etyAmount.Text.Contains("."))
			{
				// Only the first two parts survive the rebuild, so a second dot drops everything
				// after it: "1.2.3" becomes "1.2".
				string[] valores = etyAmount.Text.Split('.');

				if (valores[0].Length > 5)
				{
					valores[0] = valores[0].Substring(0, valores[0].Length - 1);
				}

                // A third decimal is removed one character at a time, for example typing "12.345"
                // leaves "12.34".
                if (valores[1].Length > 2)
                {
                    valores[1] = valores[1].Substring(0, valores[1].Length - 1);
                }

                etyAmount.Text = $"{valores[0]}.{valores[1]}";
			}
			else
			{
				// Without a dot, a sixth digit is dropped, for example "123456" becomes "12345".
				if (!string.IsNullOrEmpty(etyAmount.Text) && etyAmount.Text.Length > 5)
				{
					etyAmount.Text = etyAmount.Text.Substring(0, etyAmount.Text.Length - 1);
				}
			}
		}
    }
}
