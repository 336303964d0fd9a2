/*
 * Catalog row with public fields; the int key, company and active flag default to 0 or false, and
 * the modification date stays null until assigned.
 */
using System;
namespace NorriVo.Core.Entidades
{
    public class eFeedingSchedules
    {
        public int intPkHoraAlimentacion;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public DateTime? datFechaModificacion;
    }
}
