/*
 * Reply saying whether a user exists, with the user id and type as text.
 */
namespace NorriVo.Core.Entidades
{
    public class eResponseExistCard
    {
        public string userId { get; set; }

        public string userType { get; set; }

        public bool exist { get; set; }
    }
}
