/*
 * Account-type record with its description, the gym it belongs to, and the users who created and
 * last changed it.
 */
namespace NorriVo.Core.Entidades
{
    public class eAccountType
    {
        public int id { get; set; }
        public string description { get; set; }
        public int gymId { get; set; }
        public string creationUser { get; set; }
        public string modifiedUser { get; set; }
    }    
}
