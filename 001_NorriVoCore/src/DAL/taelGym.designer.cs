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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTipoConsultas")]
	public class tblTipoConsultas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkTipoConsulta;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		public tblTipoConsultas()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkTipoConsulta", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkTipoConsulta
		{
			get
			{
				return this._intPkTipoConsulta;
			}
			set
			{
				if ((this._intPkTipoConsulta != value))
				{
					this.SendPropertyChanging();
					this._intPkTipoConsulta = value;
					this.SendPropertyChanged("intPkTipoConsulta");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVariablePresupuesto")]
	public class tblVariablePresupuesto : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intpkidVariablePpto;
		
		private int _intfkIdPresupuesto;
		
		private int _intIdVariable;
		
		private double _fltValorVariable;
		
		private EntityRef<tblPresupuestoEmpleado> _tblPresupuestoEmpleado;
		public tblVariablePresupuesto()
		{
			this._tblPresupuestoEmpleado = default(EntityRef<tblPresupuestoEmpleado>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkidVariablePpto", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkidVariablePpto
		{
			get
			{
				return this._intpkidVariablePpto;
			}
			set
			{
				if ((this._intpkidVariablePpto != value))
				{
					this.SendPropertyChanging();
					this._intpkidVariablePpto = value;
					this.SendPropertyChanged("intpkidVariablePpto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intfkIdPresupuesto", DbType="Int NOT NULL")]
		public int intfkIdPresupuesto
		{
			get
			{
				return this._intfkIdPresupuesto;
			}
			set
			{
				if ((this._intfkIdPresupuesto != value))
				{
					if (this._tblPresupuestoEmpleado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intfkIdPresupuesto = value;
					this.SendPropertyChanged("intfkIdPresupuesto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdVariable", DbType="Int NOT NULL")]
		public int intIdVariable
		{
			get
			{
				return this._intIdVariable;
			}
			set
			{
				if ((this._intIdVariable != value))
				{
					this.SendPropertyChanging();
					this._intIdVariable = value;
					this.SendPropertyChanged("intIdVariable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltValorVariable", DbType="Float NOT NULL")]
		public double fltValorVariable
		{
			get
			{
				return this._fltValorVariable;
			}
			set
			{
				if ((this._fltValorVariable != value))
				{
					this.SendPropertyChanging();
					this._fltValorVariable = value;
					this.SendPropertyChanged("fltValorVariable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblPresupuestoEmpleado_tblVariablePresupuesto", Storage="_tblPresupuestoEmpleado", ThisKey="intfkIdPresupuesto", OtherKey="intpkIdPresupuesto", IsForeignKey=true)]
		public tblPresupuestoEmpleado tblPresupuestoEmpleado
		{
			get
			{
				return this._tblPresupuestoEmpleado.Entity;
			}
			set
			{
				tblPresupuestoEmpleado previousValue = this._tblPresupuestoEmpleado.Entity;
				if (((previousValue != value) 
							|| (this._tblPresupuestoEmpleado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblPresupuestoEmpleado.Entity = null;
						previousValue.tblVariablePresupuesto.Remove(this);
					}
					this._tblPresupuestoEmpleado.Entity = value;
					if ((value != null))
					{
						value.tblVariablePresupuesto.Add(this);
						this._intfkIdPresupuesto = value.intpkIdPresupuesto;
					}
					else
					{
						this._intfkIdPresupuesto = default(int);
					}
					this.SendPropertyChanged("tblPresupuestoEmpleado");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVentasPorAno")]
	public class tblVentasPorAno : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intCdGimnasio;
		
		private int _intSucursal;
		
		private int _intAno;
		
		private bool _bitPresupuesto;
		
		private double _fltEnero;
		
		private double _fltFebrero;
		
		private double _fltMarzo;
		
		private double _fltAbril;
		
		private double _fltMayo;
		
		private double _fltJunio;
		
		private double _fltJulio;
		
		private double _fltAgosto;
		
		private double _fltSeptiembre;
		
		private double _fltOctubre;
		
		private double _fltNoviembre;
		
		private double _fltDiciembre;
		public tblVentasPorAno()
		{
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
					this.SendPropertyChanging();
					this._intCdGimnasio = value;
					this.SendPropertyChanged("intCdGimnasio");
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
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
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
					this.SendPropertyChanging();
					this._intAno = value;
					this.SendPropertyChanged("intAno");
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
					this.SendPropertyChanging();
					this._bitPresupuesto = value;
					this.SendPropertyChanged("bitPresupuesto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltEnero", DbType="Float NOT NULL")]
		public double fltEnero
		{
			get
			{
				return this._fltEnero;
			}
			set
			{
				if ((this._fltEnero != value))
				{
					this.SendPropertyChanging();
					this._fltEnero = value;
					this.SendPropertyChanged("fltEnero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltFebrero", DbType="Float NOT NULL")]
		public double fltFebrero
		{
			get
			{
				return this._fltFebrero;
			}
			set
			{
				if ((this._fltFebrero != value))
				{
					this.SendPropertyChanging();
					this._fltFebrero = value;
					this.SendPropertyChanged("fltFebrero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltMarzo", DbType="Float NOT NULL")]
		public double fltMarzo
		{
			get
			{
				return this._fltMarzo;
			}
			set
			{
				if ((this._fltMarzo != value))
				{
					this.SendPropertyChanging();
					this._fltMarzo = value;
					this.SendPropertyChanged("fltMarzo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltAbril", DbType="Float NOT NULL")]
		public double fltAbril
		{
			get
			{
				return this._fltAbril;
			}
			set
			{
				if ((this._fltAbril != value))
				{
					this.SendPropertyChanging();
					this._fltAbril = value;
					this.SendPropertyChanged("fltAbril");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltMayo", DbType="Float NOT NULL")]
		public double fltMayo
		{
			get
			{
				return this._fltMayo;
			}
			set
			{
				if ((this._fltMayo != value))
				{
					this.SendPropertyChanging();
					this._fltMayo = value;
					this.SendPropertyChanged("fltMayo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltJunio", DbType="Float NOT NULL")]
		public double fltJunio
		{
			get
			{
				return this._fltJunio;
			}
			set
			{
				if ((this._fltJunio != value))
				{
					this.SendPropertyChanging();
					this._fltJunio = value;
					this.SendPropertyChanged("fltJunio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltJulio", DbType="Float NOT NULL")]
		public double fltJulio
		{
			get
			{
				return this._fltJulio;
			}
			set
			{
				if ((this._fltJulio != value))
				{
					this.SendPropertyChanging();
					this._fltJulio = value;
					this.SendPropertyChanged("fltJulio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltAgosto", DbType="Float NOT NULL")]
		public double fltAgosto
		{
			get
			{
				return this._fltAgosto;
			}
			set
			{
				if ((this._fltAgosto != value))
				{
					this.SendPropertyChanging();
					this._fltAgosto = value;
					this.SendPropertyChanged("fltAgosto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltSeptiembre", DbType="Float NOT NULL")]
		public double fltSeptiembre
		{
			get
			{
				return this._fltSeptiembre;
			}
			set
			{
				if ((this._fltSeptiembre != value))
				{
					this.SendPropertyChanging();
					this._fltSeptiembre = value;
					this.SendPropertyChanged("fltSeptiembre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltOctubre", DbType="Float NOT NULL")]
		public double fltOctubre
		{
			get
			{
				return this._fltOctubre;
			}
			set
			{
				if ((this._fltOctubre != value))
				{
					this.SendPropertyChanging();
					this._fltOctubre = value;
					this.SendPropertyChanged("fltOctubre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltNoviembre", DbType="Float NOT NULL")]
		public double fltNoviembre
		{
			get
			{
				return this._fltNoviembre;
			}
			set
			{
				if ((this._fltNoviembre != value))
				{
					this.SendPropertyChanging();
					this._fltNoviembre = value;
					this.SendPropertyChanged("fltNoviembre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltDiciembre", DbType="Float NOT NULL")]
		public double fltDiciembre
		{
			get
			{
				return this._fltDiciembre;
			}
			set
			{
				if ((this._fltDiciembre != value))
				{
					this.SendPropertyChanging();
					this._fltDiciembre = value;
					this.SendPropertyChanged("fltDiciembre");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVentasPorMes")]
	public class tblVentasPorMes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intIdPlan;
		
		private int _intCdGimnasio;
		
		private int _intSucursal;
		
		private int _intAno;
		
		private int _intMes;
		
		private string _fltIdComercial;
		
		private string _strDescripcionPlan;
		
		private double _fltValor;
		public tblVentasPorMes()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdPlan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intIdPlan
		{
			get
			{
				return this._intIdPlan;
			}
			set
			{
				if ((this._intIdPlan != value))
				{
					this.SendPropertyChanging();
					this._intIdPlan = value;
					this.SendPropertyChanged("intIdPlan");
				}
			}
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
					this.SendPropertyChanging();
					this._intCdGimnasio = value;
					this.SendPropertyChanged("intCdGimnasio");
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
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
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
					this.SendPropertyChanging();
					this._intAno = value;
					this.SendPropertyChanged("intAno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMes", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intMes
		{
			get
			{
				return this._intMes;
			}
			set
			{
				if ((this._intMes != value))
				{
					this.SendPropertyChanging();
					this._intMes = value;
					this.SendPropertyChanged("intMes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltIdComercial", DbType="VarChar(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string fltIdComercial
		{
			get
			{
				return this._fltIdComercial;
			}
			set
			{
				if ((this._fltIdComercial != value))
				{
					this.SendPropertyChanging();
					this._fltIdComercial = value;
					this.SendPropertyChanged("fltIdComercial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcionPlan", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strDescripcionPlan
		{
			get
			{
				return this._strDescripcionPlan;
			}
			set
			{
				if ((this._strDescripcionPlan != value))
				{
					this.SendPropertyChanging();
					this._strDescripcionPlan = value;
					this.SendPropertyChanged("strDescripcionPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltValor", DbType="Float NOT NULL")]
		public double fltValor
		{
			get
			{
				return this._fltValor;
			}
			set
			{
				if ((this._fltValor != value))
				{
					this.SendPropertyChanging();
					this._fltValor = value;
					this.SendPropertyChanged("fltValor");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[tblversionBD ]")]
	public class tblversionBD_
	{
		
		private short _intID;
		
		private string _strBDVersion;
		
		private string _strDescripcionVersion;
		
		private System.DateTime _dtmFechaVersion;
		
		private string _strAutor;
		
		private string _strVersionAPP;
		public tblversionBD_()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", DbType="SmallInt NOT NULL")]
		public short intID
		{
			get
			{
				return this._intID;
			}
			set
			{
				if ((this._intID != value))
				{
					this._intID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strBDVersion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strBDVersion
		{
			get
			{
				return this._strBDVersion;
			}
			set
			{
				if ((this._strBDVersion != value))
				{
					this._strBDVersion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcionVersion", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string strDescripcionVersion
		{
			get
			{
				return this._strDescripcionVersion;
			}
			set
			{
				if ((this._strDescripcionVersion != value))
				{
					this._strDescripcionVersion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaVersion", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaVersion
		{
			get
			{
				return this._dtmFechaVersion;
			}
			set
			{
				if ((this._dtmFechaVersion != value))
				{
					this._dtmFechaVersion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strAutor", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strAutor
		{
			get
			{
				return this._strAutor;
			}
			set
			{
				if ((this._strAutor != value))
				{
					this._strAutor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strVersionAPP", DbType="VarChar(50)")]
		public string strVersionAPP
		{
			get
			{
				return this._strVersionAPP;
			}
			set
			{
				if ((this._strVersionAPP != value))
				{
					this._strVersionAPP = value;
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVideoModuloComercial")]
	public class tblVideoModuloComercial : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKVideoModuloComercial;
		
		private string _strUrlVideo;
		
		private System.Nullable<int> _cdgimnasio;
		public tblVideoModuloComercial()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKVideoModuloComercial", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKVideoModuloComercial
		{
			get
			{
				return this._intPKVideoModuloComercial;
			}
			set
			{
				if ((this._intPKVideoModuloComercial != value))
				{
					this.SendPropertyChanging();
					this._intPKVideoModuloComercial = value;
					this.SendPropertyChanged("intPKVideoModuloComercial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUrlVideo", DbType="NVarChar(300)")]
		public string strUrlVideo
		{
			get
			{
				return this._strUrlVideo;
			}
			set
			{
				if ((this._strUrlVideo != value))
				{
					this.SendPropertyChanging();
					this._strUrlVideo = value;
					this.SendPropertyChanged("strUrlVideo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVideosEjercicios")]
	public class tblVideosEjercicios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKVideoEjercicio;
		
		private string _strDescripcion;
		
		private System.Nullable<int> _intEmpresa;
		
		private int _intPublico;
		
		private string _strNombreArchivo;
		
		private string _strTipoEjercicio;
		
		private bool _bitActivo;
		
		private EntitySet<tblEjercicios> _tblEjercicios;
		public tblVideosEjercicios()
		{
			this._tblEjercicios = new EntitySet<tblEjercicios>(new Action<tblEjercicios>(this.attach_tblEjercicios), new Action<tblEjercicios>(this.detach_tblEjercicios));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKVideoEjercicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKVideoEjercicio
		{
			get
			{
				return this._intPKVideoEjercicio;
			}
			set
			{
				if ((this._intPKVideoEjercicio != value))
				{
					this.SendPropertyChanging();
					this._intPKVideoEjercicio = value;
					this.SendPropertyChanged("intPKVideoEjercicio");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int")]
		public System.Nullable<int> intEmpresa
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPublico", DbType="Int NOT NULL")]
		public int intPublico
		{
			get
			{
				return this._intPublico;
			}
			set
			{
				if ((this._intPublico != value))
				{
					this.SendPropertyChanging();
					this._intPublico = value;
					this.SendPropertyChanged("intPublico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreArchivo", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strNombreArchivo
		{
			get
			{
				return this._strNombreArchivo;
			}
			set
			{
				if ((this._strNombreArchivo != value))
				{
					this.SendPropertyChanging();
					this._strNombreArchivo = value;
					this.SendPropertyChanged("strNombreArchivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoEjercicio", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string strTipoEjercicio
		{
			get
			{
				return this._strTipoEjercicio;
			}
			set
			{
				if ((this._strTipoEjercicio != value))
				{
					this.SendPropertyChanging();
					this._strTipoEjercicio = value;
					this.SendPropertyChanged("strTipoEjercicio");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVideosEjercicios_tblEjercicios", Storage="_tblEjercicios", ThisKey="intPKVideoEjercicio", OtherKey="intFKVideoEjercicio")]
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
			entity.tblVideosEjercicios = this;
		}
		
		private void detach_tblEjercicios(tblEjercicios entity)
		{
			this.SendPropertyChanging();
			entity.tblVideosEjercicios = null;
		}
	}
}
#pragma warning restore 1591
