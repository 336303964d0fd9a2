/*
 * Maps rows of dbo.tbl_Pantallas_APP_Activas for LINQ to SQL, each with a screen key, a
 * description and a nullable cdgimnasio code. The key is a plain primary key rather than an
 * identity, so whoever creates a row must set it before insert. Each setter compares the new
 * value, runs the Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged
 * and runs the Changed hook. Values read from the database go straight into the fields and raise
 * nothing.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Pantallas_APP_Activas")]
	public partial class tbl_Pantallas_APP_Activas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// All changing notices share this argument object, whose property name is empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdPantalla;
		
		private string _strDescipcion;
		
		private System.Nullable<int> _cdgimnasio;
		
		public tbl_Pantallas_APP_Activas()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Not database-generated: the caller's value is inserted as given. It is also the
		/// DataContext's identity for the row, so two tracked objects with the same number clash,
		/// and it should stay fixed once the row is tracked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdPantalla", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intPkIdPantalla
		{
			get
			{
				return this._intPkIdPantalla;
			}
			set
			{
				// No change means no hooks and no events.
				if ((this._intPkIdPantalla != value))
				{
					this.OnintPkIdPantallaChanging(value);
					// Raised before overwriting, so a tracker can copy the original.
					this.SendPropertyChanging();
					this._intPkIdPantalla = value;
					this.SendPropertyChanged("intPkIdPantalla");
					this.OnintPkIdPantallaChanged();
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
		/// Nullable Int column, possibly NULL in the database.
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
				// Lifted comparison: null over 3 is a change, null over null is not.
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
        /// Optional hooks, removed when not implemented.
        /// </summary>
        partial void OnCreated();
        partial void OnintPkIdPantallaChanging(int value);
        partial void OnintPkIdPantallaChanged();
        partial void OnstrDescipcionChanging(string value);
        partial void OnstrDescipcionChanged();
        partial void OncdgimnasioChanging(System.Nullable<int> value);
        partial void OncdgimnasioChanged();
    }
}
#pragma warning restore 1591
