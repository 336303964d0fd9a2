/*
 * Maps one row of dbo.TaxSystem to an object that LINQ to SQL loads, tracks and saves. When
 * loading a row, LINQ to SQL writes the private fields named by each Storage setting directly, so
 * no hooks or events fire. After that, every change goes through a property setter. A setter does
 * nothing when the new value equals the old one. Otherwise it runs the Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged with the property name, then runs the
 * Changed hook, always in that order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TaxSystem")]
	public partial class TaxSystem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument with an empty property name, reused for every PropertyChanging
		/// event; it tells listeners that the object as a whole is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _codigo_string;
		
		private System.DateTime _CreationDate;
		
		private string _Description;
		
		private int _id;
		
		private System.DateTime _ModificationDate;
		
		private int _TaxSystemID;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A call to a partial method with no implementing body is dropped, so these hooks cost nothing
    /// until implemented; a Changing hook sees the new value while the field still holds the old
    /// one.
    /// </summary>
    partial void OnCreated();
    partial void Oncodigo_stringChanging(string value);
    partial void Oncodigo_stringChanged();
    partial void OnCreationDateChanging(System.DateTime value);
    partial void OnCreationDateChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void OnModificationDateChanging(System.DateTime value);
    partial void OnModificationDateChanged();
    partial void OnTaxSystemIDChanging(int value);
    partial void OnTaxSystemIDChanged();
    #endregion
		
		public TaxSystem()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_string", DbType="NVarChar(MAX)")]
		public string codigo_string
		{
			get
			{
				return this._codigo_string;
			}
			set
			{
				// String != compares text, so assigning equal text, or null over null, raises
				// nothing and the change tracker sees no edit.
				if ((this._codigo_string != value))
				{
					this.Oncodigo_stringChanging(value);
					this.SendPropertyChanging();
					this._codigo_string = value;
					this.SendPropertyChanged("codigo_string");
					this.Oncodigo_stringChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL maps to a non-nullable DateTime; an instance never assigned holds
		/// DateTime.MinValue, which is below the earliest value SQL Server's datetime type accepts,
		/// so set it before inserting.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int NOT NULL")]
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
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModificationDate", DbType="DateTime NOT NULL")]
		public System.DateTime ModificationDate
		{
			get
			{
				return this._ModificationDate;
			}
			set
			{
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
		
		/// <summary>
		/// The key is not database-generated, so the value held at insert time is the one sent; a
		/// new object left unset sends 0. LINQ to SQL identifies tracked rows by this value and
		/// rejects a changed key on an object it already tracks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxSystemID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TaxSystemID
		{
			get
			{
				return this._TaxSystemID;
			}
			set
			{
				if ((this._TaxSystemID != value))
				{
					this.OnTaxSystemIDChanging(value);
					this.SendPropertyChanging();
					this._TaxSystemID = value;
					this.SendPropertyChanged("TaxSystemID");
					this.OnTaxSystemIDChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each store, so a subscriber such as the change tracker can record the
		/// original values first.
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
