/*
 * Links an employee identification to an agenda, branch and company as public fields. The creation
 * date is a plain DateTime, while the modification date is nullable, so a row that was never
 * modified can leave it null.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class etblAgendaProfesional
    {
        public int intPkAgendaProfesional;
        public int intFkAgenda;
        public string strIdentificacionEmpleado;
        public int intIdSucursal;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public DateTime? datFechaModificacion;
    }
}
