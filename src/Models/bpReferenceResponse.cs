using System.Collections.Generic;

namespace Melretix.Models
{
    /// <summary>
    /// Response to a bill payment reference; all of its IDs and codes are strings.
    /// </summary>
    class bpReferenceResponse
    {
        public string errorId { get; set; }
        public string providerFolio { get; set; }
        public string transactionId { get; set; }
        public string brandFolio { get; set; }
        public string responseCode { get; set; }
        public List<OptionalFields> optionalFields { get; set; }
        /// <summary>
        /// Who pays the bill's fee: Constants.CLIENT_REFERENCE_CODE_PARITY when the client pays,
        /// so the client amounts apply; otherwise the agent amounts apply.
        /// </summary>
        public string Billing_Code { get; set; }
        public decimal Client_Pay_Amount { get; set; }
        public decimal Client_Fee { get; set; }
        public decimal Agent_Pay_Amount { get; set; }
        public decimal Agent_Fee { get; set; }
    }
}
