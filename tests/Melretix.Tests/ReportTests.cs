/*
 * Checks the report pages against activity made in the same session: top-ups, a transfer to a
 * child account, and sales the server receives from outside the app. Each test signs in, goes
 * through the menu to a report and matches its grid, totals and labels in the printed screen.
 * SignedInWithCulture wraps a fresh signed-in session in AppSession.InCulture, so date fields and
 * date handling can be checked under other languages and calendars. The last test stops the server
 * and calls ApiService directly to show that each report comes back empty.
 */
using System;
using System.Net.Http;
using System.Text;
using Melretix.Services;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class ReportTests
    {
        [Fact]
        public void Each_report_shows_the_sale_and_the_transfer_made_through_the_app()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // A $50 Celumex top-up.
                session.Do("tap lblTAE", "tap Celumex", "tap stMonto", "pick fList 1", "type etyPhone 5512345678", "tap btnSend", "tap fSuccess", "tap btnBack");
                // A description with a '|' goes into the transfers report's JSON.
                var shown = session.Do("menu", "pick listView 5", "pick listView 0", "type etyAmount 100", "leave etyAmount",
                    "type etyNotes Pago|semana", "tap btnTransfer", "tap fSuccess");
                // 5000 − 50 top-up − 100 transfer = 4850.
                Assert.Contains("Saldo disponible: $4,850.00", shown);

                // Menu entry 6 opens the reports page, and btnBalance shows the balance breakdown.
                shown = session.Do("tap fSuccess", "menu", "pick listView 6", "tap btnBalance");
                Assert.Contains("[lblBalance] Label: $4,850.00", shown);
                // The top-up counts as a nominal sale and the transfer as sent; nothing has been
                // received yet.
                Assert.Contains("1: Venta nominal | $50.00\n  2: Traspasos enviados | $100.00\n  3: Traspasos recibidos | $0.00", shown);
                Assert.Contains("5: Ganancia de subcuentas | $0.00\n  6: Ganancia acumulada de subcuentas | $0.00", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnSales", "tap btnGenerar");
                // One sale, totalling 50.
                Assert.Contains("[lblTrans] Label: 1\nLabel: Total:\n[lblTotal] Label: $50.00", shown);
                Assert.Contains("[dataGridSales] Grid: Marca | Monto\n  0: Celumex | $50.00", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnTransactions", "tap lblToday");
                Assert.Contains("[lblTotal] Label: $50.00", shown);
                // The grid row carries phone, brand, folio and value; the time column is not
                // matched.
                Assert.Contains("Grid: Teléfono | Marca | Folio | Valor | Hora\n  0: 5512345678 | Celumex | 100001 | $50.00 |", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnTransfers", "tap lblToday");
                Assert.Contains("[lblTrans] Label: 1\nLabel: Total:\n[lblTotal] Label: $100.00", shown);
                // The transfer went to the child account's point of sale.
                Assert.Contains("Grid: Punto de venta | Hora | Monto\n  0: Papelería El Lápiz |", shown);

                // Signs out and back in as the child account to see the same transfer from the
                // receiving side.
                session.Do("menu", "tap btnLogout", "tap fSuccess", "tap btnOtherUser");
                session.SignIn("hijo1", "1111");
                shown = session.Do("tap lblReports", "tap btnTransfersReceived", "tap lblToday");
                Assert.Contains("[lblTotal] Label: $100.00", shown);
                // The receiver sees the parent account as its supervisor.
                Assert.Contains("Grid: Supervisor | Hora | Monto\n  0: Abarrotes La Esperanza |", shown);

                // The child's $10 bill fee today, and an $8 one from yesterday, are the parent's earnings.
                session.Do("menu", "pick listView 0", "tap lblServices", "tap Luz del Valle", "type etyReference 100200300400",
                    "type etyAmount 45", "tap btnNext", "tap fSuccess", "tap btnBack");
                // A sale dated yesterday is put straight into the server state for the child
                // client. Only the cumulative line counts its $8 fee: today 10, cumulative 10 + 8
                // = 18.
                session.Server.State.Sales.Add(new WsMobile.Sale { Client_ID = 1002, Date = System.DateTime.Today.AddDays(-1), Fee = 8 });
                session.Do("menu", "tap btnLogout", "tap fSuccess", "tap btnOtherUser");
                session.SignIn();
                shown = session.Do("tap lblReports", "tap btnBalance");
                Assert.Contains("5: Ganancia de subcuentas | $10.00\n  6: Ganancia acumulada de subcuentas | $18.00", shown);
            }
        }

        [Fact]
        public void A_day_with_no_data_shows_the_no_data_image()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var shown = session.Do("tap lblReports", "tap btnSales", "tap btnGenerar");
                Assert.StartsWith("== SalesPage", shown);
                Assert.Contains("[lblNoDatos] Image: avisoNoRegistros.png", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnTransactions", "tap lblYesterday");
                Assert.StartsWith("== TransactionsPage", shown);
                Assert.Contains("[lblNoDatos] Image: avisoNoRegistros.png", shown);
            }
        }

        [Fact]
        public void The_balance_page_appears_again_when_the_page_over_it_is_left()
        {
            using (var session = new AppSession())
            {
                // The service's column title differs from the one written in the page.
                session.Server.State.Labels[1]["LABEL_DESCRIPTION"] = "Concepto";
                session.Restart();
                session.SignIn();
                // The printer page goes over the balance; leaving it for the reports shows the balance again.
                var shown = session.Do("tap lblReports", "tap btnBalance", "menu", "pick listView 7", "menu", "pick listView 6");
                // Leaving the printer page must not raise an error, and it must land on the
                // reports page.
                Assert.DoesNotContain("! error", shown);
                Assert.StartsWith("== ReportsPage", shown);
            }
        }

        [Fact]
        public void A_sales_report_on_June_days_in_French()
        {
            SignedInWithCulture("fr-FR", session =>
            {
                // Both days show as "05/JUI/2025", as a July day would.
                var shown = session.Do("tap lblReports", "tap btnSales", "date dateStart 2025-06-05", "date dateEnd 2025-06-05", "tap btnGenerar");
                Assert.Contains("[fReportDateEnd] Entry (disabled): 05/JUI/2025", shown);
                Assert.Contains("[lblNoDatos] Image: avisoNoRegistros.png", shown);
            });
        }

        [Fact]
        public void The_report_pages_in_Japanese_whose_month_names_are_two_characters()
        {
            SignedInWithCulture("ja-JP", session =>
            {
                var shown = session.Do("tap lblReports", "tap btnSales", "date dateStart 2025-06-05");
                // The start field shows the two-character Japanese month between the day and the
                // year.
                Assert.Contains("[fReportDateStart] Entry (disabled): 05/6月/2025", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnTransactions", "tap lblToday");
                Assert.StartsWith("== TransactionsPage", shown);
                Assert.Contains("[lblNoDatos] Image: avisoNoRegistros.png", shown);

                // Each of the other report pages must open and run its query in this culture,
                // showing the no-data image rather than an error.
                shown = session.Do("menu", "pick listView 6", "tap btnTransfersReceived", "date date 2025-06-05");
                Assert.StartsWith("== TransfersReceivedPage", shown);
                Assert.Contains("[lblNoDatos] Image: avisoNoRegistros.png", shown);

                shown = session.Do("menu", "pick listView 6", "tap btnTransfers", "tap lblToday");
                Assert.StartsWith("== TransfersPage", shown);
                Assert.Contains("[lblNoDatos] Image: avisoNoRegistros.png", shown);
            });
        }

        [Fact]
        public void A_sales_report_on_a_phone_with_the_buddhist_calendar_asks_for_the_right_year()
        {
            SignedInWithCulture("th-TH", session =>
            {
                // Under a calendar that counts years differently, the sales report must still use
                // the right year and so find the top-up just made.
                session.Do("tap lblTAE", "tap Celumex", "tap stMonto", "pick fList 1", "type etyPhone 5512345678", "tap btnSend", "tap fSuccess", "tap btnBack");
                var shown = session.Do("menu", "pick listView 6", "tap btnSales", "tap btnGenerar");
                Assert.Contains("[dataGridSales] Grid: Marca | Monto\n  0: Celumex | $50.00", shown);
            });
        }

        // Runs the app as on a phone set to the given culture, signed in as tienda1.
        static void SignedInWithCulture(string name, Action<AppSession> run)
        {
            AppSession.InCulture(name, () =>
            {
                using (var session = new AppSession())
                {
                    session.SignIn();
                    run(session);
                }
            });
        }

        [Fact]
        public void Eleven_sales_page_ten_and_one()
        {
            using (var session = new AppSession())
            {
                // Eleven $50 top-ups through the service's own API, as other phones of the shop would sell.
                using (var http = new HttpClient())
                {
                    // i.ToString("00") gives endings 01 to 11, so the tenth number is 5512345610
                    // and the eleventh is 5512345611.
                    for (int i = 1; i <= 11; i++)
                    {
                        var sale = "{\"request\":{\"UserLogin\":\"tienda1\",\"UserPassword\":\"1234\",\"ClientID\":1001,\"ProductCode\":\"CMX050\",\"ProductAmount\":50,\"CellNumber\":\"55123456" + i.ToString("00") + "\"}}";
                        // Server.Url holds a {0} placeholder for the service method name.
                        var answer = http.PostAsync(string.Format(session.Server.Url, "topUpSale2"), new StringContent(sale, Encoding.UTF8, "application/json")).Result;
                        Assert.Contains("\"responseCode\":\"00\"", answer.Content.ReadAsStringAsync().Result);
                    }
                }
                session.SignIn();
                var shown = session.Do("menu", "pick listView 6", "tap btnTransactions", "tap lblToday");
                // All eleven sales count in the totals (11 × 50 = 550), but the grid shows only
                // the first ten rows, 0 to 9.
                Assert.Contains("[lblTrans] Label: 11\nLabel: Total:\n[lblTotal] Label: $550.00", shown);
                Assert.Contains("  9: 5512345610 |", shown);
                Assert.DoesNotContain("5512345611", shown);
                Assert.Contains("[lblPages] Label: 1-10", shown);

                // btnNext shows the second page with just the eleventh sale and is disabled, since
                // no page follows.
                shown = session.Do("tap btnNext");
                Assert.Contains("Hora\n  0: 5512345611 | Celumex | 100011 | $50.00 |", shown);
                Assert.DoesNotContain("  1: ", shown);
                Assert.Contains("[lblPages] Label: 11-11", shown);
                Assert.Contains("[btnNext] ImageButton (disabled)", shown);

                // btnBack returns to the first page, whose rows start again at the first number.
                shown = session.Do("tap btnBack");
                Assert.Contains("  0: 5512345601 |", shown);
                Assert.Contains("[lblPages] Label: 1-10", shown);
            }
        }

        [Fact]
        public void Each_report_is_empty_when_the_service_cannot_be_reached()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // With the server stopped, each report call must complete with an empty string
                // rather than a fault.
                session.Server.Stop();
                var apiService = new ApiService();

                Assert.Equal(string.Empty, apiService.GetCurrentBalance().Result);
                Assert.Equal(string.Empty, apiService.SalesReport(DateTime.Today, DateTime.Today).Result);
                Assert.Equal(string.Empty, apiService.TransactionsReport(DateTime.Today, DateTime.Today, 1).Result);
                Assert.Equal(string.Empty, apiService.TransfersReport(DateTime.Today, DateTime.Today).Result);
                Assert.Equal(string.Empty, apiService.TransfersReceivedReport(DateTime.Today, DateTime.Today).Result);
            }
        }
    }
}
