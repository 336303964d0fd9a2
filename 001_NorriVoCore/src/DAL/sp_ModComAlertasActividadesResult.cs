/*
 * Holds one row of a result set as a plain object that LINQ to SQL fills through column
 * attributes. Each private field backs one public property, and each property's ColumnAttribute
 * names that field as Storage and gives the column's database type and nullability. LINQ to SQL
 * creates an instance with the parameterless constructor and writes column values straight into
 * the Storage fields, so the setters run only when other code assigns properties. Every setter
 * writes its field only if the new value differs under C# != for that field's type. No member
 * validates, converts or links values to one another, including fields that share a base name and
 * differ only by a numeric suffix.
 */
namespace NorriVo.Core.DAL
{
	/// <summary>
	/// The type implements no interface and raises no event, so assigning a property changes only
	/// this in-memory object. Nothing is reported back or persisted by this class. Instances are
	/// independent of each other and share no static state.
	/// </summary>
	public class sp_ModComAlertasActividadesResult
	{
		/// <summary>
		/// Each field below backs the property whose name is the field name without its leading
		/// underscore, and is named as that property's Storage. LINQ to SQL matches Storage by
		/// string at run time, so renaming a field without updating the matching Storage text
		/// compiles cleanly but breaks the mapping when a row is read.
		/// </summary>
		private int _IntID;
		
		/// <summary>
		/// Plain int fields start at 0 and have no null state, so an instance built with new and
		/// never filled reads 0 here, the same as a row whose column actually holds 0.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// String fields start as null even where the mapped column is declared NOT NULL; the
		/// declaration describes the column, not this field, so code that builds instances by hand
		/// must set them itself.
		/// </summary>
		private string _cli_identifi;
		
		/// <summary>
		/// DateTime fields without Nullable start at DateTime.MinValue, so an unfilled instance
		/// cannot be told apart from a row holding that value.
		/// </summary>
		private System.DateTime _dtmfechaCreacion;
		
		private int _intprioridad;
		
		private int _inttipoActividad;
		
		private string _strObjetivo;
		
		private System.DateTime _dtmfechaComprom;
		
		private int _inttiempoActividad;
		
		/// <summary>
		/// Nullable&lt;int&gt; fields start as null and hold null whenever the column value is
		/// DBNull; reading .Value on them without checking HasValue throws
		/// InvalidOperationException.
		/// </summary>
		private System.Nullable<int> _intalerta;
		
		private string _emp_identifi;
		
		private int _estado;
		
		private string _strresultado;
		
		private bool _bitrenueva;
		
		private string _strrazonRenueva;
		
		private System.Nullable<int> _intposponerAlerta;
		
		private bool _bitAutomatico;
		
		private System.Nullable<int> _intPlantillaAutom;
		
		/// <summary>
		/// Nullable&lt;bool&gt; gives three states: null, false and true. A test such as == true is
		/// false for both null and false, so code that must treat null apart from false has to
		/// check HasValue first.
		/// </summary>
		private System.Nullable<bool> _bitenvioAlerta;
		
		private System.Nullable<System.DateTime> _dtmEnvioAlerta;
		
		private System.Nullable<bool> _bitenvioEmailAutom;
		
		private System.Nullable<System.DateTime> _dtmEnvioEmailAutom;
		
		private System.Nullable<int> _intPeriodicidad;
		
		private System.Nullable<System.DateTime> _dtmPosponerAlerta;
		
		/// <summary>
		/// This int field and _cli_sucursal further down are stored separately with different
		/// types; one may hold a value while the other is null, and nothing here keeps them in
		/// agreement.
		/// </summary>
		private int _intSucursal;
		
		private System.Nullable<int> _cam_id;
		
		/// <summary>
		/// _cdgimnasio, _cdgimnasio1 and _cdgimnasio2 are three separate fields with three separate
		/// mappings; setting one never changes the others, so code that needs them equal has to
		/// compare them itself.
		/// </summary>
		private int _cdgimnasio1;
		
		/// <summary>
		/// Fields from here to _bits_replica map text and numeric columns with the sc_ prefix; this
		/// class stores them as read and applies no encoding, trimming or length check to them.
		/// </summary>
		private string _sc_ServidorSMTP;
		
		private int _sc_Puerto;
		
		private string _sc_Usuario;
		
		private string _sc_Password;
		
		private bool _sc_bool_modificado;
		
		private string _sc_ModCom_confenv_SMS_login;
		
		private string _sc_ModCom_confenv_SMS_pwd;
		
		private System.Nullable<int> _sc_ModCom_confenv_SMS_codigopais;
		
		private string _sc_ModCom_confenv_MAIL_login;
		
		private string _sc_ModCom_confenv_MAIL_pwd;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_mailboxFromId;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_mailboxReplyId;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_mailboxReportId;
		
		private System.Nullable<int> _sc_ModCom_confenv_MAIL_packageId;
		
		private string _sc_ModCom_confenv_MAIL_apiKey;
		
		private string _sc_ModCom_confenv_MAIL_URL;
		
		private string _sc_txtRemitente;
		
		private string _bits_replica;
		
		private int _cdgimnasio2;
		
		/// <summary>
		/// Kept apart from _cli_identifi; both map VarChar(15) NOT NULL columns, and any agreement
		/// between them comes only from the data that fills them.
		/// </summary>
		private string _cli_identifi1;
		
		private System.Nullable<int> _cli_tipo_identifi;
		
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private System.Nullable<System.DateTime> _cli_fecha_nacimien;
		
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		private string _cli_direccio;
		
		private string _cli_mail;
		
		private string _cli_telefono;
		
		private string _cli_celular;
		
