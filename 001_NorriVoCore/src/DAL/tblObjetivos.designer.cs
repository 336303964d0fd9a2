#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMovimientoRiesgoEspalda")]
	public class tblMovimientoRiesgoEspalda : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMovimientoRiesgoEspalda;
		
		private int _intFkConsulta;
		
		private int _intFkRiesgoEspalda;
		
		private int _intValor;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntityRef<tblConsulta> _tblConsulta;
		
		private EntityRef<tblRiesgoEspalda> _tblRiesgoEspalda;
		#region Constructors
		public tblMovimientoRiesgoEspalda()
		{
			this._tblConsulta = default(EntityRef<tblConsulta>);
			this._tblRiesgoEspalda = default(EntityRef<tblRiesgoEspalda>);
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMovimientoRiesgoEspalda", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMovimientoRiesgoEspalda
		{
			get
			{
				return this._intPkMovimientoRiesgoEspalda;
			}
			set
			{
				if ((this._intPkMovimientoRiesgoEspalda != value))
				{
					this.SendPropertyChanging();
					this._intPkMovimientoRiesgoEspalda = value;
					this.SendPropertyChanged("intPkMovimientoRiesgoEspalda");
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
					if (this._tblConsulta.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkRiesgoEspalda", DbType="Int NOT NULL")]
		public int intFkRiesgoEspalda
		{
			get
			{
				return this._intFkRiesgoEspalda;
			}
			set
			{
				if ((this._intFkRiesgoEspalda != value))
				{
					if (this._tblRiesgoEspalda.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFkRiesgoEspalda = value;
					this.SendPropertyChanged("intFkRiesgoEspalda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intValor", DbType="Int NOT NULL")]
		public int intValor
		{
			get
			{
				return this._intValor;
			}
			set
			{
				if ((this._intValor != value))
				{
					this.SendPropertyChanging();
					this._intValor = value;
					this.SendPropertyChanged("intValor");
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
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoRiesgoEspalda", Storage="_tblConsulta", ThisKey="intFkConsulta", OtherKey="intPkConsulta", IsForeignKey=true)]
		public tblConsulta tblConsulta
		{
			get
			{
				return this._tblConsulta.Entity;
			}
			set
			{
				tblConsulta previousValue = this._tblConsulta.Entity;
				if (((previousValue != value) 
							|| (this._tblConsulta.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblConsulta.Entity = null;
						previousValue.tblMovimientoRiesgoEspalda.Remove(this);
					}
					this._tblConsulta.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoRiesgoEspalda.Add(this);
						this._intFkConsulta = value.intPkConsulta;
					}
					else
					{
						this._intFkConsulta = default(int);
					}
					this.SendPropertyChanged("tblConsulta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRiesgoEspalda_tblMovimientoRiesgoEspalda", Storage="_tblRiesgoEspalda", ThisKey="intFkRiesgoEspalda", OtherKey="intPkRiesgoEspalda", IsForeignKey=true)]
		public tblRiesgoEspalda tblRiesgoEspalda
		{
			get
			{
				return this._tblRiesgoEspalda.Entity;
			}
			set
			{
				tblRiesgoEspalda previousValue = this._tblRiesgoEspalda.Entity;
				if (((previousValue != value) 
							|| (this._tblRiesgoEspalda.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblRiesgoEspalda.Entity = null;
						previousValue.tblMovimientoRiesgoEspalda.Remove(this);
					}
					this._tblRiesgoEspalda.Entity = value;
					if ((value != null))
					{
						value.tblMovimientoRiesgoEspalda.Add(this);
						this._intFkRiesgoEspalda = value.intPkRiesgoEspalda;
					}
					else
					{
						this._intFkRiesgoEspalda = default(int);
					}
					this.SendPropertyChanged("tblRiesgoEspalda");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblObjetivos")]
	public class tblObjetivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkObjetivo;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<ConsultationObjetive> _ConsultationObjetive;
		
		private EntitySet<tblEncuestaObjetivo> _tblEncuestaObjetivo;
		
		private EntitySet<tblObjetivosPreferencia> _tblObjetivosPreferencia;
		
		private EntitySet<tblRutinaXObjetivos> _tblRutinaXObjetivos;
		
		private EntitySet<tblRutinaXObjetivosClientes> _tblRutinaXObjetivosClientes;
		#region Constructors
		public tblObjetivos()
		{
			this._ConsultationObjetive = new EntitySet<ConsultationObjetive>(new Action<ConsultationObjetive>(this.attach_ConsultationObjetive), new Action<ConsultationObjetive>(this.detach_ConsultationObjetive));
			this._tblEncuestaObjetivo = new EntitySet<tblEncuestaObjetivo>(new Action<tblEncuestaObjetivo>(this.attach_tblEncuestaObjetivo), new Action<tblEncuestaObjetivo>(this.detach_tblEncuestaObjetivo));
			this._tblObjetivosPreferencia = new EntitySet<tblObjetivosPreferencia>(new Action<tblObjetivosPreferencia>(this.attach_tblObjetivosPreferencia), new Action<tblObjetivosPreferencia>(this.detach_tblObjetivosPreferencia));
			this._tblRutinaXObjetivos = new EntitySet<tblRutinaXObjetivos>(new Action<tblRutinaXObjetivos>(this.attach_tblRutinaXObjetivos), new Action<tblRutinaXObjetivos>(this.detach_tblRutinaXObjetivos));
			this._tblRutinaXObjetivosClientes = new EntitySet<tblRutinaXObjetivosClientes>(new Action<tblRutinaXObjetivosClientes>(this.attach_tblRutinaXObjetivosClientes), new Action<tblRutinaXObjetivosClientes>(this.detach_tblRutinaXObjetivosClientes));
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkObjetivo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkObjetivo
		{
			get
			{
				return this._intPkObjetivo;
			}
			set
			{
				if ((this._intPkObjetivo != value))
				{
					this.SendPropertyChanging();
					this._intPkObjetivo = value;
					this.SendPropertyChanged("intPkObjetivo");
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
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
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
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_ConsultationObjetive", Storage="_ConsultationObjetive", ThisKey="intPkObjetivo", OtherKey="ObjetiveID")]
		public EntitySet<ConsultationObjetive> ConsultationObjetive
		{
			get
			{
				return this._ConsultationObjetive;
			}
			set
			{
				this._ConsultationObjetive.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblEncuestaObjetivo", Storage="_tblEncuestaObjetivo", ThisKey="intPkObjetivo", OtherKey="intFkObjetivo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblObjetivosPreferencia", Storage="_tblObjetivosPreferencia", ThisKey="intPkObjetivo", OtherKey="intFkObjetivo")]
		public EntitySet<tblObjetivosPreferencia> tblObjetivosPreferencia
		{
			get
			{
				return this._tblObjetivosPreferencia;
			}
			set
			{
				this._tblObjetivosPreferencia.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblRutinaXObjetivos", Storage="_tblRutinaXObjetivos", ThisKey="intPkObjetivo", OtherKey="intFKObjetivos")]
		public EntitySet<tblRutinaXObjetivos> tblRutinaXObjetivos
		{
			get
			{
				return this._tblRutinaXObjetivos;
			}
			set
			{
				this._tblRutinaXObjetivos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblRutinaXObjetivosClientes", Storage="_tblRutinaXObjetivosClientes", ThisKey="intPkObjetivo", OtherKey="intFKObjetivos")]
		public EntitySet<tblRutinaXObjetivosClientes> tblRutinaXObjetivosClientes
		{
			get
			{
				return this._tblRutinaXObjetivosClientes;
			}
			set
			{
				this._tblRutinaXObjetivosClientes.Assign(value);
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
		
		private void attach_ConsultationObjetive(ConsultationObjetive entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = this;
		}
		
		private void detach_ConsultationObjetive(ConsultationObjetive entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = null;
		}
		
		private void attach_tblEncuestaObjetivo(tblEncuestaObjetivo entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = this;
		}
		
		private void detach_tblEncuestaObjetivo(tblEncuestaObjetivo entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = null;
		}
		
		private void attach_tblObjetivosPreferencia(tblObjetivosPreferencia entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = this;
		}
		
		private void detach_tblObjetivosPreferencia(tblObjetivosPreferencia entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = null;
		}
		
		private void attach_tblRutinaXObjetivos(tblRutinaXObjetivos entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = this;
		}
		
		private void detach_tblRutinaXObjetivos(tblRutinaXObjetivos entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = null;
		}
		
		private void attach_tblRutinaXObjetivosClientes(tblRutinaXObjetivosClientes entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = this;
		}
		
		private void detach_tblRutinaXObjetivosClientes(tblRutinaXObjetivosClientes entity)
		{
			this.SendPropertyChanging();
			entity.tblObjetivos = null;
		}
	}
}
#pragma warning restore 1591
