/*
 * Holds one balance line as a title and a value, both text.
 */
namespace Melretix.Models
{
    public class Balance
    {
        public string Title { get; set; }
        public string Value { get; set; }
    }
}
