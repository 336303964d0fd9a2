/*
 * Maps each row of the database view dbo.vw_VisitorsList onto a plain LINQ to SQL entity with one
 * private field and one public property per column. The mapper builds instances with the
 * parameterless constructor and fills the private fields named in each Storage argument, so the
 * property setters run only when application code assigns values. The class does not implement
 * change-notification interfaces, and no member has logic beyond get and set. Warning 1591, the
 * compiler warning for public members without XML documentation, is switched off around the whole
 * file and restored at its end.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// Binds the class to the view by name. No column is marked IsPrimaryKey, so LINQ to SQL treats
	/// the table as read-only: calls that insert, update or delete these objects through a
	/// DataContext are rejected.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_VisitorsList")]
	public class vw_VisitorsList
	{
		
		/// <summary>
		/// Each backing field is the Storage target of one column attribute, so the mapper writes
		/// query results straight into these fields.
		/// </summary>
		private string _cli_identifi;
		
		private string _Nombre;
		
		private string _cli_telefono;
		
		private string _cli_direccion;
		
		private string _cli_email;
		
		private string _cli_fecha_ingreso;
		
		private string _ComoSupo;
		
		private string _suc_strNombre;
		
		private string _EPS;
		
		private string _Comercial;
		
		/// <summary>
		/// Nullable because the matching Bit columns allow NULL, which has to stay distinct from
		/// false.
		/// </summary>
		private System.Nullable<bool> _cli_envioemail;
		
		private System.Nullable<bool> _cli_envioSMS;
		
		private System.Nullable<bool> _Prospecto;
		
		/// <summary>
		/// A plain int because its column is Int NOT NULL; an instance built by hand keeps 0 until
		/// it is set.
		/// </summary>
		private int _cdgimnasio;

		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create one object per returned row.
		/// </summary>
		public vw_VisitorsList()
		{
		}

		/// <summary>
		/// CanBeNull is left at its default of true, so a NULL value in this column arrives as a
		/// null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(50)")]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				// The assignment is skipped when the value is unchanged. For strings, != compares
				// contents rather than references.
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nombre", DbType="VarChar(MAX)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="VarChar(100)")]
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

		/// <summary>
		/// Marked CanBeNull=false to match the NOT NULL column definition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_direccion", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string cli_direccion
		{
			get
			{
				return this._cli_direccion;
			}
			set
			{
				if ((this._cli_direccion != value))
				{
					this._cli_direccion = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_email", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string cli_email
		{
			get
			{
				return this._cli_email;
			}
			set
			{
				if ((this._cli_email != value))
				{
					this._cli_email = value;
				}
			}
		}

		/// <summary>
		/// Held as a string of up to ten characters, exactly as the view returns it. It is not
		/// parsed or converted here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string cli_fecha_ingreso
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComoSupo", DbType="VarChar(60)")]
		public string ComoSupo
		{
			get
			{
				return this._ComoSupo;
			}
			set
			{
				if ((this._ComoSupo != value))
				{
					this._ComoSupo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strNombre", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EPS", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string EPS
		{
			get
			{
				return this._EPS;
			}
			set
			{
				if ((this._EPS != value))
				{
					this._EPS = value;
				}
			}
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioemail", DbType="Bit")]
		public System.Nullable<bool> cli_envioemail
		{
			get
			{
				return this._cli_envioemail;
			}
			set
			{
				// The lifted != on Nullable<bool> treats null and false as different. For example,
				// with a stored null, assigning false passes the check and replaces it.
				if ((this._cli_envioemail != value))
				{
					this._cli_envioemail = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioSMS", DbType="Bit")]
		public System.Nullable<bool> cli_envioSMS
		{
			get
			{
				return this._cli_envioSMS;
			}
			set
			{
				if ((this._cli_envioSMS != value))
				{
					this._cli_envioSMS = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prospecto", DbType="Bit")]
		public System.Nullable<bool> Prospecto
		{
			get
			{
				return this._Prospecto;
			}
			set
			{
				if ((this._Prospecto != value))
				{
					this._Prospecto = value;
				}
			}
		}

		/// <summary>
		/// The column is declared Int NOT NULL, so the property has no null state.
		/// </summary>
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
	}
}
#pragma warning restore 1591