		/// <summary>
		/// Float columns are read as double. A double holds whole numbers exactly only up to 2^53 =
		/// 9007199254740992, so a Float column used for a long numeric code can lose its last
		/// digits before it reaches this field.
		/// </summary>
		private System.Nullable<double> _cli_fax;
		
		private System.Nullable<double> _cli_telefono_oficina;
		
		private string _cli_nombre_Allamar;
		
		private string _cli_telefono_emergencia;
		
		private string _cli_rh;
		
		private System.Nullable<bool> _cli_estado;
		
		private System.Nullable<int> _cli_sexo;
		
		private System.Nullable<int> _cli_sucursal;
		
		/// <summary>
		/// System.Data.Linq.Binary wraps the bytes of the Image column; the field is null when the
		/// column is DBNull.
		/// </summary>
		private System.Data.Linq.Binary _cli_foto;
		
		private System.Nullable<double> _cli_codigo_grupo;
		
		private bool _cli_sin_huella;
		
		private System.Nullable<int> _cli_dias_gracia;
		
		private System.Nullable<int> _cli_cod_como_supo;
		
		private bool _cli_recordar;
		
		private System.Nullable<int> _cli_profesion;
		
		private System.Nullable<int> _cli_numero_hijos;
		
		private string _cli_observacion;
		
		private System.Nullable<int> _cli_barrio;
		
		private int _cli_modificado;
		
		private System.Nullable<System.DateTime> _cli_ultimo_vencimiento;
		
		private string _cli_universidad;
		
		private string _cli_eps;
		
		private string _cli_strCampo1;
		
		private string _cli_strCampo2;
		
		private string _cli_strCampo3;
		
		private System.Nullable<double> _cli_dblDocumentoViejo;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<int> _cli_hob_codigo;
		
		private System.Nullable<int> _cli_niving_codigo;
		
		private System.Nullable<int> _cli_intcodigo_subgrupo;
		
		/// <summary>
		/// Mapped to VarChar(50), so this is held as text; no date parsing happens in this class,
		/// and any format the column uses passes through unchanged.
		/// </summary>
		private string _cli_fecha_llamada;
		
		private System.Nullable<int> _cli_dias_gracia_clases;
		
		private string _cli_ip_registro;
		
		private string _cli_strCodPagoLocal;
		
		private System.Nullable<double> _cli_comercial;
		
		private System.Nullable<bool> _bool_modificado_medisoft;
		
		private System.Nullable<bool> _bool_Nuevo_medisoft;
		
		private System.Nullable<int> _cli_intepsc;
		
		/// <summary>
		/// Typed double because its column is Float, so the 2^53 precision limit noted for _cli_fax
		/// applies here as well.
		/// </summary>
		private System.Nullable<double> _cli_strIdReferido;
		
		private string _cli_empresasclientes;
		
		private System.Nullable<int> _cli_intPlan;
		
		private System.Nullable<int> _cli_intLocker;
		
		private System.Nullable<bool> _cli_GrupoFamiliar;
		
		private System.Nullable<bool> _cli_envioSMS;
		
		private System.Nullable<bool> _cli_bitprimeravezgym;
		
		private System.Nullable<int> _cli_intentmedicinaprepa;
		
		private System.Nullable<int> _cli_intmediotransp;
		
		private System.Nullable<int> _cli_intestrato;
		
		private System.Nullable<bool> _cli_bitregistroonline;
		
		private System.Nullable<bool> _cli_bit_UsoCodPagoLocal;
		
		private string _cli_identifi_web;
		
		private System.Nullable<bool> _cli_altoRiesgo;
		
		private System.Nullable<System.DateTime> _cli_disentimientoVirtual;
		
		private string _cli_dispositivo;
		
		private string _cli_tipoAfiliacion;
		
		private string _cli_Parentesco;
		
		/// <summary>
		/// Kept apart from _bits_replica; both map VarChar(50) NOT NULL columns and are read and
		/// written independently.
		/// </summary>
		private string _bits_replica1;
		
		private System.Nullable<bool> _cli_Apto;
		
		/// <summary>
		/// Fields from here to the end are all strings, each mapped to a single VarChar column with
		/// its own length limit.
		/// </summary>
		private string _Cliente;
		
		private string _Empleado;
		
		private string _emp_mail;
		
		private string _ModCom_tiac_descripcion;
		
		private string _ModCom_es_descripcion;
		
		private string _gim_nombre_gimnasio;
		
		/// <summary>
		/// LINQ to SQL builds each result object through this parameterless constructor and then
		/// fills the fields, so removing it or adding required parameters stops rows from being
		/// materialized. It sets nothing, so all fields keep their type defaults until the row is
		/// read.
		/// </summary>
		public sp_ModComAlertasActividadesResult()
		{
		}
		
		/// <summary>
		/// Every property below follows this shape: a getter that returns the backing field and a
		/// setter that assigns only when the value changes. DbType records the column's SQL type
		/// and NOT NULL state for the mapping; it adds no run-time check in the setter, so any int
		/// can be assigned here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntID", DbType="Int NOT NULL")]
		public int IntID
		{
			// The getter returns the stored value as is, with no lazy load or database round trip,
			// so reading it is cheap and gives the same result until a setter or the mapper writes
			// the field.
			get
			{
				return this._IntID;
			}
			// The setter runs only for code that assigns the property; LINQ to SQL fills the field
			// named in Storage directly and skips this block.
			set
			{
				// The change test uses C# != for the field's type. For int, 5 then 5 skips the
				// write, while 5 then 6 writes 6. The result is the same either way, because the
				// setter has no side effect to skip.
				if ((this._IntID != value))
				{
					// Assigning here is the only effect of a changed value; no event is raised and
					// no other field is touched.
					this._IntID = value;
				}
			}
		}
		
