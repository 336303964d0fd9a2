/*
 * Maps each row of the dbo.gim_clases_spinning table to an object for LINQ to SQL. The
 * TableAttribute names the table, and each ColumnAttribute binds a public property to the private
 * field named in its Storage. The mapper reads and writes those fields directly, while application
 * code goes through the properties. The class holds no logic beyond storage: each setter assigns
 * only when the new value differs, and nothing raises change notifications. Columns that allow
 * NULL use Nullable types or string, and the two Int NOT NULL columns use plain int.
 */
namespace NorriVo.Core.DAL
{
	using Microsoft.SqlServer.Server;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The Name includes the dbo schema, so generated queries name that schema explicitly instead
	/// of relying on the connection's default schema.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clases_spinning")]
	public class gim_clases_spinning
	{
		

		/// <summary>
		/// Backs clas_PKintcodigo; this name must match the Storage value in that property's
		/// ColumnAttribute exactly for LINQ to SQL to bind the column to it.
		/// </summary>
		private int _clas_PKintcodigo;

		private string _clas_strDescripcion;

		/// <summary>
		/// A null here stands for NULL in the DateTime column; a new instance starts with null in
		/// this and every other Nullable field.
		/// </summary>
		private System.Nullable<System.DateTime> _clas_dtmFechaInicia;

		private System.Nullable<System.DateTime> _clas_dtmFechaFin;

		private System.Nullable<System.DateTime> _clas_dtmHora;

		private System.Nullable<int> _clas_intCantidadMaquinas;

		private string _clas_strProfesor;

		private System.Nullable<bool> _clas_blnLunes;

		private System.Nullable<bool> _clas_blnMartes;

		private System.Nullable<bool> _clas_blnMiercoles;

		private System.Nullable<bool> _clas_blnJueves;

		private System.Nullable<bool> _clas_blnViernes;

		private System.Nullable<bool> _clas_blnSabado;

		private System.Nullable<bool> _clas_blnDomingo;

		private System.Nullable<bool> _clas_blnFestivos;

		private System.Nullable<bool> _clas_blnActivo;

		private System.Nullable<int> _clas_intSede;

		private System.Nullable<int> _clas_intModificado;

		private int _clas_intSucursal;

		private System.Nullable<bool> _bool_modificado_replica;

		private System.Nullable<int> _clas_megas;

		private System.Nullable<int> _res_megas;

