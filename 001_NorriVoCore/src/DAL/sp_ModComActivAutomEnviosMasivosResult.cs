/*
 * Holds one row of a LINQ to SQL query result, with no behaviour beyond storing values. The row
 * has several groups of columns: an activity record, mail and SMS sending settings, a message
 * template, a client record, and an activity type description. Each column sits in a private field
 * and is exposed through a property whose ColumnAttribute names that field as Storage. When LINQ
 * to SQL materializes a row it writes through those Storage fields, and callers then read the
 * properties. Setters only store a value and notify no one, so no member depends on another and no
 * call order is required.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	/// <summary>
	/// The class has no TableAttribute, so it describes the shape of a result rather than an
	/// updatable table. None of the ColumnAttributes sets Name, so each column is matched by the
	/// property's own name. Renaming a property therefore changes which result column it reads. A
	/// new instance keeps the language defaults (0, false, null, DateTime.MinValue) until a row is
	/// read into it.
	/// </summary>
	public class sp_ModComActivAutomEnviosMasivosResult
	{
		
		/// <summary>
		/// Backing field named by the Storage of IntID's attribute. LINQ to SQL writes here
		/// directly when it reads a row, so the property setter is not run during materialization.
		/// </summary>
		private int _IntID;
		
		private int _cdgimnasio;
		
		private string _cli_identifi;
		
		/// <summary>
		/// Non-nullable DateTime, so before a row is loaded it holds DateTime.MinValue, not null.
		/// That value is below the lower bound of SQL Server's datetime type.
		/// </summary>
		private System.DateTime _dtmfechaCreacion;
		
		private int _intprioridad;
		
		private int _inttipoActividad;
		
		private string _strObjetivo;
		
		private System.DateTime _dtmfechaComprom;
		
		private int _inttiempoActividad;
		
		/// <summary>
		/// Nullable int, so a NULL in the alerta column arrives as null rather than 0. Callers must
		/// check HasValue before reading Value.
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
		
		private System.Nullable<bool> _bitenvioAlerta;
		
		private System.Nullable<System.DateTime> _dtmEnvioAlerta;
		
		private System.Nullable<bool> _bitenvioEmailAutom;
		
		private System.Nullable<System.DateTime> _dtmEnvioEmailAutom;
		
		private System.Nullable<int> _intPeriodicidad;
		
		private System.Nullable<System.DateTime> _dtmPosponerAlerta;
		
		private int _intSucursal;
		
		private System.Nullable<int> _cam_id;
		
		/// <summary>
		/// A separate int from _cdgimnasio, with its own column. Nothing in this class compares or
		/// copies between the two, or between the fields ending in 2 and 3.
		/// </summary>
		private int _cdgimnasio1;
		
		private string _sc_ServidorSMTP;
		
		private int _sc_Puerto;
		
		private string _sc_Usuario;
		
		/// <summary>
		/// Stored exactly as the row supplies it. No member here transforms, masks or clears this
		/// value.
		/// </summary>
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
		
		private int _ModCom_plant_codigo;
		
		private string _ModCom_plant_descripcion;
		
		private string _ModCom_plant_tipo;
		
		private string _ModCom_plant_archivo;
		
		private System.Nullable<int> _ModCom_plant_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		/// <summary>
		/// Holds a bool from a Bit column, while _estado holds an int. The two are unrelated fields
		/// despite the shared stem.
		/// </summary>
		private bool _estado1;
		
		private int _cdgimnasio2;
		
		private int _cdgimnasio3;
		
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
		
		private System.Nullable<double> _cli_fax;
		
		private System.Nullable<double> _cli_telefono_oficina;
		
		private string _cli_nombre_Allamar;
		
		private string _cli_telefono_emergencia;
		
		private string _cli_rh;
		
		private System.Nullable<bool> _cli_estado;
		
		private System.Nullable<int> _cli_sexo;
		
		private System.Nullable<int> _cli_sucursal;
		
		/// <summary>
		/// Holds the Image column as a System.Data.Linq.Binary wrapper. It stays null when the row
		/// has no picture.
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
		
		private System.Nullable<bool> _bool_modificado_replica1;
		
		private System.Nullable<int> _cli_hob_codigo;
		
		private System.Nullable<int> _cli_niving_codigo;
		
		private System.Nullable<int> _cli_intcodigo_subgrupo;
		
		private string _cli_fecha_llamada;
		
		private System.Nullable<int> _cli_dias_gracia_clases;
		
		private string _cli_ip_registro;
		
		private string _cli_strCodPagoLocal;
		
		private System.Nullable<double> _cli_comercial;
		
		private System.Nullable<bool> _bool_modificado_medisoft;
		
		private System.Nullable<bool> _bool_Nuevo_medisoft;
		
		private System.Nullable<int> _cli_intepsc;
		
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
		
		private string _bits_replica1;
		
		private System.Nullable<bool> _cli_Apto;
		
		private string _Cliente;
		
		private string _ModCom_tiac_descripcion;
		
		/// <summary>
		/// Parameterless constructor, which LINQ to SQL needs so it can create the object before
		/// filling its fields. It sets nothing, so every field starts at its type default.
		/// </summary>
		public sp_ModComActivAutomEnviosMasivosResult()
		{
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int. If the result ever returns NULL here, LINQ to SQL
		/// throws during materialization because null can't be assigned to a non-nullable value
		/// type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IntID", DbType="Int NOT NULL")]
		public int IntID
		{
			get
			{
				return this._IntID;
			}
			set
			{
				// The comparison only skips a redundant store. No event is raised and no other
				// field changes, so 0, negative and duplicate values are all accepted.
				if ((this._IntID != value))
				{
					this._IntID = value;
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
					this._cdgimnasio = value;
				}
			}
		}
		
		/// <summary>
		/// The attribute declares VarChar(15) NOT NULL, but the setter enforces neither rule. A
		/// null, or a 20-character string, is stored unchanged.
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
				// String != compares ordinal content, not references. Setting "abc" over "ABC"
				// therefore stores the new value, while an equal copy of the same text is skipped.
				if ((this._cli_identifi != value))
				{
					this._cli_identifi = value;
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL maps to a non-nullable DateTime. A NULL from the query can't be
		/// materialized into it, just as with the int columns.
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
				// DateTime != compares ticks only and ignores Kind. A Utc value and a Local value
				// with the same ticks count as equal, so the assignment is skipped and the old
				// Kind stays.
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
		/// NVarChar(MAX) is a Unicode column with no declared length. The property is a plain
		/// string that may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObjetivo", DbType="NVarChar(MAX)")]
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
		/// A second required DateTime, handled exactly like dtmfechaCreacion. Nothing here orders
		/// the two dates or checks one against the other.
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
		
		/// <summary>
		/// Int NOT NULL. The setter puts no range on it, so zero or negative values pass through
		/// unchanged.
		/// </summary>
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
		/// Maps a nullable Int column to int?, so a missing value stays distinguishable from 0.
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
				// The != on int? is lifted. If the field is null and 5 is set, null != 5 is true
				// and 5 is stored; null over null gives false and nothing is written.
				if ((this._intalerta != value))
				{
					this._intalerta = value;
				}
			}
		}
		
		/// <summary>
		/// Required VarChar(15), the same declared shape as cli_identifi. Like that column, it is
		/// not checked by the setter.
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
		
		/// <summary>
		/// A required int column. It is separate from estado1 (a bool) and from cli_estado (a
		/// nullable bool), and no member links them.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strresultado", DbType="NVarChar(MAX)")]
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
		/// Bit NOT NULL maps to bool, so the value is always true or false once a row is loaded.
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
		
		/// <summary>
		/// Free-text NVarChar(MAX). Nothing in the class ties its presence to bitrenueva being
		/// true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strrazonRenueva", DbType="NVarChar(MAX)")]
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
		/// A nullable int that stands apart from dtmPosponerAlerta further down. Each is set
		/// independently.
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
		
		/// <summary>
		/// Required Bit, read as a plain bool that defaults to false on a new instance.
		/// </summary>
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
		
		/// <summary>
		/// A nullable int. Nothing in this class ties it to ModCom_plant_codigo, which is a
		/// separate required int.
		/// </summary>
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
		/// A nullable Bit, so the property has three states: true, false and null. A caller testing
		/// it must decide how null is treated, for example with GetValueOrDefault().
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
				// Lifted comparison on bool?: setting false over null stores false, because null
				// != false is true. Setting null over null stores nothing.
				if ((this._bitenvioAlerta != value))
				{
					this._bitenvioAlerta = value;
				}
			}
		}
		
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
		
		/// <summary>
		/// Nullable Bit, paired by name with dtmEnvioEmailAutom. The class does not require one to
		/// be set when the other is.
		/// </summary>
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
		/// A nullable int with no range rule here, so null, zero and negatives are all kept as
		/// read.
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
		
		/// <summary>
		/// Nullable DateTime. It is independent of intposponerAlerta, and neither value is derived
		/// from the other.
		/// </summary>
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
		/// A required int. Compare cli_sucursal, which is a nullable int from another column;
		/// nothing here requires the two to match.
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
		/// A nullable int, so a row without this value carries null rather than a sentinel number.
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
		/// Maps the column literally named cdgimnasio1. The numeric suffix is what keeps it
		/// separate from cdgimnasio in a row that has both.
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
		/// Required VarChar(50). The setter accepts any string, including null or an empty string.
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
		/// A required int with no port-range check. A value such as 0 or 70000 is stored as read.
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
		/// Required VarChar(50), handled like the other strings: an ordinal comparison, then a
		/// plain store.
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
		/// Required VarChar(50), held as a plain string with no processing in this class.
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
		/// A required Bit for the settings group. It is distinct from ModCom_plant_modificado,
		/// which is a nullable int.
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
		/// An optional VarChar(100), so null means the column was NULL.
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
		/// A nullable int. Being numeric, it can't hold leading zeros: a stored 057 would read back
		/// as 57.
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
		
		/// <summary>
		/// An optional VarChar(100), structured like the SMS login above it.
		/// </summary>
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
		/// A nullable int. It, and the two mailbox ids and the package id after it, are independent
		/// nullable ints read straight from their columns.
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
		/// An optional VarChar(100), stored and returned unchanged.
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
		/// VarChar(200), kept as a string. The class does not parse or validate it as a URI.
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
		
		/// <summary>
		/// An optional VarChar(100). Null and an empty string are different values here.
		/// </summary>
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
		/// Required VarChar(50). It is the first of two such columns; the other is bits_replica1,
		/// mapped by its own name.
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
		/// Required Int for the template group. It defaults to 0 before a row is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_codigo", DbType="Int NOT NULL")]
		public int ModCom_plant_codigo
		{
			get
			{
				return this._ModCom_plant_codigo;
			}
			set
			{
				if ((this._ModCom_plant_codigo != value))
				{
					this._ModCom_plant_codigo = value;
				}
			}
		}
		
		/// <summary>
		/// Required VarChar(50). Strings longer than 50 characters are still accepted by the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_plant_descripcion
		{
			get
			{
				return this._ModCom_plant_descripcion;
			}
			set
			{
				if ((this._ModCom_plant_descripcion != value))
				{
					this._ModCom_plant_descripcion = value;
				}
			}
		}
		
		/// <summary>
		/// Required VarChar(50). No member checks it against a set of allowed values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_tipo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_plant_tipo
		{
			get
			{
				return this._ModCom_plant_tipo;
			}
			set
			{
				if ((this._ModCom_plant_tipo != value))
				{
					this._ModCom_plant_tipo = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) NOT NULL. There is no declared length limit, and the whole text is held in
		/// one string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_archivo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ModCom_plant_archivo
		{
			get
			{
				return this._ModCom_plant_archivo;
			}
			set
			{
				if ((this._ModCom_plant_archivo != value))
				{
					this._ModCom_plant_archivo = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable int, although the settings group uses a bool for sc_bool_modificado. Callers
		/// must read each one with its own type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_modificado", DbType="Int")]
		public System.Nullable<int> ModCom_plant_modificado
		{
			get
			{
				return this._ModCom_plant_modificado;
			}
			set
			{
				if ((this._ModCom_plant_modificado != value))
				{
					this._ModCom_plant_modificado = value;
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit. A second column with the suffix 1 appears later as
		/// bool_modificado_replica1.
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
		
		/// <summary>
		/// Bit NOT NULL read as a bool. It is unrelated to the int estado property despite the
		/// similar name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado1", DbType="Bit NOT NULL")]
		public bool estado1
		{
			get
			{
				return this._estado1;
			}
			set
			{
				if ((this._estado1 != value))
				{
					this._estado1 = value;
				}
			}
		}
		
		/// <summary>
		/// Another required int column; its name ends in 2 so it maps to its own result column.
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
		/// The last of the four cdgimnasio columns. Each is read separately, and no member checks
		/// them for equality.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio3", DbType="Int NOT NULL")]
		public int cdgimnasio3
		{
			get
			{
				return this._cdgimnasio3;
			}
			set
			{
				if ((this._cdgimnasio3 != value))
				{
					this._cdgimnasio3 = value;
				}
			}
		}

		/// <summary>
		/// Maps the column named cli_identifi1, which is separate from cli_identifi. Both are
		/// required VarChar(15) and can differ within one row.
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
		
		/// <summary>
		/// An optional VarChar(50). Together with the two surname properties, it is held separately
		/// from the Cliente column.
		/// </summary>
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
		/// A nullable DateTime, so a client with no stored date yields null, not MinValue.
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
		
		/// <summary>
		/// VarChar(500) with no format rule. It is returned exactly as read.
		/// </summary>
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
		/// VarChar(500). Nothing here validates the address format or splits multiple addresses.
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
		
		/// <summary>
		/// VarChar(15) kept as text, so leading zeros and symbols survive, unlike the numeric Float
		/// phone columns below.
		/// </summary>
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
		/// A Float column read as double?. A value like 0312 becomes 312, and integers above 2^53
		/// can lose precision.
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
				// NaN compares unequal even to itself, so setting NaN over NaN still performs the
				// assignment. The stored value is unchanged either way.
				if ((this._cli_fax != value))
				{
					this._cli_fax = value;
				}
			}
		}
		
		/// <summary>
		/// Float to double?, with the same numeric limits as cli_fax.
		/// </summary>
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
		/// A nullable bool. It is a third status field alongside estado and estado1, and each is
		/// read from its own column.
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
		/// CanBeNull=true, so a row without an image leaves the property null.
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
				// Binary overloads != to compare byte content. Assigning a new Binary with the
				// same bytes is skipped, while different bytes, or null against a value, are
				// stored.
				if ((this._cli_foto != value))
				{
					this._cli_foto = value;
				}
			}
		}
		
		/// <summary>
		/// Float read as double?, so a code stored here is a floating-point number rather than an
		/// exact integer.
		/// </summary>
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
		/// Bit NOT NULL, so a loaded row always gives true or false.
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
		
		/// <summary>
		/// A required Bit that defaults to false on a new instance.
		/// </summary>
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
		/// VarChar(5000). The setter stores longer text without trimming it.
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
		/// Int NOT NULL. It is an int here, while the related replica flags are nullable bools.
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
		/// A nullable DateTime with no ordering rule against the other client dates.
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
		
		/// <summary>
		/// The first of three optional VarChar(100) fields with the same shape and no rules of
		/// their own.
		/// </summary>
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
		
		/// <summary>
		/// Float read as double?, with the same precision limits as the other Float columns.
		/// </summary>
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
		/// Maps the column named bool_modificado_replica1. It is independent of
		/// bool_modificado_replica, and the two may disagree.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica1", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica1
		{
			get
			{
				return this._bool_modificado_replica1;
			}
			set
			{
				if ((this._bool_modificado_replica1 != value))
				{
					this._bool_modificado_replica1 = value;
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
		/// Held as VarChar(50) text, not as a DateTime. The class does no date parsing.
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
		/// VarChar(15) with no address validation. The text is stored as read.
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
		
		/// <summary>
		/// Float read as double?, so whole-number values arrive as doubles.
		/// </summary>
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
		/// Despite the str prefix, this holds a nullable double from a Float column, not a string.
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
		
		/// <summary>
		/// A nullable Bit. Null is kept distinct from false, so callers decide how an unset
		/// preference is treated.
		/// </summary>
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
		/// A nullable DateTime that stays null when the column is NULL.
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
		/// NVarChar(30), a Unicode column, while most text columns here are VarChar.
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
		/// Maps the column named bits_replica1, a second required VarChar(50) apart from
		/// bits_replica.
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
		/// An optional VarChar(152) kept as one string. It is separate from the individual name
		/// fields, and nothing here builds it from them.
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
		/// The last mapped column, a required VarChar(50). Like every other property, it is matched
		/// by its own name.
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
	}
}
#pragma warning restore 1591
