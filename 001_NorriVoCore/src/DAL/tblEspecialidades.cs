/*
 * Maps rows of dbo.tblEspecialidades to objects for LINQ to SQL: a description, a company number,
 * and creation and modification audit columns. The primary key is made of two columns, intEmpresa
 * together with intPkEspecialidad, and neither is generated by the database, so callers must set
 * both. Every setter compares against the stored value and, only on a real change, raises
 * PropertyChanging, writes the field, then raises PropertyChanged. That sequence feeds change
 * tracking. The class has no associations, and its constructor leaves every field at the default
 * for its type.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEspecialidades")]
	public class tblEspecialidades : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single reused argument with an empty name is passed to every PropertyChanging call, so
		/// it does not say which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _strDescripcion;

		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private System.Nullable<int> _intPkEspecialidad;

		public tblEspecialidades()
		{
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so a null description is not valid for this
		/// column when the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		/// <summary>
		/// This is one half of the composite key; identity depends on the pair, so two rows can
		/// share an intEmpresa if their intPkEspecialidad differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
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
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		/// <summary>
		/// The value is not nullable, so until it is assigned it holds default(DateTime), which is
		/// DateTime.MinValue.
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
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		/// <summary>
		/// Modification user and date both allow null, which leaves them empty on a row that has
		/// never been modified.
		/// </summary>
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
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				// The lifted != treats null and null as equal, and null and any date as different,
				// so clearing a set date raises both events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// This is the second part of the composite key; it is nullable in the model even though it
		/// is marked IsPrimaryKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEspecialidad", DbType="Int", IsPrimaryKey=true)]
		public System.Nullable<int> intPkEspecialidad
		{
			get
			{
				return this._intPkEspecialidad;
			}
			set
			{
				if ((this._intPkEspecialidad != value))
				{
					this.SendPropertyChanging();
					this._intPkEspecialidad = value;
					this.SendPropertyChanged("intPkEspecialidad");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built for each call, carrying the exact property name
		/// passed by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
