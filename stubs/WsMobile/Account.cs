// Stand-in for the web service's configuration, sign-in, client and transfer methods.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace WsMobile
{
    public partial class Server
    {
        // {Name} -> [{Applicative_ID, Applicative_Name, Applicative_Key, Applicative_Value}]; the
        // mail server rows point at this instance's SMTP server.
        private JToken GetConfigurations(JObject r)
        {
            var rows = new JArray();
            int id = 1;
            foreach (var row in State.Configuration)
            {
                string value = row.Applicative_Value;
                if (row.Applicative_Key == "config.email.server")
                {
                    value = "127.0.0.1";
                }
                else if (row.Applicative_Key == "config.email.port")
                {
                    value = SmtpPort.ToString();
                }
                rows.Add(new JObject
                {
                    ["Applicative_ID"] = (id++).ToString(),
                    ["Applicative_Name"] = (string)r["Name"],
                    ["Applicative_Key"] = row.Applicative_Key,
                    ["Applicative_Value"] = value
                });
            }
            return rows;
        }

        // {Label_Category_ID, Language_ID} -> {labels:[{Label_ID, Label_Name, Label_Value}]}; a
        // language without texts gets the first language's.
        private JToken GetLabels(JObject r)
        {
            int language = (int?)r["Language_ID"] ?? 0;
            var texts = State.Labels.ContainsKey(language) ? State.Labels[language] : State.Labels.Values.First();
            int id = 1;
            var labels = new JArray(texts.Select(t => new JObject
            {
                ["Label_ID"] = id++,
                ["Label_Name"] = t.Key,
                ["Label_Value"] = t.Value
            }));
            return new JObject { ["labels"] = labels };
        }

        private JToken GetNotifications(JObject r)
        {
            return JArray.FromObject(State.Notifications);
        }

        // {user, password, macAddress, brands} -> UserInformation; Errors holds "00" on success,
        // else the failure's code.
        private JToken GetInformation(JObject r)
        {
            var user = State.Users.FirstOrDefault(u => u.Login == (string)r["user"]);
            var client = user == null ? null : ClientById(user.Client_ID);
            string code = user == null || user.Password != (string)r["password"] ? "14"
                : !user.Active || client == null || !client.Active ? "15" : "00";
            var error = State.ErrorCodes.First(e => e.Error_Code == code);
            var info = new JObject
            {
                ["Errors"] = new JArray(JObject.FromObject(error)),
                ["Error_Codes"] = JArray.FromObject(State.ErrorCodes)
            };
            if (code != "00")
            {
                return info;
            }
            info["TT_ID"] = client.TT_ID;
            info["Parent_ID"] = client.Parent_ID;
            info["BE_Owner_ID"] = client.BE_Owner_ID;
            info["BE_Active"] = true;
            info["Currency_ID"] = client.Currency_ID;
            info["Contact_ID"] = user.Contact_ID;
            info["Contact_Active"] = true;
            info["Template_ID"] = 1;
            info["Language_ID"] = user.Language_ID;
            info["User_Name"] = user.User_Name;
            info["User_Email"] = user.User_Email;
            info["User_Active"] = user.Active;
            info["Client_ID"] = client.Client_ID;
            info["Client_Alias"] = client.Client_Alias;
            info["Client_Active"] = client.Active;
            info["Schedule_Time_Start"] = "00:00:00";
            info["Schedule_Time_End"] = "23:59:59";
            info["Server_Date_Time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            info["TZ_ISO_Notation"] = "-06:00";
            info["Server_TZ_ISO_Notation"] = "-06:00";
            info["Credit"] = client.Client_Type == "Credit";
            info["Cash"] = client.Client_Type != "Credit";
            return info;
        }

        // {Client_ID, Brands} -> [{Key: sub-product type, Value: [products]}], only the brands
        // named in Brands (a comma list; empty means all).
        private JToken GetProductsToSell(JObject r)
        {
            var result = new JArray();
            if (!int.TryParse((string)r["Client_ID"], out int id) || ClientById(id) == null)
            {
                return result;
            }
            var brands = ((string)r["Brands"] ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            foreach (var group in State.Products)
            {
                var products = group.Value.Where(p => brands.Length == 0 || brands.Contains(p.Brand_Code)).ToList();
                if (products.Count > 0)
                {
                    result.Add(new JObject { ["Key"] = group.Key, ["Value"] = JArray.FromObject(products) });
                }
            }
            return result;
        }

        private JToken GetCompanyName(JObject r)
        {
            return CompanyName((int?)r["Be_Owner_ID"] ?? 0);
        }

        // {Client_ID} -> {Client_Info: {Client_Alias, Client_Type, Client_Bank_Reference}}.
        private JToken GetClientInfo(JObject r)
        {
            var client = ClientById((int?)r["Client_ID"] ?? 0);
            if (client == null)
            {
                return JValue.CreateNull();
            }
            return new JObject
            {
                ["Client_Info"] = new JObject
                {
                    ["Client_Alias"] = client.Client_Alias,
                    ["Client_Type"] = client.Client_Type,
                    ["Client_Bank_Reference"] = client.Bank_Reference
                }
            };
        }

        // {Parent_ID} -> {Childrens: [{Client_ID, Client_Alias, Client_Balance}]}.
        private JToken GetChildren(JObject r)
        {
            int parent = (int?)r["Parent_ID"] ?? 0;
            var children = State.Clients.Where(c => c.Parent_ID == parent && c.Active).Select(c => new JObject
            {
                ["Client_ID"] = c.Client_ID.ToString(),
                ["Client_Alias"] = c.Client_Alias,
                ["Client_Balance"] = Money(c.Balance)
            });
            return new JObject { ["Childrens"] = new JArray(children) };
        }

        // {Parent_ID, Client_ID, TransferAmount, Description} -> [{Response_Code, Response_Description}];
        // moves the amount from the parent to its child and records the transfer.
        private JToken BalanceTransfer(JObject r)
        {
            var parent = ClientById((int?)r["Parent_ID"] ?? 0);
            var child = ClientById((int?)r["Client_ID"] ?? 0);
            decimal amount = Amount(r["TransferAmount"]);
            string code = parent == null || child == null || child.Parent_ID != parent.Client_ID ? "40"
                : amount <= 0 ? "03"
                : parent.Balance < amount ? "05" : "00";
            string description = Description(code);
            if (code == "00")
            {
                parent.Balance -= amount;
                child.Balance += amount;
                var transfer = new Transfer
                {
                    Transfer_ID = State.NextTransactionId++,
                    Date = DateTime.Now,
                    Parent_ID = parent.Client_ID,
                    Client_ID = child.Client_ID,
                    Amount = amount,
                    Description = (string)r["Description"]
                };
                State.Transfers.Add(transfer);
                description += " Folio: " + transfer.Transfer_ID;
            }
            return new JArray(new JObject { ["Response_Code"] = code, ["Response_Description"] = description });
        }
    }
}
