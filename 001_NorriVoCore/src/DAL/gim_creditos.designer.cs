namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_creditos")]
	public partial class gim_creditos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cre_numero;
		
		private System.Nullable<double> _cre_identifi;
		
		private System.Nullable<int> _cre_factura;
		
		private System.Nullable<System.DateTime> _cre_fecha;
		
		private System.Nullable<System.DateTime> _cre_fecharealpago;
		
		private System.Nullable<double> _cre_valor;
		
		private System.Nullable<double> _cre_valor_abono;
		
		private bool _cre_pagado;
		
		private bool _cre_anulado;
		
		private int _cre_sucursal;
		
		private int _cre_modificado;
		
		private System.Nullable<int> _cre_sede;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private int _cre_fkdia_codigo;
		
		private System.Nullable<bool> _cre_bitIsRegistration;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Oncre_numeroChanging(int value);
    partial void Oncre_numeroChanged();
    partial void Oncre_identifiChanging(System.Nullable<double> value);
    partial void Oncre_identifiChanged();
    partial void Oncre_facturaChanging(System.Nullable<int> value);
    partial void Oncre_facturaChanged();
    partial void Oncre_fechaChanging(System.Nullable<System.DateTime> value);
    partial void Oncre_fechaChanged();
    partial void Oncre_fecharealpagoChanging(System.Nullable<System.DateTime> value);
    partial void Oncre_fecharealpagoChanged();
    partial void Oncre_valorChanging(System.Nullable<double> value);
    partial void Oncre_valorChanged();
    partial void Oncre_valor_abonoChanging(System.Nullable<double> value);
    partial void Oncre_valor_abonoChanged();
    partial void Oncre_pagadoChanging(bool value);
    partial void Oncre_pagadoChanged();
    partial void Oncre_anuladoChanging(bool value);
    partial void Oncre_anuladoChanged();
    partial void Oncre_sucursalChanging(int value);
    partial void Oncre_sucursalChanged();
    partial void Oncre_modificadoChanging(int value);
    partial void Oncre_modificadoChanged();
    partial void Oncre_sedeChanging(System.Nullable<int> value);
    partial void Oncre_sedeChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Oncre_fkdia_codigoChanging(int value);
    partial void Oncre_fkdia_codigoChanged();
    partial void Oncre_bitIsRegistrationChanging(System.Nullable<bool> value);
    partial void Oncre_bitIsRegistrationChanged();
    #endregion
		
    #pragma warning disable 0067
    public event PropertyChangingEventHandler PropertyChanging;
		#pragma warning restore 0067
		
    #pragma warning disable 0067
    public event PropertyChangedEventHandler PropertyChanged;
		#pragma warning restore 0067
		
		public gim_creditos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cre_numero
		{
			get
			{
				return this._cre_numero;
			}
			set
			{
				if ((this._cre_numero != value))
				{
					this.Oncre_numeroChanging(value);
					this.SendPropertyChanging();
					this._cre_numero = value;
					this.SendPropertyChanged("cre_numero");
					this.Oncre_numeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_identifi", DbType="Float")]
		public System.Nullable<double> cre_identifi
		{
			get
			{
				return this._cre_identifi;
			}
			set
			{
				if ((this._cre_identifi != value))
				{
					this.Oncre_identifiChanging(value);
					this.SendPropertyChanging();
					this._cre_identifi = value;
					this.SendPropertyChanged("cre_identifi");
					this.Oncre_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_factura", DbType="Int")]
		public System.Nullable<int> cre_factura
		{
			get
			{
				return this._cre_factura;
			}
			set
			{
				if ((this._cre_factura != value))
				{
					this.Oncre_facturaChanging(value);
					this.SendPropertyChanging();
					this._cre_factura = value;
					this.SendPropertyChanged("cre_factura");
					this.Oncre_facturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> cre_fecha
		{
			get
			{
				return this._cre_fecha;
			}
			set
			{
				if ((this._cre_fecha != value))
				{
					this.Oncre_fechaChanging(value);
					this.SendPropertyChanging();
					this._cre_fecha = value;
					this.SendPropertyChanged("cre_fecha");
					this.Oncre_fechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_fecharealpago", DbType="DateTime")]
		public System.Nullable<System.DateTime> cre_fecharealpago
		{
			get
			{
				return this._cre_fecharealpago;
			}
			set
			{
				if ((this._cre_fecharealpago != value))
				{
					this.Oncre_fecharealpagoChanging(value);
					this.SendPropertyChanging();
					this._cre_fecharealpago = value;
					this.SendPropertyChanged("cre_fecharealpago");
					this.Oncre_fecharealpagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_valor", DbType="Float")]
		public System.Nullable<double> cre_valor
		{
			get
			{
				return this._cre_valor;
			}
			set
			{
				if ((this._cre_valor != value))
				{
					this.Oncre_valorChanging(value);
					this.SendPropertyChanging();
					this._cre_valor = value;
					this.SendPropertyChanged("cre_valor");
					this.Oncre_valorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_valor_abono", DbType="Float")]
		public System.Nullable<double> cre_valor_abono
		{
			get
			{
				return this._cre_valor_abono;
			}
			set
			{
				if ((this._cre_valor_abono != value))
				{
					this.Oncre_valor_abonoChanging(value);
					this.SendPropertyChanging();
					this._cre_valor_abono = value;
					this.SendPropertyChanged("cre_valor_abono");
					this.Oncre_valor_abonoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_pagado", DbType="Bit NOT NULL")]
		public bool cre_pagado
		{
			get
			{
				return this._cre_pagado;
			}
			set
			{
				if ((this._cre_pagado != value))
				{
					this.Oncre_pagadoChanging(value);
					this.SendPropertyChanging();
					this._cre_pagado = value;
					this.SendPropertyChanged("cre_pagado");
					this.Oncre_pagadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_anulado", DbType="Bit NOT NULL")]
		public bool cre_anulado
		{
			get
			{
				return this._cre_anulado;
			}
			set
			{
				if ((this._cre_anulado != value))
				{
					this.Oncre_anuladoChanging(value);
					this.SendPropertyChanging();
					this._cre_anulado = value;
					this.SendPropertyChanged("cre_anulado");
					this.Oncre_anuladoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cre_sucursal
		{
			get
			{
				return this._cre_sucursal;
			}
			set
			{
				if ((this._cre_sucursal != value))
				{
					this.Oncre_sucursalChanging(value);
					this.SendPropertyChanging();
					this._cre_sucursal = value;
					this.SendPropertyChanged("cre_sucursal");
					this.Oncre_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_modificado", DbType="Int NOT NULL")]
		public int cre_modificado
		{
			get
			{
				return this._cre_modificado;
			}
			set
			{
				if ((this._cre_modificado != value))
				{
					this.Oncre_modificadoChanging(value);
					this.SendPropertyChanging();
					this._cre_modificado = value;
					this.SendPropertyChanged("cre_modificado");
					this.Oncre_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_sede", DbType="Int")]
		public System.Nullable<int> cre_sede
		{
			get
			{
				return this._cre_sede;
			}
			set
			{
				if ((this._cre_sede != value))
				{
					this.Oncre_sedeChanging(value);
					this.SendPropertyChanging();
					this._cre_sede = value;
					this.SendPropertyChanged("cre_sede");
					this.Oncre_sedeChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_fkdia_codigo", DbType="Int NOT NULL")]
		public int cre_fkdia_codigo
		{
			get
			{
				return this._cre_fkdia_codigo;
			}
			set
			{
				if ((this._cre_fkdia_codigo != value))
				{
					this.Oncre_fkdia_codigoChanging(value);
					this.SendPropertyChanging();
					this._cre_fkdia_codigo = value;
					this.SendPropertyChanged("cre_fkdia_codigo");
					this.Oncre_fkdia_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cre_bitIsRegistration", DbType="Bit")]
		public System.Nullable<bool> cre_bitIsRegistration
		{
			get
			{
				return this._cre_bitIsRegistration;
			}
			set
			{
				if ((this._cre_bitIsRegistration != value))
				{
					this.Oncre_bitIsRegistrationChanging(value);
					this.SendPropertyChanging();
					this._cre_bitIsRegistration = value;
					this.SendPropertyChanged("cre_bitIsRegistration");
					this.Oncre_bitIsRegistrationChanged();
				}
			}
		}
		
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
