using System.Collections.Generic;

namespace Melretix.Interfaces
{
    /// <summary>
    /// Implemented by the platform: the paired printers and printing a text on one of them.
    /// </summary>
    public interface IBlueToothPrinter
    {
        IList<string> GetDeviceList();

        bool Print(string deviceName, string text);
    }
}
