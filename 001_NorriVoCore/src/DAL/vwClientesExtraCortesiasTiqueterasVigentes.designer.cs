using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.vwClientesExtraCortesiasTiqueterasVigentes")]
    public class vwClientesExtraCortesiasTiqueterasVigentes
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

        private double _plusu_numero_fact;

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

        private System.Nullable<char> _plusu_forma_pago;

        private System.Nullable<double> _plusu_identifi_beca;

        private int _plusu_sucursal;

        private System.Nullable<double> _plusu_nueva_factura;

        private System.Nullable<double> _plusu_valor_iva;

        private System.Nullable<System.DateTime> _plusu_fecha_inicio;

        private System.Nullable<int> _plusu_cantidad;

        private System.Nullable<int> _plusu_dias_congelados;

        private System.Nullable<int> _plusu_motivo_descuento;

        private System.Nullable<int> _plusu_modificado;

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

        public vwClientesExtraCortesiasTiqueterasVigentes()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_identifi", DbType = "Float NOT NULL")]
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
                    this._cli_identifi = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_tipo_identifi", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_nombres", DbType = "VarChar(50)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_primer_apellido", DbType = "VarChar(50)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_segundo_apellido", DbType = "VarChar(50)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_fecha_nacimien", DbType = "DateTime")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_fecha_ingreso", DbType = "DateTime")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_direccio", DbType = "VarChar(500)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_mail", DbType = "VarChar(500)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_telefono", DbType = "Float")]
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
                    this._cli_telefono = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_celular", DbType = "Float")]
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
                    this._cli_celular = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_fax", DbType = "Float")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_telefono_oficina", DbType = "Float")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_nombre_Allamar", DbType = "VarChar(500)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_telefono_emergencia", DbType = "VarChar(50)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_rh", DbType = "VarChar(50)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_estado", DbType = "Bit")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_sexo", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_sucursal", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_foto", DbType = "Image", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_codigo_grupo", DbType = "Float")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_sin_huella", DbType = "Bit NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_dias_gracia", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_cod_como_supo", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_recordar", DbType = "Bit NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_profesion", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_numero_hijos", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_observacion", DbType = "VarChar(5000)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_barrio", DbType = "Int")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_modificado", DbType = "Int NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_ultimo_vencimiento", DbType = "DateTime")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_universidad", DbType = "VarChar(100)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_eps", DbType = "VarChar(100)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_strCampo1", DbType = "VarChar(100)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_strCampo2", DbType = "VarChar(100)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_strCampo3", DbType = "VarChar(100)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cli_dblDocumentoViejo", DbType = "Float")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_numero_fact", DbType = "Float NOT NULL")]
        public double plusu_numero_fact
        {
            get
            {
                return this._plusu_numero_fact;
            }
            set
            {
                if ((this._plusu_numero_fact != value))
                {
                    this._plusu_numero_fact = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_fecha_compra", DbType = "DateTime")]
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
                    this._plusu_fecha_compra = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_identifi_cliente", DbType = "Float")]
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
                    this._plusu_identifi_cliente = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_codigo_plan", DbType = "Int")]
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
                    this._plusu_codigo_plan = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_tiq_disponible", DbType = "Int")]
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
                    this._plusu_tiq_disponible = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_fecha_vcto", DbType = "SmallDateTime")]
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
                    this._plusu_fecha_vcto = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_descuento", DbType = "Int")]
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
                    this._plusu_descuento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_identifi_desc", DbType = "Float")]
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
                    this._plusu_identifi_desc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_usuario", DbType = "Float")]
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
                    this._plusu_usuario = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_est_impreso", DbType = "Bit")]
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
                    this._plusu_est_impreso = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_est_copia", DbType = "Bit")]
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
                    this._plusu_est_copia = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_est_anulada", DbType = "Bit")]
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
                    this._plusu_est_anulada = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_descripc_anulada", DbType = "VarChar(400)")]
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
                    this._plusu_descripc_anulada = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_fecha_anulada", DbType = "DateTime")]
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
                    this._plusu_fecha_anulada = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_usuario_anula", DbType = "Float")]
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
                    this._plusu_usuario_anula = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_avisado", DbType = "Bit")]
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
                    this._plusu_avisado = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_valor", DbType = "Float")]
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
                    this._plusu_valor = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_forma_pago", DbType = "NChar(1)")]
        public System.Nullable<char> plusu_forma_pago
        {
            get
            {
                return this._plusu_forma_pago;
            }
            set
            {
                if ((this._plusu_forma_pago != value))
                {
                    this._plusu_forma_pago = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_identifi_beca", DbType = "Float")]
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
                    this._plusu_identifi_beca = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_sucursal", DbType = "Int NOT NULL")]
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
                    this._plusu_sucursal = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_nueva_factura", DbType = "Float")]
        public System.Nullable<double> plusu_nueva_factura
        {
            get
            {
                return this._plusu_nueva_factura;
            }
            set
            {
                if ((this._plusu_nueva_factura != value))
                {
                    this._plusu_nueva_factura = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_valor_iva", DbType = "Float")]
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
                    this._plusu_valor_iva = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_fecha_inicio", DbType = "SmallDateTime")]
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
                    this._plusu_fecha_inicio = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_cantidad", DbType = "Int")]
        public System.Nullable<int> plusu_cantidad
        {
            get
            {
                return this._plusu_cantidad;
            }
            set
            {
                if ((this._plusu_cantidad != value))
                {
                    this._plusu_cantidad = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_dias_congelados", DbType = "Int")]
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
                    this._plusu_dias_congelados = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_motivo_descuento", DbType = "Int")]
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
                    this._plusu_motivo_descuento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_modificado", DbType = "Int")]
        public System.Nullable<int> plusu_modificado
        {
            get
            {
                return this._plusu_modificado;
            }
            set
            {
                if ((this._plusu_modificado != value))
                {
                    this._plusu_modificado = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_sede", DbType = "Int")]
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
                    this._plusu_sede = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_numero_fact_titular", DbType = "Float")]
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
                    this._plusu_numero_fact_titular = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_intcantidadtotaltiquetes", DbType = "Int")]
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
                    this._plusu_intcantidadtotaltiquetes = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_bitEsConvenio", DbType = "Bit")]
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
                    this._plusu_bitEsConvenio = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_bitCambioPlan", DbType = "Bit")]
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
                    this._plusu_bitCambioPlan = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_intturno", DbType = "SmallInt")]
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
                    this._plusu_intturno = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_plusu_intfkSucursalPlan", DbType = "Int NOT NULL")]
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
                    this._plusu_intfkSucursalPlan = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_codigo", DbType = "Int NOT NULL")]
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
                    this._pla_codigo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_descripc", DbType = "VarChar(50)")]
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
                    this._pla_descripc = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_tipo", DbType = "VarChar(1)")]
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
                    this._pla_tipo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_cantidad", DbType = "Int")]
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
                    this._pla_cantidad = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_vigencia", DbType = "Int")]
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
                    this._pla_vigencia = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_valor", DbType = "Float")]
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
                    this._pla_valor = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_desde_hora", DbType = "Int")]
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
                    this._pla_desde_hora = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_hasta_hora", DbType = "Int")]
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
                    this._pla_hasta_hora = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_domingo", DbType = "Bit")]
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
                    this._pla_domingo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_lunes", DbType = "Bit")]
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
                    this._pla_lunes = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_martes", DbType = "Bit")]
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
                    this._pla_martes = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_miercoles", DbType = "Bit")]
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
                    this._pla_miercoles = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_jueves", DbType = "Bit")]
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
                    this._pla_jueves = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_viernes", DbType = "Bit")]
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
                    this._pla_viernes = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_sabado", DbType = "Bit")]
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
                    this._pla_sabado = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_festivo", DbType = "Bit")]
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
                    this._pla_festivo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_sucursal", DbType = "Int")]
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
                    this._pla_sucursal = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_adicionales", DbType = "Bit NOT NULL")]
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
                    this._pla_adicionales = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_solo_cobro", DbType = "Bit NOT NULL")]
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
                    this._pla_solo_cobro = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_reconocer_fecha", DbType = "Bit NOT NULL")]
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
                    this._pla_reconocer_fecha = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_fecha_vcto", DbType = "SmallDateTime")]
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
                    this._pla_fecha_vcto = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_desactivado", DbType = "Bit NOT NULL")]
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
                    this._pla_desactivado = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_min_desde", DbType = "Int")]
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
                    this._pla_min_desde = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_min_hasta", DbType = "Int")]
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
                    this._pla_min_hasta = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_cantidad_personas", DbType = "Int")]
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
                    this._pla_cantidad_personas = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_por_iva", DbType = "Int")]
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
                    this._pla_por_iva = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_can_tiq_spi", DbType = "Int")]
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
                    this._pla_can_tiq_spi = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_dias_max_congelar", DbType = "Int")]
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
                    this._pla_dias_max_congelar = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_valor_conge", DbType = "Float")]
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
                    this._pla_valor_conge = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_cod_cuenta", DbType = "VarChar(50)")]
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
                    this._pla_cod_cuenta = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_cortesia", DbType = "Bit")]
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
                    this._pla_cortesia = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_modificado", DbType = "Bit")]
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
                    this._pla_modificado = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_afiliacion", DbType = "Bit")]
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
                    this._pla_afiliacion = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_mensual", DbType = "Bit")]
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
                    this._pla_mensual = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_bitActivaValidarEdad", DbType = "Bit")]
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
                    this._pla_bitActivaValidarEdad = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_intEdadInicial", DbType = "Int")]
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
                    this._pla_intEdadInicial = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_intEdadFinal", DbType = "Int")]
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
                    this._pla_intEdadFinal = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_intfkClasificacion", DbType = "Int")]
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
                    this._pla_intfkClasificacion = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_pla_bitVenderEnOtrasSucursales", DbType = "Bit")]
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
                    this._pla_bitVenderEnOtrasSucursales = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TipoVenta", DbType = "VarChar(8) NOT NULL", CanBeNull = false)]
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
                    this._TipoVenta = value;
                }
            }
        }
    }
}
