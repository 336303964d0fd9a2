#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_clientes")]
	public class gim_clientes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private string _cli_identifi;
		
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
		
		private System.Data.Linq.Binary _cli_imgdisentimiento;
		
		private System.Nullable<bool> _cli_bitAutorizacionM;
		
		private System.Nullable<int> _cli_intfk_programa;
		
		private string _cli_strcodtarjeta;

		private System.Data.Linq.Binary _cli_imgAutorizacionMenor;
		
		private System.Nullable<bool> _cli_envioemail;
		
		private bool _cli_bitRetired;
		
		private System.Nullable<int> _cli_modificado_TG;
		
		private System.Nullable<bool> _cli_presencial;
		
		private System.Nullable<System.DateTime> _cli_dtmFechaAutorizacionM;
		
		private System.Nullable<int> _UserTypeHealthSectorID;
		
		private System.Nullable<int> _CityAreaID;
		
		private System.Nullable<int> _TypeResidenceAreaID;
		
		private System.Nullable<bool> _lockedByNotAttendance;

		private string _cli_usurarioModificado;
		
		private System.Nullable<System.DateTime> _cli_dtmFechaModificado;
		
		private System.Nullable<System.DateTime> _dateLastBiosecuritySurvey;
		
		private System.Nullable<int> _positiveAnswersQuantity;
		
		private int _TypePersonID;

		private int _TaxSystemID;
		
		private System.Nullable<bool> _bitIsForeign;

		private string _RUC;

		private System.Data.Linq.Binary _profile_photo_api;
		
		private System.Nullable<bool> _bitExentoCuotaAdministracion;
		
		private string _MotivoExentoCuotaAdministracion;
		
		private System.Nullable<System.DateTime> _FechaRetiroCliente;
		
		private System.Nullable<int> _intMotivoRetiroCliente;
		
		private System.Nullable<bool> _bitEnvioAlertaxRetiro;
		
		private string _Esquema_de_tributos_fiscales;
		
		private System.Nullable<bool> _bitCarnetdevacunaciondeCOVID19;

		private System.Data.Linq.Binary _IMGCarnetdevacunaciondeCOVID19;

		private string _ID_Openpay;

		private string _Direccion_exterior;

		private string _Direccion_interior;

		private string _Barrio_codigo_postal;

		private string _Localidad;

		private string _Condiciones_de_pago;

		private string _Moneda;

		private string _Impuesto;

		private string _Numero_de_registro_ID_tributario;
		
		private System.Nullable<bool> _bit_EnvioMasivoFirmaVirtual;
		
		private System.Nullable<System.DateTime> _Fecha_EnvioMasivo_FirmaVirtual_Contratos;
		
		private System.Nullable<bool> _cli_permitirComprasEnLinea;
		
		private System.Nullable<int> _intCantidad_visita_referenciado;

		private string _CodigoCliente;

		public gim_clientes()
		{
		}
		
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._cli_identifi = value;
					this.SendPropertyChanged("cli_identifi");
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
					this.SendPropertyChanging();
					this._cli_tipo_identifi = value;
					this.SendPropertyChanged("cli_tipo_identifi");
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
					this.SendPropertyChanging();
					this._cli_nombres = value;
					this.SendPropertyChanged("cli_nombres");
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
					this.SendPropertyChanging();
					this._cli_primer_apellido = value;
					this.SendPropertyChanged("cli_primer_apellido");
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
					this.SendPropertyChanging();
					this._cli_segundo_apellido = value;
					this.SendPropertyChanged("cli_segundo_apellido");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_fecha_nacimien = value;
					this.SendPropertyChanged("cli_fecha_nacimien");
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
					this.SendPropertyChanging();
					this._cli_fecha_ingreso = value;
					this.SendPropertyChanged("cli_fecha_ingreso");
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
					this.SendPropertyChanging();
					this._cli_direccio = value;
					this.SendPropertyChanged("cli_direccio");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_mail = value;
					this.SendPropertyChanged("cli_mail");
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
					this.SendPropertyChanging();
					this._cli_telefono = value;
					this.SendPropertyChanged("cli_telefono");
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
					this.SendPropertyChanging();
					this._cli_celular = value;
					this.SendPropertyChanged("cli_celular");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_fax = value;
					this.SendPropertyChanged("cli_fax");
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
					this.SendPropertyChanging();
					this._cli_telefono_oficina = value;
					this.SendPropertyChanged("cli_telefono_oficina");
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
					this.SendPropertyChanging();
					this._cli_nombre_Allamar = value;
					this.SendPropertyChanged("cli_nombre_Allamar");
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
					this.SendPropertyChanging();
					this._cli_telefono_emergencia = value;
					this.SendPropertyChanged("cli_telefono_emergencia");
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
					this.SendPropertyChanging();
					this._cli_rh = value;
					this.SendPropertyChanged("cli_rh");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_estado = value;
					this.SendPropertyChanged("cli_estado");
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
					this.SendPropertyChanging();
					this._cli_sexo = value;
					this.SendPropertyChanged("cli_sexo");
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
					this.SendPropertyChanging();
					this._cli_sucursal = value;
					this.SendPropertyChanged("cli_sucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_foto", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._cli_foto = value;
					this.SendPropertyChanged("cli_foto");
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
					this.SendPropertyChanging();
					this._cli_codigo_grupo = value;
					this.SendPropertyChanged("cli_codigo_grupo");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_sin_huella = value;
					this.SendPropertyChanged("cli_sin_huella");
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
					this.SendPropertyChanging();
					this._cli_dias_gracia = value;
					this.SendPropertyChanged("cli_dias_gracia");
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
					this.SendPropertyChanging();
					this._cli_cod_como_supo = value;
					this.SendPropertyChanged("cli_cod_como_supo");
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
					this.SendPropertyChanging();
					this._cli_recordar = value;
					this.SendPropertyChanged("cli_recordar");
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
					this.SendPropertyChanging();
					this._cli_profesion = value;
					this.SendPropertyChanged("cli_profesion");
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
					this.SendPropertyChanging();
					this._cli_numero_hijos = value;
					this.SendPropertyChanged("cli_numero_hijos");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_observacion = value;
					this.SendPropertyChanged("cli_observacion");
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
					this.SendPropertyChanging();
					this._cli_barrio = value;
					this.SendPropertyChanged("cli_barrio");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_modificado = value;
					this.SendPropertyChanged("cli_modificado");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_ultimo_vencimiento = value;
					this.SendPropertyChanged("cli_ultimo_vencimiento");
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
					this.SendPropertyChanging();
					this._cli_universidad = value;
					this.SendPropertyChanged("cli_universidad");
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
					this.SendPropertyChanging();
					this._cli_eps = value;
					this.SendPropertyChanged("cli_eps");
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
					this.SendPropertyChanging();
					this._cli_strCampo1 = value;
					this.SendPropertyChanged("cli_strCampo1");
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
					this.SendPropertyChanging();
					this._cli_strCampo2 = value;
					this.SendPropertyChanged("cli_strCampo2");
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
					this.SendPropertyChanging();
					this._cli_strCampo3 = value;
					this.SendPropertyChanged("cli_strCampo3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dblDocumentoViejo", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._cli_dblDocumentoViejo = value;
					this.SendPropertyChanged("cli_dblDocumentoViejo");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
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
					this.SendPropertyChanging();
					this._cli_hob_codigo = value;
					this.SendPropertyChanged("cli_hob_codigo");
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
					this.SendPropertyChanging();
					this._cli_niving_codigo = value;
					this.SendPropertyChanged("cli_niving_codigo");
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
					this.SendPropertyChanging();
					this._cli_intcodigo_subgrupo = value;
					this.SendPropertyChanged("cli_intcodigo_subgrupo");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_fecha_llamada = value;
					this.SendPropertyChanged("cli_fecha_llamada");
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
					this.SendPropertyChanging();
					this._cli_dias_gracia_clases = value;
					this.SendPropertyChanged("cli_dias_gracia_clases");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_ip_registro = value;
					this.SendPropertyChanged("cli_ip_registro");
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
					this.SendPropertyChanging();
					this._cli_strCodPagoLocal = value;
					this.SendPropertyChanged("cli_strCodPagoLocal");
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
					this.SendPropertyChanging();
					this._cli_comercial = value;
					this.SendPropertyChanged("cli_comercial");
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
					this.SendPropertyChanging();
					this._bool_modificado_medisoft = value;
					this.SendPropertyChanged("bool_modificado_medisoft");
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
					this.SendPropertyChanging();
					this._bool_Nuevo_medisoft = value;
					this.SendPropertyChanged("bool_Nuevo_medisoft");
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
					this.SendPropertyChanging();
					this._cli_intepsc = value;
					this.SendPropertyChanged("cli_intepsc");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_strIdReferido = value;
					this.SendPropertyChanged("cli_strIdReferido");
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
					this.SendPropertyChanging();
					this._cli_empresasclientes = value;
					this.SendPropertyChanged("cli_empresasclientes");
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
					this.SendPropertyChanging();
					this._cli_intPlan = value;
					this.SendPropertyChanged("cli_intPlan");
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
					this.SendPropertyChanging();
					this._cli_intLocker = value;
					this.SendPropertyChanged("cli_intLocker");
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
					this.SendPropertyChanging();
					this._cli_GrupoFamiliar = value;
					this.SendPropertyChanged("cli_GrupoFamiliar");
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
					this.SendPropertyChanging();
					this._cli_envioSMS = value;
					this.SendPropertyChanged("cli_envioSMS");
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
					this.SendPropertyChanging();
					this._cli_bitprimeravezgym = value;
					this.SendPropertyChanged("cli_bitprimeravezgym");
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
					this.SendPropertyChanging();
					this._cli_intentmedicinaprepa = value;
					this.SendPropertyChanged("cli_intentmedicinaprepa");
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
					this.SendPropertyChanging();
					this._cli_intmediotransp = value;
					this.SendPropertyChanged("cli_intmediotransp");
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
					this.SendPropertyChanging();
					this._cli_intestrato = value;
					this.SendPropertyChanged("cli_intestrato");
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
					this.SendPropertyChanging();
					this._cli_bitregistroonline = value;
					this.SendPropertyChanged("cli_bitregistroonline");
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
					this.SendPropertyChanging();
					this._cli_bit_UsoCodPagoLocal = value;
					this.SendPropertyChanged("cli_bit_UsoCodPagoLocal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi_web", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._cli_identifi_web = value;
					this.SendPropertyChanged("cli_identifi_web");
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
					this.SendPropertyChanging();
					this._cli_altoRiesgo = value;
					this.SendPropertyChanged("cli_altoRiesgo");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_disentimientoVirtual = value;
					this.SendPropertyChanged("cli_disentimientoVirtual");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._cli_dispositivo = value;
					this.SendPropertyChanged("cli_dispositivo");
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
					this.SendPropertyChanging();
					this._cli_tipoAfiliacion = value;
					this.SendPropertyChanged("cli_tipoAfiliacion");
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
					this.SendPropertyChanging();
					this._cli_Parentesco = value;
					this.SendPropertyChanged("cli_Parentesco");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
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
					this.SendPropertyChanging();
					this._cli_Apto = value;
					this.SendPropertyChanged("cli_Apto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_planSeleccionado", DbType="Int")]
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
					this.SendPropertyChanging();
					this._cli_planSeleccionado = value;
					this.SendPropertyChanged("cli_planSeleccionado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_sucPlanSeleccionado", DbType="Int")]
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
					this.SendPropertyChanging();
					this._cli_sucPlanSeleccionado = value;
					this.SendPropertyChanged("cli_sucPlanSeleccionado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_codigosPromocionales", DbType="VarChar(255)")]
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
					this.SendPropertyChanging();
					this._cli_codigosPromocionales = value;
					this.SendPropertyChanged("cli_codigosPromocionales");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fechaInicioPlan", DbType="DateTime")]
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
					this.SendPropertyChanging();
					this._cli_fechaInicioPlan = value;
					this.SendPropertyChanged("cli_fechaInicioPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifiString", DbType="VarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._cli_identifiString = value;
					this.SendPropertyChanged("cli_identifiString");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_acudiente", DbType="VarChar(50)")]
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
					this.SendPropertyChanging();
					this._cli_acudiente = value;
					this.SendPropertyChanged("cli_acudiente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intCiudad", DbType="Int")]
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
					this.SendPropertyChanging();
					this._cli_intCiudad = value;
					this.SendPropertyChanged("cli_intCiudad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intDepartamento", DbType="Int")]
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
					this.SendPropertyChanging();
					this._cli_intDepartamento = value;
					this.SendPropertyChanged("cli_intDepartamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intPais", DbType="Int")]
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
					this.SendPropertyChanging();
					this._cli_intPais = value;
					this.SendPropertyChanged("cli_intPais");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_imgdisentimiento", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary cli_imgdisentimiento
		{
			get
			{
				return this._cli_imgdisentimiento;
			}
			set
			{
				if ((this._cli_imgdisentimiento != value))
				{
					this.SendPropertyChanging();
					this._cli_imgdisentimiento = value;
					this.SendPropertyChanged("cli_imgdisentimiento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitAutorizacionM", DbType="Bit")]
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
					this.SendPropertyChanging();
					this._cli_bitAutorizacionM = value;
					this.SendPropertyChanged("cli_bitAutorizacionM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_intfk_programa", DbType="Int")]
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
					this.SendPropertyChanging();
					this._cli_intfk_programa = value;
					this.SendPropertyChanged("cli_intfk_programa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_strcodtarjeta", DbType="VarChar(20)")]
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
					this.SendPropertyChanging();
					this._cli_strcodtarjeta = value;
					this.SendPropertyChanged("cli_strcodtarjeta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_imgAutorizacionMenor", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary cli_imgAutorizacionMenor
		{
			get
			{
				return this._cli_imgAutorizacionMenor;
			}
			set
			{
				if ((this._cli_imgAutorizacionMenor != value))
				{
					this.SendPropertyChanging();
					this._cli_imgAutorizacionMenor = value;
					this.SendPropertyChanged("cli_imgAutorizacionMenor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_envioemail", DbType="Bit")]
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
					this.SendPropertyChanging();
					this._cli_envioemail = value;
					this.SendPropertyChanged("cli_envioemail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_bitRetired", DbType="Bit NOT NULL")]
		public bool cli_bitRetired
		{
			get
			{
				return this._cli_bitRetired;
			}
			set
			{
				if ((this._cli_bitRetired != value))
				{
					this.SendPropertyChanging();
					this._cli_bitRetired = value;
					this.SendPropertyChanged("cli_bitRetired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_modificado_TG", DbType="Int")]
		public System.Nullable<int> cli_modificado_TG
		{
			get
			{
				return this._cli_modificado_TG;
			}
			set
			{
				if ((this._cli_modificado_TG != value))
				{
					this.SendPropertyChanging();
					this._cli_modificado_TG = value;
					this.SendPropertyChanged("cli_modificado_TG");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_presencial", DbType="Bit")]
		public System.Nullable<bool> cli_presencial
		{
			get
			{
				return this._cli_presencial;
			}
			set
			{
				if ((this._cli_presencial != value))
				{
					this.SendPropertyChanging();
					this._cli_presencial = value;
					this.SendPropertyChanged("cli_presencial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dtmFechaAutorizacionM", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dtmFechaAutorizacionM
		{
			get
			{
				return this._cli_dtmFechaAutorizacionM;
			}
			set
			{
				if ((this._cli_dtmFechaAutorizacionM != value))
				{
					this.SendPropertyChanging();
					this._cli_dtmFechaAutorizacionM = value;
					this.SendPropertyChanged("cli_dtmFechaAutorizacionM");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserTypeHealthSectorID", DbType="Int")]
		public System.Nullable<int> UserTypeHealthSectorID
		{
			get
			{
				return this._UserTypeHealthSectorID;
			}
			set
			{
				if ((this._UserTypeHealthSectorID != value))
				{
					this.SendPropertyChanging();
					this._UserTypeHealthSectorID = value;
					this.SendPropertyChanged("UserTypeHealthSectorID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CityAreaID", DbType="Int")]
		public System.Nullable<int> CityAreaID
		{
			get
			{
				return this._CityAreaID;
			}
			set
			{
				if ((this._CityAreaID != value))
				{
					this.SendPropertyChanging();
					this._CityAreaID = value;
					this.SendPropertyChanged("CityAreaID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeResidenceAreaID", DbType="Int")]
		public System.Nullable<int> TypeResidenceAreaID
		{
			get
			{
				return this._TypeResidenceAreaID;
			}
			set
			{
				if ((this._TypeResidenceAreaID != value))
				{
					this.SendPropertyChanging();
					this._TypeResidenceAreaID = value;
					this.SendPropertyChanged("TypeResidenceAreaID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lockedByNotAttendance", DbType="Bit")]
		public System.Nullable<bool> lockedByNotAttendance
		{
			get
			{
				return this._lockedByNotAttendance;
			}
			set
			{
				if ((this._lockedByNotAttendance != value))
				{
					this.SendPropertyChanging();
					this._lockedByNotAttendance = value;
					this.SendPropertyChanged("lockedByNotAttendance");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_usurarioModificado", DbType="VarChar(20)")]
		public string cli_usurarioModificado
		{
			get
			{
				return this._cli_usurarioModificado;
			}
			set
			{
				if ((this._cli_usurarioModificado != value))
				{
					this.SendPropertyChanging();
					this._cli_usurarioModificado = value;
					this.SendPropertyChanged("cli_usurarioModificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_dtmFechaModificado", DbType="DateTime")]
		public System.Nullable<System.DateTime> cli_dtmFechaModificado
		{
			get
			{
				return this._cli_dtmFechaModificado;
			}
			set
			{
				if ((this._cli_dtmFechaModificado != value))
				{
					this.SendPropertyChanging();
					this._cli_dtmFechaModificado = value;
					this.SendPropertyChanged("cli_dtmFechaModificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateLastBiosecuritySurvey", DbType="DateTime")]
		public System.Nullable<System.DateTime> dateLastBiosecuritySurvey
		{
			get
			{
				return this._dateLastBiosecuritySurvey;
			}
			set
			{
				if ((this._dateLastBiosecuritySurvey != value))
				{
					this.SendPropertyChanging();
					this._dateLastBiosecuritySurvey = value;
					this.SendPropertyChanged("dateLastBiosecuritySurvey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_positiveAnswersQuantity", DbType="Int")]
		public System.Nullable<int> positiveAnswersQuantity
		{
			get
			{
				return this._positiveAnswersQuantity;
			}
			set
			{
				if ((this._positiveAnswersQuantity != value))
				{
					this.SendPropertyChanging();
					this._positiveAnswersQuantity = value;
					this.SendPropertyChanged("positiveAnswersQuantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypePersonID", DbType="Int NOT NULL")]
		public int TypePersonID
		{
			get
			{
				return this._TypePersonID;
			}
			set
			{
				if ((this._TypePersonID != value))
				{
					this.SendPropertyChanging();
					this._TypePersonID = value;
					this.SendPropertyChanged("TypePersonID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxSystemID", DbType="Int NOT NULL")]
		public int TaxSystemID
		{
			get
			{
				return this._TaxSystemID;
			}
			set
			{
				if ((this._TaxSystemID != value))
				{
					this.SendPropertyChanging();
					this._TaxSystemID = value;
					this.SendPropertyChanged("TaxSystemID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitIsForeign", DbType="Bit")]
		public System.Nullable<bool> bitIsForeign
		{
			get
			{
				return this._bitIsForeign;
			}
			set
			{
				if ((this._bitIsForeign != value))
				{
					this.SendPropertyChanging();
					this._bitIsForeign = value;
					this.SendPropertyChanged("bitIsForeign");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._RUC = value;
					this.SendPropertyChanged("RUC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_profile_photo_api", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary profile_photo_api
		{
			get
			{
				return this._profile_photo_api;
			}
			set
			{
				if ((this._profile_photo_api != value))
				{
					this.SendPropertyChanging();
					this._profile_photo_api = value;
					this.SendPropertyChanged("profile_photo_api");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitExentoCuotaAdministracion", DbType="Bit")]
		public System.Nullable<bool> bitExentoCuotaAdministracion
		{
			get
			{
				return this._bitExentoCuotaAdministracion;
			}
			set
			{
				if ((this._bitExentoCuotaAdministracion != value))
				{
					this.SendPropertyChanging();
					this._bitExentoCuotaAdministracion = value;
					this.SendPropertyChanged("bitExentoCuotaAdministracion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MotivoExentoCuotaAdministracion", DbType="VarChar(MAX)")]
		public string MotivoExentoCuotaAdministracion
		{
			get
			{
				return this._MotivoExentoCuotaAdministracion;
			}
			set
			{
				if ((this._MotivoExentoCuotaAdministracion != value))
				{
					this.SendPropertyChanging();
					this._MotivoExentoCuotaAdministracion = value;
					this.SendPropertyChanged("MotivoExentoCuotaAdministracion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaRetiroCliente", DbType="DateTime")]
		public System.Nullable<System.DateTime> FechaRetiroCliente
		{
			get
			{
				return this._FechaRetiroCliente;
			}
			set
			{
				if ((this._FechaRetiroCliente != value))
				{
					this.SendPropertyChanging();
					this._FechaRetiroCliente = value;
					this.SendPropertyChanged("FechaRetiroCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMotivoRetiroCliente", DbType="Int")]
		public System.Nullable<int> intMotivoRetiroCliente
		{
			get
			{
				return this._intMotivoRetiroCliente;
			}
			set
			{
				if ((this._intMotivoRetiroCliente != value))
				{
					this.SendPropertyChanging();
					this._intMotivoRetiroCliente = value;
					this.SendPropertyChanged("intMotivoRetiroCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEnvioAlertaxRetiro", DbType="Bit")]
		public System.Nullable<bool> bitEnvioAlertaxRetiro
		{
			get
			{
				return this._bitEnvioAlertaxRetiro;
			}
			set
			{
				if ((this._bitEnvioAlertaxRetiro != value))
				{
					this.SendPropertyChanging();
					this._bitEnvioAlertaxRetiro = value;
					this.SendPropertyChanged("bitEnvioAlertaxRetiro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Esquema_de_tributos_fiscales", DbType="VarChar(MAX)")]
		public string Esquema_de_tributos_fiscales
		{
			get
			{
				return this._Esquema_de_tributos_fiscales;
			}
			set
			{
				if ((this._Esquema_de_tributos_fiscales != value))
				{
					this.SendPropertyChanging();
					this._Esquema_de_tributos_fiscales = value;
					this.SendPropertyChanged("Esquema_de_tributos_fiscales");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._bitCarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("bitCarnetdevacunaciondeCOVID19");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._IMGCarnetdevacunaciondeCOVID19 = value;
					this.SendPropertyChanged("IMGCarnetdevacunaciondeCOVID19");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_Openpay", DbType="VarChar(MAX)")]
		public string ID_Openpay
		{
			get
			{
				return this._ID_Openpay;
			}
			set
			{
				if ((this._ID_Openpay != value))
				{
					this.SendPropertyChanging();
					this._ID_Openpay = value;
					this.SendPropertyChanged("ID_Openpay");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direccion_exterior", DbType="VarChar(MAX)")]
		public string Direccion_exterior
		{
			get
			{
				return this._Direccion_exterior;
			}
			set
			{
				if ((this._Direccion_exterior != value))
				{
					this.SendPropertyChanging();
					this._Direccion_exterior = value;
					this.SendPropertyChanged("Direccion_exterior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Direccion_interior", DbType="VarChar(MAX)")]
		public string Direccion_interior
		{
			get
			{
				return this._Direccion_interior;
			}
			set
			{
				if ((this._Direccion_interior != value))
				{
					this.SendPropertyChanging();
					this._Direccion_interior = value;
					this.SendPropertyChanged("Direccion_interior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barrio_codigo_postal", DbType="VarChar(MAX)")]
		public string Barrio_codigo_postal
		{
			get
			{
				return this._Barrio_codigo_postal;
			}
			set
			{
				if ((this._Barrio_codigo_postal != value))
				{
					this.SendPropertyChanging();
					this._Barrio_codigo_postal = value;
					this.SendPropertyChanged("Barrio_codigo_postal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Localidad", DbType="VarChar(MAX)")]
		public string Localidad
		{
			get
			{
				return this._Localidad;
			}
			set
			{
				if ((this._Localidad != value))
				{
					this.SendPropertyChanging();
					this._Localidad = value;
					this.SendPropertyChanged("Localidad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Condiciones_de_pago", DbType="VarChar(MAX)")]
		public string Condiciones_de_pago
		{
			get
			{
				return this._Condiciones_de_pago;
			}
			set
			{
				if ((this._Condiciones_de_pago != value))
				{
					this.SendPropertyChanging();
					this._Condiciones_de_pago = value;
					this.SendPropertyChanged("Condiciones_de_pago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Moneda", DbType="VarChar(MAX)")]
		public string Moneda
		{
			get
			{
				return this._Moneda;
			}
			set
			{
				if ((this._Moneda != value))
				{
					this.SendPropertyChanging();
					this._Moneda = value;
					this.SendPropertyChanged("Moneda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Impuesto", DbType="VarChar(MAX)")]
		public string Impuesto
		{
			get
			{
				return this._Impuesto;
			}
			set
			{
				if ((this._Impuesto != value))
				{
					this.SendPropertyChanging();
					this._Impuesto = value;
					this.SendPropertyChanged("Impuesto");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero_de_registro_ID_tributario", DbType="VarChar(MAX)")]
		public string Numero_de_registro_ID_tributario
		{
			get
			{
				return this._Numero_de_registro_ID_tributario;
			}
			set
			{
				if ((this._Numero_de_registro_ID_tributario != value))
				{
					this.SendPropertyChanging();
					this._Numero_de_registro_ID_tributario = value;
					this.SendPropertyChanged("Numero_de_registro_ID_tributario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_EnvioMasivoFirmaVirtual", DbType="Bit")]
		public System.Nullable<bool> bit_EnvioMasivoFirmaVirtual
		{
			get
			{
				return this._bit_EnvioMasivoFirmaVirtual;
			}
			set
			{
				if ((this._bit_EnvioMasivoFirmaVirtual != value))
				{
					this.SendPropertyChanging();
					this._bit_EnvioMasivoFirmaVirtual = value;
					this.SendPropertyChanged("bit_EnvioMasivoFirmaVirtual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha_EnvioMasivo_FirmaVirtual_Contratos", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_EnvioMasivo_FirmaVirtual_Contratos
		{
			get
			{
				return this._Fecha_EnvioMasivo_FirmaVirtual_Contratos;
			}
			set
			{
				if ((this._Fecha_EnvioMasivo_FirmaVirtual_Contratos != value))
				{
					this.SendPropertyChanging();
					this._Fecha_EnvioMasivo_FirmaVirtual_Contratos = value;
					this.SendPropertyChanged("Fecha_EnvioMasivo_FirmaVirtual_Contratos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_permitirComprasEnLinea", DbType="Bit")]
		public System.Nullable<bool> cli_permitirComprasEnLinea
		{
			get
			{
				return this._cli_permitirComprasEnLinea;
			}
			set
			{
				if ((this._cli_permitirComprasEnLinea != value))
				{
					this.SendPropertyChanging();
					this._cli_permitirComprasEnLinea = value;
					this.SendPropertyChanged("cli_permitirComprasEnLinea");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCantidad_visita_referenciado", DbType="Int")]
		public System.Nullable<int> intCantidad_visita_referenciado
		{
			get
			{
				return this._intCantidad_visita_referenciado;
			}
			set
			{
				if ((this._intCantidad_visita_referenciado != value))
				{
					this.SendPropertyChanging();
					this._intCantidad_visita_referenciado = value;
					this.SendPropertyChanged("intCantidad_visita_referenciado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodigoCliente", DbType="VarChar(MAX)")]
		public string CodigoCliente
		{
			get
			{
				return this._CodigoCliente;
			}
			set
			{
				if ((this._CodigoCliente != value))
				{
					this.SendPropertyChanging();
					this._CodigoCliente = value;
					this.SendPropertyChanged("CodigoCliente");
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
}
#pragma warning restore 1591
