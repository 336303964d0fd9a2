/*
 * Carries a freeze request: the gym, the client document, start and end dates, the plan and
 * branch, a client message, and an attached file given as a string with its extension. Nothing
 * here checks that fechaFin falls after fechaInicia.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eSolicitudCongelacion
    {
        public int cdgym { get; set; }
        public string documento { get; set; }
        public DateTime fechaInicia { get; set; }
        public DateTime fechaFin { get; set; }
        public int planId { get; set; }
        public int sucursal { get; set; }
        public string mensajeCliente { get; set; }
        public string archivo { get; set; }
        public string extension { get; set; }
    }
}
