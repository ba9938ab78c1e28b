/*
 * Data payload of four free string slots, key1 through key4.
 */
namespace Melretix.Models
{
    public class FCMData
    {
        public string key1 { get; set; }
        public string key2 { get; set; }
        public string key3 { get; set; }
        public string key4 { get; set; }
    }
}
