/*
 * Maps rows of dbo.gim_megas to objects that LINQ to SQL can load, track and write back, with each
 * row identified by intmeg_Fknumero_transaccion together with cdgimnasio. Each setter compares the
 * new value against its backing field and acts only on a real change. It raises PropertyChanging
 * before storing and PropertyChanged with the member's name afterwards, which is the order a
 * DataContext needs to keep the pre-change values for its UPDATE. Database reads fill the private
 * fields named in each Storage argument directly, so no events fire while rows are materialised.
 * Eight columns are non-nullable, and only the two Bit flags map to nullable booleans.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_megas")]
	public class gim_megas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intmeg_Fknumero_transaccion;
		
		private int _intmeg_puntos;
		
		private string _strmeg_tipotrasaccion;
		
		private System.DateTime _datmeg_fecha_compra;
		
		private System.Nullable<bool> _bitmeg_modificado;
		
		private int _intmeg_sucursal_transaccion;
		
		private string _intmeg_identifi_cliente;

		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;

		public gim_megas()
		{
		}
		
		/// <summary>
		/// This is one key part, shared with cdgimnasio, so the same transaction number may appear
		/// once for each cdgimnasio value. Changing either key part after the object is attached
		/// makes SubmitChanges fail, because key members define the object's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intmeg_Fknumero_transaccion", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intmeg_Fknumero_transaccion
		{
			get
			{
				return this._intmeg_Fknumero_transaccion;
			}
			set
			{
				if ((this._intmeg_Fknumero_transaccion != value))
				{
					this.SendPropertyChanging();
					this._intmeg_Fknumero_transaccion = value;
					this.SendPropertyChanged("intmeg_Fknumero_transaccion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intmeg_puntos", DbType="Int NOT NULL")]
		public int intmeg_puntos
		{
			get
			{
				return this._intmeg_puntos;
			}
			set
			{
				if ((this._intmeg_puntos != value))
				{
					this.SendPropertyChanging();
					this._intmeg_puntos = value;
					this.SendPropertyChanged("intmeg_puntos");
				}
			}
		}
		
		/// <summary>
		/// This column is mapped as NVarChar, while the other text columns of this class are
		/// VarChar, so it stores Unicode text. The setter checks neither null nor the 50-character
		/// limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strmeg_tipotrasaccion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strmeg_tipotrasaccion
		{
			get
			{
				return this._strmeg_tipotrasaccion;
			}
			set
			{
				if ((this._strmeg_tipotrasaccion != value))
				{
					this.SendPropertyChanging();
					this._strmeg_tipotrasaccion = value;
					this.SendPropertyChanged("strmeg_tipotrasaccion");
				}
			}
		}
		
		/// <summary>
		/// The property is a plain, non-nullable DateTime, so a new object starts at
		/// DateTime.MinValue until it is set. DateTime equality compares ticks only, so assigning
		/// the same instant with a different DateTimeKind raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datmeg_fecha_compra", DbType="DateTime NOT NULL")]
		public System.DateTime datmeg_fecha_compra
		{
			get
			{
				return this._datmeg_fecha_compra;
			}
			set
			{
				if ((this._datmeg_fecha_compra != value))
				{
					this.SendPropertyChanging();
					this._datmeg_fecha_compra = value;
					this.SendPropertyChanged("datmeg_fecha_compra");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitmeg_modificado", DbType="Bit")]
		public System.Nullable<bool> bitmeg_modificado
		{
			get
			{
				return this._bitmeg_modificado;
			}
			set
			{
				// When comparing nullable bools, false and null count as different. Switching from
				// null to false therefore raises both events and marks the object as changed.
				if ((this._bitmeg_modificado != value))
				{
					this.SendPropertyChanging();
					this._bitmeg_modificado = value;
					this.SendPropertyChanged("bitmeg_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intmeg_sucursal_transaccion", DbType="Int NOT NULL")]
		public int intmeg_sucursal_transaccion
		{
			get
			{
				return this._intmeg_sucursal_transaccion;
			}
			set
			{
				if ((this._intmeg_sucursal_transaccion != value))
				{
					this.SendPropertyChanging();
					this._intmeg_sucursal_transaccion = value;
					this.SendPropertyChanged("intmeg_sucursal_transaccion");
				}
			}
		}
		
		/// <summary>
		/// The property is typed string and mapped to VarChar(15) NOT NULL, so the setter compares
		/// it by characters, not numerically. The setter enforces neither the length limit nor the
		/// non-null rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intmeg_identifi_cliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string intmeg_identifi_cliente
		{
			get
			{
				return this._intmeg_identifi_cliente;
			}
			set
			{
				if ((this._intmeg_identifi_cliente != value))
				{
					this.SendPropertyChanging();
					this._intmeg_identifi_cliente = value;
					this.SendPropertyChanged("intmeg_identifi_cliente");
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
