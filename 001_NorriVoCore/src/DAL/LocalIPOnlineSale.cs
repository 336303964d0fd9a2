/*
 * Holds one row of the dbo.LocalIPOnlineSale table for LINQ to SQL: a cdgimnasio value, a LocalIP
 * string, a Name, creation and modification audit fields and a Del flag. Each setter compares the
 * new value with the stored one. Only on a change does it raise PropertyChanging, store the value,
 * then raise PropertyChanged with the property name. The class declares no associations, so the
 * row stands alone, and a DataContext tracks it only through these two events.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LocalIPOnlineSale")]
	public class LocalIPOnlineSale : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging, so
		/// handlers learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LocalIPOnlineSaleID;
		
		private int _cdgimnasio;
		
		private string _LocalIP;
		
		private string _Name;
		
		private System.DateTime _CreationDate;
		
		private string _UserCreation;
		
		private System.Nullable<System.DateTime> _ModifyDate;
		
		private string _UserModify;
		
		private bool _Del;

		public LocalIPOnlineSale()
		{
		}
		
		/// <summary>
		/// Generated by the database as an identity and read back after insert through
		/// AutoSync.OnInsert, so callers need not set it for new rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalIPOnlineSaleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LocalIPOnlineSaleID
		{
			get
			{
				return this._LocalIPOnlineSaleID;
			}
			set
			{
				if ((this._LocalIPOnlineSaleID != value))
				{
					this.SendPropertyChanging();
					this._LocalIPOnlineSaleID = value;
					this.SendPropertyChanged("LocalIPOnlineSaleID");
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
		/// Declared NOT NULL with CanBeNull=false, so a row must carry a string here before it is
		/// submitted; the same holds for Name and UserCreation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LocalIP", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string LocalIP
		{
			get
			{
				return this._LocalIP;
			}
			set
			{
				if ((this._LocalIP != value))
				{
					this.SendPropertyChanging();
					this._LocalIP = value;
					this.SendPropertyChanged("LocalIP");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				// DateTime equality compares ticks only, so assigning the same instant with a
				// different Kind raises no events and is not recorded as a change.
				if ((this._CreationDate != value))
				{
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCreation", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string UserCreation
		{
			get
			{
				return this._UserCreation;
			}
			set
			{
				if ((this._UserCreation != value))
				{
					this.SendPropertyChanging();
					this._UserCreation = value;
					this.SendPropertyChanged("UserCreation");
				}
			}
		}
		
		/// <summary>
		/// The nullable comparison treats null against null as equal and null against a date as
		/// different, so clearing a set date raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifyDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ModifyDate
		{
			get
			{
				return this._ModifyDate;
			}
			set
			{
				if ((this._ModifyDate != value))
				{
					this.SendPropertyChanging();
					this._ModifyDate = value;
					this.SendPropertyChanged("ModifyDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserModify", DbType="VarChar(MAX)")]
		public string UserModify
		{
			get
			{
				return this._UserModify;
			}
			set
			{
				if ((this._UserModify != value))
				{
					this.SendPropertyChanging();
					this._UserModify = value;
					this.SendPropertyChanged("UserModify");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, so a new row stores false unless this is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Del", DbType="Bit NOT NULL")]
		public bool Del
		{
			get
			{
				return this._Del;
			}
			set
			{
				if ((this._Del != value))
				{
					this.SendPropertyChanging();
					this._Del = value;
					this.SendPropertyChanged("Del");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires before the field is written; the null check skips the call when nothing is
		/// subscribed.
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
