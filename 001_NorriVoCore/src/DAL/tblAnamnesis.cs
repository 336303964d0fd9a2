/*
 * Maps one row of dbo.tblAnamnesis to an object that LINQ to SQL can query, track and save,
 * together with a collection of the tblRespuestaAnamnesis rows that point to it. Every column
 * setter follows the same steps: return early on an equal value, raise PropertyChanging, store the
 * field, then raise PropertyChanged with the property's name. Raising PropertyChanging before the
 * field changes lets a tracking DataContext capture the original value before the edit. The
 * constructor wires the child EntitySet to the attach and detach methods, so adding or removing a
 * child sets or clears that child's tblAnamnesis reference.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace NorriVo.Core.DAL {
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAnamnesis")]
	public class tblAnamnesis : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// notification, so setters allocate nothing for it, but handlers cannot tell from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkAnamnesis;
		
		private string _strDescripcion;
		
		private bool _bitGeneraAlerta;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblRespuestaAnamnesis> _tblRespuestaAnamnesis;

		public tblAnamnesis()
		{
			// The set is created once here and never replaced, because the property setter only
			// calls Assign on it; the two callbacks keep each child's back-reference in step with
			// membership.
			this._tblRespuestaAnamnesis = new EntitySet<tblRespuestaAnamnesis>(new Action<tblRespuestaAnamnesis>(this.attach_tblRespuestaAnamnesis), new Action<tblRespuestaAnamnesis>(this.detach_tblRespuestaAnamnesis));
		}
		
		/// <summary>
		/// The database assigns this IDENTITY value, and AutoSync.OnInsert makes LINQ to SQL read
		/// it back into _intPkAnamnesis after the insert, so a new object holds 0 until changes are
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkAnamnesis", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkAnamnesis
		{
			get
			{
				return this._intPkAnamnesis;
			}
			set
			{
				// An equal value raises no events, so re-assigning the current key does not mark
				// the object as modified.
				if ((this._intPkAnamnesis != value))
				{
					this.SendPropertyChanging();
					this._intPkAnamnesis = value;
					this.SendPropertyChanged("intPkAnamnesis");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor length; the 250-character and NOT NULL limits come
		/// only from this column mapping when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string from another
				// instance raises nothing.
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGeneraAlerta", DbType="Bit NOT NULL")]
		public bool bitGeneraAlerta
		{
			get
			{
				return this._bitGeneraAlerta;
			}
			set
			{
				if ((this._bitGeneraAlerta != value))
				{
					this.SendPropertyChanging();
					this._bitGeneraAlerta = value;
					this.SendPropertyChanged("bitGeneraAlerta");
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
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
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and is not stored.
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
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
				// Lifted Nullable comparison treats null to null as equal, while null to a date or
				// a date to null counts as a change and raises both events.
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		/// <summary>
		/// Joins intPkAnamnesis on this row to intFkAnamnesis on each tblRespuestaAnamnesis row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAnamnesis_tblRespuestaAnamnesis", Storage="_tblRespuestaAnamnesis", ThisKey="intPkAnamnesis", OtherKey="intFkAnamnesis")]
		public EntitySet<tblRespuestaAnamnesis> tblRespuestaAnamnesis
		{
			get
			{
				return this._tblRespuestaAnamnesis;
			}
			set
			{
				// Assign copies the items of value into the existing set instead of swapping the
				// instance, so the getter keeps returning the same object.
				this._tblRespuestaAnamnesis.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Always passes the shared empty-name arguments, whatever property is changing.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new arguments object is built on each call so that it can carry the property
				// name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_tblRespuestaAnamnesis(tblRespuestaAnamnesis entity)
		{
			// Announces a change on this parent before linking, so a tracking DataContext sees
			// this object as about to change.
			this.SendPropertyChanging();
			// Points the added child back at this parent so both sides of the association agree.
			entity.tblAnamnesis = this;
		}
		
		private void detach_tblRespuestaAnamnesis(tblRespuestaAnamnesis entity)
		{
			this.SendPropertyChanging();
			// Clears the child's reference to this parent once it leaves the set.
			entity.tblAnamnesis = null;
		}
	}
}
#pragma warning restore 1591
