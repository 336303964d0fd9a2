/*
 * Carries an integer Type, two page strings, a Reference and a payCode. Nothing here ties which of
 * them are set to the value of Type.
 */
using NorriVo.Core.Entidades;

namespace NorriVo.Core.Entidades
{
    public class RespuestaRegistro
    {
        public int Type { get; set; }
        public string PageRedirect { get; set; }
        public string PageAnswerPay { get; set; }
        //REGISTRO ACTUALIZACION
        public string Reference { get; set; }
        //PAGO PENDIENTE
        public string payCode { get; set; }
    }
}
