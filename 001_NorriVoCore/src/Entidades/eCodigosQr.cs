/*
 * One QR code record with gym, branch, owner, direction flags and active state. A nested class
 * pairs an identifier with an isClient flag.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCodigosQr
    {
        public int PK_codigoId { get; set; }
        public int cdgimnasio { get; set; }
        public int branch { get; set; }
        public DateTime creationDate { get; set; }
        public string identifi { get; set; }
        /// <summary>
        /// toEntry and toExit are independent flags, so both can be true or both false.
        /// </summary>
        public bool toEntry { get; set; }
        public bool toExit { get; set; }
        public string qr { get; set; }
        public bool bitActivo { get; set; }
        public bool sin_huella { get; set; }

        public class datosClienteIdentificacion
        {
            public bool isClient { get; set; }
            public string identifi { get; set; }
        }
    }
}
