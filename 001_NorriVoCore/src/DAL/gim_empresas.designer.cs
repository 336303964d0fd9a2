#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_empresas")]
	public partial class gim_empresas : INotifyPropertyChanging, INotifyPropertyChanged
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
		
		private int _intId;
		
		private string _gim_ban_codsuper;

		private string _gim_codredeban;

		private string _gim_acmolius;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _bits_replica;
		
		private int _cdgimnasio;

		private System.Nullable<int> _TechnologicalSupplierID;

		private string _TechnologicalSupplierUser;

		private string _TechnologicalSupplierPassword;

		private System.Nullable<bool> _bitAsignacionManualDocumentosElectronicos;

		private string _Regimen_tributario;

		private string _strRegistroMercantil;

		public gim_empresas()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_nit", DbType="VarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TechnologicalSupplierID", DbType="Int")]
		public System.Nullable<int> TechnologicalSupplierID
		{
			get
			{
				return this._TechnologicalSupplierID;
			}
			set
			{
				if ((this._TechnologicalSupplierID != value))
				{
					this.SendPropertyChanging();
					this._TechnologicalSupplierID = value;
					this.SendPropertyChanged("TechnologicalSupplierID");
				}
			}
		}
	
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TechnologicalSupplierUser", DbType="VarChar(MAX)")]
		public string TechnologicalSupplierUser
		{
			get
			{
				return this._TechnologicalSupplierUser;
			}
			set
			{
				if ((this._TechnologicalSupplierUser != value))
				{
					this.SendPropertyChanging();
					this._TechnologicalSupplierUser = value;
					this.SendPropertyChanged("TechnologicalSupplierUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TechnologicalSupplierPassword", DbType="VarChar(MAX)")]
		public string TechnologicalSupplierPassword
		{
			get
			{
				return this._TechnologicalSupplierPassword;
			}
			set
			{
				if ((this._TechnologicalSupplierPassword != value))
				{
					this.SendPropertyChanging();
					this._TechnologicalSupplierPassword = value;
					this.SendPropertyChanged("TechnologicalSupplierPassword");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAsignacionManualDocumentosElectronicos", DbType="Bit")]
		public System.Nullable<bool> bitAsignacionManualDocumentosElectronicos
		{
			get
			{
				return this._bitAsignacionManualDocumentosElectronicos;
			}
			set
			{
				if ((this._bitAsignacionManualDocumentosElectronicos != value))
				{
					this.SendPropertyChanging();
					this._bitAsignacionManualDocumentosElectronicos = value;
					this.SendPropertyChanged("bitAsignacionManualDocumentosElectronicos");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Regimen_tributario", DbType="VarChar(MAX)")]
		public string Regimen_tributario
		{
			get
			{
				return this._Regimen_tributario;
			}
			set
			{
				if ((this._Regimen_tributario != value))
				{
					this.SendPropertyChanging();
					this._Regimen_tributario = value;
					this.SendPropertyChanged("Regimen_tributario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRegistroMercantil", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strRegistroMercantil
		{
			get
			{
				return this._strRegistroMercantil;
			}
			set
			{
				if ((this._strRegistroMercantil != value))
				{
					this.SendPropertyChanging();
					this._strRegistroMercantil = value;
					this.SendPropertyChanged("strRegistroMercantil");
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
