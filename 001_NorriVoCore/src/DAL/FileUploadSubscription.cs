/*
 * Maps rows of dbo.FileUploadSubscription to change-notifying LINQ to SQL objects with a key, a
 * name, a binary file body and the integer columns cdgimnasio and bankID. Each property setter
 * ignores equal values and otherwise raises PropertyChanging, writes the field and raises
 * PropertyChanged. No other entity is linked, so the events are the only state shared with a
 * DataContext.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileUploadSubscription")]
	public class FileUploadSubscription : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One event-args object reused for every changing event saves an allocation per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _FileUploadSubscriptionID;
		
		private string _Name;
		
		private Binary _FileSubscription;
		
		private int _cdgimnasio;
		
		private int _bankID;
		
		public FileUploadSubscription()
		{
		}
		
		/// <summary>
		/// After an insert AutoSync.OnInsert copies the database-assigned identity here; before
		/// that it reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileUploadSubscriptionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int FileUploadSubscriptionID
		{
			get
			{
				return this._FileUploadSubscriptionID;
			}
			set
			{
				if ((this._FileUploadSubscriptionID != value))
				{
					this.SendPropertyChanging();
					this._FileUploadSubscriptionID = value;
					this.SendPropertyChanged("FileUploadSubscriptionID");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) NOT NULL with CanBeNull=false, so Name must be set before the row is
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Excluded from update conflict checks, so concurrent edits to other columns are not
		/// blocked by comparing this file body.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileSubscription", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public Binary FileSubscription
		{
			get
			{
				return this._FileSubscription;
			}
			set
			{
				if ((this._FileSubscription != value))
				{
					// PropertyChanging comes first, so a tracker sees the row as changing while
					// the old file body is still stored.
					this.SendPropertyChanging();
					this._FileSubscription = value;
					this.SendPropertyChanged("FileSubscription");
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
		
		/// <summary>
		/// NOT NULL int with no IDENTITY, so the caller supplies the value and an unset one is
		/// stored as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bankID", DbType="Int NOT NULL")]
		public int bankID
		{
			get
			{
				return this._bankID;
			}
			set
			{
				if ((this._bankID != value))
				{
					this.SendPropertyChanging();
					this._bankID = value;
					this.SendPropertyChanged("bankID");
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
