/*
 * Catalog row made of public fields rather than properties, so only field-aware binders see them;
 * the modification date is nullable.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eJoints
    {
        public int intPKArticulacion;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public DateTime? datFechaModificacion;
    }
}
