// Stand-in for the web service's sale methods (top-up, bills, PINs, toll tags, Toka) and reference checks.
using System;
using System.Linq;
using System.Security;
using Newtonsoft.Json.Linq;

namespace WsMobile
{
    public partial class Server
    {
        // {request: TAERequest} or {request: ZuggyRequest} -> TransactionResponse: a sale to a
        // 10-digit phone number; a PIN's ticket carries the PIN.
        private JToken PhoneSale(JObject r, bool pin)
        {
            var q = (JObject)r["request"];
            string number = (string)q["CellNumber"] ?? string.Empty;
            var product = (pin ? ProductsOf(14) : ProductsOf(1, 18)).FirstOrDefault(p => p.Product_Code == (string)q["ProductCode"]);
            decimal amount = Amount(q["ProductAmount"]);
            string code = Seller(q, out var client, out var user)
                ?? (product == null ? "28" : amount <= 0 || amount != product.Public_Price ? "03"
                : number.Length != 10 || !number.All(char.IsDigit) ? "31" : Covers(client, amount + product.Transaction_Fee));
            if (code != null)
            {
                return Fail(code);
            }
            var sale = Record(client, user, pin ? "zuggySale" : "topUpSale2", product, number, amount, product.Transaction_Fee, amount + product.Transaction_Fee);
            if (pin)
            {
                sale.Email = (string)q["Email"];
                sale.Pin = string.Format("{0:D4}-{1:D4}-{2:D4}", sale.Folio * 104729 % 10000, sale.Folio * 7919 % 10000, sale.Folio % 10000);
            }
            return Done(sale);
        }

        // {request: RedesPeajeRequest} -> TransactionResponse; tviaSale takes TeleVia tags only,
        // iaveSale the other toll brands.
        private JToken TollSale(JObject r, bool televia)
        {
            var q = (JObject)r["request"];
            string tag = (string)q["Tag"] ?? string.Empty;
            var product = ProductsOf(5).FirstOrDefault(p => p.Product_Code == (string)q["ProductCode"]
                && (p.Brand_Name.ToLower() == "televia") == televia);
            decimal amount = Amount(q["ProductAmount"]);
            string code = Seller(q, out var client, out var user)
                ?? (product == null ? "28" : amount <= 0 || amount != product.Public_Price ? "03"
                : tag.Length == 0 ? "11" : Covers(client, amount + product.Transaction_Fee));
            if (code != null)
            {
                return Fail(code);
            }
            return Done(Record(client, user, televia ? "tviaSale" : "iaveSale", product, tag, amount, product.Transaction_Fee, amount + product.Transaction_Fee));
        }

        // {request: billPaymentRequest} -> TransactionResponse. A provider with bills in the seed
        // takes only their references; the amount may not pass what is owed; an Oriflame payment
        // settles the order named in its vAdicionales field.
        private JToken BillPaymentSale(JObject r)
        {
            var q = (JObject)r["request"];
            string reference = (string)q["Reference"] ?? string.Empty;
            var product = ProductsOf(2, 20).FirstOrDefault(p => p.Product_Code == (string)q["ProductCode"]);
            decimal amount = Amount(q["ProductAmount"]);
            var bills = State.Bills.Where(b => product != null && b.Product_Code == product.Product_Code).ToList();
            var bill = bills.FirstOrDefault(b => b.Reference == reference);
            var order = bill == null ? null : bill.Orders.FirstOrDefault(o => o.pedido == OrderPaid(q));
            string code = Seller(q, out var client, out var user)
                ?? (product == null ? "28" : amount <= 0 ? "03" : reference.Length == 0 ? "11"
                : bills.Count > 0 && bill == null ? "12"
                : CheckDigit(product.Product_Code, bill, (int?)q["BillingReferenceParity"] ?? -1)
                ?? (bill != null && bill.Orders.Count > 0 && (order == null || order.monto != amount) ? "03"
                : bill != null && bill.Amount > 0 && amount > bill.Amount ? "30"
                : Covers(client, amount + product.Transaction_Fee)));
            if (code != null)
            {
                return Fail(code);
            }
            if (bill != null)
            {
                bill.Amount = Math.Max(0, bill.Amount - amount);
                bill.Orders.Remove(order);
            }
            return Done(Record(client, user, "billPaymentSaleV2", product, reference, amount, product.Transaction_Fee, amount + product.Transaction_Fee));
        }

        // {request: TokaRequest} -> TransactionResponse with the card's new balance as "Saldo".
        private JToken TokaCashIn(JObject r)
        {
            var q = (JObject)r["request"];
            var product = ProductsOf(22).FirstOrDefault(p => p.Product_Code == (string)q["ProductCode"]);
            var card = State.TokaCards.FirstOrDefault(c => c.Reference == (string)q["Reference"]);
            decimal amount = Amount(q["ProductAmount"]);
            string code = Seller(q, out var client, out var user)
                ?? (product == null ? "28" : card == null ? "33" : !SameUser(card, q) ? "34"
                : amount <= 0 ? "03" : Covers(client, amount + product.Transaction_Fee));
            if (code != null)
            {
                return Fail(code);
            }
            card.Balance += amount;
            var sale = Record(client, user, "TokaCashIn", product, card.Reference, amount, product.Transaction_Fee, amount + product.Transaction_Fee);
            sale.Card_Balance = card.Balance;
            return Done(sale, new JArray(Field("Saldo", Money(card.Balance))));
        }

