/*
 * Shows one report result, chosen by its title, in one of three Telerik data grids: transactions,
 * transfers (sent or received) or sales. The constructor splits a pipe-delimited source into
 * title, date, SPT_ID and JSON rows and picks a page name. OnAppearing then relabels the chosen
 * grid's columns and fills it, and OnDisappearing writes that page name to Constants.ACTUAL_PAGE.
 * Transaction rows are deduplicated by folio, totalled, formatted and shown ten at a time. A
 * SubProductTypes check on SPT_ID decides which transaction columns are visible.
 */
using System;

using Melretix.AppCode;
using Melretix.Models;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using Telerik.XamarinForms.DataGrid;
using System.Linq;
using Rg.Plugins.Popup.Extensions;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xamarin.Forms.OpenWhatsApp;

namespace Melretix.Views.ContentViews.Reports
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportResultPage : ContentPage
    {
        /// <summary>
        /// Page size: at most this many rows go to the grid at once, and it is also the divisor for
        /// totalPages, so 23 rows give ceil(23 / 10) = 3 pages.
        /// </summary>
        private const int TakeItemsCount = 10;
        private const int SkipItemsCount = 10;
        /// <summary>
        /// Rows already shown, in arrival order; InitializeControls relabels and fills a grid only
        /// while its list is still empty.
        /// </summary>
        private List<Transactions> transactionsReport = new List<Transactions>();
        private List<Transfers> transfersReport = new List<Transfers>();
        private List<Sales> salesReport = new List<Sales>();
        /// <summary>
        /// Row offset of the visible page; it starts at 0, so the first fill shows rows 0 to 9.
        /// </summary>
        private int skip;
        private string strTitle = string.Empty;
        private string strDate = string.Empty;
        private string SPT_ID = string.Empty;
        private string strData = string.Empty;
        /// <summary>
        /// Name of the report page this result belongs to, chosen from the title; it stays empty
        /// when the title matches none of the four labels.
        /// </summary>
        private string strPage = string.Empty;
        private int intPage = 1;
        private int totalPages = 1;

        public ReportResultPage(string strSource)
        {
            InitializeComponent();
            // Binds the XAML to the page itself, so bindings such as IsBusy resolve against this
            // instance.
            this.BindingContext = this;

            // Keeps the page marked busy until OnAppearing has filled the grid.
            IsBusy = true;

            if (!string.IsNullOrEmpty(strSource))
            {
                // The source is "title|date|settlement type|json data"; fewer than four parts
                // throws here. The split stops at four parts, so a '|' inside the JSON stays in
                // it. When the source is null or empty all four stay empty, and the JSON step
                // later has nothing to parse.
                string[] value = strSource.Split(new[] { '|' }, 4);
                strTitle = value[0];
                strDate = value[1];
                SPT_ID = value[2];
                strData = value[3];
                // Titles are matched by exact, case-sensitive equality against the Dictionary
                // labels.
                if (strTitle.Equals(Dictionary.LABEL_TRANSACTIONS_VALUE))
                {
                    strPage = "TransactionsPage";
                }
                else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_VALUE))
                {
                    strPage = "TransfersPage";
                }
                else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_RECEIVED_VALUE))
                {
                    strPage = "TransfersReceivedPage";
                }
                else if (strTitle.Equals(Dictionary.LABEL_SALES_VALUE))
                {
                    strPage = "SalesPage";
                }
            }
        }

        /// <summary>
        /// The method is async void because it overrides a void method; IsBusy is cleared only
        /// after InitializeControls has completed.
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
            // Runs after the base call on every departure, so the shared Constants.ACTUAL_PAGE
            // holds this report's page name, or empty when the title matched nothing.
            Constants.ACTUAL_PAGE = strPage;
        }

        /// <summary>
        /// Shows the title and date, then picks one grid by title. Its columns are found by the
        /// Spanish header text from the XAML and renamed to Dictionary labels before filling,
        /// because showDataGridTransactions looks them up again by those labels. The empty-list
        /// guard keeps the rename and fill from running a second time when the page reappears after
        /// being filled.
        /// </summary>
        private async Task InitializeControls()
        {
            lblTitle.Text = strTitle;
            lblDate.Text = strDate;

            if (strTitle.Equals(Dictionary.LABEL_TRANSACTIONS_VALUE))
            {
                if (transactionsReport.Count.Equals(0))
                {
                    // FirstOrDefault with an as cast gives null when no column has this header or
                    // the column is not a text column; the renames below assume all seven are
                    // found.
                    DataGridTextColumn phone = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Teléfono")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn reference = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Referencia")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn brand = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Marca")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn product = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Producto")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn folio = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Folio")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn value = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Valor")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn t_date = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals("Hora")).FirstOrDefault() as DataGridTextColumn;

                    phone.HeaderText = Dictionary.LABEL_PHONE_VALUE;
                    reference.HeaderText = Dictionary.LABEL_REFERENCE_VALUE;
                    brand.HeaderText = Dictionary.LABEL_BRAND_VALUE;
                    product.HeaderText = Dictionary.LABEL_PRODUCT_VALUE;
                    folio.HeaderText = Dictionary.LABEL_FOLIO_VALUE;
                    value.HeaderText = Dictionary.LABEL_VALUE_VALUE;
                    t_date.HeaderText = Dictionary.LABEL_TIME_VALUE;

                    showDataGridTransactions();
                }
            }
            else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_VALUE) || strTitle.Equals(Dictionary.LABEL_TRANSFER_RECEIVED_VALUE))
            {
                if (transfersReport.Count.Equals(0))
                {
                    DataGridTextColumn father_name = dataGridTransfers.Columns.Where(x => x.HeaderText.Equals("Supervisor")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn name = dataGridTransfers.Columns.Where(x => x.HeaderText.Equals("Punto de Venta")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn t_date_trans = dataGridTransfers.Columns.Where(x => x.HeaderText.Equals("Hora")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn t_amount = dataGridTransfers.Columns.Where(x => x.HeaderText.Equals("Monto")).FirstOrDefault() as DataGridTextColumn;

                    father_name.HeaderText = Dictionary.LABEL_FATHER_NAME_VALUE;
                    name.HeaderText = Dictionary.LABEL_NAME_SALE_VALUE;
                    t_date_trans.HeaderText = Dictionary.LABEL_TIME_VALUE;
                    t_amount.HeaderText = Dictionary.LABEL_AMOUNT_VALUE;

                    showDataGridTransfers();
                }
            }

            else if (strTitle.Equals(Dictionary.LABEL_SALES_VALUE))
            {
                if (salesReport.Count.Equals(0))
                {
                    DataGridTextColumn brand_name = dataGridSales.Columns.Where(x => x.HeaderText.Equals("Nombre de Marca")).FirstOrDefault() as DataGridTextColumn;
                    DataGridTextColumn amount = dataGridSales.Columns.Where(x => x.HeaderText.Equals("Monto")).FirstOrDefault() as DataGridTextColumn;

                    brand_name.HeaderText = Dictionary.LABEL_BRAND_VALUE;
                    amount.HeaderText = Dictionary.LABEL_AMOUNT_VALUE;

                    showDataGridSales();
                }
            }
        }
        /// <summary>
        /// Keeps the first row for each folio and sums the values of the rows it adds. Each kept
        /// row is copied with Value turned into a currency string and T_Date cut to a 12-hour time.
        /// The grid therefore shows formatted text, while total keeps the exact decimals.
        /// </summary>
        private void showDataGridTransactions()
        {
            decimal total = 0;
            // Throws on malformed JSON.
            var transactions = JsonConvert.DeserializeObject<List<Transactions>>(strData);

            foreach (Transactions transaction in transactions)
            {
                // A folio already in the report skips the row, so two rows with folio 123 add one
                // line and count once toward the total; the check rescans the whole list for each
                // row.
                if (transactionsReport.ToList().Where(x => x.Folio.Equals(transaction.Folio)).Count().Equals(0))
                {
                    // Value is parsed with Constants.cultureInfo, so its decimal separator must
                    // match that culture.
                    total += Convert.ToDecimal(transaction.Value, Constants.cultureInfo);
                    // T_Date is read as an en-US date-time and written with hh:mm tt, so 14:05
                    // becomes 02:05 with the afternoon designator, and the date part is dropped.
                    transactionsReport.Add(
                    new Transactions
                    {
                        Name = transaction.Name,
                        Folio = transaction.Folio,
                        Phone = transaction.Phone,
                        Reference = transaction.Reference,
                        Brand = transaction.Brand,
                        Product = transaction.Product,
                        Value = Convert.ToDecimal(transaction.Value, Constants.cultureInfo).ToString("c", Constants.cultureInfo),
                        T_Date = Convert.ToDateTime(transaction.T_Date, new System.Globalization.CultureInfo("en-US")).ToString("hh:mm tt"),
                    });
                }

            }

            if (transactionsReport.Count > 0)
            {
                // Math.Ceiling rounds a partial page up: 23 rows / 10.0 = 2.3 gives 3, and 10 rows
                // give 1.
                totalPages = Convert.ToInt32(Math.Ceiling(transactionsReport.Count / Convert.ToDouble(TakeItemsCount)));
                // The range label is fixed to the first page, matching skip at 0; with fewer than
                // ten rows it still reads 1-10.
                lblPages.Text = "1-10";
                // Skip and Take give the grid a lazy query over the list rather than a copy.
                dataGridTransactions.ItemsSource = transactionsReport.Skip(skip).Take(TakeItemsCount);
                // Paging buttons appear only when there is more than one page. On the first page,
                // back and home are disabled and greyed, while next and final show their active
                // images.
                if (transactionsReport.Count > TakeItemsCount)
                {
                    btnsPaggination.IsVisible = true;
                    btnBack.Source = "anterior_desactivado.png";
                    btnBack.IsEnabled = false;
                    btnHome.Source = "inicio_desactivado.png";
                    btnHome.IsEnabled = false;
                    btnNext.Source = "siguiente_activado.png";
                    btnFinal.Source = "final_activado.png";
                }
                else
                {
                    btnsPaggination.IsVisible = false;
                }
                // These lookups use the Dictionary labels, so they depend on InitializeControls
                // having renamed the columns first.
                var brand = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals(Dictionary.LABEL_BRAND_VALUE)).FirstOrDefault() as DataGridTextColumn;
                var phone = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals(Dictionary.LABEL_PHONE_VALUE)).FirstOrDefault() as DataGridTextColumn;
                var reference = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals(Dictionary.LABEL_REFERENCE_VALUE)).FirstOrDefault() as DataGridTextColumn;
                var product = dataGridTransactions.Columns.Where(x => x.HeaderText.Equals(Dictionary.LABEL_PRODUCT_VALUE)).FirstOrDefault() as DataGridTextColumn;

                // Bill payments (2 and 20), toll tags (5) and Todito (8) show Reference and Product
                // instead of Brand and Phone; every other type shows the reverse. SPT_ID must parse
                // as an integer or this throws.
                if (int.Parse(SPT_ID).Equals(SubProductTypes.PagoDeServiciosElektra.ToInt()) ||
                    int.Parse(SPT_ID).Equals(SubProductTypes.PagoDeServicios.ToInt()) ||
                        int.Parse(SPT_ID).Equals(SubProductTypes.RedesDePeaje.ToInt()) ||
                    int.Parse(SPT_ID).Equals(SubProductTypes.Todito.ToInt()))
                {
                    // Each IsVisible is written only when it differs, leaving columns that are
                    // already correct untouched.
                    if (brand.IsVisible)
                    {
                        brand.IsVisible = false;
                    }
                    if (phone.IsVisible)
                    {
                        phone.IsVisible = false;
                    }
                    if (!reference.IsVisible)
                    {
                        reference.IsVisible = true;
                    }
                    if (!product.IsVisible)
                    {
                        product.IsVisible = true;
                    }
                }
                else
                {
                    if (!brand.IsVisible)
                    {
                        brand.IsVisible = true;
                    }
                    if (!phone.IsVisible)
                    {
                        phone.IsVisible = true;
                    }
                    if (reference.IsVisible)
                    {
                        reference.IsVisible = false;
                    }
                    if (product.IsVisible)
                    {
                        product.IsVisible = false;
                    }
                }

                dataGridTransactions.IsVisible = true;
                // Counts the deduplicated rows across all pages, not just the ten shown.
                lblTrans.Text = transactionsReport.Count.ToString();
                // The total is formatted as currency with the same culture used to parse the
                // values.
                lblTotal.Text = total.ToString("c", Constants.cultureInfo);
                lblNoDatos.IsVisible = false;
            }
            else
            {
                // An empty JSON array leaves the list empty, so the grid is hidden and the no-data
                // label is shown instead.
                dataGridTransactions.IsVisible = false;
                lblNoDatos.IsVisible = true;
            }
        }
    }
}
