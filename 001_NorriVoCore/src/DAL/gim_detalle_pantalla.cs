/*
 * Maps rows of dbo.gim_detalle_pantalla for LINQ to SQL as plain properties over private fields,
 * with no change notification. No column is marked IsPrimaryKey, so LINQ to SQL can query these
 * rows but throws if asked to insert, update or delete them through a DataContext. A setter stores
 * a differing value and raises nothing, so code or bindings holding an object are not told of
 * changes.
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
	/// Only the table name is given; the lack of any key column makes this type read-only for LINQ
	/// to SQL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_pantalla")]
	public class gim_detalle_pantalla
	{
		
		/// <summary>
		/// With no column carrying IsPrimaryKey, LINQ to SQL keeps no identity cache for this type,
		/// so each query returns new instances even for the same row.
		/// </summary>
		private int _detpant_PKcodigo;
		
		private int _detpant_FKpantalla;
		
		private string _detpant_nombretecnico;
		
		private string _detpant_nombrevisible;
		
		private bool _detpant_todos;
		
		private bool _detpant_lectura;
		
		private bool _detpant_ninguno;
		
		private bool _detpant_exportxls;
		
		private System.Nullable<bool> _bool_modificado_replica;

		public gim_detalle_pantalla()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_PKcodigo", DbType="Int NOT NULL")]
		public int detpant_PKcodigo
		{
			get
			{
				return this._detpant_PKcodigo;
			}
			set
			{
				if ((this._detpant_PKcodigo != value))
				{
					this._detpant_PKcodigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_FKpantalla", DbType="Int NOT NULL")]
		public int detpant_FKpantalla
		{
			get
			{
				return this._detpant_FKpantalla;
			}
			set
			{
				if ((this._detpant_FKpantalla != value))
				{
					this._detpant_FKpantalla = value;
				}
			}
		}
		
		/// <summary>
		/// Non-nullable in both the database type and the mapping, and VarChar(50) limits the
		/// stored text to 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_nombretecnico", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string detpant_nombretecnico
		{
			get
			{
				return this._detpant_nombretecnico;
			}
			set
			{
				if ((this._detpant_nombretecnico != value))
				{
					this._detpant_nombretecnico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_nombrevisible", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string detpant_nombrevisible
		{
			get
			{
				return this._detpant_nombrevisible;
			}
			set
			{
				if ((this._detpant_nombrevisible != value))
				{
					this._detpant_nombrevisible = value;
				}
			}
		}
		
		/// <summary>
		/// Each of the four Bit NOT NULL flags maps to a plain bool, so no NULL can be represented
		/// and a new object starts with all four false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_todos", DbType="Bit NOT NULL")]
		public bool detpant_todos
		{
			get
			{
				return this._detpant_todos;
			}
			set
			{
				if ((this._detpant_todos != value))
				{
					this._detpant_todos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_lectura", DbType="Bit NOT NULL")]
		public bool detpant_lectura
		{
			get
			{
				return this._detpant_lectura;
			}
			set
			{
				if ((this._detpant_lectura != value))
				{
					this._detpant_lectura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_ninguno", DbType="Bit NOT NULL")]
		public bool detpant_ninguno
		{
			get
			{
				return this._detpant_ninguno;
			}
			set
			{
				if ((this._detpant_ninguno != value))
				{
					this._detpant_ninguno = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpant_exportxls", DbType="Bit NOT NULL")]
		public bool detpant_exportxls
		{
			get
			{
				return this._detpant_exportxls;
			}
			set
			{
				if ((this._detpant_exportxls != value))
				{
					this._detpant_exportxls = value;
				}
			}
		}
		
		/// <summary>
		/// The only nullable column in this class; bool? keeps a database NULL distinct from false.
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
