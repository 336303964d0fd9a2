/*
 * Maps each row of dbo.AppTemplates, a Title and a TemplateUrl under a database-generated Id, to
 * an object for LINQ to SQL. Setters return when the value is unchanged. Otherwise they run the
 * Changing hook, raise PropertyChanging so a tracking DataContext records the change, store the
 * field, raise PropertyChanged with the name and run the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AppTemplates")]
	public partial class AppTemplates : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _TemplateUrl;
		
		private string _Title;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnTemplateUrlChanging(string value);
    partial void OnTemplateUrlChanged();
    partial void OnTitleChanging(string value);
    partial void OnTitleChanged();
    #endregion
		
		public AppTemplates()
		{
			OnCreated();
		}
		
		/// <summary>
		/// This is an IDENTITY key: the INSERT omits it, and AutoSync.OnInsert reads the generated
		/// value back into _Id after SubmitChanges, so a new object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The value is stored as given; nothing here checks that TemplateUrl is non-null or well
		/// formed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TemplateUrl", DbType="NVarChar(MAX)")]
		public string TemplateUrl
		{
			get
			{
				return this._TemplateUrl;
			}
			set
			{
				if ((this._TemplateUrl != value))
				{
					this.OnTemplateUrlChanging(value);
					this.SendPropertyChanging();
					this._TemplateUrl = value;
					this.SendPropertyChanged("TemplateUrl");
					this.OnTemplateUrlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(MAX)")]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.OnTitleChanging(value);
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
					this.OnTitleChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This fires before the store with the shared empty args, so a listener cannot learn from
		/// them which property is changing.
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
