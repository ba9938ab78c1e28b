/*
 * Drives a transactions report screen: the user picks a product from a popup list, then a day
 * (today, yesterday or any date from a picker), and the page fetches that day's report for the
 * product and opens a result page with it. Segment taps and the picker both end in GenerateReport,
 * which checks the product code, calls the API off the UI thread and resets the picker afterwards.
 * The static Constants.OPEN_PAGE flag is set while a handler or popup runs, so a second tap is
 * ignored until it clears. The first appearance fills the date labels and a default product, and
 * later appearances only clear the segment highlights.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Melretix.Services;
using Melretix.Models;
using Melretix.AppCode;
using System.Threading.Tasks;
using Telerik.XamarinForms.DataGrid;
using Melretix.Views;

namespace Melretix.Views.ContentViews.Reports
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TransactionsPage : ContentPage
	{
		ApiService apiService;
		DialogService dialogService;
		NavigationService navigationService;

		public TransactionsPage()
		{
			InitializeComponent();
			BindingContext = this;
			// Stays busy until OnAppearing has set up the controls.
			IsBusy = true;

			apiService = new ApiService();
			dialogService = new DialogService();
			navigationService = new NavigationService();

		}

		#region overrides

		protected async override void OnAppearing()
		{
			base.OnAppearing();

			await InitializeControls();

			IsBusy = false;

		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Records the page name in shared static state as the page goes away.
			Constants.ACTUAL_PAGE = "ReportsPage";
		}

		#endregion

		#region methods

		private async System.Threading.Tasks.Task InitializeControls()
		{
			lblReport.Text = Dictionary.LABEL_REPORTS_VALUE;
			lblTransactions.Text = Dictionary.LABEL_TRANSACTIONS_VALUE;
			etyProductText.Placeholder = Dictionary.LABEL_SELECT_VALUE;
			lblToday.Text = Dictionary.LABEL_TODAY_VALUE;
			lblYesterday.Text = Dictionary.LABEL_YESTERDAY_VALUE;
			lblOtherDate.Text = Dictionary.LABEL_OTHER_DAY_VALUE;

			// The product code is empty only on the first appearance, because CargarRepInicial
			// sets it to "1". Coming back from the result page takes the else branch and keeps the
			// chosen product, only clearing the highlights.
			if (string.IsNullOrEmpty(etyProductCode.Text))
				CargarRepInicial();
			else
			{
				foreach (StackLayout cell in gdDates.Children)
				{
					foreach (StackLayout segment in cell.Children)
						segment.SetDynamicResource(VisualElement.BackgroundColorProperty, "SegmentStackReportBackgroundColor");
				}
			}
		}

		//select a date to filter
		private async void btnDate_Clicked(object sender, EventArgs e)
		{
			if (!Constants.OPEN_PAGE)
			{
				Constants.OPEN_PAGE = true;
				try
				{

					// Clears the picker-built label so an earlier "other date" text does not
					// linger after a segment is tapped.
					fReportDate.Text = string.Empty;

					StackLayout tapped = (StackLayout)sender;

					// All segments are reset first, then only the tapped one is highlighted, so
					// exactly one looks selected.
					foreach (StackLayout cell in gdDates.Children)
					{
						foreach (StackLayout segment in cell.Children)
							segment.SetDynamicResource(VisualElement.BackgroundColorProperty, "SegmentStackReportBackgroundColor");
					}

					foreach (StackLayout segment in tapped.Children)
						segment.SetDynamicResource(VisualElement.BackgroundColorProperty, "SegmentStackReportSelectedBackgroundColor");

					// The tap parameter tells the segments apart: "hoy" and "ayer" run the report
					// at once, and any other value opens the date picker.
					fDateSelect.Text = ((TappedEventArgs)e).Parameter.ToString();

					if (((TappedEventArgs)e).Parameter.ToString().Equals("hoy"))
					{
						lblDate.Text = fReportDateToday.Text;

						if (!string.IsNullOrEmpty(etyProductCode.Text))
							await GenerateReport(DateTime.Now.Date, etyProductCode.Text);
					}
					else if (((TappedEventArgs)e).Parameter.ToString().Equals("ayer"))
					{
						lblDate.Text = fReportDateYesterday.Text;

						if (!string.IsNullOrEmpty(etyProductCode.Text))
							await GenerateReport(DateTime.Now.AddDays(-1).Date, etyProductCode.Text);
					}
					else
					{
						// On iOS the focus call is queued onto the main thread; elsewhere it runs
						// directly. Focus brings up the picker, and its DateSelected handler
						// continues the flow.
						if (Device.RuntimePlatform == Device.iOS)
							Device.BeginInvokeOnMainThread(() => date.Focus());
						else
							this.date.Focus();
					}

				}
				catch (Exception)
				{
					await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
				}
				finally
				{
					Constants.OPEN_PAGE = false;
				}
			}
		}

		//get the selected date on the datepicker control
		private async void date_DateSelected(object sender, DateChangedEventArgs e)
		{
			try
			{
				// Today's date is skipped, so resetting the picker to now in GenerateReport does
				// not start a second report.
				if (this.date.Date.Day != DateTime.Now.Day || this.date.Date.Month != DateTime.Now.Month || this.date.Date.Year != DateTime.Now.Year)
				{
					// Builds "dd/MMM/yyyy" with the uppercased first three letters (or fewer) of the
					// month name from the current culture, e.g. 5 March 2024 gives "05/MAR/2024" in
					// an English culture. GenerateReport gets the picker's date itself.
					fReportDate.Text = string.Format("{0}/{1}/{2}", this.date.Date.Day >= 10 ? string.Format("{0}", this.date.Date.Day) :
						string.Format("0{0}", this.date.Date.Day), string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(this.date.Date.Month).Take(3)).ToUpper(), this.date.Date.Year);

					lblDate.Text = fReportDate.Text;
					await GenerateReport(this.date.Date, etyProductCode.Text);
				}
			}
			catch (Exception)
			{
				await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_DATE_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
			}
		}

		//generate de report and open the result page
		private async Task GenerateReport(DateTime dtReportDate, string SPT_ID)
		{
			try
			{

				this.IsBusy = true;

				try
				{

					if (string.IsNullOrEmpty(SPT_ID))
					{
						await this.dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
						return;
					}

					// This only skips the request when the date is DateTime.MinValue.
					if (dtReportDate != default(DateTime))
					{
						// The same date is sent as start and end, giving a single-day report. The
						// call runs on the thread pool, and a non-numeric product code makes
						// int.Parse throw into the load-error alert below.
						string result = await Task.Run(() => apiService.TransactionsReport(dtReportDate, dtReportDate, int.Parse(SPT_ID)));

						if (!string.IsNullOrEmpty(result))
						{
							lblNoDatos.IsVisible = false;
							// The result page receives one pipe-joined string: report title, date
							// label, product code and then the raw API result.
							string parameter = Dictionary.LABEL_TRANSACTIONS_VALUE + "|" + lblDate.Text + "|" + etyProductCode.Text + "|" + result;
							await this.navigationService.Navigate("ReportResultPage", parameter);
						}
						else
							lblNoDatos.IsVisible = true;
					}
				}
				catch (Exception)
				{
					await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_TRANSACTIONS_ERROR_LOAD_GRID_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
				}
				
			}
			finally
			{
				this.IsBusy = false;
				// Runs after every attempt, including the early return for a missing product.
				// Because DateSelected fires only when the date changes, picking the same other
				// date again still triggers a report.
				this.date.Date = DateTime.Now;
			}
		}

		//open a modal page to select a product from a list
		private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			if (!Constants.OPEN_PAGE)
			{
				Constants.OPEN_PAGE = true;
				try
				{

					// A null result means nothing was chosen and the current product stays. A
					// non-ListProducts object makes the cast throw into the alert below.
					object selecteditem = await dialogService.ShowListViewPopup("", "TransactionsPage", "", false);

					if (selecteditem != null)
					{
						ListProducts selectedProduct = (ListProducts)selecteditem;

						etyProductCode.Text = selectedProduct.itemValue;
						etyProduct.Text = selectedProduct.itemText;
						etyProductText.Text = selectedProduct.itemText;
						// A new product clears the selected day and its highlight, so a report
						// needs a fresh day choice.
						fDateSelect.Text = string.Empty;
						lblNoDatos.IsVisible = false;

						foreach (StackLayout cell in gdDates.Children)
						{
							foreach (StackLayout segment in cell.Children)
								segment.SetDynamicResource(VisualElement.BackgroundColorProperty, "SegmentStackReportBackgroundColor");
						}
					}

				}
				catch (Exception)
				{
					await dialogService.ShowAlertPopup(Dictionary.LABEL_REPORTS_ERROR_SELECT_TYPE_TRANSACTION_VALUE, Dictionary.LABEL_ERROR_VALUE, "Error");
				}
				finally
				{
					Constants.OPEN_PAGE = false;
				}
			}
		}

		//set up the initial values when open the page
		private void CargarRepInicial()
		{
			string strToday = string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.Month).Take(3)).ToUpper();
			// Yesterday's month is taken separately, so on the first of a month yesterday's label
			// uses the previous month's name. Its year is also taken separately in the next
			// statement.
			string strYesterday = string.Concat(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Now.AddDays(-1).Month).Take(3)).ToUpper();

			// Pads single-digit days, so a day of 7 becomes "07". The month is at most three
			// uppercased letters of the current culture's month name.
			fReportDateToday.Text = string.Format("{0}/{1}/{2}", DateTime.Now.Day >= 10 ? string.Format("{0}", DateTime.Now.Day) :
						string.Format("0{0}", DateTime.Now.Day), strToday, DateTime.Now.Year);

			fReportDateYesterday.Text = string.Format("{0}/{1}/{2}", DateTime.Now.AddDays(-1).Day >= 10 ? string.Format("{0}", DateTime.Now.AddDays(-1).Day) :
						string.Format("0{0}", DateTime.Now.AddDays(-1).Day), strYesterday, DateTime.Now.AddDays(-1).Year);

			this.date.Date = DateTime.Now;
			etyProductCode.Text = "1";
			etyProduct.Text = Dictionary.LABEL_TAE_VALUE;
			etyProductText.Text = Dictionary.LABEL_TAE_VALUE;
		}

		#endregion

		#region events

		//close the page
		protected override bool OnBackButtonPressed()
		{
			// The dialog runs on the main thread, and OPEN_PAGE blocks other handlers while it is
			// open.
			if (!Constants.OPEN_PAGE)
			{
				Device.BeginInvokeOnMainThread(async () =>
				{

					Constants.OPEN_PAGE = true;

					var respuesta = await dialogService.ShowQuestionPopup(Dictionary.LABEL_QUESTION_CLOSE_APP_MESSAGE_VALUE, Dictionary.LABEL_QUESTION_VALUE, Dictionary.LABEL_BUTTON_YES_VALUE, Dictionary.LABEL_BUTTON_NO_VALUE);

					if (respuesta)
						await this.navigationService.Navigate("", null);

					Constants.OPEN_PAGE = false;
				});
			}

			// Returning true always suppresses the default back navigation; leaving happens only
			// through the Navigate call after a yes answer.
			return true;
		}

		#endregion
	}
}
