/*
 * Serializable summary of a plan active for a user, with id, name, type and ticket count.
 */
using System;

namespace NorriVo.Core.Entidades
{
	[Serializable]
	public class eActivePlanUser
	{
		public string IdPlan { get; set; }
		public string PlanName { get; set; }
		public string PlanType { get; set; }
		public int tickets { get; set; }
	}
}
