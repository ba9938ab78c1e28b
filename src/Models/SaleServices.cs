/*
 * Holds the state of one service sale and the payments recorded against it, both classes internal
 * to the assembly.
 */
using System.Collections.Generic;

namespace Melretix.Models
{
    class SaleServices
    {
        public string strReference { get; set; }
        public double dbAmount { get; set; }
        public double dbSubTotal { get; set; }
        public string strProductCode { get; set; }

        public double dbFee { get; set; }

        public int intCodeVerification { get; set; }
        public int intSptID { get; set; }
        public string producto { get; set; }
        /// <summary>
        /// Initialized here, so payList is non-null on a new instance, unlike optionalFields, which
        /// stays null until set.
        /// </summary>
        public List<Payment> payList = new List<Payment>();  

        public List<OptionalFields> optionalFields { get; set; }
    }

    class Payment
    {
        public string pedido { get; set; }
        public string monto { get; set; }
        public string fecha { get; set; }
    }
}
