/*
 * Maps rows of the view dbo.vw_ListaClase onto objects with two integer columns and one string
 * column. Each setter keeps the same order: the partial Changing hook sees the incoming value
 * while the field still holds the old one, then PropertyChanging fires, the field is written,
 * PropertyChanged fires with the column's name, and the Changed hook runs last.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_ListaClase")]
	public partial class vw_ListaClase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdclase;
		
		private int _cdgimnasio;
		
		private string _nombre;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdclaseChanging(int value);
    partial void OncdclaseChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnnombreChanging(string value);
    partial void OnnombreChanged();
    #endregion
		
		public vw_ListaClase()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Int NOT NULL maps to a plain int. If the view ever returned NULL here, loading the row
		/// would fail because the field cannot hold null.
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
		/// NVarChar(MAX) without NOT NULL allows null, so nombre may come back null for rows where
		/// the view has no value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre", DbType="NVarChar(MAX)")]
		public string nombre
		{
			get
			{
				return this._nombre;
			}
			set
			{
				// String inequality compares contents, so assigning an equal copy raises nothing.
				// Moving between null and an empty string counts as a change and fires both
				// events.
				if ((this._nombre != value))
				{
					this.OnnombreChanging(value);
					this.SendPropertyChanging();
					this._nombre = value;
					this.SendPropertyChanged("nombre");
					this.OnnombreChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when someone has subscribed, and the argument carries no property
		/// name.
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
