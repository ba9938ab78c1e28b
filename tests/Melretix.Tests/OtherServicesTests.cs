using System.Linq;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class OtherServicesTests
    {
        [Fact]
        public void A_pin_sale_charges_price_and_fee_and_shows_the_pin_ticket()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                // The group tile and then the product tile open a form that asks for a phone
                // number.
                session.Do("tap lblOtherServices", "tap logo_14_OTHER_SERVICES.png", "tap logo_ZG_GAME200_OTHER_SERVICES.png",
                           "type etyPhone 5551234567");
                var shown = session.Do("tap btnSend");
                Assert.Contains("al número 5551234567\n    por $200.00?", shown);

                shown = session.Do("tap fSuccess");
                // The charge is 5000 − 4795 = 205, which is the $200 price plus a $5 fee.
                Assert.Contains("Folio: 100001\n    Saldo actual: $4,795.00", shown);
                Assert.Equal(4795m, session.Balance(1001));

                shown = session.Do("tap btnSee");
                Assert.Contains("Producto: Game Card $200", shown);
                Assert.Contains("Teléfono: 5551234567", shown);
                // The PIN is read from the server's stored sale, so the ticket is checked against
                // what was actually issued.
                var pin = session.Server.State.Sales.Single().Pin;
                Assert.False(string.IsNullOrEmpty(pin));
                Assert.Contains("\n    PIN: " + pin + "\n", shown);
            }
        }

        [Fact]
        public void A_pin_with_cents_sells_at_its_price_where_the_phone_uses_decimal_commas()
        {
            AppSession.InCulture("de-DE", () =>
            {
                using (var session = new AppSession())
                {
                    // The price gets cents before sign-in so the app loads it. Under a
                    // decimal-comma culture it must still show as $199.50 and charge 199.5 + 5
                    // fee, leaving 4795.5.
                    session.Server.State.Products[14].Single(p => p.Product_Code == "ZG_GAME200").Public_Price = 199.5m;
                    session.SignIn();
                    session.Do("tap lblOtherServices", "tap logo_14_OTHER_SERVICES.png", "tap logo_ZG_GAME200_OTHER_SERVICES.png",
                               "type etyPhone 5551234567");
                    var shown = session.Do("tap btnSend");
                    Assert.Contains("por $199.50?", shown);

                    session.Do("tap fSuccess");
                    Assert.Equal(4795.5m, session.Balance(1001));
                }
            });
        }

        [Theory]
        [InlineData("es-MX")]
        [InlineData("de-DE")]
        public void A_toka_cash_in_adds_the_amount_to_the_card_and_shows_its_balance(string phoneCulture)
        {
            // The amount is read in the app's culture, whatever the phone's is.
            AppSession.InCulture(phoneCulture, () =>
            {
                using (var session = new AppSession())
                {
                    session.SignIn();
                    // An amount with two points is malformed, and leaving the field must still not
                    // show an error.
                    var shown = session.Do("tap lblOtherServices", "tap logo_22_OTHER_SERVICES.png", "type etyName ana.ruiz@mail.example",
                                           "type etyProxy 5512340001", "type etyAmount 1.2.3", "leave etyAmount");
                    Assert.DoesNotContain("! error", shown);

                    shown = session.Do("type etyAmount 100", "leave etyAmount");
                    // A $100 load costs 100 + 12 fee = 112.
                    Assert.Contains("[lblTotal] Label: Total: $112.00", shown);

                    shown = session.Do("tap btnSend");
                    Assert.Contains("la cantidad de $100.00?", shown);

                    shown = session.Do("tap fSuccess");
                    Assert.Contains("Saldo de la tarjeta:  $350.00", shown);
                    // The card went from 250 to 350, and the shop paid 112, leaving 4888.
                    Assert.Equal(350m, session.Server.State.TokaCards.Single(c => c.Reference == "5512340001").Balance);
                    Assert.Equal(4888m, session.Balance(1001));
                }
            });
        }

        [Fact]
        public void A_toka_cash_out_looks_the_card_up_and_pays_its_balance_less_the_fee()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do("tap lblOtherServices", "tap logo_23_OTHER_SERVICES.png", "type etyName luis.mora@mail.example",
                           "type etyProxy 5512340002");
                // btnNext looks the card up and shows its holder and its $785 balance.
                var shown = session.Do("tap btnNext");
                Assert.Contains("Luis Mora", shown);
                Assert.Contains("[lblTotalToka] Label: $785.00", shown);

                shown = session.Do("tap btnSend");
                Assert.Contains("¿Desea entregar a luis.mora@mail.example\n    de la tarjeta 5512340002", shown);

                shown = session.Do("tap fSuccess");
                Assert.StartsWith("== TicketDialog", shown);
                // The shop pays out 785 less a $15 fee, so its balance rises by 770 to 5770, and
                // the card is emptied.
                Assert.Contains("Saldo actual: $5,770.00", shown);
                Assert.Equal(0m, session.Server.State.TokaCards.Single(c => c.Reference == "5512340002").Balance);
                Assert.Equal(5770m, session.Balance(1001));
            }
        }

        [Fact]
        public void An_unknown_toka_card_is_refused_at_the_lookup()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do("tap lblOtherServices", "tap logo_23_OTHER_SERVICES.png", "type etyName luis.mora@mail.example",
                           "type etyProxy 5599999999");
                // An unknown card number fails at the lookup with the service's error, before any
                // sale is made.
                var shown = session.Do("tap btnNext");
                Assert.Contains("Error #33\n    Tarjeta no encontrada", shown);
                Assert.Empty(session.Server.State.Sales);
            }
        }

        [Fact]
        public void A_toll_tag_sale_charges_amount_and_fee()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do("tap lblOtherServices", "tap logo_5_OTHER_SERVICES.png", "tap logo_IAVE100_OTHER_SERVICES.png",
                           "type etyTag IAVE12345678", "tap stMonto");
                // pick 1 chooses the second amount; the total shown, 206, is what the balance
                // later drops by.
                var shown = session.Do("pick fList 1");
                Assert.Contains("[lblTotal] Label: Total: $206.00", shown);

                shown = session.Do("tap btnSend", "tap fSuccess");
                Assert.Contains("Saldo actual: $4,794.00", shown);
                Assert.Equal(4794m, session.Balance(1001));
                // The server records which service method made the sale, here the toll-tag one.
                Assert.Equal("iaveSale", session.Server.State.Sales.Single().Method);
            }
        }
    }
}
