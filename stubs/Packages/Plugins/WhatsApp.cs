// Stands in for Xamarin.Forms.OpenWhatsApp: WhatsApp is another program, so what would be sent is written down.
using System;
using System.IO;

namespace Xamarin.Forms.OpenWhatsApp
{
    public static class Chat
    {
        // Appends to the file MELRETIX_WHATSAPP_OUT names, else writes one line to standard error.
        public static void Open(string number, string message)
        {
            var path = Environment.GetEnvironmentVariable("MELRETIX_WHATSAPP_OUT");
            if (string.IsNullOrEmpty(path))
            {
                Console.Error.WriteLine("WhatsApp to " + number + ": " + message.Replace("\r", "").Replace("\n", " | "));
            }
            else
            {
                File.AppendAllText(path, "To: " + number + "\n" + message + "\n\n");
            }
        }
    }
}
