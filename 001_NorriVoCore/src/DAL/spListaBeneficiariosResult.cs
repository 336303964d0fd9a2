/*
 * Represents one row of a list result combining names, two identification strings, contact fields,
 * a branch name, gym and branch codes, a plan with its expiry date, and a selection flag. LINQ to
 * SQL builds each row through the parameterless constructor and fills the private fields named by
 * Storage. The setters assign only on change and raise no event. Fecha, IdentificacionBen,
 * IdentificacionEmp, cdgimnasio, IdSucursal, Seleccionado, FechaVencimiento and PlanVigente are
 * NOT NULL, while the rest may be null.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	

	public class spListaBeneficiariosResult
	{
		
		/// <summary>
		/// Fecha and FechaVencimiento are plain DateTime because their columns are NOT NULL. A NULL
		/// from the procedure would make materialization throw rather than produce a default date.
		/// </summary>
		private System.DateTime _Fecha;
		
		private string _Nombres;
		
		private string _Apellidos;
		
		private string _IdentificacionBen;
		
		private string _IdentificacionEmp;
		
		private string _Correo;
		
		private string _Telefono;
		
		private string _Sede;
		
		private int _cdgimnasio;
		
		private int _IdSucursal;
		
		/// <summary>
		/// Valor is an int? from an Int column, so values are whole numbers, and null when the
		/// column is NULL.
		/// </summary>
		private System.Nullable<int> _Valor;
		
		/// <summary>
		/// Seleccionado is a non-nullable bool from a Bit NOT NULL column. A new instance starts
		/// false until a row or a caller sets it.
		/// </summary>
		private bool _Seleccionado;
		
		private string _Plan;
		
		private System.DateTime _FechaVencimiento;
		
		/// <summary>
		/// PlanVigente comes from a VarChar(2) NOT NULL column, so it is at most two characters as
		/// read. CanBeNull=false marks it non-null in the mapping, but the setter accepts any
		/// string.
		/// </summary>
		private string _PlanVigente;

		/// <summary>
		/// Constructor
		/// </summary>
		public spListaBeneficiariosResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime Fecha
		{
			get
			{
				return this._Fecha;
			}
			set
			{
				if ((this._Fecha != value))
				{
					this._Fecha = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombres", DbType="VarChar(50)")]
		public string Nombres
		{
			get
			{
				return this._Nombres;
			}
			set
			{
				if ((this._Nombres != value))
				{
					this._Nombres = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Apellidos", DbType="VarChar(100)")]
		public string Apellidos
		{
			get
			{
				return this._Apellidos;
			}
			set
			{
				if ((this._Apellidos != value))
				{
					this._Apellidos = value;
				}
			}
		}
		/// <summary>
		/// CanBeNull=false on both identification columns marks them required in the mapping. The
		/// setter's string comparison is by value, using ordinal equality.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionBen", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string IdentificacionBen
		{
			get
			{
				return this._IdentificacionBen;
			}
			set
			{
				if ((this._IdentificacionBen != value))
				{
					this._IdentificacionBen = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionEmp", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string IdentificacionEmp
		{
			get
			{
				return this._IdentificacionEmp;
			}
			set
			{
				if ((this._IdentificacionEmp != value))
				{
					this._IdentificacionEmp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Correo", DbType="VarChar(500)")]
		public string Correo
		{
			get
			{
				return this._Correo;
			}
			set
			{
				if ((this._Correo != value))
				{
					this._Correo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telefono", DbType="VarChar(15)")]
		public string Telefono
		{
			get
			{
				return this._Telefono;
			}
			set
			{
				if ((this._Telefono != value))
				{
					this._Telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sede", DbType="VarChar(100)")]
		public string Sede
		{
			get
			{
				return this._Sede;
			}
			set
			{
				if ((this._Sede != value))
				{
					this._Sede = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSucursal", DbType="Int NOT NULL")]
		public int IdSucursal
		{
			get
			{
				return this._IdSucursal;
			}
			set
			{
				if ((this._IdSucursal != value))
				{
					this._IdSucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valor", DbType="Int")]
		public System.Nullable<int> Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
				if ((this._Valor != value))
				{
					this._Valor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Seleccionado", DbType="Bit NOT NULL")]
		public bool Seleccionado
		{
			get
			{
				return this._Seleccionado;
			}
			set
			{
				if ((this._Seleccionado != value))
				{
					this._Seleccionado = value;
				}
			}
		}
		
		/// <summary>
		/// Name="[Plan]" binds this property to the result column Plan. The brackets quote the name
		/// because PLAN is a reserved word in T-SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Plan]", Storage="_Plan", DbType="VarChar(50)")]
		public string Plan
		{
			get
			{
				return this._Plan;
			}
			set
			{
				if ((this._Plan != value))
				{
					this._Plan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaVencimiento", DbType="DateTime NOT NULL")]
		public System.DateTime FechaVencimiento
		{
			get
			{
				return this._FechaVencimiento;
			}
			set
			{
				if ((this._FechaVencimiento != value))
				{
					this._FechaVencimiento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlanVigente", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string PlanVigente
		{
			get
			{
				return this._PlanVigente;
			}
			set
			{
				if ((this._PlanVigente != value))
				{
					this._PlanVigente = value;
				}
			}
		}
	}
}
