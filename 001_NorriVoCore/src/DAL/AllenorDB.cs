/*
 * Maps three SQL Server tables to LINQ to SQL entity classes, so a DataContext can query, insert
 * and update their rows as objects. Each class keeps one private field per column, and the Column
 * attribute's Storage names that field so LINQ to SQL can load it directly. Each public property
 * setter first checks whether the value really changed, then raises PropertyChanging, stores the
 * value and raises PropertyChanged with the property's name. The shared static empty
 * PropertyChanging argument and the two protected Send methods carry these notifications, which
 * the DataContext's change tracker and any UI bindings both listen to.
 */
using System.Data.Linq.Mapping;
using System.Data;
using System;
using System.ComponentModel;
namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Mapped to dbo.tblDocumentosSoporte_Configuracion. It has no associations, so each row stands
	/// alone and any link to other tables is made by hand in queries. The Nullable fields match the
	/// columns whose DbType lacks NOT NULL, so a NULL read from the database loads without error.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDocumentosSoporte_Configuracion")]
	public class tblDocumentosSoporte_Configuracion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Created once and shared by every instance, so raising PropertyChanging allocates
		/// nothing. Its property name is String.Empty, so listeners learn that some property is
		/// about to change but not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Set by the database on insert, because the column is IDENTITY. On a new object it stays
		/// 0 until SubmitChanges reads the generated value back.
		/// </summary>
		private int _intPkIdDocumentoSoporte;
		
		private string _strNombreResolucion;
		
		private int _intNumeracionInicial;
		
		private int _intNumeracionFinal;
		
		private int _intNumeracionActual;
		
		private bool _bitEstado;
		
		private string _strPrefijo;
		
		/// <summary>
		/// A long, because the column is BigInt; an int field would not hold values above
		/// 2,147,483,647.
		/// </summary>
		private long _intResolucion;
		
		/// <summary>
		/// Null means the column is NULL. HasValue must be checked before reading Value.
		/// </summary>
		private System.Nullable<System.DateTime> _dtmFechaVencimiento;
		
		/// <summary>
		/// Nullable here, while the column of the same name in
		/// tblDocumentosSoporte_DescuentosRecargos is Int NOT NULL and maps to a plain int.
		/// </summary>
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<int> _intIdSucursal;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to build objects from query results. On
		/// an object created in code, fields keep CLR defaults (0, false, null) until set, so
		/// strNombreResolucion and strPrefijo are null even though their columns are NOT NULL.
		/// </summary>
		public tblDocumentosSoporte_Configuracion()
		{
		}
		
		/// <summary>
		/// AutoSync.OnInsert together with IsDbGenerated makes LINQ to SQL leave this column out of
		/// the INSERT and then copy the new identity into _intPkIdDocumentoSoporte. Being the
		/// primary key, it also identifies the row in UPDATE and DELETE statements and in the
		/// DataContext's identity cache.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdDocumentoSoporte", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdDocumentoSoporte
		{
			get
			{
				return this._intPkIdDocumentoSoporte;
			}
			set
			{
				// Assigning the current value again returns here without raising either event, so
				// the change tracker does not see the row as modified.
				if ((this._intPkIdDocumentoSoporte != value))
				{
					// PropertyChanging must fire before the field is overwritten, so the change
					// tracker can copy the original values while they are still intact. Raising it
					// after the assignment would lose the old value used for concurrency checks.
					this.SendPropertyChanging();
					this._intPkIdDocumentoSoporte = value;
					this.SendPropertyChanged("intPkIdDocumentoSoporte");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false mirrors the NOT NULL in DbType. The setter does not check for null, so a
		/// null assigned here is only rejected by the database when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreResolucion", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strNombreResolucion
		{
			get
			{
				return this._strNombreResolucion;
			}
			set
			{
				if ((this._strNombreResolucion != value))
				{
					this.SendPropertyChanging();
					this._strNombreResolucion = value;
					this.SendPropertyChanged("strNombreResolucion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeracionInicial", DbType="Int NOT NULL")]
		public int intNumeracionInicial
		{
			get
			{
				return this._intNumeracionInicial;
			}
			set
			{
				if ((this._intNumeracionInicial != value))
				{
					this.SendPropertyChanging();
					this._intNumeracionInicial = value;
					this.SendPropertyChanged("intNumeracionInicial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeracionFinal", DbType="Int NOT NULL")]
		public int intNumeracionFinal
		{
			get
			{
				return this._intNumeracionFinal;
			}
			set
			{
				if ((this._intNumeracionFinal != value))
				{
					this.SendPropertyChanging();
					this._intNumeracionFinal = value;
					this.SendPropertyChanged("intNumeracionFinal");
				}
			}
		}
		
		/// <summary>
		/// Like intNumeracionInicial and intNumeracionFinal, this is a plain int with no range
		/// check in the setter, so any value, including a negative one, is accepted and saved as
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeracionActual", DbType="Int NOT NULL")]
		public int intNumeracionActual
		{
			get
			{
				return this._intNumeracionActual;
			}
			set
			{
				if ((this._intNumeracionActual != value))
				{
					this.SendPropertyChanging();
					this._intNumeracionActual = value;
					this.SendPropertyChanged("intNumeracionActual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit NOT NULL")]
		public bool bitEstado
		{
			get
			{
				return this._bitEstado;
			}
			set
			{
				if ((this._bitEstado != value))
				{
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strPrefijo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strPrefijo
		{
			get
			{
				return this._strPrefijo;
			}
			set
			{
				if ((this._strPrefijo != value))
				{
					this.SendPropertyChanging();
					this._strPrefijo = value;
					this.SendPropertyChanged("strPrefijo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intResolucion", DbType="BigInt NOT NULL")]
		public long intResolucion
		{
			get
			{
				return this._intResolucion;
			}
			set
			{
				if ((this._intResolucion != value))
				{
					this.SendPropertyChanging();
					this._intResolucion = value;
					this.SendPropertyChanged("intResolucion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaVencimiento", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaVencimiento
		{
			get
			{
				return this._dtmFechaVencimiento;
			}
			set
			{
				// Comparing two Nullable values with != treats null and null as equal. Setting
				// null on a property that is already null therefore raises no events, while null
				// versus any date counts as a change.
				if ((this._dtmFechaVencimiento != value))
				{
					this.SendPropertyChanging();
					this._dtmFechaVencimiento = value;
					this.SendPropertyChanged("dtmFechaVencimiento");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdSucursal", DbType="Int")]
		public System.Nullable<int> intIdSucursal
		{
			get
			{
				return this._intIdSucursal;
			}
			set
			{
				if ((this._intIdSucursal != value))
				{
					this.SendPropertyChanging();
					this._intIdSucursal = value;
					this.SendPropertyChanged("intIdSucursal");
				}
			}
		}
		
		/// <summary>
		/// Subscribed by the DataContext when it tracks this object, and possibly by other
		/// listeners. Each listener receives the same empty-named argument object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can add work before a property changes. Does nothing when there
		/// are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates a new argument object for each change, because unlike PropertyChanging it
		/// carries the property name. The string literals passed by the setters must match the
		/// property names exactly, or bindings keyed on the name will not refresh.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Mapped to dbo.tblRutinasClientes. It follows the same notification pattern as the other two
	/// classes, but has more nullable columns and one Text column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRutinasClientes")]
	public class tblRutinasClientes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This static instance belongs to this class alone; each class in this file declares its
		/// own copy.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPKRutina;
		
		private string _strIdentificacionCliente;
		
		private string _strDescripcion;
		
		private int _intDiasRutina;
		
		private bool _bitActivo;
		
		private int _intEmpresa;
		
		private string _strUsuarioCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaCreacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private System.Nullable<System.DateTime> _datVigencia;
		
		private System.Nullable<int> _intPlantilla;
		
		private System.Nullable<int> _intTipoRutina;
		
		private string _strComentarios;
		
		private System.Nullable<bool> _bitSolicitaMedicion;
		
		private System.Nullable<int> _intMedicion;
		
		private string _strCiclo;
		
		private string _strIdentificacionEmpleado;
		
		private System.Nullable<bool> _bitMostrar_mensaje_app;
		
		/// <summary>
		/// Fields keep CLR defaults until set: intDiasRutina and intEmpresa are 0 and bitActivo is
		/// false. These values are written as they are when the row is inserted, because those
		/// columns are NOT NULL.
		/// </summary>
		public tblRutinasClientes()
		{
		}
		
		/// <summary>
		/// Identity primary key, handled like intPkIdDocumentoSoporte: the database generates it on
		/// insert and LINQ to SQL copies it back into _intPKRutina.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKRutina", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKRutina
		{
			get
			{
				return this._intPKRutina;
			}
			set
			{
				if ((this._intPKRutina != value))
				{
					this.SendPropertyChanging();
					this._intPKRutina = value;
					this.SendPropertyChanged("intPKRutina");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50) stores Unicode text of at most 50 characters. The setter does not enforce
		/// this length, so a longer value is only caught by the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionCliente", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strIdentificacionCliente
		{
			get
			{
				return this._strIdentificacionCliente;
			}
			set
			{
				// For strings, != compares contents, not references. A different string object
				// with the same text does not count as a change, while a change of letter case
				// does.
				if ((this._strIdentificacionCliente != value))
				{
					this.SendPropertyChanging();
					this._strIdentificacionCliente = value;
					this.SendPropertyChanged("strIdentificacionCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasRutina", DbType="Int NOT NULL")]
		public int intDiasRutina
		{
			get
			{
				return this._intDiasRutina;
			}
			set
			{
				if ((this._intDiasRutina != value))
				{
					this.SendPropertyChanging();
					this._intDiasRutina = value;
					this.SendPropertyChanged("intDiasRutina");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaCreacion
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datVigencia", DbType="DateTime")]
		public System.Nullable<System.DateTime> datVigencia
		{
			get
			{
				return this._datVigencia;
			}
			set
			{
				if ((this._datVigencia != value))
				{
					this.SendPropertyChanging();
					this._datVigencia = value;
					this.SendPropertyChanged("datVigencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPlantilla", DbType="Int")]
		public System.Nullable<int> intPlantilla
		{
			get
			{
				return this._intPlantilla;
			}
			set
			{
				if ((this._intPlantilla != value))
				{
					this.SendPropertyChanging();
					this._intPlantilla = value;
					this.SendPropertyChanged("intPlantilla");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTipoRutina", DbType="Int")]
		public System.Nullable<int> intTipoRutina
		{
			get
			{
				return this._intTipoRutina;
			}
			set
			{
				if ((this._intTipoRutina != value))
				{
					this.SendPropertyChanging();
					this._intTipoRutina = value;
					this.SendPropertyChanged("intTipoRutina");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency WHERE clause,
		/// which SQL Server cannot build with = on a Text column. Concurrent edits to
		/// strComentarios alone are therefore not detected as conflicts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strComentarios", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string strComentarios
		{
			get
			{
				return this._strComentarios;
			}
			set
			{
				if ((this._strComentarios != value))
				{
					this.SendPropertyChanging();
					this._strComentarios = value;
					this.SendPropertyChanged("strComentarios");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSolicitaMedicion", DbType="Bit")]
		public System.Nullable<bool> bitSolicitaMedicion
		{
			get
			{
				return this._bitSolicitaMedicion;
			}
			set
			{
				// This nullable bool has three states: true, false and null. Going from null to
				// false counts as a change, and both events fire.
				if ((this._bitSolicitaMedicion != value))
				{
					this.SendPropertyChanging();
					this._bitSolicitaMedicion = value;
					this.SendPropertyChanged("bitSolicitaMedicion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMedicion", DbType="Int")]
		public System.Nullable<int> intMedicion
		{
			get
			{
				return this._intMedicion;
			}
			set
			{
				if ((this._intMedicion != value))
				{
					this.SendPropertyChanging();
					this._intMedicion = value;
					this.SendPropertyChanged("intMedicion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCiclo", DbType="NVarChar(50)")]
		public string strCiclo
		{
			get
			{
				return this._strCiclo;
			}
			set
			{
				if ((this._strCiclo != value))
				{
					this.SendPropertyChanging();
					this._strCiclo = value;
					this.SendPropertyChanged("strCiclo");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) has no length limit but stores non-Unicode text, unlike the NVarChar
		/// columns of this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionEmpleado", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._strIdentificacionEmpleado = value;
					this.SendPropertyChanged("strIdentificacionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitMostrar_mensaje_app", DbType="Bit")]
		public System.Nullable<bool> bitMostrar_mensaje_app
		{
			get
			{
				return this._bitMostrar_mensaje_app;
			}
			set
			{
				if ((this._bitMostrar_mensaje_app != value))
				{
					this.SendPropertyChanging();
					this._bitMostrar_mensaje_app = value;
					this.SendPropertyChanged("bitMostrar_mensaje_app");
				}
			}
		}
		
		/// <summary>
		/// Same contract as in tblDocumentosSoporte_Configuracion: the DataContext subscribes to
		/// PropertyChanging to learn when to keep an original copy of the object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised from every setter of this class before its field is overwritten.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Receives the exact property name from each setter, for listeners that refresh one
		/// property at a time.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
namespace NorriVo.Core.DAL
{
	/// <summary>
	/// Mapped to dbo.tblDocumentosSoporte_DescuentosRecargos. Every non-key column here is NOT
	/// NULL, so the only Nullable-free mapping in this file is in this class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDocumentosSoporte_DescuentosRecargos")]
	public class tblDocumentosSoporte_DescuentosRecargos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This class's own shared empty PropertyChanging argument, used by every setter below.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdDescuentoRecargoProductoServicio;
		
		private int _intFkIdTipoDescuentoRecargo;
		
		private string _strTipoDescuento;
		
		private int _intFkIdCodigoDescuento;
		
		private string _strCodigoDescuento;
		
		private string _strRazonDescuentoRecargo;
		
		/// <summary>
		/// Double maps to the SQL Float column, so amounts are binary floating point. A value like
		/// 0.1 is stored approximately, and sums of these fields can differ slightly from decimal
		/// arithmetic.
		/// </summary>
		private double _fltTotalCargoProductos;
		
		private double _fltTotalDescuentoProductos;
		
		private double _fltCantidadBase;
		
		private int _intFkIdDocumentoSoporte;
		
		/// <summary>
		/// Plain int, because this column is Int NOT NULL here. Reading a NULL into it would make
		/// LINQ to SQL throw while loading the row.
		/// </summary>
		private int _cdgimnasio;
		
		private int _intFkIdSucursal;
		
		/// <summary>
		/// A new object starts with all doubles at 0.0 and all strings null. The three VarChar(MAX)
		/// NOT NULL strings must be set before submitting.
		/// </summary>
		public tblDocumentosSoporte_DescuentosRecargos()
		{
		}
		
		/// <summary>
		/// Identity primary key: LINQ to SQL leaves it out of the INSERT and copies the generated
		/// value back into _intPkIdDescuentoRecargoProductoServicio afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdDescuentoRecargoProductoServicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdDescuentoRecargoProductoServicio
		{
			get
			{
				return this._intPkIdDescuentoRecargoProductoServicio;
			}
			set
			{
				if ((this._intPkIdDescuentoRecargoProductoServicio != value))
				{
					this.SendPropertyChanging();
					this._intPkIdDescuentoRecargoProductoServicio = value;
					this.SendPropertyChanged("intPkIdDescuentoRecargoProductoServicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoDescuentoRecargo", DbType="Int NOT NULL")]
		public int intFkIdTipoDescuentoRecargo
		{
			get
			{
				return this._intFkIdTipoDescuentoRecargo;
			}
			set
			{
				if ((this._intFkIdTipoDescuentoRecargo != value))
				{
					this.SendPropertyChanging();
					this._intFkIdTipoDescuentoRecargo = value;
					this.SendPropertyChanged("intFkIdTipoDescuentoRecargo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoDescuento", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strTipoDescuento
		{
			get
			{
				return this._strTipoDescuento;
			}
			set
			{
				if ((this._strTipoDescuento != value))
				{
					this.SendPropertyChanging();
					this._strTipoDescuento = value;
					this.SendPropertyChanged("strTipoDescuento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdCodigoDescuento", DbType="Int NOT NULL")]
		public int intFkIdCodigoDescuento
		{
			get
			{
				return this._intFkIdCodigoDescuento;
			}
			set
			{
				if ((this._intFkIdCodigoDescuento != value))
				{
					this.SendPropertyChanging();
					this._intFkIdCodigoDescuento = value;
					this.SendPropertyChanged("intFkIdCodigoDescuento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigoDescuento", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strCodigoDescuento
		{
			get
			{
				return this._strCodigoDescuento;
			}
			set
			{
				if ((this._strCodigoDescuento != value))
				{
					this.SendPropertyChanging();
					this._strCodigoDescuento = value;
					this.SendPropertyChanged("strCodigoDescuento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRazonDescuentoRecargo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strRazonDescuentoRecargo
		{
			get
			{
				return this._strRazonDescuentoRecargo;
			}
			set
			{
				if ((this._strRazonDescuentoRecargo != value))
				{
					this.SendPropertyChanging();
					this._strRazonDescuentoRecargo = value;
					this.SendPropertyChanged("strRazonDescuentoRecargo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalCargoProductos", DbType="Float NOT NULL")]
		public double fltTotalCargoProductos
		{
			get
			{
				return this._fltTotalCargoProductos;
			}
			set
			{
				// With double, != is true whenever either side is NaN. Assigning NaN over NaN
				// therefore raises both events every time, while 0.0 and -0.0 count as equal, so
				// changing one into the other raises no events.
				if ((this._fltTotalCargoProductos != value))
				{
					this.SendPropertyChanging();
					this._fltTotalCargoProductos = value;
					this.SendPropertyChanged("fltTotalCargoProductos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltTotalDescuentoProductos", DbType="Float NOT NULL")]
		public double fltTotalDescuentoProductos
		{
			get
			{
				return this._fltTotalDescuentoProductos;
			}
			set
			{
				if ((this._fltTotalDescuentoProductos != value))
				{
					this.SendPropertyChanging();
					this._fltTotalDescuentoProductos = value;
					this.SendPropertyChanged("fltTotalDescuentoProductos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltCantidadBase", DbType="Float NOT NULL")]
		public double fltCantidadBase
		{
			get
			{
				return this._fltCantidadBase;
			}
			set
			{
				if ((this._fltCantidadBase != value))
				{
					this.SendPropertyChanging();
					this._fltCantidadBase = value;
					this.SendPropertyChanged("fltCantidadBase");
				}
			}
		}
		
		/// <summary>
		/// No Association attribute goes with this column, so LINQ to SQL treats it as a plain int.
		/// Queries must join it to another table explicitly, and nothing in this class checks that
		/// a matching row exists.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdDocumentoSoporte", DbType="Int NOT NULL")]
		public int intFkIdDocumentoSoporte
		{
			get
			{
				return this._intFkIdDocumentoSoporte;
			}
			set
			{
				if ((this._intFkIdDocumentoSoporte != value))
				{
					this.SendPropertyChanging();
					this._intFkIdDocumentoSoporte = value;
					this.SendPropertyChanged("intFkIdDocumentoSoporte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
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
		
		/// <summary>
		/// Int NOT NULL: a new object defaults to 0, and that value is written unless the property
		/// is set first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdSucursal", DbType="Int NOT NULL")]
		public int intFkIdSucursal
		{
			get
			{
				return this._intFkIdSucursal;
			}
			set
			{
				if ((this._intFkIdSucursal != value))
				{
					this.SendPropertyChanging();
					this._intFkIdSucursal = value;
					this.SendPropertyChanged("intFkIdSucursal");
				}
			}
		}
		
		/// <summary>
		/// Raised by this class's setters only when a value really changes, after the != check.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging only if at least one handler is attached, passing this object as
		/// sender.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises PropertyChanged with a new argument object that carries the given name. It has no
		/// effect when no one has subscribed.
		/// </summary>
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
