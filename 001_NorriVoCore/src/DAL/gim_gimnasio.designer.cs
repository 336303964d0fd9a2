#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_gimnasio")]
	public class gim_gimnasio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _gim_nit;
		
		private string _gim_nombre_gimnasio;
		
		private string _gim_direccion;
		
		private System.Nullable<int> _gim_cupo;
		
		private string _gim_telefono;
		
		private string _gim_telefono2;
		
		private string _gim_fax;
		
		private string _gim_celular;
		
		private string _gim_mail;
		
		private string _gim_web;
		
		private string _gim_represen;
		
		private System.Data.Linq.Binary _gim_logo;
		
		private System.Nullable<int> _gim_departamento;
		
		private System.Nullable<int> _gim_ciudad;
		
		private System.Nullable<int> _gim_sucursal;
		
		private string _gim_dias_f;
		
		private string _gim_con_mes;
		
		private string _gim_fec_pro;
		
		private System.Nullable<int> _gim_con_act;
		
		private System.Nullable<int> _gim_cupos_spinning;
		
		private string _gim_smtp;
		
		private string _gim_mensaje_mail;
		
		private string _gim_firma_mail;
		
		private System.Nullable<int> _gim_dias_cortesia;
		
		private System.Nullable<int> _gim_tiq_cortesia;
		
		private string _gim_razon_social;
		
		private System.Nullable<bool> _gim_modificado;
		
		private System.Nullable<int> _gim_sede;
		
		private string _gim_rutaXML;
		
		private string _gim_servidorFTP;
		
		private string _gim_UsuarioFTP;
		
		private string _gim_claveFTP;
		
		private System.Nullable<int> _gim_indVersXmlActual;
		
		private System.Nullable<System.DateTime> _gim_UltfechaGenXlm;
		
		private System.Nullable<int> _gim_indVersActulizada;
		
		private string _gim_strnulius;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private bool _megas;
		
		private string _url_imagen;
		
		private System.Nullable<int> _IdRolEmpleado;
		
		private System.Nullable<int> _IdRolCliente;
		
		private System.Nullable<int> _IdMelleTia;
		
		private string _estado;
		
		private string _codigo;
		
		private System.Nullable<bool> _bitReservasinTiq;
		
		private System.Nullable<bool> _bitLMoCom;
		
		private int _cdgimnasio;
		
		private string _gim_ban_codsuper;
		
		private string _gim_codredeban;
		
		private string _gim_acmolius;
		
		private string _gim_colorbarrasup;
		
		private string _gim_colortextobarrasup;
		
		private string _gim_colorbarrainf;
		
		private string _gim_colortextobarrainf;
		
		private string _gim_colorboton;
		
		private string _gim_colortextoboton;
		
		private string _gim_tipoletra;
		
		private string _gim_colorletra;
		
		private string _gim_colormenu;
		
		private string _gim_colortextomenu;
		
		private string _gim_imagen_fondo;
		
		private string _gim_posicion_imagen_fondo;
		
		private System.Nullable<bool> _gim_newmodulomedico;
		
		private string _gim_urlRegistro;
		
		private System.Nullable<bool> _gim_objetivosRegistro;
		
		private System.Nullable<bool> _gim_bitgeneracion_cortesia;
		
		private System.Nullable<int> _gim_codigo_plan_generacion_cortesias;
		
		private System.Nullable<int> _gim_numero_cortesias_cliente;
		
		private System.Nullable<bool> _gim_bitcortesia_con_facturas_anteriores;
		
		private System.Nullable<int> _gim_inicio_cortesias_web;
		
		private System.Nullable<bool> _gim_bitcancelarecurrenciainmediata;
		
		private System.Nullable<int> _gim_diascancelarecurrencia;
		
		private System.Nullable<bool> _gim_idclientealfanumerico;
		
		private System.Nullable<bool> _gim_ExigirAcudienteMenorDeEdad;
		
		private System.Nullable<int> _gim_intMayoriaDeEdad;
		
		private System.Nullable<bool> _gim_FacturaAlAcudiente;
		
		private System.Nullable<bool> _gim_ConservaIgualFechaInicio;
		
		private System.Nullable<bool> _gim_MostrarBtnCancelarDebitoAtomatico;
		
		private string _gim_PEL_PaginaRespuestaPago;
		
		private System.Nullable<bool> _gim_bitPermitirReservaConVencidaSinAsistir;
		
		private string _gim_PaginaRedirectInicio;
		
		private System.Nullable<int> _paymentGatewayID;
		
		private System.Nullable<bool> _bitRequiredSurvey;
		
		private string _gim_coloriconomenu;
		
		private System.Nullable<bool> _gim_bitPermitirComprasEnLineaClientesExistentes;
		
		private System.Nullable<bool> _bitModuleTrainingHealth;
		
		private System.Nullable<bool> _bitActEjercicios;
		
		private System.Nullable<bool> _BitNumerodeCortesiasXCliente;
		
		private System.Nullable<int> _NumerodeCortesiasXCliente;
		
		private System.Nullable<bool> _BitEvaluarPeriododeCortesias;
		
		private System.Nullable<int> _NumerodePeriodosEvaluarenCortesias;
		
		private System.Nullable<bool> _bitVersionLite;

		private EntitySet<AccountTypes> _AccountTypes;

		public gim_gimnasio()
		{
			this._AccountTypes = new EntitySet<AccountTypes>(new Action<AccountTypes>(this.attach_AccountTypes), new Action<AccountTypes>(this.detach_AccountTypes));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_nit", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string gim_nit
		{
			get
			{
				return this._gim_nit;
			}
			set
			{
				if ((this._gim_nit != value))
				{
					this.SendPropertyChanging();
					this._gim_nit = value;
					this.SendPropertyChanged("gim_nit");
				}
			}
		}
		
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
					this.SendPropertyChanging();
					this._gim_nombre_gimnasio = value;
					this.SendPropertyChanged("gim_nombre_gimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_direccion", DbType="VarChar(100)")]
		public string gim_direccion
		{
			get
			{
				return this._gim_direccion;
			}
			set
			{
				if ((this._gim_direccion != value))
				{
					this.SendPropertyChanging();
					this._gim_direccion = value;
					this.SendPropertyChanged("gim_direccion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_cupo", DbType="Int")]
		public System.Nullable<int> gim_cupo
		{
			get
			{
				return this._gim_cupo;
			}
			set
			{
				if ((this._gim_cupo != value))
				{
					this.SendPropertyChanging();
					this._gim_cupo = value;
					this.SendPropertyChanged("gim_cupo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_telefono", DbType="VarChar(50)")]
		public string gim_telefono
		{
			get
			{
				return this._gim_telefono;
			}
			set
			{
				if ((this._gim_telefono != value))
				{
					this.SendPropertyChanging();
					this._gim_telefono = value;
					this.SendPropertyChanged("gim_telefono");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_telefono2", DbType="VarChar(50)")]
		public string gim_telefono2
		{
			get
			{
				return this._gim_telefono2;
			}
			set
			{
				if ((this._gim_telefono2 != value))
				{
					this.SendPropertyChanging();
					this._gim_telefono2 = value;
					this.SendPropertyChanged("gim_telefono2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_fax", DbType="VarChar(50)")]
		public string gim_fax
		{
			get
			{
				return this._gim_fax;
			}
			set
			{
				if ((this._gim_fax != value))
				{
					this.SendPropertyChanging();
					this._gim_fax = value;
					this.SendPropertyChanged("gim_fax");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_celular", DbType="VarChar(50)")]
		public string gim_celular
		{
			get
			{
				return this._gim_celular;
			}
			set
			{
				if ((this._gim_celular != value))
				{
					this.SendPropertyChanging();
					this._gim_celular = value;
					this.SendPropertyChanged("gim_celular");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_mail", DbType="VarChar(100)")]
		public string gim_mail
		{
			get
			{
				return this._gim_mail;
			}
			set
			{
				if ((this._gim_mail != value))
				{
					this.SendPropertyChanging();
					this._gim_mail = value;
					this.SendPropertyChanged("gim_mail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_web", DbType="VarChar(100)")]
		public string gim_web
		{
			get
			{
				return this._gim_web;
			}
			set
			{
				if ((this._gim_web != value))
				{
					this.SendPropertyChanging();
					this._gim_web = value;
					this.SendPropertyChanged("gim_web");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_represen", DbType="VarChar(100)")]
		public string gim_represen
		{
			get
			{
				return this._gim_represen;
			}
			set
			{
				if ((this._gim_represen != value))
				{
					this.SendPropertyChanging();
					this._gim_represen = value;
					this.SendPropertyChanged("gim_represen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_logo", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary gim_logo
		{
			get
			{
				return this._gim_logo;
			}
			set
			{
				if ((this._gim_logo != value))
				{
					this.SendPropertyChanging();
					this._gim_logo = value;
					this.SendPropertyChanged("gim_logo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_departamento", DbType="Int")]
		public System.Nullable<int> gim_departamento
		{
			get
			{
				return this._gim_departamento;
			}
			set
			{
				if ((this._gim_departamento != value))
				{
					this.SendPropertyChanging();
					this._gim_departamento = value;
					this.SendPropertyChanged("gim_departamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_ciudad", DbType="Int")]
		public System.Nullable<int> gim_ciudad
		{
			get
			{
				return this._gim_ciudad;
			}
			set
			{
				if ((this._gim_ciudad != value))
				{
					this.SendPropertyChanging();
					this._gim_ciudad = value;
					this.SendPropertyChanged("gim_ciudad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_sucursal", DbType="Int")]
		public System.Nullable<int> gim_sucursal
		{
			get
			{
				return this._gim_sucursal;
			}
			set
			{
				if ((this._gim_sucursal != value))
				{
					this.SendPropertyChanging();
					this._gim_sucursal = value;
					this.SendPropertyChanged("gim_sucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_dias_f", DbType="VarChar(100)")]
		public string gim_dias_f
		{
			get
			{
				return this._gim_dias_f;
			}
			set
			{
				if ((this._gim_dias_f != value))
				{
					this.SendPropertyChanging();
					this._gim_dias_f = value;
					this.SendPropertyChanged("gim_dias_f");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_con_mes", DbType="VarChar(100)")]
		public string gim_con_mes
		{
			get
			{
				return this._gim_con_mes;
			}
			set
			{
				if ((this._gim_con_mes != value))
				{
					this.SendPropertyChanging();
					this._gim_con_mes = value;
					this.SendPropertyChanged("gim_con_mes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_fec_pro", DbType="VarChar(100)")]
		public string gim_fec_pro
		{
			get
			{
				return this._gim_fec_pro;
			}
			set
			{
				if ((this._gim_fec_pro != value))
				{
					this.SendPropertyChanging();
					this._gim_fec_pro = value;
					this.SendPropertyChanged("gim_fec_pro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_con_act", DbType="Int")]
		public System.Nullable<int> gim_con_act
		{
			get
			{
				return this._gim_con_act;
			}
			set
			{
				if ((this._gim_con_act != value))
				{
					this.SendPropertyChanging();
					this._gim_con_act = value;
					this.SendPropertyChanged("gim_con_act");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_cupos_spinning", DbType="Int")]
		public System.Nullable<int> gim_cupos_spinning
		{
			get
			{
				return this._gim_cupos_spinning;
			}
			set
			{
				if ((this._gim_cupos_spinning != value))
				{
					this.SendPropertyChanging();
					this._gim_cupos_spinning = value;
					this.SendPropertyChanged("gim_cupos_spinning");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_smtp", DbType="NVarChar(30)")]
		public string gim_smtp
		{
			get
			{
				return this._gim_smtp;
			}
			set
			{
				if ((this._gim_smtp != value))
				{
					this.SendPropertyChanging();
					this._gim_smtp = value;
					this.SendPropertyChanged("gim_smtp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_mensaje_mail", DbType="VarChar(100)")]
		public string gim_mensaje_mail
		{
			get
			{
				return this._gim_mensaje_mail;
			}
			set
			{
				if ((this._gim_mensaje_mail != value))
				{
					this.SendPropertyChanging();
					this._gim_mensaje_mail = value;
					this.SendPropertyChanged("gim_mensaje_mail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_firma_mail", DbType="VarChar(100)")]
		public string gim_firma_mail
		{
			get
			{
				return this._gim_firma_mail;
			}
			set
			{
				if ((this._gim_firma_mail != value))
				{
					this.SendPropertyChanging();
					this._gim_firma_mail = value;
					this.SendPropertyChanged("gim_firma_mail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_dias_cortesia", DbType="Int")]
		public System.Nullable<int> gim_dias_cortesia
		{
			get
			{
				return this._gim_dias_cortesia;
			}
			set
			{
				if ((this._gim_dias_cortesia != value))
				{
					this.SendPropertyChanging();
					this._gim_dias_cortesia = value;
					this.SendPropertyChanged("gim_dias_cortesia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_tiq_cortesia", DbType="Int")]
		public System.Nullable<int> gim_tiq_cortesia
		{
			get
			{
				return this._gim_tiq_cortesia;
			}
			set
			{
				if ((this._gim_tiq_cortesia != value))
				{
					this.SendPropertyChanging();
					this._gim_tiq_cortesia = value;
					this.SendPropertyChanged("gim_tiq_cortesia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_razon_social", DbType="VarChar(100)")]
		public string gim_razon_social
		{
			get
			{
				return this._gim_razon_social;
			}
			set
			{
				if ((this._gim_razon_social != value))
				{
					this.SendPropertyChanging();
					this._gim_razon_social = value;
					this.SendPropertyChanged("gim_razon_social");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_modificado", DbType="Bit")]
		public System.Nullable<bool> gim_modificado
		{
			get
			{
				return this._gim_modificado;
			}
			set
			{
				if ((this._gim_modificado != value))
				{
					this.SendPropertyChanging();
					this._gim_modificado = value;
					this.SendPropertyChanged("gim_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_sede", DbType="Int")]
		public System.Nullable<int> gim_sede
		{
			get
			{
				return this._gim_sede;
			}
			set
			{
				if ((this._gim_sede != value))
				{
					this.SendPropertyChanging();
					this._gim_sede = value;
					this.SendPropertyChanged("gim_sede");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_rutaXML", DbType="VarChar(100)")]
		public string gim_rutaXML
		{
			get
			{
				return this._gim_rutaXML;
			}
			set
			{
				if ((this._gim_rutaXML != value))
				{
					this.SendPropertyChanging();
					this._gim_rutaXML = value;
					this.SendPropertyChanged("gim_rutaXML");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_servidorFTP", DbType="VarChar(100)")]
		public string gim_servidorFTP
		{
			get
			{
				return this._gim_servidorFTP;
			}
			set
			{
				if ((this._gim_servidorFTP != value))
				{
					this.SendPropertyChanging();
					this._gim_servidorFTP = value;
					this.SendPropertyChanged("gim_servidorFTP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_UsuarioFTP", DbType="VarChar(100)")]
		public string gim_UsuarioFTP
		{
			get
			{
				return this._gim_UsuarioFTP;
			}
			set
			{
				if ((this._gim_UsuarioFTP != value))
				{
					this.SendPropertyChanging();
					this._gim_UsuarioFTP = value;
					this.SendPropertyChanged("gim_UsuarioFTP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_claveFTP", DbType="VarChar(1000)")]
		public string gim_claveFTP
		{
			get
			{
				return this._gim_claveFTP;
			}
			set
			{
				if ((this._gim_claveFTP != value))
				{
					this.SendPropertyChanging();
					this._gim_claveFTP = value;
					this.SendPropertyChanged("gim_claveFTP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_indVersXmlActual", DbType="Int")]
		public System.Nullable<int> gim_indVersXmlActual
		{
			get
			{
				return this._gim_indVersXmlActual;
			}
			set
			{
				if ((this._gim_indVersXmlActual != value))
				{
					this.SendPropertyChanging();
					this._gim_indVersXmlActual = value;
					this.SendPropertyChanged("gim_indVersXmlActual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_UltfechaGenXlm", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> gim_UltfechaGenXlm
		{
			get
			{
				return this._gim_UltfechaGenXlm;
			}
			set
			{
				if ((this._gim_UltfechaGenXlm != value))
				{
					this.SendPropertyChanging();
					this._gim_UltfechaGenXlm = value;
					this.SendPropertyChanged("gim_UltfechaGenXlm");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_indVersActulizada", DbType="Int")]
		public System.Nullable<int> gim_indVersActulizada
		{
			get
			{
				return this._gim_indVersActulizada;
			}
			set
			{
				if ((this._gim_indVersActulizada != value))
				{
					this.SendPropertyChanging();
					this._gim_indVersActulizada = value;
					this.SendPropertyChanged("gim_indVersActulizada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_strnulius", DbType="VarChar(1000)")]
		public string gim_strnulius
		{
			get
			{
				return this._gim_strnulius;
			}
			set
			{
				if ((this._gim_strnulius != value))
				{
					this.SendPropertyChanging();
					this._gim_strnulius = value;
					this.SendPropertyChanged("gim_strnulius");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_megas", DbType="Bit NOT NULL")]
		public bool megas
		{
			get
			{
				return this._megas;
			}
			set
			{
				if ((this._megas != value))
				{
					this.SendPropertyChanging();
					this._megas = value;
					this.SendPropertyChanged("megas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_url_imagen", DbType="VarChar(500)")]
		public string url_imagen
		{
			get
			{
				return this._url_imagen;
			}
			set
			{
				if ((this._url_imagen != value))
				{
					this.SendPropertyChanging();
					this._url_imagen = value;
					this.SendPropertyChanged("url_imagen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRolEmpleado", DbType="Int")]
		public System.Nullable<int> IdRolEmpleado
		{
			get
			{
				return this._IdRolEmpleado;
			}
			set
			{
				if ((this._IdRolEmpleado != value))
				{
					this.SendPropertyChanging();
					this._IdRolEmpleado = value;
					this.SendPropertyChanged("IdRolEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRolCliente", DbType="Int")]
		public System.Nullable<int> IdRolCliente
		{
			get
			{
				return this._IdRolCliente;
			}
			set
			{
				if ((this._IdRolCliente != value))
				{
					this.SendPropertyChanging();
					this._IdRolCliente = value;
					this.SendPropertyChanged("IdRolCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMelleTia", DbType="Int")]
		public System.Nullable<int> IdMelleTia
		{
			get
			{
				return this._IdMelleTia;
			}
			set
			{
				if ((this._IdMelleTia != value))
				{
					this.SendPropertyChanging();
					this._IdMelleTia = value;
					this.SendPropertyChanged("IdMelleTia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="VarChar(10)")]
		public string estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo", DbType="NVarChar(25)")]
		public string codigo
		{
			get
			{
				return this._codigo;
			}
			set
			{
				if ((this._codigo != value))
				{
					this.SendPropertyChanging();
					this._codigo = value;
					this.SendPropertyChanged("codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitReservasinTiq", DbType="Bit")]
		public System.Nullable<bool> bitReservasinTiq
		{
			get
			{
				return this._bitReservasinTiq;
			}
			set
			{
				if ((this._bitReservasinTiq != value))
				{
					this.SendPropertyChanging();
					this._bitReservasinTiq = value;
					this.SendPropertyChanged("bitReservasinTiq");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitLMoCom", DbType="Bit")]
		public System.Nullable<bool> bitLMoCom
		{
			get
			{
				return this._bitLMoCom;
			}
			set
			{
				if ((this._bitLMoCom != value))
				{
					this.SendPropertyChanging();
					this._bitLMoCom = value;
					this.SendPropertyChanged("bitLMoCom");
				}
			}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_ban_codsuper", DbType="VarChar(10)")]
		public string gim_ban_codsuper
		{
			get
			{
				return this._gim_ban_codsuper;
			}
			set
			{
				if ((this._gim_ban_codsuper != value))
				{
					this.SendPropertyChanging();
					this._gim_ban_codsuper = value;
					this.SendPropertyChanged("gim_ban_codsuper");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_codredeban", DbType="VarChar(20)")]
		public string gim_codredeban
		{
			get
			{
				return this._gim_codredeban;
			}
			set
			{
				if ((this._gim_codredeban != value))
				{
					this.SendPropertyChanging();
					this._gim_codredeban = value;
					this.SendPropertyChanged("gim_codredeban");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_acmolius", DbType="VarChar(200)")]
		public string gim_acmolius
		{
			get
			{
				return this._gim_acmolius;
			}
			set
			{
				if ((this._gim_acmolius != value))
				{
					this.SendPropertyChanging();
					this._gim_acmolius = value;
					this.SendPropertyChanged("gim_acmolius");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colorbarrasup", DbType="VarChar(10)")]
		public string gim_colorbarrasup
		{
			get
			{
				return this._gim_colorbarrasup;
			}
			set
			{
				if ((this._gim_colorbarrasup != value))
				{
					this.SendPropertyChanging();
					this._gim_colorbarrasup = value;
					this.SendPropertyChanged("gim_colorbarrasup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colortextobarrasup", DbType="NChar(10)")]
		public string gim_colortextobarrasup
		{
			get
			{
				return this._gim_colortextobarrasup;
			}
			set
			{
				if ((this._gim_colortextobarrasup != value))
				{
					this.SendPropertyChanging();
					this._gim_colortextobarrasup = value;
					this.SendPropertyChanged("gim_colortextobarrasup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colorbarrainf", DbType="VarChar(10)")]
		public string gim_colorbarrainf
		{
			get
			{
				return this._gim_colorbarrainf;
			}
			set
			{
				if ((this._gim_colorbarrainf != value))
				{
					this.SendPropertyChanging();
					this._gim_colorbarrainf = value;
					this.SendPropertyChanged("gim_colorbarrainf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colortextobarrainf", DbType="VarChar(10)")]
		public string gim_colortextobarrainf
		{
			get
			{
				return this._gim_colortextobarrainf;
			}
			set
			{
				if ((this._gim_colortextobarrainf != value))
				{
					this.SendPropertyChanging();
					this._gim_colortextobarrainf = value;
					this.SendPropertyChanged("gim_colortextobarrainf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colorboton", DbType="VarChar(10)")]
		public string gim_colorboton
		{
			get
			{
				return this._gim_colorboton;
			}
			set
			{
				if ((this._gim_colorboton != value))
				{
					this.SendPropertyChanging();
					this._gim_colorboton = value;
					this.SendPropertyChanged("gim_colorboton");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colortextoboton", DbType="VarChar(10)")]
		public string gim_colortextoboton
		{
			get
			{
				return this._gim_colortextoboton;
			}
			set
			{
				if ((this._gim_colortextoboton != value))
				{
					this.SendPropertyChanging();
					this._gim_colortextoboton = value;
					this.SendPropertyChanged("gim_colortextoboton");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_tipoletra", DbType="NVarChar(50)")]
		public string gim_tipoletra
		{
			get
			{
				return this._gim_tipoletra;
			}
			set
			{
				if ((this._gim_tipoletra != value))
				{
					this.SendPropertyChanging();
					this._gim_tipoletra = value;
					this.SendPropertyChanged("gim_tipoletra");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colorletra", DbType="VarChar(10)")]
		public string gim_colorletra
		{
			get
			{
				return this._gim_colorletra;
			}
			set
			{
				if ((this._gim_colorletra != value))
				{
					this.SendPropertyChanging();
					this._gim_colorletra = value;
					this.SendPropertyChanged("gim_colorletra");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colormenu", DbType="VarChar(10)")]
		public string gim_colormenu
		{
			get
			{
				return this._gim_colormenu;
			}
			set
			{
				if ((this._gim_colormenu != value))
				{
					this.SendPropertyChanging();
					this._gim_colormenu = value;
					this.SendPropertyChanged("gim_colormenu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_colortextomenu", DbType="VarChar(10)")]
		public string gim_colortextomenu
		{
			get
			{
				return this._gim_colortextomenu;
			}
			set
			{
				if ((this._gim_colortextomenu != value))
				{
					this.SendPropertyChanging();
					this._gim_colortextomenu = value;
					this.SendPropertyChanged("gim_colortextomenu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_imagen_fondo", DbType="VarChar(500)")]
		public string gim_imagen_fondo
		{
			get
			{
				return this._gim_imagen_fondo;
			}
			set
			{
				if ((this._gim_imagen_fondo != value))
				{
					this.SendPropertyChanging();
					this._gim_imagen_fondo = value;
					this.SendPropertyChanged("gim_imagen_fondo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_posicion_imagen_fondo", DbType="VarChar(500)")]
		public string gim_posicion_imagen_fondo
		{
			get
			{
				return this._gim_posicion_imagen_fondo;
			}
			set
			{
				if ((this._gim_posicion_imagen_fondo != value))
				{
					this.SendPropertyChanging();
					this._gim_posicion_imagen_fondo = value;
					this.SendPropertyChanged("gim_posicion_imagen_fondo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_newmodulomedico", DbType="Bit")]
		public System.Nullable<bool> gim_newmodulomedico
		{
			get
			{
				return this._gim_newmodulomedico;
			}
			set
			{
				if ((this._gim_newmodulomedico != value))
				{
					this.SendPropertyChanging();
					this._gim_newmodulomedico = value;
					this.SendPropertyChanged("gim_newmodulomedico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_urlRegistro", DbType="VarChar(500)")]
		public string gim_urlRegistro
		{
			get
			{
				return this._gim_urlRegistro;
			}
			set
			{
				if ((this._gim_urlRegistro != value))
				{
					this.SendPropertyChanging();
					this._gim_urlRegistro = value;
					this.SendPropertyChanged("gim_urlRegistro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_objetivosRegistro", DbType="Bit")]
		public System.Nullable<bool> gim_objetivosRegistro
		{
			get
			{
				return this._gim_objetivosRegistro;
			}
			set
			{
				if ((this._gim_objetivosRegistro != value))
				{
					this.SendPropertyChanging();
					this._gim_objetivosRegistro = value;
					this.SendPropertyChanged("gim_objetivosRegistro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_bitgeneracion_cortesia", DbType="Bit")]
		public System.Nullable<bool> gim_bitgeneracion_cortesia
		{
			get
			{
				return this._gim_bitgeneracion_cortesia;
			}
			set
			{
				if ((this._gim_bitgeneracion_cortesia != value))
				{
					this.SendPropertyChanging();
					this._gim_bitgeneracion_cortesia = value;
					this.SendPropertyChanged("gim_bitgeneracion_cortesia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_codigo_plan_generacion_cortesias", DbType="Int")]
		public System.Nullable<int> gim_codigo_plan_generacion_cortesias
		{
			get
			{
				return this._gim_codigo_plan_generacion_cortesias;
			}
			set
			{
				if ((this._gim_codigo_plan_generacion_cortesias != value))
				{
					this.SendPropertyChanging();
					this._gim_codigo_plan_generacion_cortesias = value;
					this.SendPropertyChanged("gim_codigo_plan_generacion_cortesias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_numero_cortesias_cliente", DbType="Int")]
		public System.Nullable<int> gim_numero_cortesias_cliente
		{
			get
			{
				return this._gim_numero_cortesias_cliente;
			}
			set
			{
				if ((this._gim_numero_cortesias_cliente != value))
				{
					this.SendPropertyChanging();
					this._gim_numero_cortesias_cliente = value;
					this.SendPropertyChanged("gim_numero_cortesias_cliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_bitcortesia_con_facturas_anteriores", DbType="Bit")]
		public System.Nullable<bool> gim_bitcortesia_con_facturas_anteriores
		{
			get
			{
				return this._gim_bitcortesia_con_facturas_anteriores;
			}
			set
			{
				if ((this._gim_bitcortesia_con_facturas_anteriores != value))
				{
					this.SendPropertyChanging();
					this._gim_bitcortesia_con_facturas_anteriores = value;
					this.SendPropertyChanged("gim_bitcortesia_con_facturas_anteriores");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_inicio_cortesias_web", DbType="Int")]
		public System.Nullable<int> gim_inicio_cortesias_web
		{
			get
			{
				return this._gim_inicio_cortesias_web;
			}
			set
			{
				if ((this._gim_inicio_cortesias_web != value))
				{
					this.SendPropertyChanging();
					this._gim_inicio_cortesias_web = value;
					this.SendPropertyChanged("gim_inicio_cortesias_web");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_bitcancelarecurrenciainmediata", DbType="Bit")]
		public System.Nullable<bool> gim_bitcancelarecurrenciainmediata
		{
			get
			{
				return this._gim_bitcancelarecurrenciainmediata;
			}
			set
			{
				if ((this._gim_bitcancelarecurrenciainmediata != value))
				{
					this.SendPropertyChanging();
					this._gim_bitcancelarecurrenciainmediata = value;
					this.SendPropertyChanged("gim_bitcancelarecurrenciainmediata");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_diascancelarecurrencia", DbType="Int")]
		public System.Nullable<int> gim_diascancelarecurrencia
		{
			get
			{
				return this._gim_diascancelarecurrencia;
			}
			set
			{
				if ((this._gim_diascancelarecurrencia != value))
				{
					this.SendPropertyChanging();
					this._gim_diascancelarecurrencia = value;
					this.SendPropertyChanged("gim_diascancelarecurrencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_idclientealfanumerico", DbType="Bit")]
		public System.Nullable<bool> gim_idclientealfanumerico
		{
			get
			{
				return this._gim_idclientealfanumerico;
			}
			set
			{
				if ((this._gim_idclientealfanumerico != value))
				{
					this.SendPropertyChanging();
					this._gim_idclientealfanumerico = value;
					this.SendPropertyChanged("gim_idclientealfanumerico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_ExigirAcudienteMenorDeEdad", DbType="Bit")]
		public System.Nullable<bool> gim_ExigirAcudienteMenorDeEdad
		{
			get
			{
				return this._gim_ExigirAcudienteMenorDeEdad;
			}
			set
			{
				if ((this._gim_ExigirAcudienteMenorDeEdad != value))
				{
					this.SendPropertyChanging();
					this._gim_ExigirAcudienteMenorDeEdad = value;
					this.SendPropertyChanged("gim_ExigirAcudienteMenorDeEdad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_intMayoriaDeEdad", DbType="Int")]
		public System.Nullable<int> gim_intMayoriaDeEdad
		{
			get
			{
				return this._gim_intMayoriaDeEdad;
			}
			set
			{
				if ((this._gim_intMayoriaDeEdad != value))
				{
					this.SendPropertyChanging();
					this._gim_intMayoriaDeEdad = value;
					this.SendPropertyChanged("gim_intMayoriaDeEdad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_FacturaAlAcudiente", DbType="Bit")]
		public System.Nullable<bool> gim_FacturaAlAcudiente
		{
			get
			{
				return this._gim_FacturaAlAcudiente;
			}
			set
			{
				if ((this._gim_FacturaAlAcudiente != value))
				{
					this.SendPropertyChanging();
					this._gim_FacturaAlAcudiente = value;
					this.SendPropertyChanged("gim_FacturaAlAcudiente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_ConservaIgualFechaInicio", DbType="Bit")]
		public System.Nullable<bool> gim_ConservaIgualFechaInicio
		{
			get
			{
				return this._gim_ConservaIgualFechaInicio;
			}
			set
			{
				if ((this._gim_ConservaIgualFechaInicio != value))
				{
					this.SendPropertyChanging();
					this._gim_ConservaIgualFechaInicio = value;
					this.SendPropertyChanged("gim_ConservaIgualFechaInicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_MostrarBtnCancelarDebitoAtomatico", DbType="Bit")]
		public System.Nullable<bool> gim_MostrarBtnCancelarDebitoAtomatico
		{
			get
			{
				return this._gim_MostrarBtnCancelarDebitoAtomatico;
			}
			set
			{
				if ((this._gim_MostrarBtnCancelarDebitoAtomatico != value))
				{
					this.SendPropertyChanging();
					this._gim_MostrarBtnCancelarDebitoAtomatico = value;
					this.SendPropertyChanged("gim_MostrarBtnCancelarDebitoAtomatico");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_PEL_PaginaRespuestaPago", DbType="VarChar(400)")]
		public string gim_PEL_PaginaRespuestaPago
		{
			get
			{
				return this._gim_PEL_PaginaRespuestaPago;
			}
			set
			{
				if ((this._gim_PEL_PaginaRespuestaPago != value))
				{
					this.SendPropertyChanging();
					this._gim_PEL_PaginaRespuestaPago = value;
					this.SendPropertyChanged("gim_PEL_PaginaRespuestaPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_bitPermitirReservaConVencidaSinAsistir", DbType="Bit")]
		public System.Nullable<bool> gim_bitPermitirReservaConVencidaSinAsistir
		{
			get
			{
				return this._gim_bitPermitirReservaConVencidaSinAsistir;
			}
			set
			{
				if ((this._gim_bitPermitirReservaConVencidaSinAsistir != value))
				{
					this.SendPropertyChanging();
					this._gim_bitPermitirReservaConVencidaSinAsistir = value;
					this.SendPropertyChanged("gim_bitPermitirReservaConVencidaSinAsistir");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_PaginaRedirectInicio", DbType="VarChar(MAX)")]
		public string gim_PaginaRedirectInicio
		{
			get
			{
				return this._gim_PaginaRedirectInicio;
			}
			set
			{
				if ((this._gim_PaginaRedirectInicio != value))
				{
					this.SendPropertyChanging();
					this._gim_PaginaRedirectInicio = value;
					this.SendPropertyChanged("gim_PaginaRedirectInicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_paymentGatewayID", DbType="Int")]
		public System.Nullable<int> paymentGatewayID
		{
			get
			{
				return this._paymentGatewayID;
			}
			set
			{
				if ((this._paymentGatewayID != value))
				{
					this.SendPropertyChanging();
					this._paymentGatewayID = value;
					this.SendPropertyChanged("paymentGatewayID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRequiredSurvey", DbType="Bit")]
		public System.Nullable<bool> bitRequiredSurvey
		{
			get
			{
				return this._bitRequiredSurvey;
			}
			set
			{
				if ((this._bitRequiredSurvey != value))
				{
					this.SendPropertyChanging();
					this._bitRequiredSurvey = value;
					this.SendPropertyChanged("bitRequiredSurvey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_coloriconomenu", DbType="VarChar(10)")]
		public string gim_coloriconomenu
		{
			get
			{
				return this._gim_coloriconomenu;
			}
			set
			{
				if ((this._gim_coloriconomenu != value))
				{
					this.SendPropertyChanging();
					this._gim_coloriconomenu = value;
					this.SendPropertyChanged("gim_coloriconomenu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_bitPermitirComprasEnLineaClientesExistentes", DbType="Bit")]
		public System.Nullable<bool> gim_bitPermitirComprasEnLineaClientesExistentes
		{
			get
			{
				return this._gim_bitPermitirComprasEnLineaClientesExistentes;
			}
			set
			{
				if ((this._gim_bitPermitirComprasEnLineaClientesExistentes != value))
				{
					this.SendPropertyChanging();
					this._gim_bitPermitirComprasEnLineaClientesExistentes = value;
					this.SendPropertyChanged("gim_bitPermitirComprasEnLineaClientesExistentes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitModuleTrainingHealth", DbType="Bit")]
		public System.Nullable<bool> bitModuleTrainingHealth
		{
			get
			{
				return this._bitModuleTrainingHealth;
			}
			set
			{
				if ((this._bitModuleTrainingHealth != value))
				{
					this.SendPropertyChanging();
					this._bitModuleTrainingHealth = value;
					this.SendPropertyChanged("bitModuleTrainingHealth");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActEjercicios", DbType="Bit")]
		public System.Nullable<bool> bitActEjercicios
		{
			get
			{
				return this._bitActEjercicios;
			}
			set
			{
				if ((this._bitActEjercicios != value))
				{
					this.SendPropertyChanging();
					this._bitActEjercicios = value;
					this.SendPropertyChanged("bitActEjercicios");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BitNumerodeCortesiasXCliente", DbType="Bit")]
		public System.Nullable<bool> BitNumerodeCortesiasXCliente
		{
			get
			{
				return this._BitNumerodeCortesiasXCliente;
			}
			set
			{
				if ((this._BitNumerodeCortesiasXCliente != value))
				{
					this.SendPropertyChanging();
					this._BitNumerodeCortesiasXCliente = value;
					this.SendPropertyChanged("BitNumerodeCortesiasXCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumerodeCortesiasXCliente", DbType="Int")]
		public System.Nullable<int> NumerodeCortesiasXCliente
		{
			get
			{
				return this._NumerodeCortesiasXCliente;
			}
			set
			{
				if ((this._NumerodeCortesiasXCliente != value))
				{
					this.SendPropertyChanging();
					this._NumerodeCortesiasXCliente = value;
					this.SendPropertyChanged("NumerodeCortesiasXCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BitEvaluarPeriododeCortesias", DbType="Bit")]
		public System.Nullable<bool> BitEvaluarPeriododeCortesias
		{
			get
			{
				return this._BitEvaluarPeriododeCortesias;
			}
			set
			{
				if ((this._BitEvaluarPeriododeCortesias != value))
				{
					this.SendPropertyChanging();
					this._BitEvaluarPeriododeCortesias = value;
					this.SendPropertyChanged("BitEvaluarPeriododeCortesias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumerodePeriodosEvaluarenCortesias", DbType="Int")]
		public System.Nullable<int> NumerodePeriodosEvaluarenCortesias
		{
			get
			{
				return this._NumerodePeriodosEvaluarenCortesias;
			}
			set
			{
				if ((this._NumerodePeriodosEvaluarenCortesias != value))
				{
					this.SendPropertyChanging();
					this._NumerodePeriodosEvaluarenCortesias = value;
					this.SendPropertyChanged("NumerodePeriodosEvaluarenCortesias");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitVersionLite", DbType="Bit")]
		public System.Nullable<bool> bitVersionLite
		{
			get
			{
				return this._bitVersionLite;
			}
			set
			{
				if ((this._bitVersionLite != value))
				{
					this.SendPropertyChanging();
					this._bitVersionLite = value;
					this.SendPropertyChanged("bitVersionLite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_gimnasio_AccountTypes", Storage="_AccountTypes", ThisKey="cdgimnasio", OtherKey="cdgimnasio")]
		public EntitySet<AccountTypes> AccountTypes
		{
			get
			{
				return this._AccountTypes;
			}
			set
			{
				this._AccountTypes.Assign(value);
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

		private void attach_AccountTypes(AccountTypes entity)
		{
			this.SendPropertyChanging();
			entity.gim_gimnasio = this;
		}
		
		private void detach_AccountTypes(AccountTypes entity)
		{
			this.SendPropertyChanging();
			entity.gim_gimnasio = null;
		}
	}
}
#pragma warning restore 1591
