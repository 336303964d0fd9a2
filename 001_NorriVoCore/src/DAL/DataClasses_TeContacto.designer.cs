#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_huellas")]
	public partial class gim_huellas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _hue_id;
		
		private string _hue_identifi;
		
		private System.Data.Linq.Binary _hue_dato;
		
		private System.Nullable<int> _hue_dedo;
		
		private System.Nullable<int> _hue_calidad;
		
		private int _hue_modificado;
		
		private int _intfkSucursal;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<System.DateTime> _hue_fecha_actualiza;
		
		private string _bits_replica;
		
		private string _strDatoFoto;
		
		partial void OnCreated();
		partial void Onhue_idChanging(int value);
		partial void Onhue_idChanged();
		partial void Onhue_identifiChanging(string value);
		partial void Onhue_identifiChanged();
		partial void Onhue_datoChanging(System.Data.Linq.Binary value);
		partial void Onhue_datoChanged();
		partial void Onhue_dedoChanging(System.Nullable<int> value);
		partial void Onhue_dedoChanged();
		partial void Onhue_calidadChanging(System.Nullable<int> value);
		partial void Onhue_calidadChanged();
		partial void Onhue_modificadoChanging(int value);
		partial void Onhue_modificadoChanged();
		partial void OnintfkSucursalChanging(int value);
		partial void OnintfkSucursalChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onhue_fecha_actualizaChanging(System.Nullable<System.DateTime> value);
		partial void Onhue_fecha_actualizaChanged();
		partial void Onbits_replicaChanging(string value);
		partial void Onbits_replicaChanged();
		partial void OnstrDatoFotoChanging(string value);
		partial void OnstrDatoFotoChanged();
		
		public gim_huellas()
		{
			OnCreated();
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int hue_id
		{
			get
			{
				return this._hue_id;
			}
			set
			{
				if ((this._hue_id != value))
				{
					this.Onhue_idChanging(value);
					this.SendPropertyChanging();
					this._hue_id = value;
					this.SendPropertyChanged("hue_id");
					this.Onhue_idChanged();
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string hue_identifi
		{
			get
			{
				return this._hue_identifi;
			}
			set
			{
				if ((this._hue_identifi != value))
				{
					this.Onhue_identifiChanging(value);
					this.SendPropertyChanging();
					this._hue_identifi = value;
					this.SendPropertyChanged("hue_identifi");
					this.Onhue_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_dato", DbType="Binary(3000)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary hue_dato
		{
			get
			{
				return this._hue_dato;
			}
			set
			{
				if ((this._hue_dato != value))
				{
					this.Onhue_datoChanging(value);
					this.SendPropertyChanging();
					this._hue_dato = value;
					this.SendPropertyChanged("hue_dato");
					this.Onhue_datoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_dedo", DbType="Int")]
		public System.Nullable<int> hue_dedo
		{
			get
			{
				return this._hue_dedo;
			}
			set
			{
				if ((this._hue_dedo != value))
				{
					this.Onhue_dedoChanging(value);
					this.SendPropertyChanging();
					this._hue_dedo = value;
					this.SendPropertyChanged("hue_dedo");
					this.Onhue_dedoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_calidad", DbType="Int")]
		public System.Nullable<int> hue_calidad
		{
			get
			{
				return this._hue_calidad;
			}
			set
			{
				if ((this._hue_calidad != value))
				{
					this.Onhue_calidadChanging(value);
					this.SendPropertyChanging();
					this._hue_calidad = value;
					this.SendPropertyChanged("hue_calidad");
					this.Onhue_calidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_modificado", DbType="Int NOT NULL")]
		public int hue_modificado
		{
			get
			{
				return this._hue_modificado;
			}
			set
			{
				if ((this._hue_modificado != value))
				{
					this.Onhue_modificadoChanging(value);
					this.SendPropertyChanging();
					this._hue_modificado = value;
					this.SendPropertyChanged("hue_modificado");
					this.Onhue_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intfkSucursal", DbType="Int NOT NULL")]
		public int intfkSucursal
		{
			get
			{
				return this._intfkSucursal;
			}
			set
			{
				if ((this._intfkSucursal != value))
				{
					this.OnintfkSucursalChanging(value);
					this.SendPropertyChanging();
					this._intfkSucursal = value;
					this.SendPropertyChanged("intfkSucursal");
					this.OnintfkSucursalChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hue_fecha_actualiza", DbType="DateTime")]
		public System.Nullable<System.DateTime> hue_fecha_actualiza
		{
			get
			{
				return this._hue_fecha_actualiza;
			}
			set
			{
				if ((this._hue_fecha_actualiza != value))
				{
					this.Onhue_fecha_actualizaChanging(value);
					this.SendPropertyChanging();
					this._hue_fecha_actualiza = value;
					this.SendPropertyChanged("hue_fecha_actualiza");
					this.Onhue_fecha_actualizaChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDatoFoto", DbType="VarChar(MAX)")]
		public string strDatoFoto
		{
			get
			{
				return this._strDatoFoto;
			}
			set
			{
				if ((this._strDatoFoto != value))
				{
					this.OnstrDatoFotoChanging(value);
					this.SendPropertyChanging();
					this._strDatoFoto = value;
					this.SendPropertyChanged("strDatoFoto");
					this.OnstrDatoFotoChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_Tokens")]
	public partial class PEL_Tokens : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _tk_TokenId;
		
		private string _tk_UltimosCuatro;
		
		private string _tk_NombreBanco;
		
		private string _tk_Franquicia;
		
		private int _tk_NumeroCuotas;
		
		private string _tk_Identificacion;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _tk_Activa;
		
		private string _ID_FUENTE_DE_PAGO_WOMPI;
		
		private string _TIPO_DE_PAGO_WOMPI;
		
		private string _idTarjetaConTokenOPENPAY;
		
		private string _DeviceSessionId;
		
		partial void OnCreated();
		partial void Ontk_TokenIdChanging(string value);
		partial void Ontk_TokenIdChanged();
		partial void Ontk_UltimosCuatroChanging(string value);
		partial void Ontk_UltimosCuatroChanged();
		partial void Ontk_NombreBancoChanging(string value);
		partial void Ontk_NombreBancoChanged();
		partial void Ontk_FranquiciaChanging(string value);
		partial void Ontk_FranquiciaChanged();
		partial void Ontk_NumeroCuotasChanging(int value);
		partial void Ontk_NumeroCuotasChanged();
		partial void Ontk_IdentificacionChanging(string value);
		partial void Ontk_IdentificacionChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Ontk_ActivaChanging(System.Nullable<bool> value);
		partial void Ontk_ActivaChanged();
		partial void OnID_FUENTE_DE_PAGO_WOMPIChanging(string value);
		partial void OnID_FUENTE_DE_PAGO_WOMPIChanged();
		partial void OnTIPO_DE_PAGO_WOMPIChanging(string value);
		partial void OnTIPO_DE_PAGO_WOMPIChanged();
		partial void OnidTarjetaConTokenOPENPAYChanging(string value);
		partial void OnidTarjetaConTokenOPENPAYChanged();
		partial void OnDeviceSessionIdChanging(string value);
		partial void OnDeviceSessionIdChanged();
		
		public PEL_Tokens()
		{
			OnCreated();
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_TokenId", DbType="NVarChar(64) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string tk_TokenId
		{
			get
			{
				return this._tk_TokenId;
			}
			set
			{
				if ((this._tk_TokenId != value))
				{
					this.Ontk_TokenIdChanging(value);
					this.SendPropertyChanging();
					this._tk_TokenId = value;
					this.SendPropertyChanged("tk_TokenId");
					this.Ontk_TokenIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_UltimosCuatro", DbType="NVarChar(4) NOT NULL", CanBeNull=false)]
		public string tk_UltimosCuatro
		{
			get
			{
				return this._tk_UltimosCuatro;
			}
			set
			{
				if ((this._tk_UltimosCuatro != value))
				{
					this.Ontk_UltimosCuatroChanging(value);
					this.SendPropertyChanging();
					this._tk_UltimosCuatro = value;
					this.SendPropertyChanged("tk_UltimosCuatro");
					this.Ontk_UltimosCuatroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_NombreBanco", DbType="NVarChar(50)")]
		public string tk_NombreBanco
		{
			get
			{
				return this._tk_NombreBanco;
			}
			set
			{
				if ((this._tk_NombreBanco != value))
				{
					this.Ontk_NombreBancoChanging(value);
					this.SendPropertyChanging();
					this._tk_NombreBanco = value;
					this.SendPropertyChanged("tk_NombreBanco");
					this.Ontk_NombreBancoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_Franquicia", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string tk_Franquicia
		{
			get
			{
				return this._tk_Franquicia;
			}
			set
			{
				if ((this._tk_Franquicia != value))
				{
					this.Ontk_FranquiciaChanging(value);
					this.SendPropertyChanging();
					this._tk_Franquicia = value;
					this.SendPropertyChanged("tk_Franquicia");
					this.Ontk_FranquiciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_NumeroCuotas", DbType="Int NOT NULL")]
		public int tk_NumeroCuotas
		{
			get
			{
				return this._tk_NumeroCuotas;
			}
			set
			{
				if ((this._tk_NumeroCuotas != value))
				{
					this.Ontk_NumeroCuotasChanging(value);
					this.SendPropertyChanging();
					this._tk_NumeroCuotas = value;
					this.SendPropertyChanged("tk_NumeroCuotas");
					this.Ontk_NumeroCuotasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_Identificacion", DbType="VarChar(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string tk_Identificacion
		{
			get
			{
				return this._tk_Identificacion;
			}
			set
			{
				if ((this._tk_Identificacion != value))
				{
					this.Ontk_IdentificacionChanging(value);
					this.SendPropertyChanging();
					this._tk_Identificacion = value;
					this.SendPropertyChanged("tk_Identificacion");
					this.Ontk_IdentificacionChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tk_Activa", DbType="Bit")]
		public System.Nullable<bool> tk_Activa
		{
			get
			{
				return this._tk_Activa;
			}
			set
			{
				if ((this._tk_Activa != value))
				{
					this.Ontk_ActivaChanging(value);
					this.SendPropertyChanging();
					this._tk_Activa = value;
					this.SendPropertyChanged("tk_Activa");
					this.Ontk_ActivaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_FUENTE_DE_PAGO_WOMPI", DbType="VarChar(MAX)")]
		public string ID_FUENTE_DE_PAGO_WOMPI
		{
			get
			{
				return this._ID_FUENTE_DE_PAGO_WOMPI;
			}
			set
			{
				if ((this._ID_FUENTE_DE_PAGO_WOMPI != value))
				{
					this.OnID_FUENTE_DE_PAGO_WOMPIChanging(value);
					this.SendPropertyChanging();
					this._ID_FUENTE_DE_PAGO_WOMPI = value;
					this.SendPropertyChanged("ID_FUENTE_DE_PAGO_WOMPI");
					this.OnID_FUENTE_DE_PAGO_WOMPIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TIPO_DE_PAGO_WOMPI", DbType="VarChar(MAX)")]
		public string TIPO_DE_PAGO_WOMPI
		{
			get
			{
				return this._TIPO_DE_PAGO_WOMPI;
			}
			set
			{
				if ((this._TIPO_DE_PAGO_WOMPI != value))
				{
					this.OnTIPO_DE_PAGO_WOMPIChanging(value);
					this.SendPropertyChanging();
					this._TIPO_DE_PAGO_WOMPI = value;
					this.SendPropertyChanged("TIPO_DE_PAGO_WOMPI");
					this.OnTIPO_DE_PAGO_WOMPIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTarjetaConTokenOPENPAY", DbType="VarChar(MAX)")]
		public string idTarjetaConTokenOPENPAY
		{
			get
			{
				return this._idTarjetaConTokenOPENPAY;
			}
			set
			{
				if ((this._idTarjetaConTokenOPENPAY != value))
				{
					this.OnidTarjetaConTokenOPENPAYChanging(value);
					this.SendPropertyChanging();
					this._idTarjetaConTokenOPENPAY = value;
					this.SendPropertyChanged("idTarjetaConTokenOPENPAY");
					this.OnidTarjetaConTokenOPENPAYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeviceSessionId", DbType="VarChar(MAX)")]
		public string DeviceSessionId
		{
			get
			{
				return this._DeviceSessionId;
			}
			set
			{
				if ((this._DeviceSessionId != value))
				{
					this.OnDeviceSessionIdChanging(value);
					this.SendPropertyChanging();
					this._DeviceSessionId = value;
					this.SendPropertyChanged("DeviceSessionId");
					this.OnDeviceSessionIdChanged();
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
