/*
 * Links an id and a string-typed value to a ClinicalHistoryID.
 */
namespace NorriVo.Core.Entidades
{
    public class eCashingsHealthCare
    {
        public int id { get; set; }
        public string value	{ get; set; }
        public int ClinicalHistoryID { get; set; }
    }
}
