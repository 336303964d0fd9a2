/*
 * Maps two tables, dbo.gim_mensajes_cliente and dbo.AppLogPushNotifications, to LINQ to SQL
 * objects that take part in change tracking. Neither class has associations, so every setter is a
 * plain guarded write. Each setter compares the new value with the stored one, and only when they
 * differ raises PropertyChanging, writes the field and raises PropertyChanged with the property's
 * name. The first class has a two-column key that the caller supplies. The second has a single
 * identity key that the database fills in on insert.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_mensajes_cliente")]
	public class gim_mensajes_cliente : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared args object with an empty name, reused by every PropertyChanging
		/// notification of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private int _men_codigo;
		
		private string _men_tipo;
		
		private string _men_textomensaje;
		
		private System.Nullable<int> _men_duracion_pantalla;
		
		private System.Nullable<System.DateTime> _men_fecha_inicio;
		
		private System.Nullable<System.DateTime> _men_hora_inicio;
		
		private System.Nullable<System.DateTime> _men_fecha_fin;
		
		private System.Nullable<System.DateTime> _men_hora_fin;
		
		private int _men_sucursal;
		
		private bool _men_estado;
		
		private System.Nullable<int> _men_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _men_OrdenImgMsg;
		
		private System.Data.Linq.Binary _men_ImgMsg;
		
		private string _bits_replica;
		
		private string _men_Descripcion;
		
		private string _urlRedirect;

		/// <summary>
		/// Nothing is initialised, so value fields start at 0, false or null, and strings and the
		/// image start null.
		/// </summary>
		public gim_mensajes_cliente()
		{
		}
		
		/// <summary>
		/// First half of a composite key with men_codigo. Neither part is database generated, so
		/// both must be set before insert. With no association to guard, this setter never throws.
		/// </summary>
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
		
		/// <summary>
		/// Second key column. The pair (cdgimnasio, men_codigo) must be unique, and the setter
		/// itself does no duplicate check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int men_codigo
		{
			get
			{
				return this._men_codigo;
			}
			set
			{
				if ((this._men_codigo != value))
				{
					this.SendPropertyChanging();
					this._men_codigo = value;
					this.SendPropertyChanged("men_codigo");
				}
			}
		}
		
		/// <summary>
		/// The mapping marks this column non-null, but the setter accepts null and does no length
		/// check against the 50-character column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_tipo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string men_tipo
		{
			get
			{
				return this._men_tipo;
			}
			set
			{
				if ((this._men_tipo != value))
				{
					this.SendPropertyChanging();
					this._men_tipo = value;
					this.SendPropertyChanged("men_tipo");
				}
			}
		}
		
		/// <summary>
		/// Required like men_tipo. Anything longer than the 8000-character column is left to the
		/// database to reject when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_textomensaje", DbType="VarChar(8000) NOT NULL", CanBeNull=false)]
		public string men_textomensaje
		{
			get
			{
				return this._men_textomensaje;
			}
			set
			{
				if ((this._men_textomensaje != value))
				{
					this.SendPropertyChanging();
					this._men_textomensaje = value;
					this.SendPropertyChanged("men_textomensaje");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_duracion_pantalla", DbType="Int")]
		public System.Nullable<int> men_duracion_pantalla
		{
			get
			{
				return this._men_duracion_pantalla;
			}
			set
			{
				// The lifted comparison treats two nulls as equal, so writing null over null
				// raises no events, while null against a number counts as a change.
				if ((this._men_duracion_pantalla != value))
				{
					this.SendPropertyChanging();
					this._men_duracion_pantalla = value;
					this.SendPropertyChanged("men_duracion_pantalla");
				}
			}
		}
		
		/// <summary>
		/// The full DateTime, with both date and time parts, is stored and compared. Two values
		/// that differ only in their time part still raise change events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_fecha_inicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> men_fecha_inicio
		{
			get
			{
				return this._men_fecha_inicio;
			}
			set
			{
				if ((this._men_fecha_inicio != value))
				{
					this.SendPropertyChanging();
					this._men_fecha_inicio = value;
					this.SendPropertyChanged("men_fecha_inicio");
				}
			}
		}
		
		/// <summary>
		/// Typed as a full DateTime column like men_fecha_inicio, so any date part assigned here is
		/// kept as it is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_hora_inicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> men_hora_inicio
		{
			get
			{
				return this._men_hora_inicio;
			}
			set
			{
				if ((this._men_hora_inicio != value))
				{
					this.SendPropertyChanging();
					this._men_hora_inicio = value;
					this.SendPropertyChanged("men_hora_inicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_fecha_fin", DbType="DateTime")]
		public System.Nullable<System.DateTime> men_fecha_fin
		{
			get
			{
				return this._men_fecha_fin;
			}
			set
			{
				if ((this._men_fecha_fin != value))
				{
					this.SendPropertyChanging();
					this._men_fecha_fin = value;
					this.SendPropertyChanged("men_fecha_fin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_hora_fin", DbType="DateTime")]
		public System.Nullable<System.DateTime> men_hora_fin
		{
			get
			{
				return this._men_hora_fin;
			}
			set
			{
				if ((this._men_hora_fin != value))
				{
					this.SendPropertyChanging();
					this._men_hora_fin = value;
					this.SendPropertyChanged("men_hora_fin");
				}
			}
		}
		
		/// <summary>
		/// Not nullable, so a new object holds 0 here until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_sucursal", DbType="Int NOT NULL")]
		public int men_sucursal
		{
			get
			{
				return this._men_sucursal;
			}
			set
			{
				if ((this._men_sucursal != value))
				{
					this.SendPropertyChanging();
					this._men_sucursal = value;
					this.SendPropertyChanged("men_sucursal");
				}
			}
		}
		
		/// <summary>
		/// Not nullable and defaults to false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_estado", DbType="Bit NOT NULL")]
		public bool men_estado
		{
			get
			{
				return this._men_estado;
			}
			set
			{
				if ((this._men_estado != value))
				{
					this.SendPropertyChanging();
					this._men_estado = value;
					this.SendPropertyChanged("men_estado");
				}
			}
		}
		
		/// <summary>
		/// Nullable int. Writing the same number again raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_modificado", DbType="Int")]
		public System.Nullable<int> men_modificado
		{
			get
			{
				return this._men_modificado;
			}
			set
			{
				if ((this._men_modificado != value))
				{
					this.SendPropertyChanging();
					this._men_modificado = value;
					this.SendPropertyChanged("men_modificado");
				}
			}
		}
		
		/// <summary>
		/// Nullable bool, so null, true and false are three distinct states, and a change between
		/// any two of them raises events.
		/// </summary>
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
		
		/// <summary>
		/// Two-character column with no length check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_OrdenImgMsg", DbType="VarChar(2)")]
		public string men_OrdenImgMsg
		{
			get
			{
				return this._men_OrdenImgMsg;
			}
			set
			{
				if ((this._men_OrdenImgMsg != value))
				{
					this.SendPropertyChanging();
					this._men_OrdenImgMsg = value;
					this.SendPropertyChanged("men_OrdenImgMsg");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this image column out of the optimistic concurrency check on
		/// updates, so a different stored image alone never causes a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_ImgMsg", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary men_ImgMsg
		{
			get
			{
				return this._men_ImgMsg;
			}
			set
			{
				// Binary's inequality operator compares contents, so assigning an equal copy of
				// the bytes raises no events.
				if ((this._men_ImgMsg != value))
				{
					this.SendPropertyChanging();
					this._men_ImgMsg = value;
					this.SendPropertyChanged("men_ImgMsg");
				}
			}
		}
		
		/// <summary>
		/// Free text of up to 50 characters with no format check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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
		
		/// <summary>
		/// Optional text of up to 100 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_men_Descripcion", DbType="VarChar(100)")]
		public string men_Descripcion
		{
			get
			{
				return this._men_Descripcion;
			}
			set
			{
				if ((this._men_Descripcion != value))
				{
					this.SendPropertyChanging();
					this._men_Descripcion = value;
					this.SendPropertyChanged("men_Descripcion");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX), so length is not limited by the column type, and the setter does no format
		/// check on the value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_urlRedirect", DbType="VarChar(MAX)")]
		public string urlRedirect
		{
			get
			{
				return this._urlRedirect;
			}
			set
			{
				if ((this._urlRedirect != value))
				{
					this.SendPropertyChanging();
					this._urlRedirect = value;
					this.SendPropertyChanged("urlRedirect");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every field write, so a listener can still read the old value when it
		/// fires.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built on each call because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    /// <summary>
    /// Maps rows of dbo.AppLogPushNotifications. It uses the same notify-before-and-after setter
    /// pattern, with a single identity key and no associations.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.AppLogPushNotifications")]
    public class AppLogPushNotifications : INotifyPropertyChanging, INotifyPropertyChanged
    {

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _id;

        /// <summary>
        /// Nullable, unlike the key column of the same name in gim_mensajes_cliente, so a row may
        /// be saved with no value here.
        /// </summary>
        private System.Nullable<int> _cdgimnasio;

        private string _tokenClient;

        private string _topic;

        private string _identifyClient;

        private string _state;

        public AppLogPushNotifications()
        {
        }

        /// <summary>
        /// Identity key that the database fills in and AutoSync.OnInsert copies back after the
        /// insert. It reads 0 on an unsaved object unless it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdgimnasio", DbType = "Int")]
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

        /// <summary>
        /// VarChar(MAX), so there is no length limit from the column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_tokenClient", DbType = "VarChar(MAX)")]
        public string tokenClient
        {
            get
            {
                return this._tokenClient;
            }
            set
            {
                if ((this._tokenClient != value))
                {
                    this.SendPropertyChanging();
                    this._tokenClient = value;
                    this.SendPropertyChanged("tokenClient");
                }
            }
        }

        /// <summary>
        /// Up to 200 characters. The setter does no length check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_topic", DbType = "VarChar(200)")]
        public string topic
        {
            get
            {
                return this._topic;
            }
            set
            {
                if ((this._topic != value))
                {
                    this.SendPropertyChanging();
                    this._topic = value;
                    this.SendPropertyChanged("topic");
                }
            }
        }

        /// <summary>
        /// Up to 50 characters. The setter does no length check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_identifyClient", DbType = "VarChar(50)")]
        public string identifyClient
        {
            get
            {
                return this._identifyClient;
            }
            set
            {
                if ((this._identifyClient != value))
                {
                    this.SendPropertyChanging();
                    this._identifyClient = value;
                    this.SendPropertyChanged("identifyClient");
                }
            }
        }

        /// <summary>
        /// Up to 200 characters of free text, with no check on its value in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_state", DbType = "VarChar(200)")]
        public string state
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

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same shared empty-name args as the other classes, sent before each write.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Sent after each write with the property's name, and only when someone is subscribed.
        /// </summary>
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