        // {request: TokaRequest} -> TransactionResponse. The card pays DepositAmount in cash plus
        // the fee (ProductAmount); the client is charged the fee and credited the cash it paid out.
        private JToken TokaCashOut(JObject r)
        {
            var q = (JObject)r["request"];
            var product = ProductsOf(23).FirstOrDefault(p => p.Product_Code == (string)q["ProductCode"]);
            var card = State.TokaCards.FirstOrDefault(c => c.Reference == (string)q["Reference"]);
            decimal fee = Amount(q["ProductAmount"]);
            decimal deposit = Amount(q["DepositAmount"]);
            string code = Seller(q, out var client, out var user)
                ?? (product == null ? "28" : card == null ? "33" : !SameUser(card, q) ? "34"
                : deposit <= 0 || fee != product.Transaction_Fee ? "03"
                : card.Balance < deposit + fee ? "35" : Covers(client, fee));
            if (code != null)
            {
                return Fail(code);
            }
            card.Balance -= deposit + fee;
            var sale = Record(client, user, "TokaCashOut", product, card.Reference, fee, 0, fee - deposit);
            sale.Deposit = deposit;
            sale.Card_Balance = card.Balance;
            return Done(sale, new JArray(Field("Saldo", Money(card.Balance))));
        }

        // {Amount, Reference, Product_Code, Billing_Reference_Parity, User_Login} -> the bill's
        // data as optional fields, in the form validateRef reads for its kind.
        private JToken GetBPReference(JObject r)
        {
            string reference = (string)r["Reference"] ?? string.Empty;
            var product = ProductsOf(2, 20).FirstOrDefault(p => p.Product_Code == (string)r["Product_Code"]);
            var bill = State.Bills.FirstOrDefault(b => product != null && b.Product_Code == product.Product_Code && b.Reference == reference);
            string code = !State.Users.Any(u => u.Login == (string)r["User_Login"]) ? "14"
                : product == null ? "28" : bill == null ? "12"
                : CheckDigit(product.Product_Code, bill, (int?)r["Billing_Reference_Parity"] ?? -1)
                ?? (bill.Kind == "ORIFLAME" && bill.Orders.Count == 0 ? "NOadeudo" : "00");
            var fields = new JArray();
            if (code == "00")
            {
                string name = SecurityElement.Escape(bill.Name ?? string.Empty);
                switch (bill.Kind)
                {
                    case "JMAS":
                    case "OBTAREL":
                        fields.Add(Field("nombre", bill.Name));
                        fields.Add(Field("direccion", bill.Address));
                        fields.Add(Field("importe", Money(bill.Amount)));
                        if (bill.Kind == "OBTAREL")
                        {
                            fields.Add(Field("minimo", Money(Math.Min(bill.Minimum, bill.Amount))));
                        }
                        fields.Add(Field("producto", bill.Kind));
                        break;
                    case "ANTAD":
                        fields.Add(Field("producto", "ANTAD"));
                        fields.Add(Field("vFolioTransaccion", (State.NextTransactionId++).ToString()));
                        fields.Add(Field("vNumAuth", (State.NextTransactionId * 7919 % 1000000).ToString("D6")));
                        fields.Add(Field("vAdicionales", "Referencia|" + bill.Reference + "|Saldo|" + Money(bill.Amount)));
                        break;
                    case "ORIFLAME":
                        string orders = string.Join(",", bill.Orders.Select(o => o.pedido + "|" + Money(o.monto) + "|" + o.fecha));
                        fields.Add(Field("vAdicionales", "<PagosCliente><Cabecero>" + name + "</Cabecero><Pagos>" + orders + "</Pagos></PagosCliente>"));
                        break;
                    case "XML":
                        fields.Add(Field("vAdicionales", "<Nombre>" + name + "</Nombre><Saldo>" + Money(bill.Amount) + "</Saldo>"));
                        break;
                    default:
                        fields.Add(Field("nombre", bill.Name));
                        fields.Add(Field("importe", Money(bill.Amount)));
                        break;
                }
            }
            var answer = ReferenceAnswer(code, fields);
            answer["Billing_Code"] = "AGENT";
            answer["Client_Pay_Amount"] = bill?.Amount ?? 0;
            answer["Client_Fee"] = product?.Transaction_Fee ?? 0;
            answer["Agent_Pay_Amount"] = bill?.Amount ?? 0;
            answer["Agent_Fee"] = product?.Transaction_Fee ?? 0;
            return answer;
        }

