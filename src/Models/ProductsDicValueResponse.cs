/*
 * Describes one sellable product for Newtonsoft.Json binding: brand, product codes and names,
 * expiration, a type ID, price and fee. The JsonProperty names match the property names, keeping
 * JSON keys fixed if properties are renamed.
 */
using Newtonsoft.Json;

namespace Melretix.Models
{
    public class ProductsDicValueResponse
    {
        public ProductsDicValueResponse()
        {
        }

        [JsonProperty("Brand_Code")]
        public string Brand_Code { get; set; }

        [JsonProperty("Brand_Name")]
        public string Brand_Name { get; set; }

        [JsonProperty("Product_Allias")]
        public string Product_Allias { get; set; }

        [JsonProperty("Product_Code")]
        public string Product_Code { get; set; }

        /// <summary>
        /// Numeric fields are converted during deserialization, so a JSON value that isn't a number
        /// makes deserialization throw.
        /// </summary>
        [JsonProperty("Product_Expiration")]
        public int Product_Expiration { get; set; }

        [JsonProperty("Product_Name")]
        public string Product_Name { get; set; }

        [JsonProperty("PT_ID")]
        public int PT_ID { get; set; }

        [JsonProperty("Public_Price")]
        public decimal Public_Price { get; set; }

        [JsonProperty("Transaction_Fee")]
        public decimal Transaction_Fee { get; set; }
    }
}
