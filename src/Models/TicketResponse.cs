/*
 * Ticket lookup result: a status flag, short and long ticket text, and an error message.
 */
namespace Melretix.Models
{
    public class TicketResponse
    {
        public bool Status { get; set; }
        public string TicketSMS { get; set; }
        public string TicketLong { get; set; }
        public string Error { get; set; }

        public TicketResponse() { }
    }
}
