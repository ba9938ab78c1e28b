/*
 * Push message body: target registration IDs, a notification and a data payload.
 */
namespace Melretix.Models
{
    public class FCMBody
    {
        public string[] registration_ids { get; set; }
        public FCMNotification notification { get; set; }
        public FCMData data { get; set; }

    }
}
