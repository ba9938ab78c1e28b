// Stand-in for the mail server the app sends through: plain SMTP on 127.0.0.1, each message saved as a .eml file.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WsMobile
{
    public class Smtp
    {
        private readonly TcpListener listener;
        private readonly string folder;
        private int count;

        public int Port { get; }

        private Smtp(int port, string folder)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            this.folder = folder;
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port) and writes messages into folder.</summary>
        public static Smtp Start(int port, string folder)
        {
            var smtp = new Smtp(port, folder);
            Task.Run(smtp.Loop);
            return smtp;
        }

        public void Stop()
        {
            listener.Stop();
        }

        private async Task Loop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Session(client));
            }
        }

        // One SMTP conversation. Latin-1 keeps every byte of the message as it came.
        private void Session(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.Latin1))
            using (var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true })
            {
                try
                {
                    writer.WriteLine("220 127.0.0.1 SMTP ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        switch (verb)
                        {
                            case "EHLO":
                                writer.WriteLine("250-127.0.0.1");
                                writer.WriteLine("250 AUTH LOGIN PLAIN");
                                break;
                            case "HELO":
                                writer.WriteLine("250 127.0.0.1");
                                break;
                            case "AUTH":
                                Authenticate(line, reader, writer);
                                break;
                            // Sender, recipients and command order go unchecked in this stub, so
                            // RCPT before MAIL, or DATA with no recipient, still succeeds.
                            // Standard SMTP instead answers such out-of-order commands with 503.
                            case "MAIL":
                            case "RCPT":
                            case "RSET":
                            case "NOOP":
                                writer.WriteLine("250 OK");
                                break;
                            case "DATA":
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                Save(ReadData(reader));
                                writer.WriteLine("250 OK queued");
                                break;
                            case "QUIT":
                                writer.WriteLine("221 Bye");
                                return;
                            default:
                                writer.WriteLine("502 Command not implemented");
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // AUTH LOGIN [user] / AUTH PLAIN [credentials]: any credentials are accepted.
        private static void Authenticate(string line, StreamReader reader, StreamWriter writer)
        {
            var parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string mechanism = parts.Length > 1 ? parts[1].ToUpperInvariant() : string.Empty;
            if (mechanism == "LOGIN")
            {
                if (parts.Length < 3)
                {
                    writer.WriteLine("334 VXNlcm5hbWU6");
                    reader.ReadLine();
                }
                writer.WriteLine("334 UGFzc3dvcmQ6");
                reader.ReadLine();
            }
            else if (mechanism == "PLAIN" && parts.Length < 3)
            {
                writer.WriteLine("334 ");
                reader.ReadLine();
            }
            else if (mechanism != "PLAIN")
            {
                writer.WriteLine("504 Unrecognized authentication type");
                return;
            }
            writer.WriteLine("235 Authentication successful");
        }

        // The message lines up to the lone ".", with the leading dot of stuffed lines removed.
        private static string ReadData(StreamReader reader)
        {
            var message = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null && line != ".")
            {
                message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
            }
            return message.ToString();
        }

        private void Save(string message)
        {
            int number = Interlocked.Increment(ref count);
            string name = string.Format("{0:D4}-{1:yyyyMMddHHmmssfff}.eml", number, DateTime.Now);
            File.WriteAllText(Path.Combine(folder, name), message, Encoding.Latin1);
        }
    }
}
