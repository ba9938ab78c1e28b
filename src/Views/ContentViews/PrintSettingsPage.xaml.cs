/*
 * Lets the user pick a Bluetooth printer and save its name as a setting. When the page appears,
 * its labels are filled from the Dictionary strings, and any saved printer name is shown in both
 * entry fields. Tapping lists device names from the printer service in a popup, and the chosen
 * name fills both entries. Apply stores the text of etyPrinterID in settings. The tap, apply and
 * back handlers share the Constants.OPEN_PAGE flag, so only one of them runs its popup or action
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Interfaces;
using Melretix.Models;
using Melretix.Services;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Stream = System.IO.Stream;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PrintSettingsPage : ContentPage
    {
		ApiService apiService;
		DialogService dialogService;
		NavigationService navigationService;
		private readonly IBlueToothPrinter _blueToothService;
		private List<string> deviceList;
		private string _selectedDevice;
		public PrintSettingsPage ()
		{	
			InitializeComponent ();
			this.BindingContext = this;
			// The page stays busy until OnAppearing has finished filling the labels.
			this.IsBusy = true;
			apiService = new ApiService();
			dialogService = new DialogService();
			navigationService = new NavigationService();
			_blueToothService = DependencyService.Get<IBlueToothPrinter>();
			deviceList = new List<string>();
		}

		protected async override void OnAppearing()
		{
			base.OnAppearing();
			await InitialiceLabels();
			this.IsBusy = false;
		}
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Leaving this page resets the shared page marker to "MainPage".
			Constants.ACTUAL_PAGE = "MainPage";
		}
		private async Task InitialiceLabels()
		{
			lblPrintSettingsTitle.Text = Dictionary.LABEL_PRINT_SETTINGS_TITLE_VALUE;
			// The stored text holds literal backslash-n pairs; the Replace turns them into real
			// line breaks, and two more breaks are appended after it.
			lblStepsConfiguration.Text = Dictionary.LABEL_PRINT_SETTINGS_STEPS_VALUE.Replace("\\n","\n")+"\n\n";
			btnApply.Text = Dictionary.LABEL_BUTTON_APPLY_CHANGES_VALUE;
			if (String.IsNullOrEmpty(Utils.Settings.PrinterName))
            {
				etyPrinterID.Text = string.Empty;
				etyPrinter.Text = string.Empty;
				etyPrinter.Placeholder = Dictionary.LABEL_SELECT_VALUE;
			}
            else
            {
				etyPrinterID.Text = Utils.Settings.PrinterName;
				etyPrinter.Text = Utils.Settings.PrinterName;
			}
		}
		async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			if (!Constants.OPEN_PAGE) {
				Constants.OPEN_PAGE = true;
				try {
					this.IsBusy = true;
					// The list is rebuilt on each tap, so names from an earlier scan are not
					// repeated.
					if (deviceList.Count > 0){
						deviceList.Clear();
					}
					IList<string> printers = _blueToothService.GetDeviceList();
					foreach(string name in printers){
						deviceList.Add(name);
					}
					if (deviceList.Count > 0){
						// Device names go to the popup as a JSON array. A null result means the
						// popup closed without a choice, so the fields keep their values.
						var selectedAction = (ListProducts)await dialogService.ShowListViewPopup(JsonConvert.SerializeObject(deviceList),"PrintPage",string.Empty,false);
						if (selectedAction != null){
							_selectedDevice = selectedAction.itemText;
							etyPrinterID.Text = _selectedDevice;
							etyPrinter.Text = _selectedDevice;
						}

					}else{
						await dialogService.ShowAlertPopup(Dictionary.LABEL_PRINT_SETTINGS_NO_PRINTERS_ERROR_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
					}
				}catch(Exception err){
					// Any exception from the scan or the popup shows a generic printer error
					// instead of escaping this async void handler.
					await dialogService.ShowAlertPopup(Dictionary.LABEL_PRINT_SETTINGS_PRINTER_ERROR_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
				}finally {
					this.IsBusy = false;
					Constants.OPEN_PAGE = false;
				}
			}
		}
		async void btnApply_Clicked(object sender, EventArgs e)
		{
			if (!Constants.OPEN_PAGE) {
				Constants.OPEN_PAGE = true;
				try {
					
					// An empty ID entry means no printer was chosen. The return still runs the
					// finally block, which clears the flag.
					if (String.IsNullOrEmpty(etyPrinterID.Text))
                    {
						await dialogService.ShowAlertPopup(Dictionary.LABEL_PRINT_SETTINGS_SELECT_PRINTER_ERROR_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
						return;
					}
					this.IsBusy = true;
					Utils.Settings.PrinterName = etyPrinterID.Text;
				}catch(Exception err){
					await dialogService.ShowAlertPopup(Dictionary.LABEL_PRINT_SETTINGS_APPLY_ERROR_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
				}finally {
					this.IsBusy = false;
					Constants.OPEN_PAGE = false;
				}
			}
		}
		protected override bool OnBackButtonPressed()
		{
			if (!Constants.OPEN_PAGE) {
				// The override must return at once, so the question is queued on the main thread.
				// A yes calls Navigate with an empty route, and the flag is cleared after either
				// answer.
				Device.BeginInvokeOnMainThread(async () => 
				{
					Constants.OPEN_PAGE = true;
					bool answer = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);
					if (answer == true)
					{
						await navigationService.Navigate("", null);
					}
					Constants.OPEN_PAGE = false;
				});
			}
			// Always return true (No default behavior) 
			return true;
		}
	}
}
