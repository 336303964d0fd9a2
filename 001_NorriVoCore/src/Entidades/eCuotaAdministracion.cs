/*
 * Administration fee setup. eCuotaAdministracion holds a fee linked to an additional charge, its
 * periodicity, number of periods, apply date and state, with a list of eDetallePeriodo month
 * ranges. eCuotaAdministracionTabla is an all-string row for display, and ePeriodoDetalle repeats
 * a period's months with fee id, gym, user and action.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eCuotaAdministracion
    {
        public int intcodigo { get; set; }
        public string descripcion { get; set; }
        public int codigoCobroAdicional { get; set; }
        public int intPeriocidad { get; set; }
        public int intNumerodePeriodos { get; set; }
        public DateTime FechaAplica { get; set; }
        /// <summary>
        /// Apply date also kept as text next to the DateTime above.
        /// </summary>
        public string FechaAplicaText { get; set; }
        public Boolean Estado { get; set; }
        public string action { get; set; }
        public string usuario { get; set; }
        public int gymId { get; set; }
        public int intsucursal { get; set; }
        public List<eDetallePeriodo> DetallePeriodo { get; set; }
    }

    public class eDetallePeriodo
    {
        public int intMesinicial { get; set; }
        public int intMesfinal { get; set; }
        public int intMescobro { get; set; }

    } 

    public class eCuotaAdministracionTabla
    {
        public string Codigo { get; set; }
        public string Periodicidad { get; set; }
        public string Numero_de_Periodos { get; set; }
        public string Descripcion { get; set; }
        public string Periodo_Vencido { get; set; }
        public string Estado { get; set; }
        public string Fecha_Aplica { get; set; }

    }

    public class ePeriodoDetalle {
        public int intMesinicial { get; set; }
        public int intMesfinal { get; set; }
        public int intMescobro { get; set; }
        public int intCobroAdicional { get; set; }
        /// <summary>
        /// Action string carried per period row, as eCuotaAdministracion carries it for the whole
        /// fee.
        /// </summary>
        public string Action { get; set; }
        public int idCuotaAdmin { get; set; }
        public int cdgimnasio { get; set; }
        public string usuario { get; set; }
    }
}
