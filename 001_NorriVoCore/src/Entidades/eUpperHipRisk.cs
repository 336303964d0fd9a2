/*
 * Catalog row with public fields in the same shape as eLowerHipRisk but with its own key field;
 * only the modification date is nullable.
 */
using System;
namespace NorriVo.Core.Entidades
{
    public class eUpperHipRisk
    {
        public int intPkRiesgoCaderaSuperior;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public DateTime? datFechaModificacion;
    }
}
