/*
 * Maps dbo.tbl_Maestro_Condiciones_de_pago for LINQ to SQL as a database-generated id, a required
 * cdgimnasio and fechacreacion, and two free-length text columns. Every setter follows the same
 * sequence: return if the value is unchanged, call the partial Changing hook, raise
 * PropertyChanging, store the field, raise PropertyChanged with the property's name, then call the
 * Changed hook. The partial hooks compile away unless another part of the class implements them.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Condiciones_de_pago")]
	public partial class tbl_Maestro_Condiciones_de_pago : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Declared NOT NULL, so the column always holds a number; a new instance starts at 0 until
		/// assigned.
		/// </summary>
		private int _cdgimnasio;
		
		private string _codigo_string;
		
		private string _descripcion;
		
		/// <summary>
		/// A DateTime that is never set stays at DateTime.MinValue, which lies before the range a
		/// SQL Server datetime column accepts, so it must be assigned before inserting.
		/// </summary>
		private System.DateTime _fechacreacion;
		
		private int _id;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncodigo_stringChanging(string value);
    partial void Oncodigo_stringChanged();
    partial void OndescripcionChanging(string value);
    partial void OndescripcionChanged();
    partial void OnfechacreacionChanging(System.DateTime value);
    partial void OnfechacreacionChanged();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    #endregion
		
		public tbl_Maestro_Condiciones_de_pago()
		{
			OnCreated();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_string", DbType="NVarChar(MAX)")]
		public string codigo_string
		{
			get
			{
				return this._codigo_string;
			}
			set
			{
				// String != compares by content, so assigning an equal string from another source
				// raises no events, while null differs from any string.
				if ((this._codigo_string != value))
				{
					this.Oncodigo_stringChanging(value);
					this.SendPropertyChanging();
					this._codigo_string = value;
					this.SendPropertyChanged("codigo_string");
					this.Oncodigo_stringChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion", DbType="NVarChar(MAX)")]
		public string descripcion
		{
			get
			{
				return this._descripcion;
			}
			set
			{
				if ((this._descripcion != value))
				{
					this.OndescripcionChanging(value);
					this.SendPropertyChanging();
					this._descripcion = value;
					this.SendPropertyChanged("descripcion");
					this.OndescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechacreacion", DbType="DateTime NOT NULL")]
		public System.DateTime fechacreacion
		{
			get
			{
				return this._fechacreacion;
			}
			set
			{
				if ((this._fechacreacion != value))
				{
					this.OnfechacreacionChanging(value);
					this.SendPropertyChanging();
					this._fechacreacion = value;
					this.SendPropertyChanged("fechacreacion");
					this.OnfechacreacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Identity key: the database assigns it on insert, and AutoSync.OnInsert copies the
		/// generated value back, replacing whatever the field held before the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Passes the shared args object, so handlers learn only that the instance is about to
		/// change, not which property will change.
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
