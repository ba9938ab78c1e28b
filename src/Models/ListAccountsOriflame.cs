/*
 * Holds one account row: value, amount, account and date, all kept as strings.
 */
namespace Melretix.Models
{
    public class ListAccountsOriflame
    {
        public string itemValue { get; set; }
        public string itemAmount { get; set; }
        public string itemAccount { get; set; }
        public string itemDate { get; set; }

        public ListAccountsOriflame() { }
    }
}
