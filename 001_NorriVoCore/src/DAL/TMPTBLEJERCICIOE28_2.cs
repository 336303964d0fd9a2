/*
 * Maps rows of the dbo.TMPTBLEJERCICIOE28_2 table onto plain objects for LINQ to SQL, using the
 * Table attribute on the class and a Column attribute on each property. Every property wraps the
 * private field named in its Storage setting, and every setter only stores the value and raises no
 * change events, so a DataContext must compare against a saved copy to detect edits. No column
 * sets IsPrimaryKey, and LINQ to SQL refuses inserts, updates and deletes through a Table of a
 * type without one, so rows of this type can be queried but not submitted.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TMPTBLEJERCICIOE28_2")]
	public class TMPTBLEJERCICIOE28_2
	{
		
		/// <summary>
		/// Because the Column attribute names this field as Storage, LINQ to SQL writes loaded
		/// values straight into it and bypasses the property setter.
		/// </summary>
		private int _intPkEjercicio;
		
		private System.Nullable<int> _intFkGrupoMuscular;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private System.Nullable<int> _intFKMaquina;
		
		private System.Nullable<int> _intFKVideoEjercicio;
		
		private System.Nullable<int> _intFKImagenEjercicio;
		
		private string _strTipoEjercicio;
		
		private string _strObservacion;
		
		private string _strUbicacionGim;
		
		private string _strTips;
		
		private System.Nullable<int> _intTipoMedicion;

		/// <summary>
		/// LINQ to SQL creates each result object through this parameterless constructor before
		/// filling the fields, so every field starts at its default: 0, false, null or
		/// DateTime.MinValue.
		/// </summary>
		public TMPTBLEJERCICIOE28_2()
		{
		}

		/// <summary>
		/// IsDbGenerated marks the number as produced by the IDENTITY column rather than by this
		/// object, and AutoSync.Always asks LINQ to SQL to refresh it from the database after every
		/// write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEjercicio", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intPkEjercicio
		{
			get
			{
				return this._intPkEjercicio;
			}

			set
			{
				// The inequality test skips the assignment when the value is unchanged; for
				// strings it compares contents, so two distinct but equal strings count as the
				// same.
				if ((this._intPkEjercicio != value))
				{
					this._intPkEjercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkGrupoMuscular", DbType="Int")]
		public System.Nullable<int> intFkGrupoMuscular
		{
			get
			{
				return this._intFkGrupoMuscular;
			}

			set
			{
				if ((this._intFkGrupoMuscular != value))
				{
					this._intFkGrupoMuscular = value;
				}
			}
		}
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so null is not a valid stored value here,
		/// and the column holds at most 200 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}

			set
			{
				if ((this._strDescripcion != value))
				{
					this._strDescripcion = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}

			set
			{
				if ((this._intEmpresa != value))
				{
					this._intEmpresa = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}

			set
			{
				if ((this._bitActivo != value))
				{
					this._bitActivo = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}

			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this._strUsuarioCreacion = value;
				}
			}
		}
		/// <summary>
		/// Non-nullable DateTime: a fresh instance holds DateTime.MinValue, year 1, which is before
		/// the earliest SQL Server DateTime value in 1753, so it only carries a real date once
		/// loaded or set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}

			set
			{
				if ((this._datFechaCreacion != value))
				{
					this._datFechaCreacion = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}

			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this._strUsuarioModificacion = value;
				}
			}
		}
		/// <summary>
		/// Unlike the creation pair above, both modification columns allow NULL; the lifted !=
		/// treats two nulls as equal, so setting null twice leaves the field untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}

			set
			{
				if ((this._datFechaModificacion != value))
				{
					this._datFechaModificacion = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKMaquina", DbType="Int")]
		public System.Nullable<int> intFKMaquina
		{
			get
			{
				return this._intFKMaquina;
			}

			set
			{
				if ((this._intFKMaquina != value))
				{
					this._intFKMaquina = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKVideoEjercicio", DbType="Int")]
		public System.Nullable<int> intFKVideoEjercicio
		{
			get
			{
				return this._intFKVideoEjercicio;
			}

			set
			{
				if ((this._intFKVideoEjercicio != value))
				{
					this._intFKVideoEjercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKImagenEjercicio", DbType="Int")]
		public System.Nullable<int> intFKImagenEjercicio
		{
			get
			{
				return this._intFKImagenEjercicio;
			}

			set
			{
				if ((this._intFKImagenEjercicio != value))
				{
					this._intFKImagenEjercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoEjercicio", DbType="NVarChar(50)")]
		public string strTipoEjercicio
		{
			get
			{
				return this._strTipoEjercicio;
			}

			set
			{
				if ((this._strTipoEjercicio != value))
				{
					this._strTipoEjercicio = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObservacion", DbType="NVarChar(MAX)")]
		public string strObservacion
		{
			get
			{
				return this._strObservacion;
			}

			set
			{
				if ((this._strObservacion != value))
				{
					this._strObservacion = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUbicacionGim", DbType="NVarChar(100)")]
		public string strUbicacionGim
		{
			get
			{
				return this._strUbicacionGim;
			}

			set
			{
				if ((this._strUbicacionGim != value))
				{
					this._strUbicacionGim = value;
				}
			}
		}
		/// <summary>
		/// This is the only VarChar(MAX) column in the class while the other text columns are
		/// NVarChar, so characters outside the database code page may not round-trip through this
		/// one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTips", DbType="VarChar(MAX)")]
		public string strTips
		{
			get
			{
				return this._strTips;
			}

			set
			{
				if ((this._strTips != value))
				{
					this._strTips = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTipoMedicion", DbType="Int")]
		public System.Nullable<int> intTipoMedicion
		{
			get
			{
				return this._intTipoMedicion;
			}

			set
			{
				if ((this._intTipoMedicion != value))
				{
					this._intTipoMedicion = value;
				}
			}
		}
	}
}
