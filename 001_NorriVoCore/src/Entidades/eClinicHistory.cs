/*
 * One history record: an int id, a client id, a creation date and user as strings, and a gym code.
 */
namespace NorriVo.Core.Entidades
{
    public class eClinicHistory
    {
        public int clinicalHistoryID { get; set; }
        public string clientID { get; set; }
        public string creationDate { get; set; }
        public string creationUser { get; set; }
        public int cdgimnasio { get; set; }
    }
}
