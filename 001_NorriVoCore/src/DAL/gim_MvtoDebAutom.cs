/*
 * Maps rows of the dbo.gim_MvtoDebAutom table to objects for LINQ to SQL, with one property per
 * column. Each property is backed by a private field named in its column's Storage setting, so a
 * DataContext can fill and read the fields directly while application code goes through the
 * properties. Every setter assigns only when the new value differs from the stored one, and the
 * class declares no change events.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The Name must match the table as the database knows it, including the schema. Queries and
	/// inserts through a DataContext use this table for the type.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_MvtoDebAutom")]
	public class gim_MvtoDebAutom
	{
		
		private string _mvtoDA_identifi;
		
		private System.DateTime _mvtoDA_fecha;
		
		private bool _mvtoDA_aprobado;
		
		private bool _mvtoDA_procesado;
		
		private string _mvtoDA_descripcion;
		
		private System.Nullable<int> _mvtoDA_factura;
		
		private System.Nullable<double> _mvtoDA_valor;
		
		private int _mvtoDA_sucursal;
		
		private int _intId;
		
		private int _mvtoDA_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _mvtoDA_referencia;
		
		private int _cdgimnasio;

		/// <summary>
		/// All fields keep their type defaults here: null strings, zero numbers, false flags and
		/// DateTime.MinValue for the date.
		/// </summary>
		public gim_MvtoDebAutom()
		{
		}
		
		/// <summary>
		/// CanBeNull=false and VarChar(20) describe the column only. The setter accepts null and
		/// strings of any length, and such values are rejected only when the database receives
		/// them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_identifi", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string mvtoDA_identifi
		{
			get
			{
				return this._mvtoDA_identifi;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance keeps the old reference.
				if ((this._mvtoDA_identifi != value))
				{
					this._mvtoDA_identifi = value;
				}
			}
		}
		
		/// <summary>
		/// The default DateTime.MinValue lies below the SQL DateTime range, so a row needs a real
		/// date before it is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_fecha", DbType="DateTime NOT NULL")]
		public System.DateTime mvtoDA_fecha
		{
			get
			{
				return this._mvtoDA_fecha;
			}
			set
			{
				if ((this._mvtoDA_fecha != value))
				{
					this._mvtoDA_fecha = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_aprobado", DbType="Bit NOT NULL")]
		public bool mvtoDA_aprobado
		{
			get
			{
				return this._mvtoDA_aprobado;
			}
			set
			{
				if ((this._mvtoDA_aprobado != value))
				{
					this._mvtoDA_aprobado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_procesado", DbType="Bit NOT NULL")]
		public bool mvtoDA_procesado
		{
			get
			{
				return this._mvtoDA_procesado;
			}
			set
			{
				if ((this._mvtoDA_procesado != value))
				{
					this._mvtoDA_procesado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_descripcion", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string mvtoDA_descripcion
		{
			get
			{
				return this._mvtoDA_descripcion;
			}
			set
			{
				if ((this._mvtoDA_descripcion != value))
				{
					this._mvtoDA_descripcion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_factura", DbType="Int")]
		public System.Nullable<int> mvtoDA_factura
		{
			get
			{
				return this._mvtoDA_factura;
			}
			set
			{
				// The lifted != treats two nulls as equal and null against a number as different.
				// For example, null to 5 assigns, and null to null does not.
				if ((this._mvtoDA_factura != value))
				{
					this._mvtoDA_factura = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Float maps to double, so amounts are binary floating point, not decimal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_valor", DbType="Float")]
		public System.Nullable<double> mvtoDA_valor
		{
			get
			{
				return this._mvtoDA_valor;
			}
			set
			{
				if ((this._mvtoDA_valor != value))
				{
					this._mvtoDA_valor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_sucursal", DbType="Int NOT NULL")]
		public int mvtoDA_sucursal
		{
			get
			{
				return this._mvtoDA_sucursal;
			}
			set
			{
				if ((this._mvtoDA_sucursal != value))
				{
					this._mvtoDA_sucursal = value;
				}
			}
		}
		
		/// <summary>
		/// IsDbGenerated means the database assigns this identity value, so a value set before an
		/// insert is not sent. AutoSync.Always makes LINQ to SQL read the column back into _intId
		/// after inserts and updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this._intId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_modificado", DbType="Int NOT NULL")]
		public int mvtoDA_modificado
		{
			get
			{
				return this._mvtoDA_modificado;
			}
			set
			{
				if ((this._mvtoDA_modificado != value))
				{
					this._mvtoDA_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// This is the only nullable bit column here, so this property has three states (null, true
		/// and false), unlike the two NOT NULL flags above.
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
		
		/// <summary>
		/// VarChar(MAX) has no length limit, unlike the 20 and 200 character columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mvtoDA_referencia", DbType="VarChar(MAX)")]
		public string mvtoDA_referencia
		{
			get
			{
				return this._mvtoDA_referencia;
			}
			set
			{
				if ((this._mvtoDA_referencia != value))
				{
					this._mvtoDA_referencia = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with a non-nullable int means an unset value is stored as 0, not null.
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
