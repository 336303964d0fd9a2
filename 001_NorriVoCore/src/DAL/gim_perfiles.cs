/*
 * Maps each row of the dbo.gim_perfiles table to an object that LINQ to SQL can read and write.
 * The Table attribute names the table, and each Column attribute binds one property to a column
 * through the private field named in Storage. Besides a key, a required name and an optional
 * description, a row carries nullable bit flags grouped by the prefixes perpu_, perpue_ and
 * percli_, plus two trailing columns. LINQ to SQL fills the Storage fields directly when it loads
 * a row, so the setters run only when application code assigns a value. The class implements no
 * change-notification interface, so a DataContext detects edits by comparing each tracked object
 * with a copy taken when it was loaded.
 */
using System;
using System.Data;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace NorriVo.Core.DAL
{
	/// <summary>
	/// The schema-qualified name is used as given in generated SQL, so the table must exist under
	/// dbo in the connected database.
	/// </summary>
	[Table(Name="dbo.gim_perfiles")]
	public class gim_perfiles
	{
		/// <summary>
		/// The constructor sets nothing, so a new instance starts with key 0, null strings and
		/// every flag null until the caller assigns them.
		/// </summary>
		public gim_perfiles()
		{
		}

		/// <summary>
		/// The key has no IsDbGenerated setting, so on insert the value held here is sent as is; an
		/// unset instance would try to insert key 0.
		/// </summary>
		private int _per_PKcodigo;

		/// <summary>
		/// Starts null, although its column is NOT NULL, so it must be assigned before a new row is
		/// submitted.
		/// </summary>
		private string _per_nombre;

		private string _per_descripcion;

		/// <summary>
		/// Each flag maps to a nullable Bit column, so null stands for a database NULL and stays
		/// distinct from false.
		/// </summary>
		private System.Nullable<bool> _perpu_bitanular;

		private System.Nullable<bool> _perpu_bitcambiarfechainicio;

		private System.Nullable<bool> _perpu_bitcambiarfechavence;

		private System.Nullable<bool> _perpu_bitcongelar;

		private System.Nullable<bool> _perpu_bitasignardescuento;

		private System.Nullable<bool> _perpu_bitCambiarFechaInicioDiaCompra;

		/// <summary>
		/// The perpue_ flags repeat most perpu_ names; perpu_ alone has bitasignardescuento, and
		/// perpue_ adds bitcambiarplan further down.
		/// </summary>
		private System.Nullable<bool> _perpue_bitanular;

		private System.Nullable<bool> _perpue_bitcambiarfechainicio;

		private System.Nullable<bool> _perpue_bitcambiarfechavence;

		private System.Nullable<bool> _perpue_bitcongelar;

		private System.Nullable<bool> _perpue_bitCambiarFechaInicioDiaCompra;

		/// <summary>
		/// The percli_ flags form a separate group with names of their own, not parallel to the
		/// other two groups.
		/// </summary>
		private System.Nullable<bool> _percli_bitInactivarCliente;

		private System.Nullable<bool> _percli_bitModificarFechaNacimiento;

		private System.Nullable<bool> _percli_bitAsignarDiasGracias;

		private System.Nullable<bool> _percli_bitModificarPuedeIngresarSinHuella;

		private System.Nullable<bool> _perpue_bitcambiarplan;

		private System.Nullable<int> _per_modificado;

		private System.Nullable<bool> _bool_modificado_replica;

		/// <summary>
		/// per_PKcodigo is declared with IsPrimaryKey. Without a primary key, a DataContext treats
		/// these entities as read-only, so Insert, Update and Delete through the context would fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_PKcodigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int per_PKcodigo
		{
			get
			{
				return this._per_PKcodigo;
			}
			set
			{
				// The assignment runs only when the value differs; no change event is raised, so
				// skipping an equal value has no visible effect beyond the field write.
				if ((this._per_PKcodigo != value))
				{
					this._per_PKcodigo = value;
				}
			}
		}

		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, but the setter itself accepts null; the
		/// mismatch only surfaces when the row reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_nombre", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string per_nombre
		{
			get
			{
				return this._per_nombre;
			}
			set
			{
				// String != compares contents ordinally, so assigning an equal string held in a
				// different instance leaves the field untouched.
				if ((this._per_nombre != value))
				{
					this._per_nombre = value;
				}
			}
		}

		/// <summary>
		/// The setter does not check length, so the VarChar(500) limit is applied only by the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_descripcion", DbType="VarChar(500)")]
		public string per_descripcion
		{
			get
			{
				return this._per_descripcion;
			}
			set
			{
				if ((this._per_descripcion != value))
				{
					this._per_descripcion = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpu_bitanular", DbType="Bit")]
		public System.Nullable<bool> perpu_bitanular
		{
			get
			{
				return this._perpu_bitanular;
			}
			set
			{
				// Nullable comparison treats null and false as unequal: with the field null,
				// assigning false gives null != false, which is true, so false is stored.
				if ((this._perpu_bitanular != value))
				{
					this._perpu_bitanular = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpu_bitcambiarfechainicio", DbType="Bit")]
		public System.Nullable<bool> perpu_bitcambiarfechainicio
		{
			get
			{
				return this._perpu_bitcambiarfechainicio;
			}
			set
			{
				if ((this._perpu_bitcambiarfechainicio != value))
				{
					this._perpu_bitcambiarfechainicio = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpu_bitcambiarfechavence", DbType="Bit")]
		public System.Nullable<bool> perpu_bitcambiarfechavence
		{
			get
			{
				return this._perpu_bitcambiarfechavence;
			}
			set
			{
				if ((this._perpu_bitcambiarfechavence != value))
				{
					this._perpu_bitcambiarfechavence = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpu_bitcongelar", DbType="Bit")]
		public System.Nullable<bool> perpu_bitcongelar
		{
			get
			{
				return this._perpu_bitcongelar;
			}
			set
			{
				if ((this._perpu_bitcongelar != value))
				{
					this._perpu_bitcongelar = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpu_bitasignardescuento", DbType="Bit")]
		public System.Nullable<bool> perpu_bitasignardescuento
		{
			get
			{
				return this._perpu_bitasignardescuento;
			}
			set
			{
				if ((this._perpu_bitasignardescuento != value))
				{
					this._perpu_bitasignardescuento = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpu_bitCambiarFechaInicioDiaCompra", DbType="Bit")]
		public System.Nullable<bool> perpu_bitCambiarFechaInicioDiaCompra
		{
			get
			{
				return this._perpu_bitCambiarFechaInicioDiaCompra;
			}
			set
			{
				if ((this._perpu_bitCambiarFechaInicioDiaCompra != value))
				{
					this._perpu_bitCambiarFechaInicioDiaCompra = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpue_bitanular", DbType="Bit")]
		public System.Nullable<bool> perpue_bitanular
		{
			get
			{
				return this._perpue_bitanular;
			}
			set
			{
				if ((this._perpue_bitanular != value))
				{
					this._perpue_bitanular = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpue_bitcambiarfechainicio", DbType="Bit")]
		public System.Nullable<bool> perpue_bitcambiarfechainicio
		{
			get
			{
				return this._perpue_bitcambiarfechainicio;
			}
			set
			{
				if ((this._perpue_bitcambiarfechainicio != value))
				{
					this._perpue_bitcambiarfechainicio = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpue_bitcambiarfechavence", DbType="Bit")]
		public System.Nullable<bool> perpue_bitcambiarfechavence
		{
			get
			{
				return this._perpue_bitcambiarfechavence;
			}
			set
			{
				if ((this._perpue_bitcambiarfechavence != value))
				{
					this._perpue_bitcambiarfechavence = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpue_bitcongelar", DbType="Bit")]
		public System.Nullable<bool> perpue_bitcongelar
		{
			get
			{
				return this._perpue_bitcongelar;
			}
			set
			{
				if ((this._perpue_bitcongelar != value))
				{
					this._perpue_bitcongelar = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpue_bitCambiarFechaInicioDiaCompra", DbType="Bit")]
		public System.Nullable<bool> perpue_bitCambiarFechaInicioDiaCompra
		{
			get
			{
				return this._perpue_bitCambiarFechaInicioDiaCompra;
			}
			set
			{
				if ((this._perpue_bitCambiarFechaInicioDiaCompra != value))
				{
					this._perpue_bitCambiarFechaInicioDiaCompra = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_percli_bitInactivarCliente", DbType="Bit")]
		public System.Nullable<bool> percli_bitInactivarCliente
		{
			get
			{
				return this._percli_bitInactivarCliente;
			}
			set
			{
				if ((this._percli_bitInactivarCliente != value))
				{
					this._percli_bitInactivarCliente = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_percli_bitModificarFechaNacimiento", DbType="Bit")]
		public System.Nullable<bool> percli_bitModificarFechaNacimiento
		{
			get
			{
				return this._percli_bitModificarFechaNacimiento;
			}
			set
			{
				if ((this._percli_bitModificarFechaNacimiento != value))
				{
					this._percli_bitModificarFechaNacimiento = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_percli_bitAsignarDiasGracias", DbType="Bit")]
		public System.Nullable<bool> percli_bitAsignarDiasGracias
		{
			get
			{
				return this._percli_bitAsignarDiasGracias;
			}
			set
			{
				if ((this._percli_bitAsignarDiasGracias != value))
				{
					this._percli_bitAsignarDiasGracias = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_percli_bitModificarPuedeIngresarSinHuella", DbType="Bit")]
		public System.Nullable<bool> percli_bitModificarPuedeIngresarSinHuella
		{
			get
			{
				return this._percli_bitModificarPuedeIngresarSinHuella;
			}
			set
			{
				if ((this._percli_bitModificarPuedeIngresarSinHuella != value))
				{
					this._percli_bitModificarPuedeIngresarSinHuella = value;
				}
			}
		}

		/// <summary>
		/// This flag sits after the percli_ group instead of with the other perpue_ flags; its
		/// position in the class has no effect on the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_perpue_bitcambiarplan", DbType="Bit")]
		public System.Nullable<bool> perpue_bitcambiarplan
		{
			get
			{
				return this._perpue_bitcambiarplan;
			}
			set
			{
				if ((this._perpue_bitcambiarplan != value))
				{
					this._perpue_bitcambiarplan = value;
				}
			}
		}

		/// <summary>
		/// The only integer column besides the key; null maps to a database NULL, and the property
		/// is read and written like the other columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_per_modificado", DbType="Int")]
		public System.Nullable<int> per_modificado
		{
			get
			{
				return this._per_modificado;
			}
			set
			{
				// Nullable int comparison: with the field 5, assigning null gives 5 != null, which
				// is true, so null replaces 5.
				if ((this._per_modificado != value))
				{
					this._per_modificado = value;
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as the flags above: a nullable Bit column with a plain
		/// compare-and-assign setter.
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
	}
}
