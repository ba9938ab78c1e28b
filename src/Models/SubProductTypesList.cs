/*
 * Value and text pair for listing sub-product types, both strings.
 */
namespace Melretix.Models
{
    public class SubProductTypesList
    {
        public string itemValue { get; set; }
        public string itemText { get; set; }

        public SubProductTypesList() { }
    }
}
