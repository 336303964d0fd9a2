namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_cobro")]
	public partial class gim_detalle_cobro
	{
		
		private int _det_numero;
		
		private System.Nullable<int> _det_numero_factura;
		
		private System.Nullable<int> _det_codigo_cobro;
		
		private System.Nullable<short> _det_codigo_pago;
		
		private System.Nullable<double> _det_valor_pago;
		
		private byte _det_sucursal;
		
		private bool _det_modificado;
		
		private System.Nullable<int> _det_sede;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Ondet_numeroChanging(int value);
    partial void Ondet_numeroChanged();
    partial void Ondet_numero_facturaChanging(System.Nullable<int> value);
    partial void Ondet_numero_facturaChanged();
    partial void Ondet_codigo_cobroChanging(System.Nullable<int> value);
    partial void Ondet_codigo_cobroChanged();
    partial void Ondet_codigo_pagoChanging(System.Nullable<short> value);
    partial void Ondet_codigo_pagoChanged();
    partial void Ondet_valor_pagoChanging(System.Nullable<double> value);
    partial void Ondet_valor_pagoChanged();
    partial void Ondet_sucursalChanging(byte value);
    partial void Ondet_sucursalChanged();
    partial void Ondet_modificadoChanging(bool value);
    partial void Ondet_modificadoChanged();
    partial void Ondet_sedeChanging(System.Nullable<int> value);
    partial void Ondet_sedeChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    #endregion
		
		public gim_detalle_cobro()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_numero", DbType="Int NOT NULL")]
		public int det_numero
		{
			get
			{
				return this._det_numero;
			}
			set
			{
				if ((this._det_numero != value))
				{
					this.Ondet_numeroChanging(value);
					this._det_numero = value;
					this.Ondet_numeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_numero_factura", DbType="Int")]
		public System.Nullable<int> det_numero_factura
		{
			get
			{
				return this._det_numero_factura;
			}
			set
			{
				if ((this._det_numero_factura != value))
				{
					this.Ondet_numero_facturaChanging(value);
					this._det_numero_factura = value;
					this.Ondet_numero_facturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_codigo_cobro", DbType="Int")]
		public System.Nullable<int> det_codigo_cobro
		{
			get
			{
				return this._det_codigo_cobro;
			}
			set
			{
				if ((this._det_codigo_cobro != value))
				{
					this.Ondet_codigo_cobroChanging(value);
					this._det_codigo_cobro = value;
					this.Ondet_codigo_cobroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_codigo_pago", DbType="SmallInt")]
		public System.Nullable<short> det_codigo_pago
		{
			get
			{
				return this._det_codigo_pago;
			}
			set
			{
				if ((this._det_codigo_pago != value))
				{
					this.Ondet_codigo_pagoChanging(value);
					this._det_codigo_pago = value;
					this.Ondet_codigo_pagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_valor_pago", DbType="Float")]
		public System.Nullable<double> det_valor_pago
		{
			get
			{
				return this._det_valor_pago;
			}
			set
			{
				if ((this._det_valor_pago != value))
				{
					this.Ondet_valor_pagoChanging(value);
					this._det_valor_pago = value;
					this.Ondet_valor_pagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_sucursal", DbType="TinyInt NOT NULL")]
		public byte det_sucursal
		{
			get
			{
				return this._det_sucursal;
			}
			set
			{
				if ((this._det_sucursal != value))
				{
					this.Ondet_sucursalChanging(value);
					this._det_sucursal = value;
					this.Ondet_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_modificado", DbType="Bit NOT NULL")]
		public bool det_modificado
		{
			get
			{
				return this._det_modificado;
			}
			set
			{
				if ((this._det_modificado != value))
				{
					this.Ondet_modificadoChanging(value);
					this._det_modificado = value;
					this.Ondet_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_sede", DbType="Int")]
		public System.Nullable<int> det_sede
		{
			get
			{
				return this._det_sede;
			}
			set
			{
				if ((this._det_sede != value))
				{
					this.Ondet_sedeChanging(value);
					this._det_sede = value;
					this.Ondet_sedeChanged();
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
	}
}
#pragma warning restore 1591
