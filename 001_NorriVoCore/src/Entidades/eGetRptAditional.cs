/*
 * Row type mixing the date and ddl* strings with invoice, client, sucursal, classification and
 * payment columns.
 */
namespace NorriVo.Core.Entidades
{
    public class eGetRptAditional
    {
        public string date { get; set; }
        public string ddlCompanies { get; set; }
        public string ddlBranches { get; set; }
        public string ddlclassification { get; set; }
        public string factura { get; set; }
        public string fecha { get; set; }
        public string id { get; set; }
        public string cliente { get; set; }
        public string celular { get; set; }
        public string telefono { get; set; }
        /// <summary>
        /// valor, iva and totalforma are the only doubles. Ids such as id, idsucursal and
        /// idclasificacion are strings here, not ints.
        /// </summary>
        public double valor { get; set; }
        public double iva { get; set; }
        public string formapago { get; set; }
        public double totalforma { get; set; }
        public string cobro { get; set; }
        public string nomsucursal { get; set; }
        public string idsucursal { get; set; }
        public string idclasificacion { get; set; }
        public string nomclasificacion { get; set; }
        public string TipoRegistro { get; set; }
    }
}
