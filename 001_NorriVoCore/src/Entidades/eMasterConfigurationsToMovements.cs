/*
 * Defines six record types for sports, family, occupational and personal history, diagnoses and
 * objectives. Each of the six has the same public fields: an int key, a description, a company
 * number, an active flag, and creation and modification audit values. They share no base type, so
 * code that handles them together must treat each one separately.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eMasterConfigurationsToMovements
    {
        private int intPkAntecedenteDeportivo;
        private string strDescripcion;
        private int intEmpresa;
        private bool bitActivo;
        private string strUsuarioCreacion;
        private DateTime datFechaCreacion;
        private string strUsuarioModificacion;
    }

    public class eSportshistory
    {
        /// <summary>
        /// This key field has a different name in each of the six classes, and that name is the
        /// only thing that tells their shapes apart.
        /// </summary>
        public int intPkAntecedenteDeportivo;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        /// <summary>
        /// The creation date is not nullable, so an unset value reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        /// <summary>
        /// Only the modification date is nullable, and it stays null until a value is assigned.
        /// </summary>
        public Nullable<DateTime> datFechaModificacion;
    }

    public class eFamilyhistory
    {
        public int intPkAntecedenteFamiliar;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public Nullable<DateTime> datFechaModificacion;
    }

    public class eOccupationalhistory
    {
        public int intPkAntecedenteOcupacional;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public Nullable<DateTime> datFechaModificacion;
    }

    public class ePersonalhistory
    {
        public int intPkAntecedentePersonal;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public Nullable<DateTime> datFechaModificacion;
    }

    public class eDiagnosticMovement
    {
        public int intPkDiagnostico;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public Nullable<DateTime> datFechaModificacion;
    }

    public class eObjetives
    {
        public int intPkObjetivo;
        public string strDescripcion;
        public int intEmpresa;
        public bool bitActivo;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public Nullable<DateTime> datFechaModificacion;
    }
}
