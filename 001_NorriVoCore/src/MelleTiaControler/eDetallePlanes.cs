/*
 * Holds one plan-detail record in ten private fields behind plain get/set properties that store
 * whatever they are given. Unset ints read 0 and unset dates read DateTime.MinValue. Some property
 * names differ in letter case from their fields, such as Idplan, IdDetalleplan and
 * Concurrenciapermitida, and code must use those exact names.
 */
using System;

namespace NorriVo.Core.MelleTiaControler
{
    public  class eDetallePlanes
    {
        #region Atributos
        int intIdDetallePlan;
        int intIdPlan;
        int intIdAplicacion;
        int intIdEmpresa;
        /// <summary>
        /// Concurrenciapermitida and MaximoUsuariosRegistrados are plain ints. Nothing in this
        /// class rejects negative values or checks one against the other.
        /// </summary>
        int intConcurrenciaPermitida;
        int intMaximoUsuariosRegistrados;
        /// <summary>
        /// FechaInicio, FechaFin and Duracion are stored independently. Nothing in this class
        /// checks that the start comes before the end, or computes Duracion from the two dates.
        /// </summary>
        DateTime datFechaInicio;
        DateTime datFechaFin;
        int intEstado;
        int intDuracion;
        #endregion

        #region Propiedades
        public int Duracion
        {
            get { return intDuracion; }
            set { intDuracion = value; }
        }
        public int IdDetalleplan
        {
            get { return intIdDetallePlan; }
            set { intIdDetallePlan = value; }
        }

        public int Idplan
        {
            get { return intIdPlan; }
            set { intIdPlan = value; }
        }

        public int IdAplicacion
        {
            get { return intIdAplicacion; }
            set { intIdAplicacion = value; }
        }

        public int IdEmpresa
        {
            get { return intIdEmpresa; }
            set { intIdEmpresa = value; }
        }

        public int Concurrenciapermitida
        {
            get { return intConcurrenciaPermitida; }
            set { intConcurrenciaPermitida = value; }
        }

        public int MaximoUsuariosRegistrados
        {
            get { return intMaximoUsuariosRegistrados; }
            set { intMaximoUsuariosRegistrados = value; }
        }

        public DateTime FechaInicio
        {
            get { return datFechaInicio; }
            set { datFechaInicio = value; }
        }

        public DateTime FechaFin
        {
            get { return datFechaFin; }
            set { datFechaFin = value; }
        }

        public int Estado
        {
            get { return intEstado; }
            set { intEstado = value; }
        }
        #endregion
    }
}
