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

	/// <summary>
	/// Clase AlleNor_Datos Datos
	/// </summary> 
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPresupuestoEmpleado")]
	public partial class tblPresupuestoEmpleado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _intpkIdPresupuesto;

		private int _cdGimnasio;

		private int _intSucursal;

		private string _strfkEmp_identifi;

		private int _intAnoPresupuesto;

		private int _IntMesPresupuesto;

		private EntityRef<tblPresupuestoEmpleado> _tblPresupuestoEmpleado2;

		private EntitySet<tblVariablePresupuesto> _tblVariablePresupuesto;

		private EntityRef<tblPresupuestoEmpleado> _tblPresupuestoEmpleado1;

		#region Metodos de Extensibilidad

		partial void OnCreated();
		partial void OnintpkIdPresupuestoChanging(int value);
		partial void OnintpkIdPresupuestoChanged();
		partial void OncdGimnasioChanging(int value);
		partial void OncdGimnasioChanged();
		partial void OnintSucursalChanging(int value);
		partial void OnintSucursalChanged();
		partial void OnstrfkEmp_identifiChanging(string value);
		partial void OnstrfkEmp_identifiChanged();
		partial void OnintAnoPresupuestoChanging(int value);
		partial void OnintAnoPresupuestoChanged();
		partial void OnIntMesPresupuestoChanging(int value);
		partial void OnIntMesPresupuestoChanged();

		#endregion

		#region Constructores

		public tblPresupuestoEmpleado()
		{
			this._tblPresupuestoEmpleado2 = default(EntityRef<tblPresupuestoEmpleado>);
			this._tblVariablePresupuesto = new EntitySet<tblVariablePresupuesto>(new Action<tblVariablePresupuesto>(this.attach_tblVariablePresupuesto), new Action<tblVariablePresupuesto>(this.detach_tblVariablePresupuesto));
			this._tblPresupuestoEmpleado1 = default(EntityRef<tblPresupuestoEmpleado>);
			OnCreated();
		}

		#endregion

        #region Propiedades de Columna

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdPresupuesto", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdPresupuesto
		{
			get
			{
				return this._intpkIdPresupuesto;
			}
			set
			{
				if ((this._intpkIdPresupuesto != value))
				{
					if (this._tblPresupuestoEmpleado1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintpkIdPresupuestoChanging(value);
					this.SendPropertyChanging();
					this._intpkIdPresupuesto = value;
					this.SendPropertyChanged("intpkIdPresupuesto");
					this.OnintpkIdPresupuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdGimnasio", DbType="Int NOT NULL")]
		public int cdGimnasio
		{
			get
			{
				return this._cdGimnasio;
			}
			set
			{
				if ((this._cdGimnasio != value))
				{
					this.OncdGimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdGimnasio = value;
					this.SendPropertyChanged("cdGimnasio");
					this.OncdGimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strfkEmp_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string strfkEmp_identifi
		{
			get
			{
				return this._strfkEmp_identifi;
			}
			set
			{
				if ((this._strfkEmp_identifi != value))
				{
					this.OnstrfkEmp_identifiChanging(value);
					this.SendPropertyChanging();
					this._strfkEmp_identifi = value;
					this.SendPropertyChanged("strfkEmp_identifi");
					this.OnstrfkEmp_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAnoPresupuesto", DbType="Int NOT NULL")]
		public int intAnoPresupuesto
		{
			get
			{
				return this._intAnoPresupuesto;
			}
			set
			{
				if ((this._intAnoPresupuesto != value))
				{
					this.OnintAnoPresupuestoChanging(value);
					this.SendPropertyChanging();
					this._intAnoPresupuesto = value;
					this.SendPropertyChanged("intAnoPresupuesto");
					this.OnintAnoPresupuestoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntMesPresupuesto", DbType="Int NOT NULL")]
		public int IntMesPresupuesto
		{
			get
			{
				return this._IntMesPresupuesto;
			}
			set
			{
				if ((this._IntMesPresupuesto != value))
				{
					this.OnIntMesPresupuestoChanging(value);
					this.SendPropertyChanging();
					this._IntMesPresupuesto = value;
					this.SendPropertyChanged("IntMesPresupuesto");
					this.OnIntMesPresupuestoChanged();
				}
			}
		}
		
		#endregion

        #region Propiedades de Asociacion

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblPresupuestoEmpleado_tblPresupuestoEmpleado", Storage="_tblPresupuestoEmpleado2", ThisKey="intpkIdPresupuesto", OtherKey="intpkIdPresupuesto", IsUnique=true, IsForeignKey=false)]
		public tblPresupuestoEmpleado tblPresupuestoEmpleado2
		{
			get
			{
				return this._tblPresupuestoEmpleado2.Entity;
			}
			set
			{
				tblPresupuestoEmpleado previousValue = this._tblPresupuestoEmpleado2.Entity;
				if (((previousValue != value) 
							|| (this._tblPresupuestoEmpleado2.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblPresupuestoEmpleado2.Entity = null;
						previousValue.tblPresupuestoEmpleado1 = null;
					}
					this._tblPresupuestoEmpleado2.Entity = value;
					if ((value != null))
					{
						value.tblPresupuestoEmpleado1 = this;
					}
					this.SendPropertyChanged("tblPresupuestoEmpleado2");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblPresupuestoEmpleado_tblVariablePresupuesto", Storage="_tblVariablePresupuesto", ThisKey="intpkIdPresupuesto", OtherKey="intfkIdPresupuesto")]
		public EntitySet<tblVariablePresupuesto> tblVariablePresupuesto
		{
			get
			{
				return this._tblVariablePresupuesto;
			}
			set
			{
				this._tblVariablePresupuesto.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblPresupuestoEmpleado_tblPresupuestoEmpleado", Storage="_tblPresupuestoEmpleado1", ThisKey="intpkIdPresupuesto", OtherKey="intpkIdPresupuesto", IsForeignKey=true)]
		public tblPresupuestoEmpleado tblPresupuestoEmpleado1
		{
			get
			{
				return this._tblPresupuestoEmpleado1.Entity;
			}
			set
			{
				tblPresupuestoEmpleado previousValue = this._tblPresupuestoEmpleado1.Entity;
				if (((previousValue != value) 
							|| (this._tblPresupuestoEmpleado1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblPresupuestoEmpleado1.Entity = null;
						previousValue.tblPresupuestoEmpleado2 = null;
					}
					this._tblPresupuestoEmpleado1.Entity = value;
					if ((value != null))
					{
						value.tblPresupuestoEmpleado2 = this;
						this._intpkIdPresupuesto = value.intpkIdPresupuesto;
					}
					else
					{
						this._intpkIdPresupuesto = default(int);
					}
					this.SendPropertyChanged("tblPresupuestoEmpleado1");
				}
			}
		}
		
		#endregion

        #region Eventos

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

		#endregion

        #region Atach y Detach

		private void attach_tblVariablePresupuesto(tblVariablePresupuesto entity)
		{
			this.SendPropertyChanging();
			entity.tblPresupuestoEmpleado = this;
		}
		
		private void detach_tblVariablePresupuesto(tblVariablePresupuesto entity)
		{
			this.SendPropertyChanging();
			entity.tblPresupuestoEmpleado = null;
		}

		#endregion
	}

	/// <summary>
	/// Clase AlleNor_Datos Datos
	/// </summary> 
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblProspectosClientes")]
	public partial class tblProspectosClientes : INotifyPropertyChanging, INotifyPropertyChanged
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

		#region Metodos de Extensibilidad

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

		#region Constructores

		public tblProspectosClientes()
		{
			OnCreated();
		}

		#endregion

        #region Propiedades de Columna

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
		
		#endregion

        #region Eventos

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

		#endregion
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRegistroEntrenamiento")]
	public partial class tblRegistroEntrenamiento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _intpkIdRegistroEnt;

		private string _strIdentificacionClienteReg;

		private int _cdGimnasio;

		private int _intfkRutina;

		private int _intFKEjercicio;

		private int _intNumeroSemana;

		private int _intDia;

		private System.DateTime _dtmFecha;

		private int _intTiempo;

		private int _intPeso;

		private int _intDistancia;

		private int _intRepeticiones;

		#region Metodos de Extensibilidad

		partial void OnCreated();
		partial void OnintpkIdRegistroEntChanging(int value);
		partial void OnintpkIdRegistroEntChanged();
		partial void OnstrIdentificacionClienteRegChanging(string value);
		partial void OnstrIdentificacionClienteRegChanged();
		partial void OncdGimnasioChanging(int value);
		partial void OncdGimnasioChanged();
		partial void OnintfkRutinaChanging(int value);
		partial void OnintfkRutinaChanged();
		partial void OnintFKEjercicioChanging(int value);
		partial void OnintFKEjercicioChanged();
		partial void OnintNumeroSemanaChanging(int value);
		partial void OnintNumeroSemanaChanged();
		partial void OnintDiaChanging(int value);
		partial void OnintDiaChanged();
		partial void OndtmFechaChanging(System.DateTime value);
		partial void OndtmFechaChanged();
		partial void OnintTiempoChanging(int value);
		partial void OnintTiempoChanged();
		partial void OnintPesoChanging(int value);
		partial void OnintPesoChanged();
		partial void OnintDistanciaChanging(int value);
		partial void OnintDistanciaChanged();
		partial void OnintRepeticionesChanging(int value);
		partial void OnintRepeticionesChanged();

		#endregion

		#region Constructores

		public tblRegistroEntrenamiento()
		{
			OnCreated();
		}

		#endregion

        #region Propiedades de Columna

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdRegistroEnt", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdRegistroEnt
		{
			get
			{
				return this._intpkIdRegistroEnt;
			}
			set
			{
				if ((this._intpkIdRegistroEnt != value))
				{
					this.OnintpkIdRegistroEntChanging(value);
					this.SendPropertyChanging();
					this._intpkIdRegistroEnt = value;
					this.SendPropertyChanged("intpkIdRegistroEnt");
					this.OnintpkIdRegistroEntChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionClienteReg", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strIdentificacionClienteReg
		{
			get
			{
				return this._strIdentificacionClienteReg;
			}
			set
			{
				if ((this._strIdentificacionClienteReg != value))
				{
					this.OnstrIdentificacionClienteRegChanging(value);
					this.SendPropertyChanging();
					this._strIdentificacionClienteReg = value;
					this.SendPropertyChanged("strIdentificacionClienteReg");
					this.OnstrIdentificacionClienteRegChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdGimnasio", DbType="Int NOT NULL")]
		public int cdGimnasio
		{
			get
			{
				return this._cdGimnasio;
			}
			set
			{
				if ((this._cdGimnasio != value))
				{
					this.OncdGimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdGimnasio = value;
					this.SendPropertyChanged("cdGimnasio");
					this.OncdGimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intfkRutina", DbType="Int NOT NULL")]
		public int intfkRutina
		{
			get
			{
				return this._intfkRutina;
			}
			set
			{
				if ((this._intfkRutina != value))
				{
					this.OnintfkRutinaChanging(value);
					this.SendPropertyChanging();
					this._intfkRutina = value;
					this.SendPropertyChanged("intfkRutina");
					this.OnintfkRutinaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKEjercicio", DbType="Int NOT NULL")]
		public int intFKEjercicio
		{
			get
			{
				return this._intFKEjercicio;
			}
			set
			{
				if ((this._intFKEjercicio != value))
				{
					this.OnintFKEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intFKEjercicio = value;
					this.SendPropertyChanged("intFKEjercicio");
					this.OnintFKEjercicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeroSemana", DbType="Int NOT NULL")]
		public int intNumeroSemana
		{
			get
			{
				return this._intNumeroSemana;
			}
			set
			{
				if ((this._intNumeroSemana != value))
				{
					this.OnintNumeroSemanaChanging(value);
					this.SendPropertyChanging();
					this._intNumeroSemana = value;
					this.SendPropertyChanged("intNumeroSemana");
					this.OnintNumeroSemanaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDia", DbType="Int NOT NULL")]
		public int intDia
		{
			get
			{
				return this._intDia;
			}
			set
			{
				if ((this._intDia != value))
				{
					this.OnintDiaChanging(value);
					this.SendPropertyChanging();
					this._intDia = value;
					this.SendPropertyChanged("intDia");
					this.OnintDiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFecha", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFecha
		{
			get
			{
				return this._dtmFecha;
			}
			set
			{
				if ((this._dtmFecha != value))
				{
					this.OndtmFechaChanging(value);
					this.SendPropertyChanging();
					this._dtmFecha = value;
					this.SendPropertyChanged("dtmFecha");
					this.OndtmFechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTiempo", DbType="Int NOT NULL")]
		public int intTiempo
		{
			get
			{
				return this._intTiempo;
			}
			set
			{
				if ((this._intTiempo != value))
				{
					this.OnintTiempoChanging(value);
					this.SendPropertyChanging();
					this._intTiempo = value;
					this.SendPropertyChanged("intTiempo");
					this.OnintTiempoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPeso", DbType="Int NOT NULL")]
		public int intPeso
		{
			get
			{
				return this._intPeso;
			}
			set
			{
				if ((this._intPeso != value))
				{
					this.OnintPesoChanging(value);
					this.SendPropertyChanging();
					this._intPeso = value;
					this.SendPropertyChanged("intPeso");
					this.OnintPesoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDistancia", DbType="Int NOT NULL")]
		public int intDistancia
		{
			get
			{
				return this._intDistancia;
			}
			set
			{
				if ((this._intDistancia != value))
				{
					this.OnintDistanciaChanging(value);
					this.SendPropertyChanging();
					this._intDistancia = value;
					this.SendPropertyChanged("intDistancia");
					this.OnintDistanciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRepeticiones", DbType="Int NOT NULL")]
		public int intRepeticiones
		{
			get
			{
				return this._intRepeticiones;
			}
			set
			{
				if ((this._intRepeticiones != value))
				{
					this.OnintRepeticionesChanging(value);
					this.SendPropertyChanging();
					this._intRepeticiones = value;
					this.SendPropertyChanged("intRepeticiones");
					this.OnintRepeticionesChanged();
				}
			}
		}
		
		#endregion

        #region Eventos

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

		#endregion
	}

	/// <summary>
	/// Clase AlleNor_Datos Datos
	/// </summary> 
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRespuestaAnamnesis")]
	public partial class tblRespuestaAnamnesis : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _intPkRespuestaAnamnesis;

		private int _intFkEncuestaInicial;

		private int _intFkAnamnesis;

		private bool _bitRespuesta;

		private int _intEmpresa;

		private string _strUsuarioCreacion;

		private System.DateTime _datFechaCreacion;

		private string _strUsuarioModificacion;

		private System.Nullable<System.DateTime> _datFechaModificacion;

		private EntityRef<tblAnamnesis> _tblAnamnesis;

		private EntityRef<tblEncuestaInicial> _tblEncuestaInicial;

		#region Metodos de Extensibilidad

		partial void OnCreated();
		partial void OnintPkRespuestaAnamnesisChanging(int value);
		partial void OnintPkRespuestaAnamnesisChanged();
		partial void OnintFkEncuestaInicialChanging(int value);
		partial void OnintFkEncuestaInicialChanged();
		partial void OnintFkAnamnesisChanging(int value);
		partial void OnintFkAnamnesisChanged();
		partial void OnbitRespuestaChanging(bool value);
		partial void OnbitRespuestaChanged();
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

		#region Constructores

		public tblRespuestaAnamnesis()
		{
			this._tblAnamnesis = default(EntityRef<tblAnamnesis>);
			this._tblEncuestaInicial = default(EntityRef<tblEncuestaInicial>);
			OnCreated();
		}

		#endregion

        #region Propiedades de Columna

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkRespuestaAnamnesis", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkRespuestaAnamnesis
		{
			get
			{
				return this._intPkRespuestaAnamnesis;
			}
			set
			{
				if ((this._intPkRespuestaAnamnesis != value))
				{
					this.OnintPkRespuestaAnamnesisChanging(value);
					this.SendPropertyChanging();
					this._intPkRespuestaAnamnesis = value;
					this.SendPropertyChanged("intPkRespuestaAnamnesis");
					this.OnintPkRespuestaAnamnesisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkEncuestaInicial", DbType="Int NOT NULL")]
		public int intFkEncuestaInicial
		{
			get
			{
				return this._intFkEncuestaInicial;
			}
			set
			{
				if ((this._intFkEncuestaInicial != value))
				{
					if (this._tblEncuestaInicial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkEncuestaInicialChanging(value);
					this.SendPropertyChanging();
					this._intFkEncuestaInicial = value;
					this.SendPropertyChanged("intFkEncuestaInicial");
					this.OnintFkEncuestaInicialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkAnamnesis", DbType="Int NOT NULL")]
		public int intFkAnamnesis
		{
			get
			{
				return this._intFkAnamnesis;
			}
			set
			{
				if ((this._intFkAnamnesis != value))
				{
					if (this._tblAnamnesis.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkAnamnesisChanging(value);
					this.SendPropertyChanging();
					this._intFkAnamnesis = value;
					this.SendPropertyChanged("intFkAnamnesis");
					this.OnintFkAnamnesisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRespuesta", DbType="Bit NOT NULL")]
		public bool bitRespuesta
		{
			get
			{
				return this._bitRespuesta;
			}
			set
			{
				if ((this._bitRespuesta != value))
				{
					this.OnbitRespuestaChanging(value);
					this.SendPropertyChanging();
					this._bitRespuesta = value;
					this.SendPropertyChanged("bitRespuesta");
					this.OnbitRespuestaChanged();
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
		
		#endregion

        #region Propiedades de Asociacion

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAnamnesis_tblRespuestaAnamnesis", Storage="_tblAnamnesis", ThisKey="intFkAnamnesis", OtherKey="intPkAnamnesis", IsForeignKey=true)]
		public tblAnamnesis tblAnamnesis
		{
			get
			{
				return this._tblAnamnesis.Entity;
			}
			set
			{
				tblAnamnesis previousValue = this._tblAnamnesis.Entity;
				if (((previousValue != value) 
							|| (this._tblAnamnesis.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblAnamnesis.Entity = null;
						previousValue.tblRespuestaAnamnesis.Remove(this);
					}
					this._tblAnamnesis.Entity = value;
					if ((value != null))
					{
						value.tblRespuestaAnamnesis.Add(this);
						this._intFkAnamnesis = value.intPkAnamnesis;
					}
					else
					{
						this._intFkAnamnesis = default(int);
					}
					this.SendPropertyChanged("tblAnamnesis");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEncuestaInicial_tblRespuestaAnamnesis", Storage="_tblEncuestaInicial", ThisKey="intFkEncuestaInicial", OtherKey="intPkEncuestaInicial", IsForeignKey=true)]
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
						previousValue.tblRespuestaAnamnesis.Remove(this);
					}
					this._tblEncuestaInicial.Entity = value;
					if ((value != null))
					{
						value.tblRespuestaAnamnesis.Add(this);
						this._intFkEncuestaInicial = value.intPkEncuestaInicial;
					}
					else
					{
						this._intFkEncuestaInicial = default(int);
					}
					this.SendPropertyChanged("tblEncuestaInicial");
				}
			}
		}
		
		#endregion

        #region Eventos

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

		#endregion
	}
}
#pragma warning restore 1591
