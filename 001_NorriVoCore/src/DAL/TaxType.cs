/*
 * Maps one row of dbo.TaxType to a LINQ to SQL entity. Loading fills the private fields through
 * their Storage settings without running the setters. Later assignments go through setters that
 * skip unchanged values. For a real change, the store is preceded by the Changing hook and
 * PropertyChanging, and followed by PropertyChanged and the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxType")]
	public partial class TaxType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Empty-named argument shared by all instances, so raising PropertyChanging allocates
		/// nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.DateTime _CreationDate;
		
		private string _CreationUser;
		
		private bool _Del;
		
		private string _Description;
		
		/// <summary>
		/// Nullable because the ModificationDate column allows NULL, unlike CreationDate; null here
		/// is stored as NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _ModificationDate;
		
		private string _ModificationUser;
		
		private int _TaxTypeID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnCreationDateChanging(System.DateTime value);
    partial void OnCreationDateChanged();
    partial void OnCreationUserChanging(string value);
    partial void OnCreationUserChanged();
    partial void OnDelChanging(bool value);
    partial void OnDelChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnModificationDateChanging(System.Nullable<System.DateTime> value);
    partial void OnModificationDateChanged();
    partial void OnModificationUserChanging(string value);
    partial void OnModificationUserChanged();
    partial void OnTaxTypeIDChanging(int value);
    partial void OnTaxTypeIDChanged();
    #endregion
		
		public TaxType()
		{
			OnCreated();
		}
		
		/// <summary>
		/// CreationDate is NOT NULL: an unassigned value is DateTime.MinValue, which SQL Server's
		/// datetime range does not include, so it must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUser", DbType="NVarChar(MAX)")]
		public string CreationUser
		{
			get
			{
				return this._CreationUser;
			}
			set
			{
				if ((this._CreationUser != value))
				{
					this.OnCreationUserChanging(value);
					this.SendPropertyChanging();
					this._CreationUser = value;
					this.SendPropertyChanged("CreationUser");
					this.OnCreationUserChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so a new object inserts false unless Del is set.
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
					this.OnDelChanging(value);
					this.SendPropertyChanging();
					this._Del = value;
					this.SendPropertyChanged("Del");
					this.OnDelChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModificationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ModificationDate
		{
			get
			{
				return this._ModificationDate;
			}
			set
			{
				// Lifted comparison on DateTime?: null to any value, or one value to another,
				// counts as a change and runs the full sequence; null over null fires nothing.
				if ((this._ModificationDate != value))
				{
					this.OnModificationDateChanging(value);
					this.SendPropertyChanging();
					this._ModificationDate = value;
					this.SendPropertyChanged("ModificationDate");
					this.OnModificationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModificationUser", DbType="NVarChar(MAX)")]
		public string ModificationUser
		{
			get
			{
				return this._ModificationUser;
			}
			set
			{
				if ((this._ModificationUser != value))
				{
					this.OnModificationUserChanging(value);
					this.SendPropertyChanging();
					this._ModificationUser = value;
					this.SendPropertyChanged("ModificationUser");
					this.OnModificationUserChanged();
				}
			}
		}
		
		/// <summary>
		/// Primary key set by the caller, not by the database, so a new object left unset inserts
		/// 0; changing the key of an object LINQ to SQL already tracks is rejected when changes are
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxTypeID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TaxTypeID
		{
			get
			{
				return this._TaxTypeID;
			}
			set
			{
				if ((this._TaxTypeID != value))
				{
					this.OnTaxTypeIDChanging(value);
					this.SendPropertyChanging();
					this._TaxTypeID = value;
					this.SendPropertyChanged("TaxTypeID");
					this.OnTaxTypeIDChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checks for subscribers first, so with no handler attached the setters only store values
		/// and run hooks.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args carrying the property name, so listeners can tell which member
		/// changed; unlike PropertyChanging, the name is always given.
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
