/*
 * Maps rows of dbo.tblImagenModuloComercial for LINQ to SQL, with a cdgimnasio column, a
 * database-generated key and strUrlImagen. Each setter runs its Changing hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged with the name and runs its Changed
 * hook. It skips all of this when the value is unchanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblImagenModuloComercial")]
	public partial class tblImagenModuloComercial : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This shared empty-name argument is reused for every PropertyChanging, so a listener
		/// cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		private int _intPKImagenModuloComercial;
		
		private string _strUrlImagen;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnintPKImagenModuloComercialChanging(int value);
    partial void OnintPKImagenModuloComercialChanged();
    partial void OnstrUrlImagenChanging(string value);
    partial void OnstrUrlImagenChanged();
    #endregion
		
		public tblImagenModuloComercial()
		{
			OnCreated();
		}
		
		/// <summary>
		/// An Int NOT NULL column outside the key. A new object starts at 0, and 0 is what is saved
		/// if nothing assigns it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		/// The identity key holds 0 on a new object until the insert returns the database value,
		/// which AutoSync.OnInsert copies back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKImagenModuloComercial", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKImagenModuloComercial
		{
			get
			{
				return this._intPKImagenModuloComercial;
			}
			set
			{
				if ((this._intPKImagenModuloComercial != value))
				{
					this.OnintPKImagenModuloComercialChanging(value);
					this.SendPropertyChanging();
					this._intPKImagenModuloComercial = value;
					this.SendPropertyChanged("intPKImagenModuloComercial");
					this.OnintPKImagenModuloComercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUrlImagen", DbType="NVarChar(MAX)")]
		public string strUrlImagen
		{
			get
			{
				return this._strUrlImagen;
			}
			set
			{
				// Strings equal by content return early with no events, while null and an empty
				// string are treated as different.
				if ((this._strUrlImagen != value))
				{
					this.OnstrUrlImagenChanging(value);
					this.SendPropertyChanging();
					this._strUrlImagen = value;
					this.SendPropertyChanged("strUrlImagen");
					this.OnstrUrlImagenChanged();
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
