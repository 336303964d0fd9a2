/*
 * Maps one row of the database view dbo.vw_ListaPlanesClase, an int cdclase and a string
 * pla_descripc, onto an object that raises change notifications. Each setter runs a fixed
 * sequence: the partial Changing hook, PropertyChanging, the field write, PropertyChanged with the
 * property name, then the partial Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_ListaPlanesClase")]
	public partial class vw_ListaPlanesClase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every setter, so PropertyChanging never says which property is
		/// about to change; only PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdclase;
		
		private string _pla_descripc;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdclaseChanging(int value);
    partial void OncdclaseChanged();
    partial void Onpla_descripcChanging(string value);
    partial void Onpla_descripcChanged();
    #endregion
		
		public vw_ListaPlanesClase()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, so LINQ to SQL fills _cdclase directly when reading
		/// rows, and the setter's hooks and events don't fire then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this.OncdclaseChanging(value);
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
					this.OncdclaseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_descripc", DbType="NVarChar(MAX)")]
		public string pla_descripc
		{
			get
			{
				return this._pla_descripc;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises nothing, while
				// null to an empty string counts as a change.
				if ((this._pla_descripc != value))
				{
					this.Onpla_descripcChanging(value);
					this.SendPropertyChanging();
					this._pla_descripc = value;
					this.SendPropertyChanged("pla_descripc");
					this.Onpla_descripcChanged();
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
