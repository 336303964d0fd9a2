/*
 * Maps each row of dbo.tbl_Caja_Empleado to one LINQ to SQL object with an identity key, employee
 * name and numeric identification, opening and closing dates, a set of nullable Float amounts, an
 * invoice count, a flag and an int named intSucursal. No amount is computed here; every total,
 * including diferenciaCuadreCaja, is stored exactly as assigned. Each setter checks for a change,
 * raises PropertyChanging, writes the backing field and raises PropertyChanged with the property
 * name, in that order, so change tracking can capture the original value first. Columns marked NOT
 * NULL map to non-nullable CLR types, while optional amounts use Nullable<double> so NULL survives
 * a load and save round trip.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Caja_Empleado")]
	public class tbl_Caja_Empleado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Filled by the database on insert and copied back through AutoSync.OnInsert; on a new
		/// object it reads 0 until SubmitChanges runs.
		/// </summary>
		private int _idCuadreCaja;
		
		/// <summary>
		/// Non-nullable int, so an unset value is saved as 0 rather than NULL.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// Declared NOT NULL with CanBeNull=false; leaving it null makes the insert fail at the
		/// database.
		/// </summary>
		private string _nombreEmpleado;
		
		/// <summary>
		/// Held as int, so an identification is limited to the Int range of 2,147,483,647 and loses
		/// any leading zeros.
		/// </summary>
		private int _identificacionEmpleado;
		
		/// <summary>
		/// An unset DateTime stays at DateTime.MinValue, the year 1, which lies before 1753, the
		/// earliest date a SQL Server datetime column accepts, so both dates must be assigned
		/// before the row is inserted.
		/// </summary>
		private System.DateTime _fechaAperturaCaja;
		
		private System.DateTime _fechaCierreCaja;
		
		/// <summary>
		/// SQL Float maps to double, so amounts are binary floating point; for example 0.1 plus 0.2
		/// stored here reads back as 0.30000000000000004, not 0.3.
		/// </summary>
		private System.Nullable<double> _totalCajaApertura;
		
		private System.Nullable<double> _totalCierreApertura;
		
		private System.Nullable<double> _totalEfectivoApertura;
		
		private System.Nullable<double> _totalEfectivoCierre;
		
		private System.Nullable<double> _totalOtrosMediosPago;
		
		private System.Nullable<double> _factura_ValorTotal;
		
		private System.Nullable<int> _cantidad_factura_total;
		
		private System.Nullable<bool> _bitAgregarEfectivoDenominacion;
		
		private int _intSucursal;
		
		private System.Nullable<double> _diferenciaCuadreCaja;
		
		private System.Nullable<double> _abonosACreditos;
		
		private System.Nullable<double> _notasACredito;
		
		private System.Nullable<double> _ventas;
		
		public tbl_Caja_Empleado()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCuadreCaja", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int idCuadreCaja
		{
			get
			{
				return this._idCuadreCaja;
			}
			set
			{
				if ((this._idCuadreCaja != value))
				{
					this.SendPropertyChanging();
					this._idCuadreCaja = value;
					this.SendPropertyChanged("idCuadreCaja");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreEmpleado", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string nombreEmpleado
		{
			get
			{
				return this._nombreEmpleado;
			}
			set
			{
				if ((this._nombreEmpleado != value))
				{
					this.SendPropertyChanging();
					this._nombreEmpleado = value;
					this.SendPropertyChanged("nombreEmpleado");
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
					this.SendPropertyChanging();
					this._identificacionEmpleado = value;
					this.SendPropertyChanged("identificacionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaAperturaCaja", DbType="DateTime NOT NULL")]
		public System.DateTime fechaAperturaCaja
		{
			get
			{
				return this._fechaAperturaCaja;
			}
			set
			{
				// DateTime inequality compares ticks only, so setting the same instant with a
				// different Kind raises no events.
				if ((this._fechaAperturaCaja != value))
				{
					this.SendPropertyChanging();
					this._fechaAperturaCaja = value;
					this.SendPropertyChanged("fechaAperturaCaja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaCierreCaja", DbType="DateTime NOT NULL")]
		public System.DateTime fechaCierreCaja
		{
			get
			{
				return this._fechaCierreCaja;
			}
			set
			{
				if ((this._fechaCierreCaja != value))
				{
					this.SendPropertyChanging();
					this._fechaCierreCaja = value;
					this.SendPropertyChanged("fechaCierreCaja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalCajaApertura", DbType="Float")]
		public System.Nullable<double> totalCajaApertura
		{
			get
			{
				return this._totalCajaApertura;
			}
			set
			{
				// Lifted double comparison: NaN is never equal to itself, so assigning NaN again
				// when the field already holds NaN still raises both events.
				if ((this._totalCajaApertura != value))
				{
					this.SendPropertyChanging();
					this._totalCajaApertura = value;
					this.SendPropertyChanged("totalCajaApertura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalCierreApertura", DbType="Float")]
		public System.Nullable<double> totalCierreApertura
		{
			get
			{
				return this._totalCierreApertura;
			}
			set
			{
				if ((this._totalCierreApertura != value))
				{
					this.SendPropertyChanging();
					this._totalCierreApertura = value;
					this.SendPropertyChanged("totalCierreApertura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalEfectivoApertura", DbType="Float")]
		public System.Nullable<double> totalEfectivoApertura
		{
			get
			{
				return this._totalEfectivoApertura;
			}
			set
			{
				if ((this._totalEfectivoApertura != value))
				{
					this.SendPropertyChanging();
					this._totalEfectivoApertura = value;
					this.SendPropertyChanged("totalEfectivoApertura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalEfectivoCierre", DbType="Float")]
		public System.Nullable<double> totalEfectivoCierre
		{
			get
			{
				return this._totalEfectivoCierre;
			}
			set
			{
				if ((this._totalEfectivoCierre != value))
				{
					this.SendPropertyChanging();
					this._totalEfectivoCierre = value;
					this.SendPropertyChanged("totalEfectivoCierre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalOtrosMediosPago", DbType="Float")]
		public System.Nullable<double> totalOtrosMediosPago
		{
			get
			{
				return this._totalOtrosMediosPago;
			}
			set
			{
				if ((this._totalOtrosMediosPago != value))
				{
					this.SendPropertyChanging();
					this._totalOtrosMediosPago = value;
					this.SendPropertyChanged("totalOtrosMediosPago");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_factura_ValorTotal", DbType="Float")]
		public System.Nullable<double> factura_ValorTotal
		{
			get
			{
				return this._factura_ValorTotal;
			}
			set
			{
				if ((this._factura_ValorTotal != value))
				{
					this.SendPropertyChanging();
					this._factura_ValorTotal = value;
					this.SendPropertyChanged("factura_ValorTotal");
				}
			}
		}
		
		/// <summary>
		/// Nullable count, separate from the Float total above; no check here keeps the two
		/// consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cantidad_factura_total", DbType="Int")]
		public System.Nullable<int> cantidad_factura_total
		{
			get
			{
				return this._cantidad_factura_total;
			}
			set
			{
				if ((this._cantidad_factura_total != value))
				{
					this.SendPropertyChanging();
					this._cantidad_factura_total = value;
					this.SendPropertyChanged("cantidad_factura_total");
				}
			}
		}
		
		/// <summary>
		/// Three-state flag; null, false and true are stored as NULL, 0 and 1 in the Bit column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAgregarEfectivoDenominacion", DbType="Bit")]
		public System.Nullable<bool> bitAgregarEfectivoDenominacion
		{
			get
			{
				return this._bitAgregarEfectivoDenominacion;
			}
			set
			{
				if ((this._bitAgregarEfectivoDenominacion != value))
				{
					this.SendPropertyChanging();
					this._bitAgregarEfectivoDenominacion = value;
					this.SendPropertyChanged("bitAgregarEfectivoDenominacion");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable and NOT NULL; a row saved without setting it carries 0.
		/// </summary>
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
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
				}
			}
		}
		
		/// <summary>
		/// Stored as assigned; the difference is not recomputed from the other totals anywhere in
		/// this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_diferenciaCuadreCaja", DbType="Float")]
		public System.Nullable<double> diferenciaCuadreCaja
		{
			get
			{
				return this._diferenciaCuadreCaja;
			}
			set
			{
				if ((this._diferenciaCuadreCaja != value))
				{
					this.SendPropertyChanging();
					this._diferenciaCuadreCaja = value;
					this.SendPropertyChanged("diferenciaCuadreCaja");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_abonosACreditos", DbType="Float")]
		public System.Nullable<double> abonosACreditos
		{
			get
			{
				return this._abonosACreditos;
			}
			set
			{
				if ((this._abonosACreditos != value))
				{
					this.SendPropertyChanging();
					this._abonosACreditos = value;
					this.SendPropertyChanged("abonosACreditos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_notasACredito", DbType="Float")]
		public System.Nullable<double> notasACredito
		{
			get
			{
				return this._notasACredito;
			}
			set
			{
				if ((this._notasACredito != value))
				{
					this.SendPropertyChanging();
					this._notasACredito = value;
					this.SendPropertyChanged("notasACredito");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ventas", DbType="Float")]
		public System.Nullable<double> ventas
		{
			get
			{
				return this._ventas;
			}
			set
			{
				if ((this._ventas != value))
				{
					this.SendPropertyChanging();
					this._ventas = value;
					this.SendPropertyChanged("ventas");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared empty-name arguments before each write, so a listener cannot tell
		/// from the event which property is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Does nothing when no handler is attached; otherwise passes the setter's property name in
		/// a newly created argument object.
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
