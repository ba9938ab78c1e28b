// Stand-in for the phone's paired Bluetooth printers: MELRETIX_PRINTERS names them, printing appends to <printer>.txt in MELRETIX_PRINT_DIR.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melretix.Interfaces;

namespace Melretix.Host
{
    public sealed class BlueToothPrinter : IBlueToothPrinter
    {
        static readonly object gate = new object();

        public IList<string> GetDeviceList()
        {
            var names = Environment.GetEnvironmentVariable("MELRETIX_PRINTERS") ?? "";
            return names.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToList();
        }

        public bool Print(string deviceName, string text)
        {
            var dir = Environment.GetEnvironmentVariable("MELRETIX_PRINT_DIR");
            if (string.IsNullOrEmpty(dir) || !GetDeviceList().Contains(deviceName))
            {
                return false;
            }
            lock (gate)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, deviceName + ".txt"), text + "\n");
            }
            return true;
        }
    }
}
