/*
 * Maps each row of the database view dbo.vw_ClientesPlanVencido to one object for LINQ to SQL
 * queries. Each column attribute names a private field as Storage, so loaded values go straight
 * into the fields and bypass the setters, while callers read them through the properties. No
 * member is marked as primary key, so a DataContext can read these objects but will refuse to
 * insert, update or delete them.
 */
using System; 
using System.Data.Linq.Mapping; 
using System.Data.Linq;

namespace NorriVo.Core.DAL
{
	[Table(Name="dbo.vw_ClientesPlanVencido")]
	public class vw_ClientesPlanVencido
	{
		private string _cli_identifi;
		
		private string _pla_descripc;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private int _cdgimnasio;
		
		private string _plusu_tiene_plan;
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		/// <summary>
		/// The column is NOT NULL and maps to a plain int, so a null coming from the view would
		/// make materialization throw rather than yield 0.
		/// </summary>
		private int _plusu_sucursal;
		
		/// <summary>
		/// LINQ to SQL builds each row's object through this parameterless constructor before it
		/// fills the fields.
		/// </summary>
		public vw_ClientesPlanVencido()
		{
		}
		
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
				// Nullable comparison is lifted here: two nulls compare equal, so assigning null
				// over null is skipped, while a date compared with null counts as unequal and is
				// stored.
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
				if ((this._plusu_tiene_plan != value))
				{
					this._plusu_tiene_plan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_codigo_plan", DbType="Int")]
		public System.Nullable<int> plusu_codigo_plan
		{
			get
			{
				return this._plusu_codigo_plan;
			}
			set
			{
				if ((this._plusu_codigo_plan != value))
				{
					this._plusu_codigo_plan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sucursal", DbType="Int NOT NULL")]
		public int plusu_sucursal
		{
			get
			{
				return this._plusu_sucursal;
			}
			set
			{
				if ((this._plusu_sucursal != value))
				{
					this._plusu_sucursal = value;
				}
			}
		}
	}
}
