namespace NorriVo.Core.DAL
{
	using System.Data.Linq.Mapping;
    using System.Data.Linq;
	using System;
    using System.Linq.Expressions;
    using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDatosModComerGraficos")]
	public partial class tblDatosModComerGraficos
	{
		
		private int _cdgimnasio;
		
		private string _cli_identifi;
		
		private System.Nullable<int> _cli_tipo_identifi;
		
		private string _strNombres;
		
		private System.Nullable<System.DateTime> _cli_fecha_nacimien;
		
		private string _cli_fecha_ingreso;
		
		private string _cli_direccio;
		
		private string _cli_mail;
		
		private string _strTelefonos;
		
		private System.Nullable<double> _cli_fax;
		
		private System.Nullable<double> _cli_telefono_oficina;
		
		private string _cli_nombre_Allamar;
		
		private string _cli_telefono_emergencia;
		
		private string _cli_rh;
		
		private string _cli_estado;
		
		private System.Nullable<int> _cli_sexo;
		
		private string _cli_comercial;
		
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
		
		private string _cli_fecha_llamada;
		
		private string _cli_empresasclientes;
		
		private System.Nullable<int> _cli_intepsc;
		
		private System.Nullable<int> _ano;
		
		private System.Nullable<int> _mes;
		
		private System.Nullable<int> _tipo;
		