		/// <summary>
		/// Leaves every field at its default: null for strings and Nullable fields, and 0 for the
		/// two int fields. LINQ to SQL needs this parameterless constructor to materialize rows.
		/// </summary>
		public gim_clases_spinning()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_PKintcodigo", DbType="Int NOT NULL")]
		public int clas_PKintcodigo
		{
			get
			{
				return this._clas_PKintcodigo;
			}
			set
			{
				// For an int, != compares values, so assigning the same number skips the store;
				// since no event is raised either way, the result equals a plain assignment.
				if ((this._clas_PKintcodigo != value))
				{
					this._clas_PKintcodigo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_strDescripcion", DbType="VarChar(150)")]
		public string clas_strDescripcion
		{
			get
			{
				return this._clas_strDescripcion;
			}
			set
			{
				// String != compares contents ordinally rather than references, so an equal string
				// from another source is not stored, while null against any non-null string counts
				// as different. The setter does not check length against the column's VarChar(150)
				// limit.
				if ((this._clas_strDescripcion != value))
				{
					this._clas_strDescripcion = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_dtmFechaInicia", DbType="DateTime")]
		public System.Nullable<System.DateTime> clas_dtmFechaInicia
		{
			get
			{
				return this._clas_dtmFechaInicia;
			}
			set
			{
				// Lifted != on Nullable<DateTime> treats two nulls as equal and null against any
				// value as unequal, and compares two values by ticks only. Two values that differ
				// only in DateTimeKind therefore count as equal, and the old Kind is kept.
				if ((this._clas_dtmFechaInicia != value))
				{
					this._clas_dtmFechaInicia = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_dtmFechaFin", DbType="DateTime")]
		public System.Nullable<System.DateTime> clas_dtmFechaFin
		{
			get
			{
				return this._clas_dtmFechaFin;
			}
			set
			{
				if ((this._clas_dtmFechaFin != value))
				{
					this._clas_dtmFechaFin = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_dtmHora", DbType="DateTime")]
		public System.Nullable<System.DateTime> clas_dtmHora
		{
			get
			{
				return this._clas_dtmHora;
			}
			set
			{
				if ((this._clas_dtmHora != value))
				{
					this._clas_dtmHora = value;
				}
			}
		}

		/// <summary>
		/// Nullable&lt;int&gt; keeps a NULL count distinct from 0; reading .Value while it is null
		/// throws InvalidOperationException, so callers need HasValue or GetValueOrDefault.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_intCantidadMaquinas", DbType="Int")]
		public System.Nullable<int> clas_intCantidadMaquinas
		{
			get
			{
				return this._clas_intCantidadMaquinas;
			}
			set
			{
				if ((this._clas_intCantidadMaquinas != value))
				{
					this._clas_intCantidadMaquinas = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_strProfesor", DbType="VarChar(150)")]
		public string clas_strProfesor
		{
			get
			{
				return this._clas_strProfesor;
			}
			set
			{
				if ((this._clas_strProfesor != value))
				{
					this._clas_strProfesor = value;
				}
			}
		}

		/// <summary>
		/// Bit maps to Nullable&lt;bool&gt;, which has three states: true, false, and null for
		/// NULL. A test written as == true treats null like false, but == false does not match null
		/// either, so null rows fall through both tests.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnLunes", DbType="Bit")]
		public System.Nullable<bool> clas_blnLunes
		{
			get
			{
				return this._clas_blnLunes;
			}
			set
			{
				if ((this._clas_blnLunes != value))
				{
					this._clas_blnLunes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnMartes", DbType="Bit")]
		public System.Nullable<bool> clas_blnMartes
		{
			get
			{
				return this._clas_blnMartes;
			}
			set
			{
				if ((this._clas_blnMartes != value))
				{
					this._clas_blnMartes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnMiercoles", DbType="Bit")]
		public System.Nullable<bool> clas_blnMiercoles
		{
			get
			{
				return this._clas_blnMiercoles;
			}
			set
			{
				if ((this._clas_blnMiercoles != value))
				{
					this._clas_blnMiercoles = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnJueves", DbType="Bit")]
		public System.Nullable<bool> clas_blnJueves
		{
			get
			{
				return this._clas_blnJueves;
			}
			set
			{
				if ((this._clas_blnJueves != value))
				{
					this._clas_blnJueves = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnViernes", DbType="Bit")]
		public System.Nullable<bool> clas_blnViernes
		{
			get
			{
				return this._clas_blnViernes;
			}
			set
			{
				if ((this._clas_blnViernes != value))
				{
					this._clas_blnViernes = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnSabado", DbType="Bit")]
		public System.Nullable<bool> clas_blnSabado
		{
			get
			{
				return this._clas_blnSabado;
			}
			set
			{
				if ((this._clas_blnSabado != value))
				{
					this._clas_blnSabado = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnDomingo", DbType="Bit")]
		public System.Nullable<bool> clas_blnDomingo
		{
			get
			{
				return this._clas_blnDomingo;
			}
			set
			{
				if ((this._clas_blnDomingo != value))
				{
					this._clas_blnDomingo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnFestivos", DbType="Bit")]
		public System.Nullable<bool> clas_blnFestivos
		{
			get
			{
				return this._clas_blnFestivos;
			}
			set
			{
				if ((this._clas_blnFestivos != value))
				{
					this._clas_blnFestivos = value;
				}
			}
		}

		/// <summary>
		/// Like the other Bit flags, this flag can hold null, so a filter written as clas_blnActivo
		/// == true leaves out rows where the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_blnActivo", DbType="Bit")]
		public System.Nullable<bool> clas_blnActivo
		{
			get
			{
				return this._clas_blnActivo;
			}
			set
			{
				if ((this._clas_blnActivo != value))
				{
					this._clas_blnActivo = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_intSede", DbType="Int")]
		public System.Nullable<int> clas_intSede
		{
			get
			{
				return this._clas_intSede;
			}
			set
			{
				if ((this._clas_intSede != value))
				{
					this._clas_intSede = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_intModificado", DbType="Int")]
		public System.Nullable<int> clas_intModificado
		{
			get
			{
				return this._clas_intModificado;
			}
			set
			{
				if ((this._clas_intModificado != value))
				{
					this._clas_intModificado = value;
				}
			}
		}

		/// <summary>
		/// Int NOT NULL maps to plain int, so this property cannot hold NULL; a new object holds 0
		/// here until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_intSucursal", DbType="Int NOT NULL")]
		public int clas_intSucursal
		{
			get
			{
				return this._clas_intSucursal;
			}
			set
			{
				if ((this._clas_intSucursal != value))
				{
					this._clas_intSucursal = value;
				}
			}
		}

		/// <summary>
		/// Same three-state Bit mapping as the other flags; the lifted != in the setter stores a
		/// change from null to false, because null and false are unequal.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clas_megas", DbType="Int")]
		public System.Nullable<int> clas_megas
		{
			get
			{
				return this._clas_megas;
			}
			set
			{
				if ((this._clas_megas != value))
				{
					this._clas_megas = value;
				}
			}
		}

		/// <summary>
		/// Another Int column that accepts NULL, handled exactly like clas_megas: null is kept
		/// distinct from 0, and the setter skips the store when old and new are equal, including
		/// when both are null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_res_megas", DbType="Int")]
		public System.Nullable<int> res_megas
		{
			get
			{
				return this._res_megas;
			}
			set
			{
				if ((this._res_megas != value))
				{
					this._res_megas = value;
				}
			}
		}
	}
}
