/*
 * Pairs a month value with its display text, both strings.
 */
namespace Melretix.Models
{
    public class ListMonths
    {
        public string monthValue { get; set; }
        public string monthText { get; set; }

        public ListMonths() { }
    }
}
