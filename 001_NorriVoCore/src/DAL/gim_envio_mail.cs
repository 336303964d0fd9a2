/*
 * Maps rows of dbo.gim_envio_mail to objects for LINQ to SQL, with each object standing for one
 * row. Each setter checks whether the value differs, and only then raises PropertyChanging, stores
 * the value and raises PropertyChanged; this lets a DataContext see which objects need an update.
 * The key pairs the database-generated send_mailId with cdgimnasio. New objects need fecha_envio
 * and the required strings set before they can be inserted.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_envio_mail")]
	public class gim_envio_mail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared, name-less args reused for every PropertyChanging notification of every instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _send_mailId;

        private DateTime _fecha_envio;

        private string _tipo_envio;

        private int _cdgimnasio;

        private string _cdcliente;

        private bool _activo;

        private string _token;

        public gim_envio_mail()
		{
		}
		
		/// <summary>
		/// The database generates this identity. AutoSync.OnInsert reads it back once after the
		/// insert, so a new object keeps its default of 0 until SubmitChanges has run.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_send_mailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int send_mailId
		{
			get
			{
				return this._send_mailId;
			}
			set
			{
				if ((this._send_mailId != value))
				{
					this.SendPropertyChanging();
					this._send_mailId = value;
					this.SendPropertyChanged("send_mailId");
				}
			}
		}
		
		/// <summary>
		/// A new object holds default(DateTime), which lies below the SQL DateTime range, so this
		/// must be set before inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_envio", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_envio
		{
			get
			{
				return this._fecha_envio;
			}
			set
			{
				// DateTime comparison is by value, so reassigning the same instant raises no
				// events.
				if ((this._fecha_envio != value))
				{
					this.SendPropertyChanging();
					this._fecha_envio = value;
					this.SendPropertyChanged("fecha_envio");
				}
			}
		}
		
		/// <summary>
		/// NVarChar stores Unicode, unlike the VarChar columns here; it holds up to 500 characters
		/// and a value is required.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo_envio", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string tipo_envio
		{
			get
			{
				return this._tipo_envio;
			}
			set
			{
				if ((this._tipo_envio != value))
				{
					this.SendPropertyChanging();
					this._tipo_envio = value;
					this.SendPropertyChanged("tipo_envio");
				}
			}
		}
		
		/// <summary>
		/// Second key column alongside the generated send_mailId.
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
		/// Required, up to 15 characters; a new object starts with null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdcliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string cdcliente
		{
			get
			{
				return this._cdcliente;
			}
			set
			{
				if ((this._cdcliente != value))
				{
					this.SendPropertyChanging();
					this._cdcliente = value;
					this.SendPropertyChanged("cdcliente");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new object starts false and NULL can never be
		/// read.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_activo", DbType="Bit NOT NULL")]
		public bool activo
		{
			get
			{
				return this._activo;
			}
			set
			{
				if ((this._activo != value))
				{
					this.SendPropertyChanging();
					this._activo = value;
					this.SendPropertyChanged("activo");
				}
			}
		}
		
		/// <summary>
		/// The random secret that a recovery link carries next to the record's id; null on the records
		/// of other mails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_token", DbType="VarChar(32)")]
		public string token
		{
			get
			{
				return this._token;
			}
			set
			{
				if ((this._token != value))
				{
					this.SendPropertyChanging();
					this._token = value;
					this.SendPropertyChanged("token");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires before any field write, letting a tracker snapshot the object first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fires after the write, naming the property that changed.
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