		/// <summary>
		/// Mapped to an Int NOT NULL column, so the field is never null when filled from the
		/// database, and 0 can be either a real column value or the unfilled default.
		/// </summary>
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
					this._cdgimnasio = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the VarChar(15) column has no nulls, but the setter
		/// still accepts null. With the field at "A1", assigning null passes the != test and stores
		/// null. String != compares ordinally and case-sensitively, so "a1" after "A1" is treated
		/// as a change and written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}
		
		/// <summary>
		/// DateTime != compares only ticks and ignores Kind. With the field at a Local value,
		/// assigning a Utc value with the same ticks is treated as unchanged, so the stored Kind
		/// stays Local. Code that relies on Kind has to set the field through a value with
		/// different ticks or handle Kind outside this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmfechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime dtmfechaCreacion
		{
			get
			{
				return this._dtmfechaCreacion;
			}
			set
			{
				if ((this._dtmfechaCreacion != value))
				{
					this._dtmfechaCreacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intprioridad", DbType="Int NOT NULL")]
		public int intprioridad
		{
			get
			{
				return this._intprioridad;
			}
			set
			{
				if ((this._intprioridad != value))
				{
					this._intprioridad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inttipoActividad", DbType="Int NOT NULL")]
		public int inttipoActividad
		{
			get
			{
				return this._inttipoActividad;
			}
			set
			{
				if ((this._inttipoActividad != value))
				{
					this._inttipoActividad = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) has no declared length and stores Unicode text, so this string can be of
		/// any length and may be null, as CanBeNull=true states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObjetivo", DbType="NVarChar(MAX)", CanBeNull=true)]
		public string strObjetivo
		{
			get
			{
				return this._strObjetivo;
			}
			set
			{
				if ((this._strObjetivo != value))
				{
					this._strObjetivo = value;
				}
			}
		}
		
		/// <summary>
		/// A second non-nullable DateTime; the Kind rule noted for dtmfechaCreacion applies to this
		/// setter too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmfechaComprom", DbType="DateTime NOT NULL")]
		public System.DateTime dtmfechaComprom
		{
			get
			{
				return this._dtmfechaComprom;
			}
			set
			{
				if ((this._dtmfechaComprom != value))
				{
					this._dtmfechaComprom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inttiempoActividad", DbType="Int NOT NULL")]
		public int inttiempoActividad
		{
			get
			{
				return this._inttiempoActividad;
			}
			set
			{
				if ((this._inttiempoActividad != value))
				{
					this._inttiempoActividad = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;int&gt; uses lifted !=: null then null counts as unchanged and skips the
		/// write, null then 0 counts as changed and stores 0, and 3 then null counts as changed and
		/// stores null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intalerta", DbType="Int")]
		public System.Nullable<int> intalerta
		{
			get
			{
				return this._intalerta;
			}
			set
			{
				if ((this._intalerta != value))
				{
					this._intalerta = value;
				}
			}
		}
		
		/// <summary>
		/// Another VarChar(15) NOT NULL string; like cli_identifi, the CanBeNull=false setting does
		/// not stop this setter from storing null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emp_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string emp_identifi
		{
			get
			{
				return this._emp_identifi;
			}
			set
			{
				if ((this._emp_identifi != value))
				{
					this._emp_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Int NOT NULL")]
		public int estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this._estado = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) nullable text; null and "" are different values here, and "" after null
		/// counts as a change and is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strresultado", DbType="NVarChar(MAX)", CanBeNull=true)]
		public string strresultado
		{
			get
			{
				return this._strresultado;
			}
			set
			{
				if ((this._strresultado != value))
				{
					this._strresultado = value;
				}
			}
		}
		
		/// <summary>
		/// A Bit NOT NULL column maps to plain bool, so the field is false both for an unfilled
		/// instance and for a row holding 0 in this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitrenueva", DbType="Bit NOT NULL")]
		public bool bitrenueva
		{
			get
			{
				return this._bitrenueva;
			}
			set
			{
				if ((this._bitrenueva != value))
				{
					this._bitrenueva = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strrazonRenueva", DbType="NVarChar(MAX)", CanBeNull=true)]
		public string strrazonRenueva
		{
			get
			{
				return this._strrazonRenueva;
			}
			set
			{
				if ((this._strrazonRenueva != value))
				{
					this._strrazonRenueva = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int; the lifted != rules noted for intalerta apply here too.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intposponerAlerta", DbType="Int")]
		public System.Nullable<int> intposponerAlerta
		{
			get
			{
				return this._intposponerAlerta;
			}
			set
			{
				if ((this._intposponerAlerta != value))
				{
					this._intposponerAlerta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAutomatico", DbType="Bit NOT NULL")]
		public bool bitAutomatico
		{
			get
			{
				return this._bitAutomatico;
			}
			set
			{
				if ((this._bitAutomatico != value))
				{
					this._bitAutomatico = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPlantillaAutom", DbType="Int")]
		public System.Nullable<int> intPlantillaAutom
		{
			get
			{
				return this._intPlantillaAutom;
			}
			set
			{
				if ((this._intPlantillaAutom != value))
				{
					this._intPlantillaAutom = value;
				}
			}
		}
		
		/// <summary>
		/// A Bit column without NOT NULL maps to Nullable&lt;bool&gt;; false after null counts as a
		/// change and is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitenvioAlerta", DbType="Bit")]
		public System.Nullable<bool> bitenvioAlerta
		{
			get
			{
				return this._bitenvioAlerta;
			}
			set
			{
				if ((this._bitenvioAlerta != value))
				{
					this._bitenvioAlerta = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime compares by HasValue first and then by ticks, so the Kind rule from
		/// dtmfechaCreacion applies only when both sides hold a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmEnvioAlerta", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmEnvioAlerta
		{
			get
			{
				return this._dtmEnvioAlerta;
			}
			set
			{
				if ((this._dtmEnvioAlerta != value))
				{
					this._dtmEnvioAlerta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitenvioEmailAutom", DbType="Bit")]
		public System.Nullable<bool> bitenvioEmailAutom
		{
			get
			{
				return this._bitenvioEmailAutom;
			}
			set
			{
				if ((this._bitenvioEmailAutom != value))
				{
					this._bitenvioEmailAutom = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmEnvioEmailAutom", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmEnvioEmailAutom
		{
			get
			{
				return this._dtmEnvioEmailAutom;
			}
			set
			{
				if ((this._dtmEnvioEmailAutom != value))
				{
					this._dtmEnvioEmailAutom = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int; null and 0 stay distinct, so code reading this must decide what null means
		/// for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPeriodicidad", DbType="Int")]
		public System.Nullable<int> intPeriodicidad
		{
			get
			{
				return this._intPeriodicidad;
			}
			set
			{
				if ((this._intPeriodicidad != value))
				{
					this._intPeriodicidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmPosponerAlerta", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmPosponerAlerta
		{
			get
			{
				return this._dtmPosponerAlerta;
			}
			set
			{
				if ((this._dtmPosponerAlerta != value))
				{
					this._dtmPosponerAlerta = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL here, while cli_sucursal is a nullable Int; the two are independent fields
		/// and may hold different values in the same row.
		/// </summary>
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
					this._intSucursal = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int holding the column as read; no lookup or existence check is made against
		/// any other field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cam_id", DbType="Int")]
		public System.Nullable<int> cam_id
		{
			get
			{
				return this._cam_id;
			}
			set
			{
				if ((this._cam_id != value))
				{
					this._cam_id = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL mapping of its own, separate from cdgimnasio and cdgimnasio2; assigning
		/// through this property leaves those two unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio1", DbType="Int NOT NULL")]
		public int cdgimnasio1
		{
			get
			{
				return this._cdgimnasio1;
			}
			set
			{
				if ((this._cdgimnasio1 != value))
				{
					this._cdgimnasio1 = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL; the 50-character limit belongs to the column only, so this setter
		/// stores longer strings without complaint and without truncation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ServidorSMTP", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string sc_ServidorSMTP
		{
			get
			{
				return this._sc_ServidorSMTP;
			}
			set
			{
				if ((this._sc_ServidorSMTP != value))
				{
					this._sc_ServidorSMTP = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so an unfilled instance reads 0 here; no range check is made on assigned
		/// values, so negative numbers are stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_Puerto", DbType="Int NOT NULL")]
		public int sc_Puerto
		{
			get
			{
				return this._sc_Puerto;
			}
			set
			{
				if ((this._sc_Puerto != value))
				{
					this._sc_Puerto = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL string stored exactly as read, with no trimming.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_Usuario", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string sc_Usuario
		{
			get
			{
				return this._sc_Usuario;
			}
			set
			{
				if ((this._sc_Usuario != value))
				{
					this._sc_Usuario = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL string; the getter returns it as stored with no transformation in
		/// either direction.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_Password", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string sc_Password
		{
			get
			{
				return this._sc_Password;
			}
			set
			{
				if ((this._sc_Password != value))
				{
					this._sc_Password = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL mapped to bool; setting it here does not change any other field in this
		/// object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_bool_modificado", DbType="Bit NOT NULL")]
		public bool sc_bool_modificado
		{
			get
			{
				return this._sc_bool_modificado;
			}
			set
			{
				if ((this._sc_bool_modificado != value))
				{
					this._sc_bool_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// No CanBeNull is given for this VarChar(100) string, and string mappings default to
		/// nullable, so null is a normal value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_SMS_login", DbType="VarChar(100)")]
		public string sc_ModCom_confenv_SMS_login
		{
			get
			{
				return this._sc_ModCom_confenv_SMS_login;
			}
			set
			{
				if ((this._sc_ModCom_confenv_SMS_login != value))
				{
					this._sc_ModCom_confenv_SMS_login = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_SMS_pwd", DbType="VarChar(100)")]
		public string sc_ModCom_confenv_SMS_pwd
		{
			get
			{
				return this._sc_ModCom_confenv_SMS_pwd;
			}
			set
			{
				if ((this._sc_ModCom_confenv_SMS_pwd != value))
				{
					this._sc_ModCom_confenv_SMS_pwd = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int; the lifted != comparison means null to 57 is a change, while 57 to 57
		/// skips the write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_SMS_codigopais", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_SMS_codigopais
		{
			get
			{
				return this._sc_ModCom_confenv_SMS_codigopais;
			}
			set
			{
				if ((this._sc_ModCom_confenv_SMS_codigopais != value))
				{
					this._sc_ModCom_confenv_SMS_codigopais = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_login", DbType="VarChar(100)")]
		public string sc_ModCom_confenv_MAIL_login
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_login;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_login != value))
				{
					this._sc_ModCom_confenv_MAIL_login = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_pwd", DbType="VarChar(100)")]
		public string sc_ModCom_confenv_MAIL_pwd
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_pwd;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_pwd != value))
				{
					this._sc_ModCom_confenv_MAIL_pwd = value;
				}
			}
		}
		
		/// <summary>
		/// This and the next three nullable ints are separate mappings; each is compared and
		/// written on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_mailboxFromId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxFromId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_mailboxFromId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_mailboxFromId != value))
				{
					this._sc_ModCom_confenv_MAIL_mailboxFromId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_mailboxReplyId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxReplyId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_mailboxReplyId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_mailboxReplyId != value))
				{
					this._sc_ModCom_confenv_MAIL_mailboxReplyId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_mailboxReportId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxReportId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_mailboxReportId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_mailboxReportId != value))
				{
					this._sc_ModCom_confenv_MAIL_mailboxReportId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_packageId", DbType="Int")]
		public System.Nullable<int> sc_ModCom_confenv_MAIL_packageId
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_packageId;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_packageId != value))
				{
					this._sc_ModCom_confenv_MAIL_packageId = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(100) nullable string, stored and returned unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_apiKey", DbType="VarChar(100)")]
		public string sc_ModCom_confenv_MAIL_apiKey
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_apiKey;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_apiKey != value))
				{
					this._sc_ModCom_confenv_MAIL_apiKey = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(200) nullable string; its text is not parsed or checked for format in this
		/// class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_ModCom_confenv_MAIL_URL", DbType="VarChar(200)")]
		public string sc_ModCom_confenv_MAIL_URL
		{
			get
			{
				return this._sc_ModCom_confenv_MAIL_URL;
			}
			set
			{
				if ((this._sc_ModCom_confenv_MAIL_URL != value))
				{
					this._sc_ModCom_confenv_MAIL_URL = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sc_txtRemitente", DbType="VarChar(100)")]
		public string sc_txtRemitente
		{
			get
			{
				return this._sc_txtRemitente;
			}
			set
			{
				if ((this._sc_txtRemitente != value))
				{
					this._sc_txtRemitente = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL string, separate from bits_replica1; both may be set independently.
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
					this._bits_replica = value;
				}
			}
		}
		
		/// <summary>
		/// Third Int NOT NULL mapping in the cdgimnasio series; no member compares it with
		/// cdgimnasio or cdgimnasio1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio2", DbType="Int NOT NULL")]
		public int cdgimnasio2
		{
			get
			{
				return this._cdgimnasio2;
			}
			set
			{
				if ((this._cdgimnasio2 != value))
				{
					this._cdgimnasio2 = value;
				}
			}
		}
		
		/// <summary>
		/// Separate VarChar(15) NOT NULL mapping from cli_identifi; assigning one leaves the other
		/// as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi1", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cli_identifi1
		{
			get
			{
				return this._cli_identifi1;
			}
			set
			{
				if ((this._cli_identifi1 != value))
				{
					this._cli_identifi1 = value;
				}
			}
		}
		
		/// <summary>
		/// From here the properties mostly carry the cli_ prefix; each still maps a single column
		/// and follows the same get and set shape.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_tipo_identifi", DbType="Int")]
		public System.Nullable<int> cli_tipo_identifi
		{
			get
			{
				return this._cli_tipo_identifi;
			}
			set
			{
				if ((this._cli_tipo_identifi != value))
				{
					this._cli_tipo_identifi = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombres", DbType="VarChar(50)")]
		public string cli_nombres
		{
			get
			{
				return this._cli_nombres;
			}
			set
			{
				if ((this._cli_nombres != value))
				{
					this._cli_nombres = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_primer_apellido", DbType="VarChar(50)")]
		public string cli_primer_apellido
		{
			get
			{
				return this._cli_primer_apellido;
			}
			set
			{
				if ((this._cli_primer_apellido != value))
				{
					this._cli_primer_apellido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_segundo_apellido", DbType="VarChar(50)")]
		public string cli_segundo_apellido
		{
			get
			{
				return this._cli_segundo_apellido;
			}
			set
			{
				if ((this._cli_segundo_apellido != value))
				{
					this._cli_segundo_apellido = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime; null means the column held DBNull, and the Kind rule applies only
		/// when both sides have a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_nacimien", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_nacimien
		{
			get
			{
				return this._cli_fecha_nacimien;
			}
			set
			{
				if ((this._cli_fecha_nacimien != value))
				{
					this._cli_fecha_nacimien = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fecha_ingreso
		{
			get
			{
				return this._cli_fecha_ingreso;
			}
			set
			{
				if ((this._cli_fecha_ingreso != value))
				{
					this._cli_fecha_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_direccio", DbType="VarChar(500)")]
		public string cli_direccio
		{
			get
			{
				return this._cli_direccio;
			}
			set
			{
				if ((this._cli_direccio != value))
				{
					this._cli_direccio = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(500) nullable string stored as read; its text is not validated here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_mail", DbType="VarChar(500)")]
		public string cli_mail
		{
			get
			{
				return this._cli_mail;
			}
			set
			{
				if ((this._cli_mail != value))
				{
					this._cli_mail = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="VarChar(15)")]
		public string cli_telefono
		{
			get
			{
				return this._cli_telefono;
			}
			set
			{
				if ((this._cli_telefono != value))
				{
					this._cli_telefono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_celular", DbType="VarChar(15)")]
		public string cli_celular
		{
			get
			{
				return this._cli_celular;
			}
			set
			{
				if ((this._cli_celular != value))
				{
					this._cli_celular = value;
				}
			}
		}
		
		/// <summary>
		/// Float maps to Nullable&lt;double&gt;. Lifted != with NaN: NaN then NaN counts as changed
		/// because NaN != NaN is true, so the setter writes again; the stored result is still NaN.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fax", DbType="Float")]
		public System.Nullable<double> cli_fax
		{
			get
			{
				return this._cli_fax;
			}
			set
			{
				if ((this._cli_fax != value))
				{
					this._cli_fax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono_oficina", DbType="Float")]
		public System.Nullable<double> cli_telefono_oficina
		{
			get
			{
				return this._cli_telefono_oficina;
			}
			set
			{
				if ((this._cli_telefono_oficina != value))
				{
					this._cli_telefono_oficina = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_nombre_Allamar", DbType="VarChar(500)")]
		public string cli_nombre_Allamar
		{
			get
			{
				return this._cli_nombre_Allamar;
			}
			set
			{
				if ((this._cli_nombre_Allamar != value))
				{
					this._cli_nombre_Allamar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono_emergencia", DbType="VarChar(50)")]
		public string cli_telefono_emergencia
		{
			get
			{
				return this._cli_telefono_emergencia;
			}
			set
			{
				if ((this._cli_telefono_emergencia != value))
				{
					this._cli_telefono_emergencia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_rh", DbType="VarChar(50)")]
		public string cli_rh
		{
			get
			{
				return this._cli_rh;
			}
			set
			{
				if ((this._cli_rh != value))
				{
					this._cli_rh = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable bool; callers see three states here, as with bitenvioAlerta.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_estado", DbType="Bit")]
		public System.Nullable<bool> cli_estado
		{
			get
			{
				return this._cli_estado;
			}
			set
			{
				if ((this._cli_estado != value))
				{
					this._cli_estado = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sexo", DbType="Int")]
		public System.Nullable<int> cli_sexo
		{
			get
			{
				return this._cli_sexo;
			}
			set
			{
				if ((this._cli_sexo != value))
				{
					this._cli_sexo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sucursal", DbType="Int")]
		public System.Nullable<int> cli_sucursal
		{
			get
			{
				return this._cli_sucursal;
			}
			set
			{
				if ((this._cli_sucursal != value))
				{
					this._cli_sucursal = value;
				}
			}
		}
		
		/// <summary>
		/// Image maps to System.Data.Linq.Binary, whose != operator compares the wrapped bytes
		/// rather than references, so assigning a new Binary with the same bytes is treated as
		/// unchanged. null then a Binary counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_foto", DbType="Image", CanBeNull=true)]
		public System.Data.Linq.Binary cli_foto
		{
			get
			{
				return this._cli_foto;
			}
			set
			{
				if ((this._cli_foto != value))
				{
					this._cli_foto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_codigo_grupo", DbType="Float")]
		public System.Nullable<double> cli_codigo_grupo
		{
			get
			{
				return this._cli_codigo_grupo;
			}
			set
			{
				if ((this._cli_codigo_grupo != value))
				{
					this._cli_codigo_grupo = value;
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL mapped to bool, so an unfilled instance reads false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sin_huella", DbType="Bit NOT NULL")]
		public bool cli_sin_huella
		{
			get
			{
				return this._cli_sin_huella;
			}
			set
			{
				if ((this._cli_sin_huella != value))
				{
					this._cli_sin_huella = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dias_gracia", DbType="Int")]
		public System.Nullable<int> cli_dias_gracia
		{
			get
			{
				return this._cli_dias_gracia;
			}
			set
			{
				if ((this._cli_dias_gracia != value))
				{
					this._cli_dias_gracia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_cod_como_supo", DbType="Int")]
		public System.Nullable<int> cli_cod_como_supo
		{
			get
			{
				return this._cli_cod_como_supo;
			}
			set
			{
				if ((this._cli_cod_como_supo != value))
				{
					this._cli_cod_como_supo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_recordar", DbType="Bit NOT NULL")]
		public bool cli_recordar
		{
			get
			{
				return this._cli_recordar;
			}
			set
			{
				if ((this._cli_recordar != value))
				{
					this._cli_recordar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_profesion", DbType="Int")]
		public System.Nullable<int> cli_profesion
		{
			get
			{
				return this._cli_profesion;
			}
			set
			{
				if ((this._cli_profesion != value))
				{
					this._cli_profesion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_numero_hijos", DbType="Int")]
		public System.Nullable<int> cli_numero_hijos
		{
			get
			{
				return this._cli_numero_hijos;
			}
			set
			{
				if ((this._cli_numero_hijos != value))
				{
					this._cli_numero_hijos = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(5000) is the longest declared VarChar length here; the setter enforces no
		/// length, so any string can be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_observacion", DbType="VarChar(5000)")]
		public string cli_observacion
		{
			get
			{
				return this._cli_observacion;
			}
			set
			{
				if ((this._cli_observacion != value))
				{
					this._cli_observacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_barrio", DbType="Int")]
		public System.Nullable<int> cli_barrio
		{
			get
			{
				return this._cli_barrio;
			}
			set
			{
				if ((this._cli_barrio != value))
				{
					this._cli_barrio = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, typed int rather than bool, so its values are not limited to 0 and 1 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_modificado", DbType="Int NOT NULL")]
		public int cli_modificado
		{
			get
			{
				return this._cli_modificado;
			}
			set
			{
				if ((this._cli_modificado != value))
				{
					this._cli_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime stored as read; no comparison with other dates is made in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_ultimo_vencimiento", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_ultimo_vencimiento
		{
			get
			{
				return this._cli_ultimo_vencimiento;
			}
			set
			{
				if ((this._cli_ultimo_vencimiento != value))
				{
					this._cli_ultimo_vencimiento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_universidad", DbType="VarChar(100)")]
		public string cli_universidad
		{
			get
			{
				return this._cli_universidad;
			}
			set
			{
				if ((this._cli_universidad != value))
				{
					this._cli_universidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_eps", DbType="VarChar(100)")]
		public string cli_eps
		{
			get
			{
				return this._cli_eps;
			}
			set
			{
				if ((this._cli_eps != value))
				{
					this._cli_eps = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCampo1", DbType="VarChar(100)")]
		public string cli_strCampo1
		{
			get
			{
				return this._cli_strCampo1;
			}
			set
			{
				if ((this._cli_strCampo1 != value))
				{
					this._cli_strCampo1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCampo2", DbType="VarChar(100)")]
		public string cli_strCampo2
		{
			get
			{
				return this._cli_strCampo2;
			}
			set
			{
				if ((this._cli_strCampo2 != value))
				{
					this._cli_strCampo2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCampo3", DbType="VarChar(100)")]
		public string cli_strCampo3
		{
			get
			{
				return this._cli_strCampo3;
			}
			set
			{
				if ((this._cli_strCampo3 != value))
				{
					this._cli_strCampo3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dblDocumentoViejo", DbType="Float")]
		public System.Nullable<double> cli_dblDocumentoViejo
		{
			get
			{
				return this._cli_dblDocumentoViejo;
			}
			set
			{
				if ((this._cli_dblDocumentoViejo != value))
				{
					this._cli_dblDocumentoViejo = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable bool unrelated in code to sc_bool_modificado and cli_modificado; each is
		/// written only through its own property or mapping.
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
					this._bool_modificado_replica = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_hob_codigo", DbType="Int")]
		public System.Nullable<int> cli_hob_codigo
		{
			get
			{
				return this._cli_hob_codigo;
			}
			set
			{
				if ((this._cli_hob_codigo != value))
				{
					this._cli_hob_codigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_niving_codigo", DbType="Int")]
		public System.Nullable<int> cli_niving_codigo
		{
			get
			{
				return this._cli_niving_codigo;
			}
			set
			{
				if ((this._cli_niving_codigo != value))
				{
					this._cli_niving_codigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intcodigo_subgrupo", DbType="Int")]
		public System.Nullable<int> cli_intcodigo_subgrupo
		{
			get
			{
				return this._cli_intcodigo_subgrupo;
			}
			set
			{
				if ((this._cli_intcodigo_subgrupo != value))
				{
					this._cli_intcodigo_subgrupo = value;
				}
			}
		}
		
		/// <summary>
		/// Held as VarChar(50) text despite the fecha in its name; no conversion to DateTime is
		/// done, so callers must parse it if they need a date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_llamada", DbType="VarChar(50)")]
		public string cli_fecha_llamada
		{
			get
			{
				return this._cli_fecha_llamada;
			}
			set
			{
				if ((this._cli_fecha_llamada != value))
				{
					this._cli_fecha_llamada = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dias_gracia_clases", DbType="Int")]
		public System.Nullable<int> cli_dias_gracia_clases
		{
			get
			{
				return this._cli_dias_gracia_clases;
			}
			set
			{
				if ((this._cli_dias_gracia_clases != value))
				{
					this._cli_dias_gracia_clases = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(15) nullable string; nothing here checks its format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_ip_registro", DbType="VarChar(15)")]
		public string cli_ip_registro
		{
			get
			{
				return this._cli_ip_registro;
			}
			set
			{
				if ((this._cli_ip_registro != value))
				{
					this._cli_ip_registro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strCodPagoLocal", DbType="VarChar(15)")]
		public string cli_strCodPagoLocal
		{
			get
			{
				return this._cli_strCodPagoLocal;
			}
			set
			{
				if ((this._cli_strCodPagoLocal != value))
				{
					this._cli_strCodPagoLocal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_comercial", DbType="Float")]
		public System.Nullable<double> cli_comercial
		{
			get
			{
				return this._cli_comercial;
			}
			set
			{
				if ((this._cli_comercial != value))
				{
					this._cli_comercial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_medisoft", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_medisoft
		{
			get
			{
				return this._bool_modificado_medisoft;
			}
			set
			{
				if ((this._bool_modificado_medisoft != value))
				{
					this._bool_modificado_medisoft = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_Nuevo_medisoft", DbType="Bit")]
		public System.Nullable<bool> bool_Nuevo_medisoft
		{
			get
			{
				return this._bool_Nuevo_medisoft;
			}
			set
			{
				if ((this._bool_Nuevo_medisoft != value))
				{
					this._bool_Nuevo_medisoft = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intepsc", DbType="Int")]
		public System.Nullable<int> cli_intepsc
		{
			get
			{
				return this._cli_intepsc;
			}
			set
			{
				if ((this._cli_intepsc != value))
				{
					this._cli_intepsc = value;
				}
			}
		}
		
		/// <summary>
		/// Float column typed double; see the 2^53 limit under cli_fax.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strIdReferido", DbType="Float")]
		public System.Nullable<double> cli_strIdReferido
		{
			get
			{
				return this._cli_strIdReferido;
			}
			set
			{
				if ((this._cli_strIdReferido != value))
				{
					this._cli_strIdReferido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_empresasclientes", DbType="VarChar(50)")]
		public string cli_empresasclientes
		{
			get
			{
				return this._cli_empresasclientes;
			}
			set
			{
				if ((this._cli_empresasclientes != value))
				{
					this._cli_empresasclientes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intPlan", DbType="Int")]
		public System.Nullable<int> cli_intPlan
		{
			get
			{
				return this._cli_intPlan;
			}
			set
			{
				if ((this._cli_intPlan != value))
				{
					this._cli_intPlan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intLocker", DbType="Int")]
		public System.Nullable<int> cli_intLocker
		{
			get
			{
				return this._cli_intLocker;
			}
			set
			{
				if ((this._cli_intLocker != value))
				{
					this._cli_intLocker = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_GrupoFamiliar", DbType="Bit")]
		public System.Nullable<bool> cli_GrupoFamiliar
		{
			get
			{
				return this._cli_GrupoFamiliar;
			}
			set
			{
				if ((this._cli_GrupoFamiliar != value))
				{
					this._cli_GrupoFamiliar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioSMS", DbType="Bit")]
		public System.Nullable<bool> cli_envioSMS
		{
			get
			{
				return this._cli_envioSMS;
			}
			set
			{
				if ((this._cli_envioSMS != value))
				{
					this._cli_envioSMS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitprimeravezgym", DbType="Bit")]
		public System.Nullable<bool> cli_bitprimeravezgym
		{
			get
			{
				return this._cli_bitprimeravezgym;
			}
			set
			{
				if ((this._cli_bitprimeravezgym != value))
				{
					this._cli_bitprimeravezgym = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intentmedicinaprepa", DbType="Int")]
		public System.Nullable<int> cli_intentmedicinaprepa
		{
			get
			{
				return this._cli_intentmedicinaprepa;
			}
			set
			{
				if ((this._cli_intentmedicinaprepa != value))
				{
					this._cli_intentmedicinaprepa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intmediotransp", DbType="Int")]
		public System.Nullable<int> cli_intmediotransp
		{
			get
			{
				return this._cli_intmediotransp;
			}
			set
			{
				if ((this._cli_intmediotransp != value))
				{
					this._cli_intmediotransp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intestrato", DbType="Int")]
		public System.Nullable<int> cli_intestrato
		{
			get
			{
				return this._cli_intestrato;
			}
			set
			{
				if ((this._cli_intestrato != value))
				{
					this._cli_intestrato = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitregistroonline", DbType="Bit")]
		public System.Nullable<bool> cli_bitregistroonline
		{
			get
			{
				return this._cli_bitregistroonline;
			}
			set
			{
				if ((this._cli_bitregistroonline != value))
				{
					this._cli_bitregistroonline = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bit_UsoCodPagoLocal", DbType="Bit")]
		public System.Nullable<bool> cli_bit_UsoCodPagoLocal
		{
			get
			{
				return this._cli_bit_UsoCodPagoLocal;
			}
			set
			{
				if ((this._cli_bit_UsoCodPagoLocal != value))
				{
					this._cli_bit_UsoCodPagoLocal = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(15) nullable string, separate from cli_identifi and cli_identifi1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi_web", DbType="VarChar(15)")]
		public string cli_identifi_web
		{
			get
			{
				return this._cli_identifi_web;
			}
			set
			{
				if ((this._cli_identifi_web != value))
				{
					this._cli_identifi_web = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_altoRiesgo", DbType="Bit")]
		public System.Nullable<bool> cli_altoRiesgo
		{
			get
			{
				return this._cli_altoRiesgo;
			}
			set
			{
				if ((this._cli_altoRiesgo != value))
				{
					this._cli_altoRiesgo = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime; null when the column is DBNull.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_disentimientoVirtual", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_disentimientoVirtual
		{
			get
			{
				return this._cli_disentimientoVirtual;
			}
			set
			{
				if ((this._cli_disentimientoVirtual != value))
				{
					this._cli_disentimientoVirtual = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(30) keeps Unicode text, unlike the VarChar columns around it; the 30-character
		/// limit is not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dispositivo", DbType="NVarChar(30)")]
		public string cli_dispositivo
		{
			get
			{
				return this._cli_dispositivo;
			}
			set
			{
				if ((this._cli_dispositivo != value))
				{
					this._cli_dispositivo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_tipoAfiliacion", DbType="NVarChar(50)")]
		public string cli_tipoAfiliacion
		{
			get
			{
				return this._cli_tipoAfiliacion;
			}
			set
			{
				if ((this._cli_tipoAfiliacion != value))
				{
					this._cli_tipoAfiliacion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_Parentesco", DbType="NVarChar(50)")]
		public string cli_Parentesco
		{
			get
			{
				return this._cli_Parentesco;
			}
			set
			{
				if ((this._cli_Parentesco != value))
				{
					this._cli_Parentesco = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL mapping kept apart from bits_replica, with no syncing between the
		/// two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica1", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica1
		{
			get
			{
				return this._bits_replica1;
			}
			set
			{
				if ((this._bits_replica1 != value))
				{
					this._bits_replica1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_Apto", DbType="Bit")]
		public System.Nullable<bool> cli_Apto
		{
			get
			{
				return this._cli_Apto;
			}
			set
			{
				if ((this._cli_Apto != value))
				{
					this._cli_Apto = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(152) nullable string, stored as read with no trimming or formatting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cliente", DbType="VarChar(152)")]
		public string Cliente
		{
			get
			{
				return this._Cliente;
			}
			set
			{
				if ((this._Cliente != value))
				{
					this._Cliente = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(154) nullable string, also stored as read with no changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Empleado", DbType="VarChar(154)")]
		public string Empleado
		{
			get
			{
				return this._Empleado;
			}
			set
			{
				if ((this._Empleado != value))
				{
					this._Empleado = value;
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
					this._emp_mail = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL with CanBeNull=false; as with other such strings, the setter itself
		/// still accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_tiac_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_tiac_descripcion
		{
			get
			{
				return this._ModCom_tiac_descripcion;
			}
			set
			{
				if ((this._ModCom_tiac_descripcion != value))
				{
					this._ModCom_tiac_descripcion = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_es_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_es_descripcion
		{
			get
			{
				return this._ModCom_es_descripcion;
			}
			set
			{
				if ((this._ModCom_es_descripcion != value))
				{
					this._ModCom_es_descripcion = value;
				}
			}
		}
		
		/// <summary>
		/// Last mapping in the class, a VarChar(100) nullable string; a column added to the result
		/// set needs a new field plus a property whose Storage names it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_nombre_gimnasio", DbType="VarChar(100)")]
		public string gim_nombre_gimnasio
		{
			get
			{
				return this._gim_nombre_gimnasio;
			}
			set
			{
				if ((this._gim_nombre_gimnasio != value))
				{
					this._gim_nombre_gimnasio = value;
				}
			}
		}
	}
}
