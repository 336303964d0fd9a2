/*
 * Report row with the date and time as strings, person, company and user names, a branch id and
 * name, and an int type code.
 */
namespace NorriVo.Core.Entidades
{
    public class eRptAdditionalIncome
    {
        public string dtDate { get; set; }
        public string tsTime { get; set; }
        public string strDescription { get; set; }
        public string IdPerson { get; set; }
        public string strPersonName { get; set; }
        public string strPersonCompany { get; set; }
        public string strNameUser { get; set; }
        public int intBranchId { get; set; }
        public string strNameBranch { get; set; }
        public int intType { get; set; }
    }

}
