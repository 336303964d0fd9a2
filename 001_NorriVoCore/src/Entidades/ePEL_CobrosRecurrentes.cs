/*
 * Property holder for a PEL_CobrosRecurrentes row: text identifiers, int ids and a counter, a bool
 * state, two DateTime values and a nullable gateway id.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class ePEL_CobrosRecurrentes
    {
        public string FK_strTokenUtilizado { get; set; }

        public string cr_strIdentificacion {get;set;}

        public int cr_intIdPlan {get;set;}

        public int cr_intIdSucursal {get;set;}

        public int cr_intReintentos{get;set;}

        public bool cr_bitEstado {get;set;}

        public DateTime cr_dtmFechaUltimoReintento {get;set;}

        public DateTime cr_dtmFechaSiguientePago {get;set;}
        
        public int cdgimnasio {get;set;}

        public int cr_Id {get;set;}

        /// <summary>
        /// Nullable, unlike the other ints, so a row can carry no gateway.
        /// </summary>
        public int? cr_PaymentGatewayId {get;set;}

        public ePEL_CobrosRecurrentes getEntityWithoutFK(NorriVo.Core.DAL.PEL_CobrosRecurrentes obj)
        {
            ePEL_CobrosRecurrentes item = new ePEL_CobrosRecurrentes();
            return item;
        }
	}
}
