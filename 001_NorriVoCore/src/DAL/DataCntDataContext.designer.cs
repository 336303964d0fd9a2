namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_usuarios")]
	public class gim_usuarios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _usu_documento;
		
		private string _usu_usuario;
		
		private string _usu_contrasena;
		
		private int _usu_perfil;
		
		private System.Nullable<int> _usu_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _nombre;
		
		private string _email;
		
		private string _estado;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _claveTemporal;
		
		private System.Nullable<System.DateTime> _fechaCodigoDobleFactorValidoHasta;
		
		private string _codigoDobleFactor;
		
		private System.Nullable<System.DateTime> _fechaAceptacionTerminosCondiciones;

		private bool? _bitAceptaTerminosCondiciones;

		private EntitySet<Gym_User_Social_Network> _Gym_User_Social_Network;

		public gim_usuarios()
		{
			this._Gym_User_Social_Network = new EntitySet<Gym_User_Social_Network>(new Action<Gym_User_Social_Network>(this.attach_Gym_User_Social_Network), new Action<Gym_User_Social_Network>(this.detach_Gym_User_Social_Network));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_documento", DbType="VarChar(15) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string usu_documento
		{
			get
			{
				return this._usu_documento;
			}
			set
			{
				if ((this._usu_documento != value))
				{
					this.SendPropertyChanging();
					this._usu_documento = value;
					this.SendPropertyChanged("usu_documento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_usuario", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string usu_usuario
		{
			get
			{
				return this._usu_usuario;
			}
			set
			{
				if ((this._usu_usuario != value))
				{
					this.SendPropertyChanging();
					this._usu_usuario = value;
					this.SendPropertyChanged("usu_usuario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_contrasena", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string usu_contrasena
		{
			get
			{
				return this._usu_contrasena;
			}
			set
			{
				if ((this._usu_contrasena != value))
				{
					this.SendPropertyChanging();
					this._usu_contrasena = value;
					this.SendPropertyChanged("usu_contrasena");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_perfil", DbType="Int NOT NULL")]
		public int usu_perfil
		{
			get
			{
				return this._usu_perfil;
			}
			set
			{
				if ((this._usu_perfil != value))
				{
					this.SendPropertyChanging();
					this._usu_perfil = value;
					this.SendPropertyChanged("usu_perfil");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_modificado", DbType="Int")]
		public System.Nullable<int> usu_modificado
		{
			get
			{
				return this._usu_modificado;
			}
			set
			{
				if ((this._usu_modificado != value))
				{
					this.SendPropertyChanging();
					this._usu_modificado = value;
					this.SendPropertyChanged("usu_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre", DbType="NVarChar(250)")]
		public string nombre
		{
			get
			{
				return this._nombre;
			}
			set
			{
				if ((this._nombre != value))
				{
					this.SendPropertyChanging();
					this._nombre = value;
					this.SendPropertyChanged("nombre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="NVarChar(250)")]
		public string email
		{
			get
			{
				return this._email;
			}
			set
			{
				if ((this._email != value))
				{
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="NVarChar(10)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_claveTemporal", DbType="Bit")]
		public System.Nullable<bool> claveTemporal
		{
			get
			{
				return this._claveTemporal;
			}
			set
			{
				if ((this._claveTemporal != value))
				{
					this.SendPropertyChanging();
					this._claveTemporal = value;
					this.SendPropertyChanged("claveTemporal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaCodigoDobleFactorValidoHasta", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaCodigoDobleFactorValidoHasta
		{
			get
			{
				return this._fechaCodigoDobleFactorValidoHasta;
			}
			set
			{
				if ((this._fechaCodigoDobleFactorValidoHasta != value))
				{
					this.SendPropertyChanging();
					this._fechaCodigoDobleFactorValidoHasta = value;
					this.SendPropertyChanged("fechaCodigoDobleFactorValidoHasta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigoDobleFactor", DbType="VarChar(10)")]
		public string codigoDobleFactor
		{
			get
			{
				return this._codigoDobleFactor;
			}
			set
			{
				if ((this._codigoDobleFactor != value))
				{
					this.SendPropertyChanging();
					this._codigoDobleFactor = value;
					this.SendPropertyChanged("codigoDobleFactor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaAceptacionTerminosCondiciones", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaAceptacionTerminosCondiciones
		{
			get
			{
				return this._fechaAceptacionTerminosCondiciones;
			}
			set
			{
				if ((this._fechaAceptacionTerminosCondiciones != value))
				{
					this.SendPropertyChanging();
					this._fechaAceptacionTerminosCondiciones = value;
					this.SendPropertyChanged("fechaAceptacionTerminosCondiciones");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAceptaTerminosCondiciones", DbType="Bit")]
		public System.Nullable<bool> bitAceptaTerminosCondiciones
		{
			get
			{
				return this._bitAceptaTerminosCondiciones;
			}
			set
			{
				if ((this._bitAceptaTerminosCondiciones != value))
				{
					this.SendPropertyChanging();
					this._bitAceptaTerminosCondiciones = value;
					this.SendPropertyChanged("bitAceptaTerminosCondiciones");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_usuarios_Gym_User_Social_Network", Storage="_Gym_User_Social_Network", ThisKey="usu_documento", OtherKey="userId")]
		public EntitySet<Gym_User_Social_Network> Gym_User_Social_Network
		{
			get
			{
				return this._Gym_User_Social_Network;
			}
			set
			{
				this._Gym_User_Social_Network.Assign(value);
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
		
		private void attach_Gym_User_Social_Network(Gym_User_Social_Network entity)
		{
			this.SendPropertyChanging();
			entity.gim_usuarios = this;
		}
		
		private void detach_Gym_User_Social_Network(Gym_User_Social_Network entity)
		{
			this.SendPropertyChanging();
			entity.gim_usuarios = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AppStreamingClass")]
	public class AppStreamingClass : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private System.Nullable<int> _cdgimnasio;
		
		private string _url;
		
		private System.Nullable<int> _cdhorario_clase;
		
		private System.Nullable<bool> _state;

		private System.Nullable<System.DateTime> _date;

		private System.Nullable<bool> _bitSoloClienteConReserva;

		private System.Nullable<bool> _bitClienteConPlanAsociado;

		private System.Nullable<bool> _bitClienteconPlanvig;

		private System.Nullable<bool> _bitCrearConfigAllenor;

		public AppStreamingClass()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_url", DbType="VarChar(MAX)")]
		public string url
		{
			get
			{
				return this._url;
			}
			set
			{
				if ((this._url != value))
				{
					this.SendPropertyChanging();
					this._url = value;
					this.SendPropertyChanged("url");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int")]
		public System.Nullable<int> cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this.SendPropertyChanging();
					this._cdhorario_clase = value;
					this.SendPropertyChanged("cdhorario_clase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit")]
		public System.Nullable<bool> state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_date", DbType="DateTime")]
		public System.Nullable<System.DateTime> date
		{
			get
			{
				return this._date;
			}
			set
			{
				if ((this._date != value))
				{
					this.SendPropertyChanging();
					this._date = value;
					this.SendPropertyChanged("date");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSoloClienteConReserva", DbType="Bit")]
		public System.Nullable<bool> bitSoloClienteConReserva
		{
			get
			{
				return this._bitSoloClienteConReserva;
			}
			set
			{
				if ((this._bitSoloClienteConReserva != value))
				{
					this.SendPropertyChanging();
					this._bitSoloClienteConReserva = value;
					this.SendPropertyChanged("bitSoloClienteConReserva");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitClienteConPlanAsociado", DbType="Bit")]
		public System.Nullable<bool> bitClienteConPlanAsociado
		{
			get
			{
				return this._bitClienteConPlanAsociado;
			}
			set
			{
				if ((this._bitClienteConPlanAsociado != value))
				{
					this.SendPropertyChanging();
					this._bitClienteConPlanAsociado = value;
					this.SendPropertyChanged("bitClienteConPlanAsociado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitClienteconPlanvig", DbType="Bit")]
		public System.Nullable<bool> bitClienteconPlanvig
		{
			get
			{
				return this._bitClienteconPlanvig;
			}
			set
			{
				if ((this._bitClienteconPlanvig != value))
				{
					this.SendPropertyChanging();
					this._bitClienteconPlanvig = value;
					this.SendPropertyChanged("bitClienteconPlanvig");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCrearConfigAllenor", DbType="Bit")]
		public System.Nullable<bool> bitCrearConfigAllenor
		{
			get
			{
				return this._bitCrearConfigAllenor;
			}
			set
			{
				if ((this._bitCrearConfigAllenor != value))
				{
					this.SendPropertyChanging();
					this._bitCrearConfigAllenor = value;
					this.SendPropertyChanged("bitCrearConfigAllenor");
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
