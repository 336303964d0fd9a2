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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinaXObjetivos")]
	public partial class tblRutinaXObjetivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutinaXObjetivos;
		
		private int _intFKRutina;
		
		private int _intFKObjetivos;
		
		private int _intEmpresa;

		private EntityRef<tblObjetivos> _tblObjetivos;
		
		private EntityRef<tblRutinas> _tblRutinas;

		partial void OnCreated();
		partial void OnintPKRutinaXObjetivosChanging(int value);
		partial void OnintPKRutinaXObjetivosChanged();
		partial void OnintFKRutinaChanging(int value);
		partial void OnintFKRutinaChanged();
		partial void OnintFKObjetivosChanging(int value);
		partial void OnintFKObjetivosChanged();
		partial void OnintEmpresaChanging(int value);
		partial void OnintEmpresaChanged();

		public tblRutinaXObjetivos()
		{
			this._tblObjetivos = default(EntityRef<tblObjetivos>);
			this._tblRutinas = default(EntityRef<tblRutinas>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutinaXObjetivos", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRutinaXObjetivos
		{
			get
			{
				return this._intPKRutinaXObjetivos;
			}
			set
			{
				if ((this._intPKRutinaXObjetivos != value))
				{
					this.OnintPKRutinaXObjetivosChanging(value);
					this.SendPropertyChanging();
					this._intPKRutinaXObjetivos = value;
					this.SendPropertyChanged("intPKRutinaXObjetivos");
					this.OnintPKRutinaXObjetivosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKRutina", DbType="Int NOT NULL")]
		public int intFKRutina
		{
			get
			{
				return this._intFKRutina;
			}
			set
			{
				if ((this._intFKRutina != value))
				{
					if (this._tblRutinas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKRutinaChanging(value);
					this.SendPropertyChanging();
					this._intFKRutina = value;
					this.SendPropertyChanged("intFKRutina");
					this.OnintFKRutinaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKObjetivos", DbType="Int NOT NULL")]
		public int intFKObjetivos
		{
			get
			{
				return this._intFKObjetivos;
			}
			set
			{
				if ((this._intFKObjetivos != value))
				{
					if (this._tblObjetivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKObjetivosChanging(value);
					this.SendPropertyChanging();
					this._intFKObjetivos = value;
					this.SendPropertyChanged("intFKObjetivos");
					this.OnintFKObjetivosChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblRutinaXObjetivos", Storage="_tblObjetivos", ThisKey="intFKObjetivos", OtherKey="intPkObjetivo", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.tblRutinaXObjetivos.Remove(this);
					}
					this._tblObjetivos.Entity = value;
					if ((value != null))
					{
						value.tblRutinaXObjetivos.Add(this);
						this._intFKObjetivos = value.intPkObjetivo;
					}
					else
					{
						this._intFKObjetivos = default(int);
					}
					this.SendPropertyChanged("tblObjetivos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRutinas_tblRutinaXObjetivos", Storage="_tblRutinas", ThisKey="intFKRutina", OtherKey="intPKRutina", IsForeignKey=true)]
		public tblRutinas tblRutinas
		{
			get
			{
				return this._tblRutinas.Entity;
			}
			set
			{
				tblRutinas previousValue = this._tblRutinas.Entity;
				if (((previousValue != value) 
							|| (this._tblRutinas.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblRutinas.Entity = null;
						previousValue.tblRutinaXObjetivos.Remove(this);
					}
					this._tblRutinas.Entity = value;
					if ((value != null))
					{
						value.tblRutinaXObjetivos.Add(this);
						this._intFKRutina = value.intPKRutina;
					}
					else
					{
						this._intFKRutina = default(int);
					}
					this.SendPropertyChanged("tblRutinas");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinaXObjetivosClientes")]
	public partial class tblRutinaXObjetivosClientes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutinaXObjetivos;

		private int _intFKRutina;

		private int _intFKObjetivos;
		
		private int _intEmpresa;

		private EntityRef<tblObjetivos> _tblObjetivos;

		partial void OnCreated();
		partial void OnintPKRutinaXObjetivosChanging(int value);
		partial void OnintPKRutinaXObjetivosChanged();
		partial void OnintFKRutinaChanging(int value);
		partial void OnintFKRutinaChanged();
		partial void OnintFKObjetivosChanging(int value);
		partial void OnintFKObjetivosChanged();
		partial void OnintEmpresaChanging(int value);
		partial void OnintEmpresaChanged();

		public tblRutinaXObjetivosClientes()
		{
			this._tblObjetivos = default(EntityRef<tblObjetivos>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutinaXObjetivos", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRutinaXObjetivos
		{
			get
			{
				return this._intPKRutinaXObjetivos;
			}
			set
			{
				if ((this._intPKRutinaXObjetivos != value))
				{
					this.OnintPKRutinaXObjetivosChanging(value);
					this.SendPropertyChanging();
					this._intPKRutinaXObjetivos = value;
					this.SendPropertyChanged("intPKRutinaXObjetivos");
					this.OnintPKRutinaXObjetivosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKRutina", DbType="Int NOT NULL")]
		public int intFKRutina
		{
			get
			{
				return this._intFKRutina;
			}
			set
			{
				if ((this._intFKRutina != value))
				{
					this.OnintFKRutinaChanging(value);
					this.SendPropertyChanging();
					this._intFKRutina = value;
					this.SendPropertyChanged("intFKRutina");
					this.OnintFKRutinaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKObjetivos", DbType="Int NOT NULL")]
		public int intFKObjetivos
		{
			get
			{
				return this._intFKObjetivos;
			}
			set
			{
				if ((this._intFKObjetivos != value))
				{
					if (this._tblObjetivos.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFKObjetivosChanging(value);
					this.SendPropertyChanging();
					this._intFKObjetivos = value;
					this.SendPropertyChanged("intFKObjetivos");
					this.OnintFKObjetivosChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblObjetivos_tblRutinaXObjetivosClientes", Storage="_tblObjetivos", ThisKey="intFKObjetivos", OtherKey="intPkObjetivo", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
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
						previousValue.tblRutinaXObjetivosClientes.Remove(this);
					}
					this._tblObjetivos.Entity = value;
					if ((value != null))
					{
						value.tblRutinaXObjetivosClientes.Add(this);
						this._intFKObjetivos = value.intPkObjetivo;
					}
					else
					{
						this._intFKObjetivos = default(int);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblSegmentosCorporales")]
	public partial class tblSegmentosCorporales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKSegmentoCorporal;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblConsultaXSegmentosXVistas> _tblConsultaXSegmentosXVistas;

		partial void OnCreated();
		partial void OnintPKSegmentoCorporalChanging(int value);
		partial void OnintPKSegmentoCorporalChanged();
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

		public tblSegmentosCorporales()
		{
			this._tblConsultaXSegmentosXVistas = new EntitySet<tblConsultaXSegmentosXVistas>(new Action<tblConsultaXSegmentosXVistas>(this.attach_tblConsultaXSegmentosXVistas), new Action<tblConsultaXSegmentosXVistas>(this.detach_tblConsultaXSegmentosXVistas));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKSegmentoCorporal", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKSegmentoCorporal
		{
			get
			{
				return this._intPKSegmentoCorporal;
			}
			set
			{
				if ((this._intPKSegmentoCorporal != value))
				{
					this.OnintPKSegmentoCorporalChanging(value);
					this.SendPropertyChanging();
					this._intPKSegmentoCorporal = value;
					this.SendPropertyChanged("intPKSegmentoCorporal");
					this.OnintPKSegmentoCorporalChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSegmentosCorporales_tblConsultaXSegmentosXVistas", Storage="_tblConsultaXSegmentosXVistas", ThisKey="intPKSegmentoCorporal", OtherKey="intFKSegmento")]
		public EntitySet<tblConsultaXSegmentosXVistas> tblConsultaXSegmentosXVistas
		{
			get
			{
				return this._tblConsultaXSegmentosXVistas;
			}
			set
			{
				this._tblConsultaXSegmentosXVistas.Assign(value);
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
		
		private void attach_tblConsultaXSegmentosXVistas(tblConsultaXSegmentosXVistas entity)
		{
			this.SendPropertyChanging();
			entity.tblSegmentosCorporales = this;
		}
		
		private void detach_tblConsultaXSegmentosXVistas(tblConsultaXSegmentosXVistas entity)
		{
			this.SendPropertyChanging();
			entity.tblSegmentosCorporales = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblSignosVitales")]
	public partial class tblSignosVitales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkSignoVital;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntitySet<tblMovimientoSignosVitales> _tblMovimientoSignosVitales;

		partial void OnCreated();
		partial void OnintPkSignoVitalChanging(int value);
		partial void OnintPkSignoVitalChanged();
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

		public tblSignosVitales()
		{
			this._tblMovimientoSignosVitales = new EntitySet<tblMovimientoSignosVitales>(new Action<tblMovimientoSignosVitales>(this.attach_tblMovimientoSignosVitales), new Action<tblMovimientoSignosVitales>(this.detach_tblMovimientoSignosVitales));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkSignoVital", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkSignoVital
		{
			get
			{
				return this._intPkSignoVital;
			}
			set
			{
				if ((this._intPkSignoVital != value))
				{
					this.OnintPkSignoVitalChanging(value);
					this.SendPropertyChanging();
					this._intPkSignoVital = value;
					this.SendPropertyChanged("intPkSignoVital");
					this.OnintPkSignoVitalChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSignosVitales_tblMovimientoSignosVitales", Storage="_tblMovimientoSignosVitales", ThisKey="intPkSignoVital", OtherKey="intFkSignoVital")]
		public EntitySet<tblMovimientoSignosVitales> tblMovimientoSignosVitales
		{
			get
			{
				return this._tblMovimientoSignosVitales;
			}
			set
			{
				this._tblMovimientoSignosVitales.Assign(value);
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
		
		private void attach_tblMovimientoSignosVitales(tblMovimientoSignosVitales entity)
		{
			this.SendPropertyChanging();
			entity.tblSignosVitales = this;
		}
		
		private void detach_tblMovimientoSignosVitales(tblMovimientoSignosVitales entity)
		{
			this.SendPropertyChanging();
			entity.tblSignosVitales = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblSomatotipo")]
	public partial class tblSomatotipo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKSomatotipo;
		
		private string _strDescripcion;
		
		private EntitySet<tblExamenFisico> _tblExamenFisico;
		
		private EntitySet<MedicalConsultationDetailDoctor> _MedicalConsultationDetailDoctor;
		
		private EntitySet<MedicalConsultationDetailPhysiotherapist> _MedicalConsultationDetailPhysiotherapist;
		
		private EntitySet<MedicalConsultationDetailEvaluator> _MedicalConsultationDetailEvaluator;
		
		private EntitySet<MedicalConsultationDetailNutritionist> _MedicalConsultationDetailNutritionist;

		partial void OnCreated();
		partial void OnintPKSomatotipoChanging(int value);
		partial void OnintPKSomatotipoChanged();
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();

		public tblSomatotipo()
		{
			this._tblExamenFisico = new EntitySet<tblExamenFisico>(new Action<tblExamenFisico>(this.attach_tblExamenFisico), new Action<tblExamenFisico>(this.detach_tblExamenFisico));
			this._MedicalConsultationDetailDoctor = new EntitySet<MedicalConsultationDetailDoctor>(new Action<MedicalConsultationDetailDoctor>(this.attach_MedicalConsultationDetailDoctor), new Action<MedicalConsultationDetailDoctor>(this.detach_MedicalConsultationDetailDoctor));
			this._MedicalConsultationDetailPhysiotherapist = new EntitySet<MedicalConsultationDetailPhysiotherapist>(new Action<MedicalConsultationDetailPhysiotherapist>(this.attach_MedicalConsultationDetailPhysiotherapist), new Action<MedicalConsultationDetailPhysiotherapist>(this.detach_MedicalConsultationDetailPhysiotherapist));
			this._MedicalConsultationDetailEvaluator = new EntitySet<MedicalConsultationDetailEvaluator>(new Action<MedicalConsultationDetailEvaluator>(this.attach_MedicalConsultationDetailEvaluator), new Action<MedicalConsultationDetailEvaluator>(this.detach_MedicalConsultationDetailEvaluator));
			this._MedicalConsultationDetailNutritionist = new EntitySet<MedicalConsultationDetailNutritionist>(new Action<MedicalConsultationDetailNutritionist>(this.attach_MedicalConsultationDetailNutritionist), new Action<MedicalConsultationDetailNutritionist>(this.detach_MedicalConsultationDetailNutritionist));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKSomatotipo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKSomatotipo
		{
			get
			{
				return this._intPKSomatotipo;
			}
			set
			{
				if ((this._intPKSomatotipo != value))
				{
					this.OnintPKSomatotipoChanging(value);
					this.SendPropertyChanging();
					this._intPKSomatotipo = value;
					this.SendPropertyChanged("intPKSomatotipo");
					this.OnintPKSomatotipoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_tblExamenFisico", Storage="_tblExamenFisico", ThisKey="intPKSomatotipo", OtherKey="intFKSomatotipo")]
		public EntitySet<tblExamenFisico> tblExamenFisico
		{
			get
			{
				return this._tblExamenFisico;
			}
			set
			{
				this._tblExamenFisico.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_MedicalConsultationDetailDoctor", Storage="_MedicalConsultationDetailDoctor", ThisKey="intPKSomatotipo", OtherKey="SomatotypeID")]
		public EntitySet<MedicalConsultationDetailDoctor> MedicalConsultationDetailDoctor
		{
			get
			{
				return this._MedicalConsultationDetailDoctor;
			}
			set
			{
				this._MedicalConsultationDetailDoctor.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_MedicalConsultationDetailPhysiotherapist", Storage="_MedicalConsultationDetailPhysiotherapist", ThisKey="intPKSomatotipo", OtherKey="SomatotypeID")]
		public EntitySet<MedicalConsultationDetailPhysiotherapist> MedicalConsultationDetailPhysiotherapist
		{
			get
			{
				return this._MedicalConsultationDetailPhysiotherapist;
			}
			set
			{
				this._MedicalConsultationDetailPhysiotherapist.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_MedicalConsultationDetailEvaluator", Storage="_MedicalConsultationDetailEvaluator", ThisKey="intPKSomatotipo", OtherKey="SomatotypeID")]
		public EntitySet<MedicalConsultationDetailEvaluator> MedicalConsultationDetailEvaluator
		{
			get
			{
				return this._MedicalConsultationDetailEvaluator;
			}
			set
			{
				this._MedicalConsultationDetailEvaluator.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblSomatotipo_MedicalConsultationDetailNutritionist", Storage="_MedicalConsultationDetailNutritionist", ThisKey="intPKSomatotipo", OtherKey="SomatotypeID")]
		public EntitySet<MedicalConsultationDetailNutritionist> MedicalConsultationDetailNutritionist
		{
			get
			{
				return this._MedicalConsultationDetailNutritionist;
			}
			set
			{
				this._MedicalConsultationDetailNutritionist.Assign(value);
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
		
		private void attach_tblExamenFisico(tblExamenFisico entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = this;
		}
		
		private void detach_tblExamenFisico(tblExamenFisico entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = null;
		}
		
		private void attach_MedicalConsultationDetailDoctor(MedicalConsultationDetailDoctor entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = this;
		}
		
		private void detach_MedicalConsultationDetailDoctor(MedicalConsultationDetailDoctor entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = null;
		}
		
		private void attach_MedicalConsultationDetailPhysiotherapist(MedicalConsultationDetailPhysiotherapist entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = this;
		}
		
		private void detach_MedicalConsultationDetailPhysiotherapist(MedicalConsultationDetailPhysiotherapist entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = null;
		}
		
		private void attach_MedicalConsultationDetailEvaluator(MedicalConsultationDetailEvaluator entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = this;
		}
		
		private void detach_MedicalConsultationDetailEvaluator(MedicalConsultationDetailEvaluator entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = null;
		}
		
		private void attach_MedicalConsultationDetailNutritionist(MedicalConsultationDetailNutritionist entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = this;
		}
		
		private void detach_MedicalConsultationDetailNutritionist(MedicalConsultationDetailNutritionist entity)
		{
			this.SendPropertyChanging();
			entity.tblSomatotipo = null;
		}
	}
}
#pragma warning restore 1591
