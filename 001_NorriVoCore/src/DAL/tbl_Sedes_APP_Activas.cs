/*
 * Maps rows of dbo.tbl_Sedes_APP_Activas for LINQ to SQL, each with a site key, a description and
 * a nullable cdgimnasio code. Because the key is not generated by the database, the caller must
 * assign it before insert. Every effective assignment goes through the same sequence of Changing
 * hook, PropertyChanging, store, PropertyChanged and Changed hook, which a DataContext's change
 * tracker relies on. Rows loaded from the database fill the fields directly without any
 * notifications.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Sedes_APP_Activas")]
	public partial class tbl_Sedes_APP_Activas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared changing arguments with an empty name, so listeners learn only that this object
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdSedes;
		
		private string _strDescipcion;
		
		private System.Nullable<int> _cdgimnasio;
		
		public tbl_Sedes_APP_Activas()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Plain primary key without IDENTITY: the inserted value is whatever the caller set, 0 if
		/// nothing was set. The DataContext identifies the row by it, so it should be unique and
		/// left alone once tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdSedes", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intPkIdSedes
		{
			get
			{
				return this._intPkIdSedes;
			}
			set
			{
				// Returns early on an equal value, keeping the row unmodified.
				if ((this._intPkIdSedes != value))
				{
					this.OnintPkIdSedesChanging(value);
					// Before the store, so that the old value can still be captured.
					this.SendPropertyChanging();
					this._intPkIdSedes = value;
					this.SendPropertyChanged("intPkIdSedes");
					this.OnintPkIdSedesChanged();
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// Nullable compare: null and any number differ, and null equals null.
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
        /// Optional hooks; unimplemented ones are dropped along with their calls.
        /// </summary>
        partial void OnCreated();
        partial void OnintPkIdSedesChanging(int value);
        partial void OnintPkIdSedesChanged();
        partial void OnstrDescipcionChanging(string value);
        partial void OnstrDescipcionChanged();
        partial void OncdgimnasioChanging(System.Nullable<int> value);
        partial void OncdgimnasioChanged();
    }
}
#pragma warning restore 1591
