using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Melretix.AppCode;
using Melretix.Host;
using Melretix.Models;
using WsMobile;

namespace Melretix.Tests
{
    /// <summary>
    /// One run of the app as a user starts it: a fresh service stand-in on a free loopback port,
    /// its own settings, mail and print folders, and the app started through the host.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public AppSession()
        {
            Folder = Path.Combine(Path.GetTempPath(), "melretix-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Server = Server.Start(0, Path.Combine(Folder, "mail"));
            Environment.SetEnvironmentVariable("MELRETIX_WS_URL", Server.Url);
            Environment.SetEnvironmentVariable("MELRETIX_SETTINGS", Path.Combine(Folder, "settings.json"));
            Environment.SetEnvironmentVariable("MELRETIX_PRINT_DIR", Path.Combine(Folder, "print"));
            // What a fresh start of the app has: nothing loaded, nothing open.
            UserConf.Config = null;
            UserConf.UserInfo = null;
            UserConf.Langs.Clear();
            Constants.OPEN_PAGE = false;
            Constants.RESPONSE = false;
            Constants.ACTUAL_PAGE = "MainPage";
            Screen = TextScreen.Start();
        }

        public string Folder { get; }

        public Server Server { get; }

        public TextScreen Screen { get; private set; }

        /// <summary>Starts the app again, as the user would after closing it.</summary>
        public string Restart()
        {
            UserConf.Config = null;
            UserConf.Langs.Clear();
            Screen = TextScreen.Start();
            return Screen.Show();
        }

        /// <summary>Runs the commands in order and returns the screen printed after the last.</summary>
        public string Do(params string[] commands)
        {
            string shown = Screen.Show();
            foreach (var command in commands)
            {
                shown = Screen.Do(command);
            }
            return shown;
        }

        public string SignIn(string user = "tienda1", string password = "1234")
        {
            return Do("type etyUser " + user, "type etyPass " + password, "tap btnStart");
        }

        public decimal Balance(int clientId)
        {
            return Server.State.Clients.Single(c => c.Client_ID == clientId).Balance;
        }

        /// <summary>Runs the test with the phone set to the named culture (the app itself keeps es-MX).</summary>
        public static void InCulture(string name, Action test)
        {
            var saved = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(name);
            try
            {
                test();
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = saved;
            }
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
