// Stands in for Plugin.Settings: string values kept across runs in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Only string values exist here, whereas Plugin.Settings' ISettings also has overloads for
    /// other types, as well as Remove and Clear, and its AddOrUpdateValue returns a bool.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);

        void AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    // The file is MELRETIX_SETTINGS when set, else <LocalApplicationData>/Melretix/settings.json.
    internal class FileSettings : ISettings
    {
        private readonly object gate = new object();

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (gate)
            {
                return Load().TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public void AddOrUpdateValue(string key, string value)
        {
            lock (gate)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
        }

        private static string FilePath()
        {
            var path = Environment.GetEnvironmentVariable("MELRETIX_SETTINGS");
            if (string.IsNullOrEmpty(path))
            {
                var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                path = Path.Combine(folder, "Melretix", "settings.json");
            }
            return Path.GetFullPath(path);
        }

        private static Dictionary<string, string> Load()
        {
            var path = FilePath();
            if (!File.Exists(path))
            {
                return new Dictionary<string, string>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
                ?? new Dictionary<string, string>();
        }

        private static void Save(Dictionary<string, string> values)
        {
            var path = FilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
