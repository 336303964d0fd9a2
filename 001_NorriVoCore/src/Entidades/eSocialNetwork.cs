/*
 * Defines two records. eSocialNetwork holds a gym's settings for one network, including an
 * application id, an application key, and an isCheck flag. eGymUserSocialNetwork links a user id,
 * a gym and a network id to that user's id within the application.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eSocialNetwork
    {
        public int gymId { get; set; }
        public int id { get; set; }
        public string social_network_name { get; set; }
        public bool isCheck { get; set; }
        public string applicationId { get; set; }
        public string applicationKey { get; set; }
        public string creation_user { get; set; }
    }

    public class eGymUserSocialNetwork
    {
        public int id { get; set; }
        public string userId { get; set; }
        public int gymId { get; set; }
        public int socialNetworkId { get; set; }
        public string userIdApplication { get; set; }
    }
}
