/*
 * Holds a single year value as a string, not a number.
 */
namespace Melretix.Models
{
    public class ListYears
    {
        public string yearValue { get; set; }

        public ListYears() { }
    }
}
