/*
 * Maps rows of dbo.tbl_Pantallas_APP for LINQ to SQL as objects with a database-generated key and
 * a description. Each setter acts only on a real change, raising PropertyChanging before the field
 * is written and PropertyChanged after it, which lets a DataContext keep originals and know which
 * column to update. Loaded values bypass the setters through the Storage fields.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Pantallas_APP")]
	public partial class tbl_Pantallas_APP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused, nameless changing arguments shared across all instances.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdPantalla;
		
		private string _strDescipcion;
		
		public tbl_Pantallas_APP()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity column: left out of the INSERT, and copied back into _intPkIdPantalla by
		/// AutoSync.OnInsert once the database has assigned it. Until then a new object reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdPantalla", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdPantalla
		{
			get
			{
				return this._intPkIdPantalla;
			}
			set
			{
				// Setting the same number again is a no-op.
				if ((this._intPkIdPantalla != value))
				{
					this.OnintPkIdPantallaChanging(value);
					// Ordered before the store so that the original value is still available to a
					// tracker.
					this.SendPropertyChanging();
					this._intPkIdPantalla = value;
					this.SendPropertyChanged("intPkIdPantalla");
					this.OnintPkIdPantallaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable non-Unicode text column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescipcion", DbType="VarChar(MAX)")]
		public string strDescipcion
		{
			get
			{
				return this._strDescipcion;
			}
			set
			{
				if ((this._strDescipcion != value))
				{
					this.OnstrDescipcionChanging(value);
					this.SendPropertyChanging();
					this._strDescipcion = value;
					this.SendPropertyChanged("strDescipcion");
					this.OnstrDescipcionChanged();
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

        /// <summary>
        /// Hooks for other parts of the partial class; unimplemented ones vanish.
        /// </summary>
        partial void OnCreated();
        partial void OnintPkIdPantallaChanging(int value);
        partial void OnintPkIdPantallaChanged();
        partial void OnstrDescipcionChanging(string value);
        partial void OnstrDescipcionChanged();
    }
}
#pragma warning restore 1591
