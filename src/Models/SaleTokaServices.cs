/*
 * Holds the inputs of one Toka sale: reference, name, user, amounts, product code, fee, reference
 * parity and optional fields; internal, and optionalFields is null until assigned.
 */
using System.Collections.Generic;

namespace Melretix.Models
{
    class SaleTokaServices
    {
        public string strReference { get; set; }
        public string strName { get; set; }
        public string strUser { get; set; }
        public double dbAmount { get; set; }
        public double dbSubTotal { get; set; }
        public string strProductCode { get; set; }
        public double dbFee { get; set; }
        public int intReferenceParity { get; set; }
        public List<OptionalFields> optionalFields { get; set; }
    }
}
