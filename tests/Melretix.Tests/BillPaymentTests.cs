using System;
using System.Collections.Generic;
using System.Linq;
using Melretix.Models;
using Melretix.Services;
using WsMobile;
using Xunit;

namespace Melretix.Tests
{
    /// <summary>
    /// Belongs to the App collection, whose tests run one at a time, because every session resets
    /// process-wide app state.
    /// </summary>
    [Collection("App")]
    public class BillPaymentTests
    {
        [Fact]
        public void A_plain_bill_is_paid_from_its_tile_and_its_ticket_shown()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // btnNext asks for confirmation, and that dialog adds the $10 fee to the $450
                // typed: 450 + 10 = 460.
                var shown = session.Do("tap lblServices", "tap Luz del Valle", "type etyReference 100200300400", "type etyAmount 450", "tap btnNext");
                Assert.StartsWith("== QuestionDialog (popup over ServicesPage) ==", shown);
                Assert.Contains("Comisión: $10.00\n    Total: $460.00", shown);

                // fSuccess confirms the sale. The ticket then shows 5000 − 460 = 4540 left, which
                // matches the server's own balance for client 1001.
                shown = session.Do("tap fSuccess");
                Assert.StartsWith("== TicketDialog", shown);
                Assert.Contains("Saldo actual: $4,540.00", shown);
                Assert.Equal(5000m - 460m, session.Balance(1001));

