/*
 * Repeats the fields of eActivePlanUser and adds nullable entry tickets, start and end dates and
 * available days, plus a second plan-type string; it is not marked Serializable.
 */
using System;

namespace NorriVo.Core.Entidades
{
	public class eActivePlanUser2
	{
		public string IdPlan { get; set; }
		public string PlanName { get; set; }
		public string PlanType { get; set; }
		public int tickets { get; set; }
        public int? tiquetesEntrada { get; set; }
        public DateTime? fechaInicio { get; set; }
		public DateTime? fechaFinal { get; set; }
		public string tipoPlan { get; set; }
		public int? diasDisponibles { get; set; }
	}
}
