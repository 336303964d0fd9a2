/*
 * Maps one row of dbo.gim_centro_notificaciones for LINQ to SQL, keyed by cdgimnasio together with
 * the database-generated noti_codigo. Each setter ignores an equal value; otherwise the Changing
 * hook, PropertyChanging, the store, PropertyChanged and the Changed hook run in that order. Rows
 * loaded by LINQ to SQL fill the storage fields directly and raise no events.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_centro_notificaciones")]
	public partial class gim_centro_notificaciones : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared args instance with an empty name is used for every PropertyChanging
		/// raise, so handlers learn only that some property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private string _identificacion;
		
		private int _noti_codigo;
		
		private string _noti_tipo;
		
		private string _noti_titulo;
		
		private string _noti_descripcion;
		
		private System.Nullable<System.DateTime> _noti_fecha;
		
		private bool _noti_estado;
		
		private string _noti_url;
		
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnidentificacionChanging(string value);
		partial void OnidentificacionChanged();
		partial void Onnoti_codigoChanging(int value);
		partial void Onnoti_codigoChanged();
		partial void Onnoti_tipoChanging(string value);
		partial void Onnoti_tipoChanged();
		partial void Onnoti_tituloChanging(string value);
		partial void Onnoti_tituloChanged();
		partial void Onnoti_descripcionChanging(string value);
		partial void Onnoti_descripcionChanged();
		partial void Onnoti_fechaChanging(System.Nullable<System.DateTime> value);
		partial void Onnoti_fechaChanged();
		partial void Onnoti_estadoChanging(bool value);
		partial void Onnoti_estadoChanged();
		partial void Onnoti_urlChanging(string value);
		partial void Onnoti_urlChanged();
		
		public gim_centro_notificaciones()
		{
		}

        /// <summary>
        /// Key member supplied by the caller. Unlike noti_codigo it is not generated, so it must be
        /// set before insert, and it may not change once the entity is tracked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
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

        /// <summary>
        /// Not part of the key. The setter accepts null even though the column is NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_identificacion", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
		public string identificacion
		{
			get
			{
				return this._identificacion;
			}
			set
			{
				if ((this._identificacion != value))
				{
					this.OnidentificacionChanging(value);
					this.SendPropertyChanging();
					this._identificacion = value;
					this.SendPropertyChanged("identificacion");
					this.OnidentificacionChanged();
				}
			}
		}

        /// <summary>
        /// IDENTITY column, so leave it at 0 on a new object. After SubmitChanges inserts the row,
        /// AutoSync.OnInsert makes LINQ to SQL read the generated value back into _noti_codigo
        /// without calling this setter; for example, a row saved as 57 reads 57 afterwards.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_codigo", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int noti_codigo
		{
			get
			{
				return this._noti_codigo;
			}
			set
			{
				if ((this._noti_codigo != value))
				{
					this.Onnoti_codigoChanging(value);
					this.SendPropertyChanging();
					this._noti_codigo = value;
					this.SendPropertyChanged("noti_codigo");
					this.Onnoti_codigoChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_tipo", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
		public string noti_tipo
		{
			get
			{
				return this._noti_tipo;
			}
			set
			{
				if ((this._noti_tipo != value))
				{
					this.Onnoti_tipoChanging(value);
					this.SendPropertyChanging();
					this._noti_tipo = value;
					this.SendPropertyChanged("noti_tipo");
					this.Onnoti_tipoChanged();
				}
			}
		}

        /// <summary>
        /// VarChar(8000) NOT NULL; the setter checks neither length nor null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_titulo", DbType = "VarChar(8000) NOT NULL", CanBeNull = false)]
		public string noti_titulo
		{
			get
			{
				return this._noti_titulo;
			}
			set
			{
				if ((this._noti_titulo != value))
				{
					this.Onnoti_tituloChanging(value);
					this.SendPropertyChanging();
					this._noti_titulo = value;
					this.SendPropertyChanged("noti_titulo");
					this.Onnoti_tituloChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_descripcion", DbType = "VarChar(100)")]
		public string noti_descripcion
		{
			get
			{
				return this._noti_descripcion;
			}
			set
			{
				if ((this._noti_descripcion != value))
				{
					this.Onnoti_descripcionChanging(value);
					this.SendPropertyChanging();
					this._noti_descripcion = value;
					this.SendPropertyChanged("noti_descripcion");
					this.Onnoti_descripcionChanged();
				}
			}
		}

        /// <summary>
        /// Nullable DateTime; null is stored as SQL NULL. The lifted != treats null against null as
        /// equal, and two values as equal when their ticks match.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_fecha", DbType = "DateTime")]
		public System.Nullable<System.DateTime> noti_fecha
		{
			get
			{
				return this._noti_fecha;
			}
			set
			{
				if ((this._noti_fecha != value))
				{
					this.Onnoti_fechaChanging(value);
					this.SendPropertyChanging();
					this._noti_fecha = value;
					this.SendPropertyChanged("noti_fecha");
					this.Onnoti_fechaChanged();
				}
			}
		}

        /// <summary>
        /// Defaults to false on a new object and is written as false if never set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_estado", DbType = "Bit NOT NULL")]
		public bool noti_estado
		{
			get
			{
				return this._noti_estado;
			}
			set
			{
				if ((this._noti_estado != value))
				{
					this.Onnoti_estadoChanging(value);
					this.SendPropertyChanging();
					this._noti_estado = value;
					this.SendPropertyChanged("noti_estado");
					this.Onnoti_estadoChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_noti_url", DbType = "VarChar(MAX)")]
		public string noti_url
		{
			get
			{
				return this._noti_url;
			}
			set
			{
				if ((this._noti_url != value))
				{
					this.Onnoti_urlChanging(value);
					this.SendPropertyChanging();
					this._noti_url = value;
					this.SendPropertyChanged("noti_url");
					this.Onnoti_urlChanged();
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
		
		/// <summary>
		/// A new args object is created per call so it can carry the property name that listeners
		/// match on.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
