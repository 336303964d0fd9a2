#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_con_fac_esp")]
	public class gim_con_fac_esp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _con_con_fac;
		
		private System.Nullable<int> _num_fac_con;
		
		private System.Nullable<System.DateTime> _fec_ini_con;
		
		private System.Nullable<System.DateTime> _fec_ter_con;
		
		private bool _des_con;
		
		private string _desc_mot_cong;
		
		private int _con_esp_modificado;
		
		private System.Nullable<int> _con_esp_sede;
		
		private int _con_intfkSucursal;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_con_fac_esp()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_con_con_fac", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int con_con_fac
		{
			get
			{
				return this._con_con_fac;
			}
			set
			{
				if ((this._con_con_fac != value))
				{
					this.SendPropertyChanging();
					this._con_con_fac = value;
					this.SendPropertyChanged("con_con_fac");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_fac_con", DbType="Int")]
		public System.Nullable<int> num_fac_con
		{
			get
			{
				return this._num_fac_con;
			}
			set
			{
				if ((this._num_fac_con != value))
				{
					this.SendPropertyChanging();
					this._num_fac_con = value;
					this.SendPropertyChanged("num_fac_con");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fec_ini_con", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> fec_ini_con
		{
			get
			{
				return this._fec_ini_con;
			}
			set
			{
				if ((this._fec_ini_con != value))
				{
					this.SendPropertyChanging();
					this._fec_ini_con = value;
					this.SendPropertyChanged("fec_ini_con");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fec_ter_con", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> fec_ter_con
		{
			get
			{
				return this._fec_ter_con;
			}
			set
			{
				if ((this._fec_ter_con != value))
				{
					this.SendPropertyChanging();
					this._fec_ter_con = value;
					this.SendPropertyChanged("fec_ter_con");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_des_con", DbType="Bit NOT NULL")]
		public bool des_con
		{
			get
			{
				return this._des_con;
			}
			set
			{
				if ((this._des_con != value))
				{
					this.SendPropertyChanging();
					this._des_con = value;
					this.SendPropertyChanged("des_con");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_desc_mot_cong", DbType="VarChar(400)")]
		public string desc_mot_cong
		{
			get
			{
				return this._desc_mot_cong;
			}
			set
			{
				if ((this._desc_mot_cong != value))
				{
					this.SendPropertyChanging();
					this._desc_mot_cong = value;
					this.SendPropertyChanged("desc_mot_cong");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_con_esp_modificado", DbType="Int NOT NULL")]
		public int con_esp_modificado
		{
			get
			{
				return this._con_esp_modificado;
			}
			set
			{
				if ((this._con_esp_modificado != value))
				{
					this.SendPropertyChanging();
					this._con_esp_modificado = value;
					this.SendPropertyChanged("con_esp_modificado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_con_esp_sede", DbType="Int")]
		public System.Nullable<int> con_esp_sede
		{
			get
			{
				return this._con_esp_sede;
			}
			set
			{
				if ((this._con_esp_sede != value))
				{
					this.SendPropertyChanging();
					this._con_esp_sede = value;
					this.SendPropertyChanged("con_esp_sede");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_con_intfkSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int con_intfkSucursal
		{
			get
			{
				return this._con_intfkSucursal;
			}
			set
			{
				if ((this._con_intfkSucursal != value))
				{
					this.SendPropertyChanging();
					this._con_intfkSucursal = value;
					this.SendPropertyChanged("con_intfkSucursal");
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
