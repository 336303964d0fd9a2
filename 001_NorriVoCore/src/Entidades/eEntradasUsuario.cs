/*
 * One entry row: intId, separate DateTime values dtmFechaEntrada and dtmHoraEntrada, and strError.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eEntradasUsuario
    {
        public int intId { get; set; }
        public DateTime dtmFechaEntrada { get; set; }
        public DateTime dtmHoraEntrada { get; set; }
        public string strError { get; set; }
    }
}
