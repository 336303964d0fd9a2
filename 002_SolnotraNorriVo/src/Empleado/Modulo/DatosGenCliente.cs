/*
 * Groups a client's plan and billing details as plain string properties.
 */
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public class DatosGenCliente
    {
        public string cliente { get; set; }
        public string cc { get; set; }

        public string fechainicio { get; set; }
        public string fechafin { get; set; }
        /// <summary>
        /// Dates and day counts are strings, so no ordering or range is enforced here.
        /// </summary>
        public string diasvence { get; set; }
        public string plan { get; set; }
        public string codigoplan { get; set; }
        public string fact { get; set; }
        public string resolucion { get; set; }
    }
}
