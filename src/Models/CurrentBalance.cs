/*
 * Describes a client's balance snapshot for JSON binding with Newtonsoft.Json, and pairs a string
 * key with a list of such snapshots. Every field is a string, so amounts and the date arrive as
 * text and must be parsed before any arithmetic or comparison.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melretix.Models
{
    public class CurrentBalance
    {
        public CurrentBalance()
        {
        }

        /// <summary>
        /// Each JsonProperty repeats the property's own name, so the JSON key stays fixed even if
        /// the C# property is renamed.
        /// </summary>
        [JsonProperty("Balance_Acumulated_Child_Earnings")]
        public string Balance_Acumulated_Child_Earnings { get; set; }

        [JsonProperty("Balance_Child_Earnings")]
        public string Balance_Child_Earnings { get; set; }

        [JsonProperty("Balance_Current")]
        public string Balance_Current { get; set; }

        [JsonProperty("Balance_Date")]
        public string Balance_Date { get; set; }

        [JsonProperty("Balance_Discount_Sale")]
        public string Balance_Discount_Sale { get; set; }

        [JsonProperty("Balance_ID")]
        public string Balance_ID { get; set; }

        [JsonProperty("Balance_Nominal_Sale")]
        public string Balance_Nominal_Sale { get; set; }

        [JsonProperty("Balance_Start")]
        public string Balance_Start { get; set; }

        [JsonProperty("Balance_Transfer_In")]
        public string Balance_Transfer_In { get; set; }

        [JsonProperty("Balance_Transfer_Out")]
        public string Balance_Transfer_Out { get; set; }

        [JsonProperty("Client_Alias")]
        public string Client_Alias { get; set; }

        [JsonProperty("Client_ID")]
        public string Client_ID { get; set; }
    }

    public class CurrentBalanceDictionary
    {
      public  string Key { get; set; }
      public List<CurrentBalance> Value { get; set; }
    } 

}
