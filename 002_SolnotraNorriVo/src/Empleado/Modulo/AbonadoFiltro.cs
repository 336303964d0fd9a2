/*
 * Holds one record's fields as plain settable properties, with no logic or validation of its own.
 */
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public class AbonadoFiltro
    {
        public string idAbonado { get; set; }
        public string factura { get; set; }
        public string plan { get; set; }
        public string identificacion { get; set; }
        public string cliente { get; set; }
        public string fecha { get; set; }
        /// <summary>
        /// Amounts such as valor, iva and total are strings, so any parsing or summing must happen
        /// in the code that reads them.
        /// </summary>
        public string valor { get; set; }
        public string iva { get; set; }
        public string total { get; set; }
        public string comercial { get; set; }
        public string idcomercial { get; set; }
        public string DIAN { get; set; }
        public string IDSUCURSAL { get; set; }
        public string vigencia { get; set; }
        public string anulacion { get; set; }
        public string sucursalventa { get; set; }


    }
}
