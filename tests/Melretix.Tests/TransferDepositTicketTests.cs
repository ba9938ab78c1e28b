/*
 * Covers transfers, deposits and ticket lookup, mailing, printing and WhatsApp sending. Each test
 * scripts the app, then checks balances, the mail files in the server's mail folder or the output
 * files. TopUpSale and SellAndTypeTicketFolio create a sale that later steps look up; the helper
 * starts from the home screen and leaves the folio typed on the ticket page, so callers tap
 * btnSend next. Environment variables set before SignIn point the app at the photo, the printers
 * and the WhatsApp output file. They are process-wide, and the App collection keeps these tests
 * from running in parallel with each other.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Melretix.Tests
{
    [Collection("App")]
    public class TransferDepositTicketTests
    {
        static readonly string[] TopUpSale =
        {
            "tap lblTAE", "tap Celumex", "tap stMonto", "pick fList 1", "type etyPhone 5512345678", "tap btnSend", "tap fSuccess"
        };

        // Sells a $50 top-up from home, then types its folio in Consultar ticket; returns the folio.
        static long SellAndTypeTicketFolio(AppSession session)
        {
            // Needs the home screen; the final tap on fSuccess leaves the ticket dialog open.
            session.Do(TopUpSale);
            var folio = session.Server.State.Sales.Single().Folio;
            // btnBack closes the ticket dialog. Menu row 8 opens the ticket query, and list row 0
            // picks the first ticket type. Single() above fails unless this is the session's only
            // sale.
            session.Do("tap btnBack", "menu", "pick listView 8", "tap etyProduct", "pick fList 0", "type etyFolio " + folio);
            return folio;
        }

        [Fact]
        public void A_transfer_to_a_child_moves_both_balances()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do("menu", "pick listView 5", "pick listView 0", "type etyAmount 100", "type etyNotes prueba");
                // The transfer asks for confirmation on btnTransfer, and fSuccess confirms it.
                var shown = session.Do("tap btnTransfer", "tap fSuccess");
                Assert.Contains("Saldo disponible: $4,900.00", shown);
                // Both sides move by 100: 5000 becomes 4900 for the sender and 300 becomes 400 for
                // the receiver.
                Assert.Equal(4900m, session.Balance(1001));
                Assert.Equal(400m, session.Balance(1002));
            }
        }

        [Fact]
        public void A_transfer_question_closed_with_back_leaves_the_form_ready()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do("menu", "pick listView 5", "pick listView 0", "type etyAmount 100", "type etyNotes prueba", "tap btnTransfer");
                var shown = session.Do("back");
                Assert.StartsWith("== AddTransfersPage", shown);
                // Backing out of the question must return to the form with no leftover processing
                // state.
                Assert.DoesNotContain("Procesando", shown);
            }
        }

        [Fact]
        public void An_amount_that_is_no_number_is_left_as_typed_on_the_transfer_and_deposit_pages()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do("menu", "pick listView 5", "pick listView 0");
                // The same three steps run on the transfer form and then on the deposit form (menu
                // row 2). Typing, leaving and re-entering the field makes any parsing or
                // reformatting of the amount happen.
                foreach (var step in new[] { "type etyAmount abc", "leave etyAmount", "enter etyAmount", "menu", "pick listView 2",
                    "type etyAmount abc", "leave etyAmount", "enter etyAmount" })
                {
                    Assert.DoesNotContain("! error", session.Do(step));
                }
                // The text typed is kept as is, not cleared or replaced by a number.
                Assert.Contains("[etyAmount] Entry: abc", session.Do("show"));
            }
        }

        [Fact]
        public void A_deposit_mails_the_photo_to_the_owners_deposit_address()
        {
            using (var session = new AppSession())
            {
                var photo = Path.Combine(session.Folder, "receipt.png");
                File.WriteAllBytes(photo, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
                Environment.SetEnvironmentVariable("MELRETIX_PHOTO", photo);
                session.SignIn();
                // slCaptureImage and btnSelect attach the file named by MELRETIX_PHOTO. The
                // variable is set above and must be in place before these taps.
                session.Do("menu", "pick listView 2", "type etyAmount 250", "type etyFolio F123", "tap slCaptureImage", "tap btnSelect");
                var shown = session.Do("tap btnApply");
                Assert.Contains("Su depósito fue enviado para su aplicación", shown);

                var mail = File.ReadAllText(Directory.GetFiles(session.Server.MailDir, "*.eml").Single());
                Assert.Contains("To: depositos.norte@mail.example", mail);
                Assert.Contains("Content-Disposition: attachment", mail);
                // The attachment must hold the file's exact bytes, compared through their base64
                // form.
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(photo)), mail);
            }
        }

        [Fact]
        public void The_ticket_seen_after_a_sale_ends_without_the_paper_feed()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                session.Do(TopUpSale);
                // The ticket text ends with the thanks line, and the next screen element follows
                // directly, so no blank lines are left after the ticket.
                Assert.Contains("Gracias por su preferencia\nArea (tap)", session.Do("tap btnSee"));
            }
        }

        [Fact]
        public void A_past_ticket_is_found_by_type_date_and_folio()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var folio = SellAndTypeTicketFolio(session);
                var shown = session.Do("tap btnSend");
                Assert.StartsWith("== TicketDetailsDialog (popup over GetTicketPage) ==", shown);
                Assert.Contains("Folio: " + folio + "\n", shown);
                Assert.Contains("Gracias por su preferencia\nArea (tap)", shown);

                // Folio 999 matches no sale, so the lookup must report that the ticket was not
                // found.
                shown = session.Do("tap btnClose", "type etyFolio 999", "tap btnSend");
                Assert.Contains("No se encontró el ticket", shown);
            }
        }

        [Fact]
        public void A_ticket_date_in_a_month_with_a_short_name_shows_the_whole_name()
        {
            AppSession.InCulture("ja-JP", () =>
            {
                using (var session = new AppSession())
                {
                    session.SignIn();
                    var shown = session.Do("menu", "pick listView 8", "date date 2025-06-05");
                    // 2025-06-05 is shown as day/month/year, with the month taken from the ja-JP
                    // culture: 05/6月/2025.
                    Assert.Contains("[etyDateText] Entry (disabled): 05/6月/2025", shown);
                }
            });
        }

        [Fact]
        public void A_past_ticket_is_mailed_to_the_address_typed()
        {
            using (var session = new AppSession())
            {
                session.SignIn();
                var folio = SellAndTypeTicketFolio(session);
                session.Do("tap btnSend", "tap lblCorreo", "type etyEmail cliente@mail.example", "tap btnOk");

                var mail = File.ReadAllText(Directory.GetFiles(session.Server.MailDir, "*.eml").Single());
                Assert.Contains("To: cliente@mail.example", mail);
                Assert.Contains("Subject: Ticket Tiempo Aire", mail);
                // The mail is split only at its first blank line, so the headers are dropped and
                // any blank lines inside the body stay in the second part.
                var body = mail.Split(new[] { "\r\n\r\n", "\n\n" }, 2, StringSplitOptions.None)[1];
                // If the body is base64-encoded, it is decoded as UTF-8 before the folio is
                // searched for.
                if (mail.Contains("Content-Transfer-Encoding: base64"))
                {
                    body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim()));
                }
                Assert.Contains("Folio: " + folio + "\n", body);
            }
        }

        [Fact]
        public void A_past_ticket_prints_on_the_printer_chosen_and_goes_by_whatsapp()
        {
            using (var session = new AppSession())
            {
                Environment.SetEnvironmentVariable("MELRETIX_PRINTERS", "PR1,PR2");
                var whatsApp = Path.Combine(session.Folder, "whatsapp.txt");
                Environment.SetEnvironmentVariable("MELRETIX_WHATSAPP_OUT", whatsApp);
                session.SignIn();
                // Applying the settings with no printer chosen must ask for one first.
                var shown = session.Do("menu", "pick listView 7", "tap btnApply");
                Assert.Contains("Seleccione una impresora", shown);
                // List row 1 picks PR2. Menu row 0 then returns to home, which
                // SellAndTypeTicketFolio needs.
                session.Do("tap fSuccess", "tap etyPrinter", "pick fList 1", "tap btnApply", "menu", "pick listView 0");
                var folio = SellAndTypeTicketFolio(session);

                session.Do("tap btnSend", "tap lblPrint");
                // The printout is read from the print folder, in a file named after the chosen
                // printer.
                var printed = File.ReadAllText(Path.Combine(session.Folder, "print", "PR2.txt"));
                Assert.Contains("Folio: " + folio + "\n", printed);
                Assert.Contains("Teléfono: 5512345678\n", printed);

                session.Do("tap lblWhatsApp", "type etyEmail 5598765432", "tap btnOk");
                var sent = File.ReadAllText(whatsApp);
                // The 10 digits typed, 5598765432, must be sent with 52 in front: 525598765432.
                Assert.StartsWith("To: 525598765432\n", sent);
                Assert.Contains("Folio: " + folio + "\n", sent);
            }
        }
    }
}
