/*
 * Holder for two nested shapes of the activities module: Client holds a list of id strings, and
 * Options holds one activity's priority, type, timing, auto flag, date, hour text, responsible,
 * template, name and category.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eActivitiesModule
    {

        public class Client
		{
			public List<string> id { get; set; }
		}

		public class Options
		{
			public int intPriority { get; set; }
			public int intActivityType { get; set; }
			public int intTimeBefore { get; set; }
			public int intActivityTime { get; set; }
			public bool boolAuto { get; set; }
			public DateTime dtmDate { get; set; }
			public string strHour { get; set; }
			public string strResponsibleId { get; set; }
			public int intTemplateId { get; set; }
			public string strActivityName { get; set; }
			public string strCategoria { get; set; }
		}

	}
}
