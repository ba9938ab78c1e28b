// Stand-in for the phone's secure store (Android keystore, iOS keychain): values kept in a JSON file beside the settings file.
using System;
using System.Collections.Generic;
using System.IO;
using Melretix.Interfaces;
using Newtonsoft.Json;

namespace Melretix.Host
{
    public sealed class SecureStorage : ISecureStorage
    {
        readonly object gate = new object();

        public string GetValue(string key)
        {
            lock (gate)
            {
                return Load().TryGetValue(key, out var value) ? value : string.Empty;
            }
        }

        public void SetValue(string key, string value)
        {
            lock (gate)
            {
                var values = Load();
                values[key] = value;
                var path = FilePath();
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // The values are written to this file as readable JSON text, whereas the phone's
                // keystore or keychain keeps them encrypted.
                File.WriteAllText(path, JsonConvert.SerializeObject(values));
            }
        }

        // MELRETIX_SETTINGS with ".secure" before its extension, else <LocalApplicationData>/Melretix/secure.json.
        static string FilePath()
        {
            var settings = Environment.GetEnvironmentVariable("MELRETIX_SETTINGS");
            if (string.IsNullOrEmpty(settings))
            {
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(folder, "Melretix", "secure.json");
            }
            return Path.GetFullPath(Path.ChangeExtension(settings, ".secure" + Path.GetExtension(settings)));
        }

        static Dictionary<string, string> Load()
        {
            var path = FilePath();
            return File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }
    }
}
