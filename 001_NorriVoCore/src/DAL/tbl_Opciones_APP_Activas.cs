/*
 * Maps rows of dbo.tbl_Opciones_APP_Activas for LINQ to SQL, each holding an option key, its
 * description and a nullable cdgimnasio code. Unlike tbl_Opciones_APP, the key here is not
 * generated by the database, so the caller must supply it before inserting. Property setters
 * follow the same pattern: compare, run the Changing hook, raise PropertyChanging, store, raise
 * PropertyChanged, run the Changed hook. Loaded rows are written into the fields directly and
 * raise none of these.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Opciones_APP_Activas")]
	public partial class tbl_Opciones_APP_Activas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name serves every changing notice.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdOpciones;
		
		private string _strDescipcion;
		
		private System.Nullable<int> _cdgimnasio;
		
		public tbl_Opciones_APP_Activas()
		{
			OnCreated();
		}
		
		/// <summary>
		/// A plain primary key with no IDENTITY: the value set by the caller is the value inserted.
		/// It also identifies the row to the DataContext, so it should be unique among tracked
		/// objects and not be changed on a tracked row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdOpciones", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intPkIdOpciones
		{
			get
			{
				return this._intPkIdOpciones;
			}
			set
			{
				// Equal values return early, leaving the row unmarked.
				if ((this._intPkIdOpciones != value))
				{
					this.OnintPkIdOpcionesChanging(value);
					// Fires before the store, while the old value is still readable.
					this.SendPropertyChanging();
					this._intPkIdOpciones = value;
					this.SendPropertyChanged("intPkIdOpciones");
					this.OnintPkIdOpcionesChanged();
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
		
		/// <summary>
		/// Nullable code: null and any number compare unequal, and two nulls count as no change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// The lifted != here decides whether the hooks and events run at all.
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
        /// Optional hooks dropped when not implemented.
        /// </summary>
        partial void OnCreated();
        partial void OnintPkIdOpcionesChanging(int value);
        partial void OnintPkIdOpcionesChanged();
        partial void OnstrDescipcionChanging(string value);
        partial void OnstrDescipcionChanged();
        partial void OncdgimnasioChanging(System.Nullable<int> value);
        partial void OncdgimnasioChanged();
    }
}
#pragma warning restore 1591
