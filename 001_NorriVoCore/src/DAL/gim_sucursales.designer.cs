#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_sucursales")]
	public class gim_sucursales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _suc_intpkIdentificacion;
		private string _suc_strfkGimnasioNit;
		private string _suc_strCodigo;
		private string _suc_strNombre;
		private string _suc_strDireccion;
		private string _suc_strTelefono;
		private string _suc_strfkEmpleado;
		private System.Nullable<int> _suc_intfkCodigoDian;
		private System.Nullable<bool> _suc_bitActiva;
		private System.Nullable<bool> _suc_bitCambiarFechaInicioDiaCompra;
		private System.Nullable<bool> _suc_bitPermiteCambioPlan;
		private string _suc_strDescripcionCampo1;
		private string _suc_strDescripcionCampo2;
		private string _suc_strDescripcionCampo3;
		private System.Nullable<System.DateTime> _suc_dtmHoraFinTurnoManana;
		private string _suc_strDatoCorreo;
		private string _suc_strDatoFtp;
		private string _suc_strDatoPagina;
		private System.Nullable<int> _suc_modificado;
		private System.Nullable<bool> _bool_modificado_replica;
		private int _cdgimnasio;
		private System.Nullable<int> _suc_Codigo_MSW;
		private System.Nullable<int> _suc_intfkCodigoDianWeb;
		private string _strNuCLA;
		private System.Nullable<int> _suc_capacidad;
		private string _bits_replica;
		private string _suc_strCodInfraestructuraCob;
		private string _suc_strIDCentro_TG;
		private string _suc_strToken_TG;
		private System.Nullable<int> _suc_Ciudad;
		private System.Nullable<int> _suc_Departamento;
		private string _suc_strHorario;
		private string _suc_strCodCompInterfazCont;
		private System.Nullable<int> _suc_Pais;
		private string _suc_strMail;
		private System.Nullable<int> _div_intId;
		private System.Nullable<bool> _swPreapertura;
		private System.Nullable<System.DateTime> _suc_dtmFechaApertura;
		private System.Nullable<bool> _GuardarImprimeFactura;
		private string _suc_strMediosDePago;
		private string _suc_strCodCentroCostos;
		private string _HealthAdministratorEntityCode;
		private string _NameHealthAdministratorEntity;
		private string _CodeHealthServiceProvider;
		private System.Nullable<bool> _ApplyCommissionDebitAccount;
		private System.Nullable<int> _CommissionDebitAccountId;
		private string _EstablishmentInvoiceNumber;
		private string _apiTokenForTechnologicalSupplier;
		private System.Nullable<int> _intCodigoConfNotaCredito;
		private string _Barrio;
		private string _Barrio_codigo_postal;
		private string _Localidad;
		private System.Nullable<int> _intfkCodigoDianNoElectronica;
		private int _intFkIdDocumentoSoporte;

		public gim_sucursales()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_intpkIdentificacion", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int suc_intpkIdentificacion
		{
			get
			{
				return this._suc_intpkIdentificacion;
			}
			set
			{
				if ((this._suc_intpkIdentificacion != value))
				{
					this.SendPropertyChanging();
					this._suc_intpkIdentificacion = value;
					this.SendPropertyChanged("suc_intpkIdentificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strfkGimnasioNit", DbType="VarChar(50)")]
		public string suc_strfkGimnasioNit
		{
			get
			{
				return this._suc_strfkGimnasioNit;
			}
			set
			{
				if ((this._suc_strfkGimnasioNit != value))
				{
					this.SendPropertyChanging();
					this._suc_strfkGimnasioNit = value;
					this.SendPropertyChanged("suc_strfkGimnasioNit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strCodigo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string suc_strCodigo
		{
			get
			{
				return this._suc_strCodigo;
			}
			set
			{
				if ((this._suc_strCodigo != value))
				{
					this.SendPropertyChanging();
					this._suc_strCodigo = value;
					this.SendPropertyChanged("suc_strCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strNombre", DbType="VarChar(100)")]
		public string suc_strNombre
		{
			get
			{
				return this._suc_strNombre;
			}
			set
			{
				if ((this._suc_strNombre != value))
				{
					this.SendPropertyChanging();
					this._suc_strNombre = value;
					this.SendPropertyChanged("suc_strNombre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDireccion", DbType="VarChar(100)")]
		public string suc_strDireccion
		{
			get
			{
				return this._suc_strDireccion;
			}
			set
			{
				if ((this._suc_strDireccion != value))
				{
					this.SendPropertyChanging();
					this._suc_strDireccion = value;
					this.SendPropertyChanged("suc_strDireccion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strTelefono", DbType="VarChar(100)")]
		public string suc_strTelefono
		{
			get
			{
				return this._suc_strTelefono;
			}
			set
			{
				if ((this._suc_strTelefono != value))
				{
					this.SendPropertyChanging();
					this._suc_strTelefono = value;
					this.SendPropertyChanged("suc_strTelefono");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strfkEmpleado", DbType="VarChar(50)")]
		public string suc_strfkEmpleado
		{
			get
			{
				return this._suc_strfkEmpleado;
			}
			set
			{
				if ((this._suc_strfkEmpleado != value))
				{
					this.SendPropertyChanging();
					this._suc_strfkEmpleado = value;
					this.SendPropertyChanged("suc_strfkEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_intfkCodigoDian", DbType="Int")]
		public System.Nullable<int> suc_intfkCodigoDian
		{
			get
			{
				return this._suc_intfkCodigoDian;
			}
			set
			{
				if ((this._suc_intfkCodigoDian != value))
				{
					this.SendPropertyChanging();
					this._suc_intfkCodigoDian = value;
					this.SendPropertyChanged("suc_intfkCodigoDian");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_bitActiva", DbType="Bit")]
		public System.Nullable<bool> suc_bitActiva
		{
			get
			{
				return this._suc_bitActiva;
			}
			set
			{
				if ((this._suc_bitActiva != value))
				{
					this.SendPropertyChanging();
					this._suc_bitActiva = value;
					this.SendPropertyChanged("suc_bitActiva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_bitCambiarFechaInicioDiaCompra", DbType="Bit")]
		public System.Nullable<bool> suc_bitCambiarFechaInicioDiaCompra
		{
			get
			{
				return this._suc_bitCambiarFechaInicioDiaCompra;
			}
			set
			{
				if ((this._suc_bitCambiarFechaInicioDiaCompra != value))
				{
					this.SendPropertyChanging();
					this._suc_bitCambiarFechaInicioDiaCompra = value;
					this.SendPropertyChanged("suc_bitCambiarFechaInicioDiaCompra");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_bitPermiteCambioPlan", DbType="Bit")]
		public System.Nullable<bool> suc_bitPermiteCambioPlan
		{
			get
			{
				return this._suc_bitPermiteCambioPlan;
			}
			set
			{
				if ((this._suc_bitPermiteCambioPlan != value))
				{
					this.SendPropertyChanging();
					this._suc_bitPermiteCambioPlan = value;
					this.SendPropertyChanged("suc_bitPermiteCambioPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDescripcionCampo1", DbType="VarChar(50)")]
		public string suc_strDescripcionCampo1
		{
			get
			{
				return this._suc_strDescripcionCampo1;
			}
			set
			{
				if ((this._suc_strDescripcionCampo1 != value))
				{
					this.SendPropertyChanging();
					this._suc_strDescripcionCampo1 = value;
					this.SendPropertyChanged("suc_strDescripcionCampo1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDescripcionCampo2", DbType="VarChar(50)")]
		public string suc_strDescripcionCampo2
		{
			get
			{
				return this._suc_strDescripcionCampo2;
			}
			set
			{
				if ((this._suc_strDescripcionCampo2 != value))
				{
					this.SendPropertyChanging();
					this._suc_strDescripcionCampo2 = value;
					this.SendPropertyChanged("suc_strDescripcionCampo2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDescripcionCampo3", DbType="VarChar(50)")]
		public string suc_strDescripcionCampo3
		{
			get
			{
				return this._suc_strDescripcionCampo3;
			}
			set
			{
				if ((this._suc_strDescripcionCampo3 != value))
				{
					this.SendPropertyChanging();
					this._suc_strDescripcionCampo3 = value;
					this.SendPropertyChanged("suc_strDescripcionCampo3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_dtmHoraFinTurnoManana", DbType="DateTime")]
		public System.Nullable<System.DateTime> suc_dtmHoraFinTurnoManana
		{
			get
			{
				return this._suc_dtmHoraFinTurnoManana;
			}
			set
			{
				if ((this._suc_dtmHoraFinTurnoManana != value))
				{
					this.SendPropertyChanging();
					this._suc_dtmHoraFinTurnoManana = value;
					this.SendPropertyChanged("suc_dtmHoraFinTurnoManana");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDatoCorreo", DbType="VarChar(50)")]
		public string suc_strDatoCorreo
		{
			get
			{
				return this._suc_strDatoCorreo;
			}
			set
			{
				if ((this._suc_strDatoCorreo != value))
				{
					this.SendPropertyChanging();
					this._suc_strDatoCorreo = value;
					this.SendPropertyChanged("suc_strDatoCorreo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDatoFtp", DbType="VarChar(50)")]
		public string suc_strDatoFtp
		{
			get
			{
				return this._suc_strDatoFtp;
			}
			set
			{
				if ((this._suc_strDatoFtp != value))
				{
					this.SendPropertyChanging();
					this._suc_strDatoFtp = value;
					this.SendPropertyChanged("suc_strDatoFtp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strDatoPagina", DbType="VarChar(50)")]
		public string suc_strDatoPagina
		{
			get
			{
				return this._suc_strDatoPagina;
			}
			set
			{
				if ((this._suc_strDatoPagina != value))
				{
					this.SendPropertyChanging();
					this._suc_strDatoPagina = value;
					this.SendPropertyChanged("suc_strDatoPagina");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_modificado", DbType="Int")]
		public System.Nullable<int> suc_modificado
		{
			get
			{
				return this._suc_modificado;
			}
			set
			{
				if ((this._suc_modificado != value))
				{
					this.SendPropertyChanging();
					this._suc_modificado = value;
					this.SendPropertyChanged("suc_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_Codigo_MSW", DbType="Int")]
		public System.Nullable<int> suc_Codigo_MSW
		{
			get
			{
				return this._suc_Codigo_MSW;
			}
			set
			{
				if ((this._suc_Codigo_MSW != value))
				{
					this.SendPropertyChanging();
					this._suc_Codigo_MSW = value;
					this.SendPropertyChanged("suc_Codigo_MSW");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_intfkCodigoDianWeb", DbType="Int")]
		public System.Nullable<int> suc_intfkCodigoDianWeb
		{
			get
			{
				return this._suc_intfkCodigoDianWeb;
			}
			set
			{
				if ((this._suc_intfkCodigoDianWeb != value))
				{
					this.SendPropertyChanging();
					this._suc_intfkCodigoDianWeb = value;
					this.SendPropertyChanged("suc_intfkCodigoDianWeb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNuCLA", DbType="VarChar(200)")]
		public string strNuCLA
		{
			get
			{
				return this._strNuCLA;
			}
			set
			{
				if ((this._strNuCLA != value))
				{
					this.SendPropertyChanging();
					this._strNuCLA = value;
					this.SendPropertyChanged("strNuCLA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_capacidad", DbType="Int")]
		public System.Nullable<int> suc_capacidad
		{
			get
			{
				return this._suc_capacidad;
			}
			set
			{
				if ((this._suc_capacidad != value))
				{
					this.SendPropertyChanging();
					this._suc_capacidad = value;
					this.SendPropertyChanged("suc_capacidad");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strCodInfraestructuraCob", DbType="VarChar(50)")]
		public string suc_strCodInfraestructuraCob
		{
			get
			{
				return this._suc_strCodInfraestructuraCob;
			}
			set
			{
				if ((this._suc_strCodInfraestructuraCob != value))
				{
					this.SendPropertyChanging();
					this._suc_strCodInfraestructuraCob = value;
					this.SendPropertyChanged("suc_strCodInfraestructuraCob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strIDCentro_TG", DbType="VarChar(10)")]
		public string suc_strIDCentro_TG
		{
			get
			{
				return this._suc_strIDCentro_TG;
			}
			set
			{
				if ((this._suc_strIDCentro_TG != value))
				{
					this.SendPropertyChanging();
					this._suc_strIDCentro_TG = value;
					this.SendPropertyChanged("suc_strIDCentro_TG");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strToken_TG", DbType="VarChar(50)")]
		public string suc_strToken_TG
		{
			get
			{
				return this._suc_strToken_TG;
			}
			set
			{
				if ((this._suc_strToken_TG != value))
				{
					this.SendPropertyChanging();
					this._suc_strToken_TG = value;
					this.SendPropertyChanged("suc_strToken_TG");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_Ciudad", DbType="Int")]
		public System.Nullable<int> suc_Ciudad
		{
			get
			{
				return this._suc_Ciudad;
			}
			set
			{
				if ((this._suc_Ciudad != value))
				{
					this.SendPropertyChanging();
					this._suc_Ciudad = value;
					this.SendPropertyChanged("suc_Ciudad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_Departamento", DbType="Int")]
		public System.Nullable<int> suc_Departamento
		{
			get
			{
				return this._suc_Departamento;
			}
			set
			{
				if ((this._suc_Departamento != value))
				{
					this.SendPropertyChanging();
					this._suc_Departamento = value;
					this.SendPropertyChanged("suc_Departamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strHorario", DbType="VarChar(MAX)")]
		public string suc_strHorario
		{
			get
			{
				return this._suc_strHorario;
			}
			set
			{
				if ((this._suc_strHorario != value))
				{
					this.SendPropertyChanging();
					this._suc_strHorario = value;
					this.SendPropertyChanged("suc_strHorario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strCodCompInterfazCont", DbType="VarChar(3)")]
		public string suc_strCodCompInterfazCont
		{
			get
			{
				return this._suc_strCodCompInterfazCont;
			}
			set
			{
				if ((this._suc_strCodCompInterfazCont != value))
				{
					this.SendPropertyChanging();
					this._suc_strCodCompInterfazCont = value;
					this.SendPropertyChanged("suc_strCodCompInterfazCont");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_Pais", DbType="Int")]
		public System.Nullable<int> suc_Pais
		{
			get
			{
				return this._suc_Pais;
			}
			set
			{
				if ((this._suc_Pais != value))
				{
					this.SendPropertyChanging();
					this._suc_Pais = value;
					this.SendPropertyChanged("suc_Pais");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strMail", DbType="VarChar(MAX)")]
		public string suc_strMail
		{
			get
			{
				return this._suc_strMail;
			}
			set
			{
				if ((this._suc_strMail != value))
				{
					this.SendPropertyChanging();
					this._suc_strMail = value;
					this.SendPropertyChanged("suc_strMail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_div_intId", DbType="Int")]
		public System.Nullable<int> div_intId
		{
			get
			{
				return this._div_intId;
			}
			set
			{
				if ((this._div_intId != value))
				{
					this.SendPropertyChanging();
					this._div_intId = value;
					this.SendPropertyChanged("div_intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_swPreapertura", DbType="Bit")]
		public System.Nullable<bool> swPreapertura
		{
			get
			{
				return this._swPreapertura;
			}
			set
			{
				if ((this._swPreapertura != value))
				{
					this.SendPropertyChanging();
					this._swPreapertura = value;
					this.SendPropertyChanged("swPreapertura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_dtmFechaApertura", DbType="DateTime")]
		public System.Nullable<System.DateTime> suc_dtmFechaApertura
		{
			get
			{
				return this._suc_dtmFechaApertura;
			}
			set
			{
				if ((this._suc_dtmFechaApertura != value))
				{
					this.SendPropertyChanging();
					this._suc_dtmFechaApertura = value;
					this.SendPropertyChanged("suc_dtmFechaApertura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GuardarImprimeFactura", DbType="Bit")]
		public System.Nullable<bool> GuardarImprimeFactura
		{
			get
			{
				return this._GuardarImprimeFactura;
			}
			set
			{
				if ((this._GuardarImprimeFactura != value))
				{
					this.SendPropertyChanging();
					this._GuardarImprimeFactura = value;
					this.SendPropertyChanged("GuardarImprimeFactura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strMediosDePago", DbType="VarChar(MAX)")]
		public string suc_strMediosDePago
		{
			get
			{
				return this._suc_strMediosDePago;
			}
			set
			{
				if ((this._suc_strMediosDePago != value))
				{
					this.SendPropertyChanging();
					this._suc_strMediosDePago = value;
					this.SendPropertyChanged("suc_strMediosDePago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_suc_strCodCentroCostos", DbType="VarChar(50)")]
		public string suc_strCodCentroCostos
		{
			get
			{
				return this._suc_strCodCentroCostos;
			}
			set
			{
				if ((this._suc_strCodCentroCostos != value))
				{
					this.SendPropertyChanging();
					this._suc_strCodCentroCostos = value;
					this.SendPropertyChanged("suc_strCodCentroCostos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HealthAdministratorEntityCode", DbType="VarChar(MAX)")]
		public string HealthAdministratorEntityCode
		{
			get
			{
				return this._HealthAdministratorEntityCode;
			}
			set
			{
				if ((this._HealthAdministratorEntityCode != value))
				{
					this.SendPropertyChanging();
					this._HealthAdministratorEntityCode = value;
					this.SendPropertyChanged("HealthAdministratorEntityCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NameHealthAdministratorEntity", DbType="VarChar(MAX)")]
		public string NameHealthAdministratorEntity
		{
			get
			{
				return this._NameHealthAdministratorEntity;
			}
			set
			{
				if ((this._NameHealthAdministratorEntity != value))
				{
					this.SendPropertyChanging();
					this._NameHealthAdministratorEntity = value;
					this.SendPropertyChanged("NameHealthAdministratorEntity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeHealthServiceProvider", DbType="VarChar(MAX)")]
		public string CodeHealthServiceProvider
		{
			get
			{
				return this._CodeHealthServiceProvider;
			}
			set
			{
				if ((this._CodeHealthServiceProvider != value))
				{
					this.SendPropertyChanging();
					this._CodeHealthServiceProvider = value;
					this.SendPropertyChanged("CodeHealthServiceProvider");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ApplyCommissionDebitAccount", DbType="Bit")]
		public System.Nullable<bool> ApplyCommissionDebitAccount
		{
			get
			{
				return this._ApplyCommissionDebitAccount;
			}
			set
			{
				if ((this._ApplyCommissionDebitAccount != value))
				{
					this.SendPropertyChanging();
					this._ApplyCommissionDebitAccount = value;
					this.SendPropertyChanged("ApplyCommissionDebitAccount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommissionDebitAccountId", DbType="Int")]
		public System.Nullable<int> CommissionDebitAccountId
		{
			get
			{
				return this._CommissionDebitAccountId;
			}
			set
			{
				if ((this._CommissionDebitAccountId != value))
				{
					this.SendPropertyChanging();
					this._CommissionDebitAccountId = value;
					this.SendPropertyChanged("CommissionDebitAccountId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstablishmentInvoiceNumber", DbType="VarChar(50)")]
		public string EstablishmentInvoiceNumber
		{
			get
			{
				return this._EstablishmentInvoiceNumber;
			}
			set
			{
				if ((this._EstablishmentInvoiceNumber != value))
				{
					this.SendPropertyChanging();
					this._EstablishmentInvoiceNumber = value;
					this.SendPropertyChanged("EstablishmentInvoiceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_apiTokenForTechnologicalSupplier", DbType="VarChar(MAX)")]
		public string apiTokenForTechnologicalSupplier
		{
			get
			{
				return this._apiTokenForTechnologicalSupplier;
			}
			set
			{
				if ((this._apiTokenForTechnologicalSupplier != value))
				{
					this.SendPropertyChanging();
					this._apiTokenForTechnologicalSupplier = value;
					this.SendPropertyChanged("apiTokenForTechnologicalSupplier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCodigoConfNotaCredito", DbType="Int")]
		public System.Nullable<int> intCodigoConfNotaCredito
		{
			get
			{
				return this._intCodigoConfNotaCredito;
			}
			set
			{
				if ((this._intCodigoConfNotaCredito != value))
				{
					this.SendPropertyChanging();
					this._intCodigoConfNotaCredito = value;
					this.SendPropertyChanged("intCodigoConfNotaCredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barrio", DbType="VarChar(MAX)")]
		public string Barrio
		{
			get
			{
				return this._Barrio;
			}
			set
			{
				if ((this._Barrio != value))
				{
					this.SendPropertyChanging();
					this._Barrio = value;
					this.SendPropertyChanged("Barrio");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intfkCodigoDianNoElectronica", DbType="Int")]
		public System.Nullable<int> intfkCodigoDianNoElectronica
		{
			get
			{
				return this._intfkCodigoDianNoElectronica;
			}
			set
			{
				if ((this._intfkCodigoDianNoElectronica != value))
				{
					this.SendPropertyChanging();
					this._intfkCodigoDianNoElectronica = value;
					this.SendPropertyChanged("intfkCodigoDianNoElectronica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdDocumentoSoporte", DbType="Int NOT NULL")]
		public int intFkIdDocumentoSoporte
		{
			get
			{
				return this._intFkIdDocumentoSoporte;
			}
			set
			{
				if ((this._intFkIdDocumentoSoporte != value))
				{
					this.SendPropertyChanging();
					this._intFkIdDocumentoSoporte = value;
					this.SendPropertyChanged("intFkIdDocumentoSoporte");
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

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
#pragma warning restore 1591
