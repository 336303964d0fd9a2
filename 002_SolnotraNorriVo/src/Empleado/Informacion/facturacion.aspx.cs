/*
 * Declares, inside a web-forms page class, five nested data-holder types made only of
 * auto-implemented public properties with getters and setters. None of them has methods,
 * constructors or validation, so callers fill and read each instance directly. Nearly every
 * property is a string, so numeric, date and flag values are carried as text, and any parsing or
 * formatting is left to the code that uses them. The page class and DatosFactura are declared
 * partial, so other declarations of the same class can add members.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NorriVo.Core.BLL;
using System.Web.Services;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Windows;
using MSCaptcha;
using Newtonsoft.Json.Linq;
using Microsoft.Reporting.WebForms;
namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        public partial class DatosFactura
        {
            /// <summary>
            /// Each string property stays null until assigned, so consumers must expect null, not
            /// empty text, for any field left unset.
            /// </summary>
            public string subgrupo { get; set; }
            public string subgrupodescuento { get; set; }
            public string factura { get; set; }
            public string codplan { get; set; }
            public string ivaplan { get; set; }
            public string tipo { get; set; }
            public string factotal { get; set; }
            public string factiva { get; set; }
            public string factdesc { get; set; }
            public string factcant { get; set; }
            public string factsucursalven { get; set; }
            public string factsucurplan { get; set; }
            public string factEAnulada { get; set; }
            public string factdescripcion { get; set; }
            public string factEcopia { get; set; }
            public string factEAvisado { get; set; }
            public string factEImpresa { get; set; }
            public string factTotalF { get; set; }
            public string factPocentaje { get; set; }
            public string fechaini { get; set; }
            public string fechafin { get; set; }
            public string resolucion { get; set; }
            public string planTipo { get; set; }
            public string planTipoPlan { get; set; }
            public string factTiquetesDisp { get; set; }
            public string factFechaAnu { get; set; }
            public string facttiquetesentradas { get; set; }
            public string fechagen { get; set; }
            public string bitfechaini { get; set; }
            public string bitfechaven { get; set; }
            public string bitweb { get; set; }
            public string cantidadVent { get; set; }
            public string Congelacion { get; set; }
            /// <summary>
            /// CongelacionH is the only bool here and defaults to false, while the string
            /// Congelacion beside it defaults to null; nothing ties the two values together.
            /// </summary>
            public bool CongelacionH { get; set; }
        }
        /// <summary>
        /// poriva, valoriva, valoruni, valortotal and cantidad are independent strings; no
        /// arithmetic between them is computed or checked, so any consistency depends on whoever
        /// fills them.
        /// </summary>
        public class DatosFacturaDet
        {
            public string id { get; set; }
            public string detalle { get; set; }
            public string poriva { get; set; }
            public string tipo { get; set; }
            public string valoriva { get; set; }
            public string valoruni { get; set; }
            public string valortotal { get; set; }
            public string cantidad { get; set; }
        }
        /// <summary>
        /// This type has no type-level link to DatosFacturaDet; the id each one carries is just a
        /// separate string.
        /// </summary>
        public class DatosFacturaDetform
        {
            public string id { get; set; }
            public string detalle { get; set; }
            public string comprobante { get; set; }
            public string valor { get; set; }
            public string lote { get; set; }
        }

        /// <summary>
        /// All ten properties are plain strings with no format checks, so values such as NIT or
        /// fechaAct hold whatever text they are given.
        /// </summary>
        public class DatosparaFact
        {
            public string EMPRESA { get; set; }
            public string NIT { get; set; }
            public string RANGO { get; set; }
            public string fechaAct { get; set; }
            public string DIRECCION { get; set; }
            public string TELEFONO { get; set; }
            public string REGIMEN { get; set; }
            public string vendedor { get; set; }
            public string UBICACION { get; set; }
            public string CUFE { get; set; }
        }
        public class DatosFechas
        {
            public string cliente { get; set; }
            public string cc { get; set; }
            public string fechainicio { get; set; }
            public string fechafin { get; set; }
            /// <summary>
            /// diasVigencia is the only int in DatosFechas and defaults to 0, whereas the similar
            /// diasvence and plandias are strings defaulting to null.
            /// </summary>
            public int diasVigencia { get; set; }
            public string diasvence { get; set; }
            public string plan { get; set; }
            public string codigoplan { get; set; }
            public string fact { get; set; }
            public string plantipodePlan { get; set; }
            public string plantiquetes { get; set; }
            public string plandias { get; set; }
        }
    }

}
