/*
 * Maps one row of dbo.tblGruposMusculares for LINQ to SQL together with two child collections,
 * both pointing at intPkGrupoMuscular. The tblConsultaXGrupoMuscularXRetracciones rows link by
 * intFKGrupoMuscular and the ConsultationFlexibility rows link by MuscleGroupID. The constructor
 * builds each EntitySet with attach and detach callbacks. Adding an entity to a set points that
 * entity's tblGruposMusculares at this object, and removing it clears that reference. Scalar
 * setters share one guarded sequence of hooks and events, and the creation and modification stamps
 * are ordinary columns that this class never fills itself.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblGruposMusculares")]
	public partial class tblGruposMusculares : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared, reused args for every PropertyChanging event; they carry no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkGrupoMuscular;
		
		private bool _bitActivo;
		
		private System.DateTime _datFechaCreacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private int _intEmpresa;
		
		private int _intTipoMedicion;
		
		private string _strDescripcion;
		
		private string _strUsuarioCreacion;
		
		private string _strUsuarioModificacion;
		
		/// <summary>
		/// Children whose intFKGrupoMuscular matches this row's key; each child's
		/// tblGruposMusculares reference is set and cleared by the callbacks below.
		/// </summary>
		private EntitySet<tblConsultaXGrupoMuscularXRetracciones> _tblConsultaXGrupoMuscularXRetracciones;
		
		private EntitySet<ConsultationFlexibility> _ConsultationFlexibility;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkGrupoMuscularChanging(int value);
    partial void OnintPkGrupoMuscularChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnintTipoMedicionChanging(int value);
    partial void OnintTipoMedicionChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    #endregion
		
		public tblGruposMusculares()
		{
			// Both sets exist before OnCreated runs, so a hook implementation can already use
			// them; the callbacks keep both ends of each link in step.
			this._tblConsultaXGrupoMuscularXRetracciones = new EntitySet<tblConsultaXGrupoMuscularXRetracciones>(new Action<tblConsultaXGrupoMuscularXRetracciones>(this.attach_tblConsultaXGrupoMuscularXRetracciones), new Action<tblConsultaXGrupoMuscularXRetracciones>(this.detach_tblConsultaXGrupoMuscularXRetracciones));
			this._ConsultationFlexibility = new EntitySet<ConsultationFlexibility>(new Action<ConsultationFlexibility>(this.attach_ConsultationFlexibility), new Action<ConsultationFlexibility>(this.detach_ConsultationFlexibility));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkGrupoMuscular", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkGrupoMuscular
		{
			get
			{
				return this._intPkGrupoMuscular;
			}
			set
			{
				if ((this._intPkGrupoMuscular != value))
				{
					this.OnintPkGrupoMuscularChanging(value);
					this.SendPropertyChanging();
					this._intPkGrupoMuscular = value;
					this.SendPropertyChanged("intPkGrupoMuscular");
					this.OnintPkGrupoMuscularChanged();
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
		
		/// <summary>
		/// NOT NULL DateTime: a new object holds the default DateTime, which lies below the range
		/// of the DateTime column type, so it needs a value before insert.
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
					this.OndatFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
					this.OndatFechaCreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, so unlike datFechaCreacion it can stay unset and be inserted as NULL.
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
				// Lifted comparison on Nullable<DateTime>: null to null is no change, while null
				// to a date or a date to null both count as a change.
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
		
		/// <summary>
		/// Stored as a plain int; no set of allowed values is enforced in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTipoMedicion", DbType="Int NOT NULL")]
		public int intTipoMedicion
		{
			get
			{
				return this._intTipoMedicion;
			}
			set
			{
				if ((this._intTipoMedicion != value))
				{
					this.OnintTipoMedicionChanging(value);
					this.SendPropertyChanging();
					this._intTipoMedicion = value;
					this.SendPropertyChanged("intTipoMedicion");
					this.OnintTipoMedicionChanged();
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
		/// One-to-many from this row: intPkGrupoMuscular matches intFKGrupoMuscular on each child,
		/// and the child holds the foreign key, so this side is not marked IsForeignKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblGruposMusculares_tblConsultaXGrupoMuscularXRetracciones", Storage="_tblConsultaXGrupoMuscularXRetracciones", ThisKey="intPkGrupoMuscular", OtherKey="intFKGrupoMuscular")]
		public EntitySet<tblConsultaXGrupoMuscularXRetracciones> tblConsultaXGrupoMuscularXRetracciones
		{
			get
			{
				return this._tblConsultaXGrupoMuscularXRetracciones;
			}
			set
			{
				// Assign replaces the set's contents with value rather than swapping the set
				// object, so entities added or removed still pass through the attach and detach
				// callbacks.
				this._tblConsultaXGrupoMuscularXRetracciones.Assign(value);
			}
		}
		
		/// <summary>
		/// Same pattern as the set above, with MuscleGroupID as the child's key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblGruposMusculares_ConsultationFlexibility", Storage="_ConsultationFlexibility", ThisKey="intPkGrupoMuscular", OtherKey="MuscleGroupID")]
		public EntitySet<ConsultationFlexibility> ConsultationFlexibility
		{
			get
			{
				return this._ConsultationFlexibility;
			}
			set
			{
				this._ConsultationFlexibility.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Also raised by the attach and detach callbacks, so a collection change reports this
		/// parent as changing.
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
		
		private void attach_tblConsultaXGrupoMuscularXRetracciones(tblConsultaXGrupoMuscularXRetracciones entity)
		{
			// Runs when a child joins the set; PropertyChanging on the parent goes out before the
			// child's reference is set, so a listening tracker records the parent before the link
			// moves.
			this.SendPropertyChanging();
			entity.tblGruposMusculares = this;
		}
		
		private void detach_tblConsultaXGrupoMuscularXRetracciones(tblConsultaXGrupoMuscularXRetracciones entity)
		{
			this.SendPropertyChanging();
			// Runs when a child leaves the set and clears the child's reference to this parent.
			entity.tblGruposMusculares = null;
		}
		
		private void attach_ConsultationFlexibility(ConsultationFlexibility entity)
		{
			this.SendPropertyChanging();
			// Same steps for ConsultationFlexibility children.
			entity.tblGruposMusculares = this;
		}
		
		private void detach_ConsultationFlexibility(ConsultationFlexibility entity)
		{
			this.SendPropertyChanging();
			entity.tblGruposMusculares = null;
		}
	}
}
