/*
 * Maps one row of dbo.tbl_Caja_Control for LINQ to SQL: an identity key, three required integer
 * columns and one optional DateTime column. Each setter ignores a value equal to the stored one.
 * Otherwise it calls the Changing hook, raises PropertyChanging, stores the field, raises
 * PropertyChanged and calls the Changed hook, in that order, so listeners can see the old state
 * before the write.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Caja_Control")]
	public partial class tbl_Caja_Control : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One reused argument object with an empty name serves every PropertyChanging raise in
		/// this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _idControlCaja;
		
		private int _cdgimnasio;
		
		private int _intSucursal;
		
		private int _identificacionEmpleado;
		
		/// <summary>
		/// The field is Nullable because the DateTime column allows NULL, and it stays null until
		/// assigned.
		/// </summary>
		private System.Nullable<System.DateTime> _fechaControl;
		
		public tbl_Caja_Control()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database fills in this key on insert, and AutoSync.OnInsert copies it back. On a new
		/// object that has not been submitted, it reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idControlCaja", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int idControlCaja
		{
			get
			{
				return this._idControlCaja;
			}
			set
			{
				if ((this._idControlCaja != value))
				{
					this.OnidControlCajaChanging(value);
					this.SendPropertyChanging();
					this._idControlCaja = value;
					this.SendPropertyChanged("idControlCaja");
					this.OnidControlCajaChanged();
				}
			}
		}
		
		/// <summary>
		/// The Int NOT NULL columns start at 0, so a column never assigned is inserted as 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL")]
		public int intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.OnintSucursalChanging(value);
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
					this.OnintSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identificacionEmpleado", DbType="Int NOT NULL")]
		public int identificacionEmpleado
		{
			get
			{
				return this._identificacionEmpleado;
			}
			set
			{
				if ((this._identificacionEmpleado != value))
				{
					this.OnidentificacionEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._identificacionEmpleado = value;
					this.SendPropertyChanged("identificacionEmpleado");
					this.OnidentificacionEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaControl", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaControl
		{
			get
			{
				return this._fechaControl;
			}
			set
			{
				// Nullable<DateTime> uses a lifted comparison here. Null against null counts as
				// equal and raises nothing. Null against any date, or two different dates, counts
				// as a change.
				if ((this._fechaControl != value))
				{
					this.OnfechaControlChanging(value);
					this.SendPropertyChanging();
					this._fechaControl = value;
					this.SendPropertyChanged("fechaControl");
					this.OnfechaControlChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		partial void OnCreated();
		
		partial void OnidControlCajaChanging(int value);
		partial void OnidControlCajaChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnintSucursalChanging(int value);
		partial void OnintSucursalChanged();
		partial void OnidentificacionEmpleadoChanging(int value);
		partial void OnidentificacionEmpleadoChanged();
		partial void OnfechaControlChanging(System.Nullable<System.DateTime> value);
		partial void OnfechaControlChanged();
		
		/// <summary>
		/// Runs before each field write and raises nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call gets new arguments naming the changed property, for example "fechaControl".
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
