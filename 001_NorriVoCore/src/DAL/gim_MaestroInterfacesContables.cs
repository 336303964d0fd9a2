/*
 * Maps one row of dbo.gim_MaestroInterfacesContables for LINQ to SQL. Each row holds one
 * ValorParametro under the composite key cdgimnasio, CodigoInterfacesContable and Parametro. A
 * given cdgimnasio and CodigoInterfacesContable can therefore have many rows, one per Parametro
 * name. Fields are filled through Storage on load, and setters notify before and after each real
 * change so a DataContext can track it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_MaestroInterfacesContables")]
	public partial class gim_MaestroInterfacesContables : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args reused for every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private string _CodigoInterfacesContable;
		
		private int _MaestroInterfacesContablesID;
		
		private string _Parametro;
		
		private string _ValorParametro;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Hooks without an implementing declaration are removed with their calls. A Changing hook sees
    /// the new value before it is stored.
    /// </summary>
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnCodigoInterfacesContableChanging(string value);
    partial void OnCodigoInterfacesContableChanged();
    partial void OnMaestroInterfacesContablesIDChanging(int value);
    partial void OnMaestroInterfacesContablesIDChanged();
    partial void OnParametroChanging(string value);
    partial void OnParametroChanged();
    partial void OnValorParametroChanging(string value);
    partial void OnValorParametroChanged();
    #endregion
		
		public gim_MaestroInterfacesContables()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First key member. It is not database-generated, so the caller must set it; an untouched
		/// int is inserted as 0.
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
		/// Key text of the same type and length as gim_InterfacesContables.Codigo. No association
		/// is declared in this class, so the two are matched by value in queries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodigoInterfacesContable", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string CodigoInterfacesContable
		{
			get
			{
				return this._CodigoInterfacesContable;
			}
			set
			{
				if ((this._CodigoInterfacesContable != value))
				{
					this.OnCodigoInterfacesContableChanging(value);
					this.SendPropertyChanging();
					this._CodigoInterfacesContable = value;
					this.SendPropertyChanged("CodigoInterfacesContable");
					this.OnCodigoInterfacesContableChanged();
				}
			}
		}
		
		/// <summary>
		/// Not a key member and not database-generated. LINQ to SQL inserts whatever the caller
		/// set, 0 if untouched, and this mapping does not stop two rows from sharing a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaestroInterfacesContablesID", DbType="Int NOT NULL")]
		public int MaestroInterfacesContablesID
		{
			get
			{
				return this._MaestroInterfacesContablesID;
			}
			set
			{
				if ((this._MaestroInterfacesContablesID != value))
				{
					this.OnMaestroInterfacesContablesIDChanging(value);
					this.SendPropertyChanging();
					this._MaestroInterfacesContablesID = value;
					this.SendPropertyChanged("MaestroInterfacesContablesID");
					this.OnMaestroInterfacesContablesIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Third key member. Within one cdgimnasio and CodigoInterfacesContable, each Parametro
		/// text may appear once, compared ordinally in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Parametro", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string Parametro
		{
			get
			{
				return this._Parametro;
			}
			set
			{
				if ((this._Parametro != value))
				{
					this.OnParametroChanging(value);
					this.SendPropertyChanging();
					this._Parametro = value;
					this.SendPropertyChanged("Parametro");
					this.OnParametroChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX) holding the value for its Parametro. Null is stored as a database
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorParametro", DbType="NVarChar(MAX)")]
		public string ValorParametro
		{
			get
			{
				return this._ValorParametro;
			}
			set
			{
				if ((this._ValorParametro != value))
				{
					this.OnValorParametroChanging(value);
					this.SendPropertyChanging();
					this._ValorParametro = value;
					this.SendPropertyChanged("ValorParametro");
					this.OnValorParametroChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips the call when no listener is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds args naming the member on each real change, after the field is updated.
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
