/*
 * Holds the outcome of one sale: response code and description, provider folio, transaction id and
 * optional fields. ExtensionData holds members not declared here under DataContract serialization.
 */
namespace Melretix.Models
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    public class TransactionResponse : IExtensibleDataObject, INotifyPropertyChanged
    {
        public String description { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        public OptionalFields[] optionalFields { get; set; }

        public String providerFolio { get; set; }

        public String responseCode { get; set; }

        /// <summary>
        /// 64-bit, so ids beyond the Int32 range still fit.
        /// </summary>
        public Int64 transactionId { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
