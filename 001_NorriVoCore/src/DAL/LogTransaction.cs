/*
 * Maps one row of dbo.LogTransaction (a timestamped record of a transaction name, description and
 * user, keyed by a database identity and carrying a cdgimnasio number) to an object that LINQ to
 * SQL can track and save. It has no associations, so every property is an independent column. Each
 * setter skips equal values, then runs the Changing hook, PropertyChanging, the field store,
 * PropertyChanged and the Changed hook, in that order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogTransaction")]
	public partial class LogTransaction : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raise. The empty name only signals that some member is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backs an Int NOT NULL column, so an instance whose value is never set saves 0.
		/// </summary>
		private int _cdgimnasio;
		
		private System.DateTime _DateTransaction;
		
		private string _Description;
		
		private int _LogTransactionID;
		
		private string _Transaction;
		
		private string _User;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnDateTransactionChanging(System.DateTime value);
    partial void OnDateTransactionChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnLogTransactionIDChanging(int value);
    partial void OnLogTransactionIDChanged();
    partial void OnTransactionChanging(string value);
    partial void OnTransactionChanged();
    partial void OnUserChanging(string value);
    partial void OnUserChanged();
    #endregion
		
		public LogTransaction()
		{
			// The only construction step is the hook; with no references to reset, every field
			// starts at its type default.
			OnCreated();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// Must be assigned before insert. The default DateTime.MinValue is earlier than the SQL
		/// DateTime range allows, so an unset value makes the insert fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateTransaction", DbType="DateTime NOT NULL")]
		public System.DateTime DateTransaction
		{
			get
			{
				return this._DateTransaction;
			}
			set
			{
				if ((this._DateTransaction != value))
				{
					this.OnDateTransactionChanging(value);
					this.SendPropertyChanging();
					this._DateTransaction = value;
					this.SendPropertyChanged("DateTransaction");
					this.OnDateTransactionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// The value is produced by the database. After an insert, AutoSync.OnInsert copies it back
		/// into _LogTransactionID directly, so OnLogTransactionIDChanging and the events are
		/// skipped for that update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogTransactionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogTransactionID
		{
			get
			{
				return this._LogTransactionID;
			}
			set
			{
				if ((this._LogTransactionID != value))
				{
					this.OnLogTransactionIDChanging(value);
					this.SendPropertyChanging();
					this._LogTransactionID = value;
					this.SendPropertyChanged("LogTransactionID");
					this.OnLogTransactionIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Transaction", DbType="NVarChar(MAX)")]
		public string Transaction
		{
			get
			{
				return this._Transaction;
			}
			set
			{
				// Null and an empty string are different values here. Switching from one to the
				// other raises both events and saves that exact value.
				if ((this._Transaction != value))
				{
					this.OnTransactionChanging(value);
					this.SendPropertyChanging();
					this._Transaction = value;
					this.SendPropertyChanged("Transaction");
					this.OnTransactionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_User", DbType="NVarChar(MAX)")]
		public string User
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.OnUserChanging(value);
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User");
					this.OnUserChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every field store so that LINQ to SQL, while tracking this entity, can
		/// capture the original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built for each call, because unlike the changing event it
		/// carries the specific property name.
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
