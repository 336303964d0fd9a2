#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_correo_config")]
	public class gim_correo_config
	{
		
		private int _corr_intpkCodigo;
		
		private string _corr_email;
		
		private string _corr_password;
		
		private string _corr_smtp;
		
		private System.Nullable<bool> _corr_cnnencriptada;
		
		private System.Nullable<int> _corr_puerto;
		
		private bool _corr_archivoHtml;
		
		private string _corr_strfkGimnasioNit;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		public gim_correo_config()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_intpkCodigo", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int corr_intpkCodigo
		{
			get
			{
				return this._corr_intpkCodigo;
			}
			set
			{
				if ((this._corr_intpkCodigo != value))
				{
					this._corr_intpkCodigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_email", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string corr_email
		{
			get
			{
				return this._corr_email;
			}
			set
			{
				if ((this._corr_email != value))
				{
					this._corr_email = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_password", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string corr_password
		{
			get
			{
				return this._corr_password;
			}
			set
			{
				if ((this._corr_password != value))
				{
					this._corr_password = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_smtp", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string corr_smtp
		{
			get
			{
				return this._corr_smtp;
			}
			set
			{
				if ((this._corr_smtp != value))
				{
					this._corr_smtp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_cnnencriptada", DbType="Bit")]
		public System.Nullable<bool> corr_cnnencriptada
		{
			get
			{
				return this._corr_cnnencriptada;
			}
			set
			{
				if ((this._corr_cnnencriptada != value))
				{
					this._corr_cnnencriptada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_puerto", DbType="Int")]
		public System.Nullable<int> corr_puerto
		{
			get
			{
				return this._corr_puerto;
			}
			set
			{
				if ((this._corr_puerto != value))
				{
					this._corr_puerto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_archivoHtml", DbType="Bit NOT NULL")]
		public bool corr_archivoHtml
		{
			get
			{
				return this._corr_archivoHtml;
			}
			set
			{
				if ((this._corr_archivoHtml != value))
				{
					this._corr_archivoHtml = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_corr_strfkGimnasioNit", DbType="VarChar(50)")]
		public string corr_strfkGimnasioNit
		{
			get
			{
				return this._corr_strfkGimnasioNit;
			}
			set
			{
				if ((this._corr_strfkGimnasioNit != value))
				{
					this._corr_strfkGimnasioNit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this._bool_modificado_replica = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
