/*
 * Filter input with three ranges, Fcreacion, Finicio and Fvencimiento, each given as a bool plus
 * ini and fin strings. It also holds int selectors for plan, sucursal, formapago and resolucion,
 * and string text filters.
 */
namespace NorriVo.Core.Entidades
{
    public class eFacturaFiltroModulo
    {
        /// <summary>
        /// Each bit flag stands beside its ini/fin strings. Those strings are unparsed, so date
        /// format checks belong to the code that reads them.
        /// </summary>
        public bool bitFcreacion { get; set; }
        public string txtFcreacionini { get; set; }
        public string txtFcreacionfin { get; set; }
        public bool bitFinicio { get; set; }
        public string txtFinicioini { get; set; }
        public string txtFiniciofin { get; set; }
        public bool bitFvencimiento { get; set; }
        public string txtFvencimientoini { get; set; }
        public string txtFvencimientofin { get; set; }
        public bool bitBolsadinero { get; set; }
        public int intplan { get; set; }
        public int intsucursal { get; set; }
        public int intformapago { get; set; }
        public int intresolucion { get; set; }
        public string strtipofactura { get; set; }
        public string strempleado { get; set; }
        public string stridentificacion { get; set; }
        public string strnombre { get; set; }
        public string ddlcomercialEmpleado { get; set; }
    }
}
