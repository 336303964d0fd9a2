/*
 * Company header values for a report, all held as strings under upper-case names, including the
 * date, time and logo.
 */
namespace NorriVo.Core.Entidades
{
    public class eCompanyDataToReport
    {
        public string EMPRESA { get; set; }
        public string NIT { get; set; }
        public string FECHA { get; set; }
        public string HORA { get; set; }
        public string TELEFONO { get; set; }
        public string DIRECCION { get; set; }
        public string LOGO { get; set; }        
    }
}
