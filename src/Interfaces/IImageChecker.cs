namespace Melretix.Interfaces
{
    /// <summary>
    /// Implemented by the platform: whether the named image is among the app's images.
    /// </summary>
    public interface IImageChecker
    {
        bool DoesImageExist(string image);
    }
}
