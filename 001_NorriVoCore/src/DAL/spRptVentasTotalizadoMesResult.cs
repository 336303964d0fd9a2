using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// One row returned by the stored procedure that gives this result its name; LINQ to SQL fills
	/// each property through the field named in its Storage setting.
	/// </summary>
	public partial class spRptVentasTotalizadoMesResult
	{
		public spRptVentasTotalizadoMesResult()
		{
		}
		
	}
}
