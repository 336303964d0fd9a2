/*
 * Groups a company id, a second company id, an application id and a TokenFCM string.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCompany
    {
        public int companyID { get; set; }
        public int companyIDMelleTia { get; set; }
        public int applicationID { get; set; }
        public string TokenFCM { get; set; }
    }
}
