/*
 * Describes one routine template: description, number of days, active flag, type, cycle, employee
 * and audit data.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class etblRutinas
    {
        public int intPKRutina;
        public string strDescripcion;
        public int intDiasRutina;
        public bool bitActivo;
        public int intEmpresa;
        public string strUsuarioCreacion;
        public string strUsuarioModificacion;
        /// <summary>
        /// The audit dates and intTipoRutina are nullable, while intOrientado is a plain int that
        /// defaults to 0.
        /// </summary>
        public DateTime? datFechaCreacion;
        public DateTime? datFechaModificacion;
        public int? intTipoRutina;
        public int intOrientado;
        public string strCiclo;
        public string strIdentificacionEmpleado;
    }
}
