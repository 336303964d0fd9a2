/*
 * Maps one row of dbo.gim_InterfacesContables for LINQ to SQL: a Codigo key and four nullable text
 * columns. The key has no cdgimnasio member, unlike the other mapped rows here, so each Codigo is
 * unique across the whole table. Loading fills fields via Storage without events. Setters run the
 * Changing hook, PropertyChanging, the store, PropertyChanged and the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_InterfacesContables")]
	public partial class gim_InterfacesContables : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One reused args object with an empty name for all PropertyChanging events.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Codigo;
		
		private string _DescripcionArchivo;
		
		private string _ExtensionArchivo;
		
		private string _NombreArchivo;
		
		private string _NombreInterfaz;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Unimplemented partial hooks disappear along with their calls. Changing hooks get the new
    /// value while the old one is still stored.
    /// </summary>
    partial void OnCreated();
    partial void OnCodigoChanging(string value);
    partial void OnCodigoChanged();
    partial void OnDescripcionArchivoChanging(string value);
    partial void OnDescripcionArchivoChanged();
    partial void OnExtensionArchivoChanging(string value);
    partial void OnExtensionArchivoChanged();
    partial void OnNombreArchivoChanging(string value);
    partial void OnNombreArchivoChanged();
    partial void OnNombreInterfazChanging(string value);
    partial void OnNombreInterfazChanged();
    #endregion
		
		/// <summary>
		/// Runs OnCreated only; every string starts null, Codigo included.
		/// </summary>
		public gim_InterfacesContables()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Sole key member, non-null and up to 100 characters. LINQ to SQL tracks the row by it, so
		/// it must not change on an attached entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				// Ordinal text comparison, so only a real difference in characters or a
				// null-to-empty switch fires the events.
				if ((this._Codigo != value))
				{
					this.OnCodigoChanging(value);
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
					this.OnCodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescripcionArchivo", DbType="NVarChar(MAX)")]
		public string DescripcionArchivo
		{
			get
			{
				return this._DescripcionArchivo;
			}
			set
			{
				if ((this._DescripcionArchivo != value))
				{
					this.OnDescripcionArchivoChanging(value);
					this.SendPropertyChanging();
					this._DescripcionArchivo = value;
					this.SendPropertyChanged("DescripcionArchivo");
					this.OnDescripcionArchivoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX); the value is stored exactly as assigned, with no format applied.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtensionArchivo", DbType="NVarChar(MAX)")]
		public string ExtensionArchivo
		{
			get
			{
				return this._ExtensionArchivo;
			}
			set
			{
				if ((this._ExtensionArchivo != value))
				{
					this.OnExtensionArchivoChanging(value);
					this.SendPropertyChanging();
					this._ExtensionArchivo = value;
					this.SendPropertyChanged("ExtensionArchivo");
					this.OnExtensionArchivoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX), stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NombreArchivo", DbType="NVarChar(MAX)")]
		public string NombreArchivo
		{
			get
			{
				return this._NombreArchivo;
			}
			set
			{
				if ((this._NombreArchivo != value))
				{
					this.OnNombreArchivoChanging(value);
					this.SendPropertyChanging();
					this._NombreArchivo = value;
					this.SendPropertyChanged("NombreArchivo");
					this.OnNombreArchivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NombreInterfaz", DbType="NVarChar(MAX)")]
		public string NombreInterfaz
		{
			get
			{
				return this._NombreInterfaz;
			}
			set
			{
				if ((this._NombreInterfaz != value))
				{
					this.OnNombreInterfazChanging(value);
					this.SendPropertyChanging();
					this._NombreInterfaz = value;
					this.SendPropertyChanged("NombreInterfaz");
					this.OnNombreInterfazChanged();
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
		/// Passes the member name so listeners can tell which column changed.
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
