/*
 * Maps each dbo.TypePerson row to an object with a database-generated key and a description. Each
 * setter does nothing when the new value equals the current one. Otherwise it runs the OnXChanging
 * hook, raises PropertyChanging, writes the field, raises PropertyChanged with the property name,
 * and then runs the OnXChanged hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TypePerson")]
	public partial class TypePerson : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Description;
		
		private int _TypePersonID;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    /// <summary>
    /// A partial hook left without a body is dropped together with every call to it, arguments
    /// included, so unused hooks cost the setters nothing.
    /// </summary>
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnTypePersonIDChanging(int value);
    partial void OnTypePersonIDChanged();
    #endregion
		
		public TypePerson()
		{
			OnCreated();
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
				// String != compares contents, so assigning an equal but separate string raises no
				// events. Changing from null to an empty string does count as a change.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypePersonID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int TypePersonID
		{
			get
			{
				return this._TypePersonID;
			}
			set
			{
				if ((this._TypePersonID != value))
				{
					this.OnTypePersonIDChanging(value);
					this.SendPropertyChanging();
					this._TypePersonID = value;
					this.SendPropertyChanged("TypePersonID");
					this.OnTypePersonIDChanged();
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
