/*
 * Chart record keyed by an int idGrafica. Every other member is a string, including Activo, the
 * Actual/Anterior1/Anterior2/Ideal figures and their Color* values.
 */
namespace NorriVo.Core.Entidades
{
    public class eGrafica
    {
        public int idGrafica { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Activo is a string rather than a bool, so checks on it compare text.
        /// </summary>
        public string Activo { get; set; }
        public string Actual { get; set; }
        public string Anterior1 { get; set; }
        public string Anterior2 { get; set; }
        public string Ideal { get; set; }
        public string ColorActual { get; set; }
        public string ColorAnterior1 { get; set; }
        public string ColorAnterior2 { get; set; }
        public string ColorIdeal { get; set; }
        public string txtIdeal { get; set; }
        public string txtActual { get; set; }
        public string Informacion { get; set; }
        public string Prefijo { get; set; }
    }
}
