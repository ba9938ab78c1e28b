/*
 * Drives the app through scripted taps to sell a top-up, then checks server sales, account
 * balances and the dialogs shown. SellCelumex holds the tap sequence the sale tests share, and it
 * starts from the home screen, so each test signs in first. The brand-order test changes server
 * configuration and restarts before signing in, so the app starts up reading the changed value.
 */
using System.Linq;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class TopUpTests
    {
        /// <summary>
        /// amountItem is the row picked in the amount list: 1 is the $50 item the success test
        /// sells, and 0 is used for the low-balance case. Returns what the screen shows after the
        /// last tap.
        /// </summary>
        private static string SellCelumex(AppSession session, int amountItem)
        {
            return session.Do("tap lblTAE", "tap Celumex", "tap stMonto", "pick fList " + amountItem,
                "type etyPhone 5512345678", "tap btnSend");
        }

        [Theory]
        [InlineData("es-MX")]
        [InlineData("de-DE")]
        public void A_top_up_takes_the_amount_off_the_balance_and_shows_the_services_ticket(string phoneCulture)
        {
            // The amounts are read in the app's culture, whatever the phone's is.
            AppSession.InCulture(phoneCulture, () =>
            {
                using (var session = new AppSession())
                {
                    session.SignIn("tienda1", "1234");
                    SellCelumex(session, 1);
                    var shown = session.Do("tap fSuccess");

                    var sale = session.Server.State.Sales.Single();
                    // The balance drops by the $50 item to 4950. The ticket must print it as
                    // $4,950.00 under both es-MX and de-DE, so a comma decimal separator from the
                    // phone culture would fail here.
                    Assert.Equal(4950m, session.Balance(1001));
                    Assert.StartsWith("== TicketDialog", shown);
                    Assert.Contains("Folio: " + sale.Folio + "\n    Saldo actual: $4,950.00", shown);

                    // btnSee on the ticket dialog opens the detailed ticket, which repeats the
                    // folio and adds the phone number typed in SellCelumex.
                    shown = session.Do("tap btnSee");
                    Assert.StartsWith("== TicketDetailsDialog", shown);
                    Assert.Contains("Teléfono: 5512345678", shown);
                    Assert.Contains("Folio: " + sale.Folio, shown);
                }
            });
        }

        [Fact]
        public void A_prepaid_client_with_too_little_balance_gets_the_05_message_and_no_sale()
        {
            using (var session = new AppSession())
            {
                session.SignIn("hijo2", "2222");
                var shown = SellCelumex(session, 0);

                Assert.StartsWith("== AlertDialog", shown);
                Assert.Contains("Error #05\n    Saldo insuficiente", shown);
                // A rejected sale must record nothing and leave the balance of 15 untouched.
                Assert.Empty(session.Server.State.Sales);
                Assert.Equal(15m, session.Balance(1003));
            }
        }

        [Fact]
        public void A_brand_order_with_a_trailing_separator_still_opens_the_top_up_form()
        {
            using (var session = new AppSession())
            {
                // The value ends in a separator with nothing after it. Restart is needed so the
                // app reads the changed value instead of the one it loaded at start.
                session.Server.State.Configuration.Single(c => c.Applicative_Key == "tae_main_products").Applicative_Value = "1,CMX;2,MVN;";
                session.Restart();
                session.SignIn();
                var shown = session.Do("tap lblTAE");
                Assert.Contains("[etyPhone] Entry (placeholder): Número telefónico", shown);
                Assert.Contains("[btnSend] Button: Enviar", shown);
            }
        }
    }
}
