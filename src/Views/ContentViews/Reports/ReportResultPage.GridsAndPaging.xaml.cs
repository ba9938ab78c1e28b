/*
 * Builds paged grids for transfer and sales reports from the JSON held in strData, and runs the
 * four paging buttons shared by the transactions, transfers and sales grids. Each show method
 * deserializes strData, adds up the raw amounts and appends display-formatted copies to its report
 * list. It then computes totalPages and shows the first slice. The click handlers share the
 * intPage, skip and totalPages fields and rewrite the range label and button states. They re-slice
 * the first non-empty list, checked in the order transactions, transfers, sales.
 */
using Melretix.AppCode;
using Melretix.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Melretix.Views.ContentViews.Reports
{
    public partial class ReportResultPage : ContentPage
    {
        /// <summary>
        /// Appends to transfersReport without clearing it, so the count, total pages and paging
        /// also include any entries the list already held.
        /// </summary>
        private void showDataGridTransfers()
        {
            // Sums the parsed numeric amounts before they are replaced with currency text, so the
            // total is exact rather than rebuilt from formatted strings.
            decimal total = 0;
            List<Transfers> lstTransfers = JsonConvert.DeserializeObject<List<Transfers>>(strData);

            foreach (var reporte in lstTransfers)
            {
                // Parsing with Constants.cultureInfo means the decimal and group separators in the
                // JSON must match that culture, or Convert.ToDecimal throws a FormatException.
                total += Convert.ToDecimal(reporte.T_Amount, Constants.cultureInfo);

                transfersReport.Add(new Transfers
                {                    
                    Father_Name = reporte.Father_Name,
                    Name = reporte.Name,
                    T_Date = (Convert.ToDateTime(reporte.T_Date, new System.Globalization.CultureInfo("en-US")).ToString("hh:mm tt")),                                       
                    T_Amount = Convert.ToDecimal(reporte.T_Amount, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                });
            }

            if(transfersReport.Count > 0)
            {
                // Converting to double avoids integer division. For example, 23 rows with
                // TakeItemsCount 10 gives 2.3, which the ceiling raises to 3 pages, where integer
                // division would give 2.
                totalPages = Convert.ToInt32(Math.Ceiling(transfersReport.Count / Convert.ToDouble(TakeItemsCount)));

                lblPages.Text = "1-10";

                // Slices from the current skip field, which this method does not reset. Skip/Take
                // is lazy, so the slice is evaluated when the grid enumerates it.
                dataGridTransfers.ItemsSource = transfersReport.Skip(skip).Take(TakeItemsCount);

                // The pager appears only when there is more than one page. Back and Home are
                // disabled because the view starts on the first page. Next and Final only get
                // their image set here, and their IsEnabled is left unchanged.
                if(transfersReport.Count > TakeItemsCount)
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

                // Columns are found by matching HeaderText to dictionary labels, so changing a
                // column's header text means this lookup no longer finds it.
                var fatherNameColumn = dataGridTransfers.Columns.Where(x => x.HeaderText.Equals(Dictionary.LABEL_FATHER_NAME_VALUE)).FirstOrDefault() as DataGridTextColumn;
                var nameColumn = dataGridTransfers.Columns.Where(x => x.HeaderText.Equals(Dictionary.LABEL_NAME_SALE_VALUE)).FirstOrDefault() as DataGridTextColumn;

                // Sent transfers show the Name column and hide Father_Name, and received transfers
                // do the reverse. Any other title leaves both columns as they were.
                if (strTitle.Equals(Dictionary.LABEL_TRANSFER_VALUE))
                {
                    if (fatherNameColumn.IsVisible)
                    {
                        fatherNameColumn.IsVisible = false;
                    }

                    if (!nameColumn.IsVisible)
                    {
                        nameColumn.IsVisible = true;
                    }
                }
                else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_RECEIVED_VALUE))
                {
                    if (!fatherNameColumn.IsVisible)
                    {
                        fatherNameColumn.IsVisible = true;
                    }

                    if (nameColumn.IsVisible)
                    {
                        nameColumn.IsVisible = false;
                    }
                }

                dataGridTransfers.IsVisible = true;
                // lblTrans shows the row count and lblTotal shows the summed amount in the
                // culture's currency format.
                lblTrans.Text = transfersReport.Count.ToString();
                lblTotal.Text = total.ToString("c", Constants.cultureInfo);

                lblNoDatos.IsVisible = false;
            }
            else
            {
                // With no rows, the grid is hidden and the no-data label is shown. The pager
                // buttons are not changed on this path.
                dataGridTransfers.IsVisible = false;

                lblNoDatos.IsVisible = true;
            }
        }

        /// <summary>
        /// Follows the same flow as the transfers method for salesReport, but does no column
        /// switching or date formatting.
        /// </summary>
        private void showDataGridSales()
        {
            decimal total = 0;
            List<Sales> lstSales = JsonConvert.DeserializeObject<List<Sales>>(strData);

            foreach (var reporte in lstSales)
            {
                // The raw amount is summed before the same field is overwritten with its currency
                // string below.
                total += Convert.ToDecimal(reporte.amount, Constants.cultureInfo);

                salesReport.Add(new Sales
                {
                    Client_alias = reporte.Client_alias,
                    Brand_Name = reporte.Brand_Name,
                    amount = Convert.ToDecimal(reporte.amount, Constants.cultureInfo).ToString("c", Constants.cultureInfo)
                });
            }

            if (salesReport.Count > 0)
            {
                // Same page count as for transfers: for example, 10 rows with TakeItemsCount 10
                // gives exactly 1 page, so the pager below stays hidden.
                totalPages = Convert.ToInt32(Math.Ceiling(salesReport.Count / Convert.ToDouble(TakeItemsCount)));

                lblPages.Text = "1-10";

                dataGridSales.ItemsSource = salesReport.Skip(skip).Take(TakeItemsCount);

                if (salesReport.Count > TakeItemsCount)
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

                dataGridSales.IsVisible = true;
                lblTrans.Text = salesReport.Count.ToString();
                lblTotal.Text = total.ToString("c", Constants.cultureInfo);

                lblNoDatos.IsVisible = false;
            }
            else
            {
                dataGridSales.IsVisible = false;

                lblNoDatos.IsVisible = true;
            }
        }

        /// <summary>
        /// Steps back one page. Next and Final always become usable, because a previous page can
        /// never be the last page.
        /// </summary>
        private void btnBack_Clicked(object sender, EventArgs e)
        {
            #region active and disable buttons
            btnNext.Source = "siguiente_activado.png";
            btnNext.IsEnabled = true;

            btnFinal.Source = "final_activado.png";
            btnFinal.IsEnabled = true;

            intPage--;

            // Reaching page 1 disables Back and Home. Any other page keeps both enabled.
            if (intPage.Equals(1))
            {
                btnBack.Source = "anterior_desactivado.png";
                btnBack.IsEnabled = false;

                btnHome.Source = "inicio_desactivado.png";
                btnHome.IsEnabled = false;
            }
            else
            {
                btnBack.Source = "anterior_activado.png";
                btnBack.IsEnabled = true;

                btnHome.Source = "inicio_activado.png";
                btnHome.IsEnabled = true;
            }
            #endregion

            // The skip offset is only lowered while it is positive, which stops it going negative
            // when Back is clicked on page 1.
            if (skip > 0)
            {
                skip -= SkipItemsCount;
            }

            // Range label for the page just reached. For example, going from page 3 to page 2 with
            // TakeItemsCount 10 gives "11-20".
            lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                (intPage * TakeItemsCount).ToString();

            // The first non-empty list, in the order transactions, transfers, sales, receives the
            // new slice, so the order of these checks matters if more than one list has rows.
            if (transactionsReport.Count > 0)
            {
                dataGridTransactions.ItemsSource = transactionsReport.Skip(skip).Take(TakeItemsCount);
            }
            else if (transfersReport.Count > 0)
            {
                dataGridTransfers.ItemsSource = transfersReport.Skip(skip).Take(TakeItemsCount);
            }
            else if (salesReport.Count > 0)
            {
                dataGridSales.ItemsSource = salesReport.Skip(skip).Take(TakeItemsCount);
            }
        }

        /// <summary>
        /// Steps forward one page. Back and Home are enabled first, since any page after the first
        /// can go back.
        /// </summary>
        private void btnNext_Clicked(object sender, EventArgs e)
        {
            #region active and disable buttons
            btnBack.Source = "anterior_activado.png";
            btnBack.IsEnabled = true;

            btnHome.Source = "inicio_activado.png";
            btnHome.IsEnabled = true;
            #endregion            

            intPage++;

            // Before the last page the label ends at intPage * TakeItemsCount. On the last page it
            // ends at the list's real count instead. For example, 23 rows give "21-23" on page 3.
            if (intPage < totalPages)
            {
                lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                (intPage * TakeItemsCount).ToString();
            }
            else
            {
                // strTitle picks which list's count closes the range. Both the sent and received
                // transfer titles use transfersReport.
                if (strTitle.Equals(Dictionary.LABEL_TRANSACTIONS_VALUE))
                {
                    lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                    transactionsReport.Count.ToString();
                }
                else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_VALUE) || strTitle.Equals(Dictionary.LABEL_TRANSFER_RECEIVED_VALUE))
                {
                    lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                    transfersReport.Count.ToString();
                }
                else if (strTitle.Equals(Dictionary.LABEL_SALES_VALUE))
                {
                    lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                    salesReport.Count.ToString();
                }
            }


            // Landing exactly on totalPages disables Next and Final. Any earlier page keeps them
            // enabled.
            if (intPage.Equals(totalPages))
            {
                btnNext.Source = "siguiente_desactivado.png";
                btnNext.IsEnabled = false;

                btnFinal.Source = "final_desactivado.png";
                btnFinal.IsEnabled = false;
            }
            else
            {
                btnNext.Source = "siguiente_activado.png";
                btnNext.IsEnabled = true;

                btnFinal.Source = "final_activado.png";
                btnFinal.IsEnabled = true;
            }

            // skip advances by SkipItemsCount only while it is below the count of the list
            // matching strTitle, which limits how far it can run past the data.
            if (strTitle.Equals(Dictionary.LABEL_TRANSACTIONS_VALUE))
            {
                if (skip < transactionsReport.Count)
                {
                    skip += SkipItemsCount;
                }
            }
            else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_VALUE) || strTitle.Equals(Dictionary.LABEL_TRANSFER_RECEIVED_VALUE))
            {
                if (skip < transfersReport.Count)
                {
                    skip += SkipItemsCount;
                }
            }
            else if (strTitle.Equals(Dictionary.LABEL_SALES_VALUE))
            {
                if (skip < salesReport.Count)
                {
                    skip += SkipItemsCount;
                }
            }

            // The slice uses the skip value just advanced, so the grid shows the page after the
            // one it was showing.
            if(transactionsReport.Count > 0)
            {
                dataGridTransactions.ItemsSource = transactionsReport.Skip(skip).Take(TakeItemsCount);
            }
            else if(transfersReport.Count > 0)
            {
                dataGridTransfers.ItemsSource = transfersReport.Skip(skip).Take(TakeItemsCount);
            }
            else if(salesReport.Count > 0)
            {
                dataGridSales.ItemsSource = salesReport.Skip(skip).Take(TakeItemsCount);
            }
        }

        /// <summary>
        /// Resets to the first page. Both intPage and skip are zeroed together so the label, the
        /// button states and the slice stay consistent.
        /// </summary>
        private void btnHome_Clicked(object sender, EventArgs e)
        {
            intPage = 1;
            skip = 0;

            #region active and disable buttons
            btnNext.Source = "siguiente_activado.png";
            btnNext.IsEnabled = true;

            btnFinal.Source = "final_activado.png";
            btnFinal.IsEnabled = true;


            btnBack.Source = "anterior_desactivado.png";
            btnBack.IsEnabled = false;

            btnHome.Source = "inicio_desactivado.png";
            btnHome.IsEnabled = false;
            #endregion

            lblPages.Text = "1-10";

            // As in the other handlers, only the first non-empty list gets a new slice.
            if (transactionsReport.Count > 0)
            {
                dataGridTransactions.ItemsSource = transactionsReport.Skip(skip).Take(TakeItemsCount);
            }
            else if (transfersReport.Count > 0)
            {
                dataGridTransfers.ItemsSource = transfersReport.Skip(skip).Take(TakeItemsCount);
            }
            else if (salesReport.Count > 0)
            {
                dataGridSales.ItemsSource = salesReport.Skip(skip).Take(TakeItemsCount);
            }
        }

        /// <summary>
        /// Jumps to the last page by deriving skip from totalPages. For example, 3 pages with
        /// SkipItemsCount 10 gives skip = 30 - 10 = 20, which shows rows 21 onward.
        /// </summary>
        private void btnFinal_Clicked(object sender, EventArgs e)
        {
            intPage = totalPages;
            skip = (SkipItemsCount * totalPages) - SkipItemsCount;

            #region active and disable buttons
            // On the last page Next and Final are disabled, and Back and Home are enabled.
            btnNext.Source = "siguiente_desactivado.png";
            btnNext.IsEnabled = false;

            btnFinal.Source = "final_desactivado.png";
            btnFinal.IsEnabled = false;


            btnBack.Source = "anterior_activado.png";
            btnBack.IsEnabled = true;

            btnHome.Source = "inicio_activado.png";
            btnHome.IsEnabled = true;
            #endregion

            // The label ends at the real row count of the list matching strTitle, not at a full
            // page boundary.
            if (strTitle.Equals(Dictionary.LABEL_TRANSACTIONS_VALUE))
            {
                lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                transactionsReport.Count.ToString();
            }
            else if (strTitle.Equals(Dictionary.LABEL_TRANSFER_VALUE) || strTitle.Equals(Dictionary.LABEL_TRANSFER_RECEIVED_VALUE))
            {
                lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                transfersReport.Count.ToString();
            }
            else if (strTitle.Equals(Dictionary.LABEL_SALES_VALUE))
            {
                lblPages.Text = (((intPage - 1) * TakeItemsCount) + 1).ToString() + "-" +
                salesReport.Count.ToString();
            }

            // Applies the final-page offset to the first non-empty list, matching the selection
            // order used by Back, Next and Home.
            if (transactionsReport.Count > 0)
            {
                dataGridTransactions.ItemsSource = transactionsReport.Skip(skip).Take(TakeItemsCount);
            }
            else if (transfersReport.Count > 0)
            {
                dataGridTransfers.ItemsSource = transfersReport.Skip(skip).Take(TakeItemsCount);
            }
            else if (salesReport.Count > 0)
            {
                dataGridSales.ItemsSource = salesReport.Skip(skip).Take(TakeItemsCount);
            }
        }
    }
}
