/*
 * Holds one gym's display settings as a plain data object with no logic: an integer key plus
 * string properties for image, background and logo links, bar, menu, button and text colors, and a
 * font choice.
 */
namespace NorriVo.Core.Entidades
{
    public class DesingGym
    {

        public int cdgimnasio { get; set; }
        public string url_imagen { get; set; }
        public string colorBarraSup { get; set; }
        public string colorTextoBarraSup { get; set; }
        public string colorBarraInf { get; set; }
        public string colorTextoBarraInf { get; set; }
        public string colorMenu { get; set; }
        public string colorTextoMenu { get; set; }
        public string colorBotones { get; set; }
        public string colorTextoBotones { get; set; }
        public string ddlTipoLetra { get; set; }
        public string colorLetra { get; set; }
        public string colorIconosMenu { get; set; }
        public string url_fondo { get; set; }
        /// <summary>
        /// A free-form string; nothing here limits it to particular positions.
        /// </summary>
        public string posicion_url_fondo { get; set; }
        public string urlLogo { get; set; }
    }
}
