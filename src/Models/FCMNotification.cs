/*
 * Notification part of a push message: its title and body text.
 */
namespace Melretix.Models
{
    public class FCMNotification
    {
        public string body { get; set; }
        public string title { get; set; }
    }
}
