/*
 * Describes a plan through settable properties that mix text, integer and boolean values, with no
 * logic.
 */
namespace Solnotra.NorriVo.Empleado.Modulo
{
    public class Planes
    {
        public int id { get; set; }
        public string nombre { get; set; }
        public string valor { get; set; }
        public string iva { get; set; }
        public string inclido { get; set; }
        public string ivatotal { get; set; }
        /// <summary>
        /// ValoR differs from valor only in letter case, and C# treats them as two separate
        /// properties.
        /// </summary>
        public string ValoR { get; set; }
        public bool compartido { get; set; }
        public int personas { get; set; }
        public string tipo { get; set; }
        public int dias { get; set; }
        public int tiquetes { get; set; }
        public bool bitPermitirSimultaneos { get; set; }
    }
}
