/*
 * Maps rows of dbo.gim_detalle_perfil for LINQ to SQL: three int columns, four Bit NOT NULL flags
 * and two nullable columns, each exposed as a property over a private field that LINQ to SQL fills
 * through Storage. Nothing is marked IsPrimaryKey, so the type can be used for queries only. LINQ
 * to SQL refuses to insert, update or delete it and returns a new object for each row read.
 * Setters store a differing value without raising any event.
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
	/// The table name is the only thing binding this class to the database; columns are matched by
	/// the Storage and property names below.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_perfil")]
	public class gim_detalle_perfil
	{
		
		/// <summary>
		/// The three int columns are NOT NULL and plain ints, so a new object holds 0 in each until
		/// assigned.
		/// </summary>
		private int _detper_FKperfil;
		
		private int _detper_FKdetpantalla;
		
		private int _detper_FKpantalla;
		
		private bool _detper_todos;
		
		private bool _detper_lectura;
		
		private bool _detper_ninguno;
		
		private bool _detper_exportxls;
		
		private System.Nullable<int> _detper_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;

		public gim_detalle_perfil()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_FKperfil", DbType="Int NOT NULL")]
		public int detper_FKperfil
		{
			get
			{
				return this._detper_FKperfil;
			}
			set
			{
				// The setter only stores a differing value; no event is raised, so listeners are
				// not told.
				if ((this._detper_FKperfil != value))
				{
					this._detper_FKperfil = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_FKdetpantalla", DbType="Int NOT NULL")]
		public int detper_FKdetpantalla
		{
			get
			{
				return this._detper_FKdetpantalla;
			}
			set
			{
				if ((this._detper_FKdetpantalla != value))
				{
					this._detper_FKdetpantalla = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_FKpantalla", DbType="Int NOT NULL")]
		public int detper_FKpantalla
		{
			get
			{
				return this._detper_FKpantalla;
			}
			set
			{
				if ((this._detper_FKpantalla != value))
				{
					this._detper_FKpantalla = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so each of these four flags is either true or false
		/// and a new object starts false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_todos", DbType="Bit NOT NULL")]
		public bool detper_todos
		{
			get
			{
				return this._detper_todos;
			}
			set
			{
				if ((this._detper_todos != value))
				{
					this._detper_todos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_lectura", DbType="Bit NOT NULL")]
		public bool detper_lectura
		{
			get
			{
				return this._detper_lectura;
			}
			set
			{
				if ((this._detper_lectura != value))
				{
					this._detper_lectura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_ninguno", DbType="Bit NOT NULL")]
		public bool detper_ninguno
		{
			get
			{
				return this._detper_ninguno;
			}
			set
			{
				if ((this._detper_ninguno != value))
				{
					this._detper_ninguno = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_exportxls", DbType="Bit NOT NULL")]
		public bool detper_exportxls
		{
			get
			{
				return this._detper_exportxls;
			}
			set
			{
				if ((this._detper_exportxls != value))
				{
					this._detper_exportxls = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int, so a database NULL comes back as null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detper_modificado", DbType="Int")]
		public System.Nullable<int> detper_modificado
		{
			get
			{
				return this._detper_modificado;
			}
			set
			{
				if ((this._detper_modificado != value))
				{
					this._detper_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// bool? keeps a NULL in this Bit column distinct from false.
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
#pragma warning restore 1591
