/*
 * Pairs an image name with its raw bytes.
 */
namespace Melretix.Models
{
    public class ProductsImages
    {
        public string name { get; set; }
        public byte[] Source { get; set; }
    }
}
