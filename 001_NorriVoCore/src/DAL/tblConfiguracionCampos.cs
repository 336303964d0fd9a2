/*
 * Maps one row of the dbo.tblConfiguracionCampos table to a LINQ to SQL entity. The row holds an
 * identity key, pairs of Bit columns named bitCampoX and bitCampoXObligatorio, a company number,
 * an active flag, and creation and modification audit columns. Each mapped property names its
 * private field in the Storage attribute, so LINQ to SQL fills the fields directly when it loads
 * rows, and the setters run only when other code assigns. Each setter skips equal values, then
 * calls its Changing hook, raises PropertyChanging, assigns, raises PropertyChanged with its own
 * name, and calls its Changed hook.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracionCampos")]
	public partial class tblConfiguracionCampos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance carrying an empty property name serves every PropertyChanging
		/// notification from every instance of this class, so raising that event allocates nothing.
		/// Handlers of PropertyChanging therefore cannot tell which property is about to change;
		/// only PropertyChanged carries a name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 on a new instance until an insert reads the database-generated identity back
		/// into it (see the mapping on intPkConfiguracionCampos).
		/// </summary>
		private int _intPkConfiguracionCampos;
		
		/// <summary>
		/// Like every bool field here, this starts false on a new instance, so a freshly
		/// constructed configuration has all field and Obligatorio flags off until they are
		/// assigned or loaded.
		/// </summary>
		private bool _bitCampoIdentificacion;
		
		/// <summary>
		/// Stored and mapped on its own; nothing in this class ties an Obligatorio flag to its
		/// partner flag, so any of the four true/false combinations can be held and saved.
		/// </summary>
		private bool _bitCampoIdentificacionObligatorio;
		
		private bool _bitCampoTipoIdentificacion;
		
		private bool _bitCampoTipoIdentificacionObligatorio;
		
		/// <summary>
		/// The capital S in this name is matched exactly by the Storage string, the property name
		/// and the string passed to SendPropertyChanged further down.
		/// </summary>
		private bool _bitCampoUSuario;
		
		private bool _bitCampoUsuarioObligatorio;
		
		private bool _bitCampoContrasena;
		
		private bool _bitCampoContrasenaObligatorio;
		
		private bool _bitCampoPrimerNombre;
		
		private bool _bitCampoPrimerNombreObligatorio;
		
		private bool _bitCampoSegundoNombre;
		
		private bool _bitCampoSegundoNombreObligatorio;
		
		private bool _bitCampoPrimerApellido;
		
		private bool _bitCampoPrimerApellidoObligatorio;
		
		private bool _bitCampoSegundoApellido;
		
		private bool _bitCampoSegundoApellidoObligatorio;
		
		private bool _bitCampoEmail;
		
		private bool _bitCampoEmailObligatorio;
		
		private bool _bitCampoConfirmacionEmail;
		
		private bool _bitCampoConfirmacionEmailObligatorio;
		
		private bool _bitCampoTelefonoFijo;
		
		private bool _bitCampoTelefonoFijoObligatorio;
		
		private bool _bitCampoTelefonoFijoOficina;
		
		private bool _bitCampoTelefonoFijoOficinaObligatorio;
		
		private bool _bitCampoTelefonoMovil;
		
		private bool _bitCampoTelefonoMovilObligatorio;
		
		private bool _bitCampoFechaNacimiento;
		
		private bool _bitCampoFechaNacimientoObligatorio;
		
		private bool _bitCampoEdad;
		
		private bool _bitCampoEdadObligatorio;
		
		private bool _bitCampoGenero;
		
		private bool _bitCampoGeneroObligatorio;
		
		private bool _bitCampoDispositivoMovil;
		
		private bool _bitCampoDispositivoMovilObligatorio;
		
		private bool _bitCampoFoto;
		
		private bool _bitCampoFotoObligatorio;
		
		private bool _bitCampoBarrio;
		
		private bool _bitCampoBarrioObligatorio;
		
		private bool _bitCampoEstrato;
		
		private bool _bitCampoEstratoObligatorio;
		
		private bool _bitCampoDireccion;
		
		private bool _bitCampoDireccionObligatorio;
		
		private bool _bitCampoComoNosConocio;
		
		private bool _bitCampoComoNosConocioObligatorio;
		
		private bool _bitCampoNombreContacto;
		
		private bool _bitCampoNombreContactoObligatorio;
		
		private bool _bitCampoTelefonoContacto;
		
		private bool _bitCampoTelefonoContactoObligatorio;
		
		private bool _bitCampoMedioTransporte;
		
		private bool _bitCampoMedioTransporteObligatorio;
		
		/// <summary>
		/// Holds 0 on a new instance; the column is declared NOT NULL, so 0 is what gets written if
		/// it is never assigned.
		/// </summary>
		private int _intEmpresa;
		
		/// <summary>
		/// Null on a new instance even though its column is declared NOT NULL and CanBeNull=false,
		/// so it needs a value before the row is written.
		/// </summary>
		private string _strUsuarioCreacion;
		
		private bool _bitActivo;
		
		/// <summary>
		/// A non-nullable DateTime, so a new instance holds DateTime.MinValue until it is assigned;
		/// that value lies below the range of the SQL DateTime type named in the mapping, so it
		/// needs a real value before an insert.
		/// </summary>
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		/// <summary>
		/// Nullable to match a DateTime column that allows NULL; a new instance holds null.
		/// </summary>
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Called from the constructor; if no other part of this partial class implements it, the call
    /// is omitted by the language rules for partial methods and costs nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the proposed value while the backing field still holds the old
    /// one, so an implementation can compare both; it runs only when the value actually differs.
    /// </summary>
    partial void OnintPkConfiguracionCamposChanging(int value);
    /// <summary>
    /// Each Changed hook runs after the field is assigned and after PropertyChanged has been
    /// raised, so it observes the new value.
    /// </summary>
    partial void OnintPkConfiguracionCamposChanged();
    partial void OnbitCampoIdentificacionChanging(bool value);
    partial void OnbitCampoIdentificacionChanged();
    partial void OnbitCampoIdentificacionObligatorioChanging(bool value);
    partial void OnbitCampoIdentificacionObligatorioChanged();
    partial void OnbitCampoTipoIdentificacionChanging(bool value);
    partial void OnbitCampoTipoIdentificacionChanged();
    partial void OnbitCampoTipoIdentificacionObligatorioChanging(bool value);
    partial void OnbitCampoTipoIdentificacionObligatorioChanged();
    partial void OnbitCampoUSuarioChanging(bool value);
    partial void OnbitCampoUSuarioChanged();
    partial void OnbitCampoUsuarioObligatorioChanging(bool value);
    partial void OnbitCampoUsuarioObligatorioChanged();
    partial void OnbitCampoContrasenaChanging(bool value);
    partial void OnbitCampoContrasenaChanged();
    partial void OnbitCampoContrasenaObligatorioChanging(bool value);
    partial void OnbitCampoContrasenaObligatorioChanged();
    partial void OnbitCampoPrimerNombreChanging(bool value);
    partial void OnbitCampoPrimerNombreChanged();
    partial void OnbitCampoPrimerNombreObligatorioChanging(bool value);
    partial void OnbitCampoPrimerNombreObligatorioChanged();
    partial void OnbitCampoSegundoNombreChanging(bool value);
    partial void OnbitCampoSegundoNombreChanged();
    partial void OnbitCampoSegundoNombreObligatorioChanging(bool value);
    partial void OnbitCampoSegundoNombreObligatorioChanged();
    partial void OnbitCampoPrimerApellidoChanging(bool value);
    partial void OnbitCampoPrimerApellidoChanged();
    partial void OnbitCampoPrimerApellidoObligatorioChanging(bool value);
    partial void OnbitCampoPrimerApellidoObligatorioChanged();
    partial void OnbitCampoSegundoApellidoChanging(bool value);
    partial void OnbitCampoSegundoApellidoChanged();
    partial void OnbitCampoSegundoApellidoObligatorioChanging(bool value);
    partial void OnbitCampoSegundoApellidoObligatorioChanged();
    partial void OnbitCampoEmailChanging(bool value);
    partial void OnbitCampoEmailChanged();
    partial void OnbitCampoEmailObligatorioChanging(bool value);
    partial void OnbitCampoEmailObligatorioChanged();
    partial void OnbitCampoConfirmacionEmailChanging(bool value);
    partial void OnbitCampoConfirmacionEmailChanged();
    partial void OnbitCampoConfirmacionEmailObligatorioChanging(bool value);
    partial void OnbitCampoConfirmacionEmailObligatorioChanged();
    partial void OnbitCampoTelefonoFijoChanging(bool value);
    partial void OnbitCampoTelefonoFijoChanged();
    partial void OnbitCampoTelefonoFijoObligatorioChanging(bool value);
    partial void OnbitCampoTelefonoFijoObligatorioChanged();
    partial void OnbitCampoTelefonoFijoOficinaChanging(bool value);
    partial void OnbitCampoTelefonoFijoOficinaChanged();
    partial void OnbitCampoTelefonoFijoOficinaObligatorioChanging(bool value);
    partial void OnbitCampoTelefonoFijoOficinaObligatorioChanged();
    partial void OnbitCampoTelefonoMovilChanging(bool value);
    partial void OnbitCampoTelefonoMovilChanged();
    partial void OnbitCampoTelefonoMovilObligatorioChanging(bool value);
    partial void OnbitCampoTelefonoMovilObligatorioChanged();
    partial void OnbitCampoFechaNacimientoChanging(bool value);
    partial void OnbitCampoFechaNacimientoChanged();
    partial void OnbitCampoFechaNacimientoObligatorioChanging(bool value);
    partial void OnbitCampoFechaNacimientoObligatorioChanged();
    partial void OnbitCampoEdadChanging(bool value);
    partial void OnbitCampoEdadChanged();
    partial void OnbitCampoEdadObligatorioChanging(bool value);
    partial void OnbitCampoEdadObligatorioChanged();
    partial void OnbitCampoGeneroChanging(bool value);
    partial void OnbitCampoGeneroChanged();
    partial void OnbitCampoGeneroObligatorioChanging(bool value);
    partial void OnbitCampoGeneroObligatorioChanged();
    partial void OnbitCampoDispositivoMovilChanging(bool value);
    partial void OnbitCampoDispositivoMovilChanged();
    partial void OnbitCampoDispositivoMovilObligatorioChanging(bool value);
    partial void OnbitCampoDispositivoMovilObligatorioChanged();
    partial void OnbitCampoFotoChanging(bool value);
    partial void OnbitCampoFotoChanged();
    partial void OnbitCampoFotoObligatorioChanging(bool value);
    partial void OnbitCampoFotoObligatorioChanged();
    partial void OnbitCampoBarrioChanging(bool value);
    partial void OnbitCampoBarrioChanged();
    partial void OnbitCampoBarrioObligatorioChanging(bool value);
    partial void OnbitCampoBarrioObligatorioChanged();
    partial void OnbitCampoEstratoChanging(bool value);
    partial void OnbitCampoEstratoChanged();
    partial void OnbitCampoEstratoObligatorioChanging(bool value);
    partial void OnbitCampoEstratoObligatorioChanged();
    partial void OnbitCampoDireccionChanging(bool value);
    partial void OnbitCampoDireccionChanged();
    partial void OnbitCampoDireccionObligatorioChanging(bool value);
    partial void OnbitCampoDireccionObligatorioChanged();
    partial void OnbitCampoComoNosConocioChanging(bool value);
    partial void OnbitCampoComoNosConocioChanged();
    partial void OnbitCampoComoNosConocioObligatorioChanging(bool value);
    partial void OnbitCampoComoNosConocioObligatorioChanged();
    partial void OnbitCampoNombreContactoChanging(bool value);
    partial void OnbitCampoNombreContactoChanged();
    partial void OnbitCampoNombreContactoObligatorioChanging(bool value);
    partial void OnbitCampoNombreContactoObligatorioChanged();
    partial void OnbitCampoTelefonoContactoChanging(bool value);
    partial void OnbitCampoTelefonoContactoChanged();
    partial void OnbitCampoTelefonoContactoObligatorioChanging(bool value);
    partial void OnbitCampoTelefonoContactoObligatorioChanged();
    partial void OnbitCampoMedioTransporteChanging(bool value);
    partial void OnbitCampoMedioTransporteChanged();
    partial void OnbitCampoMedioTransporteObligatorioChanging(bool value);
    partial void OnbitCampoMedioTransporteObligatorioChanged();
    /// <summary>
    /// The int, string and DateTime hooks follow the same before/after contract as the bool ones
    /// above.
    /// </summary>
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    partial void OnbitActivoChanging(bool value);
    partial void OnbitActivoChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnstrUsuarioModificacionChanging(string value);
    partial void OnstrUsuarioModificacionChanged();
    /// <summary>
    /// The proposed value passed here may be null, since the property it guards is nullable.
    /// </summary>
    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
    partial void OndatFechaModificacionChanged();
    #endregion
		
		/// <summary>
		/// Runs for instances created by application code and for those LINQ to SQL creates when
		/// materialising rows, because both paths go through this parameterless constructor.
		/// </summary>
		public tblConfiguracionCampos()
		{
			// No fields are set here; every field keeps its type default unless OnCreated assigns
			// one.
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with an IDENTITY DbType means LINQ to SQL leaves this column out of the
		/// INSERT it builds, and AutoSync.OnInsert makes it read the generated key back into
		/// _intPkConfiguracionCampos afterwards, through the Storage field rather than this setter.
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to track and update the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkConfiguracionCampos", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkConfiguracionCampos
		{
			get
			{
				return this._intPkConfiguracionCampos;
			}
			set
			{
				// The inequality guard makes assigning the current value a no-op: no hooks run and
				// neither event is raised. For example, setting the key to 7 when it already holds
				// 7 returns at once.
				if ((this._intPkConfiguracionCampos != value))
				{
					// The hook runs before any event so an implementation can act before change
					// trackers are notified.
					this.OnintPkConfiguracionCamposChanging(value);
					// PropertyChanging is raised while the field still holds the old value, which
					// is what lets a subscribed change tracker record the original before it is
					// overwritten; raising it after the assignment would hand the tracker the new
					// value instead.
					this.SendPropertyChanging();
					this._intPkConfiguracionCampos = value;
					// The string must match the property name exactly, because PropertyChanged
					// subscribers such as data bindings look the property up by this name;
					// renaming the property without updating the string breaks them silently.
					this.SendPropertyChanged("intPkConfiguracionCampos");
					this.OnintPkConfiguracionCamposChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so a loaded row always supplies true or false.
		/// Loading writes _bitCampoIdentificacion directly through Storage, so neither the hooks
		/// nor the events fire for values read from the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoIdentificacion", DbType="Bit NOT NULL")]
		public bool bitCampoIdentificacion
		{
			get
			{
				return this._bitCampoIdentificacion;
			}
			set
			{
				if ((this._bitCampoIdentificacion != value))
				{
					this.OnbitCampoIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._bitCampoIdentificacion = value;
					this.SendPropertyChanged("bitCampoIdentificacion");
					this.OnbitCampoIdentificacionChanged();
				}
			}
		}
		
		/// <summary>
		/// This Obligatorio flag is independent of bitCampoIdentificacion: setting it true does not
		/// set the other flag, and setting the other flag false does not clear this one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoIdentificacionObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoIdentificacionObligatorio
		{
			get
			{
				return this._bitCampoIdentificacionObligatorio;
			}
			set
			{
				// bool comparison: assigning true to a field already true raises nothing, so
				// repeatedly writing the same checkbox value into this entity leaves subscribers
				// unnotified.
				if ((this._bitCampoIdentificacionObligatorio != value))
				{
					this.OnbitCampoIdentificacionObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoIdentificacionObligatorio = value;
					this.SendPropertyChanged("bitCampoIdentificacionObligatorio");
					this.OnbitCampoIdentificacionObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTipoIdentificacion", DbType="Bit NOT NULL")]
		public bool bitCampoTipoIdentificacion
		{
			get
			{
				return this._bitCampoTipoIdentificacion;
			}
			set
			{
				if ((this._bitCampoTipoIdentificacion != value))
				{
					this.OnbitCampoTipoIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTipoIdentificacion = value;
					this.SendPropertyChanged("bitCampoTipoIdentificacion");
					this.OnbitCampoTipoIdentificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTipoIdentificacionObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoTipoIdentificacionObligatorio
		{
			get
			{
				return this._bitCampoTipoIdentificacionObligatorio;
			}
			set
			{
				if ((this._bitCampoTipoIdentificacionObligatorio != value))
				{
					this.OnbitCampoTipoIdentificacionObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTipoIdentificacionObligatorio = value;
					this.SendPropertyChanged("bitCampoTipoIdentificacionObligatorio");
					this.OnbitCampoTipoIdentificacionObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// The name passed to SendPropertyChanged below keeps the capital S, matching this
		/// property's declared name exactly; a binding written as bitCampoUsuario would not match
		/// it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoUSuario", DbType="Bit NOT NULL")]
		public bool bitCampoUSuario
		{
			get
			{
				return this._bitCampoUSuario;
			}
			set
			{
				if ((this._bitCampoUSuario != value))
				{
					this.OnbitCampoUSuarioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoUSuario = value;
					this.SendPropertyChanged("bitCampoUSuario");
					this.OnbitCampoUSuarioChanged();
				}
			}
		}
		
		/// <summary>
		/// Partner of bitCampoUSuario, but spelled with a lowercase s; the two names differ only in
		/// that letter's case, which matters for any lookup by property name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoUsuarioObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoUsuarioObligatorio
		{
			get
			{
				return this._bitCampoUsuarioObligatorio;
			}
			set
			{
				if ((this._bitCampoUsuarioObligatorio != value))
				{
					this.OnbitCampoUsuarioObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoUsuarioObligatorio = value;
					this.SendPropertyChanged("bitCampoUsuarioObligatorio");
					this.OnbitCampoUsuarioObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Same mapping and setter sequence as the other flags; its value has no effect on any
		/// other property of this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoContrasena", DbType="Bit NOT NULL")]
		public bool bitCampoContrasena
		{
			get
			{
				return this._bitCampoContrasena;
			}
			set
			{
				if ((this._bitCampoContrasena != value))
				{
					this.OnbitCampoContrasenaChanging(value);
					this.SendPropertyChanging();
					this._bitCampoContrasena = value;
					this.SendPropertyChanged("bitCampoContrasena");
					this.OnbitCampoContrasenaChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting this to true leaves bitCampoContrasena unchanged, so code that reads the pair
		/// must handle a required flag on a field whose own flag is off.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoContrasenaObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoContrasenaObligatorio
		{
			get
			{
				return this._bitCampoContrasenaObligatorio;
			}
			set
			{
				if ((this._bitCampoContrasenaObligatorio != value))
				{
					this.OnbitCampoContrasenaObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoContrasenaObligatorio = value;
					this.SendPropertyChanged("bitCampoContrasenaObligatorio");
					this.OnbitCampoContrasenaObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Each name-related flag (PrimerNombre, SegundoNombre, PrimerApellido, SegundoApellido) is
		/// its own column with its own pair of hooks; changing one raises events only for that
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoPrimerNombre", DbType="Bit NOT NULL")]
		public bool bitCampoPrimerNombre
		{
			get
			{
				return this._bitCampoPrimerNombre;
			}
			set
			{
				if ((this._bitCampoPrimerNombre != value))
				{
					this.OnbitCampoPrimerNombreChanging(value);
					this.SendPropertyChanging();
					this._bitCampoPrimerNombre = value;
					this.SendPropertyChanged("bitCampoPrimerNombre");
					this.OnbitCampoPrimerNombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoPrimerNombreObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoPrimerNombreObligatorio
		{
			get
			{
				return this._bitCampoPrimerNombreObligatorio;
			}
			set
			{
				if ((this._bitCampoPrimerNombreObligatorio != value))
				{
					this.OnbitCampoPrimerNombreObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoPrimerNombreObligatorio = value;
					this.SendPropertyChanged("bitCampoPrimerNombreObligatorio");
					this.OnbitCampoPrimerNombreObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoSegundoNombre", DbType="Bit NOT NULL")]
		public bool bitCampoSegundoNombre
		{
			get
			{
				return this._bitCampoSegundoNombre;
			}
			set
			{
				if ((this._bitCampoSegundoNombre != value))
				{
					this.OnbitCampoSegundoNombreChanging(value);
					this.SendPropertyChanging();
					this._bitCampoSegundoNombre = value;
					this.SendPropertyChanged("bitCampoSegundoNombre");
					this.OnbitCampoSegundoNombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoSegundoNombreObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoSegundoNombreObligatorio
		{
			get
			{
				return this._bitCampoSegundoNombreObligatorio;
			}
			set
			{
				if ((this._bitCampoSegundoNombreObligatorio != value))
				{
					this.OnbitCampoSegundoNombreObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoSegundoNombreObligatorio = value;
					this.SendPropertyChanged("bitCampoSegundoNombreObligatorio");
					this.OnbitCampoSegundoNombreObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoPrimerApellido", DbType="Bit NOT NULL")]
		public bool bitCampoPrimerApellido
		{
			get
			{
				return this._bitCampoPrimerApellido;
			}
			set
			{
				if ((this._bitCampoPrimerApellido != value))
				{
					this.OnbitCampoPrimerApellidoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoPrimerApellido = value;
					this.SendPropertyChanged("bitCampoPrimerApellido");
					this.OnbitCampoPrimerApellidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoPrimerApellidoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoPrimerApellidoObligatorio
		{
			get
			{
				return this._bitCampoPrimerApellidoObligatorio;
			}
			set
			{
				if ((this._bitCampoPrimerApellidoObligatorio != value))
				{
					this.OnbitCampoPrimerApellidoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoPrimerApellidoObligatorio = value;
					this.SendPropertyChanged("bitCampoPrimerApellidoObligatorio");
					this.OnbitCampoPrimerApellidoObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoSegundoApellido", DbType="Bit NOT NULL")]
		public bool bitCampoSegundoApellido
		{
			get
			{
				return this._bitCampoSegundoApellido;
			}
			set
			{
				if ((this._bitCampoSegundoApellido != value))
				{
					this.OnbitCampoSegundoApellidoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoSegundoApellido = value;
					this.SendPropertyChanged("bitCampoSegundoApellido");
					this.OnbitCampoSegundoApellidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoSegundoApellidoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoSegundoApellidoObligatorio
		{
			get
			{
				return this._bitCampoSegundoApellidoObligatorio;
			}
			set
			{
				if ((this._bitCampoSegundoApellidoObligatorio != value))
				{
					this.OnbitCampoSegundoApellidoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoSegundoApellidoObligatorio = value;
					this.SendPropertyChanged("bitCampoSegundoApellidoObligatorio");
					this.OnbitCampoSegundoApellidoObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// bitCampoEmail and bitCampoConfirmacionEmail are separate columns; this class does not
		/// keep them in step, so either can be true while the other is false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoEmail", DbType="Bit NOT NULL")]
		public bool bitCampoEmail
		{
			get
			{
				return this._bitCampoEmail;
			}
			set
			{
				if ((this._bitCampoEmail != value))
				{
					this.OnbitCampoEmailChanging(value);
					this.SendPropertyChanging();
					this._bitCampoEmail = value;
					this.SendPropertyChanged("bitCampoEmail");
					this.OnbitCampoEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoEmailObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoEmailObligatorio
		{
			get
			{
				return this._bitCampoEmailObligatorio;
			}
			set
			{
				if ((this._bitCampoEmailObligatorio != value))
				{
					this.OnbitCampoEmailObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoEmailObligatorio = value;
					this.SendPropertyChanged("bitCampoEmailObligatorio");
					this.OnbitCampoEmailObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored independently of bitCampoEmail; for example, the row can hold bitCampoEmail false
		/// and bitCampoConfirmacionEmail true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoConfirmacionEmail", DbType="Bit NOT NULL")]
		public bool bitCampoConfirmacionEmail
		{
			get
			{
				return this._bitCampoConfirmacionEmail;
			}
			set
			{
				if ((this._bitCampoConfirmacionEmail != value))
				{
					this.OnbitCampoConfirmacionEmailChanging(value);
					this.SendPropertyChanging();
					this._bitCampoConfirmacionEmail = value;
					this.SendPropertyChanged("bitCampoConfirmacionEmail");
					this.OnbitCampoConfirmacionEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoConfirmacionEmailObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoConfirmacionEmailObligatorio
		{
			get
			{
				return this._bitCampoConfirmacionEmailObligatorio;
			}
			set
			{
				if ((this._bitCampoConfirmacionEmailObligatorio != value))
				{
					this.OnbitCampoConfirmacionEmailObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoConfirmacionEmailObligatorio = value;
					this.SendPropertyChanged("bitCampoConfirmacionEmailObligatorio");
					this.OnbitCampoConfirmacionEmailObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// The three telephone flags (TelefonoFijo, TelefonoFijoOficina, TelefonoMovil) and
		/// TelefonoContacto are four unrelated columns as far as this class is concerned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoFijo", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoFijo
		{
			get
			{
				return this._bitCampoTelefonoFijo;
			}
			set
			{
				if ((this._bitCampoTelefonoFijo != value))
				{
					this.OnbitCampoTelefonoFijoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoFijo = value;
					this.SendPropertyChanged("bitCampoTelefonoFijo");
					this.OnbitCampoTelefonoFijoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoFijoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoFijoObligatorio
		{
			get
			{
				return this._bitCampoTelefonoFijoObligatorio;
			}
			set
			{
				if ((this._bitCampoTelefonoFijoObligatorio != value))
				{
					this.OnbitCampoTelefonoFijoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoFijoObligatorio = value;
					this.SendPropertyChanged("bitCampoTelefonoFijoObligatorio");
					this.OnbitCampoTelefonoFijoObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoFijoOficina", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoFijoOficina
		{
			get
			{
				return this._bitCampoTelefonoFijoOficina;
			}
			set
			{
				if ((this._bitCampoTelefonoFijoOficina != value))
				{
					this.OnbitCampoTelefonoFijoOficinaChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoFijoOficina = value;
					this.SendPropertyChanged("bitCampoTelefonoFijoOficina");
					this.OnbitCampoTelefonoFijoOficinaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoFijoOficinaObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoFijoOficinaObligatorio
		{
			get
			{
				return this._bitCampoTelefonoFijoOficinaObligatorio;
			}
			set
			{
				if ((this._bitCampoTelefonoFijoOficinaObligatorio != value))
				{
					this.OnbitCampoTelefonoFijoOficinaObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoFijoOficinaObligatorio = value;
					this.SendPropertyChanged("bitCampoTelefonoFijoOficinaObligatorio");
					this.OnbitCampoTelefonoFijoOficinaObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoMovil", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoMovil
		{
			get
			{
				return this._bitCampoTelefonoMovil;
			}
			set
			{
				if ((this._bitCampoTelefonoMovil != value))
				{
					this.OnbitCampoTelefonoMovilChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoMovil = value;
					this.SendPropertyChanged("bitCampoTelefonoMovil");
					this.OnbitCampoTelefonoMovilChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoMovilObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoMovilObligatorio
		{
			get
			{
				return this._bitCampoTelefonoMovilObligatorio;
			}
			set
			{
				if ((this._bitCampoTelefonoMovilObligatorio != value))
				{
					this.OnbitCampoTelefonoMovilObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoMovilObligatorio = value;
					this.SendPropertyChanged("bitCampoTelefonoMovilObligatorio");
					this.OnbitCampoTelefonoMovilObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// bitCampoFechaNacimiento and bitCampoEdad are mapped to separate columns and no property
		/// here derives one from the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoFechaNacimiento", DbType="Bit NOT NULL")]
		public bool bitCampoFechaNacimiento
		{
			get
			{
				return this._bitCampoFechaNacimiento;
			}
			set
			{
				if ((this._bitCampoFechaNacimiento != value))
				{
					this.OnbitCampoFechaNacimientoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoFechaNacimiento = value;
					this.SendPropertyChanged("bitCampoFechaNacimiento");
					this.OnbitCampoFechaNacimientoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoFechaNacimientoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoFechaNacimientoObligatorio
		{
			get
			{
				return this._bitCampoFechaNacimientoObligatorio;
			}
			set
			{
				if ((this._bitCampoFechaNacimientoObligatorio != value))
				{
					this.OnbitCampoFechaNacimientoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoFechaNacimientoObligatorio = value;
					this.SendPropertyChanged("bitCampoFechaNacimientoObligatorio");
					this.OnbitCampoFechaNacimientoObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoEdad", DbType="Bit NOT NULL")]
		public bool bitCampoEdad
		{
			get
			{
				return this._bitCampoEdad;
			}
			set
			{
				if ((this._bitCampoEdad != value))
				{
					this.OnbitCampoEdadChanging(value);
					this.SendPropertyChanging();
					this._bitCampoEdad = value;
					this.SendPropertyChanged("bitCampoEdad");
					this.OnbitCampoEdadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoEdadObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoEdadObligatorio
		{
			get
			{
				return this._bitCampoEdadObligatorio;
			}
			set
			{
				if ((this._bitCampoEdadObligatorio != value))
				{
					this.OnbitCampoEdadObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoEdadObligatorio = value;
					this.SendPropertyChanged("bitCampoEdadObligatorio");
					this.OnbitCampoEdadObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoGenero", DbType="Bit NOT NULL")]
		public bool bitCampoGenero
		{
			get
			{
				return this._bitCampoGenero;
			}
			set
			{
				if ((this._bitCampoGenero != value))
				{
					this.OnbitCampoGeneroChanging(value);
					this.SendPropertyChanging();
					this._bitCampoGenero = value;
					this.SendPropertyChanged("bitCampoGenero");
					this.OnbitCampoGeneroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoGeneroObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoGeneroObligatorio
		{
			get
			{
				return this._bitCampoGeneroObligatorio;
			}
			set
			{
				if ((this._bitCampoGeneroObligatorio != value))
				{
					this.OnbitCampoGeneroObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoGeneroObligatorio = value;
					this.SendPropertyChanged("bitCampoGeneroObligatorio");
					this.OnbitCampoGeneroObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Follows the same guard, hook, event, assign, event, hook sequence as every other mapped
		/// property in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoDispositivoMovil", DbType="Bit NOT NULL")]
		public bool bitCampoDispositivoMovil
		{
			get
			{
				return this._bitCampoDispositivoMovil;
			}
			set
			{
				if ((this._bitCampoDispositivoMovil != value))
				{
					this.OnbitCampoDispositivoMovilChanging(value);
					this.SendPropertyChanging();
					this._bitCampoDispositivoMovil = value;
					this.SendPropertyChanged("bitCampoDispositivoMovil");
					this.OnbitCampoDispositivoMovilChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoDispositivoMovilObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoDispositivoMovilObligatorio
		{
			get
			{
				return this._bitCampoDispositivoMovilObligatorio;
			}
			set
			{
				if ((this._bitCampoDispositivoMovilObligatorio != value))
				{
					this.OnbitCampoDispositivoMovilObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoDispositivoMovilObligatorio = value;
					this.SendPropertyChanged("bitCampoDispositivoMovilObligatorio");
					this.OnbitCampoDispositivoMovilObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Like the other flags, changes to it reach a change tracker only through the
		/// PropertyChanging notification raised in its setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoFoto", DbType="Bit NOT NULL")]
		public bool bitCampoFoto
		{
			get
			{
				return this._bitCampoFoto;
			}
			set
			{
				if ((this._bitCampoFoto != value))
				{
					this.OnbitCampoFotoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoFoto = value;
					this.SendPropertyChanged("bitCampoFoto");
					this.OnbitCampoFotoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoFotoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoFotoObligatorio
		{
			get
			{
				return this._bitCampoFotoObligatorio;
			}
			set
			{
				if ((this._bitCampoFotoObligatorio != value))
				{
					this.OnbitCampoFotoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoFotoObligatorio = value;
					this.SendPropertyChanged("bitCampoFotoObligatorio");
					this.OnbitCampoFotoObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Same pattern; the Obligatorio partner that follows is the only other member whose name
		/// refers to it, and it is not read here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoBarrio", DbType="Bit NOT NULL")]
		public bool bitCampoBarrio
		{
			get
			{
				return this._bitCampoBarrio;
			}
			set
			{
				if ((this._bitCampoBarrio != value))
				{
					this.OnbitCampoBarrioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoBarrio = value;
					this.SendPropertyChanged("bitCampoBarrio");
					this.OnbitCampoBarrioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoBarrioObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoBarrioObligatorio
		{
			get
			{
				return this._bitCampoBarrioObligatorio;
			}
			set
			{
				if ((this._bitCampoBarrioObligatorio != value))
				{
					this.OnbitCampoBarrioObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoBarrioObligatorio = value;
					this.SendPropertyChanged("bitCampoBarrioObligatorio");
					this.OnbitCampoBarrioObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Both this flag and its Obligatorio partner are Bit NOT NULL, so neither can be saved as
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoEstrato", DbType="Bit NOT NULL")]
		public bool bitCampoEstrato
		{
			get
			{
				return this._bitCampoEstrato;
			}
			set
			{
				if ((this._bitCampoEstrato != value))
				{
					this.OnbitCampoEstratoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoEstrato = value;
					this.SendPropertyChanged("bitCampoEstrato");
					this.OnbitCampoEstratoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoEstratoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoEstratoObligatorio
		{
			get
			{
				return this._bitCampoEstratoObligatorio;
			}
			set
			{
				if ((this._bitCampoEstratoObligatorio != value))
				{
					this.OnbitCampoEstratoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoEstratoObligatorio = value;
					this.SendPropertyChanged("bitCampoEstratoObligatorio");
					this.OnbitCampoEstratoObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoDireccion", DbType="Bit NOT NULL")]
		public bool bitCampoDireccion
		{
			get
			{
				return this._bitCampoDireccion;
			}
			set
			{
				if ((this._bitCampoDireccion != value))
				{
					this.OnbitCampoDireccionChanging(value);
					this.SendPropertyChanging();
					this._bitCampoDireccion = value;
					this.SendPropertyChanged("bitCampoDireccion");
					this.OnbitCampoDireccionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoDireccionObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoDireccionObligatorio
		{
			get
			{
				return this._bitCampoDireccionObligatorio;
			}
			set
			{
				if ((this._bitCampoDireccionObligatorio != value))
				{
					this.OnbitCampoDireccionObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoDireccionObligatorio = value;
					this.SendPropertyChanged("bitCampoDireccionObligatorio");
					this.OnbitCampoDireccionObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Bit NOT NULL mapping; an unassigned new instance carries false for this column into
		/// its insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoComoNosConocio", DbType="Bit NOT NULL")]
		public bool bitCampoComoNosConocio
		{
			get
			{
				return this._bitCampoComoNosConocio;
			}
			set
			{
				if ((this._bitCampoComoNosConocio != value))
				{
					this.OnbitCampoComoNosConocioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoComoNosConocio = value;
					this.SendPropertyChanged("bitCampoComoNosConocio");
					this.OnbitCampoComoNosConocioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoComoNosConocioObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoComoNosConocioObligatorio
		{
			get
			{
				return this._bitCampoComoNosConocioObligatorio;
			}
			set
			{
				if ((this._bitCampoComoNosConocioObligatorio != value))
				{
					this.OnbitCampoComoNosConocioObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoComoNosConocioObligatorio = value;
					this.SendPropertyChanged("bitCampoComoNosConocioObligatorio");
					this.OnbitCampoComoNosConocioObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// bitCampoNombreContacto and bitCampoTelefonoContacto are separate columns with separate
		/// hooks; nothing here requires them to agree.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoNombreContacto", DbType="Bit NOT NULL")]
		public bool bitCampoNombreContacto
		{
			get
			{
				return this._bitCampoNombreContacto;
			}
			set
			{
				if ((this._bitCampoNombreContacto != value))
				{
					this.OnbitCampoNombreContactoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoNombreContacto = value;
					this.SendPropertyChanged("bitCampoNombreContacto");
					this.OnbitCampoNombreContactoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoNombreContactoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoNombreContactoObligatorio
		{
			get
			{
				return this._bitCampoNombreContactoObligatorio;
			}
			set
			{
				if ((this._bitCampoNombreContactoObligatorio != value))
				{
					this.OnbitCampoNombreContactoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoNombreContactoObligatorio = value;
					this.SendPropertyChanged("bitCampoNombreContactoObligatorio");
					this.OnbitCampoNombreContactoObligatorioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoContacto", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoContacto
		{
			get
			{
				return this._bitCampoTelefonoContacto;
			}
			set
			{
				if ((this._bitCampoTelefonoContacto != value))
				{
					this.OnbitCampoTelefonoContactoChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoContacto = value;
					this.SendPropertyChanged("bitCampoTelefonoContacto");
					this.OnbitCampoTelefonoContactoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoTelefonoContactoObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoTelefonoContactoObligatorio
		{
			get
			{
				return this._bitCampoTelefonoContactoObligatorio;
			}
			set
			{
				if ((this._bitCampoTelefonoContactoObligatorio != value))
				{
					this.OnbitCampoTelefonoContactoObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoTelefonoContactoObligatorio = value;
					this.SendPropertyChanged("bitCampoTelefonoContactoObligatorio");
					this.OnbitCampoTelefonoContactoObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// The final field-flag pair; the members after it (intEmpresa through
		/// datFechaModificacion) are not flags.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoMedioTransporte", DbType="Bit NOT NULL")]
		public bool bitCampoMedioTransporte
		{
			get
			{
				return this._bitCampoMedioTransporte;
			}
			set
			{
				if ((this._bitCampoMedioTransporte != value))
				{
					this.OnbitCampoMedioTransporteChanging(value);
					this.SendPropertyChanging();
					this._bitCampoMedioTransporte = value;
					this.SendPropertyChanged("bitCampoMedioTransporte");
					this.OnbitCampoMedioTransporteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCampoMedioTransporteObligatorio", DbType="Bit NOT NULL")]
		public bool bitCampoMedioTransporteObligatorio
		{
			get
			{
				return this._bitCampoMedioTransporteObligatorio;
			}
			set
			{
				if ((this._bitCampoMedioTransporteObligatorio != value))
				{
					this.OnbitCampoMedioTransporteObligatorioChanging(value);
					this.SendPropertyChanging();
					this._bitCampoMedioTransporteObligatorio = value;
					this.SendPropertyChanged("bitCampoMedioTransporteObligatorio");
					this.OnbitCampoMedioTransporteObligatorioChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain Int NOT NULL column; no association is declared for it in this class, so it is
		/// exposed only as a number with no navigation property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				// Plain int comparison; 0 to 0 is a no-op, 0 to 3 runs the full sequence.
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
		/// Declared NVarChar(50) NOT NULL with CanBeNull=false, but the setter itself checks
		/// neither length nor null; those limits are stated only in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				// String inequality here compares contents, not references, so assigning a
				// different string object with the same characters raises no events. Null to "x"
				// or "x" to null counts as a change.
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
		
		/// <summary>
		/// Bit NOT NULL, so the flag is false on a new instance until assigned and a loaded row
		/// always supplies a value.
		/// </summary>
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
		/// Non-nullable DateTime matched to a DateTime NOT NULL column; see the note on its backing
		/// field about the default value on new instances.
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
				// DateTime inequality compares ticks only and ignores Kind, so replacing a value
				// with one that has the same ticks but a different Kind (local versus UTC) is
				// treated as no change and the stored Kind stays as it was.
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
		/// NVarChar(50) without NOT NULL and no CanBeNull setting, so null is accepted both here
		/// and in the column.
		/// </summary>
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
		
		/// <summary>
		/// Nullable DateTime matched to a DateTime column that allows NULL; a row that has not been
		/// assigned a modification time holds null.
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
				// Lifted nullable comparison: null to null is no change, null to a value or a
				// value to null is a change, and two values compare by ticks as with
				// datFechaCreacion.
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
		
		/// <summary>
		/// Raised by every mapped setter just before the field changes, always with the shared
		/// empty-name arguments; LINQ to SQL change tracking subscribes to this event when the
		/// entity is attached to a DataContext.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised by every mapped setter after the field changes, carrying the property name, for
		/// subscribers such as data bindings.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual and protected, so a derived class can change how the pre-change notification is
		/// raised; every mapped setter calls it before assigning its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers the call does nothing, so a detached instance can be edited
			// without any notification cost.
			if ((this.PropertyChanging != null))
			{
				// Passes the static shared arguments rather than a per-property name.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Virtual and protected like SendPropertyChanging; every mapped setter calls it after
		/// assigning its field, passing the property's name as a string literal.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike PropertyChanging, this allocates a new arguments object on each raise so
				// that subscribers receive the name of the property that changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
