namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwClientesExtraFacturasTiqueterasVigentes")]
	public partial class vwClientesExtraFacturasTiqueterasVigentes
	{
		
		private double _cli_identifi;
		
		private System.Nullable<int> _cli_tipo_identifi;
		
		private string _cli_nombres;
		
		private string _cli_primer_apellido;
		
		private string _cli_segundo_apellido;
		
		private System.Nullable<System.DateTime> _cli_fecha_nacimien;
		
		private System.Nullable<System.DateTime> _cli_fecha_ingreso;
		
		private string _cli_direccio;
		
		private string _cli_mail;
		
		private System.Nullable<double> _cli_telefono;
		
		private System.Nullable<double> _cli_celular;
		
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
		
		private System.Nullable<double> _cli_dblDocumentoViejo;
		
		private int _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		private System.Nullable<double> _plusu_identifi_cliente;
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		private System.Nullable<int> _plusu_tiq_disponible;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private System.Nullable<int> _plusu_descuento;
		
		private System.Nullable<double> _plusu_identifi_desc;
		
		private System.Nullable<double> _plusu_usuario;
		
		private System.Nullable<bool> _plusu_est_impreso;
		
		private System.Nullable<bool> _plusu_est_copia;
		
		private System.Nullable<bool> _plusu_est_anulada;
		
		private string _plusu_descripc_anulada;
		
		private System.Nullable<System.DateTime> _plusu_fecha_anulada;
		
		private System.Nullable<double> _plusu_usuario_anula;
		
		private System.Nullable<bool> _plusu_avisado;
		
		private System.Nullable<double> _plusu_valor;
		
		private string _plusu_forma_pago;
		
		private System.Nullable<double> _plusu_identifi_beca;
		
		private int _plusu_sucursal;
		
		private System.Nullable<int> _plusu_nueva_factura;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		private System.Nullable<int> _plusu_Cantidad;
		
		private System.Nullable<int> _plusu_dias_congelados;
		
		private System.Nullable<int> _plusu_motivo_descuento;
		
		private int _plusu_modificado;
		
		private System.Nullable<int> _plusu_sede;
		
		private System.Nullable<double> _plusu_numero_fact_titular;
		
		private System.Nullable<int> _plusu_intcantidadtotaltiquetes;
		
		private System.Nullable<bool> _plusu_bitEsConvenio;
		
		private System.Nullable<bool> _plusu_bitCambioPlan;
		
		private System.Nullable<short> _plusu_intturno;
		
		private int _plusu_intfkSucursalPlan;
		
		private int _pla_codigo;
		
		private string _pla_descripc;
		
		private string _pla_tipo;
		
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _pla_vigencia;
		
		private System.Nullable<double> _pla_valor;
		
		private System.Nullable<int> _pla_desde_hora;
		
		private System.Nullable<int> _pla_hasta_hora;
		
		private System.Nullable<bool> _pla_domingo;
		
		private System.Nullable<bool> _pla_lunes;
		
		private System.Nullable<bool> _pla_martes;
		
		private System.Nullable<bool> _pla_miercoles;
		
		private System.Nullable<bool> _pla_jueves;
		
		private System.Nullable<bool> _pla_viernes;
		
		private System.Nullable<bool> _pla_sabado;
		
		private System.Nullable<bool> _pla_festivo;
		
		private System.Nullable<int> _pla_sucursal;
		
		private bool _pla_adicionales;
		
		private bool _pla_solo_cobro;
		
		private bool _pla_reconocer_fecha;
		
		private System.Nullable<System.DateTime> _pla_fecha_vcto;
		
		private bool _pla_desactivado;
		
		private System.Nullable<int> _pla_min_desde;
		
		private System.Nullable<int> _pla_min_hasta;
		
		private System.Nullable<int> _pla_cantidad_personas;
		
		private System.Nullable<int> _pla_por_iva;
		
		private System.Nullable<int> _pla_can_tiq_spi;
		
		private System.Nullable<int> _pla_dias_max_congelar;
		
		private System.Nullable<double> _pla_valor_conge;
		
		private string _pla_cod_cuenta;
		
		private System.Nullable<bool> _pla_cortesia;
		
		private System.Nullable<bool> _pla_modificado;
		
		private System.Nullable<bool> _pla_afiliacion;
		
		private System.Nullable<bool> _pla_mensual;
		
		private System.Nullable<bool> _pla_bitActivaValidarEdad;
		
		private System.Nullable<int> _pla_intEdadInicial;
		
		private System.Nullable<int> _pla_intEdadFinal;
		
		private System.Nullable<int> _pla_intfkClasificacion;
		
		private System.Nullable<bool> _pla_bitVenderEnOtrasSucursales;
		
		private string _TipoVenta;
		
	#region Extensibility Method Definitions
	partial void OnCreated();
	partial void Oncli_identifiChanging(double value);
	partial void Oncli_identifiChanged();
	partial void Oncli_tipo_identifiChanging(System.Nullable<int> value);
	partial void Oncli_tipo_identifiChanged();
	partial void Oncli_nombresChanging(string value);
	partial void Oncli_nombresChanged();
	partial void Oncli_primer_apellidoChanging(string value);
	partial void Oncli_primer_apellidoChanged();
	partial void Oncli_segundo_apellidoChanging(string value);
	partial void Oncli_segundo_apellidoChanged();
	partial void Oncli_fecha_nacimienChanging(System.Nullable<System.DateTime> value);
	partial void Oncli_fecha_nacimienChanged();
	partial void Oncli_fecha_ingresoChanging(System.Nullable<System.DateTime> value);
	partial void Oncli_fecha_ingresoChanged();
	partial void Oncli_direccioChanging(string value);
	partial void Oncli_direccioChanged();
	partial void Oncli_mailChanging(string value);
	partial void Oncli_mailChanged();
	partial void Oncli_telefonoChanging(System.Nullable<double> value);
	partial void Oncli_telefonoChanged();
	partial void Oncli_celularChanging(System.Nullable<double> value);
	partial void Oncli_celularChanged();
	partial void Oncli_faxChanging(System.Nullable<double> value);
	partial void Oncli_faxChanged();
	partial void Oncli_telefono_oficinaChanging(System.Nullable<double> value);
	partial void Oncli_telefono_oficinaChanged();
	partial void Oncli_nombre_AllamarChanging(string value);
	partial void Oncli_nombre_AllamarChanged();
	partial void Oncli_telefono_emergenciaChanging(string value);
	partial void Oncli_telefono_emergenciaChanged();
	partial void Oncli_rhChanging(string value);
	partial void Oncli_rhChanged();
	partial void Oncli_estadoChanging(System.Nullable<bool> value);
	partial void Oncli_estadoChanged();
	partial void Oncli_sexoChanging(System.Nullable<int> value);
	partial void Oncli_sexoChanged();
	partial void Oncli_sucursalChanging(System.Nullable<int> value);
	partial void Oncli_sucursalChanged();
	partial void Oncli_fotoChanging(System.Data.Linq.Binary value);
	partial void Oncli_fotoChanged();
	partial void Oncli_codigo_grupoChanging(System.Nullable<double> value);
	partial void Oncli_codigo_grupoChanged();
	partial void Oncli_sin_huellaChanging(bool value);
	partial void Oncli_sin_huellaChanged();
	partial void Oncli_dias_graciaChanging(System.Nullable<int> value);
	partial void Oncli_dias_graciaChanged();
	partial void Oncli_cod_como_supoChanging(System.Nullable<int> value);
	partial void Oncli_cod_como_supoChanged();
	partial void Oncli_recordarChanging(bool value);
	partial void Oncli_recordarChanged();
	partial void Oncli_profesionChanging(System.Nullable<int> value);
	partial void Oncli_profesionChanged();
	partial void Oncli_numero_hijosChanging(System.Nullable<int> value);
	partial void Oncli_numero_hijosChanged();
	partial void Oncli_observacionChanging(string value);
	partial void Oncli_observacionChanged();
	partial void Oncli_barrioChanging(System.Nullable<int> value);
	partial void Oncli_barrioChanged();
	partial void Oncli_modificadoChanging(int value);
	partial void Oncli_modificadoChanged();
	partial void Oncli_ultimo_vencimientoChanging(System.Nullable<System.DateTime> value);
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
	partial void Oncli_dblDocumentoViejoChanging(System.Nullable<double> value);
	partial void Oncli_dblDocumentoViejoChanged();
	partial void Onplusu_numero_factChanging(int value);
	partial void Onplusu_numero_factChanged();
	partial void Onplusu_fecha_compraChanging(System.Nullable<System.DateTime> value);
	partial void Onplusu_fecha_compraChanged();
	partial void Onplusu_identifi_clienteChanging(System.Nullable<double> value);
	partial void Onplusu_identifi_clienteChanged();
	partial void Onplusu_codigo_planChanging(System.Nullable<int> value);
	partial void Onplusu_codigo_planChanged();
	partial void Onplusu_tiq_disponibleChanging(System.Nullable<int> value);
	partial void Onplusu_tiq_disponibleChanged();
	partial void Onplusu_fecha_vctoChanging(System.Nullable<System.DateTime> value);
	partial void Onplusu_fecha_vctoChanged();
	partial void Onplusu_descuentoChanging(System.Nullable<int> value);
	partial void Onplusu_descuentoChanged();
	partial void Onplusu_identifi_descChanging(System.Nullable<double> value);
	partial void Onplusu_identifi_descChanged();
	partial void Onplusu_usuarioChanging(System.Nullable<double> value);
	partial void Onplusu_usuarioChanged();
	partial void Onplusu_est_impresoChanging(System.Nullable<bool> value);
	partial void Onplusu_est_impresoChanged();
	partial void Onplusu_est_copiaChanging(System.Nullable<bool> value);
	partial void Onplusu_est_copiaChanged();
	partial void Onplusu_est_anuladaChanging(System.Nullable<bool> value);
	partial void Onplusu_est_anuladaChanged();
	partial void Onplusu_descripc_anuladaChanging(string value);
	partial void Onplusu_descripc_anuladaChanged();
	partial void Onplusu_fecha_anuladaChanging(System.Nullable<System.DateTime> value);
	partial void Onplusu_fecha_anuladaChanged();
	partial void Onplusu_usuario_anulaChanging(System.Nullable<double> value);
	partial void Onplusu_usuario_anulaChanged();
	partial void Onplusu_avisadoChanging(System.Nullable<bool> value);
	partial void Onplusu_avisadoChanged();
	partial void Onplusu_valorChanging(System.Nullable<double> value);
	partial void Onplusu_valorChanged();
	partial void Onplusu_forma_pagoChanging(string value);
	partial void Onplusu_forma_pagoChanged();
	partial void Onplusu_identifi_becaChanging(System.Nullable<double> value);
	partial void Onplusu_identifi_becaChanged();
	partial void Onplusu_sucursalChanging(int value);
	partial void Onplusu_sucursalChanged();
	partial void Onplusu_nueva_facturaChanging(System.Nullable<int> value);
	partial void Onplusu_nueva_facturaChanged();
	partial void Onplusu_valor_ivaChanging(System.Nullable<double> value);
	partial void Onplusu_valor_ivaChanged();
	partial void Onplusu_fecha_inicioChanging(System.Nullable<System.DateTime> value);
	partial void Onplusu_fecha_inicioChanged();
	partial void Onplusu_CantidadChanging(System.Nullable<int> value);
	partial void Onplusu_CantidadChanged();
	partial void Onplusu_dias_congeladosChanging(System.Nullable<int> value);
	partial void Onplusu_dias_congeladosChanged();
	partial void Onplusu_motivo_descuentoChanging(System.Nullable<int> value);
	partial void Onplusu_motivo_descuentoChanged();
	partial void Onplusu_modificadoChanging(int value);
	partial void Onplusu_modificadoChanged();
	partial void Onplusu_sedeChanging(System.Nullable<int> value);
	partial void Onplusu_sedeChanged();
	partial void Onplusu_numero_fact_titularChanging(System.Nullable<double> value);
	partial void Onplusu_numero_fact_titularChanged();
	partial void Onplusu_intcantidadtotaltiquetesChanging(System.Nullable<int> value);
	partial void Onplusu_intcantidadtotaltiquetesChanged();
	partial void Onplusu_bitEsConvenioChanging(System.Nullable<bool> value);
	partial void Onplusu_bitEsConvenioChanged();
	partial void Onplusu_bitCambioPlanChanging(System.Nullable<bool> value);
	partial void Onplusu_bitCambioPlanChanged();
	partial void Onplusu_intturnoChanging(System.Nullable<short> value);
	partial void Onplusu_intturnoChanged();
	partial void Onplusu_intfkSucursalPlanChanging(int value);
	partial void Onplusu_intfkSucursalPlanChanged();
	partial void Onpla_codigoChanging(int value);
	partial void Onpla_codigoChanged();
	partial void Onpla_descripcChanging(string value);
	partial void Onpla_descripcChanged();
	partial void Onpla_tipoChanging(string value);
	partial void Onpla_tipoChanged();
	partial void Onpla_cantidadChanging(System.Nullable<int> value);
	partial void Onpla_cantidadChanged();
	partial void Onpla_vigenciaChanging(System.Nullable<int> value);
	partial void Onpla_vigenciaChanged();
	partial void Onpla_valorChanging(System.Nullable<double> value);
	partial void Onpla_valorChanged();
	partial void Onpla_desde_horaChanging(System.Nullable<int> value);
	partial void Onpla_desde_horaChanged();
	partial void Onpla_hasta_horaChanging(System.Nullable<int> value);
	partial void Onpla_hasta_horaChanged();
	partial void Onpla_domingoChanging(System.Nullable<bool> value);
	partial void Onpla_domingoChanged();
	partial void Onpla_lunesChanging(System.Nullable<bool> value);
	partial void Onpla_lunesChanged();
	partial void Onpla_martesChanging(System.Nullable<bool> value);
	partial void Onpla_martesChanged();
	partial void Onpla_miercolesChanging(System.Nullable<bool> value);
	partial void Onpla_miercolesChanged();
	partial void Onpla_juevesChanging(System.Nullable<bool> value);
	partial void Onpla_juevesChanged();
	partial void Onpla_viernesChanging(System.Nullable<bool> value);
	partial void Onpla_viernesChanged();
	partial void Onpla_sabadoChanging(System.Nullable<bool> value);
	partial void Onpla_sabadoChanged();
	partial void Onpla_festivoChanging(System.Nullable<bool> value);
	partial void Onpla_festivoChanged();
	partial void Onpla_sucursalChanging(System.Nullable<int> value);
	partial void Onpla_sucursalChanged();
	partial void Onpla_adicionalesChanging(bool value);
	partial void Onpla_adicionalesChanged();
	partial void Onpla_solo_cobroChanging(bool value);
	partial void Onpla_solo_cobroChanged();
	partial void Onpla_reconocer_fechaChanging(bool value);
	partial void Onpla_reconocer_fechaChanged();
	partial void Onpla_fecha_vctoChanging(System.Nullable<System.DateTime> value);
	partial void Onpla_fecha_vctoChanged();
	partial void Onpla_desactivadoChanging(bool value);
	partial void Onpla_desactivadoChanged();
	partial void Onpla_min_desdeChanging(System.Nullable<int> value);
	partial void Onpla_min_desdeChanged();
	partial void Onpla_min_hastaChanging(System.Nullable<int> value);
	partial void Onpla_min_hastaChanged();
	partial void Onpla_cantidad_personasChanging(System.Nullable<int> value);
	partial void Onpla_cantidad_personasChanged();
	partial void Onpla_por_ivaChanging(System.Nullable<int> value);
	partial void Onpla_por_ivaChanged();
	partial void Onpla_can_tiq_spiChanging(System.Nullable<int> value);
	partial void Onpla_can_tiq_spiChanged();
	partial void Onpla_dias_max_congelarChanging(System.Nullable<int> value);
	partial void Onpla_dias_max_congelarChanged();
	partial void Onpla_valor_congeChanging(System.Nullable<double> value);
	partial void Onpla_valor_congeChanged();
	partial void Onpla_cod_cuentaChanging(string value);
	partial void Onpla_cod_cuentaChanged();
	partial void Onpla_cortesiaChanging(System.Nullable<bool> value);
	partial void Onpla_cortesiaChanged();
	partial void Onpla_modificadoChanging(System.Nullable<bool> value);
	partial void Onpla_modificadoChanged();
	partial void Onpla_afiliacionChanging(System.Nullable<bool> value);
	partial void Onpla_afiliacionChanged();
	partial void Onpla_mensualChanging(System.Nullable<bool> value);
	partial void Onpla_mensualChanged();
	partial void Onpla_bitActivaValidarEdadChanging(System.Nullable<bool> value);
	partial void Onpla_bitActivaValidarEdadChanged();
	partial void Onpla_intEdadInicialChanging(System.Nullable<int> value);
	partial void Onpla_intEdadInicialChanged();
	partial void Onpla_intEdadFinalChanging(System.Nullable<int> value);
	partial void Onpla_intEdadFinalChanged();
	partial void Onpla_intfkClasificacionChanging(System.Nullable<int> value);
	partial void Onpla_intfkClasificacionChanged();
	partial void Onpla_bitVenderEnOtrasSucursalesChanging(System.Nullable<bool> value);
	partial void Onpla_bitVenderEnOtrasSucursalesChanged();
	partial void OnTipoVentaChanging(string value);
	partial void OnTipoVentaChanged();
	#endregion
		
		public vwClientesExtraFacturasTiqueterasVigentes()
		{
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="Float NOT NULL")]
		public double cli_identifi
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
					this.Oncli_nombresChanging(value);
					this._cli_nombres = value;
					this.Oncli_nombresChanged();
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
					this.Oncli_primer_apellidoChanging(value);
					this._cli_primer_apellido = value;
					this.Oncli_primer_apellidoChanged();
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
					this.Oncli_segundo_apellidoChanging(value);
					this._cli_segundo_apellido = value;
					this.Oncli_segundo_apellidoChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_telefono", DbType="Float")]
		public System.Nullable<double> cli_telefono
		{
			get
			{
				return this._cli_telefono;
			}
			set
			{
				if ((this._cli_telefono != value))
				{
					this.Oncli_telefonoChanging(value);
					this._cli_telefono = value;
					this.Oncli_telefonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_celular", DbType="Float")]
		public System.Nullable<double> cli_celular
		{
			get
			{
				return this._cli_celular;
			}
			set
			{
				if ((this._cli_celular != value))
				{
					this.Oncli_celularChanging(value);
					this._cli_celular = value;
					this.Oncli_celularChanged();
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
					this.Oncli_sucursalChanging(value);
					this._cli_sucursal = value;
					this.Oncli_sucursalChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact", DbType="Int NOT NULL")]
		public int plusu_numero_fact
		{
			get
			{
				return this._plusu_numero_fact;
			}
			set
			{
				if ((this._plusu_numero_fact != value))
				{
					this.Onplusu_numero_factChanging(value);
					this._plusu_numero_fact = value;
					this.Onplusu_numero_factChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_compra", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_compra
		{
			get
			{
				return this._plusu_fecha_compra;
			}
			set
			{
				if ((this._plusu_fecha_compra != value))
				{
					this.Onplusu_fecha_compraChanging(value);
					this._plusu_fecha_compra = value;
					this.Onplusu_fecha_compraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_cliente", DbType="Float")]
		public System.Nullable<double> plusu_identifi_cliente
		{
			get
			{
				return this._plusu_identifi_cliente;
			}
			set
			{
				if ((this._plusu_identifi_cliente != value))
				{
					this.Onplusu_identifi_clienteChanging(value);
					this._plusu_identifi_cliente = value;
					this.Onplusu_identifi_clienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_codigo_plan", DbType="Int")]
		public System.Nullable<int> plusu_codigo_plan
		{
			get
			{
				return this._plusu_codigo_plan;
			}
			set
			{
				if ((this._plusu_codigo_plan != value))
				{
					this.Onplusu_codigo_planChanging(value);
					this._plusu_codigo_plan = value;
					this.Onplusu_codigo_planChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_tiq_disponible", DbType="Int")]
		public System.Nullable<int> plusu_tiq_disponible
		{
			get
			{
				return this._plusu_tiq_disponible;
			}
			set
			{
				if ((this._plusu_tiq_disponible != value))
				{
					this.Onplusu_tiq_disponibleChanging(value);
					this._plusu_tiq_disponible = value;
					this.Onplusu_tiq_disponibleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_vcto", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_vcto
		{
			get
			{
				return this._plusu_fecha_vcto;
			}
			set
			{
				if ((this._plusu_fecha_vcto != value))
				{
					this.Onplusu_fecha_vctoChanging(value);
					this._plusu_fecha_vcto = value;
					this.Onplusu_fecha_vctoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descuento", DbType="Int")]
		public System.Nullable<int> plusu_descuento
		{
			get
			{
				return this._plusu_descuento;
			}
			set
			{
				if ((this._plusu_descuento != value))
				{
					this.Onplusu_descuentoChanging(value);
					this._plusu_descuento = value;
					this.Onplusu_descuentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_desc", DbType="Float")]
		public System.Nullable<double> plusu_identifi_desc
		{
			get
			{
				return this._plusu_identifi_desc;
			}
			set
			{
				if ((this._plusu_identifi_desc != value))
				{
					this.Onplusu_identifi_descChanging(value);
					this._plusu_identifi_desc = value;
					this.Onplusu_identifi_descChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario", DbType="Float")]
		public System.Nullable<double> plusu_usuario
		{
			get
			{
				return this._plusu_usuario;
			}
			set
			{
				if ((this._plusu_usuario != value))
				{
					this.Onplusu_usuarioChanging(value);
					this._plusu_usuario = value;
					this.Onplusu_usuarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_impreso", DbType="Bit")]
		public System.Nullable<bool> plusu_est_impreso
		{
			get
			{
				return this._plusu_est_impreso;
			}
			set
			{
				if ((this._plusu_est_impreso != value))
				{
					this.Onplusu_est_impresoChanging(value);
					this._plusu_est_impreso = value;
					this.Onplusu_est_impresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_copia", DbType="Bit")]
		public System.Nullable<bool> plusu_est_copia
		{
			get
			{
				return this._plusu_est_copia;
			}
			set
			{
				if ((this._plusu_est_copia != value))
				{
					this.Onplusu_est_copiaChanging(value);
					this._plusu_est_copia = value;
					this.Onplusu_est_copiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_anulada", DbType="Bit")]
		public System.Nullable<bool> plusu_est_anulada
		{
			get
			{
				return this._plusu_est_anulada;
			}
			set
			{
				if ((this._plusu_est_anulada != value))
				{
					this.Onplusu_est_anuladaChanging(value);
					this._plusu_est_anulada = value;
					this.Onplusu_est_anuladaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descripc_anulada", DbType="VarChar(100)")]
		public string plusu_descripc_anulada
		{
			get
			{
				return this._plusu_descripc_anulada;
			}
			set
			{
				if ((this._plusu_descripc_anulada != value))
				{
					this.Onplusu_descripc_anuladaChanging(value);
					this._plusu_descripc_anulada = value;
					this.Onplusu_descripc_anuladaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_anulada", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_anulada
		{
			get
			{
				return this._plusu_fecha_anulada;
			}
			set
			{
				if ((this._plusu_fecha_anulada != value))
				{
					this.Onplusu_fecha_anuladaChanging(value);
					this._plusu_fecha_anulada = value;
					this.Onplusu_fecha_anuladaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario_anula", DbType="Float")]
		public System.Nullable<double> plusu_usuario_anula
		{
			get
			{
				return this._plusu_usuario_anula;
			}
			set
			{
				if ((this._plusu_usuario_anula != value))
				{
					this.Onplusu_usuario_anulaChanging(value);
					this._plusu_usuario_anula = value;
					this.Onplusu_usuario_anulaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_avisado", DbType="Bit")]
		public System.Nullable<bool> plusu_avisado
		{
			get
			{
				return this._plusu_avisado;
			}
			set
			{
				if ((this._plusu_avisado != value))
				{
					this.Onplusu_avisadoChanging(value);
					this._plusu_avisado = value;
					this.Onplusu_avisadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor", DbType="Float")]
		public System.Nullable<double> plusu_valor
		{
			get
			{
				return this._plusu_valor;
			}
			set
			{
				if ((this._plusu_valor != value))
				{
					this.Onplusu_valorChanging(value);
					this._plusu_valor = value;
					this.Onplusu_valorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_forma_pago", DbType="NVarChar(1)")]
		public string plusu_forma_pago
		{
			get
			{
				return this._plusu_forma_pago;
			}
			set
			{
				if ((this._plusu_forma_pago != value))
				{
					this.Onplusu_forma_pagoChanging(value);
					this._plusu_forma_pago = value;
					this.Onplusu_forma_pagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_beca", DbType="Float")]
		public System.Nullable<double> plusu_identifi_beca
		{
			get
			{
				return this._plusu_identifi_beca;
			}
			set
			{
				if ((this._plusu_identifi_beca != value))
				{
					this.Onplusu_identifi_becaChanging(value);
					this._plusu_identifi_beca = value;
					this.Onplusu_identifi_becaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sucursal", DbType="Int NOT NULL")]
		public int plusu_sucursal
		{
			get
			{
				return this._plusu_sucursal;
			}
			set
			{
				if ((this._plusu_sucursal != value))
				{
					this.Onplusu_sucursalChanging(value);
					this._plusu_sucursal = value;
					this.Onplusu_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_nueva_factura", DbType="Int")]
		public System.Nullable<int> plusu_nueva_factura
		{
			get
			{
				return this._plusu_nueva_factura;
			}
			set
			{
				if ((this._plusu_nueva_factura != value))
				{
					this.Onplusu_nueva_facturaChanging(value);
					this._plusu_nueva_factura = value;
					this.Onplusu_nueva_facturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor_iva", DbType="Float")]
		public System.Nullable<double> plusu_valor_iva
		{
			get
			{
				return this._plusu_valor_iva;
			}
			set
			{
				if ((this._plusu_valor_iva != value))
				{
					this.Onplusu_valor_ivaChanging(value);
					this._plusu_valor_iva = value;
					this.Onplusu_valor_ivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_inicio", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_inicio
		{
			get
			{
				return this._plusu_fecha_inicio;
			}
			set
			{
				if ((this._plusu_fecha_inicio != value))
				{
					this.Onplusu_fecha_inicioChanging(value);
					this._plusu_fecha_inicio = value;
					this.Onplusu_fecha_inicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_Cantidad", DbType="Int")]
		public System.Nullable<int> plusu_Cantidad
		{
			get
			{
				return this._plusu_Cantidad;
			}
			set
			{
				if ((this._plusu_Cantidad != value))
				{
					this.Onplusu_CantidadChanging(value);
					this._plusu_Cantidad = value;
					this.Onplusu_CantidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_dias_congelados", DbType="Int")]
		public System.Nullable<int> plusu_dias_congelados
		{
			get
			{
				return this._plusu_dias_congelados;
			}
			set
			{
				if ((this._plusu_dias_congelados != value))
				{
					this.Onplusu_dias_congeladosChanging(value);
					this._plusu_dias_congelados = value;
					this.Onplusu_dias_congeladosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_motivo_descuento", DbType="Int")]
		public System.Nullable<int> plusu_motivo_descuento
		{
			get
			{
				return this._plusu_motivo_descuento;
			}
			set
			{
				if ((this._plusu_motivo_descuento != value))
				{
					this.Onplusu_motivo_descuentoChanging(value);
					this._plusu_motivo_descuento = value;
					this.Onplusu_motivo_descuentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_modificado", DbType="Int NOT NULL")]
		public int plusu_modificado
		{
			get
			{
				return this._plusu_modificado;
			}
			set
			{
				if ((this._plusu_modificado != value))
				{
					this.Onplusu_modificadoChanging(value);
					this._plusu_modificado = value;
					this.Onplusu_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sede", DbType="Int")]
		public System.Nullable<int> plusu_sede
		{
			get
			{
				return this._plusu_sede;
			}
			set
			{
				if ((this._plusu_sede != value))
				{
					this.Onplusu_sedeChanging(value);
					this._plusu_sede = value;
					this.Onplusu_sedeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact_titular", DbType="Float")]
		public System.Nullable<double> plusu_numero_fact_titular
		{
			get
			{
				return this._plusu_numero_fact_titular;
			}
			set
			{
				if ((this._plusu_numero_fact_titular != value))
				{
					this.Onplusu_numero_fact_titularChanging(value);
					this._plusu_numero_fact_titular = value;
					this.Onplusu_numero_fact_titularChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intcantidadtotaltiquetes", DbType="Int")]
		public System.Nullable<int> plusu_intcantidadtotaltiquetes
		{
			get
			{
				return this._plusu_intcantidadtotaltiquetes;
			}
			set
			{
				if ((this._plusu_intcantidadtotaltiquetes != value))
				{
					this.Onplusu_intcantidadtotaltiquetesChanging(value);
					this._plusu_intcantidadtotaltiquetes = value;
					this.Onplusu_intcantidadtotaltiquetesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitEsConvenio", DbType="Bit")]
		public System.Nullable<bool> plusu_bitEsConvenio
		{
			get
			{
				return this._plusu_bitEsConvenio;
			}
			set
			{
				if ((this._plusu_bitEsConvenio != value))
				{
					this.Onplusu_bitEsConvenioChanging(value);
					this._plusu_bitEsConvenio = value;
					this.Onplusu_bitEsConvenioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitCambioPlan", DbType="Bit")]
		public System.Nullable<bool> plusu_bitCambioPlan
		{
			get
			{
				return this._plusu_bitCambioPlan;
			}
			set
			{
				if ((this._plusu_bitCambioPlan != value))
				{
					this.Onplusu_bitCambioPlanChanging(value);
					this._plusu_bitCambioPlan = value;
					this.Onplusu_bitCambioPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intturno", DbType="SmallInt")]
		public System.Nullable<short> plusu_intturno
		{
			get
			{
				return this._plusu_intturno;
			}
			set
			{
				if ((this._plusu_intturno != value))
				{
					this.Onplusu_intturnoChanging(value);
					this._plusu_intturno = value;
					this.Onplusu_intturnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intfkSucursalPlan", DbType="Int NOT NULL")]
		public int plusu_intfkSucursalPlan
		{
			get
			{
				return this._plusu_intfkSucursalPlan;
			}
			set
			{
				if ((this._plusu_intfkSucursalPlan != value))
				{
					this.Onplusu_intfkSucursalPlanChanging(value);
					this._plusu_intfkSucursalPlan = value;
					this.Onplusu_intfkSucursalPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo", DbType="Int NOT NULL")]
		public int pla_codigo
		{
			get
			{
				return this._pla_codigo;
			}
			set
			{
				if ((this._pla_codigo != value))
				{
					this.Onpla_codigoChanging(value);
					this._pla_codigo = value;
					this.Onpla_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_descripc", DbType="VarChar(50)")]
		public string pla_descripc
		{
			get
			{
				return this._pla_descripc;
			}
			set
			{
				if ((this._pla_descripc != value))
				{
					this.Onpla_descripcChanging(value);
					this._pla_descripc = value;
					this.Onpla_descripcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipo", DbType="VarChar(1)")]
		public string pla_tipo
		{
			get
			{
				return this._pla_tipo;
			}
			set
			{
				if ((this._pla_tipo != value))
				{
					this.Onpla_tipoChanging(value);
					this._pla_tipo = value;
					this.Onpla_tipoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad", DbType="Int")]
		public System.Nullable<int> pla_cantidad
		{
			get
			{
				return this._pla_cantidad;
			}
			set
			{
				if ((this._pla_cantidad != value))
				{
					this.Onpla_cantidadChanging(value);
					this._pla_cantidad = value;
					this.Onpla_cantidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_vigencia", DbType="Int")]
		public System.Nullable<int> pla_vigencia
		{
			get
			{
				return this._pla_vigencia;
			}
			set
			{
				if ((this._pla_vigencia != value))
				{
					this.Onpla_vigenciaChanging(value);
					this._pla_vigencia = value;
					this.Onpla_vigenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor", DbType="Float")]
		public System.Nullable<double> pla_valor
		{
			get
			{
				return this._pla_valor;
			}
			set
			{
				if ((this._pla_valor != value))
				{
					this.Onpla_valorChanging(value);
					this._pla_valor = value;
					this.Onpla_valorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desde_hora", DbType="Int")]
		public System.Nullable<int> pla_desde_hora
		{
			get
			{
				return this._pla_desde_hora;
			}
			set
			{
				if ((this._pla_desde_hora != value))
				{
					this.Onpla_desde_horaChanging(value);
					this._pla_desde_hora = value;
					this.Onpla_desde_horaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_hasta_hora", DbType="Int")]
		public System.Nullable<int> pla_hasta_hora
		{
			get
			{
				return this._pla_hasta_hora;
			}
			set
			{
				if ((this._pla_hasta_hora != value))
				{
					this.Onpla_hasta_horaChanging(value);
					this._pla_hasta_hora = value;
					this.Onpla_hasta_horaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_domingo", DbType="Bit")]
		public System.Nullable<bool> pla_domingo
		{
			get
			{
				return this._pla_domingo;
			}
			set
			{
				if ((this._pla_domingo != value))
				{
					this.Onpla_domingoChanging(value);
					this._pla_domingo = value;
					this.Onpla_domingoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_lunes", DbType="Bit")]
		public System.Nullable<bool> pla_lunes
		{
			get
			{
				return this._pla_lunes;
			}
			set
			{
				if ((this._pla_lunes != value))
				{
					this.Onpla_lunesChanging(value);
					this._pla_lunes = value;
					this.Onpla_lunesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_martes", DbType="Bit")]
		public System.Nullable<bool> pla_martes
		{
			get
			{
				return this._pla_martes;
			}
			set
			{
				if ((this._pla_martes != value))
				{
					this.Onpla_martesChanging(value);
					this._pla_martes = value;
					this.Onpla_martesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_miercoles", DbType="Bit")]
		public System.Nullable<bool> pla_miercoles
		{
			get
			{
				return this._pla_miercoles;
			}
			set
			{
				if ((this._pla_miercoles != value))
				{
					this.Onpla_miercolesChanging(value);
					this._pla_miercoles = value;
					this.Onpla_miercolesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_jueves", DbType="Bit")]
		public System.Nullable<bool> pla_jueves
		{
			get
			{
				return this._pla_jueves;
			}
			set
			{
				if ((this._pla_jueves != value))
				{
					this.Onpla_juevesChanging(value);
					this._pla_jueves = value;
					this.Onpla_juevesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_viernes", DbType="Bit")]
		public System.Nullable<bool> pla_viernes
		{
			get
			{
				return this._pla_viernes;
			}
			set
			{
				if ((this._pla_viernes != value))
				{
					this.Onpla_viernesChanging(value);
					this._pla_viernes = value;
					this.Onpla_viernesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sabado", DbType="Bit")]
		public System.Nullable<bool> pla_sabado
		{
			get
			{
				return this._pla_sabado;
			}
			set
			{
				if ((this._pla_sabado != value))
				{
					this.Onpla_sabadoChanging(value);
					this._pla_sabado = value;
					this.Onpla_sabadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_festivo", DbType="Bit")]
		public System.Nullable<bool> pla_festivo
		{
			get
			{
				return this._pla_festivo;
			}
			set
			{
				if ((this._pla_festivo != value))
				{
					this.Onpla_festivoChanging(value);
					this._pla_festivo = value;
					this.Onpla_festivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sucursal", DbType="Int")]
		public System.Nullable<int> pla_sucursal
		{
			get
			{
				return this._pla_sucursal;
			}
			set
			{
				if ((this._pla_sucursal != value))
				{
					this.Onpla_sucursalChanging(value);
					this._pla_sucursal = value;
					this.Onpla_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_adicionales", DbType="Bit NOT NULL")]
		public bool pla_adicionales
		{
			get
			{
				return this._pla_adicionales;
			}
			set
			{
				if ((this._pla_adicionales != value))
				{
					this.Onpla_adicionalesChanging(value);
					this._pla_adicionales = value;
					this.Onpla_adicionalesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_solo_cobro", DbType="Bit NOT NULL")]
		public bool pla_solo_cobro
		{
			get
			{
				return this._pla_solo_cobro;
			}
			set
			{
				if ((this._pla_solo_cobro != value))
				{
					this.Onpla_solo_cobroChanging(value);
					this._pla_solo_cobro = value;
					this.Onpla_solo_cobroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_reconocer_fecha", DbType="Bit NOT NULL")]
		public bool pla_reconocer_fecha
		{
			get
			{
				return this._pla_reconocer_fecha;
			}
			set
			{
				if ((this._pla_reconocer_fecha != value))
				{
					this.Onpla_reconocer_fechaChanging(value);
					this._pla_reconocer_fecha = value;
					this.Onpla_reconocer_fechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_fecha_vcto", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> pla_fecha_vcto
		{
			get
			{
				return this._pla_fecha_vcto;
			}
			set
			{
				if ((this._pla_fecha_vcto != value))
				{
					this.Onpla_fecha_vctoChanging(value);
					this._pla_fecha_vcto = value;
					this.Onpla_fecha_vctoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desactivado", DbType="Bit NOT NULL")]
		public bool pla_desactivado
		{
			get
			{
				return this._pla_desactivado;
			}
			set
			{
				if ((this._pla_desactivado != value))
				{
					this.Onpla_desactivadoChanging(value);
					this._pla_desactivado = value;
					this.Onpla_desactivadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_desde", DbType="Int")]
		public System.Nullable<int> pla_min_desde
		{
			get
			{
				return this._pla_min_desde;
			}
			set
			{
				if ((this._pla_min_desde != value))
				{
					this.Onpla_min_desdeChanging(value);
					this._pla_min_desde = value;
					this.Onpla_min_desdeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_hasta", DbType="Int")]
		public System.Nullable<int> pla_min_hasta
		{
			get
			{
				return this._pla_min_hasta;
			}
			set
			{
				if ((this._pla_min_hasta != value))
				{
					this.Onpla_min_hastaChanging(value);
					this._pla_min_hasta = value;
					this.Onpla_min_hastaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad_personas", DbType="Int")]
		public System.Nullable<int> pla_cantidad_personas
		{
			get
			{
				return this._pla_cantidad_personas;
			}
			set
			{
				if ((this._pla_cantidad_personas != value))
				{
					this.Onpla_cantidad_personasChanging(value);
					this._pla_cantidad_personas = value;
					this.Onpla_cantidad_personasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_por_iva", DbType="Int")]
		public System.Nullable<int> pla_por_iva
		{
			get
			{
				return this._pla_por_iva;
			}
			set
			{
				if ((this._pla_por_iva != value))
				{
					this.Onpla_por_ivaChanging(value);
					this._pla_por_iva = value;
					this.Onpla_por_ivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_can_tiq_spi", DbType="Int")]
		public System.Nullable<int> pla_can_tiq_spi
		{
			get
			{
				return this._pla_can_tiq_spi;
			}
			set
			{
				if ((this._pla_can_tiq_spi != value))
				{
					this.Onpla_can_tiq_spiChanging(value);
					this._pla_can_tiq_spi = value;
					this.Onpla_can_tiq_spiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_dias_max_congelar", DbType="Int")]
		public System.Nullable<int> pla_dias_max_congelar
		{
			get
			{
				return this._pla_dias_max_congelar;
			}
			set
			{
				if ((this._pla_dias_max_congelar != value))
				{
					this.Onpla_dias_max_congelarChanging(value);
					this._pla_dias_max_congelar = value;
					this.Onpla_dias_max_congelarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor_conge", DbType="Float")]
		public System.Nullable<double> pla_valor_conge
		{
			get
			{
				return this._pla_valor_conge;
			}
			set
			{
				if ((this._pla_valor_conge != value))
				{
					this.Onpla_valor_congeChanging(value);
					this._pla_valor_conge = value;
					this.Onpla_valor_congeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cod_cuenta", DbType="VarChar(50)")]
		public string pla_cod_cuenta
		{
			get
			{
				return this._pla_cod_cuenta;
			}
			set
			{
				if ((this._pla_cod_cuenta != value))
				{
					this.Onpla_cod_cuentaChanging(value);
					this._pla_cod_cuenta = value;
					this.Onpla_cod_cuentaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cortesia", DbType="Bit")]
		public System.Nullable<bool> pla_cortesia
		{
			get
			{
				return this._pla_cortesia;
			}
			set
			{
				if ((this._pla_cortesia != value))
				{
					this.Onpla_cortesiaChanging(value);
					this._pla_cortesia = value;
					this.Onpla_cortesiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_modificado", DbType="Bit")]
		public System.Nullable<bool> pla_modificado
		{
			get
			{
				return this._pla_modificado;
			}
			set
			{
				if ((this._pla_modificado != value))
				{
					this.Onpla_modificadoChanging(value);
					this._pla_modificado = value;
					this.Onpla_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_afiliacion", DbType="Bit")]
		public System.Nullable<bool> pla_afiliacion
		{
			get
			{
				return this._pla_afiliacion;
			}
			set
			{
				if ((this._pla_afiliacion != value))
				{
					this.Onpla_afiliacionChanging(value);
					this._pla_afiliacion = value;
					this.Onpla_afiliacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_mensual", DbType="Bit")]
		public System.Nullable<bool> pla_mensual
		{
			get
			{
				return this._pla_mensual;
			}
			set
			{
				if ((this._pla_mensual != value))
				{
					this.Onpla_mensualChanging(value);
					this._pla_mensual = value;
					this.Onpla_mensualChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitActivaValidarEdad", DbType="Bit")]
		public System.Nullable<bool> pla_bitActivaValidarEdad
		{
			get
			{
				return this._pla_bitActivaValidarEdad;
			}
			set
			{
				if ((this._pla_bitActivaValidarEdad != value))
				{
					this.Onpla_bitActivaValidarEdadChanging(value);
					this._pla_bitActivaValidarEdad = value;
					this.Onpla_bitActivaValidarEdadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intEdadInicial", DbType="Int")]
		public System.Nullable<int> pla_intEdadInicial
		{
			get
			{
				return this._pla_intEdadInicial;
			}
			set
			{
				if ((this._pla_intEdadInicial != value))
				{
					this.Onpla_intEdadInicialChanging(value);
					this._pla_intEdadInicial = value;
					this.Onpla_intEdadInicialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intEdadFinal", DbType="Int")]
		public System.Nullable<int> pla_intEdadFinal
		{
			get
			{
				return this._pla_intEdadFinal;
			}
			set
			{
				if ((this._pla_intEdadFinal != value))
				{
					this.Onpla_intEdadFinalChanging(value);
					this._pla_intEdadFinal = value;
					this.Onpla_intEdadFinalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intfkClasificacion", DbType="Int")]
		public System.Nullable<int> pla_intfkClasificacion
		{
			get
			{
				return this._pla_intfkClasificacion;
			}
			set
			{
				if ((this._pla_intfkClasificacion != value))
				{
					this.Onpla_intfkClasificacionChanging(value);
					this._pla_intfkClasificacion = value;
					this.Onpla_intfkClasificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitVenderEnOtrasSucursales", DbType="Bit")]
		public System.Nullable<bool> pla_bitVenderEnOtrasSucursales
		{
			get
			{
				return this._pla_bitVenderEnOtrasSucursales;
			}
			set
			{
				if ((this._pla_bitVenderEnOtrasSucursales != value))
				{
					this.Onpla_bitVenderEnOtrasSucursalesChanging(value);
					this._pla_bitVenderEnOtrasSucursales = value;
					this.Onpla_bitVenderEnOtrasSucursalesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TipoVenta", DbType="VarChar(7) NOT NULL", CanBeNull=false)]
		public string TipoVenta
		{
			get
			{
				return this._TipoVenta;
			}
			set
			{
				if ((this._TipoVenta != value))
				{
					this.OnTipoVentaChanging(value);
					this._TipoVenta = value;
					this.OnTipoVentaChanged();
				}
			}
		}
	}
}
#pragma warning restore 1591
