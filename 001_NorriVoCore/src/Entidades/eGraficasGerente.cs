/*
 * One year of figures: twelve month strings from enero to diciembre and twelve matching porc*
 * strings, plus tipo, year, bitPresupuesto, tipoMes and simbolo.
 */
namespace NorriVo.Core.Entidades
{
    public class eGraficasGerente
    {
        public int tipo { get; set; }
        /// <summary>
        /// year is a string while tipo is an int.
        /// </summary>
        public string year { get; set; }
        public bool bitPresupuesto { get; set; }
        /// <summary>
        /// Month values are strings, so they must be parsed before summing, and decimal.Parse
        /// throws on a null or empty month.
        /// </summary>
        public string enero { get; set; }
        public string febrero { get; set; }
        public string marzo { get; set; }
        public string abril { get; set; }
        public string mayo { get; set; }
        public string junio { get; set; }
        public string julio { get; set; }
        public string agosto { get; set; }
        public string septiembre { get; set; }
        public string octubre { get; set; }
        public string noviembre { get; set; }
        public string diciembre { get; set; }
        /// <summary>
        /// Each porc* member lines up by name with a month above, but nothing requires both to be
        /// filled.
        /// </summary>
        public string porcenero { get; set; }
        public string porcfebrero { get; set; }
        public string porcmarzo { get; set; }
        public string porcabril { get; set; }
        public string porcmayo { get; set; }
        public string porcjunio { get; set; }
        public string porcjulio { get; set; }
        public string porcagosto { get; set; }
        public string porcseptiembre { get; set; }
        public string porcoctubre { get; set; }
        public string porcnoviembre { get; set; }
        public string porcdiciembre { get; set; }
        public string tipoMes { get; set; }
        public string simbolo { get; set; }
    }
}
