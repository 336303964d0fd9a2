/*
 * Holds one report row of branch, client id and name, start and end dates, and a state, all as
 * strings, including the dates.
 */
namespace NorriVo.Core.Entidades
{
    public class eRptCuotaadminitracion
    {
        public string txtSucursal { get; set; }
        public string txtDateInicio { get; set; }
        public string strID { get; set; }
        public string strNombre { get; set; }
        public string txtDateFinal { get; set; }
        public string txtEstado { get; set; }
    }
}
