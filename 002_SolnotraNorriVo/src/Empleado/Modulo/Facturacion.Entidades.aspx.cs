#pragma warning disable 1591

namespace Solnotra.NorriVo.Empleado.Modulo
{
    
    
    public partial class Empleado_Modulo_Facturacion : global::System.Web.UI.Page
    {

        public partial class eDatosConservarDiadeInicio
        {

            public int codigoPlan { get; set; }
            public string Tipo { get; set; }
            /// <summary>
            /// Non-nullable, so an unset start date reads as DateTime.MinValue rather than null.
            /// </summary>
            public System.DateTime fechainicio { get; set; }
            /// <summary>
            /// Defaults to 0 when unset, and nothing here limits it to a valid day of the month.
            /// </summary>
            public int dia { get; set; } 
            
                /// bitConservar para saber si se conserva fecha de inicio o no. 
                public bool bitConservarDiadeInicio { get; set; }  

        }
        public partial class DatosCobroRecurrenteDebitoClliente
        {
            public string Resultado { get; set; }
            public string Tipo { get; set; }
            public string CC { get; set; }
            public string Cliente { get; set; }
            public string IDPLAN { get; set; }
            public string PLAN { get; set; }
            /// <summary>
            /// The only non-string member of this class, so an absent date shows as
            /// DateTime.MinValue.
            /// </summary>
            public System.DateTime ProximoCobro { get; set; }
          
        }
        public partial class objCambioFechaOD2704
        {

            public string tipoDePlan { get; set; }
            public string numeroDelPlan { get; set; }
            public string identificacionDelAfiliado { get; set; }
            public string nombreDelAfiliado { get; set; }
            /// <summary>
            /// Dates in this class are strings, not DateTime, so their format is unchecked and
            /// consumers must parse them.
            /// </summary>
            public string fechaInicioActual { get; set; }
            public string nuevaFechaCambioInicio { get; set; }
            public string motivoCambioInicio { get; set; }
            public string otroCambioFechaInicio { get; set; }
            public string fechaVencimientoActual { get; set; }
            /// <summary>
            /// Also a string, so any numeric use needs parsing first.
            /// </summary>
            public string cantidadVent { get; set; }
            public string nuevaFechaCambioVCTO { get; set; }
            public string motivoCambioVCTO { get; set; }
            public string otroCambioFechaVCTO { get; set; }
            public string plusu_tiq_disponible { get; set; }
            public string plusu_tiq_disponibleEnt { get; set; }

        }

        public partial class eDatosLocker
        {

            public string identificacion { get; set; }
            public string locker { get; set; }
            public string cobroadicionallocker { get; set; }
            /// <summary>
            /// Defaults to false and is set independently of the charge amount above.
            /// </summary>
            public bool bitCobrarlocker { get; set; }

        }
        public class GrupoFamiliarEntidad
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string producto { get; set; }
            public string valorUnitario { get; set; }
            public string cantidad { get; set; }
            public string iva { get; set; }
            /// <summary>
            /// Total is not computed from valorUnitario, cantidad and iva; it holds whatever string
            /// is assigned.
            /// </summary>
            public string Total { get; set; }
            public string idPlan { get; set; }
            public int sucursal { get; set; }
        }
    }
}
#pragma warning restore 1591
