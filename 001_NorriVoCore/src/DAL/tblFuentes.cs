/*
 * Maps one row of dbo.tblFuentes for LINQ to SQL: an identity key, a required intFKCdgimnasio and
 * an optional description. Each setter ignores unchanged values. Otherwise it raises
 * PropertyChanging before writing its field and PropertyChanged after, so a listening DataContext
 * can capture the old value first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblFuentes")]
	public partial class tblFuentes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance reused for every PropertyChanging event; it names no property, so
		/// listeners cannot tell which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intFKCdgimnasio;
		
		private int _intPKFuente;
		
		private string _strDescripcion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintFKCdgimnasioChanging(int value);
    partial void OnintFKCdgimnasioChanged();
    partial void OnintPKFuenteChanging(int value);
    partial void OnintPKFuenteChanged();
    partial void OnstrDescripcionChanging(string value);
    partial void OnstrDescripcionChanged();
    #endregion
		
		public tblFuentes()
		{
			OnCreated();
		}
		
		/// <summary>
		/// A plain int with no association mapped in this class, so any value is accepted here; a
		/// new object holds 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKCdgimnasio", DbType="Int NOT NULL")]
		public int intFKCdgimnasio
		{
			get
			{
				return this._intFKCdgimnasio;
			}
			set
			{
				if ((this._intFKCdgimnasio != value))
				{
					this.OnintFKCdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._intFKCdgimnasio = value;
					this.SendPropertyChanged("intFKCdgimnasio");
					this.OnintFKCdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// Filled by the database on insert and synced back through AutoSync.OnInsert; a value set
		/// beforehand is not what the row receives.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPKFuente", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPKFuente
		{
			get
			{
				return this._intPKFuente;
			}
			set
			{
				if ((this._intPKFuente != value))
				{
					this.OnintPKFuenteChanging(value);
					this.SendPropertyChanging();
					this._intPKFuente = value;
					this.SendPropertyChanged("intPKFuente");
					this.OnintPKFuenteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(MAX)")]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// String != compares by value, so null and an empty string count as different and
				// switching between them raises both events.
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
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
