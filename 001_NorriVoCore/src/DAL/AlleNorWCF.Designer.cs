#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_Det")]
	public partial class gim_ModCom_Det : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intID;
		
		private System.Nullable<int> _intIDActividad;
		
		private string _strCliIdentifi;
		
		private System.Nullable<int> _intEstado;
		
		private string _strResultado;
		
		private System.Nullable<bool> _bitRenueva;
		
		private string _strRazonRenueva;
		
		private System.Nullable<System.DateTime> _dtmFecha;
		
		private System.Nullable<System.DateTime> _dtmFechaModificacion;
		
		private System.Nullable<System.DateTime> _dtmFechaEnvioAlerta;
		
		private System.Nullable<System.DateTime> _dtmFechaEnvioMail;
		
		private System.Nullable<System.DateTime> _dtmFechaEnvioSMS;

        private string _CodigoPromocional_CodPro;
        private System.Nullable<double> _PorcentajeDescuento_CodPro;
        private System.Nullable<double> _ValorDescuento_CodPro;
        private System.Nullable<System.DateTime> _FechaInicia_CodPro;
        private System.Nullable<System.DateTime> _FechaFinal_CodPro;
        private string _Estado_CodPro;

        public gim_ModCom_Det()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intID
		{
			get
			{
				return this._intID;
			}
			set
			{
				if ((this._intID != value))
				{
					this.OnintIDChanging(value);
					this.SendPropertyChanging();
					this._intID = value;
					this.SendPropertyChanged("intID");
					this.OnintIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDActividad", DbType="Int")]
		public System.Nullable<int> intIDActividad
		{
			get
			{
				return this._intIDActividad;
			}
			set
			{
				if ((this._intIDActividad != value))
				{
					this.OnintIDActividadChanging(value);
					this.SendPropertyChanging();
					this._intIDActividad = value;
					this.SendPropertyChanged("intIDActividad");
					this.OnintIDActividadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCliIdentifi", DbType="VarChar(50)")]
		public string strCliIdentifi
		{
			get
			{
				return this._strCliIdentifi;
			}
			set
			{
				if ((this._strCliIdentifi != value))
				{
					this.OnstrCliIdentifiChanging(value);
					this.SendPropertyChanging();
					this._strCliIdentifi = value;
					this.SendPropertyChanged("strCliIdentifi");
					this.OnstrCliIdentifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEstado", DbType="Int")]
		public System.Nullable<int> intEstado
		{
			get
			{
				return this._intEstado;
			}
			set
			{
				if ((this._intEstado != value))
				{
					this.OnintEstadoChanging(value);
					this.SendPropertyChanging();
					this._intEstado = value;
					this.SendPropertyChanged("intEstado");
					this.OnintEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strResultado", DbType="VarChar(MAX)")]
		public string strResultado
		{
			get
			{
				return this._strResultado;
			}
			set
			{
				if ((this._strResultado != value))
				{
					this.OnstrResultadoChanging(value);
					this.SendPropertyChanging();
					this._strResultado = value;
					this.SendPropertyChanged("strResultado");
					this.OnstrResultadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitRenueva", DbType="Bit")]
		public System.Nullable<bool> bitRenueva
		{
			get
			{
				return this._bitRenueva;
			}
			set
			{
				if ((this._bitRenueva != value))
				{
					this.OnbitRenuevaChanging(value);
					this.SendPropertyChanging();
					this._bitRenueva = value;
					this.SendPropertyChanged("bitRenueva");
					this.OnbitRenuevaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strRazonRenueva", DbType="VarChar(MAX)")]
		public string strRazonRenueva
		{
			get
			{
				return this._strRazonRenueva;
			}
			set
			{
				if ((this._strRazonRenueva != value))
				{
					this.OnstrRazonRenuevaChanging(value);
					this.SendPropertyChanging();
					this._strRazonRenueva = value;
					this.SendPropertyChanged("strRazonRenueva");
					this.OnstrRazonRenuevaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFecha
		{
			get
			{
				return this._dtmFecha;
			}
			set
			{
				if ((this._dtmFecha != value))
				{
					this.OndtmFechaChanging(value);
					this.SendPropertyChanging();
					this._dtmFecha = value;
					this.SendPropertyChanged("dtmFecha");
					this.OndtmFechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaModificacion
		{
			get
			{
				return this._dtmFechaModificacion;
			}
			set
			{
				if ((this._dtmFechaModificacion != value))
				{
					this.OndtmFechaModificacionChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaModificacion = value;
					this.SendPropertyChanged("dtmFechaModificacion");
					this.OndtmFechaModificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaEnvioAlerta", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaEnvioAlerta
		{
			get
			{
				return this._dtmFechaEnvioAlerta;
			}
			set
			{
				if ((this._dtmFechaEnvioAlerta != value))
				{
					this.OndtmFechaEnvioAlertaChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaEnvioAlerta = value;
					this.SendPropertyChanged("dtmFechaEnvioAlerta");
					this.OndtmFechaEnvioAlertaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaEnvioMail", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaEnvioMail
		{
			get
			{
				return this._dtmFechaEnvioMail;
			}
			set
			{
				if ((this._dtmFechaEnvioMail != value))
				{
					this.OndtmFechaEnvioMailChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaEnvioMail = value;
					this.SendPropertyChanged("dtmFechaEnvioMail");
					this.OndtmFechaEnvioMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaEnvioSMS", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaEnvioSMS
		{
			get
			{
				return this._dtmFechaEnvioSMS;
			}
			set
			{
				if ((this._dtmFechaEnvioSMS != value))
				{
					this.OndtmFechaEnvioSMSChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaEnvioSMS = value;
					this.SendPropertyChanged("dtmFechaEnvioSMS");
					this.OndtmFechaEnvioSMSChanged();
				}
			}

		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodigoPromocional_CodPro", DbType = "VarChar(MAX)")]
        public string CodigoPromocional_CodPro
        {
            get
            {
                return this._CodigoPromocional_CodPro;
            }
            set
            {
                if ((this._CodigoPromocional_CodPro != value))
                {
                    this.OnCodigoPromocional_CodProChanging(value);
                    this.SendPropertyChanging();
                    this._CodigoPromocional_CodPro = value;
                    this.SendPropertyChanged("CodigoPromocional_CodPro");
                    this.OnCodigoPromocional_CodProChanged();
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PorcentajeDescuento_CodPro", DbType = "Float")]
        public System.Nullable<double> PorcentajeDescuento_CodPro
        {
            get
            {
                return this._PorcentajeDescuento_CodPro;
            }
            set
            {
                if ((this._PorcentajeDescuento_CodPro != value))
                {
                    this.OnPorcentajeDescuento_CodProChanging(value);
                    this.SendPropertyChanging();
                    this._PorcentajeDescuento_CodPro = value;
                    this.SendPropertyChanged("PorcentajeDescuento_CodPro");
                    this.OnPorcentajeDescuento_CodProChanged();
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ValorDescuento_CodPro", DbType = "Float")]
        public System.Nullable<double> ValorDescuento_CodPro
        {
            get
            {
                return this._ValorDescuento_CodPro;
            }
            set
            {
                if ((this._ValorDescuento_CodPro != value))
                {
                    this.OnValorDescuento_CodProChanging(value);
                    this.SendPropertyChanging();
                    this._ValorDescuento_CodPro = value;
                    this.SendPropertyChanged("ValorDescuento_CodPro");
                    this.OnValorDescuento_CodProChanged();
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FechaInicia_CodPro", DbType = "DateTime")]
        public System.Nullable<System.DateTime> FechaInicia_CodPro
        {
            get
            {
                return this._FechaInicia_CodPro;
            }
            set
            {
                if ((this._FechaInicia_CodPro != value))
                {
                    this.OnFechaInicia_CodProChanging(value);
                    this.SendPropertyChanging();
                    this._FechaInicia_CodPro = value;
                    this.SendPropertyChanged("FechaInicia_CodPro");
                    this.OnFechaInicia_CodProChanged();
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FechaFinal_CodPro", DbType = "DateTime")]
        public System.Nullable<System.DateTime> FechaFinal_CodPro
        {
            get
            {
                return this._FechaFinal_CodPro;
            }
            set
            {
                if ((this._FechaFinal_CodPro != value))
                {
                    this.OnFechaFinal_CodProChanging(value);
                    this.SendPropertyChanging();
                    this._FechaFinal_CodPro = value;
                    this.SendPropertyChanged("FechaFinal_CodPro");
                    this.OnFechaFinal_CodProChanged();
                }
            }
        }
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Estado_CodPro", DbType = "VarChar(MAX)")]
        public string Estado_CodPro
        {
            get
            {
                return this._Estado_CodPro;
            }
            set
            {
                if ((this._Estado_CodPro != value))
                {
                    this.OnEstado_CodProChanging(value);
                    this.SendPropertyChanging();
                    this._Estado_CodPro = value;
                    this.SendPropertyChanged("Estado_CodPro");
                    this.OnEstado_CodProChanged();
                }
            }
        }

        #region Extensibility Method Definitions
        partial void OnLoaded();
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		partial void OnintIDChanging(int value);
		partial void OnintIDChanged();
		partial void OnintIDActividadChanging(System.Nullable<int> value);
		partial void OnintIDActividadChanged();
		partial void OnstrCliIdentifiChanging(string value);
		partial void OnstrCliIdentifiChanged();
		partial void OnintEstadoChanging(System.Nullable<int> value);
		partial void OnintEstadoChanged();
		partial void OnstrResultadoChanging(string value);
		partial void OnstrResultadoChanged();
		partial void OnbitRenuevaChanging(System.Nullable<bool> value);
		partial void OnbitRenuevaChanged();
		partial void OnstrRazonRenuevaChanging(string value);
		partial void OnstrRazonRenuevaChanged();
		partial void OndtmFechaChanging(System.Nullable<System.DateTime> value);
		partial void OndtmFechaChanged();
		partial void OndtmFechaModificacionChanging(System.Nullable<System.DateTime> value);
		partial void OndtmFechaModificacionChanged();
		partial void OndtmFechaEnvioAlertaChanging(System.Nullable<System.DateTime> value);
		partial void OndtmFechaEnvioAlertaChanged();
		partial void OndtmFechaEnvioMailChanging(System.Nullable<System.DateTime> value);
		partial void OndtmFechaEnvioMailChanged();
		partial void OndtmFechaEnvioSMSChanging(System.Nullable<System.DateTime> value);
		partial void OndtmFechaEnvioSMSChanged();

        partial void OnCodigoPromocional_CodProChanging(string value);
        partial void OnCodigoPromocional_CodProChanged();
        partial void OnPorcentajeDescuento_CodProChanging(System.Nullable<double> value);
        partial void OnPorcentajeDescuento_CodProChanged();
        partial void OnValorDescuento_CodProChanging(System.Nullable<double> value);
        partial void OnValorDescuento_CodProChanged();
        partial void OnFechaInicia_CodProChanging(System.Nullable<System.DateTime> value);
        partial void OnFechaInicia_CodProChanged();
        partial void OnFechaFinal_CodProChanging(System.Nullable<System.DateTime> value);
        partial void OnFechaFinal_CodProChanged();
        partial void OnEstado_CodProChanging(string value);
        partial void OnEstado_CodProChanged();
        #endregion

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

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.gim_plataformasSMS")]
    public partial class gim_plataformasSMS : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _int_codigoPFM;

        private string _str_nombrePFM;

        private string _str_urlPFM;

        private System.Nullable<bool> _bit_estado;

        public gim_plataformasSMS()
        {
            OnCreated();
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_int_codigoPFM", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int int_codigoPFM
        {
            get
            {
                return this._int_codigoPFM;
            }
            set
            {
                if ((this._int_codigoPFM != value))
                {
                    this.Onint_codigoPFMChanging(value);
                    this.SendPropertyChanging();
                    this._int_codigoPFM = value;
                    this.SendPropertyChanged("int_codigoPFM");
                    this.Onint_codigoPFMChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_str_nombrePFM", DbType = "VarChar(50)")]
        public string str_nombrePFM
        {
            get
            {
                return this._str_nombrePFM;
            }
            set
            {
                if ((this._str_nombrePFM != value))
                {
                    this.Onstr_nombrePFMChanging(value);
                    this.SendPropertyChanging();
                    this._str_nombrePFM = value;
                    this.SendPropertyChanged("str_nombrePFM");
                    this.Onstr_nombrePFMChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_str_urlPFM", DbType = "VarChar(MAX)")]
        public string str_urlPFM
        {
            get
            {
                return this._str_urlPFM;
            }
            set
            {
                if ((this._str_urlPFM != value))
                {
                    this.Onstr_urlPFMChanging(value);
                    this.SendPropertyChanging();
                    this._str_urlPFM = value;
                    this.SendPropertyChanged("str_urlPFM");
                    this.Onstr_urlPFMChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_bit_estado", DbType = "Bit")]
        public System.Nullable<bool> bit_estado
        {
            get
            {
                return this._bit_estado;
            }
            set
            {
                if ((this._bit_estado != value))
                {
                    this.Onbit_estadoChanging(value);
                    this.SendPropertyChanging();
                    this._bit_estado = value;
                    this.SendPropertyChanged("bit_estado");
                    this.Onbit_estadoChanged();
                }
            }
        }

        #region Extensibility Method Definitions
        partial void OnLoaded();
        partial void OnValidate(System.Data.Linq.ChangeAction action);
        partial void OnCreated();
        partial void Onint_codigoPFMChanging(int value);
        partial void Onint_codigoPFMChanged();
        partial void Onstr_nombrePFMChanging(string value);
        partial void Onstr_nombrePFMChanged();
        partial void Onstr_urlPFMChanging(string value);
        partial void Onstr_urlPFMChanged();
        partial void Onbit_estadoChanging(System.Nullable<bool> value);
        partial void Onbit_estadoChanged();
        #endregion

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
