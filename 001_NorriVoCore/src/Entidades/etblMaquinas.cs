/*
 * Describes one machine: its id, description, company, active flag, image and audit data.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class etblMaquinas
    {
        /// <summary>
        /// Public fields, not properties, like the other etbl routine classes.
        /// </summary>
        public int intPKMaquina;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        /// <summary>
        /// Only the modification date is nullable; datFechaCreacion is not and reads as
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime? datFechaModificacion;
        public string strImagen;
    }
}
