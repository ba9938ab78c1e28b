using System.Linq;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class BillPaymentTests
    {
        [Fact]
        public void A_plain_bill_is_paid_from_its_tile_and_its_ticket_shown()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var shown = session.Do("tap lblServices", "tap Luz del Valle", "type etyReference 100200300400", "type etyAmount 450", "tap btnNext");
                Assert.StartsWith("== QuestionDialog (popup over ServicesPage) ==", shown);
                Assert.Contains("Comisión: $10.00\n    Total: $460.00", shown);

                shown = session.Do("tap fSuccess");
                Assert.StartsWith("== TicketDialog", shown);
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
                var shown = session.Do("tap lblServices", "tap lblMoreServicesPri", "type etSearch agua", "pick listView 0");
                Assert.Contains("[etyDV] Entry (placeholder): Dígito verificador", shown);

                shown = session.Do("type etyReference 7001002003", "type etyAmount 215.50", "type etyDV 3", "tap btnNext");
                Assert.Contains("Error #13\n    Dígito verificador incorrecto", shown);

                shown = session.Do("tap fSuccess", "type etyDV 7", "tap btnNext", "tap fSuccess");
                Assert.StartsWith("== TicketDialog", shown);
                Assert.Equal("PS_AGUA01", session.Server.State.Sales.Single().Product_Code);
                Assert.Equal(5000m - 224.50m, session.Balance(1001));
            }
        }
    }
}
