// Stands in for Plugin.DeviceInfo: what this machine says about itself.
using System;
using System.IO;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        public string Version => Environment.OSVersion.Version.ToString();

        public string Model => Environment.MachineName;

        // The machine's id where the system keeps one, else its name.
        public string Id => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
    }
}
