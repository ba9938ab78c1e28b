namespace Melretix.Interfaces
{
    /// <summary>
    /// Implemented by the platform: keeps secrets in its secure store (the Android keystore, the
    /// iOS keychain) instead of the plain app settings; an unknown key gives string.Empty.
    /// </summary>
    public interface ISecureStorage
    {
        string GetValue(string key);

        void SetValue(string key, string value);
    }
}
