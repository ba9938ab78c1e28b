/*
 * ListClients wraps a Childrens list of ListClientsValues. The list stays null unless assigned,
 * and ids and balances are strings.
 */
using System.Collections.Generic;

namespace Melretix.Models
{
    public class ListClientsValues
    {
        public string Client_ID { get; set; }
        public string Client_Alias { get; set; }
        public string Client_Balance { get; set; }

        public ListClientsValues() { }
    }

    public class ListClients
    {
        public List<ListClientsValues> Childrens { get; set; }

        public ListClients() { }
    }
}
