/*
 * Carries one row of a report result as plain fields. LINQ to SQL fills each field through the
 * Storage name in its ColumnAttribute, and callers read it back through the matching property.
 * Getters return the field unchanged, and setters store a value only when it differs, with no
 * validation or notification. Besides plusu_numero_fact and plusu_fecha_compra, the row has three
 * columns with a _vig suffix. Nothing in this class links, compares or derives one group from the
 * other.
 */
namespace NorriVo.Core.DAL
{
	
	
	public partial class spRptCortesiasXFechaResult
	{
		
		/// <summary>
		/// Float NOT NULL maps to a non-nullable double that starts at 0.0 and must receive a value
		/// for every row. plusu_numero_fact_vig is a nullable int instead, so comparing the two
		/// needs a conversion and a null check.
		/// </summary>
		private double _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		private string _plusu_identifi_cliente;
		
		private System.Nullable<int> _Descuento;
		
		private System.Nullable<double> _Valor;
		
		private System.Nullable<double> _IVA;
		
		private string _Cliente;
		
		private string _Usuario;
		
		private string _gim_descripcion_grupo;
		
		private string _pla_descripc;
		
		private string _suc_strNombre;
		
		private System.Nullable<int> _plusu_numero_fact_vig;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra_vig;
		
		private System.Nullable<int> _plusu_codigo_plan_vig;
		
		private string _Comercial;
		
		/// <summary>
		/// Each row starts from this empty constructor. Fields hold null, or 0.0 for
		/// _plusu_numero_fact, until the column values are written.
		/// </summary>
		public spRptCortesiasXFechaResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact", DbType="Float NOT NULL")]
		public double plusu_numero_fact
		{
			get
			{
				return this._plusu_numero_fact;
			}
			set
			{
				if ((this._plusu_numero_fact != value))
				{
					this._plusu_numero_fact = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_compra", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_compra
		{
			get
			{
				return this._plusu_fecha_compra;
			}
			set
			{
				if ((this._plusu_fecha_compra != value))
				{
					this._plusu_fecha_compra = value;
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime stores minutes only and spans 1900-01-01 to 2079-06-06, so this start date
		/// has coarser precision than the DateTime purchase columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_inicio", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_inicio
		{
			get
			{
				return this._plusu_fecha_inicio;
			}
			set
			{
				if ((this._plusu_fecha_inicio != value))
				{
					this._plusu_fecha_inicio = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column NOT NULL for the mapping, but the setter still accepts
		/// null assigned in memory.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_cliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string plusu_identifi_cliente
		{
			get
			{
				return this._plusu_identifi_cliente;
			}
			set
			{
				if ((this._plusu_identifi_cliente != value))
				{
					this._plusu_identifi_cliente = value;
				}
			}
		}
		
		/// <summary>
		/// A NULL Int column arrives as null; the lifted != treats null and 0 as different, so a
		/// null Descuento is not the same as a zero one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descuento", DbType="Int")]
		public System.Nullable<int> Descuento
		{
			get
			{
				return this._Descuento;
			}
			set
			{
				if ((this._Descuento != value))
				{
					this._Descuento = value;
				}
			}
		}
		
		/// <summary>
		/// Valor and IVA are separate Float columns held as double?. Nothing here adds or relates
		/// them, so any total is left to the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valor", DbType="Float")]
		public System.Nullable<double> Valor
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IVA", DbType="Float")]
		public System.Nullable<double> IVA
		{
			get
			{
				return this._IVA;
			}
			set
			{
				if ((this._IVA != value))
				{
					this._IVA = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cliente", DbType="VarChar(152)")]
		public string Cliente
		{
			get
			{
				return this._Cliente;
			}
			set
			{
				if ((this._Cliente != value))
				{
					this._Cliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Usuario", DbType="VarChar(152)")]
		public string Usuario
		{
			get
			{
				return this._Usuario;
			}
			set
			{
				if ((this._Usuario != value))
				{
					this._Usuario = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_descripcion_grupo", DbType="VarChar(500)")]
		public string gim_descripcion_grupo
		{
			get
			{
				return this._gim_descripcion_grupo;
			}
			set
			{
				if ((this._gim_descripcion_grupo != value))
				{
					this._gim_descripcion_grupo = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strNombre", DbType="VarChar(100)")]
		public string suc_strNombre
		{
			get
			{
				return this._suc_strNombre;
			}
			set
			{
				if ((this._suc_strNombre != value))
				{
					this._suc_strNombre = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike the Float NOT NULL plusu_numero_fact, this column is an int that may be null.
		/// Assigning null over a stored number counts as a change and replaces it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact_vig", DbType="Int")]
		public System.Nullable<int> plusu_numero_fact_vig
		{
			get
			{
				return this._plusu_numero_fact_vig;
			}
			set
			{
				if ((this._plusu_numero_fact_vig != value))
				{
					this._plusu_numero_fact_vig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_compra_vig", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_compra_vig
		{
			get
			{
				return this._plusu_fecha_compra_vig;
			}
			set
			{
				if ((this._plusu_fecha_compra_vig != value))
				{
					this._plusu_fecha_compra_vig = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_codigo_plan_vig", DbType="Int")]
		public System.Nullable<int> plusu_codigo_plan_vig
		{
			get
			{
				return this._plusu_codigo_plan_vig;
			}
			set
			{
				if ((this._plusu_codigo_plan_vig != value))
				{
					this._plusu_codigo_plan_vig = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(152), the same declared length as Cliente and Usuario; the setter does not
		/// enforce it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comercial", DbType="VarChar(152)")]
		public string Comercial
		{
			get
			{
				return this._Comercial;
			}
			set
			{
				if ((this._Comercial != value))
				{
					this._Comercial = value;
				}
			}
		}
	}
}
