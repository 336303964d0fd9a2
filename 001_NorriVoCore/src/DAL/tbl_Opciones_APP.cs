/*
 * Maps rows of dbo.tbl_Opciones_APP for LINQ to SQL as objects with a database-generated key and a
 * description. Setters report a change only when the new value differs, raising the changing event
 * before the store and the changed event after it, so a DataContext can record originals and mark
 * modified columns. The key column's name is the same as in tbl_Opciones_APP_Activas, but no link
 * between the two is mapped here.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Opciones_APP")]
	public partial class tbl_Opciones_APP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared, nameless changing arguments reused by all instances.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdOpciones;
		
		private string _strDescipcion;
		
		public tbl_Opciones_APP()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database numbers this column, so any value set before insert is ignored. After
		/// SubmitChanges it holds the generated identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdOpciones", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdOpciones
		{
			get
			{
				return this._intPkIdOpciones;
			}
			set
			{
				// An unchanged value skips the hooks and both events.
				if ((this._intPkIdOpciones != value))
				{
					this.OnintPkIdOpcionesChanging(value);
					// Must come before the assignment so that a tracker's copy of the original
					// value is taken in time.
					this.SendPropertyChanging();
					this._intPkIdOpciones = value;
					this.SendPropertyChanged("intPkIdOpciones");
					this.OnintPkIdOpcionesChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as non-Unicode VarChar(MAX), and may be null.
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
        /// Optional hooks; those left unimplemented cost nothing.
        /// </summary>
        partial void OnCreated();
        partial void OnintPkIdOpcionesChanging(int value);
        partial void OnintPkIdOpcionesChanged();
        partial void OnstrDescipcionChanging(string value);
        partial void OnstrDescipcionChanged();
    }
}
#pragma warning restore 1591
