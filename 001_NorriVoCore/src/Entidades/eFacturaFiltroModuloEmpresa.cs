/*
 * Invoice search filter with three date ranges. Each range is switched on by a bit flag, with its
 * start and end kept as strings. Plan, branch, payment method, resolution, type, employee, client
 * and company criteria follow.
 */
namespace NorriVo.Core.Entidades
{
    public class eFacturaFiltroModuloEmpresa
    {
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
        /// <summary>
        /// Int criteria default to 0 and string criteria to null when the caller leaves them unset.
        /// </summary>
        public int intplan { get; set; }
        public int intsucursal { get; set; }
        public int intformapago { get; set; }
        public int intresolucion { get; set; }
        public string strtipofactura { get; set; }
        public string strempleado { get; set; }
        public string stridentificacion { get; set; }
        public string strnombre { get; set; }
        public string strEmpresa { get; set; }
        public string ddlcomercialEmpleado { get; set; }
    }
}
