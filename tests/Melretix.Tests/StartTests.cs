using System;
using System.IO;
using Melretix.Host;
using Melretix.Models;
using Xunit;

namespace Melretix.Tests
{
    // The app keeps process-wide state (Application.Current, Constants, UserConf): its tests run
    // one at a time in this collection.
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }

    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void With_no_service_the_configuration_error_popup_closes_the_app()
        {
            // Nothing listens on port 9 of the loopback address.
            Environment.SetEnvironmentVariable("MELRETIX_WS_URL", "http://127.0.0.1:9/wsMobile.svc/{0}");
            Environment.SetEnvironmentVariable("MELRETIX_SETTINGS", Path.Combine(Path.GetTempPath(), "melretix-start-" + Guid.NewGuid().ToString("N") + ".json"));
            UserConf.Config = null;

            var screen = TextScreen.Start();
            var shown = screen.Show();

            Assert.StartsWith("== CloseAppDialog (popup over LoginPage) ==", shown);
            Assert.Contains("[lblMessage] Label: Ocurrió un error al cargar la configuración de la aplicación.", shown);
            Assert.Contains("[btnClose] Button: Aceptar", shown);
            Assert.False(screen.Closed);

            Assert.Equal("(app closed)\n", screen.Do("tap btnClose"));
            Assert.True(screen.Closed);
        }
    }
}
