/*
 * Brand code and name with an integer priority that defaults to 0.
 */
namespace Melretix.Models
{
    public class TAEBrands
    {
        public string itemCode { get; set; }
        public string itemBrand { get; set; }
        public int itemPriority { get; set; }
        public TAEBrands() { }
    }
}
