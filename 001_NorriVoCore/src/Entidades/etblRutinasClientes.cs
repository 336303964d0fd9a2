/*
 * Describes a routine assigned to a client, with its validity date, template and measurement
 * links.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class etblRutinasClientes
    {
        public int intPKRutina;
        public string strIdentificacionCliente;
        public string strDescripcion;
        public int intDiasRutina;
        public bool bitActivo;
        public int intEmpresa;
        public string strUsuarioCreacion;
        public string strUsuarioModificacion;
        public DateTime? datFechaCreacion;
        public DateTime? datFechaModificacion;
        /// <summary>
        /// datVigencia is nullable, so a routine may have no validity date set.
        /// </summary>
        public DateTime? datVigencia;
        /// <summary>
        /// intPlantilla is nullable, so a client routine need not point to a template.
        /// </summary>
        public int? intPlantilla;
        public int? intTipoRutina;
        public string strComentarios;
        /// <summary>
        /// bitSolicitaMedicion is a nullable bool and intMedicion a nullable int, so either may be
        /// unset.
        /// </summary>
        public bool? bitSolicitaMedicion;
        public int? intMedicion;
        public string strCiclo;
        public string strIdentificacionEmpleado;
    }
}
