/*
 * Detached copy of a PEL_CobroRecuDebito DAL row, with the same twelve members, three of them
 * nullable, filled one by one by getEntityWithoutFK.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class ePEL_CobroRecuDebito
    {
        public int crd_intId { get; set; }

        public string crd_strIdentificacion { get; set; }

        public int crd_intPlan { get; set; }

        public int crd_intSucursal { get; set; }

        public DateTime crd_FechaUltimoReintento { get; set; }

        public DateTime crd_FechaSiguientePago { get; set; }
        
        public int crd_cdgimnasio { get; set; }

        public int crd_intEstado { get; set; }

        public int crd_Reintentos { get; set; }

        /// <summary>
        /// Nullable bools, so each can be true, false or unset.
        /// </summary>
        public bool? crd_activa { get; set; }

        public bool? crd_cobropendiente { get; set; }

        public int? crd_pla_inscripcion { get; set; }

        /// <summary>
        /// Instance method that does not use this; it returns a new object holding each of the
        /// twelve values read from obj. A null obj throws NullReferenceException on the first read,
        /// and the result keeps no reference to obj.
        /// </summary>
        public ePEL_CobroRecuDebito getEntityWithoutFK(NorriVo.Core.DAL.PEL_CobroRecuDebito obj)
        {
            ePEL_CobroRecuDebito item = new ePEL_CobroRecuDebito();
            item.crd_intId = obj.crd_intId;
            item.crd_strIdentificacion = obj.crd_strIdentificacion;
            item.crd_intPlan = obj.crd_intPlan;
            item.crd_intSucursal = obj.crd_intSucursal;
            item.crd_FechaUltimoReintento = obj.crd_FechaUltimoReintento;
            item.crd_FechaSiguientePago = obj.crd_FechaSiguientePago;
            item.crd_cdgimnasio = obj.crd_cdgimnasio;
            item.crd_intEstado = obj.crd_intEstado;
            item.crd_Reintentos = obj.crd_Reintentos;
            item.crd_activa = obj.crd_activa;
            item.crd_cobropendiente = obj.crd_cobropendiente;
            item.crd_pla_inscripcion = obj.crd_pla_inscripcion;
            return item;
        }

    }
}
