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
    }
}
