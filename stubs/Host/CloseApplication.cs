// Stand-in for the phone platform ending the app (Android finishing its activity): the text screen stops.
using Melretix.Interfaces;

namespace Melretix.Host
{
    public sealed class CloseApplication : ICloseApplication
    {
        public void closeApplication() => Close();

        internal static void Close() => TextScreen.Current?.MarkClosed();
    }
}
