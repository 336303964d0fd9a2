/*
 * Log row for push notifications per gym, holding the client token, topic, client identification
 * and a state string.
 */
namespace NorriVo.Core.Entidades
{
    public class eAppLogPushNotifications
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string tokenClient { get; set; }
        public string topic { get; set; }
        public string identifyClient { get; set; }
        public string state { get; set; }
    }
}
