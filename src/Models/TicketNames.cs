/*
 * Defines a closed set of ticket names as instances wrapping a string, reachable only through the
 * static fields because the constructor is private. getValue and ToString both return the wrapped
 * string. There is one instance per value and no Equals override, so == compares identity, which
 * here acts as value equality.
 */
namespace Melretix.Models
{
    public sealed class TicketNames
    {
        /// <summary>
        /// Stored text does not always follow the field name: TELEVIA holds "TeleVia", MINUMERAZO
        /// "MiNumerazoTicket" and MELATE "MelateTicket".
        /// </summary>
        public static readonly TicketNames TELEVIA = new TicketNames("TeleVia");
        public static readonly TicketNames MINUMERAZO = new TicketNames("MiNumerazoTicket");
        public static readonly TicketNames MELATE = new TicketNames("MelateTicket");
        public static readonly TicketNames CAIC = new TicketNames("Caic");
        public static readonly TicketNames BONITACARDUSA = new TicketNames("BonitaCardUSA");
        public static readonly TicketNames BONITACARDMX = new TicketNames("BonitaCardMX");
        public static readonly TicketNames SERVICES = new TicketNames("Services");
        public static readonly TicketNames TAEDATOS = new TicketNames("TAEDatos");
        public static readonly TicketNames PONIPIN = new TicketNames("PoniPin");
        public static readonly TicketNames TCRequesNip = new TicketNames("TCRequesNip");
        public static readonly TicketNames ToditoCash = new TicketNames("ToditoCash");
        public static readonly TicketNames ACESeguros = new TicketNames("ACESeguros");
        public static readonly TicketNames AAssist = new TicketNames("AAssist");
        public static readonly TicketNames Zuggy = new TicketNames("Zuggy");
        /// <summary>
        /// TopUp holds the plain text "Ticket", while its SMS counterpart holds "SMSTopUp".
        /// </summary>
        public static readonly TicketNames TopUp = new TicketNames("Ticket");
        public static readonly TicketNames IAVE = new TicketNames("IAVE");
        /// <summary>
        /// An SMS value is not always "SMS" put before the matching plain value: ACESeguros pairs
        /// with "SMSAceSeguros", TeleVia with "SMSTelevia" and TCRequesNip with "SMSTCRequestNIP".
        /// One cannot be derived from the other by concatenation.
        /// </summary>
        public static readonly TicketNames SMSAAssist = new TicketNames("SMSAAssist");
        public static readonly TicketNames SMSAceSeguros = new TicketNames("SMSAceSeguros");
        public static readonly TicketNames SMSBonitaCardMX = new TicketNames("SMSBonitaCardMX");
        public static readonly TicketNames SMSBonitaCardUSA = new TicketNames("SMSBonitaCardUSA");
        public static readonly TicketNames SMSCaic = new TicketNames("SMSCaic");
        public static readonly TicketNames SMSMelate = new TicketNames("SMSMelate");
        public static readonly TicketNames SMSPoniPin = new TicketNames("SMSPoniPin");
        public static readonly TicketNames SMSServices = new TicketNames("SMSServices");
        public static readonly TicketNames SMSTAEDatos = new TicketNames("SMSTAEDatos");
        public static readonly TicketNames SMSTCRequestNIP = new TicketNames("SMSTCRequestNIP");
        public static readonly TicketNames SMSTelevia = new TicketNames("SMSTelevia");
        public static readonly TicketNames SMSToditoCash = new TicketNames("SMSToditoCash");
        public static readonly TicketNames SMSTopUp = new TicketNames("SMSTopUp");
        public static readonly TicketNames SMSZuggy = new TicketNames("SMSZuggy");
        public static readonly TicketNames SMSIAVE = new TicketNames("SMSIAVE");

        private readonly string value;

        private TicketNames(string name)
        {
            this.value = name;
        }
        /// <summary>
        /// There is no reverse lookup from text, so code holding a string must compare it against
        /// getValue() of each field.
        /// </summary>
        public string getValue()
        {
            return this.value;
        }
        public override string ToString()
        {
            return this.value;
        }
    }
}
