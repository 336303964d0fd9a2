/*
 * Holds one weighing record for a client: body measures as doubles, plus the consult date both as
 * a DateTime and as a string. Nothing here keeps dtmFechaConsulta and strFecha in step, so a
 * writer must set both.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eInformeMensualPesaje
    {
        public int intPkIdHistorico { get; set; }
        public string IdentificacionCliente { get; set; }
        public int intIdConsulta { get; set; }
        public int cdgimnasio { get; set; }
        public double fltEdadMetabolica { get; set; }
        public double fltMasaMuscular { get; set; }
        public double fltPeso { get; set; }
        public double fltPorcentajeGrasa { get; set; }
        public double fltPorcentajeHidratacion { get; set; }
        public double fltMasaOsea { get; set; }
        public string strClasificacionFisica { get; set; }
        public DateTime dtmFechaConsulta { get; set; }
        public string strFecha { get; set; }
        public double fltPorcentajeGrasaViceral { get; set; }
    }
}
