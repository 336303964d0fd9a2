#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	

	public class spRptClientesResult
	{
		
		private string _Tipo;
		
		private string _cli_identifi;
		
		private string _Nombre;
		
		/// <summary>
		/// Both dates are DateTime?, so a NULL in either column surfaces as null instead of a
		/// default DateTime.
		/// </summary>
		private System.Nullable<System.DateTime> _cli_fecha_nacimien;
		
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		/// <summary>
		/// Sexo here is a VarChar(9) string, unlike the short? Sexo in spEmpleadosResult. Code that
		/// reads the property as a number cannot be shared between the two classes.
		/// </summary>
		private string _Sexo;
		
		private string _cli_direccio;
		
		private string _cli_mail;
		
		/// <summary>
		/// cli_telefono and cli_celular are strings of up to 15 characters, kept as text rather
		/// than numbers.
		/// </summary>
		private string _cli_telefono;
		
		private string _cli_celular;
		
		/// <summary>
		/// cli_estado is a single character held in a string from a VarChar(1) NOT NULL column.
		/// Compare it with a one-character string, not a char.
		/// </summary>
		private string _cli_estado;
		
		private string _suc_strNombre;
		
		public spRptClientesResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="VarChar(23) NOT NULL", CanBeNull=false)]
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
		/// cli_identifi is marked CanBeNull=false, but the setter still accepts null, since only
		/// the mapping records the rule.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_nacimien", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_nacimien
		{
			get
			{
				return this._cli_fecha_nacimien;
			}
			set
			{
				if ((this._cli_fecha_nacimien != value))
				{
					this._cli_fecha_nacimien = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_ingreso
		{
			get
			{
				return this._cli_fecha_ingreso;
			}
			set
			{
				if ((this._cli_fecha_ingreso != value))
				{
					this._cli_fecha_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sexo", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string Sexo
		{
			get
			{
				return this._Sexo;
			}
			set
			{
				if ((this._Sexo != value))
				{
					this._Sexo = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_estado", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string cli_estado
		{
			get
			{
				return this._cli_estado;
			}
			set
			{
				if ((this._cli_estado != value))
				{
					this._cli_estado = value;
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
#pragma warning restore 1591
