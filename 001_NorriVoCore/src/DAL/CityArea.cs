/*
 * Maps rows of dbo.CityArea to objects that a LINQ to SQL DataContext can query, track and save.
 * Each property setter does nothing when the new value equals the stored one. Otherwise it calls
 * the matching Changing hook and raises PropertyChanging, so the tracker can snapshot the entity
 * before it is altered. It then writes the field, raises PropertyChanged with the property name
 * and calls the Changed hook. A partial hook with no implementation elsewhere is removed along
 * with its calls.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CityArea")]
	public partial class CityArea : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CityAreaID;
		
		private string _Name;
		
		private string _UniqueCodeCityCountry;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnCityAreaIDChanging(int value);
    partial void OnCityAreaIDChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    partial void OnUniqueCodeCityCountryChanging(string value);
    partial void OnUniqueCodeCityCountryChanged();
    #endregion
		
		public CityArea()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back after
		/// SubmitChanges, so a new CityArea reads 0 here until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CityAreaID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CityAreaID
		{
			get
			{
				return this._CityAreaID;
			}
			set
			{
				if ((this._CityAreaID != value))
				{
					this.OnCityAreaIDChanging(value);
					this.SendPropertyChanging();
					this._CityAreaID = value;
					this.SendPropertyChanged("CityAreaID");
					this.OnCityAreaIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX)")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				// Strings compare by value here, so assigning equal text raises no events and
				// leaves the entity unmarked.
				if ((this._Name != value))
				{
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UniqueCodeCityCountry", DbType="NVarChar(MAX)")]
		public string UniqueCodeCityCountry
		{
			get
			{
				return this._UniqueCodeCityCountry;
			}
			set
			{
				if ((this._UniqueCodeCityCountry != value))
				{
					this.OnUniqueCodeCityCountryChanging(value);
					this.SendPropertyChanging();
					this._UniqueCodeCityCountry = value;
					this.SendPropertyChanged("UniqueCodeCityCountry");
					this.OnUniqueCodeCityCountryChanged();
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
		/// Builds new args on each call because, unlike PropertyChanging, this event carries the
		/// property name.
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
