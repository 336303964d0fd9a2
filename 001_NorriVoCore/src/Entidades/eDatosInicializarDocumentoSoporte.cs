/*
 * Starting values for a document: a name, an optional expiry date, a prefix, a long resolution
 * number, current and final numbering, and an optional currency.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eDatosInicializarDocumentoSoporte
    {
        public string strRazonSocial { get; set; }
        public DateTime? dtmFechaVencimiento { get; set; }
        public string strPrefijo { get; set; }
        public long intResolucion { get; set; }
        public int intNumeracionActual { get; set; }
        public int intNumeracionFinal { get; set; }
        public int? intMoneda { get; set; }
    }
}
