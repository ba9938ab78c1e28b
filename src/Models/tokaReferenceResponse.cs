/*
 * Holds a reference lookup result. Unlike TransactionResponse, transactionId is a string and
 * optionalFields is a List.
 */
using System.Collections.Generic;

namespace Melretix.Models
{
    class tokaReferenceResponse
    {
        public string errorId { get; set; }
        public string providerFolio { get; set; }
        public string transactionId { get; set; }
        public string brandFolio { get; set; }
        public string responseCode { get; set; }
        public List<OptionalFields> optionalFields { get; set; }
    }
}
