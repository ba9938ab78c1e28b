namespace Melretix.Interfaces
{
    /// <summary>
    /// Implemented by the platform: ends the app.
    /// </summary>
    public interface ICloseApplication
    {
        void closeApplication();
    }
}
