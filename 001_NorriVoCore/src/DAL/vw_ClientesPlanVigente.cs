/*
 * Maps each row of the view dbo.vw_ClientesPlanVigente to an object for LINQ to SQL reads. It uses
 * the same field and property pattern and column types as vw_ClientesPlanVencido, but has no plan
 * code or branch column. Storage names the private fields, so loaded values bypass the setters,
 * and because no primary key is declared the DataContext treats the type as read-only.
 */
using System; 
using System.Data.Linq.Mapping; 
using System.Data.Linq;

namespace NorriVo.Core.DAL
{
	[Table(Name="dbo.vw_ClientesPlanVigente")]
	public class vw_ClientesPlanVigente
	{
		private string _cli_identifi;
		
		private string _pla_descripc;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private int _cdgimnasio;
		
		private string _plusu_tiene_plan;
		
		public vw_ClientesPlanVigente()
		{
		}
		
		/// <summary>
		/// VarChar(15) NOT NULL with CanBeNull=false declares that this string is never null,
		/// unlike pla_descripc, which may come back null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_descripc", DbType="VarChar(50)")]
		public string pla_descripc
		{
			get
			{
				return this._pla_descripc;
			}
			set
			{
				if ((this._pla_descripc != value))
				{
					this._pla_descripc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_vcto", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_vcto
		{
			get
			{
				return this._plusu_fecha_vcto;
			}
			set
			{
				if ((this._plusu_fecha_vcto != value))
				{
					this._plusu_fecha_vcto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this._cdgimnasio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_tiene_plan", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string plusu_tiene_plan
		{
			get
			{
				return this._plusu_tiene_plan;
			}
			set
			{
				// The inequality guard only skips assigning an identical value, and no change
				// notification is raised in either case.
				if ((this._plusu_tiene_plan != value))
				{
					this._plusu_tiene_plan = value;
				}
			}
		}
	}
}