        // {Reference, Product_Code, User_Login[, Billing_Reference_Parity]} -> with the parity, checks
        // that Reference is a card holder's user (answers Nombre); without it, looks the card up
        // (answers Nombre and Monto, the balance that can be cashed out).
        private JToken GetTokaReference(JObject r)
        {
            string reference = (string)r["Reference"] ?? string.Empty;
            bool byUser = r["Billing_Reference_Parity"] != null;
            var card = State.TokaCards.FirstOrDefault(c => byUser
                ? string.Equals(c.User, reference, StringComparison.OrdinalIgnoreCase) : c.Reference == reference);
            string code = !State.Users.Any(u => u.Login == (string)r["User_Login"]) ? "14"
                : !ProductsOf(22, 23).Any(p => p.Product_Code == (string)r["Product_Code"]) ? "28"
                : card == null ? (byUser ? "34" : "33") : "00";
            var fields = new JArray();
            if (code == "00")
            {
                fields.Add(Field("Nombre", card.Name));
                if (!byUser)
                {
                    fields.Add(Field("Monto", Money(card.Balance)));
                }
            }
            return ReferenceAnswer(code, fields);
        }

        // Sale helpers.

        // The answer to a reference check (bpReferenceResponse / tokaReferenceResponse).
        private static JObject ReferenceAnswer(string code, JArray fields)
        {
            return new JObject
            {
                ["errorId"] = code == "00" ? "0" : code,
                ["providerFolio"] = string.Empty,
                ["transactionId"] = string.Empty,
                ["brandFolio"] = string.Empty,
                ["responseCode"] = code,
                ["optionalFields"] = fields
            };
        }

        // The seller named by UserLogin/UserPassword must own ClientID; null when it does.
        private string Seller(JObject q, out Client client, out User user)
        {
            user = State.Users.FirstOrDefault(u => u.Login == (string)q["UserLogin"] && u.Password == (string)q["UserPassword"]);
            client = user == null ? null : ClientById(user.Client_ID);
            if (client == null || client.Client_ID != ((int?)q["ClientID"] ?? 0))
            {
                return "14";
            }
            return user.Active && client.Active ? null : "15";
        }

        // Credit clients sell whatever their balance; the others need the whole amount.
        private static string Covers(Client client, decimal needed)
        {
            return client.Client_Type == "Credit" || client.Balance >= needed ? null : "05";
        }

        // Providers listed in services.verification.codes.plus need the bill's check digit.
        private string CheckDigit(string productCode, Bill bill, int parity)
        {
            if (!(Config("services.verification.codes.plus") ?? string.Empty).Split(',').Contains(productCode))
            {
                return null;
            }
            return parity <= -1 ? "11" : bill != null && bill.Check_Digit != parity ? "13" : null;
        }

        // The order an Oriflame payment names: its vAdicionales field holds the order as JSON with
        // escaped quotes.
        private static string OrderPaid(JObject q)
        {
            foreach (var field in (q["OptionalFields"] as JArray ?? new JArray()).OfType<JObject>())
            {
                string value = (string)field["value"] ?? string.Empty;
                if ((string)field["name"] == "vAdicionales" && value.Contains("pedido"))
                {
                    return (string)JObject.Parse(value.Replace("\\\"", "\""))["pedido"];
                }
            }
            return null;
        }

        // The card holder named in the "Adicionales" field ("user:<e-mail>[;amount:...]").
        private static bool SameUser(TokaCard card, JObject q)
        {
            var field = (q["OptionalFields"] as JArray ?? new JArray()).OfType<JObject>().FirstOrDefault(f => (string)f["name"] == "Adicionales");
            string user = ((string)field?["value"] ?? string.Empty).Split(';')[0];
            return user.StartsWith("user:") && string.Equals(user.Substring(5), card.User, StringComparison.OrdinalIgnoreCase);
        }

        private static decimal Amount(JToken token)
        {
            return Math.Round((decimal?)token ?? 0, 2);
        }

        private static JObject Field(string name, string value)
        {
            return new JObject { ["name"] = name, ["value"] = value };
        }

        private Sale Record(Client client, User user, string method, Product product, string number, decimal amount, decimal fee, decimal charged)
        {
            client.Balance -= charged;
            long folio = State.NextFolio++;
            var sale = new Sale
            {
                Folio = folio,
                Transaction_ID = State.NextTransactionId++,
                Authorization = (folio * 7919 % 1000000).ToString("D6"),
                Date = DateTime.Now,
                Client_ID = client.Client_ID,
                User_Login = user.Login,
                Method = method,
                SPT_ID = SptOf(product),
                Product_Code = product.Product_Code,
                Product_Name = product.Product_Name,
                Brand_Code = product.Brand_Code,
                Brand_Name = product.Brand_Name,
                Number = number,
                Amount = amount,
                Fee = fee,
                Charged = charged
            };
            State.Sales.Add(sale);
            return sale;
        }

        private JObject Fail(string code)
        {
            return new JObject
            {
                ["responseCode"] = code,
                ["description"] = Description(code),
                ["transactionId"] = 0,
                ["providerFolio"] = null,
                ["optionalFields"] = null
            };
        }

        private JObject Done(Sale sale, JArray fields = null)
        {
            return new JObject
            {
                ["responseCode"] = "00",
                ["description"] = Description("00"),
                ["transactionId"] = sale.Transaction_ID,
                ["providerFolio"] = sale.Folio.ToString(),
                ["optionalFields"] = fields
            };
        }
    }
}
