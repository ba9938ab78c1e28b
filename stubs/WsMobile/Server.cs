// Stand-in for the app's web service (wsMobile.svc): HTTP listener on 127.0.0.1 and method dispatch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WsMobile
{
    public partial class Server : IDisposable
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<JObject, JToken>> methods;
        private Smtp smtp;

        public int Port { get; private set; }
        public int SmtpPort => smtp.Port;
        public string Url => "http://127.0.0.1:" + Port + "/wsMobile.svc/{0}";
        public string MailDir { get; private set; }
        public State State { get; private set; }

        private Server()
        {
            methods = new Dictionary<string, Func<JObject, JToken>>
            {
                ["getConfigurations"] = GetConfigurations,
                ["getLabels"] = GetLabels,
                ["getNotifications"] = GetNotifications,
                ["getInformation"] = GetInformation,
                ["getProductsToSell"] = GetProductsToSell,
                ["getCompanyName"] = GetCompanyName,
                ["Get_Client_Info_Json"] = GetClientInfo,
                ["Get_Available_Children_Json"] = GetChildren,
                ["BalanceTransfer"] = BalanceTransfer,
                ["getCurrentBalanceReport2"] = CurrentBalanceReport,
                ["getTransactionsReport"] = TransactionsReport,
                ["getSalesReport"] = SalesReport,
                ["getTransfersReport2"] = r => TransfersReport((int)r["Client_id"], (string)r["StartDate"], (string)r["EndDate"], false),
                ["Get_Report_Transfers_Reveived_V2"] = r => TransfersReport((int)r["Client_ID"], (string)r["Date_Start"], (string)r["Date_End"], true),
                ["topUpSale2"] = r => PhoneSale(r, false),
                ["billPaymentSaleV2"] = BillPaymentSale,
                ["zuggySale"] = r => PhoneSale(r, true),
                ["tviaSale"] = r => TollSale(r, true),
                ["iaveSale"] = r => TollSale(r, false),
                ["getBPReference"] = GetBPReference,
                ["getTokaReference"] = GetTokaReference,
                ["TokaCashIn"] = TokaCashIn,
                ["TokaCashOut"] = TokaCashOut,
                ["getTopUpTicketSMS"] = Ticket,
                ["getBillTicketSMS"] = Ticket,
                ["getZuggyTicketSMS"] = Ticket,
                ["getTViaTicketSMS"] = Ticket,
                ["getIaveTicketSMS"] = Ticket,
                ["getTopUpTicketSMS_History"] = Ticket,
                ["getBillTicketSMS_History"] = Ticket,
            };
        }

        /// <summary>
        /// Starts the service on 127.0.0.1:port (0 picks a free port) and its SMTP server on
        /// smtpPort (0 picks a free port). The state comes from seedPath, else seed.json beside
        /// this assembly; mail goes to mailDir, else MELRETIX_MAIL_DIR, else a new temp folder.
        /// </summary>
        public static Server Start(int port = 0, string mailDir = null, string seedPath = null)
        {
            return Start(port, 0, mailDir, seedPath);
        }

        internal static Server Start(int port, int smtpPort, string mailDir, string seedPath)
        {
            var server = new Server();
            server.State = State.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            server.MailDir = mailDir ?? Environment.GetEnvironmentVariable("MELRETIX_MAIL_DIR")
                ?? Path.Combine(Path.GetTempPath(), "wsmobile-mail-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(server.MailDir);
            server.smtp = Smtp.Start(smtpPort, server.MailDir);
            server.Port = port != 0 ? port : FreePort();
            server.listener.Prefixes.Add("http://127.0.0.1:" + server.Port + "/");
            server.listener.Start();
            Task.Run(server.Loop);
            return server;
        }

        public void Stop()
        {
            if (listener.IsListening)
            {
                listener.Close();
            }
            smtp.Stop();
        }

        public void Dispose()
        {
            Stop();
        }

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                string path = context.Request.Url.AbsolutePath;
                const string prefix = "/wsMobile.svc/";
                string name = path.StartsWith(prefix) ? path.Substring(prefix.Length) : null;
                if (name == null || !methods.TryGetValue(name, out var method) || context.Request.HttpMethod != "POST")
                {
                    response.StatusCode = 404;
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                // Dates stay text so that fields such as "2024-05-01" reach the methods as sent.
                var reader = new JsonTextReader(new StringReader(string.IsNullOrWhiteSpace(body) ? "{}" : body)) { DateParseHandling = DateParseHandling.None };
                var request = JObject.Load(reader);
                JToken result;
                lock (State)
                {
                    result = method(request);
                }
                var answer = new JObject { [name + "Result"] = result };
                byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        // Helpers shared by the methods.

        private string Description(string code)
        {
            return State.ErrorCodes.Where(e => e.Error_Code == code).Select(e => e.Error_Description).FirstOrDefault();
        }

        private Client ClientById(int id)
        {
            return State.Clients.FirstOrDefault(c => c.Client_ID == id);
        }

        private IEnumerable<Product> ProductsOf(params int[] spts)
        {
            return spts.Where(State.Products.ContainsKey).SelectMany(s => State.Products[s]);
        }

        private int SptOf(Product product)
        {
            return State.Products.First(p => p.Value.Contains(product)).Key;
        }

        private string Config(string key)
        {
            return State.Configuration.Where(c => c.Applicative_Key == key).Select(c => c.Applicative_Value).FirstOrDefault();
        }

        private string CompanyName(int owner)
        {
            return State.Companies.Where(c => c.BE_Owner_ID == owner).Select(c => c.Name).FirstOrDefault() ?? string.Empty;
        }

        // The sub-product types a report or ticket lookup of one type covers.
        private static int[] Family(int spt)
        {
            switch (spt)
            {
                case 1: return new[] { 1, 18 };
                case 2: return new[] { 2, 20, 22, 23 };
                default: return new[] { spt };
            }
        }

        private static string Money(decimal value)
        {
            return value.ToString("0.00", Inv);
        }

        private static bool TryDay(string text, out DateTime day)
        {
            return DateTime.TryParseExact(text, "yyyy-MM-dd", Inv, DateTimeStyles.None, out day);
        }
    }
}
