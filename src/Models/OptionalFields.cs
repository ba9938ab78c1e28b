/*
 * One name/value pair; ExtensionData keeps members a data-contract serializer reads but cannot
 * map, so they survive a round trip.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Melretix.Models
{
    public class OptionalFields : IExtensibleDataObject, INotifyPropertyChanged
    {
        public ExtensionDataObject ExtensionData { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        public string name { get; set; }
        public string value { get; set; }
    }
}
