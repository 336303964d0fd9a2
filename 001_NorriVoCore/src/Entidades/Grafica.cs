/*
 * Carries the numbers and display settings for one chart item: four double values, each with its
 * own colour string, plus texts, a prefix and an icon class.
 */
namespace NorriVo.Core.Entidades
{
    public class Grafica
    {
        public int idGrafica { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Activo is a string, not a bool, so its allowed values are set by whoever fills it.
        /// </summary>
        public string Activo { get; set; }
        /// <summary>
        /// Actual, Anterior1, Anterior2 and Ideal each pair by name with a Color property below;
        /// the class does not link them, and an unset double reads as 0.
        /// </summary>
        public double Actual { get; set; }
        public double Anterior1 { get; set; }
        public double Anterior2 { get; set; }
        public double Ideal { get; set; }
        public string ColorActual { get; set; }
        public string ColorAnterior1 { get; set; }
        public string ColorAnterior2 { get; set; }
        public string ColorIdeal { get; set; }
        public string txtIdeal { get; set; }
        public string txtActual { get; set; }
        public string Informacion { get; set; }
        public string Prefijo { get; set; }
        public string classIcon { get; set; }
    }
}
