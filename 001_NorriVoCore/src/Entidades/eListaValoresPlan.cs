/*
 * Holds the pricing for one plan. The plan, tax, inscription and administration values are
 * nullable doubles. It also carries days, code, name, benefits, a currency symbol, the promotional
 * discount both as a percentage and as a value, and the terms text.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eListaValoresPlan
    {
        public double? valorplan { get; set; }
        public double? iva { get; set; }
        public double? valorinscripcion { get; set; }
        public int? diasplan { get; set; }
        public int codigo { get; set; }
        public string nombre { get; set; }
        public string error { get; set; }
        public List<string> beneficios { get; set; }
        public bool? admin { get; set; }
        public double? valorAdmin { get; set; }
        public double? valorAdminToPay { get; set; }
        public string month { get; set; }
        public string strSimboloMoneda { get; set; }
        /// <summary>
        /// This flag and planFechaVcto travel together, and the date is a string, not a DateTime.
        /// </summary>
        public bool bitPlanFechaVcto { get; set; }
        public string planFechaVcto { get; set; }
        public bool bitCodigoPromocional { get; set; }
        public double? porcentajeDesc_Promo { get; set; }
        public double? valorDesc_Promo { get; set; }
        /// <summary>
        /// The age limits are nullable and sit beside a nullable enabling flag, so null bounds are
        /// possible even when the flag is true.
        /// </summary>
        public bool? bitActivaValidarEdad { get; set; }
        public int? intEdadInicial { get; set; }
        public int? intEdadFinal { get; set; }
        public string terminosCondiciones { get; set; }
    }
}
