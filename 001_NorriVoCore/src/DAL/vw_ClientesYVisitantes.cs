/*
 * Maps each row of the dbo.vw_ClientesYVisitantes database object onto a plain LINQ to SQL entity
 * with one property per column. A query through a DataContext creates an instance with the
 * parameterless constructor. It then writes each column straight into the private field named by
 * that property's Storage setting, so the setters do not run while rows load. Every property is a
 * thin get/set over its own field, and its setter assigns only when the new value differs and
 * raises no change events. The class has no static fields, so instances share no state, and it
 * carries no behaviour beyond these mappings.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace NorriVo.Core.DAL
{
	/// <summary>
	/// LINQ to SQL builds the FROM clause from this schema-qualified name, so it must match the
	/// database object exactly. No Column below sets IsPrimaryKey, so LINQ to SQL gives these rows
	/// no identity and refuses insert, update and delete through a Table of this type; instances
	/// serve for reading query results.
	/// </summary>
	[Table(Name="dbo.vw_ClientesYVisitantes")]
	public class vw_ClientesYVisitantes
	{

		/// <summary>
		/// Backing fields, one per mapped column and in the same order as the properties. Each
		/// Column attribute's Storage string names one of these fields, and LINQ to SQL assigns
		/// that field by reflection when it loads a row. Renaming a field without changing its
		/// Storage string makes LINQ to SQL reject the mapping.
		/// </summary>
		private int _cdgimnasio;
		private string _cli_identifi;
		/// <summary>
		/// Nullable fields mirror columns that allow NULL, so a NULL in the row arrives here as
		/// null rather than as 0 or false.
		/// </summary>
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
		/// Float columns map to double?; whole numbers up to 2^53 are held exactly, and beyond that
		/// the low digits are rounded.
		/// </summary>
		private System.Nullable<double> _cli_fax;
		private System.Nullable<double> _cli_telefono_oficina;
		private string _cli_nombre_Allamar;
		private string _cli_telefono_emergencia;
		private string _cli_rh;
		private System.Nullable<bool> _cli_estado;
		private System.Nullable<int> _cli_sexo;
		private System.Nullable<int> _cli_sucursal;
		private System.Nullable<double> _cli_codigo_grupo;
		/// <summary>
		/// Only this field, _cli_recordar, _cli_modificado and _cdgimnasio are non-nullable value
		/// types, backing the NOT NULL Bit and Int columns; on a new instance they stay false or 0
		/// until a row is loaded.
		/// </summary>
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
		private string _cli_dblDocumentoViejo;
		private System.Nullable<bool> _bool_modificado_replica;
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
		/// <summary>
		/// This field and _tipo_cli back NOT NULL text columns, yet a string field can hold null
		/// either way; only CanBeNull=false on their Column attributes tells LINQ to SQL the
		/// difference.
		/// </summary>
		private string _bits_replica;
		private System.Nullable<bool> _cli_Apto;
		private System.Nullable<int> _cli_planSeleccionado;
		private System.Nullable<int> _cli_sucPlanSeleccionado;
		private string _cli_codigosPromocionales;
		private System.Nullable<System.DateTime> _cli_fechaInicioPlan;
		private string _cli_identifiString;
		private string _cli_acudiente;
		private System.Nullable<int> _cli_intCiudad;
		private System.Nullable<int> _cli_intDepartamento;
		private System.Nullable<int> _cli_intPais;
		private System.Nullable<bool> _cli_bitAutorizacionM;
		private System.Nullable<int> _cli_intfk_programa;
		private string _cli_strcodtarjeta;
		private System.Nullable<bool> _cli_envioemail;
		
		/// <summary>
		/// Separated from the others but mapped like them, through the Storage name on tipo_cli.
		/// </summary>
		private string _tipo_cli;
		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to create the object before filling its
		/// fields from a row. Since it sets nothing, a hand-made instance has null strings and
		/// nullables, false bools and 0 ints.
		/// </summary>
		public vw_ClientesYVisitantes()
		{
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int, which cannot hold null; if a NULL ever reached this
		/// column, loading the row would throw instead of yielding 0.
		/// </summary>
		[Column(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			// Getters here and below return the stored field directly, with no conversion,
			// defaulting or lazy loading.
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// The inequality guard skips storing an equal value. This class has no change
				// notification or tracking, so the result is the same field content either way.
				if ((this._cdgimnasio != value))
				{
					this._cdgimnasio = value;
				}
			}
		}
		
		/// <summary>
		/// The VarChar length is metadata for LINQ to SQL only; the setter does not check it, so a
		/// string longer than 30 characters is kept in the object unchanged.
		/// </summary>
		[Column(Storage="_cli_identifi", DbType="VarChar(30)")]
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
		/// The lifted != handles null: field null and value 3 gives true, so 3 is stored; null and
		/// null gives false, so the store is skipped; field 3 and value null gives true, so the
		/// field becomes null.
		/// </summary>
		[Column(Storage="_cli_tipo_identifi", DbType="Int")]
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
		/// String != compares content ordinally, so assigning "ABC" over "ABC" skips the store,
		/// while "abc" over "ABC" is written; null and "" count as different.
		/// </summary>
		[Column(Storage="_cli_nombres", DbType="VarChar(50)")]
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
		
		[Column(Storage="_cli_primer_apellido", DbType="VarChar(50)")]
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
		
		[Column(Storage="_cli_segundo_apellido", DbType="VarChar(50)")]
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
		/// SQL Server DateTime values always fall inside the range of System.DateTime, so loading
		/// this column cannot overflow.
		/// </summary>
		[Column(Storage="_cli_fecha_nacimien", DbType="DateTime")]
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
		
		[Column(Storage="_cli_fecha_ingreso", DbType="DateTime")]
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
		
		[Column(Storage="_cli_direccio", DbType="VarChar(500)")]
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
		
		[Column(Storage="_cli_mail", DbType="VarChar(500)")]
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
		/// Text widths vary among neighbouring columns, 100 characters here but 15 for cli_celular.
		/// Code copying these values elsewhere must respect each width, because the object accepts
		/// any length.
		/// </summary>
		[Column(Storage="_cli_telefono", DbType="VarChar(100)")]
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
		
		[Column(Storage="_cli_celular", DbType="VarChar(15)")]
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
		/// Held as double?, not text. Formatting it with plain ToString gives exponent notation
		/// once the magnitude reaches 1e15, so code that needs digits only should pass a format
		/// such as "F0".
		/// </summary>
		[Column(Storage="_cli_fax", DbType="Float")]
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
		
		[Column(Storage="_cli_telefono_oficina", DbType="Float")]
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
		
		[Column(Storage="_cli_nombre_Allamar", DbType="VarChar(500)")]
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
		
		[Column(Storage="_cli_telefono_emergencia", DbType="VarChar(50)")]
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
		
		[Column(Storage="_cli_rh", DbType="VarChar(50)")]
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
		/// Bit maps to bool?, which has three states. A test like cli_estado == true is false for
		/// both false and null, while reading .Value throws InvalidOperationException when the
		/// column was NULL.
		/// </summary>
		[Column(Storage="_cli_estado", DbType="Bit")]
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
		
		[Column(Storage="_cli_sexo", DbType="Int")]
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
		
		[Column(Storage="_cli_sucursal", DbType="Int")]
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
		/// Numeric codes from Float columns are doubles, so comparing with an int works through
		/// lifted conversion: cli_codigo_grupo == 7 compares against 7.0 and is false when the
		/// value is null.
		/// </summary>
		[Column(Storage="_cli_codigo_grupo", DbType="Float")]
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
		/// Bit NOT NULL maps to a plain bool; as with the Int NOT NULL columns, a NULL arriving
		/// here would stop row loading with an exception.
		/// </summary>
		[Column(Storage="_cli_sin_huella", DbType="Bit NOT NULL")]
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
		
		[Column(Storage="_cli_dias_gracia", DbType="Int")]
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
		
		[Column(Storage="_cli_cod_como_supo", DbType="Int")]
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
		/// The second non-nullable bool; a new instance reports false here until a row fills it.
		/// </summary>
		[Column(Storage="_cli_recordar", DbType="Bit NOT NULL")]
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
		
		[Column(Storage="_cli_profesion", DbType="Int")]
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
		
		[Column(Storage="_cli_numero_hijos", DbType="Int")]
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
		/// The widest text column in the view at 5000 characters; as elsewhere, the object itself
		/// imposes no limit.
		/// </summary>
		[Column(Storage="_cli_observacion", DbType="VarChar(5000)")]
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
		
		[Column(Storage="_cli_barrio", DbType="Int")]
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
		/// Always a real int in a loaded row, never null, so 0 here means the column held 0.
		/// </summary>
		[Column(Storage="_cli_modificado", DbType="Int NOT NULL")]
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
		
		[Column(Storage="_cli_ultimo_vencimiento", DbType="DateTime")]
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
		
		[Column(Storage="_cli_universidad", DbType="VarChar(100)")]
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
		
		[Column(Storage="_cli_eps", DbType="VarChar(100)")]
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
		
		[Column(Storage="_cli_strCampo1", DbType="VarChar(100)")]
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
		
		[Column(Storage="_cli_strCampo2", DbType="VarChar(100)")]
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
		
		[Column(Storage="_cli_strCampo3", DbType="VarChar(100)")]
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
		/// Stored as text of at most 15 characters in the column, so leading zeros and any
		/// non-digit characters survive as loaded.
		/// </summary>
		[Column(Storage="_cli_dblDocumentoViejo", DbType="VarChar(15)")]
		public string cli_dblDocumentoViejo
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
		
		[Column(Storage="_bool_modificado_replica", DbType="Bit")]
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
		
		[Column(Storage="_cli_hob_codigo", DbType="Int")]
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
		
		[Column(Storage="_cli_niving_codigo", DbType="Int")]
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
		
		[Column(Storage="_cli_intcodigo_subgrupo", DbType="Int")]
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
		/// Held as text rather than DateTime, so code needing a date from it must parse the string
		/// itself and handle text that does not parse.
		/// </summary>
		[Column(Storage="_cli_fecha_llamada", DbType="VarChar(50)")]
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
		
		[Column(Storage="_cli_dias_gracia_clases", DbType="Int")]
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
		
		[Column(Storage="_cli_ip_registro", DbType="VarChar(15)")]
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
		
		[Column(Storage="_cli_strCodPagoLocal", DbType="VarChar(15)")]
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
		
		[Column(Storage="_cli_comercial", DbType="Float")]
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
		
		[Column(Storage="_bool_modificado_medisoft", DbType="Bit")]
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
		
		[Column(Storage="_bool_Nuevo_medisoft", DbType="Bit")]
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
		
		[Column(Storage="_cli_intepsc", DbType="Int")]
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
		/// Numeric rather than text, so matching it against string identifiers such as cli_identifi
		/// needs an explicit conversion, and leading zeros present in text form are lost in the
		/// double.
		/// </summary>
		[Column(Storage="_cli_strIdReferido", DbType="Float")]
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
		
		[Column(Storage="_cli_empresasclientes", DbType="VarChar(50)")]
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
		
		/// <summary>
		/// For Int columns, null and 0 are distinct: a NULL column gives null here, and calling
		/// GetValueOrDefault() turns that into 0, merging it with a stored 0.
		/// </summary>
		[Column(Storage="_cli_intPlan", DbType="Int")]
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
		
		[Column(Storage="_cli_intLocker", DbType="Int")]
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
		
		[Column(Storage="_cli_GrupoFamiliar", DbType="Bit")]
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
		
		[Column(Storage="_cli_envioSMS", DbType="Bit")]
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
		
		[Column(Storage="_cli_bitprimeravezgym", DbType="Bit")]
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
		
		[Column(Storage="_cli_intentmedicinaprepa", DbType="Int")]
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
		
		[Column(Storage="_cli_intmediotransp", DbType="Int")]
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
		
		[Column(Storage="_cli_intestrato", DbType="Int")]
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
		
		[Column(Storage="_cli_bitregistroonline", DbType="Bit")]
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
		
		[Column(Storage="_cli_bit_UsoCodPagoLocal", DbType="Bit")]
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
		
		[Column(Storage="_cli_identifi_web", DbType="VarChar(15)")]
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
		
		[Column(Storage="_cli_altoRiesgo", DbType="Bit")]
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
		
		[Column(Storage="_cli_disentimientoVirtual", DbType="DateTime")]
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
		/// NVarChar columns store Unicode text, while the VarChar columns use a non-Unicode code
		/// page, so characters outside that code page survive only in columns like this one.
		/// </summary>
		[Column(Storage="_cli_dispositivo", DbType="NVarChar(30)")]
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
		
		[Column(Storage="_cli_tipoAfiliacion", DbType="NVarChar(50)")]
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
		
		[Column(Storage="_cli_Parentesco", DbType="NVarChar(50)")]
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
		/// CanBeNull=false declares the column never NULL to LINQ to SQL; the string type cannot
		/// express that on its own, which is why the flag appears only on the two NOT NULL text
		/// columns.
		/// </summary>
		[Column(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[Column(Storage="_cli_Apto", DbType="Bit")]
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
		
		[Column(Storage="_cli_planSeleccionado", DbType="Int")]
		public System.Nullable<int> cli_planSeleccionado
		{
			get
			{
				return this._cli_planSeleccionado;
			}
			set
			{
				if ((this._cli_planSeleccionado != value))
				{
					this._cli_planSeleccionado = value;
				}
			}
		}
		
		[Column(Storage="_cli_sucPlanSeleccionado", DbType="Int")]
		public System.Nullable<int> cli_sucPlanSeleccionado
		{
			get
			{
				return this._cli_sucPlanSeleccionado;
			}
			set
			{
				if ((this._cli_sucPlanSeleccionado != value))
				{
					this._cli_sucPlanSeleccionado = value;
				}
			}
		}
		
		[Column(Storage="_cli_codigosPromocionales", DbType="VarChar(255)")]
		public string cli_codigosPromocionales
		{
			get
			{
				return this._cli_codigosPromocionales;
			}
			set
			{
				if ((this._cli_codigosPromocionales != value))
				{
					this._cli_codigosPromocionales = value;
				}
			}
		}
		
		/// <summary>
		/// GetValueOrDefault() on a NULL column gives DateTime.MinValue, which lies before any
		/// value SQL Server DateTime can hold, so that default cannot be mistaken for a loaded
		/// date.
		/// </summary>
		[Column(Storage="_cli_fechaInicioPlan", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_fechaInicioPlan
		{
			get
			{
				return this._cli_fechaInicioPlan;
			}
			set
			{
				if ((this._cli_fechaInicioPlan != value))
				{
					this._cli_fechaInicioPlan = value;
				}
			}
		}
		
		/// <summary>
		/// Loaded independently of cli_identifi, which is VarChar(30); nothing in this class keeps
		/// the two text columns consistent with each other.
		/// </summary>
		[Column(Storage="_cli_identifiString", DbType="VarChar(50)")]
		public string cli_identifiString
		{
			get
			{
				return this._cli_identifiString;
			}
			set
			{
				if ((this._cli_identifiString != value))
				{
					this._cli_identifiString = value;
				}
			}
		}
		
		[Column(Storage="_cli_acudiente", DbType="VarChar(50)")]
		public string cli_acudiente
		{
			get
			{
				return this._cli_acudiente;
			}
			set
			{
				if ((this._cli_acudiente != value))
				{
					this._cli_acudiente = value;
				}
			}
		}
		
		[Column(Storage="_cli_intCiudad", DbType="Int")]
		public System.Nullable<int> cli_intCiudad
		{
			get
			{
				return this._cli_intCiudad;
			}
			set
			{
				if ((this._cli_intCiudad != value))
				{
					this._cli_intCiudad = value;
				}
			}
		}
		
		[Column(Storage="_cli_intDepartamento", DbType="Int")]
		public System.Nullable<int> cli_intDepartamento
		{
			get
			{
				return this._cli_intDepartamento;
			}
			set
			{
				if ((this._cli_intDepartamento != value))
				{
					this._cli_intDepartamento = value;
				}
			}
		}
		
		/// <summary>
		/// The three numeric location codes, cli_intCiudad, cli_intDepartamento and this one, are
		/// each loaded on their own; any of them can be null while the others have values.
		/// </summary>
		[Column(Storage="_cli_intPais", DbType="Int")]
		public System.Nullable<int> cli_intPais
		{
			get
			{
				return this._cli_intPais;
			}
			set
			{
				if ((this._cli_intPais != value))
				{
					this._cli_intPais = value;
				}
			}
		}
		
		[Column(Storage="_cli_bitAutorizacionM", DbType="Bit")]
		public System.Nullable<bool> cli_bitAutorizacionM
		{
			get
			{
				return this._cli_bitAutorizacionM;
			}
			set
			{
				if ((this._cli_bitAutorizacionM != value))
				{
					this._cli_bitAutorizacionM = value;
				}
			}
		}
		
		[Column(Storage="_cli_intfk_programa", DbType="Int")]
		public System.Nullable<int> cli_intfk_programa
		{
			get
			{
				return this._cli_intfk_programa;
			}
			set
			{
				if ((this._cli_intfk_programa != value))
				{
					this._cli_intfk_programa = value;
				}
			}
		}
		
		[Column(Storage="_cli_strcodtarjeta", DbType="VarChar(20)")]
		public string cli_strcodtarjeta
		{
			get
			{
				return this._cli_strcodtarjeta;
			}
			set
			{
				if ((this._cli_strcodtarjeta != value))
				{
					this._cli_strcodtarjeta = value;
				}
			}
		}
		
		/// <summary>
		/// The last nullable Bit column; like the others it yields null, true or false and needs
		/// the same care with .Value.
		/// </summary>
		[Column(Storage="_cli_envioemail", DbType="Bit")]
		public System.Nullable<bool> cli_envioemail
		{
			get
			{
				return this._cli_envioemail;
			}
			set
			{
				if ((this._cli_envioemail != value))
				{
					this._cli_envioemail = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(9) NOT NULL with CanBeNull=false, so every loaded row brings a non-null string
		/// of at most nine characters here.
		/// </summary>
		[Column(Storage="_tipo_cli", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string tipo_cli
		{
			get
			{
				return this._tipo_cli;
			}
			// The setter still accepts null or a longer string; the NOT NULL and width rules live
			// only in the attribute, which describes the column to LINQ to SQL.
			set
			{
				if ((this._tipo_cli != value))
				{
					this._tipo_cli = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
