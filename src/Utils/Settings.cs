/*
 * Five of the properties read and write the Plugin.Settings store under a key equal to the
 * property's own name, and give string.Empty until first set. Only the password goes through the
 * ISecureStorage registered with DependencyService.
 */
using Melretix.Interfaces;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;

namespace Melretix.Utils
{
    /// <summary>
    /// The values the app keeps between runs (language, saved session and user, printer).
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// This is looked up on every access and never held, and each plain property below shares
        /// this one store.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        public static string Language
        {
            // nameof makes the stored key the literal "Language", so renaming the property would
            // leave earlier saved values under the old key.
            get => AppSettings.GetValueOrDefault(nameof(Language), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(Language), value);
        }

        public static string SaveSession
        {
            get => AppSettings.GetValueOrDefault(nameof(SaveSession), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SaveSession), value);
        }

        public static string LastUsername
        {
            get => AppSettings.GetValueOrDefault(nameof(LastUsername), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(LastUsername), value);
        }

        // The saved password is a secret: the platform's secure store keeps it, not the plain settings.
        public static string LastPassword
        {
            // The service is fetched on each access, so it must be registered before the first
            // read or write; on this host HostPlatform.Init does that.
            get => DependencyService.Get<ISecureStorage>().GetValue(nameof(LastPassword));
            set => DependencyService.Get<ISecureStorage>().SetValue(nameof(LastPassword), value);
        }

        public static string SaveUser
        {
            get => AppSettings.GetValueOrDefault(nameof(SaveUser), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SaveUser), value);
        }

        public static string PrinterName
        {
            get => AppSettings.GetValueOrDefault(nameof(PrinterName), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(PrinterName), value);
        }
    }
}
