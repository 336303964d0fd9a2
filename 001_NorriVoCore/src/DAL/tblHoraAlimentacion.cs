/*
 * Maps one row of dbo.tblHoraAlimentacion for LINQ to SQL together with its
 * tblMovimientoHoraAlimentacion children. The children link by their intFkHoraAlimentacion to this
 * row's intPkHoraAlimentacion. The child set is created in the constructor with attach and detach
 * callbacks that set or clear each child's tblHoraAlimentacion reference, so adding or removing
 * through the set updates both ends. Scalar setters compare first, then run the Changing hook,
 * PropertyChanging, the write, PropertyChanged and the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblHoraAlimentacion")]
	public partial class tblHoraAlimentacion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance reused for every PropertyChanging event; it names no property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkHoraAlimentacion;
		
		private bool _bitActivo;
		
		private System.DateTime _datFechaCreacion;
		
		/// <summary>
		/// A non-nullable DateTime, unlike the nullable modification stamp in tblGruposMusculares,
		/// so every row needs a value here even if it was never modified.
		/// </summary>
		private System.DateTime _datFechaModificacion;
		
		private int _intEmpresa;
		
		private string _strDescripcion;
		
		private string _strUsuarioCreacion;
		
		private string _strUsuarioModificacion;
		
		/// <summary>
		/// Holds the child rows; the set object is never replaced, only refilled through Assign.
		/// </summary>
		private EntitySet<tblMovimientoHoraAlimentacion> _tblMovimientoHoraAlimentacion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkHoraAlimentacionChanging(int value);
    partial void OnintPkHoraAlimentacionChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OndatFechaModificacionChanging(System.DateTime value);
    partial void OndatFechaModificacionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    #endregion
		
		public tblHoraAlimentacion()
		{
			// Created before OnCreated, so a hook implementation finds the set ready; the two
			// callbacks run on every add and remove.
			this._tblMovimientoHoraAlimentacion = new EntitySet<tblMovimientoHoraAlimentacion>(new Action<tblMovimientoHoraAlimentacion>(this.attach_tblMovimientoHoraAlimentacion), new Action<tblMovimientoHoraAlimentacion>(this.detach_tblMovimientoHoraAlimentacion));
			OnCreated();
		}
		
		/// <summary>
		/// Identity key filled on insert and read back afterwards; each child's
		/// intFkHoraAlimentacion matches this value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkHoraAlimentacion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkHoraAlimentacion
		{
			get
			{
				return this._intPkHoraAlimentacion;
			}
			set
			{
				if ((this._intPkHoraAlimentacion != value))
				{
					this.OnintPkHoraAlimentacionChanging(value);
					this.SendPropertyChanging();
					this._intPkHoraAlimentacion = value;
					this.SendPropertyChanged("intPkHoraAlimentacion");
					this.OnintPkHoraAlimentacionChanged();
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
					this.OnbitActivoChanging(value);
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
					this.OnbitActivoChanged();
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
				if ((this._datFechaCreacion != value))
				{
					this.OndatFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
					this.OndatFechaCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL: a new object holds the default DateTime, below the DateTime column's
		/// range, so it must be set before the first insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				// Equal ticks count as no change even when Kind differs, so no events fire.
				if ((this._datFechaModificacion != value))
				{
					this.OndatFechaModificacionChanging(value);
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
					this.OndatFechaModificacionChanged();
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
				// intEmpresa is stored as given; nothing here checks it against other rows.
				if ((this._intEmpresa != value))
				{
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(MAX)")]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// Null and empty are distinct under string !=, so switching between them raises
				// both events.
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(MAX)")]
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
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(MAX)")]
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
					this.OnstrUsuarioModificacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
					this.OnstrUsuarioModificacionChanged();
				}
			}
		}
		
		/// <summary>
		/// intPkHoraAlimentacion on this row matches intFkHoraAlimentacion on each child; the
		/// children hold the foreign-key side of the link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblHoraAlimentacion_tblMovimientoHoraAlimentacion", Storage="_tblMovimientoHoraAlimentacion", ThisKey="intPkHoraAlimentacion", OtherKey="intFkHoraAlimentacion")]
		public EntitySet<tblMovimientoHoraAlimentacion> tblMovimientoHoraAlimentacion
		{
			get
			{
				return this._tblMovimientoHoraAlimentacion;
			}
			set
			{
				// Assign replaces the contents of the existing set, so entities removed and added
				// pass through the detach and attach callbacks; a null value leaves the set empty.
				this._tblMovimientoHoraAlimentacion.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual and shared by the setters and the collection callbacks; does nothing without a
		/// handler.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_tblMovimientoHoraAlimentacion(tblMovimientoHoraAlimentacion entity)
		{
			// Runs when a child joins the set; raising PropertyChanging first lets a tracker
			// record this parent before the child's reference moves.
			this.SendPropertyChanging();
			entity.tblHoraAlimentacion = this;
		}
		
		private void detach_tblMovimientoHoraAlimentacion(tblMovimientoHoraAlimentacion entity)
		{
			this.SendPropertyChanging();
			// Runs when a child leaves the set and clears the child's reference, so the child no
			// longer points at this parent.
			entity.tblHoraAlimentacion = null;
		}
	}
}
