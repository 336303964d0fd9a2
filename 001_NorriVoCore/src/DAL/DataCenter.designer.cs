namespace NorriVo.Core.DAL
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_plantillasMsg")]
	public partial class gim_ModCom_plantillasMsg : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ModCom_plant_codigo;
		
		private string _ModCom_plant_descripcion;
		
		private System.Nullable<int> _ModCom_plant_tipo;
		
		private string _ModCom_plant_archivo;
		
		private System.Nullable<int> _ModCom_plant_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private bool _estado;
		
		private int _cdgimnasio;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnModCom_plant_codigoChanging(int value);
		partial void OnModCom_plant_codigoChanged();
		partial void OnModCom_plant_descripcionChanging(string value);
		partial void OnModCom_plant_descripcionChanged();
		partial void OnModCom_plant_tipoChanging(System.Nullable<int> value);
		partial void OnModCom_plant_tipoChanged();
		partial void OnModCom_plant_archivoChanging(string value);
		partial void OnModCom_plant_archivoChanged();
		partial void OnModCom_plant_modificadoChanging(System.Nullable<int> value);
		partial void OnModCom_plant_modificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void OnestadoChanging(bool value);
		partial void OnestadoChanged();
		partial void Oncdgimnasio1Changing(int value);
		partial void Oncdgimnasio1Changed();
		#endregion

		public gim_ModCom_plantillasMsg()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_codigo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ModCom_plant_codigo
		{
			get
			{
				return this._ModCom_plant_codigo;
			}
			set
			{
				if ((this._ModCom_plant_codigo != value))
				{
					this.OnModCom_plant_codigoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_plant_codigo = value;
					this.SendPropertyChanged("ModCom_plant_codigo");
					this.OnModCom_plant_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_plant_descripcion
		{
			get
			{
				return this._ModCom_plant_descripcion;
			}
			set
			{
				if ((this._ModCom_plant_descripcion != value))
				{
					this.OnModCom_plant_descripcionChanging(value);
					this.SendPropertyChanging();
					this._ModCom_plant_descripcion = value;
					this.SendPropertyChanged("ModCom_plant_descripcion");
					this.OnModCom_plant_descripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_tipo", DbType="Int")]
		public System.Nullable<int> ModCom_plant_tipo
		{
			get
			{
				return this._ModCom_plant_tipo;
			}
			set
			{
				if ((this._ModCom_plant_tipo != value))
				{
					this.OnModCom_plant_tipoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_plant_tipo = value;
					this.SendPropertyChanged("ModCom_plant_tipo");
					this.OnModCom_plant_tipoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_archivo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ModCom_plant_archivo
		{
			get
			{
				return this._ModCom_plant_archivo;
			}
			set
			{
				if ((this._ModCom_plant_archivo != value))
				{
					this.OnModCom_plant_archivoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_plant_archivo = value;
					this.SendPropertyChanged("ModCom_plant_archivo");
					this.OnModCom_plant_archivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_plant_modificado", DbType="Int")]
		public System.Nullable<int> ModCom_plant_modificado
		{
			get
			{
				return this._ModCom_plant_modificado;
			}
			set
			{
				if ((this._ModCom_plant_modificado != value))
				{
					this.OnModCom_plant_modificadoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_plant_modificado = value;
					this.SendPropertyChanged("ModCom_plant_modificado");
					this.OnModCom_plant_modificadoChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit NOT NULL")]
		public bool estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.OnestadoChanging(value);
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
					this.OnestadoChanged();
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
					this.Oncdgimnasio1Changing(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasio1Changed();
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_prioridades")]
	public partial class gim_ModCom_prioridades : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ModCom_prio_codigo;
		
		private string _ModCom_prio_descripcion;
		
		private System.Nullable<int> _ModCom_prio_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnModCom_prio_codigoChanging(int value);
		partial void OnModCom_prio_codigoChanged();
		partial void OnModCom_prio_descripcionChanging(string value);
		partial void OnModCom_prio_descripcionChanged();
		partial void OnModCom_prio_modificadoChanging(System.Nullable<int> value);
		partial void OnModCom_prio_modificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		#endregion

		public gim_ModCom_prioridades()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_prio_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ModCom_prio_codigo
		{
			get
			{
				return this._ModCom_prio_codigo;
			}
			set
			{
				if ((this._ModCom_prio_codigo != value))
				{
					this.OnModCom_prio_codigoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_prio_codigo = value;
					this.SendPropertyChanged("ModCom_prio_codigo");
					this.OnModCom_prio_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_prio_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_prio_descripcion
		{
			get
			{
				return this._ModCom_prio_descripcion;
			}
			set
			{
				if ((this._ModCom_prio_descripcion != value))
				{
					this.OnModCom_prio_descripcionChanging(value);
					this.SendPropertyChanging();
					this._ModCom_prio_descripcion = value;
					this.SendPropertyChanged("ModCom_prio_descripcion");
					this.OnModCom_prio_descripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_prio_modificado", DbType="Int")]
		public System.Nullable<int> ModCom_prio_modificado
		{
			get
			{
				return this._ModCom_prio_modificado;
			}
			set
			{
				if ((this._ModCom_prio_modificado != value))
				{
					this.OnModCom_prio_modificadoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_prio_modificado = value;
					this.SendPropertyChanged("ModCom_prio_modificado");
					this.OnModCom_prio_modificadoChanged();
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ModCom_tipoActividades")]
	public partial class gim_ModCom_tipoActividades : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ModCom_tiac_codigo;
		
		private string _ModCom_tiac_descripcion;
		
		private System.Nullable<int> _ModCom_tiac_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<int> _UniqueCodeNotification;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnModCom_tiac_codigoChanging(int value);
		partial void OnModCom_tiac_codigoChanged();
		partial void OnModCom_tiac_descripcionChanging(string value);
		partial void OnModCom_tiac_descripcionChanged();
		partial void OnModCom_tiac_modificadoChanging(System.Nullable<int> value);
		partial void OnModCom_tiac_modificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void OnUniqueCodeNotificationChanging(System.Nullable<int> value);
		partial void OnUniqueCodeNotificationChanged();
		#endregion

		public gim_ModCom_tipoActividades()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_tiac_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ModCom_tiac_codigo
		{
			get
			{
				return this._ModCom_tiac_codigo;
			}
			set
			{
				if ((this._ModCom_tiac_codigo != value))
				{
					this.OnModCom_tiac_codigoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_tiac_codigo = value;
					this.SendPropertyChanged("ModCom_tiac_codigo");
					this.OnModCom_tiac_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_tiac_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string ModCom_tiac_descripcion
		{
			get
			{
				return this._ModCom_tiac_descripcion;
			}
			set
			{
				if ((this._ModCom_tiac_descripcion != value))
				{
					this.OnModCom_tiac_descripcionChanging(value);
					this.SendPropertyChanging();
					this._ModCom_tiac_descripcion = value;
					this.SendPropertyChanged("ModCom_tiac_descripcion");
					this.OnModCom_tiac_descripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModCom_tiac_modificado", DbType="Int")]
		public System.Nullable<int> ModCom_tiac_modificado
		{
			get
			{
				return this._ModCom_tiac_modificado;
			}
			set
			{
				if ((this._ModCom_tiac_modificado != value))
				{
					this.OnModCom_tiac_modificadoChanging(value);
					this.SendPropertyChanging();
					this._ModCom_tiac_modificado = value;
					this.SendPropertyChanged("ModCom_tiac_modificado");
					this.OnModCom_tiac_modificadoChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniqueCodeNotification", DbType="Int")]
		public System.Nullable<int> UniqueCodeNotification
		{
			get
			{
				return this._UniqueCodeNotification;
			}
			set
			{
				if ((this._UniqueCodeNotification != value))
				{
					this.OnUniqueCodeNotificationChanging(value);
					this.SendPropertyChanging();
					this._UniqueCodeNotification = value;
					this.SendPropertyChanged("UniqueCodeNotification");
					this.OnUniqueCodeNotificationChanged();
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_motivos_cancel_det")]
	public partial class gim_motivos_cancel_det : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intIDMotivo;
		
		private System.Nullable<int> _intFkIdCancelacion;
		
		private System.Nullable<int> _intFkIdMotivo;
		
		private string _strOtherDescription;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnintIDMotivoChanging(int value);
		partial void OnintIDMotivoChanged();
		partial void OnintFkIdCancelacionChanging(System.Nullable<int> value);
		partial void OnintFkIdCancelacionChanged();
		partial void OnintFkIdMotivoChanging(System.Nullable<int> value);
		partial void OnintFkIdMotivoChanged();
		partial void OnstrOtherDescriptionChanging(string value);
		partial void OnstrOtherDescriptionChanged();
		#endregion

		public gim_motivos_cancel_det()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDMotivo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intIDMotivo
		{
			get
			{
				return this._intIDMotivo;
			}
			set
			{
				if ((this._intIDMotivo != value))
				{
					this.OnintIDMotivoChanging(value);
					this.SendPropertyChanging();
					this._intIDMotivo = value;
					this.SendPropertyChanged("intIDMotivo");
					this.OnintIDMotivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdCancelacion", DbType="Int")]
		public System.Nullable<int> intFkIdCancelacion
		{
			get
			{
				return this._intFkIdCancelacion;
			}
			set
			{
				if ((this._intFkIdCancelacion != value))
				{
					this.OnintFkIdCancelacionChanging(value);
					this.SendPropertyChanging();
					this._intFkIdCancelacion = value;
					this.SendPropertyChanged("intFkIdCancelacion");
					this.OnintFkIdCancelacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdMotivo", DbType="Int")]
		public System.Nullable<int> intFkIdMotivo
		{
			get
			{
				return this._intFkIdMotivo;
			}
			set
			{
				if ((this._intFkIdMotivo != value))
				{
					this.OnintFkIdMotivoChanging(value);
					this.SendPropertyChanging();
					this._intFkIdMotivo = value;
					this.SendPropertyChanged("intFkIdMotivo");
					this.OnintFkIdMotivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strOtherDescription", DbType="VarChar(MAX)")]
		public string strOtherDescription
		{
			get
			{
				return this._strOtherDescription;
			}
			set
			{
				if ((this._strOtherDescription != value))
				{
					this.OnstrOtherDescriptionChanging(value);
					this.SendPropertyChanging();
					this._strOtherDescription = value;
					this.SendPropertyChanged("strOtherDescription");
					this.OnstrOtherDescriptionChanged();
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_motivoscancel")]
	public partial class gim_motivoscancel : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _motcancel_codigo;
		
		private string _motcancel_descripcion;
		
		private System.Nullable<int> _motcancel_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void Onmotcancel_codigoChanging(int value);
		partial void Onmotcancel_codigoChanged();
		partial void Onmotcancel_descripcionChanging(string value);
		partial void Onmotcancel_descripcionChanged();
		partial void Onmotcancel_modificadoChanging(System.Nullable<int> value);
		partial void Onmotcancel_modificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void Oncdgimnasio1Changing(int value);
		partial void Oncdgimnasio1Changed();
		#endregion

		public gim_motivoscancel()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_motcancel_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int motcancel_codigo
		{
			get
			{
				return this._motcancel_codigo;
			}
			set
			{
				if ((this._motcancel_codigo != value))
				{
					this.Onmotcancel_codigoChanging(value);
					this.SendPropertyChanging();
					this._motcancel_codigo = value;
					this.SendPropertyChanged("motcancel_codigo");
					this.Onmotcancel_codigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_motcancel_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string motcancel_descripcion
		{
			get
			{
				return this._motcancel_descripcion;
			}
			set
			{
				if ((this._motcancel_descripcion != value))
				{
					this.Onmotcancel_descripcionChanging(value);
					this.SendPropertyChanging();
					this._motcancel_descripcion = value;
					this.SendPropertyChanged("motcancel_descripcion");
					this.Onmotcancel_descripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_motcancel_modificado", DbType="Int")]
		public System.Nullable<int> motcancel_modificado
		{
			get
			{
				return this._motcancel_modificado;
			}
			set
			{
				if ((this._motcancel_modificado != value))
				{
					this.Onmotcancel_modificadoChanging(value);
					this.SendPropertyChanging();
					this._motcancel_modificado = value;
					this.SendPropertyChanged("motcancel_modificado");
					this.Onmotcancel_modificadoChanged();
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
					this.Oncdgimnasio1Changing(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasio1Changed();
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
