/*
 * Maps rows of dbo.AppCustomMsg to objects for LINQ to SQL. Each row holds a Variable name with
 * English and Spanish values under a cdgimnasio. Setters share the guarded sequence used across
 * these entities: return on an equal value, Changing hook, PropertyChanging, store,
 * PropertyChanged, Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AppCustomMsg")]
	public partial class AppCustomMsg : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private string _Value_en;
		
		private string _Value_es;
		
		private string _Variable;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnValue_enChanging(string value);
    partial void OnValue_enChanged();
    partial void OnValue_esChanging(string value);
    partial void OnValue_esChanged();
    partial void OnVariableChanging(string value);
    partial void OnVariableChanged();
    #endregion
		
		public AppCustomMsg()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Only cdgimnasio is mapped as primary key, so the context identifies a row by cdgimnasio
		/// alone. Within one context, rows loaded with the same cdgimnasio resolve to one cached
		/// object, whatever their Variable.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value_en", DbType="NVarChar(MAX)")]
		public string Value_en
		{
			get
			{
				return this._Value_en;
			}
			set
			{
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
		
		/// <summary>
		/// Variable is an ordinary NVarChar(MAX) column, not part of the key, and it may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Variable", DbType="NVarChar(MAX)")]
		public string Variable
		{
			get
			{
				return this._Variable;
			}
			set
			{
				// Equal text, even from another string instance, counts as unchanged, so no event
				// fires and no update is queued.
				if ((this._Variable != value))
				{
					this.OnVariableChanging(value);
					this.SendPropertyChanging();
					this._Variable = value;
					this.SendPropertyChanged("Variable");
					this.OnVariableChanged();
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
