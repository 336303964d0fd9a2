namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEjerciciosRecomendados")]
	public partial class tblEjerciciosRecomendados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkEjerciciosRecomendados;
		
		private int _intFkConsulta;
		
		private int _intFkEjercicio;
		
		private string _strNota;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntityRef<tblEjercicios> _tblEjercicios;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkEjerciciosRecomendadosChanging(int value);
    partial void OnintPkEjerciciosRecomendadosChanged();
    partial void OnintFkConsultaChanging(int value);
    partial void OnintFkConsultaChanged();
    partial void OnintFkEjercicioChanging(int value);
    partial void OnintFkEjercicioChanged();
    partial void OnstrNotaChanging(string value);
    partial void OnstrNotaChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    #endregion

		public tblEjerciciosRecomendados()
		{
			this._tblEjercicios = default(EntityRef<tblEjercicios>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEjerciciosRecomendados", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkEjerciciosRecomendados
		{
			get
			{
				return this._intPkEjerciciosRecomendados;
			}
			set
			{
				if ((this._intPkEjerciciosRecomendados != value))
				{
					this.OnintPkEjerciciosRecomendadosChanging(value);
					this.SendPropertyChanging();
					this._intPkEjerciciosRecomendados = value;
					this.SendPropertyChanged("intPkEjerciciosRecomendados");
					this.OnintPkEjerciciosRecomendadosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL")]
		public int intFkConsulta
		{
			get
			{
				return this._intFkConsulta;
			}
			set
			{
				if ((this._intFkConsulta != value))
				{
					this.OnintFkConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
					this.OnintFkConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkEjercicio", DbType="Int NOT NULL")]
		public int intFkEjercicio
		{
			get
			{
				return this._intFkEjercicio;
			}
			set
			{
				if ((this._intFkEjercicio != value))
				{
					if (this._tblEjercicios.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intFkEjercicio = value;
					this.SendPropertyChanged("intFkEjercicio");
					this.OnintFkEjercicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNota", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strNota
		{
			get
			{
				return this._strNota;
			}
			set
			{
				if ((this._strNota != value))
				{
					this.OnstrNotaChanging(value);
					this.SendPropertyChanging();
					this._strNota = value;
					this.SendPropertyChanged("strNota");
					this.OnstrNotaChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblEjerciciosRecomendados", Storage="_tblEjercicios", ThisKey="intFkEjercicio", OtherKey="intPkEjercicio", IsForeignKey=true)]
		public tblEjercicios tblEjercicios
		{
			get
			{
				return this._tblEjercicios.Entity;
			}
			set
			{
				tblEjercicios previousValue = this._tblEjercicios.Entity;
				if (((previousValue != value) 
							|| (this._tblEjercicios.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblEjercicios.Entity = null;
						previousValue.tblEjerciciosRecomendados.Remove(this);
					}
					this._tblEjercicios.Entity = value;
					if ((value != null))
					{
						value.tblEjerciciosRecomendados.Add(this);
						this._intFkEjercicio = value.intPkEjercicio;
					}
					else
					{
						this._intFkEjercicio = default(int);
					}
					this.SendPropertyChanged("tblEjercicios");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEncuestaInicial")]
	public partial class tblEncuestaInicial : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkEncuestaInicial;
		
		private string _strIdCliente;
		
		private int _intIdSucursal;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblEncuestaObjetivo> _tblEncuestaObjetivo;
		
		private EntitySet<tblRespuestaAnamnesis> _tblRespuestaAnamnesis;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkEncuestaInicialChanging(int value);
    partial void OnintPkEncuestaInicialChanged();
    partial void OnstrIdClienteChanging(string value);
    partial void OnstrIdClienteChanged();
    partial void OnintIdSucursalChanging(int value);
    partial void OnintIdSucursalChanged();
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

		public tblEncuestaInicial()
		{
            this._tblEncuestaObjetivo = new EntitySet<tblEncuestaObjetivo>(new Action<tblEncuestaObjetivo>(this.attach_tblEncuestaObjetivo), new Action<tblEncuestaObjetivo>(this.detach_tblEncuestaObjetivo));
			this._tblRespuestaAnamnesis = new EntitySet<tblRespuestaAnamnesis>(new Action<tblRespuestaAnamnesis>(this.attach_tblRespuestaAnamnesis), new Action<tblRespuestaAnamnesis>(this.detach_tblRespuestaAnamnesis));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEncuestaInicial", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkEncuestaInicial
		{
			get
			{
				return this._intPkEncuestaInicial;
			}
			set
			{
				if ((this._intPkEncuestaInicial != value))
				{
					this.OnintPkEncuestaInicialChanging(value);
					this.SendPropertyChanging();
					this._intPkEncuestaInicial = value;
					this.SendPropertyChanged("intPkEncuestaInicial");
					this.OnintPkEncuestaInicialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdCliente", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string strIdCliente
		{
			get
			{
				return this._strIdCliente;
			}
			set
			{
				if ((this._strIdCliente != value))
				{
					this.OnstrIdClienteChanging(value);
					this.SendPropertyChanging();
					this._strIdCliente = value;
					this.SendPropertyChanged("strIdCliente");
					this.OnstrIdClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdSucursal", DbType="Int NOT NULL")]
		public int intIdSucursal
		{
			get
			{
				return this._intIdSucursal;
			}
			set
			{
				if ((this._intIdSucursal != value))
				{
					this.OnintIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._intIdSucursal = value;
					this.SendPropertyChanged("intIdSucursal");
					this.OnintIdSucursalChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEncuestaInicial_tblEncuestaObjetivo", Storage="_tblEncuestaObjetivo", ThisKey="intPkEncuestaInicial", OtherKey="intFkEncuesta")]
		public EntitySet<tblEncuestaObjetivo> tblEncuestaObjetivo
		{
			get
			{
				return this._tblEncuestaObjetivo;
			}
			set
			{
				this._tblEncuestaObjetivo.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEncuestaInicial_tblRespuestaAnamnesis", Storage="_tblRespuestaAnamnesis", ThisKey="intPkEncuestaInicial", OtherKey="intFkEncuestaInicial")]
		public EntitySet<tblRespuestaAnamnesis> tblRespuestaAnamnesis
		{
			get
			{
				return this._tblRespuestaAnamnesis;
			}
			set
			{
				this._tblRespuestaAnamnesis.Assign(value);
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
		
		private void attach_tblEncuestaObjetivo(tblEncuestaObjetivo entity)
		{
			this.SendPropertyChanging();
			entity.tblEncuestaInicial = this;
		}
		
		private void detach_tblEncuestaObjetivo(tblEncuestaObjetivo entity)
		{
			this.SendPropertyChanging();
			entity.tblEncuestaInicial = null;
		}
		
		private void attach_tblRespuestaAnamnesis(tblRespuestaAnamnesis entity)
		{
			this.SendPropertyChanging();
			entity.tblEncuestaInicial = this;
		}
		
		private void detach_tblRespuestaAnamnesis(tblRespuestaAnamnesis entity)
		{
			this.SendPropertyChanging();
			entity.tblEncuestaInicial = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEncuestaObjetivo")]
	public partial class tblEncuestaObjetivo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkEncuestaObjetivo;
		
		private int _intFkEncuesta;
		
		private int _intFkObjetivo;
		
		private EntityRef<tblEncuestaInicial> _tblEncuestaInicial;
		
		private EntityRef<tblObjetivos> _tblObjetivos;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkEncuestaObjetivoChanging(int value);
    partial void OnintPkEncuestaObjetivoChanged();
    partial void OnintFkEncuestaChanging(int value);
    partial void OnintFkEncuestaChanged();
    partial void OnintFkObjetivoChanging(int value);
    partial void OnintFkObjetivoChanged();
    #endregion

		public tblEncuestaObjetivo()
		{
			this._tblEncuestaInicial = default(EntityRef<tblEncuestaInicial>);
			this._tblObjetivos = default(EntityRef<tblObjetivos>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEncuestaObjetivo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkEncuestaObjetivo
		{
			get
			{
				return this._intPkEncuestaObjetivo;
			}
			set
			{
				if ((this._intPkEncuestaObjetivo != value))
				{
					this.OnintPkEncuestaObjetivoChanging(value);
					this.SendPropertyChanging();
					this._intPkEncuestaObjetivo = value;
					this.SendPropertyChanged("intPkEncuestaObjetivo");
					this.OnintPkEncuestaObjetivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkEncuesta", DbType="Int NOT NULL")]
		public int intFkEncuesta
		{
			get
			{
				return this._intFkEncuesta;
			}
			set
			{
				if ((this._intFkEncuesta != value))
				{
					if (this._tblEncuestaInicial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkEncuestaChanging(value);
					this.SendPropertyChanging();
					this._intFkEncuesta = value;
					this.SendPropertyChanged("intFkEncuesta");
					this.OnintFkEncuestaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkObjetivo", DbType="Int NOT NULL")]
		public int intFkObjetivo
		{
			get
			{
				return this._intFkObjetivo;
			}
			set
			{
				if ((this._intFkObjetivo != value))
				{
					if (this._tblObjetivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkObjetivoChanging(value);
					this.SendPropertyChanging();
					this._intFkObjetivo = value;
					this.SendPropertyChanged("intFkObjetivo");
					this.OnintFkObjetivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEncuestaInicial_tblEncuestaObjetivo", Storage="_tblEncuestaInicial", ThisKey="intFkEncuesta", OtherKey="intPkEncuestaInicial", IsForeignKey=true)]
		public tblEncuestaInicial tblEncuestaInicial
		{
			get
			{
				return this._tblEncuestaInicial.Entity;
			}
			set
			{
				tblEncuestaInicial previousValue = this._tblEncuestaInicial.Entity;
				if (((previousValue != value) 
							|| (this._tblEncuestaInicial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblEncuestaInicial.Entity = null;
						previousValue.tblEncuestaObjetivo.Remove(this);
					}
					this._tblEncuestaInicial.Entity = value;
					if ((value != null))
					{
						value.tblEncuestaObjetivo.Add(this);
						this._intFkEncuesta = value.intPkEncuestaInicial;
					}
					else
					{
						this._intFkEncuesta = default(int);
					}
					this.SendPropertyChanged("tblEncuestaInicial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblEncuestaObjetivo", Storage="_tblObjetivos", ThisKey="intFkObjetivo", OtherKey="intPkObjetivo", IsForeignKey=true)]
		public tblObjetivos tblObjetivos
		{
			get
			{
				return this._tblObjetivos.Entity;
			}
			set
			{
				tblObjetivos previousValue = this._tblObjetivos.Entity;
				if (((previousValue != value) 
							|| (this._tblObjetivos.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblObjetivos.Entity = null;
						previousValue.tblEncuestaObjetivo.Remove(this);
					}
					this._tblObjetivos.Entity = value;
					if ((value != null))
					{
						value.tblEncuestaObjetivo.Add(this);
						this._intFkObjetivo = value.intPkObjetivo;
					}
					else
					{
						this._intFkObjetivo = default(int);
					}
					this.SendPropertyChanged("tblObjetivos");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblErroresFacturacion")]
	public partial class tblErroresFacturacion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intpkIdError;
		
		private System.Nullable<System.DateTime> _dtmFechaError;
		
		private string _strIdentificacionClienteError;
		
		private string _strTransaccionGeneroError;
		
		private string _strMensajeError;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintpkIdErrorChanging(int value);
    partial void OnintpkIdErrorChanged();
    partial void OndtmFechaErrorChanging(System.Nullable<System.DateTime> value);
    partial void OndtmFechaErrorChanged();
    partial void OnstrIdentificacionClienteErrorChanging(string value);
    partial void OnstrIdentificacionClienteErrorChanged();
    partial void OnstrTransaccionGeneroErrorChanging(string value);
    partial void OnstrTransaccionGeneroErrorChanged();
    partial void OnstrMensajeErrorChanging(string value);
    partial void OnstrMensajeErrorChanged();
    #endregion

		public tblErroresFacturacion()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdError", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdError
		{
			get
			{
				return this._intpkIdError;
			}
			set
			{
				if ((this._intpkIdError != value))
				{
					this.OnintpkIdErrorChanging(value);
					this.SendPropertyChanging();
					this._intpkIdError = value;
					this.SendPropertyChanged("intpkIdError");
					this.OnintpkIdErrorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaError", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaError
		{
			get
			{
				return this._dtmFechaError;
			}
			set
			{
				if ((this._dtmFechaError != value))
				{
					this.OndtmFechaErrorChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaError = value;
					this.SendPropertyChanged("dtmFechaError");
					this.OndtmFechaErrorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionClienteError", DbType="VarChar(15)")]
		public string strIdentificacionClienteError
		{
			get
			{
				return this._strIdentificacionClienteError;
			}
			set
			{
				if ((this._strIdentificacionClienteError != value))
				{
					this.OnstrIdentificacionClienteErrorChanging(value);
					this.SendPropertyChanging();
					this._strIdentificacionClienteError = value;
					this.SendPropertyChanged("strIdentificacionClienteError");
					this.OnstrIdentificacionClienteErrorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTransaccionGeneroError", DbType="VarChar(35)")]
		public string strTransaccionGeneroError
		{
			get
			{
				return this._strTransaccionGeneroError;
			}
			set
			{
				if ((this._strTransaccionGeneroError != value))
				{
					this.OnstrTransaccionGeneroErrorChanging(value);
					this.SendPropertyChanging();
					this._strTransaccionGeneroError = value;
					this.SendPropertyChanged("strTransaccionGeneroError");
					this.OnstrTransaccionGeneroErrorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strMensajeError", DbType="VarChar(500)")]
		public string strMensajeError
		{
			get
			{
				return this._strMensajeError;
			}
			set
			{
				if ((this._strMensajeError != value))
				{
					this.OnstrMensajeErrorChanging(value);
					this.SendPropertyChanging();
					this._strMensajeError = value;
					this.SendPropertyChanged("strMensajeError");
					this.OnstrMensajeErrorChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEspecialidadEmpleado")]
	public partial class tblEspecialidadEmpleado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkEspecialidadEmpleado;
		
		private int _intFkEspecialidad;
		
		private string _strIdentificacionEmpleado;
		
		private string _strNumeroRegistro;
		
		private bool _bitAtenderAltoRiesgo;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private string _strColorCitas;
		
		private System.Data.Linq.Binary _FirmaDigital;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintPkEspecialidadEmpleadoChanging(int value);
    partial void OnintPkEspecialidadEmpleadoChanged();
    partial void OnintFkEspecialidadChanging(int value);
    partial void OnintFkEspecialidadChanged();
    partial void OnstrIdentificacionEmpleadoChanging(string value);
    partial void OnstrIdentificacionEmpleadoChanged();
    partial void OnstrNumeroRegistroChanging(string value);
    partial void OnstrNumeroRegistroChanged();
    partial void OnbitAtenderAltoRiesgoChanging(bool value);
    partial void OnbitAtenderAltoRiesgoChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    partial void OnstrColorCitasChanging(string value);
    partial void OnstrColorCitasChanged();
    partial void OnFirmaDigitalChanging(System.Data.Linq.Binary value);
    partial void OnFirmaDigitalChanged();
    #endregion

		public tblEspecialidadEmpleado()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEspecialidadEmpleado", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkEspecialidadEmpleado
		{
			get
			{
				return this._intPkEspecialidadEmpleado;
			}
			set
			{
				if ((this._intPkEspecialidadEmpleado != value))
				{
					this.OnintPkEspecialidadEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._intPkEspecialidadEmpleado = value;
					this.SendPropertyChanged("intPkEspecialidadEmpleado");
					this.OnintPkEspecialidadEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkEspecialidad", DbType="Int NOT NULL")]
		public int intFkEspecialidad
		{
			get
			{
				return this._intFkEspecialidad;
			}
			set
			{
				if ((this._intFkEspecialidad != value))
				{
					this.OnintFkEspecialidadChanging(value);
					this.SendPropertyChanging();
					this._intFkEspecialidad = value;
					this.SendPropertyChanged("intFkEspecialidad");
					this.OnintFkEspecialidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionEmpleado", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string strIdentificacionEmpleado
		{
			get
			{
				return this._strIdentificacionEmpleado;
			}
			set
			{
				if ((this._strIdentificacionEmpleado != value))
				{
					this.OnstrIdentificacionEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._strIdentificacionEmpleado = value;
					this.SendPropertyChanged("strIdentificacionEmpleado");
					this.OnstrIdentificacionEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNumeroRegistro", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string strNumeroRegistro
		{
			get
			{
				return this._strNumeroRegistro;
			}
			set
			{
				if ((this._strNumeroRegistro != value))
				{
					this.OnstrNumeroRegistroChanging(value);
					this.SendPropertyChanging();
					this._strNumeroRegistro = value;
					this.SendPropertyChanged("strNumeroRegistro");
					this.OnstrNumeroRegistroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAtenderAltoRiesgo", DbType="Bit NOT NULL")]
		public bool bitAtenderAltoRiesgo
		{
			get
			{
				return this._bitAtenderAltoRiesgo;
			}
			set
			{
				if ((this._bitAtenderAltoRiesgo != value))
				{
					this.OnbitAtenderAltoRiesgoChanging(value);
					this.SendPropertyChanging();
					this._bitAtenderAltoRiesgo = value;
					this.SendPropertyChanged("bitAtenderAltoRiesgo");
					this.OnbitAtenderAltoRiesgoChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strColorCitas", DbType="VarChar(10)")]
		public string strColorCitas
		{
			get
			{
				return this._strColorCitas;
			}
			set
			{
				if ((this._strColorCitas != value))
				{
					this.OnstrColorCitasChanging(value);
					this.SendPropertyChanging();
					this._strColorCitas = value;
					this.SendPropertyChanged("strColorCitas");
					this.OnstrColorCitasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirmaDigital", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary FirmaDigital
		{
			get
			{
				return this._FirmaDigital;
			}
			set
			{
				if ((this._FirmaDigital != value))
				{
					this.OnFirmaDigitalChanging(value);
					this.SendPropertyChanging();
					this._FirmaDigital = value;
					this.SendPropertyChanged("FirmaDigital");
					this.OnFirmaDigitalChanged();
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
