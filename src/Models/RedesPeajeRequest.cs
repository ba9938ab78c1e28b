/*
 * Carries one sale request: hierarchy and client IDs, product code and amount, currency, a
 * reference with tag and Dv, device identifiers, trace endpoint and user login. ExtensionData lets
 * data-contract serialization keep members it can't map.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Melretix.Models
{
    public class RedesPeajeRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        public int TTID { get; set; }
        public int BEOwnerID { get; set; }
        public int ParentID { get; set; }
        public int ClientID { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// The amount is a double, so decimal fractions such as 0.1 are stored approximately.
        /// </summary>
        public double ProductAmount { get; set; }
        public int CurrencyID { get; set; }
        public string Reference { get; set; }
        public string Tag { get; set; }
        public string Dv { get; set; }
        public string MACAddress { get; set; }
        public string IMEI { get; set; }
        public string STraceIP { get; set; }
        public int STracePort { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