		public tblDatosModComerGraficos()
		{
			OnCreated();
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
					this.Oncdgimnasio(value);
					this._cdgimnasio = value;
				}
			}
		}
		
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
					this.Oncli_identifiChanging(value);
					this._cli_identifi = value;
					this.Oncli_identifiChanged();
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
					this.Oncli_tipo_identifiChanging(value);
					this._cli_tipo_identifi = value;
					this.Oncli_tipo_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombres", DbType="VarChar(152)")]
		public string strNombres
		{
			get
			{
				return this._strNombres;
			}
			set
			{
				if ((this._strNombres != value))
				{
					this.OnstrNombresChanging(value);
					this._strNombres = value;
					this.OnstrNombresChanged();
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
					this.Oncli_fecha_nacimienChanging(value);
					this._cli_fecha_nacimien = value;
					this.Oncli_fecha_nacimienChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_fecha_ingreso", DbType="NVarChar(10)")]
		public string cli_fecha_ingreso
		{
			get
			{
				return this._cli_fecha_ingreso;
			}
			set
			{
				if ((this._cli_fecha_ingreso != value))
				{
					this.Oncli_fecha_ingresoChanging(value);
					this._cli_fecha_ingreso = value;
					this.Oncli_fecha_ingresoChanged();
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
					this.Oncli_direccioChanging(value);
					this._cli_direccio = value;
					this.Oncli_direccioChanged();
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
					this.Oncli_mailChanging(value);
					this._cli_mail = value;
					this.Oncli_mailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTelefonos", DbType="VarChar(100)")]
		public string strTelefonos
		{
			get
			{
				return this._strTelefonos;
			}
			set
			{
				if ((this._strTelefonos != value))
				{
					this.OnstrTelefonosChanging(value);
					this._strTelefonos = value;
					this.OnstrTelefonosChanged();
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
					this.Oncli_faxChanging(value);
					this._cli_fax = value;
					this.Oncli_faxChanged();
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
					this.Oncli_telefono_oficinaChanging(value);
					this._cli_telefono_oficina = value;
					this.Oncli_telefono_oficinaChanged();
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
					this.Oncli_nombre_AllamarChanging(value);
					this._cli_nombre_Allamar = value;
					this.Oncli_nombre_AllamarChanged();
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
					this.Oncli_telefono_emergenciaChanging(value);
					this._cli_telefono_emergencia = value;
					this.Oncli_telefono_emergenciaChanged();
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
					this.Oncli_rhChanging(value);
					this._cli_rh = value;
					this.Oncli_rhChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_estado", DbType="VarChar(8) NOT NULL", CanBeNull=false)]
		public string cli_estado
		{
			get
			{
				return this._cli_estado;
			}
			set
			{
				if ((this._cli_estado != value))
				{
					this.Oncli_estadoChanging(value);
					this._cli_estado = value;
					this.Oncli_estadoChanged();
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
					this.Oncli_sexoChanging(value);
					this._cli_sexo = value;
					this.Oncli_sexoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_comercial", DbType="VarChar(15)")]
		public string cli_comercial
		{
			get
			{
				return this._cli_comercial;
			}
			set
			{
				if ((this._cli_comercial != value))
				{
					this.Oncli_comercialChanging(value);
					this._cli_comercial = value;
					this.Oncli_comercialChanged();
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
					this.Oncli_fotoChanging(value);
					this._cli_foto = value;
					this.Oncli_fotoChanged();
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
					this.Oncli_codigo_grupoChanging(value);
					this._cli_codigo_grupo = value;
					this.Oncli_codigo_grupoChanged();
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
					this.Oncli_sin_huellaChanging(value);
					this._cli_sin_huella = value;
					this.Oncli_sin_huellaChanged();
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
					this.Oncli_dias_graciaChanging(value);
					this._cli_dias_gracia = value;
					this.Oncli_dias_graciaChanged();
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
					this.Oncli_cod_como_supoChanging(value);
					this._cli_cod_como_supo = value;
					this.Oncli_cod_como_supoChanged();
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
					this.Oncli_recordarChanging(value);
					this._cli_recordar = value;
					this.Oncli_recordarChanged();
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
					this.Oncli_profesionChanging(value);
					this._cli_profesion = value;
					this.Oncli_profesionChanged();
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
					this.Oncli_numero_hijosChanging(value);
					this._cli_numero_hijos = value;
					this.Oncli_numero_hijosChanged();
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
					this.Oncli_observacionChanging(value);
					this._cli_observacion = value;
					this.Oncli_observacionChanged();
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
					this.Oncli_barrioChanging(value);
					this._cli_barrio = value;
					this.Oncli_barrioChanged();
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
					this.Oncli_modificadoChanging(value);
					this._cli_modificado = value;
					this.Oncli_modificadoChanged();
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
					this.Oncli_ultimo_vencimientoChanging(value);
					this._cli_ultimo_vencimiento = value;
					this.Oncli_ultimo_vencimientoChanged();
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
					this.Oncli_universidadChanging(value);
					this._cli_universidad = value;
					this.Oncli_universidadChanged();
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
					this.Oncli_epsChanging(value);
					this._cli_eps = value;
					this.Oncli_epsChanged();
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
					this.Oncli_strCampo1Changing(value);
					this._cli_strCampo1 = value;
					this.Oncli_strCampo1Changed();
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
					this.Oncli_strCampo2Changing(value);
					this._cli_strCampo2 = value;
					this.Oncli_strCampo2Changed();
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
					this.Oncli_strCampo3Changing(value);
					this._cli_strCampo3 = value;
					this.Oncli_strCampo3Changed();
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
					this.Oncli_dblDocumentoViejoChanging(value);
					this._cli_dblDocumentoViejo = value;
					this.Oncli_dblDocumentoViejoChanged();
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
					this.Onbool_modificado_replicaChanging(value);
					this._bool_modificado_replica = value;
					this.Onbool_modificado_replicaChanged();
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
					this.Oncli_hob_codigoChanging(value);
					this._cli_hob_codigo = value;
					this.Oncli_hob_codigoChanged();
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
					this.Oncli_niving_codigoChanging(value);
					this._cli_niving_codigo = value;
					this.Oncli_niving_codigoChanged();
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
					this.Oncli_intcodigo_subgrupoChanging(value);
					this._cli_intcodigo_subgrupo = value;
					this.Oncli_intcodigo_subgrupoChanged();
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
					this.Oncli_fecha_llamadaChanging(value);
					this._cli_fecha_llamada = value;
					this.Oncli_fecha_llamadaChanged();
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
					this.Oncli_empresasclientesChanging(value);
					this._cli_empresasclientes = value;
					this.Oncli_empresasclientesChanged();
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
					this.Oncli_intepscChanging(value);
					this._cli_intepsc = value;
					this.Oncli_intepscChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ano", DbType="Int")]
		public System.Nullable<int> ano
		{
			get
			{
				return this._ano;
			}
			set
			{
				if ((this._ano != value))
				{
					this.OnanoChanging(value);
					this._ano = value;
					this.OnanoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mes", DbType="Int")]
		public System.Nullable<int> mes
		{
			get
			{
				return this._mes;
			}
			set
			{
				if ((this._mes != value))
				{
					this.OnmesChanging(value);
					this._mes = value;
					this.OnmesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo", DbType="Int")]
		public System.Nullable<int> tipo
		{
			get
			{
				return this._tipo;
			}
			set
			{
				if ((this._tipo != value))
				{
					this.OntipoChanging(value);
					this._tipo = value;
					this.OntipoChanged();
				}
			}
		}

	    partial void OnCreated();
	    partial void Oncdgimnasio(int value);
	    partial void Oncli_identifiChanging(string value);
	    partial void Oncli_identifiChanged();
	    partial void Oncli_tipo_identifiChanging(int? value);
	    partial void Oncli_tipo_identifiChanged();
	    partial void OnstrNombresChanging(string value);
	    partial void OnstrNombresChanged();
	    partial void Oncli_fecha_nacimienChanging(System.DateTime? value);
	    partial void Oncli_fecha_nacimienChanged();
	    partial void Oncli_fecha_ingresoChanging(string value);
	    partial void Oncli_fecha_ingresoChanged();
	    partial void Oncli_direccioChanging(string value);
	    partial void Oncli_direccioChanged();
	    partial void Oncli_mailChanging(string value);
	    partial void Oncli_mailChanged();
	    partial void OnstrTelefonosChanging(string value);
	    partial void OnstrTelefonosChanged();
	    partial void Oncli_faxChanging(double? value);
	    partial void Oncli_faxChanged();
	    partial void Oncli_telefono_oficinaChanging(double? value);
	    partial void Oncli_telefono_oficinaChanged();
	    partial void Oncli_nombre_AllamarChanging(string value);
	    partial void Oncli_nombre_AllamarChanged();
	    partial void Oncli_telefono_emergenciaChanging(string value);
	    partial void Oncli_telefono_emergenciaChanged();
	    partial void Oncli_rhChanging(string value);
	    partial void Oncli_rhChanged();
	    partial void Oncli_estadoChanging(string value);
	    partial void Oncli_estadoChanged();
	    partial void Oncli_sexoChanging(int? value);
	    partial void Oncli_sexoChanged();
	    partial void Oncli_comercialChanging(string value);
	    partial void Oncli_comercialChanged();
	    partial void Oncli_fotoChanging(System.Data.Linq.Binary value);
	    partial void Oncli_fotoChanged();
	    partial void Oncli_codigo_grupoChanging(double? value);
	    partial void Oncli_codigo_grupoChanged();
	    partial void Oncli_sin_huellaChanging(bool value);
	    partial void Oncli_sin_huellaChanged();
	    partial void Oncli_dias_graciaChanging(int? value);
	    partial void Oncli_dias_graciaChanged();
	    partial void Oncli_cod_como_supoChanging(int? value);
	    partial void Oncli_cod_como_supoChanged();
	    partial void Oncli_recordarChanging(bool value);
	    partial void Oncli_recordarChanged();
	    partial void Oncli_profesionChanging(int? value);
	    partial void Oncli_profesionChanged();
	    partial void Oncli_numero_hijosChanging(int? value);
	    partial void Oncli_numero_hijosChanged();
	    partial void Oncli_observacionChanging(string value);
	    partial void Oncli_observacionChanged();
	    partial void Oncli_barrioChanging(int? value);
	    partial void Oncli_barrioChanged();
	    partial void Oncli_modificadoChanging(int value);
	    partial void Oncli_modificadoChanged();
	    partial void Oncli_ultimo_vencimientoChanging(System.DateTime? value);
	    partial void Oncli_ultimo_vencimientoChanged();
	    partial void Oncli_universidadChanging(string value);
	    partial void Oncli_universidadChanged();
	    partial void Oncli_epsChanging(string value);
	    partial void Oncli_epsChanged();
	    partial void Oncli_strCampo1Changing(string value);
	    partial void Oncli_strCampo1Changed();
	    partial void Oncli_strCampo2Changing(string value);
	    partial void Oncli_strCampo2Changed();
	    partial void Oncli_strCampo3Changing(string value);
	    partial void Oncli_strCampo3Changed();
	    partial void Oncli_dblDocumentoViejoChanging(double? value);
	    partial void Oncli_dblDocumentoViejoChanged();
	    partial void Onbool_modificado_replicaChanging(bool? value);
	    partial void Onbool_modificado_replicaChanged();
	    partial void Oncli_hob_codigoChanging(int? value);
	    partial void Oncli_hob_codigoChanged();
	    partial void Oncli_niving_codigoChanging(int? value);
	    partial void Oncli_niving_codigoChanged();
	    partial void Oncli_intcodigo_subgrupoChanging(int? value);
	    partial void Oncli_intcodigo_subgrupoChanged();
	    partial void Oncli_fecha_llamadaChanging(string value);
	    partial void Oncli_fecha_llamadaChanged();
	    partial void Oncli_empresasclientesChanging(string value);
	    partial void Oncli_empresasclientesChanged();
	    partial void Oncli_intepscChanging(int? value);
	    partial void Oncli_intepscChanged();
	    partial void OnanoChanging(int? value);
	    partial void OnanoChanged();
	    partial void OnmesChanging(int? value);
	    partial void OnmesChanged();
	    partial void OntipoChanging(int? value);
	    partial void OntipoChanged();
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDiagnosticos")]
	public partial class tblDiagnosticos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkDiagnostico;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;

	    private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;

	    private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblMovimientoDiagnosticos> _tblMovimientoDiagnosticos;
		
		public tblDiagnosticos()
		{
			this._tblMovimientoDiagnosticos = new EntitySet<tblMovimientoDiagnosticos>(new Action<tblMovimientoDiagnosticos>(this.attach_tblMovimientoDiagnosticos), new Action<tblMovimientoDiagnosticos>(this.detach_tblMovimientoDiagnosticos));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkDiagnostico", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkDiagnostico
		{
			get
			{
				return this._intPkDiagnostico;
			}
			set
			{
				if ((this._intPkDiagnostico != value))
				{
					this.OnintPkDiagnosticoChanging(value);
					this.SendPropertyChanging();
					this._intPkDiagnostico = value;
					this.SendPropertyChanged("intPkDiagnostico");
					this.OnintPkDiagnosticoChanged();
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
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDiagnosticos_tblMovimientoDiagnosticos", Storage="_tblMovimientoDiagnosticos", ThisKey="intPkDiagnostico", OtherKey="intFkDiagnostico")]
		public EntitySet<tblMovimientoDiagnosticos> tblMovimientoDiagnosticos
		{
			get
			{
				return this._tblMovimientoDiagnosticos;
			}
			set
			{
				this._tblMovimientoDiagnosticos.Assign(value);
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

	    partial void OnCreated();
	    partial void OnintPkDiagnosticoChanging(int value);
	    partial void OnintPkDiagnosticoChanged();
	    partial void OnstrDescripcionChanging(string value);
	    partial void OnstrDescripcionChanged();
	    partial void OnintEmpresaChanging(int value);
	    partial void OnintEmpresaChanged();
	    partial void OnbitActivoChanging(bool value);
	    partial void OnbitActivoChanged();
	    partial void OnstrUsuarioCreacionChanging(string value);
	    partial void OnstrUsuarioCreacionChanged();
	    partial void OndatFechaCreacionChanging(System.DateTime value);
	    partial void OndatFechaCreacionChanged();
	    partial void OnstrUsuarioModificacionChanging(string value);
	    partial void OnstrUsuarioModificacionChanged();
	    partial void OndatFechaModificacionChanging(System.Nullable<System.DateTime> value);
	    partial void OndatFechaModificacionChanged();
	    
		private void attach_tblMovimientoDiagnosticos(tblMovimientoDiagnosticos entity)
		{
			this.SendPropertyChanging();
			entity.tblDiagnosticos = this;
		}
		
		private void detach_tblMovimientoDiagnosticos(tblMovimientoDiagnosticos entity)
		{
			this.SendPropertyChanging();
			entity.tblDiagnosticos = null;
		}
	}
}
#pragma warning restore 1591
