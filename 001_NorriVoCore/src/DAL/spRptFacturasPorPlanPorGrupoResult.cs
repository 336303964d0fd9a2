/*
 * Holds one row of a report result listing plan, invoice, client, group and company columns as
 * plain fields. LINQ to SQL builds each row with the empty constructor and writes every column
 * into the private field named by Storage. The public properties only return or replace those
 * fields; a setter stores a value only when it differs from the current one. No member computes
 * totals or checks the declared column types, so callers get exactly what the query returned.
 */
namespace NorriVo.Core.DAL
{
	
	
	public partial class spRptFacturasPorPlanPorGrupoResult
	{
		
		private string _pla_descripc;
		
		private System.Nullable<double> _pla_valor;
		
		/// <summary>
		/// Int NOT NULL maps to a non-nullable int that defaults to 0. The same column is a double
		/// in the result classes for the client-plan and cortesía reports, so sharing values across
		/// them needs a conversion.
		/// </summary>
		private int _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private string _plusu_identifi_cliente;
		
		private string _Nombre;
		
		private System.Nullable<int> _plusu_descuento;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<double> _Valor;
		
		private string _gim_descripcion_grupo;
		
		private string _suc_strNombre;
		
		private string _subg_charnombre;
		
		private string _plusu_empresasclientes;
		
		private string _EmpresaCliente;
		
		/// <summary>
		/// Rows are materialized through this parameterless constructor. Fields stay null, or 0 for
		/// _plusu_numero_fact, until their columns are written.
		/// </summary>
		public spRptFacturasPorPlanPorGrupoResult()
		{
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
		
		/// <summary>
		/// Float maps to double?, and a NULL column arrives as null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor", DbType="Float")]
		public System.Nullable<double> pla_valor
		{
			get
			{
				return this._pla_valor;
			}
			set
			{
				if ((this._pla_valor != value))
				{
					this._pla_valor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact", DbType="Int NOT NULL")]
		public int plusu_numero_fact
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre", DbType="VarChar(152)")]
		public string Nombre
		{
			get
			{
				return this._Nombre;
			}
			set
			{
				if ((this._Nombre != value))
				{
					this._Nombre = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descuento", DbType="Int")]
		public System.Nullable<int> plusu_descuento
		{
			get
			{
				return this._plusu_descuento;
			}
			set
			{
				if ((this._plusu_descuento != value))
				{
					this._plusu_descuento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor_iva", DbType="Float")]
		public System.Nullable<double> plusu_valor_iva
		{
			get
			{
				return this._plusu_valor_iva;
			}
			set
			{
				if ((this._plusu_valor_iva != value))
				{
					this._plusu_valor_iva = value;
				}
			}
		}
		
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
		
		/// <summary>
		/// This column is NOT NULL here with CanBeNull=false, whereas spRptCortesiasXFechaResult
		/// maps the same name as nullable. The setter itself accepts null either way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_descripcion_grupo", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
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
		/// NVarChar(100) is Unicode, while every other string column in this class is VarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_subg_charnombre", DbType="NVarChar(100)")]
		public string subg_charnombre
		{
			get
			{
				return this._subg_charnombre;
			}
			set
			{
				if ((this._subg_charnombre != value))
				{
					this._subg_charnombre = value;
				}
			}
		}
		
		/// <summary>
		/// plusu_empresasclientes (VarChar(50)) and EmpresaCliente (VarChar(200)) are separate
		/// columns. Nothing here derives one from the other, so each holds whatever the query
		/// returned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_empresasclientes", DbType="VarChar(50)")]
		public string plusu_empresasclientes
		{
			get
			{
				return this._plusu_empresasclientes;
			}
			set
			{
				if ((this._plusu_empresasclientes != value))
				{
					this._plusu_empresasclientes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmpresaCliente", DbType="VarChar(200)")]
		public string EmpresaCliente
		{
			get
			{
				return this._EmpresaCliente;
			}
			set
			{
				if ((this._EmpresaCliente != value))
				{
					this._EmpresaCliente = value;
				}
			}
		}
	}
}
