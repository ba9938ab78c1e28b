/*
 * Pairs an item value with its display text, both strings.
 */
namespace Melretix.Models
{
    public class ListProducts
    {
        public string itemValue { get; set; }
        public string itemText { get; set; }

        public ListProducts() { }
    }
}
