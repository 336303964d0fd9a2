/*
 * Holds one answered question: its code, an alert flag and the answer.
 */
namespace NorriVo.Core.Entidades
{
    public class eListaEncuestaPost
    {
        public string codigopregunta { get; set; }
        public bool bitAlerta { get; set; }
        public string respuesta { get; set; }
    }
}
