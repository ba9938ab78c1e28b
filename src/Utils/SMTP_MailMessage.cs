using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;
using Melretix.AppCode;
using Melretix.Models;

namespace Melretix.Utils
{
    /// <summary>
    /// Sends a mail through the server named by the configuration (config.email.*). The outcome is
    /// left in Constants.IsMailSent as "True" or "False" for the callers to read.
    /// </summary>
    public static class SMTP_MailMessage
    {
        public static async Task sendMessage(string from, string password, string to, string subject, string body, Stream attachment = null, string name = null)
        {
            try
            {
                using (var message = new MailMessage(from, to, subject, body))
                using (var client = new SmtpClient(UserConf.Smpt_Host.Applicative_Value, Convert.ToInt32(UserConf.Smpt_Port.Applicative_Value)))
                {
                    if (attachment != null)
                    {
                        message.Attachments.Add(new Attachment(attachment, name));
                    }
                    client.EnableSsl = Constants.SMPT_ENABLE_SSL;
                    client.Credentials = new NetworkCredential(from, password);
                    await client.SendMailAsync(message);
                }
                Constants.IsMailSent = "True";
            }
            catch (Exception)
            {
                Constants.IsMailSent = "False";
            }
        }
    }
}
