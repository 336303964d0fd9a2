/*
 * Maps each row of dbo.AppCustomHeaders to an object for LINQ to SQL: an English and a Spanish
 * text value for one IdTemplate under one cdgimnasio. Setters skip unchanged values. Otherwise
 * they run the Changing hook, raise PropertyChanging with the shared empty args, store the field,
 * raise PropertyChanged with the name and run the Changed hook. A tracking DataContext uses the
 * PropertyChanging event to note the object as modified before the first field changes.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AppCustomHeaders")]
	public partial class AppCustomHeaders : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private int _IdTemplate;
		
		private string _Value_en;
		
		private string _Value_es;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnIdTemplateChanging(int value);
    partial void OnIdTemplateChanged();
    partial void OnValue_enChanging(string value);
    partial void OnValue_enChanged();
    partial void OnValue_esChanging(string value);
    partial void OnValue_esChanged();
    #endregion
		
		public AppCustomHeaders()
		{
			OnCreated();
		}
		
		/// <summary>
		/// cdgimnasio and IdTemplate together form the primary key, so each cdgimnasio holds at
		/// most one row per IdTemplate. (4, 2) and (5, 2) coexist, but a second (4, 2) tracked in
		/// the same context is a duplicate key.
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// IdTemplate is not generated by the database. Its value, 0 if never set, goes into the
		/// INSERT as is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTemplate", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTemplate
		{
			get
			{
				return this._IdTemplate;
			}
			set
			{
				if ((this._IdTemplate != value))
				{
					this.OnIdTemplateChanging(value);
					this.SendPropertyChanging();
					this._IdTemplate = value;
					this.SendPropertyChanged("IdTemplate");
					this.OnIdTemplateChanged();
				}
			}
		}
		
		/// <summary>
		/// Either text may be null, since the column allows NULL, and nothing here requires either
		/// language to be filled.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value_en", DbType="NVarChar(MAX)")]
		public string Value_en
		{
			get
			{
				return this._Value_en;
			}
			set
			{
				// String comparison is by text, so reassigning equal text raises nothing and
				// leaves the object unmarked for update.
				if ((this._Value_en != value))
				{
					this.OnValue_enChanging(value);
					this.SendPropertyChanging();
					this._Value_en = value;
					this.SendPropertyChanged("Value_en");
					this.OnValue_enChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value_es", DbType="NVarChar(MAX)")]
		public string Value_es
		{
			get
			{
				return this._Value_es;
			}
			set
			{
				if ((this._Value_es != value))
				{
					this.OnValue_esChanging(value);
					this.SendPropertyChanging();
					this._Value_es = value;
					this.SendPropertyChanged("Value_es");
					this.OnValue_esChanged();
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