                shown = session.Do("tap btnSee");
                Assert.Contains("Referencia: 100200300400\n    Monto: $450.00\n    Comisión: $10.00\n    Total: $460.00", shown);
            }
        }

        [Fact]
        public void A_reference_the_service_does_not_know_shows_its_error_and_sells_nothing()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var shown = session.Do("tap lblServices", "tap JMAS", "type etyReference 999", "tap btnNext");
                Assert.StartsWith("== AlertDialog (popup over ServicesPage) ==", shown);
                Assert.Contains("Error #12\n    Referencia no encontrada", shown);
                Assert.Empty(session.Server.State.Sales);
                Assert.Equal(5000m, session.Balance(1001));
            }
        }

        [Fact]
        public void The_check_digit_provider_picked_from_the_list_asks_for_the_digit_and_checks_it()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // Searching the full provider list and picking the first match opens a form that
                // has the extra check-digit entry.
                var shown = session.Do("tap lblServices", "tap lblMoreServicesPri", "type etSearch agua", "pick listView 0");
                Assert.Contains("[etyDV] Entry (placeholder): Dígito verificador", shown);

                // A wrong digit gets the service's error. Closing it with fSuccess leaves the rest
                // of the form filled, so the retry below only retypes the digit.
                shown = session.Do("type etyReference 7001002003", "type etyAmount 215.50", "type etyDV 3", "tap btnNext");
                Assert.Contains("Error #13\n    Dígito verificador incorrecto", shown);

                shown = session.Do("tap fSuccess", "type etyDV 7", "tap btnNext", "tap fSuccess");
                Assert.StartsWith("== TicketDialog", shown);
                Assert.Equal("PS_AGUA01", session.Server.State.Sales.Single().Product_Code);
                // The fee here is 224.50 − 215.50 = 9.00.
                Assert.Equal(5000m - 224.50m, session.Balance(1001));
            }
        }

        [Fact]
        public void An_obtarel_partial_amount_below_the_minimum_is_refused_and_a_larger_one_paid()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // After the reference is looked up, imgAmount opens the entry for a partial
                // amount.
                session.Do("tap lblServices", "tap OBTAREL", "tap OBTAREL Gas LP", "type etyReference 8800112233", "tap btnNext",
                    "tap imgAmount", "type etyAmount 150");
                var shown = session.Do("tap btnOk");
                // 150 is below the $200 minimum, so the app refuses it on screen.
                Assert.Contains("el monto a pagar debe ser al menos $200.00", shown);

                session.Do("tap fSuccess", "tap imgAmount", "type etyAmount 300", "tap btnOk", "tap btnSend", "tap fSuccess");
                Assert.Equal(300m, session.Server.State.Sales.Single().Amount);
                // The sale carries the partial 300, and the charge is 300 + 8 fee = 308.
                Assert.Equal(5000m - 308m, session.Balance(1001));
            }
        }

        [Theory]
        [InlineData("es-MX")]
        [InlineData("de-DE")]
        public void An_oriflame_order_picked_from_the_list_is_paid_and_leaves_the_list(string phoneCulture)
        {
            // The order amounts are read in the app's culture, whatever the phone's is.
            AppSession.InCulture(phoneCulture, () =>
            {
                using (var session = new AppSession())
                {
                    session.SignIn();
                    // pick 1 chooses the second pending order; btnSend then asks to pay its
                    // $125.50 plus a $6 fee.
                    session.Do("tap lblServices", "tap Oriflame", "type etyReference 40001234", "tap btnNext", "tap slAccountOriflame",
                        "pick fListOriflame 1");
                    var shown = session.Do("tap btnSend");
                    Assert.Contains("por $125.50?\n    Comisión: $6.00", shown);

                    session.Do("tap fSuccess");
                    Assert.Equal(5000m - 131.50m, session.Balance(1001));
                    // Only the order that was not picked stays on the bill, so paying removes the
                    // picked one; the charge was 125.50 + 6 = 131.50.
                    Assert.Equal(new[] { "P1001" }, session.Server.State.Bills.Single(b => b.Reference == "40001234").Orders.Select(o => o.pedido));
                }
            });
        }

        [Fact]
        public void A_jmas_lookup_shows_the_holder_and_debt_and_pays_debt_and_fee()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // The lookup fills the holder's name, the address and the debt from the service's
                // reply.
                var shown = session.Do("tap lblServices", "tap JMAS", "type etyReference 1234567890", "tap btnNext");
                Assert.Contains("[lblName] Label: Carlos Gómez\n[lblAddress] Label: Av. Juárez 123, Centro\n[lblAmountJMAS] Label: Adeudo: $320.75", shown);

                session.Do("tap btnSend", "tap fSuccess");
                // Paying the $320.75 debt costs 320.75 + 7 fee = 327.75.
                Assert.Equal(5000m - 327.75m, session.Balance(1001));
            }
        }

        [Fact]
        public void A_product_code_found_only_inside_another_show_data_entry_still_validates()
        {
            using (var session = new AppSession())
            {
                // The show-data setting is replaced by one whose code only contains the tapped
                // provider's code. Restart makes the app load the change.
                session.Server.State.Configuration.Single(c => c.Applicative_Key == "services_show_data").Applicative_Value = "PS_GASN010:Nombre,Saldo";
                session.Restart();
                session.SignIn();
                var shown = session.Do("tap lblServices", "tap Gas Natural del Norte", "type etyReference 6600778899", "type etyAmount 410", "tap btnNext");
                // Reaching the total, 410 + 9 fee = 419, shows that the form still validated.
                Assert.Contains("[lblTotal] Label: Total: $419.00", shown);
            }
        }

        [Fact]
        public void A_gas_lookup_shows_every_configured_field_of_the_reply()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var shown = session.Do("tap lblServices", "tap Gas Natural del Norte", "type etyReference 6600778899", "type etyAmount 410", "tap btnNext");
                // Each field named in the show-data setting is printed as a label line followed by
                // its value from the reply.
                Assert.Contains("[lblName] Label: Nombre:\n    Raúl Castro\n    Saldo:\n    410.00", shown);
            }
        }

        [Fact]
        public void A_bill_the_app_does_not_list_under_its_type_is_refused_and_not_sent()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // Bypasses the screens: a pending sale whose product code the app does not list
                // under this type is put straight into UserConf, and ApiService.SaleServices is
                // then called directly.
                UserConf.newSaleServices = new SaleServices { intSptID = 1, strProductCode = "PS_LUZ01", strReference = "100200300400",
                    dbSubTotal = 450, dbFee = 10, intCodeVerification = -1, optionalFields = new List<OptionalFields>() };

                // The call must return this refusal code, with no sale recorded and no charge
                // made.
                Assert.Equal("28", new ApiService().SaleServices().Result.responseCode);
                Assert.Empty(session.Server.State.Sales);
                Assert.Equal(5000m, session.Balance(1001));
            }
        }

        [Fact]
        public void A_lone_point_amount_and_a_short_deposit_scan_leave_the_form_usable()
        {
            using (var session = new AppSession())
            {
                // The brand is added to the configured list and its product is added under key 2,
                // then Restart reloads both.
                session.Server.State.Configuration.Single(c => c.Applicative_Key == "current.brands").Applicative_Value += ",PS_ABOE";
                session.Server.State.Products[2].Add(new Product { Brand_Code = "PS_ABOE", Brand_Name = "Abono Referenciado", Product_Allias = "Abono Referenciado", Product_Code = "PS_ABOE", Product_Name = "Abono Referenciado", PT_ID = 1 });
                session.Restart();
                session.SignIn();
                // A lone decimal point in the amount, followed by leaving the field, must not put
                // an error on screen.
                var shown = session.Do("tap lblServices", "tap lblMoreServicesPri", "type etSearch abono", "pick listView 0", "type etyAmount .", "leave etyAmount");
                Assert.DoesNotContain("! error", shown);

                // MELRETIX_SCAN sets what a scan returns; this value is shorter than a full
                // deposit reference.
                Environment.SetEnvironmentVariable("MELRETIX_SCAN", "$$$1234");
                try
                {
                    shown = session.Do("tap alertas_barcode.png");
                    Assert.DoesNotContain("! error", shown);
                    // The form must still work after the scan: the reference help image opens its
                    // dialog.
                    Assert.StartsWith("== ImageDialog", session.Do("tap alertas_referencia.png"));
                }
                finally
                {
                    // Cleared in finally so that later tests in the collection do not scan this
                    // value.
                    Environment.SetEnvironmentVariable("MELRETIX_SCAN", null);
                }
            }
        }
    }
}
