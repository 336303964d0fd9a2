#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_empresasclientes")]
	public partial class gim_empresasclientes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _emprcli_strNit;
		
		private string _emprcli_strNombre;
		
		private string _emprcli_strContacto;
		
		private string _emprcli_strTelefono;
		
		private string _emprcli_strDireccion;
		
		private string _emprcli_strEmail;
		
		private int _emprcli_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<bool> _emprcli_boolFactUltDiaMes;
		
		private System.Nullable<int> _emprcli_intNumDiaFact;
		
		private System.Nullable<bool> _emprcli_boolFactCxC;
		
		private System.Nullable<int> _emprcli_intCodCobroAdic;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _emprcli_bitconvenio;
		
		private System.Nullable<bool> _emprcli_bitcorporativo;
		
		private System.Nullable<int> _emprcli_intplan;
		
		private System.Nullable<int> _emprcli_intnumempleados;
		
		private System.Nullable<int> _emprcli_intgrupo;
		
		private System.Nullable<int> _emprcli_intsubgrupo;
		
		private System.Nullable<bool> _emprcli_bitRegistroBene;
		
		private string _bits_replica;
		
		private string _strResponsabilities;
		
		private string _EmailInvoices;
		
		private int _TypePersonID;
		
		private string _RealNIT;
		
		private string _VerificationDigit;
		
		private System.Nullable<int> _TaxSystemID;
		
		private int _intRealNIT;
		
		private string _Esquema_de_tributos_fiscales;
		
		private string _Direccion_exterior;
		
		private string _Direccion_interior;
		
		private string _Pais;
		
		private string _Departamento;
		
		private string _Ciudad;
		
		private string _Barrio;
		
		private string _Barrio_codigo_postal;
		
		private string _Localidad;
		
		private string _Condiciones_de_pago;
		
		private string _Moneda;
		
		private string _Numero_de_registro_ID_tributario;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onemprcli_strNitChanging(string value);
		partial void Onemprcli_strNitChanged();
		partial void Onemprcli_strNombreChanging(string value);
		partial void Onemprcli_strNombreChanged();
		partial void Onemprcli_strContactoChanging(string value);
		partial void Onemprcli_strContactoChanged();
		partial void Onemprcli_strTelefonoChanging(string value);
		partial void Onemprcli_strTelefonoChanged();
		partial void Onemprcli_strDireccionChanging(string value);
		partial void Onemprcli_strDireccionChanged();
		partial void Onemprcli_strEmailChanging(string value);
		partial void Onemprcli_strEmailChanged();
		partial void Onemprcli_modificadoChanging(int value);
		partial void Onemprcli_modificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void Onemprcli_boolFactUltDiaMesChanging(System.Nullable<bool> value);
		partial void Onemprcli_boolFactUltDiaMesChanged();
		partial void Onemprcli_intNumDiaFactChanging(System.Nullable<int> value);
		partial void Onemprcli_intNumDiaFactChanged();
		partial void Onemprcli_boolFactCxCChanging(System.Nullable<bool> value);
		partial void Onemprcli_boolFactCxCChanged();
		partial void Onemprcli_intCodCobroAdicChanging(System.Nullable<int> value);
		partial void Onemprcli_intCodCobroAdicChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onemprcli_bitconvenioChanging(System.Nullable<bool> value);
		partial void Onemprcli_bitconvenioChanged();
		partial void Onemprcli_bitcorporativoChanging(System.Nullable<bool> value);
		partial void Onemprcli_bitcorporativoChanged();
		partial void Onemprcli_intplanChanging(System.Nullable<int> value);
		partial void Onemprcli_intplanChanged();
		partial void Onemprcli_intnumempleadosChanging(System.Nullable<int> value);
		partial void Onemprcli_intnumempleadosChanged();
		partial void Onemprcli_intgrupoChanging(System.Nullable<int> value);
		partial void Onemprcli_intgrupoChanged();
		partial void Onemprcli_intsubgrupoChanging(System.Nullable<int> value);
		partial void Onemprcli_intsubgrupoChanged();
		partial void Onemprcli_bitRegistroBeneChanging(System.Nullable<bool> value);
		partial void Onemprcli_bitRegistroBeneChanged();
		partial void Onbits_replicaChanging(string value);
		partial void Onbits_replicaChanged();
		partial void OnstrResponsabilitiesChanging(string value);
		partial void OnstrResponsabilitiesChanged();
		partial void OnEmailInvoicesChanging(string value);
		partial void OnEmailInvoicesChanged();
		partial void OnTypePersonIDChanging(int value);
		partial void OnTypePersonIDChanged();
		partial void OnRealNITChanging(string value);
		partial void OnRealNITChanged();
		partial void OnVerificationDigitChanging(string value);
		partial void OnVerificationDigitChanged();
		partial void OnTaxSystemIDChanging(System.Nullable<int> value);
		partial void OnTaxSystemIDChanged();
		partial void OnintRealNITChanging(int value);
		partial void OnintRealNITChanged();
		partial void OnEsquema_de_tributos_fiscalesChanging(string value);
		partial void OnEsquema_de_tributos_fiscalesChanged();
		partial void OnDireccion_exteriorChanging(string value);
		partial void OnDireccion_exteriorChanged();
		partial void OnDireccion_interiorChanging(string value);
		partial void OnDireccion_interiorChanged();
		partial void OnPaisChanging(string value);
		partial void OnPaisChanged();
		partial void OnDepartamentoChanging(string value);
		partial void OnDepartamentoChanged();
		partial void OnCiudadChanging(string value);
		partial void OnCiudadChanged();
		partial void OnBarrioChanging(string value);
		partial void OnBarrioChanged();
		partial void OnBarrio_codigo_postalChanging(string value);
		partial void OnBarrio_codigo_postalChanged();
		partial void OnLocalidadChanging(string value);
		partial void OnLocalidadChanged();
		partial void OnCondiciones_de_pagoChanging(string value);
		partial void OnCondiciones_de_pagoChanged();
		partial void OnMonedaChanging(string value);
		partial void OnMonedaChanged();
		partial void OnNumero_de_registro_ID_tributarioChanging(string value);
		partial void OnNumero_de_registro_ID_tributarioChanged();
		#endregion

        public gim_empresasclientes()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_strNit", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string emprcli_strNit
		{
			get
			{
				return this._emprcli_strNit;
			}
			set
			{
				if ((this._emprcli_strNit != value))
				{
					this.Onemprcli_strNitChanging(value);
					this.SendPropertyChanging();
					this._emprcli_strNit = value;
					this.SendPropertyChanged("emprcli_strNit");
					this.Onemprcli_strNitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_strNombre", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string emprcli_strNombre
		{
			get
			{
				return this._emprcli_strNombre;
			}
			set
			{
				if ((this._emprcli_strNombre != value))
				{
					this.Onemprcli_strNombreChanging(value);
					this.SendPropertyChanging();
					this._emprcli_strNombre = value;
					this.SendPropertyChanged("emprcli_strNombre");
					this.Onemprcli_strNombreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_strContacto", DbType="VarChar(200)")]
		public string emprcli_strContacto
		{
			get
			{
				return this._emprcli_strContacto;
			}
			set
			{
				if ((this._emprcli_strContacto != value))
				{
					this.Onemprcli_strContactoChanging(value);
					this.SendPropertyChanging();
					this._emprcli_strContacto = value;
					this.SendPropertyChanged("emprcli_strContacto");
					this.Onemprcli_strContactoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_strTelefono", DbType="VarChar(50)")]
		public string emprcli_strTelefono
		{
			get
			{
				return this._emprcli_strTelefono;
			}
			set
			{
				if ((this._emprcli_strTelefono != value))
				{
					this.Onemprcli_strTelefonoChanging(value);
					this.SendPropertyChanging();
					this._emprcli_strTelefono = value;
					this.SendPropertyChanged("emprcli_strTelefono");
					this.Onemprcli_strTelefonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_strDireccion", DbType="VarChar(200)")]
		public string emprcli_strDireccion
		{
			get
			{
				return this._emprcli_strDireccion;
			}
			set
			{
				if ((this._emprcli_strDireccion != value))
				{
					this.Onemprcli_strDireccionChanging(value);
					this.SendPropertyChanging();
					this._emprcli_strDireccion = value;
					this.SendPropertyChanged("emprcli_strDireccion");
					this.Onemprcli_strDireccionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_strEmail", DbType="VarChar(100)")]
		public string emprcli_strEmail
		{
			get
			{
				return this._emprcli_strEmail;
			}
			set
			{
				if ((this._emprcli_strEmail != value))
				{
					this.Onemprcli_strEmailChanging(value);
					this.SendPropertyChanging();
					this._emprcli_strEmail = value;
					this.SendPropertyChanged("emprcli_strEmail");
					this.Onemprcli_strEmailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_modificado", DbType="Int NOT NULL")]
		public int emprcli_modificado
		{
			get
			{
				return this._emprcli_modificado;
			}
			set
			{
				if ((this._emprcli_modificado != value))
				{
					this.Onemprcli_modificadoChanging(value);
					this.SendPropertyChanging();
					this._emprcli_modificado = value;
					this.SendPropertyChanged("emprcli_modificado");
					this.Onemprcli_modificadoChanged();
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
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_boolFactUltDiaMes", DbType="Bit")]
		public System.Nullable<bool> emprcli_boolFactUltDiaMes
		{
			get
			{
				return this._emprcli_boolFactUltDiaMes;
			}
			set
			{
				if ((this._emprcli_boolFactUltDiaMes != value))
				{
					this.Onemprcli_boolFactUltDiaMesChanging(value);
					this.SendPropertyChanging();
					this._emprcli_boolFactUltDiaMes = value;
					this.SendPropertyChanged("emprcli_boolFactUltDiaMes");
					this.Onemprcli_boolFactUltDiaMesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_intNumDiaFact", DbType="Int")]
		public System.Nullable<int> emprcli_intNumDiaFact
		{
			get
			{
				return this._emprcli_intNumDiaFact;
			}
			set
			{
				if ((this._emprcli_intNumDiaFact != value))
				{
					this.Onemprcli_intNumDiaFactChanging(value);
					this.SendPropertyChanging();
					this._emprcli_intNumDiaFact = value;
					this.SendPropertyChanged("emprcli_intNumDiaFact");
					this.Onemprcli_intNumDiaFactChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_boolFactCxC", DbType="Bit")]
		public System.Nullable<bool> emprcli_boolFactCxC
		{
			get
			{
				return this._emprcli_boolFactCxC;
			}
			set
			{
				if ((this._emprcli_boolFactCxC != value))
				{
					this.Onemprcli_boolFactCxCChanging(value);
					this.SendPropertyChanging();
					this._emprcli_boolFactCxC = value;
					this.SendPropertyChanged("emprcli_boolFactCxC");
					this.Onemprcli_boolFactCxCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_intCodCobroAdic", DbType="Int")]
		public System.Nullable<int> emprcli_intCodCobroAdic
		{
			get
			{
				return this._emprcli_intCodCobroAdic;
			}
			set
			{
				if ((this._emprcli_intCodCobroAdic != value))
				{
					this.Onemprcli_intCodCobroAdicChanging(value);
					this.SendPropertyChanging();
					this._emprcli_intCodCobroAdic = value;
					this.SendPropertyChanged("emprcli_intCodCobroAdic");
					this.Onemprcli_intCodCobroAdicChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_bitconvenio", DbType="Bit")]
		public System.Nullable<bool> emprcli_bitconvenio
		{
			get
			{
				return this._emprcli_bitconvenio;
			}
			set
			{
				if ((this._emprcli_bitconvenio != value))
				{
					this.Onemprcli_bitconvenioChanging(value);
					this.SendPropertyChanging();
					this._emprcli_bitconvenio = value;
					this.SendPropertyChanged("emprcli_bitconvenio");
					this.Onemprcli_bitconvenioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_bitcorporativo", DbType="Bit")]
		public System.Nullable<bool> emprcli_bitcorporativo
		{
			get
			{
				return this._emprcli_bitcorporativo;
			}
			set
			{
				if ((this._emprcli_bitcorporativo != value))
				{
					this.Onemprcli_bitcorporativoChanging(value);
					this.SendPropertyChanging();
					this._emprcli_bitcorporativo = value;
					this.SendPropertyChanged("emprcli_bitcorporativo");
					this.Onemprcli_bitcorporativoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_intplan", DbType="Int")]
		public System.Nullable<int> emprcli_intplan
		{
			get
			{
				return this._emprcli_intplan;
			}
			set
			{
				if ((this._emprcli_intplan != value))
				{
					this.Onemprcli_intplanChanging(value);
					this.SendPropertyChanging();
					this._emprcli_intplan = value;
					this.SendPropertyChanged("emprcli_intplan");
					this.Onemprcli_intplanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_intnumempleados", DbType="Int")]
		public System.Nullable<int> emprcli_intnumempleados
		{
			get
			{
				return this._emprcli_intnumempleados;
			}
			set
			{
				if ((this._emprcli_intnumempleados != value))
				{
					this.Onemprcli_intnumempleadosChanging(value);
					this.SendPropertyChanging();
					this._emprcli_intnumempleados = value;
					this.SendPropertyChanged("emprcli_intnumempleados");
					this.Onemprcli_intnumempleadosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_intgrupo", DbType="Int")]
		public System.Nullable<int> emprcli_intgrupo
		{
			get
			{
				return this._emprcli_intgrupo;
			}
			set
			{
				if ((this._emprcli_intgrupo != value))
				{
					this.Onemprcli_intgrupoChanging(value);
					this.SendPropertyChanging();
					this._emprcli_intgrupo = value;
					this.SendPropertyChanged("emprcli_intgrupo");
					this.Onemprcli_intgrupoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_intsubgrupo", DbType="Int")]
		public System.Nullable<int> emprcli_intsubgrupo
		{
			get
			{
				return this._emprcli_intsubgrupo;
			}
			set
			{
				if ((this._emprcli_intsubgrupo != value))
				{
					this.Onemprcli_intsubgrupoChanging(value);
					this.SendPropertyChanging();
					this._emprcli_intsubgrupo = value;
					this.SendPropertyChanged("emprcli_intsubgrupo");
					this.Onemprcli_intsubgrupoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_emprcli_bitRegistroBene", DbType="Bit")]
		public System.Nullable<bool> emprcli_bitRegistroBene
		{
			get
			{
				return this._emprcli_bitRegistroBene;
			}
			set
			{
				if ((this._emprcli_bitRegistroBene != value))
				{
					this.Onemprcli_bitRegistroBeneChanging(value);
					this.SendPropertyChanging();
					this._emprcli_bitRegistroBene = value;
					this.SendPropertyChanged("emprcli_bitRegistroBene");
					this.Onemprcli_bitRegistroBeneChanged();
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
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strResponsabilities", DbType="VarChar(MAX)")]
		public string strResponsabilities
		{
			get
			{
				return this._strResponsabilities;
			}
			set
			{
				if ((this._strResponsabilities != value))
				{
					this.OnstrResponsabilitiesChanging(value);
					this.SendPropertyChanging();
					this._strResponsabilities = value;
					this.SendPropertyChanged("strResponsabilities");
					this.OnstrResponsabilitiesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailInvoices", DbType="VarChar(MAX)")]
		public string EmailInvoices
		{
			get
			{
				return this._EmailInvoices;
			}
			set
			{
				if ((this._EmailInvoices != value))
				{
					this.OnEmailInvoicesChanging(value);
					this.SendPropertyChanging();
					this._EmailInvoices = value;
					this.SendPropertyChanged("EmailInvoices");
					this.OnEmailInvoicesChanged();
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
					this.OnTypePersonIDChanging(value);
					this.SendPropertyChanging();
					this._TypePersonID = value;
					this.SendPropertyChanged("TypePersonID");
					this.OnTypePersonIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RealNIT", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string RealNIT
		{
			get
			{
				return this._RealNIT;
			}
			set
			{
				if ((this._RealNIT != value))
				{
					this.OnRealNITChanging(value);
					this.SendPropertyChanging();
					this._RealNIT = value;
					this.SendPropertyChanged("RealNIT");
					this.OnRealNITChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VerificationDigit", DbType="VarChar(50)")]
		public string VerificationDigit
		{
			get
			{
				return this._VerificationDigit;
			}
			set
			{
				if ((this._VerificationDigit != value))
				{
					this.OnVerificationDigitChanging(value);
					this.SendPropertyChanging();
					this._VerificationDigit = value;
					this.SendPropertyChanged("VerificationDigit");
					this.OnVerificationDigitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxSystemID", DbType="Int")]
		public System.Nullable<int> TaxSystemID
		{
			get
			{
				return this._TaxSystemID;
			}
			set
			{
				if ((this._TaxSystemID != value))
				{
					this.OnTaxSystemIDChanging(value);
					this.SendPropertyChanging();
					this._TaxSystemID = value;
					this.SendPropertyChanged("TaxSystemID");
					this.OnTaxSystemIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRealNIT", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intRealNIT
		{
			get
			{
				return this._intRealNIT;
			}
			set
			{
				if ((this._intRealNIT != value))
				{
					this.OnintRealNITChanging(value);
					this.SendPropertyChanging();
					this._intRealNIT = value;
					this.SendPropertyChanged("intRealNIT");
					this.OnintRealNITChanged();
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
					this.OnEsquema_de_tributos_fiscalesChanging(value);
					this.SendPropertyChanging();
					this._Esquema_de_tributos_fiscales = value;
					this.SendPropertyChanged("Esquema_de_tributos_fiscales");
					this.OnEsquema_de_tributos_fiscalesChanged();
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
					this.OnDireccion_exteriorChanging(value);
					this.SendPropertyChanging();
					this._Direccion_exterior = value;
					this.SendPropertyChanged("Direccion_exterior");
					this.OnDireccion_exteriorChanged();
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
					this.OnDireccion_interiorChanging(value);
					this.SendPropertyChanging();
					this._Direccion_interior = value;
					this.SendPropertyChanged("Direccion_interior");
					this.OnDireccion_interiorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pais", DbType="VarChar(MAX)")]
		public string Pais
		{
			get
			{
				return this._Pais;
			}
			set
			{
				if ((this._Pais != value))
				{
					this.OnPaisChanging(value);
					this.SendPropertyChanging();
					this._Pais = value;
					this.SendPropertyChanged("Pais");
					this.OnPaisChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Departamento", DbType="VarChar(MAX)")]
		public string Departamento
		{
			get
			{
				return this._Departamento;
			}
			set
			{
				if ((this._Departamento != value))
				{
					this.OnDepartamentoChanging(value);
					this.SendPropertyChanging();
					this._Departamento = value;
					this.SendPropertyChanged("Departamento");
					this.OnDepartamentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ciudad", DbType="VarChar(MAX)")]
		public string Ciudad
		{
			get
			{
				return this._Ciudad;
			}
			set
			{
				if ((this._Ciudad != value))
				{
					this.OnCiudadChanging(value);
					this.SendPropertyChanging();
					this._Ciudad = value;
					this.SendPropertyChanged("Ciudad");
					this.OnCiudadChanged();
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
					this.OnBarrioChanging(value);
					this.SendPropertyChanging();
					this._Barrio = value;
					this.SendPropertyChanged("Barrio");
					this.OnBarrioChanged();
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
					this.OnBarrio_codigo_postalChanging(value);
					this.SendPropertyChanging();
					this._Barrio_codigo_postal = value;
					this.SendPropertyChanged("Barrio_codigo_postal");
					this.OnBarrio_codigo_postalChanged();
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
					this.OnLocalidadChanging(value);
					this.SendPropertyChanging();
					this._Localidad = value;
					this.SendPropertyChanged("Localidad");
					this.OnLocalidadChanged();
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
					this.OnCondiciones_de_pagoChanging(value);
					this.SendPropertyChanging();
					this._Condiciones_de_pago = value;
					this.SendPropertyChanged("Condiciones_de_pago");
					this.OnCondiciones_de_pagoChanged();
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
					this.OnMonedaChanging(value);
					this.SendPropertyChanging();
					this._Moneda = value;
					this.SendPropertyChanged("Moneda");
					this.OnMonedaChanged();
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
					this.OnNumero_de_registro_ID_tributarioChanging(value);
					this.SendPropertyChanging();
					this._Numero_de_registro_ID_tributario = value;
					this.SendPropertyChanged("Numero_de_registro_ID_tributario");
					this.OnNumero_de_registro_ID_tributarioChanged();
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
