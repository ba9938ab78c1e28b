/*
 * Wraps a client's alias, type and bank reference, all strings, under a single Client_Info
 * property.
 */
namespace Melretix.Models
{
    public class ClientInfo
    {
        public ClientInfoValues Client_Info { get; set; }
    }

    public class ClientInfoValues
    {
        public string Client_Alias { get; set; }
        public string Client_Type { get; set; }
        public string Client_Bank_Reference { get; set; }
      }
}
