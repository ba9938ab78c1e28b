// Stand-in for the web service's reports and tickets, read from the recorded sales and transfers.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace WsMobile
{
    public partial class Server
    {
        private const string Stamp = "yyyy-MM-dd HH:mm:ss";

        // {Parent_id, PT_id, Brand_Code} -> [{Key, Value: [CurrentBalance]}] for that client, with
        // today's sales and transfers; the client earns the fees of its children's sales.
        private JToken CurrentBalanceReport(JObject r)
        {
            var client = ClientById((int?)r["Parent_id"] ?? 0);
            if (client == null)
            {
                return new JArray();
            }
            var sales = State.Sales.Where(s => s.Client_ID == client.Client_ID && s.Date.Date == DateTime.Today).ToList();
            var transfers = State.Transfers.Where(t => t.Date.Date == DateTime.Today).ToList();
            decimal charged = sales.Sum(s => s.Charged);
            decimal sent = transfers.Where(t => t.Parent_ID == client.Client_ID).Sum(t => t.Amount);
            decimal received = transfers.Where(t => t.Client_ID == client.Client_ID).Sum(t => t.Amount);
            var childSales = State.Sales.Where(s => ClientById(s.Client_ID)?.Parent_ID == client.Client_ID).ToList();
            var row = new JObject
            {
                ["Balance_Acumulated_Child_Earnings"] = Money(childSales.Sum(s => s.Fee)),
                ["Balance_Child_Earnings"] = Money(childSales.Where(s => s.Date.Date == DateTime.Today).Sum(s => s.Fee)),
                ["Balance_Current"] = Money(client.Balance),
                ["Balance_Date"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                ["Balance_Discount_Sale"] = Money(charged),
                ["Balance_ID"] = client.Client_ID + DateTime.Today.ToString("yyyyMMdd"),
                ["Balance_Nominal_Sale"] = Money(sales.Sum(s => s.Amount)),
                ["Balance_Start"] = Money(client.Balance + charged - received + sent),
                ["Balance_Transfer_In"] = Money(received),
                ["Balance_Transfer_Out"] = Money(sent),
                ["Client_Alias"] = client.Client_Alias,
                ["Client_ID"] = client.Client_ID.ToString()
            };
            return new JArray(new JObject { ["Key"] = client.Client_ID.ToString(), ["Value"] = new JArray(row) });
        }

        // {Client_id, Child_id, StartDate, EndDate, PT_id, SPT_id} -> {Table: [Transactions]}, the
        // sales of Child_id (else Client_id) of that product type between the two days.
        private JToken TransactionsReport(JObject r)
        {
            var types = Family((int?)r["SPT_id"] ?? 0);
            var rows = SalesBetween(r).Where(s => types.Contains(s.SPT_ID)).Select(s =>
            {
                bool phone = s.SPT_ID == 1 || s.SPT_ID == 18 || s.SPT_ID == 14;
                var client = ClientById(s.Client_ID);
                return new JObject
                {
                    ["Sale_Point"] = client.Client_Alias,
                    ["Name"] = s.Product_Name,
                    ["Folio"] = s.Folio.ToString(),
                    ["Phone"] = phone ? s.Number : string.Empty,
                    ["Brand"] = s.Brand_Name,
                    ["Value"] = Money(s.Amount),
                    ["T_Date"] = s.Date.ToString(Stamp),
                    ["Transaction_ID"] = s.Transaction_ID.ToString(),
                    ["Parental_Root"] = client.Parent_ID.ToString(),
                    ["Client_ID"] = s.Client_ID.ToString(),
                    ["Reference"] = phone ? string.Empty : s.Number,
                    ["Product"] = s.Product_Name
                };
            });
            return new JObject { ["Table"] = new JArray(rows) };
        }

        // {Client_id, Child_id, StartDate, EndDate, CreditStatus, PT_id} -> {Table: [Sales]}, one
        // row per brand sold by Child_id (else Client_id) between the two days.
        private JToken SalesReport(JObject r)
        {
            var rows = SalesBetween(r).GroupBy(s => s.Brand_Name).Select(g =>
            {
                var client = ClientById(g.First().Client_ID);
                return new JObject
                {
                    ["Client_id"] = client.Client_ID.ToString(),
                    ["Client_alias"] = client.Client_Alias,
                    ["amount"] = Money(g.Sum(s => s.Amount)),
                    ["internal_amount"] = Money(g.Sum(s => s.Charged)),
                    ["CO_Credit"] = client.Client_Type == "Credit" ? "1" : "0",
                    ["Brand_Name"] = g.Key
                };
            });
            return new JObject { ["Table"] = new JArray(rows) };
        }

        // Transfers the client sent (or received) between the two days -> [{Key: day, Value: [Transfers]}].
        private JToken TransfersReport(int clientId, string start, string end, bool received)
        {
            var result = new JArray();
            if (!TryDay(start, out var from) || !TryDay(end, out var to))
            {
                return result;
            }
            var transfers = State.Transfers.Where(t => (received ? t.Client_ID : t.Parent_ID) == clientId
                && t.Date.Date >= from && t.Date.Date <= to).OrderBy(t => t.Date);
            foreach (var day in transfers.GroupBy(t => t.Date.ToString("yyyy-MM-dd")))
            {
                result.Add(new JObject
                {
                    ["Key"] = day.Key,
                    ["Value"] = new JArray(day.Select(t => new JObject
                    {
                        ["Father_Name"] = ClientById(t.Parent_ID).Client_Alias,
                        ["Name"] = ClientById(t.Client_ID).Client_Alias,
                        ["T_Date"] = t.Date.ToString(Stamp),
                        ["T_Amount"] = Money(t.Amount),
                        ["Bank_Name"] = string.Empty,
                        ["Deposit_Folio"] = string.Empty,
                        ["Deposit_Reference"] = string.Empty,
                        ["Deposit_Description"] = string.Empty,
                        ["Transaction_ID"] = t.Transfer_ID.ToString(),
                        ["Transaction_Description"] = t.Description,
                        ["Product_Type"] = "1"
                    }))
                });
            }
            return result;
        }

        private IEnumerable<Sale> SalesBetween(JObject r)
        {
            int client = (int?)r["Child_id"] ?? 0;
            if (client == 0)
            {
                client = (int?)r["Client_id"] ?? 0;
            }
            if (!TryDay((string)r["StartDate"], out var from) || !TryDay((string)r["EndDate"], out var to))
            {
                return Enumerable.Empty<Sale>();
            }
            return State.Sales.Where(s => s.Client_ID == client && s.Date.Date >= from && s.Date.Date <= to).OrderBy(s => s.Date);
        }

        // {Client_ID, Supplier_Folio, Ticket_Name, Lang_ID, SPT_ID[, Date]} -> {Key: ticket text,
        // Value: true}, or {Key: null, Value: false} when that client has no such sale.
        private JToken Ticket(JObject r)
        {
            var types = Family((int?)r["SPT_ID"] ?? 0);
            bool dated = TryDay((string)r["Date"], out var day);
            var sale = State.Sales.FirstOrDefault(s => s.Folio == ((long?)r["Supplier_Folio"] ?? 0)
                && s.Client_ID == ((int?)r["Client_ID"] ?? 0) && types.Contains(s.SPT_ID)
                && (r["Date"] == null || dated && s.Date.Date == day));
            if (sale == null)
            {
                return new JObject { ["Key"] = null, ["Value"] = false };
            }
            return new JObject { ["Key"] = TicketText(sale), ["Value"] = true };
        }

        private string TicketText(Sale s)
        {
            var client = ClientById(s.Client_ID);
            string title, number;
            switch (s.Method)
            {
                case "topUpSale2": title = s.SPT_ID == 18 ? "PAQUETE DE DATOS" : "TIEMPO AIRE"; number = "Teléfono"; break;
                case "zuggySale": title = "PIN ELECTRÓNICO"; number = "Teléfono"; break;
                case "tviaSale":
                case "iaveSale": title = "RECARGA DE TAG"; number = "Tag"; break;
                case "TokaCashIn": title = "DEPÓSITO TOKA"; number = "Tarjeta"; break;
                case "TokaCashOut": title = "RETIRO TOKA"; number = "Tarjeta"; break;
                default: title = "PAGO DE SERVICIOS"; number = "Referencia"; break;
            }
            var lines = new List<string>
            {
                CompanyName(client.BE_Owner_ID),
                client.Client_Alias,
                "Fecha: " + s.Date.ToString("dd/MM/yyyy HH:mm:ss"),
                new string('-', 32),
                title,
                "Marca: " + s.Brand_Name,
                "Producto: " + s.Product_Name,
                number + ": " + s.Number
            };
            if (s.Pin != null)
            {
                lines.Add("PIN: " + s.Pin);
            }
            if (!string.IsNullOrEmpty(s.Email))
            {
                lines.Add("Correo: " + s.Email);
            }
            if (s.Method == "TokaCashOut")
            {
                lines.Add("Efectivo entregado: " + Pesos(s.Deposit));
                lines.Add("Comisión: " + Pesos(s.Amount));
                lines.Add("Total: " + Pesos(s.Deposit + s.Amount));
            }
            else
            {
                lines.Add("Monto: " + Pesos(s.Amount));
                lines.Add("Comisión: " + Pesos(s.Fee));
                lines.Add("Total: " + Pesos(s.Amount + s.Fee));
            }
            if (s.Card_Balance != null)
            {
                lines.Add("Saldo de la tarjeta: " + Pesos(s.Card_Balance.Value));
            }
            lines.Add("Folio: " + s.Folio);
            lines.Add("Autorización: " + s.Authorization);
            lines.Add("Atendió: " + s.User_Login);
            lines.Add(new string('-', 32));
            lines.Add("Gracias por su preferencia");
            // The screens cut the last six characters (the printer's paper feed) before showing it.
            return string.Join("\n", lines) + "\n\n\n\n\n\n";
        }

        private static string Pesos(decimal value)
        {
            return "$" + value.ToString("#,0.00", Inv);
        }
    }
}
