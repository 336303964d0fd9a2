/*
 * Maps each row of the SQL Server table dbo.gim_empleados to one object through LINQ to SQL
 * attributes, with one private field per column and one public property over it. The key is the
 * pair cdgimnasio and emp_identifi, while cdempleado is an identity value the database fills in.
 * Each setter follows the same path: when the new value equals the stored one it does nothing;
 * otherwise it calls the matching partial Changing hook, raises PropertyChanging, stores the
 * value, raises PropertyChanged with the property name and calls the partial Changed hook. Rows
 * read by a DataContext are written straight into the fields named by Storage, so loading fires
 * none of these hooks or events.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_empleados")]
	public partial class gim_empleados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// nothing is allocated per set. Handlers cannot learn from these arguments which property
		/// is about to change; the name is only carried by PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity column. On a new object it holds 0 until the database
		/// returns the generated value after insert.
		/// </summary>
		private int _cdempleado;
		
		/// <summary>
		/// One half of the composite key with _emp_identifi. Because it is a value type, a new
		/// object starts at 0, and that 0 is what gets inserted unless a value is assigned first.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// The other half of the key. It starts null on a new object and needs a value before
		/// insert because the column is NOT NULL.
		/// </summary>
		private string _emp_identifi;
		
		private string _emp_identificacionString;
		
		/// <summary>
		/// Nullable value-type fields such as this one start as null on a new object, which the
		/// mapping writes as a NULL column value.
		/// </summary>
		private System.Nullable<int> _emp_tipo_identifi;
		
		private string _emp_nombre;
		
		private string _emp_primer_apellido;
		
		private string _emp_segundo_apellido;
		
		private System.Nullable<System.DateTime> _emp_fecha_nacimien;
		
		/// <summary>
		/// Kept as a double because the column is Float. A 10-digit number such as 3001234567 is
		/// below 2^53 and round-trips exactly, but a leading zero cannot be kept, since 0123 and
		/// 123 are the same number.
		/// </summary>
		private System.Nullable<double> _emp_telefono;
		
		private System.Nullable<double> _emp_celular;
		
		private string _emp_nrooficina;
		
		private string _emp_nroemergencia;
		
		private string _emp_direccio;
		
		private System.Nullable<int> _emp_barriovive;
		
		private string _emp_mail;
		
		private System.Nullable<short> _emp_sexo;
		
		private string _emp_gruposanguineo;
		
		private System.Nullable<int> _emp_codigo_profesio;
		
		private System.Nullable<int> _emp_nrohijos;
		
		private System.Nullable<int> _emp_codigo_cargo;
		
		private System.Nullable<bool> _emp_estado;
		
		/// <summary>
		/// Image bytes wrapped in Binary. A null reference here means the column is NULL.
		/// </summary>
		private System.Data.Linq.Binary _emp_foto;
		
		private string _emp_observaciones;
		
		private System.Nullable<System.DateTime> _emp_fecha_ingreso;
		
		private System.Nullable<double> _emp_sueldo;
		
		private string _emp_codigo_contrata;
		
		/// <summary>
		/// A plain int over a NOT NULL column, so a new object carries 0 here unless a value is
		/// assigned before insert.
		/// </summary>
		private int _emp_modificado;
		
		private System.Nullable<int> _emp_sucursal;
		
		private string _emp_strEmpresa;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<double> _emp_Coequipero;
		
		private System.Nullable<int> _emp_tipoEmpleado;
		
		private System.Nullable<bool> _bool_Modificado_Medisoft;
		
		/// <summary>
		/// Starts null, yet it maps to a NOT NULL column with CanBeNull=false, so it needs a value
		/// before the object is inserted.
		/// </summary>
		private string _bits_replica;
		
		private System.Nullable<bool> _bitEsGerente;
		
		private System.Nullable<int> _epm_cod_tarjeta;
		
		private System.Nullable<bool> _bitEstadoEspecialidad;
		
		private System.Nullable<bool> _emp_sin_huella;
		
		private System.Nullable<bool> _bitExtranjero;
		
		private string _emp_strcodtarjeta;
		
		private string _RUC;
		
		private System.Nullable<int> _inttipo_persona;
		
		private System.Nullable<bool> _bitCarnetdevacunaciondeCOVID19;
		
		private System.Data.Linq.Binary _IMGCarnetdevacunaciondeCOVID19;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks come in a pair per column. Changing receives the incoming value before
    /// anything is stored; Changed runs after the field and PropertyChanged are updated. When no
    /// other part of this partial class implements a hook, its call does nothing and costs nothing.
    /// A Changing hook that throws stops the set before any event fires or the field changes.
    /// </summary>
    partial void OnCreated();
    partial void OncdempleadoChanging(int value);
    partial void OncdempleadoChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onemp_identifiChanging(string value);
    partial void Onemp_identifiChanged();
    partial void Onemp_identificacionStringChanging(string value);
    partial void Onemp_identificacionStringChanged();
    partial void Onemp_tipo_identifiChanging(System.Nullable<int> value);
    partial void Onemp_tipo_identifiChanged();
    partial void Onemp_nombreChanging(string value);
    partial void Onemp_nombreChanged();
    partial void Onemp_primer_apellidoChanging(string value);
    partial void Onemp_primer_apellidoChanged();
    partial void Onemp_segundo_apellidoChanging(string value);
    partial void Onemp_segundo_apellidoChanged();
    partial void Onemp_fecha_nacimienChanging(System.Nullable<System.DateTime> value);
    partial void Onemp_fecha_nacimienChanged();
    partial void Onemp_telefonoChanging(System.Nullable<double> value);
    partial void Onemp_telefonoChanged();
    partial void Onemp_celularChanging(System.Nullable<double> value);
    partial void Onemp_celularChanged();
    partial void Onemp_nrooficinaChanging(string value);
    partial void Onemp_nrooficinaChanged();
    partial void Onemp_nroemergenciaChanging(string value);
    partial void Onemp_nroemergenciaChanged();
    partial void Onemp_direccioChanging(string value);
    partial void Onemp_direccioChanged();
    partial void Onemp_barrioviveChanging(System.Nullable<int> value);
    partial void Onemp_barrioviveChanged();
    partial void Onemp_mailChanging(string value);
    partial void Onemp_mailChanged();
    partial void Onemp_sexoChanging(System.Nullable<short> value);
    partial void Onemp_sexoChanged();
    partial void Onemp_gruposanguineoChanging(string value);
    partial void Onemp_gruposanguineoChanged();
    partial void Onemp_codigo_profesioChanging(System.Nullable<int> value);
    partial void Onemp_codigo_profesioChanged();
    partial void Onemp_nrohijosChanging(System.Nullable<int> value);
    partial void Onemp_nrohijosChanged();
    partial void Onemp_codigo_cargoChanging(System.Nullable<int> value);
    partial void Onemp_codigo_cargoChanged();
    partial void Onemp_estadoChanging(System.Nullable<bool> value);
    partial void Onemp_estadoChanged();
    partial void Onemp_fotoChanging(System.Data.Linq.Binary value);
    partial void Onemp_fotoChanged();
    partial void Onemp_observacionesChanging(string value);
    partial void Onemp_observacionesChanged();
    partial void Onemp_fecha_ingresoChanging(System.Nullable<System.DateTime> value);
    partial void Onemp_fecha_ingresoChanged();
    partial void Onemp_sueldoChanging(System.Nullable<double> value);
    partial void Onemp_sueldoChanged();
    partial void Onemp_codigo_contrataChanging(string value);
    partial void Onemp_codigo_contrataChanged();
    partial void Onemp_modificadoChanging(int value);
    partial void Onemp_modificadoChanged();
    partial void Onemp_sucursalChanging(System.Nullable<int> value);
    partial void Onemp_sucursalChanged();
    partial void Onemp_strEmpresaChanging(string value);
    partial void Onemp_strEmpresaChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void Onemp_CoequiperoChanging(System.Nullable<double> value);
    partial void Onemp_CoequiperoChanged();
    partial void Onemp_tipoEmpleadoChanging(System.Nullable<int> value);
    partial void Onemp_tipoEmpleadoChanged();
    partial void Onbool_Modificado_MedisoftChanging(System.Nullable<bool> value);
    partial void Onbool_Modificado_MedisoftChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OnbitEsGerenteChanging(System.Nullable<bool> value);
    partial void OnbitEsGerenteChanged();
    partial void Onepm_cod_tarjetaChanging(System.Nullable<int> value);
    partial void Onepm_cod_tarjetaChanged();
    partial void OnbitEstadoEspecialidadChanging(System.Nullable<bool> value);
    partial void OnbitEstadoEspecialidadChanged();
    partial void Onemp_sin_huellaChanging(System.Nullable<bool> value);
    partial void Onemp_sin_huellaChanged();
    partial void OnbitExtranjeroChanging(System.Nullable<bool> value);
    partial void OnbitExtranjeroChanged();
    partial void Onemp_strcodtarjetaChanging(string value);
    partial void Onemp_strcodtarjetaChanged();
    partial void OnRUCChanging(string value);
    partial void OnRUCChanged();
    partial void Oninttipo_personaChanging(System.Nullable<int> value);
    partial void Oninttipo_personaChanged();
    partial void OnbitCarnetdevacunaciondeCOVID19Changing(System.Nullable<bool> value);
    partial void OnbitCarnetdevacunaciondeCOVID19Changed();
    partial void OnIMGCarnetdevacunaciondeCOVID19Changing(System.Data.Linq.Binary value);
    partial void OnIMGCarnetdevacunaciondeCOVID19Changed();
    #endregion
		
		/// <summary>
		/// Field initializers run first, so OnCreated sees every field at its default (null
		/// references, zeros and null nullables) and can assign starting values. LINQ to SQL also
		/// calls this constructor when it materializes a row, before it fills the fields.
		/// </summary>
		public gim_empleados()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated keeps this member out of the INSERT. AutoSync.Always reads it back after
		/// each insert and update, so any value assigned here before submit is replaced by the
		/// database's value. It is not part of the key, so the DataContext tells objects apart by
		/// cdgimnasio and emp_identifi, not by this number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdempleado", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int cdempleado
		{
			get
			{
				return this._cdempleado;
			}
			set
			{
				// A plain int comparison. Assigning the current value again raises no events and
				// leaves the change tracker untouched.
				if ((this._cdempleado != value))
				{
					// The hook runs first, then PropertyChanging, then the store. A throwing hook
					// aborts before any listener is told. The tracker's PropertyChanging handler
					// has to run while the field still holds the old value, so it can keep the
					// original for the concurrency check of the UPDATE.
					this.OncdempleadoChanging(value);
					this.SendPropertyChanging();
					this._cdempleado = value;
					// PropertyChanged comes after the store, so a handler that reads cdempleado
					// sees the new value. The Changed hook runs last, after all listeners.
					this.SendPropertyChanged("cdempleado");
					this.OncdempleadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Together with emp_identifi this forms the object's identity in the DataContext's
		/// identity cache. LINQ to SQL does not accept a change to a key member of a tracked object
		/// on submit, so a different key means a different row, not an edit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(15) NOT NULL and a key member. The setter checks neither length nor null; those
		/// limits come only from the column definition.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string emp_identifi
		{
			get
			{
				return this._emp_identifi;
			}
			set
			{
				// Strings are compared by value, so an equal string built elsewhere is treated as
				// no change. Null against null also counts as equal.
				if ((this._emp_identifi != value))
				{
					this.Onemp_identifiChanging(value);
					this.SendPropertyChanging();
					this._emp_identifi = value;
					this.SendPropertyChanged("emp_identifi");
					this.Onemp_identifiChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) has no practical length bound, unlike the 15-character key column. Nothing
		/// in this class keeps the two values in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_identificacionString", DbType="VarChar(MAX)")]
		public string emp_identificacionString
		{
			get
			{
				return this._emp_identificacionString;
			}
			set
			{
				if ((this._emp_identificacionString != value))
				{
					this.Onemp_identificacionStringChanging(value);
					this.SendPropertyChanging();
					this._emp_identificacionString = value;
					this.SendPropertyChanged("emp_identificacionString");
					this.Onemp_identificacionStringChanged();
				}
			}
		}
		
		/// <summary>
		/// A lifted comparison on int?. Null against null counts as equal, so clearing a value that
		/// is already null raises nothing, while null to 0 does count as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_tipo_identifi", DbType="Int")]
		public System.Nullable<int> emp_tipo_identifi
		{
			get
			{
				return this._emp_tipo_identifi;
			}
			set
			{
				if ((this._emp_tipo_identifi != value))
				{
					this.Onemp_tipo_identifiChanging(value);
					this.SendPropertyChanging();
					this._emp_tipo_identifi = value;
					this.SendPropertyChanged("emp_tipo_identifi");
					this.Onemp_tipo_identifiChanged();
				}
			}
		}
		
		/// <summary>
		/// The three name parts are separate VarChar(50) columns. No trimming or joining happens
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nombre", DbType="VarChar(50)")]
		public string emp_nombre
		{
			get
			{
				return this._emp_nombre;
			}
			set
			{
				if ((this._emp_nombre != value))
				{
					this.Onemp_nombreChanging(value);
					this.SendPropertyChanging();
					this._emp_nombre = value;
					this.SendPropertyChanged("emp_nombre");
					this.Onemp_nombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_primer_apellido", DbType="VarChar(50)")]
		public string emp_primer_apellido
		{
			get
			{
				return this._emp_primer_apellido;
			}
			set
			{
				if ((this._emp_primer_apellido != value))
				{
					this.Onemp_primer_apellidoChanging(value);
					this.SendPropertyChanging();
					this._emp_primer_apellido = value;
					this.SendPropertyChanged("emp_primer_apellido");
					this.Onemp_primer_apellidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_segundo_apellido", DbType="VarChar(50)")]
		public string emp_segundo_apellido
		{
			get
			{
				return this._emp_segundo_apellido;
			}
			set
			{
				if ((this._emp_segundo_apellido != value))
				{
					this.Onemp_segundo_apellidoChanging(value);
					this.SendPropertyChanging();
					this._emp_segundo_apellido = value;
					this.SendPropertyChanged("emp_segundo_apellido");
					this.Onemp_segundo_apellidoChanged();
				}
			}
		}
		
		/// <summary>
		/// The SQL DateTime column stores no Kind, so a value read back arrives with Kind
		/// Unspecified. Its precision is about 3.33 ms, so a time of 10:00:00.002 comes back as
		/// 10:00:00.003.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_fecha_nacimien", DbType="DateTime")]
		public System.Nullable<System.DateTime> emp_fecha_nacimien
		{
			get
			{
				return this._emp_fecha_nacimien;
			}
			set
			{
				if ((this._emp_fecha_nacimien != value))
				{
					this.Onemp_fecha_nacimienChanging(value);
					this.SendPropertyChanging();
					this._emp_fecha_nacimien = value;
					this.SendPropertyChanged("emp_fecha_nacimien");
					this.Onemp_fecha_nacimienChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_telefono", DbType="Float")]
		public System.Nullable<double> emp_telefono
		{
			get
			{
				return this._emp_telefono;
			}
			set
			{
				// A lifted comparison on double?. NaN compares unequal to itself, so assigning NaN
				// over NaN raises the events every time.
				if ((this._emp_telefono != value))
				{
					this.Onemp_telefonoChanging(value);
					this.SendPropertyChanging();
					this._emp_telefono = value;
					this.SendPropertyChanged("emp_telefono");
					this.Onemp_telefonoChanged();
				}
			}
		}
		
		/// <summary>
		/// The same Float mapping as emp_telefono. Only the numeric value is kept, so separators or
		/// a plus sign cannot be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_celular", DbType="Float")]
		public System.Nullable<double> emp_celular
		{
			get
			{
				return this._emp_celular;
			}
			set
			{
				if ((this._emp_celular != value))
				{
					this.Onemp_celularChanging(value);
					this.SendPropertyChanging();
					this._emp_celular = value;
					this.SendPropertyChanged("emp_celular");
					this.Onemp_celularChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the two Float phone columns, this one and emp_nroemergencia are text, so digits,
		/// separators and leading zeros are kept as typed, up to 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nrooficina", DbType="VarChar(50)")]
		public string emp_nrooficina
		{
			get
			{
				return this._emp_nrooficina;
			}
			set
			{
				if ((this._emp_nrooficina != value))
				{
					this.Onemp_nrooficinaChanging(value);
					this.SendPropertyChanging();
					this._emp_nrooficina = value;
					this.SendPropertyChanged("emp_nrooficina");
					this.Onemp_nrooficinaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nroemergencia", DbType="VarChar(50)")]
		public string emp_nroemergencia
		{
			get
			{
				return this._emp_nroemergencia;
			}
			set
			{
				if ((this._emp_nroemergencia != value))
				{
					this.Onemp_nroemergenciaChanging(value);
					this.SendPropertyChanging();
					this._emp_nroemergencia = value;
					this.SendPropertyChanged("emp_nroemergencia");
					this.Onemp_nroemergenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_direccio", DbType="VarChar(50)")]
		public string emp_direccio
		{
			get
			{
				return this._emp_direccio;
			}
			set
			{
				if ((this._emp_direccio != value))
				{
					this.Onemp_direccioChanging(value);
					this.SendPropertyChanging();
					this._emp_direccio = value;
					this.SendPropertyChanged("emp_direccio");
					this.Onemp_direccioChanged();
				}
			}
		}
		
		/// <summary>
		/// Only a number is stored here. No association attribute links it to another table, so the
		/// object has no navigation property for it and joins have to be written in queries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_barriovive", DbType="Int")]
		public System.Nullable<int> emp_barriovive
		{
			get
			{
				return this._emp_barriovive;
			}
			set
			{
				if ((this._emp_barriovive != value))
				{
					this.Onemp_barrioviveChanging(value);
					this.SendPropertyChanging();
					this._emp_barriovive = value;
					this.SendPropertyChanged("emp_barriovive");
					this.Onemp_barrioviveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_mail", DbType="VarChar(50)")]
		public string emp_mail
		{
			get
			{
				return this._emp_mail;
			}
			set
			{
				if ((this._emp_mail != value))
				{
					this.Onemp_mailChanging(value);
					this.SendPropertyChanging();
					this._emp_mail = value;
					this.SendPropertyChanged("emp_mail");
					this.Onemp_mailChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so only -32768 to 32767 fit. This class does not define what
		/// each number means.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sexo", DbType="SmallInt")]
		public System.Nullable<short> emp_sexo
		{
			get
			{
				return this._emp_sexo;
			}
			set
			{
				if ((this._emp_sexo != value))
				{
					this.Onemp_sexoChanging(value);
					this.SendPropertyChanging();
					this._emp_sexo = value;
					this.SendPropertyChanged("emp_sexo");
					this.Onemp_sexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_gruposanguineo", DbType="VarChar(50)")]
		public string emp_gruposanguineo
		{
			get
			{
				return this._emp_gruposanguineo;
			}
			set
			{
				if ((this._emp_gruposanguineo != value))
				{
					this.Onemp_gruposanguineoChanging(value);
					this.SendPropertyChanging();
					this._emp_gruposanguineo = value;
					this.SendPropertyChanged("emp_gruposanguineo");
					this.Onemp_gruposanguineoChanged();
				}
			}
		}
		
		/// <summary>
		/// The profession, children-count and cargo columns are plain nullable ints with no
		/// association attributes, so any lookup against other tables happens outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_codigo_profesio", DbType="Int")]
		public System.Nullable<int> emp_codigo_profesio
		{
			get
			{
				return this._emp_codigo_profesio;
			}
			set
			{
				if ((this._emp_codigo_profesio != value))
				{
					this.Onemp_codigo_profesioChanging(value);
					this.SendPropertyChanging();
					this._emp_codigo_profesio = value;
					this.SendPropertyChanged("emp_codigo_profesio");
					this.Onemp_codigo_profesioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_nrohijos", DbType="Int")]
		public System.Nullable<int> emp_nrohijos
		{
			get
			{
				return this._emp_nrohijos;
			}
			set
			{
				if ((this._emp_nrohijos != value))
				{
					this.Onemp_nrohijosChanging(value);
					this.SendPropertyChanging();
					this._emp_nrohijos = value;
					this.SendPropertyChanged("emp_nrohijos");
					this.Onemp_nrohijosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_codigo_cargo", DbType="Int")]
		public System.Nullable<int> emp_codigo_cargo
		{
			get
			{
				return this._emp_codigo_cargo;
			}
			set
			{
				if ((this._emp_codigo_cargo != value))
				{
					this.Onemp_codigo_cargoChanging(value);
					this.SendPropertyChanging();
					this._emp_codigo_cargo = value;
					this.SendPropertyChanged("emp_codigo_cargo");
					this.Onemp_codigo_cargoChanged();
				}
			}
		}
		
		/// <summary>
		/// A Bit column read as bool?, which has three states. For a NULL row, `emp_estado == true`
		/// is false but `emp_estado != false` is true, so null has to be handled apart from false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_estado", DbType="Bit")]
		public System.Nullable<bool> emp_estado
		{
			get
			{
				return this._emp_estado;
			}
			set
			{
				if ((this._emp_estado != value))
				{
					this.Onemp_estadoChanging(value);
					this.SendPropertyChanging();
					this._emp_estado = value;
					this.SendPropertyChanged("emp_estado");
					this.Onemp_estadoChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this image out of the optimistic concurrency WHERE clause that
		/// LINQ to SQL builds for UPDATE and DELETE. SQL Server cannot compare Image values with =,
		/// so including it would make those statements fail. Every other column here keeps the
		/// default check, so a concurrent edit to any of them still raises a
		/// ChangeConflictException on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_foto", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary emp_foto
		{
			get
			{
				return this._emp_foto;
			}
			set
			{
				// Goes through Binary's own inequality operator, which compares contents. A new
				// Binary with the same bytes as the stored one therefore counts as no change.
				if ((this._emp_foto != value))
				{
					this.Onemp_fotoChanging(value);
					this.SendPropertyChanging();
					this._emp_foto = value;
					this.SendPropertyChanged("emp_foto");
					this.Onemp_fotoChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 500 characters, the widest length-limited text column in this mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_observaciones", DbType="VarChar(500)")]
		public string emp_observaciones
		{
			get
			{
				return this._emp_observaciones;
			}
			set
			{
				if ((this._emp_observaciones != value))
				{
					this.Onemp_observacionesChanging(value);
					this.SendPropertyChanging();
					this._emp_observaciones = value;
					this.SendPropertyChanged("emp_observaciones");
					this.Onemp_observacionesChanged();
				}
			}
		}
		
		/// <summary>
		/// The same DateTime mapping, Kind and precision rules as emp_fecha_nacimien.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_fecha_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> emp_fecha_ingreso
		{
			get
			{
				return this._emp_fecha_ingreso;
			}
			set
			{
				if ((this._emp_fecha_ingreso != value))
				{
					this.Onemp_fecha_ingresoChanging(value);
					this.SendPropertyChanging();
					this._emp_fecha_ingreso = value;
					this.SendPropertyChanged("emp_fecha_ingreso");
					this.Onemp_fecha_ingresoChanged();
				}
			}
		}
		
		/// <summary>
		/// Kept as a double to match the Float column, so amounts are binary fractions. For
		/// example, 0.1 + 0.2 gives 0.30000000000000004, and sums built from these values can carry
		/// such small differences.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sueldo", DbType="Float")]
		public System.Nullable<double> emp_sueldo
		{
			get
			{
				return this._emp_sueldo;
			}
			set
			{
				if ((this._emp_sueldo != value))
				{
					this.Onemp_sueldoChanging(value);
					this.SendPropertyChanging();
					this._emp_sueldo = value;
					this.SendPropertyChanged("emp_sueldo");
					this.Onemp_sueldoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_codigo_contrata", DbType="VarChar(50)")]
		public string emp_codigo_contrata
		{
			get
			{
				return this._emp_codigo_contrata;
			}
			set
			{
				if ((this._emp_codigo_contrata != value))
				{
					this.Onemp_codigo_contrataChanging(value);
					this.SendPropertyChanging();
					this._emp_codigo_contrata = value;
					this.SendPropertyChanged("emp_codigo_contrata");
					this.Onemp_codigo_contrataChanged();
				}
			}
		}
		
		/// <summary>
		/// A value type over a NOT NULL column, so a loaded row always yields a number here, never
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_modificado", DbType="Int NOT NULL")]
		public int emp_modificado
		{
			get
			{
				return this._emp_modificado;
			}
			set
			{
				if ((this._emp_modificado != value))
				{
					this.Onemp_modificadoChanging(value);
					this.SendPropertyChanging();
					this._emp_modificado = value;
					this.SendPropertyChanged("emp_modificado");
					this.Onemp_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sucursal", DbType="Int")]
		public System.Nullable<int> emp_sucursal
		{
			get
			{
				return this._emp_sucursal;
			}
			set
			{
				if ((this._emp_sucursal != value))
				{
					this.Onemp_sucursalChanging(value);
					this.SendPropertyChanging();
					this._emp_sucursal = value;
					this.SendPropertyChanged("emp_sucursal");
					this.Onemp_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_strEmpresa", DbType="VarChar(50)")]
		public string emp_strEmpresa
		{
			get
			{
				return this._emp_strEmpresa;
			}
			set
			{
				if ((this._emp_strEmpresa != value))
				{
					this.Onemp_strEmpresaChanging(value);
					this.SendPropertyChanging();
					this._emp_strEmpresa = value;
					this.SendPropertyChanged("emp_strEmpresa");
					this.Onemp_strEmpresaChanged();
				}
			}
		}
		
		/// <summary>
		/// Like the other Bit flags mapped to bool?, null here is a third state separate from
		/// false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_Coequipero", DbType="Float")]
		public System.Nullable<double> emp_Coequipero
		{
			get
			{
				return this._emp_Coequipero;
			}
			set
			{
				if ((this._emp_Coequipero != value))
				{
					this.Onemp_CoequiperoChanging(value);
					this.SendPropertyChanging();
					this._emp_Coequipero = value;
					this.SendPropertyChanged("emp_Coequipero");
					this.Onemp_CoequiperoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_tipoEmpleado", DbType="Int")]
		public System.Nullable<int> emp_tipoEmpleado
		{
			get
			{
				return this._emp_tipoEmpleado;
			}
			set
			{
				if ((this._emp_tipoEmpleado != value))
				{
					this.Onemp_tipoEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._emp_tipoEmpleado = value;
					this.SendPropertyChanged("emp_tipoEmpleado");
					this.Onemp_tipoEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_Modificado_Medisoft", DbType="Bit")]
		public System.Nullable<bool> bool_Modificado_Medisoft
		{
			get
			{
				return this._bool_Modificado_Medisoft;
			}
			set
			{
				if ((this._bool_Modificado_Medisoft != value))
				{
					this.Onbool_Modificado_MedisoftChanging(value);
					this.SendPropertyChanging();
					this._bool_Modificado_Medisoft = value;
					this.SendPropertyChanged("bool_Modificado_Medisoft");
					this.Onbool_Modificado_MedisoftChanged();
				}
			}
		}
		
		/// <summary>
		/// Starts null on a new object while its column is NOT NULL and CanBeNull=false, so it
		/// needs a value before insert. The setter itself accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEsGerente", DbType="Bit")]
		public System.Nullable<bool> bitEsGerente
		{
			get
			{
				return this._bitEsGerente;
			}
			set
			{
				if ((this._bitEsGerente != value))
				{
					this.OnbitEsGerenteChanging(value);
					this.SendPropertyChanging();
					this._bitEsGerente = value;
					this.SendPropertyChanged("bitEsGerente");
					this.OnbitEsGerenteChanged();
				}
			}
		}
		
		/// <summary>
		/// An integer column next to the 20-character text column emp_strcodtarjeta. The class
		/// never derives one from the other, so they can hold unrelated values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_epm_cod_tarjeta", DbType="Int")]
		public System.Nullable<int> epm_cod_tarjeta
		{
			get
			{
				return this._epm_cod_tarjeta;
			}
			set
			{
				if ((this._epm_cod_tarjeta != value))
				{
					this.Onepm_cod_tarjetaChanging(value);
					this.SendPropertyChanging();
					this._epm_cod_tarjeta = value;
					this.SendPropertyChanged("epm_cod_tarjeta");
					this.Onepm_cod_tarjetaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstadoEspecialidad", DbType="Bit")]
		public System.Nullable<bool> bitEstadoEspecialidad
		{
			get
			{
				return this._bitEstadoEspecialidad;
			}
			set
			{
				if ((this._bitEstadoEspecialidad != value))
				{
					this.OnbitEstadoEspecialidadChanging(value);
					this.SendPropertyChanging();
					this._bitEstadoEspecialidad = value;
					this.SendPropertyChanged("bitEstadoEspecialidad");
					this.OnbitEstadoEspecialidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_sin_huella", DbType="Bit")]
		public System.Nullable<bool> emp_sin_huella
		{
			get
			{
				return this._emp_sin_huella;
			}
			set
			{
				if ((this._emp_sin_huella != value))
				{
					this.Onemp_sin_huellaChanging(value);
					this.SendPropertyChanging();
					this._emp_sin_huella = value;
					this.SendPropertyChanged("emp_sin_huella");
					this.Onemp_sin_huellaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitExtranjero", DbType="Bit")]
		public System.Nullable<bool> bitExtranjero
		{
			get
			{
				return this._bitExtranjero;
			}
			set
			{
				if ((this._bitExtranjero != value))
				{
					this.OnbitExtranjeroChanging(value);
					this.SendPropertyChanging();
					this._bitExtranjero = value;
					this.SendPropertyChanged("bitExtranjero");
					this.OnbitExtranjeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_strcodtarjeta", DbType="VarChar(20)")]
		public string emp_strcodtarjeta
		{
			get
			{
				return this._emp_strcodtarjeta;
			}
			set
			{
				if ((this._emp_strcodtarjeta != value))
				{
					this.Onemp_strcodtarjetaChanging(value);
					this.SendPropertyChanging();
					this._emp_strcodtarjeta = value;
					this.SendPropertyChanged("emp_strcodtarjeta");
					this.Onemp_strcodtarjetaChanged();
				}
			}
		}
		
		/// <summary>
		/// A VarChar(200) column. As with every string here, the length is not checked by the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RUC", DbType="VarChar(200)")]
		public string RUC
		{
			get
			{
				return this._RUC;
			}
			set
			{
				if ((this._RUC != value))
				{
					this.OnRUCChanging(value);
					this.SendPropertyChanging();
					this._RUC = value;
					this.SendPropertyChanged("RUC");
					this.OnRUCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inttipo_persona", DbType="Int")]
		public System.Nullable<int> inttipo_persona
		{
			get
			{
				return this._inttipo_persona;
			}
			set
			{
				if ((this._inttipo_persona != value))
				{
					this.Oninttipo_personaChanging(value);
					this.SendPropertyChanging();
					this._inttipo_persona = value;
					this.SendPropertyChanged("inttipo_persona");
					this.Oninttipo_personaChanged();
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit flag stored independently of IMGCarnetdevacunaciondeCOVID19. Setting one
		/// does not change the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCarnetdevacunaciondeCOVID19", DbType="Bit")]
		public System.Nullable<bool> bitCarnetdevacunaciondeCOVID19
		{
			get
			{
				return this._bitCarnetdevacunaciondeCOVID19;
			}
			set
			{
				if ((this._bitCarnetdevacunaciondeCOVID19 != value))
				{
					this.OnbitCarnetdevacunaciondeCOVID19Changing(value);
					this.SendPropertyChanging();
					this._bitCarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("bitCarnetdevacunaciondeCOVID19");
					this.OnbitCarnetdevacunaciondeCOVID19Changed();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never applies here for the same reason as emp_foto. A concurrent change to
		/// this image is not detected, and for this column the last submit wins.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMGCarnetdevacunaciondeCOVID19", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary IMGCarnetdevacunaciondeCOVID19
		{
			get
			{
				return this._IMGCarnetdevacunaciondeCOVID19;
			}
			set
			{
				if ((this._IMGCarnetdevacunaciondeCOVID19 != value))
				{
					this.OnIMGCarnetdevacunaciondeCOVID19Changing(value);
					this.SendPropertyChanging();
					this._IMGCarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("IMGCarnetdevacunaciondeCOVID19");
					this.OnIMGCarnetdevacunaciondeCOVID19Changed();
				}
			}
		}
		
		/// <summary>
		/// Raised before a field changes, using the shared empty-name arguments. LINQ to SQL's
		/// change tracker listens to this on attached objects, so it copies original values only
		/// for objects that are about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each stored change with the property's name, for data binding or other
		/// listeners. It is not raised when the assigned value was equal to the stored one.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can extend it. The null check covers the case of no
		/// subscribers, where the set still goes ahead without notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds a new PropertyChangedEventArgs on each call, carrying the literal name passed by
		/// the setter. Nothing checks that name against the real property, so a renamed property
		/// needs its string updated by hand.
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
