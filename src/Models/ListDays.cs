/*
 * Holds a single day value as a string, not a number.
 */
namespace Melretix.Models
{
    public class ListDays
    {
        public string dayValue { get; set; }

        public ListDays() { }
    }
}
