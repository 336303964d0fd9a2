/*
 * Maps each row of dbo.RefreshToken to a change-tracked object with six columns and no links to
 * other tables. Id is the primary key, a string of up to 128 characters, and the database does not
 * generate it, so it must be set before insert. Every setter skips equal values; otherwise it
 * raises PropertyChanging, stores the value and raises PropertyChanged, with optional partial
 * hooks before and after.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.RefreshToken")]
	public partial class RefreshToken : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This single shared instance carries an empty property name for every PropertyChanging
		/// event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private string _Id;
		
		private string _Subject;
		
		private string _ClientId;
		
		private System.DateTime _IssuedUtc;
		
		private System.DateTime _ExpiresUtc;
		
		private string _ProtectedTicket;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These hooks have no effect unless another part of this partial class implements them.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(string value);
    partial void OnIdChanged();
    partial void OnSubjectChanging(string value);
    partial void OnSubjectChanged();
    partial void OnClientIdChanging(string value);
    partial void OnClientIdChanged();
    partial void OnIssuedUtcChanging(System.DateTime value);
    partial void OnIssuedUtcChanged();
    partial void OnExpiresUtcChanging(System.DateTime value);
    partial void OnExpiresUtcChanged();
    partial void OnProtectedTicketChanging(string value);
    partial void OnProtectedTicketChanged();
    #endregion
		
    public RefreshToken()
    {
      OnCreated();
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="NVarChar(128) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The != test on strings compares content case-sensitively, so "ab" and "AB" count
				// as different Ids.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Subject
		{
			get
			{
				return this._Subject;
			}
			set
			{
				if ((this._Subject != value))
				{
					this.OnSubjectChanging(value);
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
					this.OnSubjectChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientId", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ClientId
		{
			get
			{
				return this._ClientId;
			}
			set
			{
				if ((this._ClientId != value))
				{
					this.OnClientIdChanging(value);
					this.SendPropertyChanging();
					this._ClientId = value;
					this.SendPropertyChanged("ClientId");
					this.OnClientIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The value is stored as given. Nothing here sets or checks its DateTimeKind, and a new
		/// object's DateTime.MinValue is earlier than SQL Server's DateTime type accepts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssuedUtc", DbType="DateTime NOT NULL")]
		public System.DateTime IssuedUtc
		{
			get
			{
				return this._IssuedUtc;
			}
			set
			{
				if ((this._IssuedUtc != value))
				{
					this.OnIssuedUtcChanging(value);
					this.SendPropertyChanging();
					this._IssuedUtc = value;
					this.SendPropertyChanged("IssuedUtc");
					this.OnIssuedUtcChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpiresUtc", DbType="DateTime NOT NULL")]
		public System.DateTime ExpiresUtc
		{
			get
			{
				return this._ExpiresUtc;
			}
			set
			{
				// Any value is accepted; no comparison with IssuedUtc is made here.
				if ((this._ExpiresUtc != value))
				{
					this.OnExpiresUtcChanging(value);
					this.SendPropertyChanging();
					this._ExpiresUtc = value;
					this.SendPropertyChanged("ExpiresUtc");
					this.OnExpiresUtcChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) sets no length cap on this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProtectedTicket", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ProtectedTicket
		{
			get
			{
				return this._ProtectedTicket;
			}
			set
			{
				if ((this._ProtectedTicket != value))
				{
					this.OnProtectedTicketChanging(value);
					this.SendPropertyChanging();
					this._ProtectedTicket = value;
					this.SendPropertyChanged("ProtectedTicket");
					this.OnProtectedTicketChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The events fire only when a handler is attached; otherwise setters just write fields.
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
	}
}
