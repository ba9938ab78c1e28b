// Stand-in for the web service's data store: what seed.json holds plus the sales and transfers recorded since.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace WsMobile
{
    public class State
    {
        public List<Company> Companies = new List<Company>();
        public List<Client> Clients = new List<Client>();
        public List<User> Users = new List<User>();
        public List<ConfigRow> Configuration = new List<ConfigRow>();
        // Language_ID -> label key -> text.
        public Dictionary<int, Dictionary<string, string>> Labels = new Dictionary<int, Dictionary<string, string>>();
        public List<ErrorCode> ErrorCodes = new List<ErrorCode>();
        public List<Notification> Notifications = new List<Notification>();
        // Sub-product type id -> products.
        public Dictionary<int, List<Product>> Products = new Dictionary<int, List<Product>>();
        public List<Bill> Bills = new List<Bill>();
        public List<TokaCard> TokaCards = new List<TokaCard>();
        public List<Sale> Sales = new List<Sale>();
        public List<Transfer> Transfers = new List<Transfer>();
        public long NextFolio = 100001;
        public long NextTransactionId = 7000001;

        public static State Load(string path)
        {
            return JsonConvert.DeserializeObject<State>(File.ReadAllText(path));
        }
    }

    public class Company
    {
        public int BE_Owner_ID;
        public string Name;
    }

    public class Client
    {
        public int Client_ID;
        public int Parent_ID;
        public int BE_Owner_ID;
        public string Client_Alias;
        // "Prepaid" or "Credit" (the app compares Client_Info.Client_Type with "Credit").
        public string Client_Type;
        public decimal Balance;
        public string Bank_Reference;
        public int Currency_ID;
        public int TT_ID;
        public bool Active = true;
    }

    public class User
    {
        public string Login;
        public string Password;
        public int Client_ID;
        public string User_Name;
        public string User_Email;
        public int Contact_ID;
        public int Language_ID;
        public bool Active = true;
    }

    public class ConfigRow
    {
        public string Applicative_Key;
        public string Applicative_Value;
    }

    public class ErrorCode
    {
        public int Error_ID;
        public string Error_Code;
        public string Error_Name;
        public string Error_Description;
    }

    public class Notification
    {
        public string Title;
        public string Message;
    }

    public class Product
    {
        public string Brand_Code;
        public string Brand_Name;
        public string Product_Allias;
        public string Product_Code;
        public int Product_Expiration;
        public string Product_Name;
        public int PT_ID;
        public decimal Public_Price;
        public decimal Transaction_Fee;
    }

    public class Bill
    {
        public string Product_Code;
        public string Reference;
        // How getBPReference describes it: "JMAS", "OBTAREL", "ANTAD", "ORIFLAME", "XML" or "" (plain).
        public string Kind = "";
        public string Name;
        public string Address;
        public decimal Amount;
        public decimal Minimum;
        public int? Check_Digit;
        public List<Order> Orders = new List<Order>();
    }

    public class Order
    {
        public string pedido;
        public decimal monto;
        public string fecha;
    }

    public class TokaCard
    {
        public string Reference;
        public string User;
        public string Name;
        public decimal Balance;
    }

    public class Sale
    {
        public long Folio;
        public long Transaction_ID;
        public string Authorization;
        public DateTime Date;
        public int Client_ID;
        public string User_Login;
        public string Method;
        public int SPT_ID;
        public string Product_Code;
        public string Product_Name;
        public string Brand_Code;
        public string Brand_Name;
        // Phone number, bill reference, tag or card number.
        public string Number;
        public string Email;
        public decimal Amount;
        public decimal Fee;
        // Cash paid out of a Toka card (cash-out only).
        public decimal Deposit;
        // What the sale took off the client's balance (negative when it gave balance back).
        public decimal Charged;
        public decimal? Card_Balance;
        public string Pin;
    }

    public class Transfer
    {
        public long Transfer_ID;
        public DateTime Date;
        public int Parent_ID;
        public int Client_ID;
        public decimal Amount;
        public string Description;
    }
}
