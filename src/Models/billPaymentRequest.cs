/*
 * Carries one bill-payment request: IDs, product code, currency, amount, bill reference and its
 * parity, fee, device and trace data, user login and optional fields.
 */
using System.Collections.Generic;

namespace Melretix.Models
{
    public class billPaymentRequest
    {
        public int TTID { get; set; }
        public int BEOwnerID { get; set; }
        public int ParentID { get; set; }
        public int ClientID { get; set; }
        public string ProductCode { get; set; }
        public int CurrencyID { get; set; }
        public int STracePort { get; set; }
        /// <summary>
        /// Amounts are doubles, so fractional values are binary approximations; 0.1 is not stored
        /// exactly.
        /// </summary>
        public double ProductAmount { get; set; }
        public string Reference { get; set; }
        public string MACAddress { get; set; }
        public string IMEI { get; set; }
        public string STraceIP { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }
        public int BillingReferenceParity { get; set; }
        public double TransactionFee { get; set; }
        public List<OptionalFields> OptionalFields { get; set; }
    }

}
