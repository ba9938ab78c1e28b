/*
 * Carries the fields of one airtime top-up request: owner, client and parent ids, brand and
 * product codes, phone number, amount, device and trace details, and login. Through
 * IExtensibleDataObject, ExtensionData can keep members that a DataContract serializer reads but
 * this class does not declare, so they survive a round trip. Unset ints stay 0 and strings null.
 */
namespace Melretix.Models
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    public class TAERequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        public int BEOwnerID { get; set; }
        public string Brand_Code { get; set; }
        public string CellNumber { get; set; }
        public int ClientID { get; set; }
        public int CurrencyID { get; set; }
        public ExtensionDataObject ExtensionData { get; set; }
        public string IMEI { get; set; }
        public string MACAddress { get; set; }
        public int ParentID { get; set; }
        public double ProductAmount { get; set; }
        public string ProductCode { get; set; }
        public string STraceIP { get; set; }
        public int STracePort { get; set; }
        public int TTID { get; set; }
        public string UserLogin { get; set; }
        public string UserPassword { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
