#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMaestroPerimetros")]
	public class tblMaestroPerimetros : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKPerimetro;
		
		private string _strDescripcion;
		
		private System.Nullable<bool> _bitActivo;
		
		private System.Nullable<int> _intCodigo;
		
		private System.Nullable<int> _intOrden;

		public tblMaestroPerimetros()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKPerimetro", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKPerimetro
		{
			get
			{
				return this._intPKPerimetro;
			}
			set
			{
				if ((this._intPKPerimetro != value))
				{
					this.SendPropertyChanging();
					this._intPKPerimetro = value;
					this.SendPropertyChanged("intPKPerimetro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit")]
		public System.Nullable<bool> bitActivo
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCodigo", DbType="Int")]
		public System.Nullable<int> intCodigo
		{
			get
			{
				return this._intCodigo;
			}
			set
			{
				if ((this._intCodigo != value))
				{
					this.SendPropertyChanging();
					this._intCodigo = value;
					this.SendPropertyChanged("intCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intOrden", DbType="Int")]
		public System.Nullable<int> intOrden
		{
			get
			{
				return this._intOrden;
			}
			set
			{
				if ((this._intOrden != value))
				{
					this.SendPropertyChanging();
					this._intOrden = value;
					this.SendPropertyChanged("intOrden");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMaestroPliegues")]
	public class tblMaestroPliegues : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKPliegue;
		
		private string _strDescripcion;
		
		private bool _bitActivo;
		
		private int _intCodigo;
		
		private System.Nullable<int> _intOrden;
		
		public tblMaestroPliegues()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKPliegue", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKPliegue
		{
			get
			{
				return this._intPKPliegue;
			}
			set
			{
				if ((this._intPKPliegue != value))
				{
					this.SendPropertyChanging();
					this._intPKPliegue = value;
					this.SendPropertyChanged("intPKPliegue");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCodigo", DbType="Int NOT NULL")]
		public int intCodigo
		{
			get
			{
				return this._intCodigo;
			}
			set
			{
				if ((this._intCodigo != value))
				{
					this.SendPropertyChanging();
					this._intCodigo = value;
					this.SendPropertyChanged("intCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intOrden", DbType="Int")]
		public System.Nullable<int> intOrden
		{
			get
			{
				return this._intOrden;
			}
			set
			{
				if ((this._intOrden != value))
				{
					this.SendPropertyChanging();
					this._intOrden = value;
					this.SendPropertyChanged("intOrden");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMaestroVariablePresupuesto")]
	public class tblMaestroVariablePresupuesto : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKVariable;
		
		private string _strDescripcion;
		
		private string _strSimbolo;
		
		private System.Nullable<bool> _bitIsInformeConsolidado;
		
		private System.Nullable<bool> _bitIsCantidad;
		
		private System.Nullable<bool> _bitIsIngresos;
		
		private System.Nullable<bool> _bitIsFormaPago;
		
		public tblMaestroVariablePresupuesto()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKVariable", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intPKVariable
		{
			get
			{
				return this._intPKVariable;
			}
			set
			{
				if ((this._intPKVariable != value))
				{
					this.SendPropertyChanging();
					this._intPKVariable = value;
					this.SendPropertyChanged("intPKVariable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strSimbolo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strSimbolo
		{
			get
			{
				return this._strSimbolo;
			}
			set
			{
				if ((this._strSimbolo != value))
				{
					this.SendPropertyChanging();
					this._strSimbolo = value;
					this.SendPropertyChanged("strSimbolo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIsInformeConsolidado", DbType="Bit")]
		public System.Nullable<bool> bitIsInformeConsolidado
		{
			get
			{
				return this._bitIsInformeConsolidado;
			}
			set
			{
				if ((this._bitIsInformeConsolidado != value))
				{
					this.SendPropertyChanging();
					this._bitIsInformeConsolidado = value;
					this.SendPropertyChanged("bitIsInformeConsolidado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIsCantidad", DbType="Bit")]
		public System.Nullable<bool> bitIsCantidad
		{
			get
			{
				return this._bitIsCantidad;
			}
			set
			{
				if ((this._bitIsCantidad != value))
				{
					this.SendPropertyChanging();
					this._bitIsCantidad = value;
					this.SendPropertyChanged("bitIsCantidad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIsIngresos", DbType="Bit")]
		public System.Nullable<bool> bitIsIngresos
		{
			get
			{
				return this._bitIsIngresos;
			}
			set
			{
				if ((this._bitIsIngresos != value))
				{
					this.SendPropertyChanging();
					this._bitIsIngresos = value;
					this.SendPropertyChanged("bitIsIngresos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIsFormaPago", DbType="Bit")]
		public System.Nullable<bool> bitIsFormaPago
		{
			get
			{
				return this._bitIsFormaPago;
			}
			set
			{
				if ((this._bitIsFormaPago != value))
				{
					this.SendPropertyChanging();
					this._bitIsFormaPago = value;
					this.SendPropertyChanged("bitIsFormaPago");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMaquinas")]
	public class tblMaquinas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKMaquina;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private string _strImagen;
		
		private EntitySet<tblEjercicios> _tblEjercicios;
		
		public tblMaquinas()
		{
			this._tblEjercicios = new EntitySet<tblEjercicios>(new Action<tblEjercicios>(this.attach_tblEjercicios), new Action<tblEjercicios>(this.detach_tblEjercicios));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKMaquina", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKMaquina
		{
			get
			{
				return this._intPKMaquina;
			}
			set
			{
				if ((this._intPKMaquina != value))
				{
					this.SendPropertyChanging();
					this._intPKMaquina = value;
					this.SendPropertyChanged("intPKMaquina");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strImagen", DbType="NVarChar(50)")]
		public string strImagen
		{
			get
			{
				return this._strImagen;
			}
			set
			{
				if ((this._strImagen != value))
				{
					this.SendPropertyChanging();
					this._strImagen = value;
					this.SendPropertyChanged("strImagen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblMaquinas_tblEjercicios", Storage="_tblEjercicios", ThisKey="intPKMaquina", OtherKey="intFKMaquina")]
		public EntitySet<tblEjercicios> tblEjercicios
		{
			get
			{
				return this._tblEjercicios;
			}
			set
			{
				this._tblEjercicios.Assign(value);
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
		
		private void attach_tblEjercicios(tblEjercicios entity)
		{
			this.SendPropertyChanging();
			entity.tblMaquinas = this;
		}
		
		private void detach_tblEjercicios(tblEjercicios entity)
		{
			this.SendPropertyChanging();
			entity.tblMaquinas = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMedicamento")]
	public class tblMedicamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkMedicamento;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblMovimientoMedicamento> _tblMovimientoMedicamento;
		
		public tblMedicamento()
		{
			this._tblMovimientoMedicamento = new EntitySet<tblMovimientoMedicamento>(new Action<tblMovimientoMedicamento>(this.attach_tblMovimientoMedicamento), new Action<tblMovimientoMedicamento>(this.detach_tblMovimientoMedicamento));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkMedicamento", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkMedicamento
		{
			get
			{
				return this._intPkMedicamento;
			}
			set
			{
				if ((this._intPkMedicamento != value))
				{
					this.SendPropertyChanging();
					this._intPkMedicamento = value;
					this.SendPropertyChanged("intPkMedicamento");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblMedicamento_tblMovimientoMedicamento", Storage="_tblMovimientoMedicamento", ThisKey="intPkMedicamento", OtherKey="intFkMedicamento")]
		public EntitySet<tblMovimientoMedicamento> tblMovimientoMedicamento
		{
			get
			{
				return this._tblMovimientoMedicamento;
			}
			set
			{
				this._tblMovimientoMedicamento.Assign(value);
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
		
		private void attach_tblMovimientoMedicamento(tblMovimientoMedicamento entity)
		{
			this.SendPropertyChanging();
			entity.tblMedicamento = this;
		}
		
		private void detach_tblMovimientoMedicamento(tblMovimientoMedicamento entity)
		{
			this.SendPropertyChanging();
			entity.tblMedicamento = null;
		}
	}
}
#pragma warning restore 1591
