/*
 * Holds one row of a report result keyed by purchase date and invoice number, with client, plan,
 * amount and branch columns. LINQ to SQL creates the row with the empty constructor and writes
 * each column into the private field named by the Storage setting. Properties only return those
 * fields, or replace them when a different value is assigned, so no amount is computed or checked
 * here.
 */
namespace NorriVo.Core.DAL
{
	
	
	public partial class spRptFacturasXFechaResult
	{
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		/// <summary>
		/// Int NOT NULL gives a non-nullable int that starts at 0 and must be present in every row;
		/// other result classes hold this column as double.
		/// </summary>
		private int _plusu_numero_fact;
		
		private string _pla_descripc;
		
		private System.Nullable<double> _plusu_valor;
		
		private string _plusu_identifi_cliente;
		
		private string _Cliente;
		
		private System.Nullable<int> _plusu_descuento;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<double> _Pagado;

        private string _suc_strNombre;

        /// <summary>
        /// Every field keeps its default (null, or 0 for _plusu_numero_fact) until LINQ to SQL
        /// writes the row's columns.
        /// </summary>
        public spRptFacturasXFechaResult()
		{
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
		/// plusu_valor, plusu_valor_iva and Pagado are independent nullable doubles. Any sum or
		/// balance must handle null and be computed outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor", DbType="Float")]
		public System.Nullable<double> plusu_valor
		{
			get
			{
				return this._plusu_valor;
			}
			set
			{
				if ((this._plusu_valor != value))
				{
					this._plusu_valor = value;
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
		
		/// <summary>
		/// Float maps to double?, so a NULL column stays null rather than 0, and amounts carry
		/// binary rounding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pagado", DbType="Float")]
		public System.Nullable<double> Pagado
		{
			get
			{
				return this._Pagado;
			}
			set
			{
				if ((this._Pagado != value))
				{
					this._Pagado = value;
				}
			}
		}

        /// <summary>
        /// Storage points at _suc_strNombre, so LINQ to SQL fills the field directly. The setter
        /// compares strings by value before storing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_suc_strNombre", DbType = "VarChar(100)")]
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
