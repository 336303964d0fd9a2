/*
 * Holds one row of a report result as a plain data carrier. LINQ to SQL creates an instance per
 * row through the parameterless constructor and copies each column into the private field named by
 * the Storage setting of the matching ColumnAttribute. Other code then reads the public
 * properties: each getter returns its field, and each setter stores a new value only when it
 * differs from the current one. No member computes, validates or raises notifications, so every
 * value is exactly what the query returned or what a caller last assigned.
 */
namespace NorriVo.Core.DAL
{
	
	
	public partial class spRptClientesConPlanResult
	{
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		private string _pla_descripc;
		
		private string _pla_tipo;
		
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _plusu_tiq_disponible;
		
		private System.Nullable<int> _consumo;
		
		private System.Nullable<double> _pla_valor;
		
		private string _Tipo;
		
		/// <summary>
		/// Unlike the nullable number fields, this one has no null state, so the column must yield
		/// a value for every row. It is held as double to match the Float column, so whole numbers
		/// stay exact only up to 2^53.
		/// </summary>
		private double _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private string _plusu_identifi_cliente;
		
		private string _nombre;
		
		private System.Nullable<int> _plusu_descuento;
		
		private string _cli_telefono;
		
		private string _cli_celular;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<double> _valor;
		
		private string _plusu_forma_pago;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private System.Nullable<int> _Edad;
		
		private string _cli_direccio;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		private string _cli_mail;
		
		private string _suc_strNombre;
		
		/// <summary>
		/// Rows are built through this constructor, which initializes nothing. Each field keeps its
		/// default (null, or 0.0 for _plusu_numero_fact) until its column value is written.
		/// </summary>
		public spRptClientesConPlanResult()
		{
		}
		
		/// <summary>
		/// Storage names the backing field, so LINQ to SQL writes the column straight into
		/// _plusu_codigo_plan instead of going through the setter. The Nullable&lt;int&gt; type
		/// lets a NULL in the Int column arrive as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_codigo_plan", DbType="Int")]
		public System.Nullable<int> plusu_codigo_plan
		{
			get
			{
				return this._plusu_codigo_plan;
			}
			set
			{
				// This is a lifted comparison on Nullable<int>: null against 5 counts as
				// different, and null against null counts as equal. The field is overwritten only
				// on a real change, and since no event follows, the effect is the same as a plain
				// assignment.
				if ((this._plusu_codigo_plan != value))
				{
					this._plusu_codigo_plan = value;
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
		
		/// <summary>
		/// VarChar(1) limits what the database returns to one character, but the setter checks no
		/// length, so a longer string assigned in code stays in memory unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipo", DbType="VarChar(1)")]
		public string pla_tipo
		{
			get
			{
				return this._pla_tipo;
			}
			set
			{
				if ((this._pla_tipo != value))
				{
					this._pla_tipo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad", DbType="Int")]
		public System.Nullable<int> pla_cantidad
		{
			get
			{
				return this._pla_cantidad;
			}
			set
			{
				if ((this._pla_cantidad != value))
				{
					this._pla_cantidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_tiq_disponible", DbType="Int")]
		public System.Nullable<int> plusu_tiq_disponible
		{
			get
			{
				return this._plusu_tiq_disponible;
			}
			set
			{
				if ((this._plusu_tiq_disponible != value))
				{
					this._plusu_tiq_disponible = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_consumo", DbType="Int")]
		public System.Nullable<int> consumo
		{
			get
			{
				return this._consumo;
			}
			set
			{
				if ((this._consumo != value))
				{
					this._consumo = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Float maps to double, so amounts carry binary rounding; 0.1 + 0.2, for example, is
		/// not equal to 0.3 under the setter's != check.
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
		
		/// <summary>
		/// CanBeNull=false declares the column NOT NULL for the mapping only; the setter itself
		/// still accepts null when code assigns it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Tipo
		{
			get
			{
				return this._Tipo;
			}
			set
			{
				if ((this._Tipo != value))
				{
					this._Tipo = value;
				}
			}
		}
		
		/// <summary>
		/// Float NOT NULL maps to a non-nullable double here, while the result classes for the
		/// invoice reports in this namespace declare plusu_numero_fact as int. Moving the value
		/// between them needs an explicit conversion.
		/// </summary>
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
		/// String != compares by value, so assigning an equal string leaves the existing reference
		/// in place. VarChar(15) limits only what the database returns, not what code assigns.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre", DbType="VarChar(152)")]
		public string nombre
		{
			get
			{
				return this._nombre;
			}
			set
			{
				if ((this._nombre != value))
				{
					this._nombre = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="VarChar(15)")]
		public string cli_telefono
		{
			get
			{
				return this._cli_telefono;
			}
			set
			{
				if ((this._cli_telefono != value))
				{
					this._cli_telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_celular", DbType="VarChar(15)")]
		public string cli_celular
		{
			get
			{
				return this._cli_celular;
			}
			set
			{
				if ((this._cli_celular != value))
				{
					this._cli_celular = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valor", DbType="Float")]
		public System.Nullable<double> valor
		{
			get
			{
				return this._valor;
			}
			set
			{
				if ((this._valor != value))
				{
					this._valor = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(5) is the only Unicode column in this class; every other string column is
		/// VarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_forma_pago", DbType="NVarChar(5)")]
		public string plusu_forma_pago
		{
			get
			{
				return this._plusu_forma_pago;
			}
			set
			{
				if ((this._plusu_forma_pago != value))
				{
					this._plusu_forma_pago = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Edad", DbType="Int")]
		public System.Nullable<int> Edad
		{
			get
			{
				return this._Edad;
			}
			set
			{
				if ((this._Edad != value))
				{
					this._Edad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_direccio", DbType="VarChar(500)")]
		public string cli_direccio
		{
			get
			{
				return this._cli_direccio;
			}
			set
			{
				if ((this._cli_direccio != value))
				{
					this._cli_direccio = value;
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime covers only 1900-01-01 through 2079-06-06 at one-minute precision. Values
		/// read here therefore have zero seconds, unlike the DateTime columns beside it.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_mail", DbType="VarChar(500)")]
		public string cli_mail
		{
			get
			{
				return this._cli_mail;
			}
			set
			{
				if ((this._cli_mail != value))
				{
					this._cli_mail = value;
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
	}
}
