namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRiesgoCaderaInferior")]
	public class tblRiesgoCaderaInferior : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkRiesgoCaderaInferior;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblMovimientoRiesgoCaderaInferior> _tblMovimientoRiesgoCaderaInferior;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="tblRiesgoCaderaInferior" /> class.
        /// </summary>
        public tblRiesgoCaderaInferior()
		{
			this._tblMovimientoRiesgoCaderaInferior = new EntitySet<tblMovimientoRiesgoCaderaInferior>(new Action<tblMovimientoRiesgoCaderaInferior>(this.attach_tblMovimientoRiesgoCaderaInferior), new Action<tblMovimientoRiesgoCaderaInferior>(this.detach_tblMovimientoRiesgoCaderaInferior));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkRiesgoCaderaInferior", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkRiesgoCaderaInferior
		{
			get
			{
				return this._intPkRiesgoCaderaInferior;
			}
			set
			{
                if (this._intPkRiesgoCaderaInferior != value)
				{
					this.SendPropertyChanging();
					this._intPkRiesgoCaderaInferior = value;
					this.SendPropertyChanged("intPkRiesgoCaderaInferior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
                if (this._intEmpresa != value)
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
                if (this._bitActivo != value)
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
                if (this._datFechaCreacion != value)
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
                if (this._datFechaModificacion != value)
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRiesgoCaderaInferior_tblMovimientoRiesgoCaderaInferior", Storage="_tblMovimientoRiesgoCaderaInferior", ThisKey="intPkRiesgoCaderaInferior", OtherKey="intFkRiesgoCaderaInferior")]
		public EntitySet<tblMovimientoRiesgoCaderaInferior> tblMovimientoRiesgoCaderaInferior
		{
			get
			{
				return this._tblMovimientoRiesgoCaderaInferior;
			}
			set
			{
				this._tblMovimientoRiesgoCaderaInferior.Assign(value);
			}
		}

        /// <summary>
        /// Occurs when property changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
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
		
		private void attach_tblMovimientoRiesgoCaderaInferior(tblMovimientoRiesgoCaderaInferior entity)
		{
			this.SendPropertyChanging();
			entity.tblRiesgoCaderaInferior = this;
		}
		
		private void detach_tblMovimientoRiesgoCaderaInferior(tblMovimientoRiesgoCaderaInferior entity)
		{
			this.SendPropertyChanging();
			entity.tblRiesgoCaderaInferior = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRiesgoCaderaSuperior")]
	public class tblRiesgoCaderaSuperior : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkRiesgoCaderaSuperior;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblMovimientoRiesgoCaderaSuperior> _tblMovimientoRiesgoCaderaSuperior;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="tblRiesgoCaderaSuperior" /> class.
        /// </summary>
        public tblRiesgoCaderaSuperior()
		{
			this._tblMovimientoRiesgoCaderaSuperior = new EntitySet<tblMovimientoRiesgoCaderaSuperior>(new Action<tblMovimientoRiesgoCaderaSuperior>(this.attach_tblMovimientoRiesgoCaderaSuperior), new Action<tblMovimientoRiesgoCaderaSuperior>(this.detach_tblMovimientoRiesgoCaderaSuperior));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkRiesgoCaderaSuperior", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkRiesgoCaderaSuperior
		{
			get
			{
				return this._intPkRiesgoCaderaSuperior;
			}
			set
			{
                if (this._intPkRiesgoCaderaSuperior != value)
				{
					this.SendPropertyChanging();
					this._intPkRiesgoCaderaSuperior = value;
					this.SendPropertyChanged("intPkRiesgoCaderaSuperior");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
                if (this._intEmpresa != value)
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
                if (this._bitActivo != value)
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
                if (this._datFechaCreacion != value)
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
                if (this._datFechaModificacion != value)
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRiesgoCaderaSuperior_tblMovimientoRiesgoCaderaSuperior", Storage="_tblMovimientoRiesgoCaderaSuperior", ThisKey="intPkRiesgoCaderaSuperior", OtherKey="intFkRiesgoCaderaSuperior")]
		public EntitySet<tblMovimientoRiesgoCaderaSuperior> tblMovimientoRiesgoCaderaSuperior
		{
			get
			{
				return this._tblMovimientoRiesgoCaderaSuperior;
			}
			set
			{
				this._tblMovimientoRiesgoCaderaSuperior.Assign(value);
			}
		}

        /// <summary>
        /// Occurs when property changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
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
		
		private void attach_tblMovimientoRiesgoCaderaSuperior(tblMovimientoRiesgoCaderaSuperior entity)
		{
			this.SendPropertyChanging();
			entity.tblRiesgoCaderaSuperior = this;
		}
		
		private void detach_tblMovimientoRiesgoCaderaSuperior(tblMovimientoRiesgoCaderaSuperior entity)
		{
			this.SendPropertyChanging();
			entity.tblRiesgoCaderaSuperior = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblRiesgoEspalda")]
	public class tblRiesgoEspalda : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkRiesgoEspalda;
		
		private string _strDescripcion;
		
		private int _intEmpresa;
		
		private bool _bitActivo;
		
		private string _strUsuarioCreacion;
		
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		private EntitySet<tblMovimientoRiesgoEspalda> _tblMovimientoRiesgoEspalda;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="tblRiesgoEspalda" /> class.
        /// </summary>
        public tblRiesgoEspalda()
		{
			this._tblMovimientoRiesgoEspalda = new EntitySet<tblMovimientoRiesgoEspalda>(new Action<tblMovimientoRiesgoEspalda>(this.attach_tblMovimientoRiesgoEspalda), new Action<tblMovimientoRiesgoEspalda>(this.detach_tblMovimientoRiesgoEspalda));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkRiesgoEspalda", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkRiesgoEspalda
		{
			get
			{
				return this._intPkRiesgoEspalda;
			}
			set
			{
                if (this._intPkRiesgoEspalda != value)
				{
					this.SendPropertyChanging();
					this._intPkRiesgoEspalda = value;
					this.SendPropertyChanged("intPkRiesgoEspalda");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
                if (this._intEmpresa != value)
				{
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
                if (this._bitActivo != value)
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
                if (this._datFechaCreacion != value)
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
                if (this._datFechaModificacion != value)
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblRiesgoEspalda_tblMovimientoRiesgoEspalda", Storage="_tblMovimientoRiesgoEspalda", ThisKey="intPkRiesgoEspalda", OtherKey="intFkRiesgoEspalda")]
		public EntitySet<tblMovimientoRiesgoEspalda> tblMovimientoRiesgoEspalda
		{
			get
			{
				return this._tblMovimientoRiesgoEspalda;
			}
			set
			{
				this._tblMovimientoRiesgoEspalda.Assign(value);
			}
		}

        /// <summary>
        /// Occurs when property changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the property changing.
        /// </summary>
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
		
		private void attach_tblMovimientoRiesgoEspalda(tblMovimientoRiesgoEspalda entity)
		{
			this.SendPropertyChanging();
			entity.tblRiesgoEspalda = this;
		}
		
		private void detach_tblMovimientoRiesgoEspalda(tblMovimientoRiesgoEspalda entity)
		{
			this.SendPropertyChanging();
			entity.tblRiesgoEspalda = null;
		}
	}
}
#pragma warning restore 1591
