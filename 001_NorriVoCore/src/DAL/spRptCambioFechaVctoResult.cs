/*
 * Represents one row of a report result: a Tipo label, an integer cambio_numero_factura, a name, a
 * plan description and value, three nullable dates, a description, two user names and a branch
 * name. LINQ to SQL creates each row with the parameterless constructor and writes straight into
 * the Storage fields. The setters store only changed values and raise no event. Only Tipo and
 * cambio_numero_factura are NOT NULL; all other columns may come back null.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	

	public class spRptCambioFechaVctoResult
	{
		
		private string _Tipo;
		
		/// <summary>
		/// cambio_numero_factura is a plain int from an Int NOT NULL column. A new instance holds 0
		/// until a row is loaded.
		/// </summary>
		private int _cambio_numero_factura;
		
		private string _Nombre;
		
		private string _pla_descripc;
		
		/// <summary>
		/// plusu_valor is a double? from a Float column. A value such as 150000 arrives as
		/// 150000.0, and NULL stays null.
		/// </summary>
		private System.Nullable<double> _plusu_valor;
		
		/// <summary>
		/// Each of the three cambio_fecha fields can be null independently. A lifted comparison
		/// such as cambio_fecha_actual &gt; cambio_fecha_anterior yields false when either side is
		/// null.
		/// </summary>
		private System.Nullable<System.DateTime> _cambio_fecha_actual;
		
		private System.Nullable<System.DateTime> _cambio_fecha_anterior;

		private System.Nullable<System.DateTime> _cambio_fecha_cambio;
		
		/// <summary>
		/// The column definition allows cambio_descripcion up to 300 characters. The setter itself
		/// neither trims nor checks length.
		/// </summary>
		private string _cambio_descripcion;
		
		/// <summary>
		/// Usuario, UsrAutoriza and Nombre share VarChar(152), a width recorded in the mapping
		/// only.
		/// </summary>
		private string _Usuario;
		
		private string _UsrAutoriza;
		
		private string _suc_strNombre;
		
		public spRptCambioFechaVctoResult()
		{
		}
		
		/// <summary>
		/// Tipo is VarChar(8) NOT NULL with CanBeNull=false, so the mapping treats it as always
		/// present even though a C# string can hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_numero_factura", DbType="Int NOT NULL")]
		public int cambio_numero_factura
		{
			get
			{
				return this._cambio_numero_factura;
			}
			set
			{
				if ((this._cambio_numero_factura != value))
				{
					this._cambio_numero_factura = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_actual", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_actual
		{
			get
			{
				return this._cambio_fecha_actual;
			}
			set
			{
				if ((this._cambio_fecha_actual != value))
				{
					this._cambio_fecha_actual = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_anterior", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_anterior
		{
			get
			{
				return this._cambio_fecha_anterior;
			}
			set
			{
				if ((this._cambio_fecha_anterior != value))
				{
					this._cambio_fecha_anterior = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_fecha_cambio", DbType="DateTime")]
		public System.Nullable<System.DateTime> cambio_fecha_cambio
		{
			get
			{
				return this._cambio_fecha_cambio;
			}
			set
			{
				if ((this._cambio_fecha_cambio != value))
				{
					this._cambio_fecha_cambio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cambio_descripcion", DbType="VarChar(300)")]
		public string cambio_descripcion
		{
			get
			{
				return this._cambio_descripcion;
			}
			set
			{
				if ((this._cambio_descripcion != value))
				{
					this._cambio_descripcion = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsrAutoriza", DbType="VarChar(152)")]
		public string UsrAutoriza
		{
			get
			{
				return this._UsrAutoriza;
			}
			set
			{
				if ((this._UsrAutoriza != value))
				{
					this._UsrAutoriza = value;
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
