/*
 * Plain data shape for an outgoing push message: PushNotification holds an eNotification with
 * display text and an image, an eData with gym, link and class-schedule numbers, and target,
 * priority and package strings.
 */
namespace NorriVo.Core.Entidades
{
    public class PushNotification
    {
        public eNotification notification { get; set;}
        public eData data { get; set; }
        public string to { get; set; }
        public string priority { get; set; }
        public string restricted_package_name { get; set; }

        public class eNotification
        {
            public string title { get; set; }
            public string body { get; set; }
            public string icon { get; set; }
            public string click_action { get; set; }
            public string image { get; set; }
        }

        public class eData
        {
            public int cdgimnasio { get; set; }
            public string url { get; set; }
            public int cdhorario_clase { get; set; }
        }
    }
}
