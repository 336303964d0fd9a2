/*
 * Maps one row of dbo.UserTypeHealthSector to a tracked object with an integer key and a required
 * Name, with no associations to other tables. Setters raise PropertyChanging before and
 * PropertyChanged after writing a field, and skip both when the value is unchanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserTypeHealthSector")]
	public class UserTypeHealthSector : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _UserTypeHealthSectorID;
		
		private string _Name;
		
		public UserTypeHealthSector()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserTypeHealthSectorID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int UserTypeHealthSectorID
		{
			get
			{
				return this._UserTypeHealthSectorID;
			}
			set
			{
				if ((this._UserTypeHealthSectorID != value))
				{
					this.SendPropertyChanging();
					this._UserTypeHealthSectorID = value;
					this.SendPropertyChanged("UserTypeHealthSectorID");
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
					// PropertyChanging is raised before the write so a listener such as the LINQ
					// to SQL change tracker can still read the old value; the string comparison
					// above is by content, so reassigning an equal string raises nothing.
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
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
