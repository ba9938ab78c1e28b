// Stand-in for the app's web service and mail server, started from the command line: dotnet run --project stubs/WsMobile [port [smtp-port]]
using System;
using System.Threading;

namespace WsMobile
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            int smtpPort = args.Length > 1 ? int.Parse(args[1]) : 2525;
            string mailDir = Environment.GetEnvironmentVariable("MELRETIX_MAIL_DIR") ?? "mail";
            using (var server = Server.Start(port, smtpPort, mailDir, null))
            {
                Console.WriteLine("MELRETIX_WS_URL=" + server.Url);
                Console.WriteLine("SMTP on 127.0.0.1:" + server.SmtpPort + ", mail to " + System.IO.Path.GetFullPath(server.MailDir));
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
                stop.Wait();
            }
        }
    }
}
