#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_tipo_empleado")]
	public class gim_tipo_empleado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _cdgimnasio;
		
		private int _tipoemp_codigo;
		
		private string _tipoemp_descripcion;
		
		private System.Nullable<bool> _tipoemp_coequipero;
		
		private System.Nullable<int> _tipoemp_prerequisito_liqinct;
		
		private System.Nullable<int> _tipoemp_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<bool> _tipoemp_AfecDNL;

		private System.Nullable<bool> _tipoemp_estado;

		public gim_tipo_empleado()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tipoemp_codigo
		{
			get
			{
				return this._tipoemp_codigo;
			}
			set
			{
				if ((this._tipoemp_codigo != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_codigo = value;
					this.SendPropertyChanged("tipoemp_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_descripcion", DbType="VarChar(50)")]
		public string tipoemp_descripcion
		{
			get
			{
				return this._tipoemp_descripcion;
			}
			set
			{
				if ((this._tipoemp_descripcion != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_descripcion = value;
					this.SendPropertyChanged("tipoemp_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_coequipero", DbType="Bit")]
		public System.Nullable<bool> tipoemp_coequipero
		{
			get
			{
				return this._tipoemp_coequipero;
			}
			set
			{
				if ((this._tipoemp_coequipero != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_coequipero = value;
					this.SendPropertyChanged("tipoemp_coequipero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_prerequisito_liqinct", DbType="Int")]
		public System.Nullable<int> tipoemp_prerequisito_liqinct
		{
			get
			{
				return this._tipoemp_prerequisito_liqinct;
			}
			set
			{
				if ((this._tipoemp_prerequisito_liqinct != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_prerequisito_liqinct = value;
					this.SendPropertyChanged("tipoemp_prerequisito_liqinct");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_modificado", DbType="Int")]
		public System.Nullable<int> tipoemp_modificado
		{
			get
			{
				return this._tipoemp_modificado;
			}
			set
			{
				if ((this._tipoemp_modificado != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_modificado = value;
					this.SendPropertyChanged("tipoemp_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_AfecDNL", DbType="Bit")]
		public System.Nullable<bool> tipoemp_AfecDNL
		{
			get
			{
				return this._tipoemp_AfecDNL;
			}
			set
			{
				if ((this._tipoemp_AfecDNL != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_AfecDNL = value;
					this.SendPropertyChanged("tipoemp_AfecDNL");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoemp_estado", DbType="Bit")]
		public System.Nullable<bool> tipoemp_estado
		{
			get
			{
				return this._tipoemp_estado;
			}
			set
			{
				if ((this._tipoemp_estado != value))
				{
					this.SendPropertyChanging();
					this._tipoemp_estado = value;
					this.SendPropertyChanged("tipoemp_estado");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_tipo_gasto")]
	public class gim_tipo_gasto : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _tg_codigo;
		private string _tg_descripcion;
		private int _cdgimnasio;
		public gim_tipo_gasto()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tg_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tg_codigo
		{
			get
			{
				return this._tg_codigo;
			}
			set
			{
				if ((this._tg_codigo != value))
				{
					this.SendPropertyChanging();
					this._tg_codigo = value;
					this.SendPropertyChanged("tg_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tg_descripcion", DbType="VarChar(MAX)")]
		public string tg_descripcion
		{
			get
			{
				return this._tg_descripcion;
			}
			set
			{
				if ((this._tg_descripcion != value))
				{
					this.SendPropertyChanging();
					this._tg_descripcion = value;
					this.SendPropertyChanged("tg_descripcion");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_tipo_identificacion")]
	public class gim_tipo_identificacion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tipoiden_codigo;
		
		private string _tipoiden_descripc;
		
		private System.Nullable<int> _tipoiden_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _bool_Modificado_Medisoft;
		
		private string _bits_replica;
		
		private string _tipoiden_equivalencia;

		public gim_tipo_identificacion()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoiden_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tipoiden_codigo
		{
			get
			{
				return this._tipoiden_codigo;
			}
			set
			{
				if ((this._tipoiden_codigo != value))
				{
					this.SendPropertyChanging();
					this._tipoiden_codigo = value;
					this.SendPropertyChanged("tipoiden_codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoiden_descripc", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string tipoiden_descripc
		{
			get
			{
				return this._tipoiden_descripc;
			}
			set
			{
				if ((this._tipoiden_descripc != value))
				{
					this.SendPropertyChanging();
					this._tipoiden_descripc = value;
					this.SendPropertyChanged("tipoiden_descripc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoiden_modificado", DbType="Int")]
		public System.Nullable<int> tipoiden_modificado
		{
			get
			{
				return this._tipoiden_modificado;
			}
			set
			{
				if ((this._tipoiden_modificado != value))
				{
					this.SendPropertyChanging();
					this._tipoiden_modificado = value;
					this.SendPropertyChanged("tipoiden_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_Modificado_Medisoft", DbType="Bit")]
		public System.Nullable<bool> bool_Modificado_Medisoft
		{
			get
			{
				return this._bool_Modificado_Medisoft;
			}
			set
			{
				if ((this._bool_Modificado_Medisoft != value))
				{
					this.SendPropertyChanging();
					this._bool_Modificado_Medisoft = value;
					this.SendPropertyChanged("bool_Modificado_Medisoft");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoiden_equivalencia", DbType="VarChar(15)")]
		public string tipoiden_equivalencia
		{
			get
			{
				return this._tipoiden_equivalencia;
			}
			set
			{
				if ((this._tipoiden_equivalencia != value))
				{
					this.SendPropertyChanging();
					this._tipoiden_equivalencia = value;
					this.SendPropertyChanged("tipoiden_equivalencia");
				}
			}
		}
		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;
		#endregion
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_TiposDeUsoEquivalencias")]
	public class gim_TiposDeUsoEquivalencias : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tipEqui_intPKCodigo;
		
		private string _tipEqui_strDescripcion;

		public gim_TiposDeUsoEquivalencias()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipEqui_intPKCodigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tipEqui_intPKCodigo
		{
			get
			{
				return this._tipEqui_intPKCodigo;
			}
			set
			{
				if ((this._tipEqui_intPKCodigo != value))
				{
					this.SendPropertyChanging();
					this._tipEqui_intPKCodigo = value;
					this.SendPropertyChanged("tipEqui_intPKCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipEqui_strDescripcion", DbType="VarChar(MAX)")]
		public string tipEqui_strDescripcion
		{
			get
			{
				return this._tipEqui_strDescripcion;
			}
			set
			{
				if ((this._tipEqui_strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._tipEqui_strDescripcion = value;
					this.SendPropertyChanged("tipEqui_strDescripcion");
				}
			}
		}
		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;
		#endregion
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_TransferenciasPlan")]
	public class gim_TransferenciasPlan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Trans_Id;
		private System.DateTime _Trans_Fecha;
		private string _Trans_Cli_Identifi;
		private int _Trans_IdSucursal;
		private System.Nullable<int> _Trans_IdPlan;
		private System.Nullable<int> _cdgimnasio;

		public gim_TransferenciasPlan()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trans_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Trans_Id
		{
			get
			{
				return this._Trans_Id;
			}
			set
			{
				if ((this._Trans_Id != value))
				{
					this.SendPropertyChanging();
					this._Trans_Id = value;
					this.SendPropertyChanged("Trans_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trans_Fecha", DbType="DateTime NOT NULL")]
		public System.DateTime Trans_Fecha
		{
			get
			{
				return this._Trans_Fecha;
			}
			set
			{
				if ((this._Trans_Fecha != value))
				{
					this.SendPropertyChanging();
					this._Trans_Fecha = value;
					this.SendPropertyChanged("Trans_Fecha");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trans_Cli_Identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Trans_Cli_Identifi
		{
			get
			{
				return this._Trans_Cli_Identifi;
			}
			set
			{
				if ((this._Trans_Cli_Identifi != value))
				{
					this.SendPropertyChanging();
					this._Trans_Cli_Identifi = value;
					this.SendPropertyChanged("Trans_Cli_Identifi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trans_IdSucursal", DbType="Int NOT NULL")]
		public int Trans_IdSucursal
		{
			get
			{
				return this._Trans_IdSucursal;
			}
			set
			{
				if ((this._Trans_IdSucursal != value))
				{
					this.SendPropertyChanging();
					this._Trans_IdSucursal = value;
					this.SendPropertyChanged("Trans_IdSucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trans_IdPlan", DbType="Int")]
		public System.Nullable<int> Trans_IdPlan
		{
			get
			{
				return this._Trans_IdPlan;
			}
			set
			{
				if ((this._Trans_IdPlan != value))
				{
					this.SendPropertyChanging();
					this._Trans_IdPlan = value;
					this.SendPropertyChanged("Trans_IdPlan");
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
		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;
		#endregion
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_usuarios_net")]
	public class gim_usuarios_net : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _usu_id;
		
		private string _usu_documento;
		
		private string _usu_contrasena;
		
		private int _cdgimnasio;
		
		private System.DateTime _usu_fecha_cambio;
		private string _bits_replica;
		public gim_usuarios_net()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int usu_id
		{
			get
			{
				return this._usu_id;
			}
			set
			{
				if ((this._usu_id != value))
				{
					this.SendPropertyChanging();
					this._usu_id = value;
					this.SendPropertyChanged("usu_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_documento", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_contrasena", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_usu_fecha_cambio", DbType="DateTime NOT NULL")]
		public System.DateTime usu_fecha_cambio
		{
			get
			{
				return this._usu_fecha_cambio;
			}
			set
			{
				if ((this._usu_fecha_cambio != value))
				{
					this.SendPropertyChanging();
					this._usu_fecha_cambio = value;
					this.SendPropertyChanged("usu_fecha_cambio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(30)")]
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
		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;
		#endregion
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ImagenesSucursal")]
	public class ImagenesSucursal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _imgSuc_intPKId;
		private int _cdgimnasio;
		private int _imgSuc_intFKIdSuc;
		private string _imgSuc_strNombreImg;
		private bool _imgSuc_bitPrincipal;
		private System.Nullable<bool> _stateImg;
		private string _imgSuc_strCreatedUser;
		private System.Nullable<System.DateTime> _imgSuc_dtmCreatedDate;
		private string _imgSuc_strModifiedUser;
		private System.Nullable<System.DateTime> _imgSuc_dtmModifiedDate;

		public ImagenesSucursal()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_intPKId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int imgSuc_intPKId
		{
			get
			{
				return this._imgSuc_intPKId;
			}
			set
			{
				if ((this._imgSuc_intPKId != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_intPKId = value;
					this.SendPropertyChanged("imgSuc_intPKId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_intFKIdSuc", DbType="Int NOT NULL")]
		public int imgSuc_intFKIdSuc
		{
			get
			{
				return this._imgSuc_intFKIdSuc;
			}
			set
			{
				if ((this._imgSuc_intFKIdSuc != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_intFKIdSuc = value;
					this.SendPropertyChanged("imgSuc_intFKIdSuc");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_strNombreImg", DbType="VarChar(MAX)")]
		public string imgSuc_strNombreImg
		{
			get
			{
				return this._imgSuc_strNombreImg;
			}
			set
			{
				if ((this._imgSuc_strNombreImg != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_strNombreImg = value;
					this.SendPropertyChanged("imgSuc_strNombreImg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_bitPrincipal", DbType="Bit NOT NULL")]
		public bool imgSuc_bitPrincipal
		{
			get
			{
				return this._imgSuc_bitPrincipal;
			}
			set
			{
				if ((this._imgSuc_bitPrincipal != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_bitPrincipal = value;
					this.SendPropertyChanged("imgSuc_bitPrincipal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stateImg", DbType="Bit")]
		public System.Nullable<bool> stateImg
		{
			get
			{
				return this._stateImg;
			}
			set
			{
				if ((this._stateImg != value))
				{
					this.SendPropertyChanging();
					this._stateImg = value;
					this.SendPropertyChanged("stateImg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_strCreatedUser", DbType="VarChar(50)")]
		public string imgSuc_strCreatedUser
		{
			get
			{
				return this._imgSuc_strCreatedUser;
			}
			set
			{
				if ((this._imgSuc_strCreatedUser != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_strCreatedUser = value;
					this.SendPropertyChanged("imgSuc_strCreatedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_dtmCreatedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> imgSuc_dtmCreatedDate
		{
			get
			{
				return this._imgSuc_dtmCreatedDate;
			}
			set
			{
				if ((this._imgSuc_dtmCreatedDate != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_dtmCreatedDate = value;
					this.SendPropertyChanged("imgSuc_dtmCreatedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_strModifiedUser", DbType="VarChar(50)")]
		public string imgSuc_strModifiedUser
		{
			get
			{
				return this._imgSuc_strModifiedUser;
			}
			set
			{
				if ((this._imgSuc_strModifiedUser != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_strModifiedUser = value;
					this.SendPropertyChanged("imgSuc_strModifiedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imgSuc_dtmModifiedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> imgSuc_dtmModifiedDate
		{
			get
			{
				return this._imgSuc_dtmModifiedDate;
			}
			set
			{
				if ((this._imgSuc_dtmModifiedDate != value))
				{
					this.SendPropertyChanging();
					this._imgSuc_dtmModifiedDate = value;
					this.SendPropertyChanged("imgSuc_dtmModifiedDate");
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
