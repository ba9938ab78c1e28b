/*
 * Brand code and name pair, without the priority TAEBrands carries.
 */
namespace Melretix.Models
{
    public class TAEBrandsPackage
    {
        public string itemCode { get; set; }
        public string itemBrand { get; set; }
        public TAEBrandsPackage() { }
    }
}
