#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAntecedentesOcupacionales")]
	public partial class tblAntecedentesOcupacionales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkAntecedenteOcupacional;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntitySet<ConsultationOccupationalHistory> _ConsultationOccupationalHistory;
		
		private EntitySet<tblMovimientoAntecedentesOcupacionales> _tblMovimientoAntecedentesOcupacionales;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkAntecedenteOcupacionalChanging(int value);
    partial void OnintPkAntecedenteOcupacionalChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    #endregion
		
		public tblAntecedentesOcupacionales()
		{
			this._ConsultationOccupationalHistory = new EntitySet<ConsultationOccupationalHistory>(new Action<ConsultationOccupationalHistory>(this.attach_ConsultationOccupationalHistory), new Action<ConsultationOccupationalHistory>(this.detach_ConsultationOccupationalHistory));
			this._tblMovimientoAntecedentesOcupacionales = new EntitySet<tblMovimientoAntecedentesOcupacionales>(new Action<tblMovimientoAntecedentesOcupacionales>(this.attach_tblMovimientoAntecedentesOcupacionales), new Action<tblMovimientoAntecedentesOcupacionales>(this.detach_tblMovimientoAntecedentesOcupacionales));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkAntecedenteOcupacional", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkAntecedenteOcupacional
		{
			get
			{
				return this._intPkAntecedenteOcupacional;
			}
			set
			{
				if ((this._intPkAntecedenteOcupacional != value))
				{
					this.OnintPkAntecedenteOcupacionalChanging(value);
					this.SendPropertyChanging();
					this._intPkAntecedenteOcupacional = value;
					this.SendPropertyChanged("intPkAntecedenteOcupacional");
					this.OnintPkAntecedenteOcupacionalChanged();
				}
			}
		}
		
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
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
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
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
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
					this.OnstrUsuarioModificacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
					this.OnstrUsuarioModificacionChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesOcupacionales_ConsultationOccupationalHistory", Storage="_ConsultationOccupationalHistory", ThisKey="intPkAntecedenteOcupacional", OtherKey="OccupationalHistoryID")]
		public EntitySet<ConsultationOccupationalHistory> ConsultationOccupationalHistory
		{
			get
			{
				return this._ConsultationOccupationalHistory;
			}
			set
			{
				this._ConsultationOccupationalHistory.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesOcupacionales_tblMovimientoAntecedentesOcupacionales", Storage="_tblMovimientoAntecedentesOcupacionales", ThisKey="intPkAntecedenteOcupacional", OtherKey="intFkAntecedenteOcupacional")]
		public EntitySet<tblMovimientoAntecedentesOcupacionales> tblMovimientoAntecedentesOcupacionales
		{
			get
			{
				return this._tblMovimientoAntecedentesOcupacionales;
			}
			set
			{
				this._tblMovimientoAntecedentesOcupacionales.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_ConsultationOccupationalHistory(ConsultationOccupationalHistory entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesOcupacionales = this;
		}
		
		private void detach_ConsultationOccupationalHistory(ConsultationOccupationalHistory entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesOcupacionales = null;
		}
		
		private void attach_tblMovimientoAntecedentesOcupacionales(tblMovimientoAntecedentesOcupacionales entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesOcupacionales = this;
		}
		
		private void detach_tblMovimientoAntecedentesOcupacionales(tblMovimientoAntecedentesOcupacionales entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesOcupacionales = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAntecedentesPersonales")]
	public partial class tblAntecedentesPersonales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkAntecedentePersonal;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntitySet<ConsultationPersonalHistory> _ConsultationPersonalHistory;
		
		private EntitySet<tblMovimientoAntecedentesPersonales> _tblMovimientoAntecedentesPersonales;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkAntecedentePersonalChanging(int value);
    partial void OnintPkAntecedentePersonalChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    #endregion
		
		public tblAntecedentesPersonales()
		{
			this._ConsultationPersonalHistory = new EntitySet<ConsultationPersonalHistory>(new Action<ConsultationPersonalHistory>(this.attach_ConsultationPersonalHistory), new Action<ConsultationPersonalHistory>(this.detach_ConsultationPersonalHistory));
			this._tblMovimientoAntecedentesPersonales = new EntitySet<tblMovimientoAntecedentesPersonales>(new Action<tblMovimientoAntecedentesPersonales>(this.attach_tblMovimientoAntecedentesPersonales), new Action<tblMovimientoAntecedentesPersonales>(this.detach_tblMovimientoAntecedentesPersonales));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkAntecedentePersonal", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkAntecedentePersonal
		{
			get
			{
				return this._intPkAntecedentePersonal;
			}
			set
			{
				if ((this._intPkAntecedentePersonal != value))
				{
					this.OnintPkAntecedentePersonalChanging(value);
					this.SendPropertyChanging();
					this._intPkAntecedentePersonal = value;
					this.SendPropertyChanged("intPkAntecedentePersonal");
					this.OnintPkAntecedentePersonalChanged();
				}
			}
		}
		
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
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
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
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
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
					this.OnstrUsuarioModificacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
					this.OnstrUsuarioModificacionChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesPersonales_ConsultationPersonalHistory", Storage="_ConsultationPersonalHistory", ThisKey="intPkAntecedentePersonal", OtherKey="PersonalHistoryID")]
		public EntitySet<ConsultationPersonalHistory> ConsultationPersonalHistory
		{
			get
			{
				return this._ConsultationPersonalHistory;
			}
			set
			{
				this._ConsultationPersonalHistory.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesPersonales_tblMovimientoAntecedentesPersonales", Storage="_tblMovimientoAntecedentesPersonales", ThisKey="intPkAntecedentePersonal", OtherKey="intFkAntecedentePersonal")]
		public EntitySet<tblMovimientoAntecedentesPersonales> tblMovimientoAntecedentesPersonales
		{
			get
			{
				return this._tblMovimientoAntecedentesPersonales;
			}
			set
			{
				this._tblMovimientoAntecedentesPersonales.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_ConsultationPersonalHistory(ConsultationPersonalHistory entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesPersonales = this;
		}
		
		private void detach_ConsultationPersonalHistory(ConsultationPersonalHistory entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesPersonales = null;
		}
		
		private void attach_tblMovimientoAntecedentesPersonales(tblMovimientoAntecedentesPersonales entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesPersonales = this;
		}
		
		private void detach_tblMovimientoAntecedentesPersonales(tblMovimientoAntecedentesPersonales entity)
		{
			this.SendPropertyChanging();
			entity.tblAntecedentesPersonales = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblArticulaciones")]
	public partial class tblArticulaciones : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKArticulacion;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntitySet<tblConsultaXArticulaciones> _tblConsultaXArticulaciones;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPKArticulacionChanging(int value);
    partial void OnintPKArticulacionChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    #endregion
		
		public tblArticulaciones()
		{
			this._tblConsultaXArticulaciones = new EntitySet<tblConsultaXArticulaciones>(new Action<tblConsultaXArticulaciones>(this.attach_tblConsultaXArticulaciones), new Action<tblConsultaXArticulaciones>(this.detach_tblConsultaXArticulaciones));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKArticulacion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKArticulacion
		{
			get
			{
				return this._intPKArticulacion;
			}
			set
			{
				if ((this._intPKArticulacion != value))
				{
					this.OnintPKArticulacionChanging(value);
					this.SendPropertyChanging();
					this._intPKArticulacion = value;
					this.SendPropertyChanged("intPKArticulacion");
					this.OnintPKArticulacionChanged();
				}
			}
		}
		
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
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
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
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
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
					this.OnstrUsuarioModificacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
					this.OnstrUsuarioModificacionChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblArticulaciones_tblConsultaXArticulaciones", Storage="_tblConsultaXArticulaciones", ThisKey="intPKArticulacion", OtherKey="intFKArticulacion")]
		public EntitySet<tblConsultaXArticulaciones> tblConsultaXArticulaciones
		{
			get
			{
				return this._tblConsultaXArticulaciones;
			}
			set
			{
				this._tblConsultaXArticulaciones.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_tblConsultaXArticulaciones(tblConsultaXArticulaciones entity)
		{
			this.SendPropertyChanging();
			entity.tblArticulaciones = this;
		}
		
		private void detach_tblConsultaXArticulaciones(tblConsultaXArticulaciones entity)
		{
			this.SendPropertyChanging();
			entity.tblArticulaciones = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblClientesActivos")]
	public partial class tblClientesActivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intCdGimnasio;
		
		private int _intSucursal;
		
		private int _intAno;

		private bool _bitPresupuesto;
		
		private int _intEnero;
		
		private int _intFebrero;
		
		private int _intMarzo;
		
		private int _intAbril;
		
		private int _intMayo;
		
		private int _intJunio;
		
		private int _intJulio;
		
		private int _intAgosto;
		
		private int _intSeptiembre;
		
		private int _intOctubre;
		
		private int _intNoviembre;
		
		private int _intDiciembre;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintCdGimnasioChanging(int value);
    partial void OnintCdGimnasioChanged();
    partial void OnintSucursalChanging(int value);
    partial void OnintSucursalChanged();
    partial void OnintAnoChanging(int value);
    partial void OnintAnoChanged();
    partial void OnbitPresupuestoChanging(bool value);
    partial void OnbitPresupuestoChanged();
    partial void OnintEneroChanging(int value);
    partial void OnintEneroChanged();
    partial void OnintFebreroChanging(int value);
    partial void OnintFebreroChanged();
    partial void OnintMarzoChanging(int value);
    partial void OnintMarzoChanged();
    partial void OnintAbrilChanging(int value);
    partial void OnintAbrilChanged();
    partial void OnintMayoChanging(int value);
    partial void OnintMayoChanged();
    partial void OnintJunioChanging(int value);
    partial void OnintJunioChanged();
    partial void OnintJulioChanging(int value);
    partial void OnintJulioChanged();
    partial void OnintAgostoChanging(int value);
    partial void OnintAgostoChanged();
    partial void OnintSeptiembreChanging(int value);
    partial void OnintSeptiembreChanged();
    partial void OnintOctubreChanging(int value);
    partial void OnintOctubreChanged();
    partial void OnintNoviembreChanging(int value);
    partial void OnintNoviembreChanged();
    partial void OnintDiciembreChanging(int value);
    partial void OnintDiciembreChanged();
    #endregion
		public tblClientesActivos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCdGimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intCdGimnasio
		{
			get
			{
				return this._intCdGimnasio;
			}
			set
			{
				if ((this._intCdGimnasio != value))
				{
					this.OnintCdGimnasioChanging(value);
					this.SendPropertyChanging();
					this._intCdGimnasio = value;
					this.SendPropertyChanged("intCdGimnasio");
					this.OnintCdGimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.OnintSucursalChanging(value);
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
					this.OnintSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAno", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intAno
		{
			get
			{
				return this._intAno;
			}
			set
			{
				if ((this._intAno != value))
				{
					this.OnintAnoChanging(value);
					this.SendPropertyChanging();
					this._intAno = value;
					this.SendPropertyChanged("intAno");
					this.OnintAnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPresupuesto", DbType="Bit NOT NULL", IsPrimaryKey=true)]
		public bool bitPresupuesto
		{
			get
			{
				return this._bitPresupuesto;
			}
			set
			{
				if ((this._bitPresupuesto != value))
				{
					this.OnbitPresupuestoChanging(value);
					this.SendPropertyChanging();
					this._bitPresupuesto = value;
					this.SendPropertyChanged("bitPresupuesto");
					this.OnbitPresupuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEnero", DbType="Int NOT NULL")]
		public int intEnero
		{
			get
			{
				return this._intEnero;
			}
			set
			{
				if ((this._intEnero != value))
				{
					this.OnintEneroChanging(value);
					this.SendPropertyChanging();
					this._intEnero = value;
					this.SendPropertyChanged("intEnero");
					this.OnintEneroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFebrero", DbType="Int NOT NULL")]
		public int intFebrero
		{
			get
			{
				return this._intFebrero;
			}
			set
			{
				if ((this._intFebrero != value))
				{
					this.OnintFebreroChanging(value);
					this.SendPropertyChanging();
					this._intFebrero = value;
					this.SendPropertyChanged("intFebrero");
					this.OnintFebreroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMarzo", DbType="Int NOT NULL")]
		public int intMarzo
		{
			get
			{
				return this._intMarzo;
			}
			set
			{
				if ((this._intMarzo != value))
				{
					this.OnintMarzoChanging(value);
					this.SendPropertyChanging();
					this._intMarzo = value;
					this.SendPropertyChanged("intMarzo");
					this.OnintMarzoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAbril", DbType="Int NOT NULL")]
		public int intAbril
		{
			get
			{
				return this._intAbril;
			}
			set
			{
				if ((this._intAbril != value))
				{
					this.OnintAbrilChanging(value);
					this.SendPropertyChanging();
					this._intAbril = value;
					this.SendPropertyChanged("intAbril");
					this.OnintAbrilChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMayo", DbType="Int NOT NULL")]
		public int intMayo
		{
			get
			{
				return this._intMayo;
			}
			set
			{
				if ((this._intMayo != value))
				{
					this.OnintMayoChanging(value);
					this.SendPropertyChanging();
					this._intMayo = value;
					this.SendPropertyChanged("intMayo");
					this.OnintMayoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intJunio", DbType="Int NOT NULL")]
		public int intJunio
		{
			get
			{
				return this._intJunio;
			}
			set
			{
				if ((this._intJunio != value))
				{
					this.OnintJunioChanging(value);
					this.SendPropertyChanging();
					this._intJunio = value;
					this.SendPropertyChanged("intJunio");
					this.OnintJunioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intJulio", DbType="Int NOT NULL")]
		public int intJulio
		{
			get
			{
				return this._intJulio;
			}
			set
			{
				if ((this._intJulio != value))
				{
					this.OnintJulioChanging(value);
					this.SendPropertyChanging();
					this._intJulio = value;
					this.SendPropertyChanged("intJulio");
					this.OnintJulioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAgosto", DbType="Int NOT NULL")]
		public int intAgosto
		{
			get
			{
				return this._intAgosto;
			}
			set
			{
				if ((this._intAgosto != value))
				{
					this.OnintAgostoChanging(value);
					this.SendPropertyChanging();
					this._intAgosto = value;
					this.SendPropertyChanged("intAgosto");
					this.OnintAgostoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSeptiembre", DbType="Int NOT NULL")]
		public int intSeptiembre
		{
			get
			{
				return this._intSeptiembre;
			}
			set
			{
				if ((this._intSeptiembre != value))
				{
					this.OnintSeptiembreChanging(value);
					this.SendPropertyChanging();
					this._intSeptiembre = value;
					this.SendPropertyChanged("intSeptiembre");
					this.OnintSeptiembreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intOctubre", DbType="Int NOT NULL")]
		public int intOctubre
		{
			get
			{
				return this._intOctubre;
			}
			set
			{
				if ((this._intOctubre != value))
				{
					this.OnintOctubreChanging(value);
					this.SendPropertyChanging();
					this._intOctubre = value;
					this.SendPropertyChanged("intOctubre");
					this.OnintOctubreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNoviembre", DbType="Int NOT NULL")]
		public int intNoviembre
		{
			get
			{
				return this._intNoviembre;
			}
			set
			{
				if ((this._intNoviembre != value))
				{
					this.OnintNoviembreChanging(value);
					this.SendPropertyChanging();
					this._intNoviembre = value;
					this.SendPropertyChanged("intNoviembre");
					this.OnintNoviembreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiciembre", DbType="Int NOT NULL")]
		public int intDiciembre
		{
			get
			{
				return this._intDiciembre;
			}
			set
			{
				if ((this._intDiciembre != value))
				{
					this.OnintDiciembreChanging(value);
					this.SendPropertyChanging();
					this._intDiciembre = value;
					this.SendPropertyChanged("intDiciembre");
					this.OnintDiciembreChanged();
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
