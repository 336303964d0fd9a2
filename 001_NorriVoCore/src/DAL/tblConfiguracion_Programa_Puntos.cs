/*
 * Maps one row of dbo.tblConfiguracion_Programa_Puntos to an object that LINQ to SQL can load,
 * track and save. Each column attribute names a private field as its Storage, so rows read from
 * the database are written straight into those fields, while code that assigns a property goes
 * through its setter. Every setter follows the same sequence: it skips unchanged values, calls the
 * partial Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged with
 * the property name, and then calls the partial Changed hook. A DataContext and data-bound UI
 * listen to these two events, so values should be changed through the properties rather than the
 * fields.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracion_Programa_Puntos")]
	public partial class tblConfiguracion_Programa_Puntos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Created once for the type and passed to every PropertyChanging raise, so notifying
		/// before a change never allocates. SendPropertyChanging takes no name, so the changing
		/// event does not say which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The backing fields are the Storage targets named in the column attributes. LINQ to SQL
		/// fills them directly when it materializes a row, which raises no events and runs none of
		/// the partial hooks.
		/// </summary>
		private bool _bitAcumularPuntosXfactura;
		
		private bool _bitAcumularPuntosXIngresos;
		
		private int _CantidadDineroXFactura;
		
		private int _CantidadPuntosXFactura;
		
		private int _CantidadPuntosXIngreso;
		
		private int _cdgimnasio;
		
		private bool _Estado;
		
		/// <summary>
		/// Nullable because the fechaFinal column has no NOT NULL, unlike fechaInicio. A null here
		/// is saved as a database NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _fechaFinal;
		
		private System.DateTime _fechaInicio;
		
		private System.Nullable<System.DateTime> _fechaLimite;
		
		private int _id;
		
		/// <summary>
		/// Mapped to NVarChar(MAX) without NOT NULL, so it may hold null. A freshly constructed
		/// object starts with null here.
		/// </summary>
		private string _nombrePrograma;
		
		private int _numeroIngresos;
		
		private int _tipoCadaXIngreso;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These partial methods have no body in this part of the class. The language removes every
    /// call to a partial method that has no implementation, including evaluation of its arguments,
    /// so an unimplemented hook adds no cost to the setters.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the proposed value before the field or any event is touched. An
    /// implementation that throws therefore rejects the assignment and leaves the entity unchanged.
    /// </summary>
    partial void OnbitAcumularPuntosXfacturaChanging(bool value);
    partial void OnbitAcumularPuntosXfacturaChanged();
    partial void OnbitAcumularPuntosXIngresosChanging(bool value);
    partial void OnbitAcumularPuntosXIngresosChanged();
    partial void OnCantidadDineroXFacturaChanging(int value);
    partial void OnCantidadDineroXFacturaChanged();
    partial void OnCantidadPuntosXFacturaChanging(int value);
    partial void OnCantidadPuntosXFacturaChanged();
    partial void OnCantidadPuntosXIngresoChanging(int value);
    partial void OnCantidadPuntosXIngresoChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnEstadoChanging(bool value);
    partial void OnEstadoChanged();
    partial void OnfechaFinalChanging(System.Nullable<System.DateTime> value);
    partial void OnfechaFinalChanged();
    partial void OnfechaInicioChanging(System.DateTime value);
    partial void OnfechaInicioChanged();
    partial void OnfechaLimiteChanging(System.Nullable<System.DateTime> value);
    partial void OnfechaLimiteChanged();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void OnnombreProgramaChanging(string value);
    partial void OnnombreProgramaChanged();
    partial void OnnumeroIngresosChanging(int value);
    partial void OnnumeroIngresosChanged();
    partial void OntipoCadaXIngresoChanging(int value);
    partial void OntipoCadaXIngresoChanged();
    #endregion
		
		/// <summary>
		/// OnCreated runs both for objects built in code and for rows LINQ to SQL materializes
		/// through this parameterless constructor. At that point every field still holds its
		/// default: false, 0, null or DateTime.MinValue.
		/// </summary>
		public tblConfiguracion_Programa_Puntos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAcumularPuntosXfactura", DbType="Bit NOT NULL")]
		public bool bitAcumularPuntosXfactura
		{
			get
			{
				return this._bitAcumularPuntosXfactura;
			}
			set
			{
				// The inequality test makes assigning the current value again a no-op, so no hooks
				// run and no events are raised.
				if ((this._bitAcumularPuntosXfactura != value))
				{
					this.OnbitAcumularPuntosXfacturaChanging(value);
					// Raised before the field is overwritten so a listening DataContext can record
					// the entity's original values first. If it were raised after the store, the
					// old value would already be gone.
					this.SendPropertyChanging();
					this._bitAcumularPuntosXfactura = value;
					// PropertyChanged carries the property name, so bound controls can refresh
					// just this value. The Changed hook runs last, after every listener has seen
					// the new value.
					this.SendPropertyChanged("bitAcumularPuntosXfactura");
					this.OnbitAcumularPuntosXfacturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAcumularPuntosXIngresos", DbType="Bit NOT NULL")]
		public bool bitAcumularPuntosXIngresos
		{
			get
			{
				return this._bitAcumularPuntosXIngresos;
			}
			set
			{
				if ((this._bitAcumularPuntosXIngresos != value))
				{
					this.OnbitAcumularPuntosXIngresosChanging(value);
					this.SendPropertyChanging();
					this._bitAcumularPuntosXIngresos = value;
					this.SendPropertyChanged("bitAcumularPuntosXIngresos");
					this.OnbitAcumularPuntosXIngresosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CantidadDineroXFactura", DbType="Int NOT NULL")]
		public int CantidadDineroXFactura
		{
			get
			{
				return this._CantidadDineroXFactura;
			}
			set
			{
				if ((this._CantidadDineroXFactura != value))
				{
					this.OnCantidadDineroXFacturaChanging(value);
					this.SendPropertyChanging();
					this._CantidadDineroXFactura = value;
					this.SendPropertyChanged("CantidadDineroXFactura");
					this.OnCantidadDineroXFacturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CantidadPuntosXFactura", DbType="Int NOT NULL")]
		public int CantidadPuntosXFactura
		{
			get
			{
				return this._CantidadPuntosXFactura;
			}
			set
			{
				if ((this._CantidadPuntosXFactura != value))
				{
					this.OnCantidadPuntosXFacturaChanging(value);
					this.SendPropertyChanging();
					this._CantidadPuntosXFactura = value;
					this.SendPropertyChanged("CantidadPuntosXFactura");
					this.OnCantidadPuntosXFacturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CantidadPuntosXIngreso", DbType="Int NOT NULL")]
		public int CantidadPuntosXIngreso
		{
			get
			{
				return this._CantidadPuntosXIngreso;
			}
			set
			{
				if ((this._CantidadPuntosXIngreso != value))
				{
					this.OnCantidadPuntosXIngresoChanging(value);
					this.SendPropertyChanging();
					this._CantidadPuntosXIngreso = value;
					this.SendPropertyChanged("CantidadPuntosXIngreso");
					this.OnCantidadPuntosXIngresoChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Estado", DbType="Bit NOT NULL")]
		public bool Estado
		{
			get
			{
				return this._Estado;
			}
			set
			{
				if ((this._Estado != value))
				{
					this.OnEstadoChanging(value);
					this.SendPropertyChanging();
					this._Estado = value;
					this.SendPropertyChanged("Estado");
					this.OnEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaFinal", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaFinal
		{
			get
			{
				return this._fechaFinal;
			}
			set
			{
				// Lifted Nullable comparison treats null against null as equal and skips the
				// update. Null against a date, or a date against null, counts as a change.
				if ((this._fechaFinal != value))
				{
					this.OnfechaFinalChanging(value);
					this.SendPropertyChanging();
					this._fechaFinal = value;
					this.SendPropertyChanged("fechaFinal");
					this.OnfechaFinalChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the two nullable dates, this column is DateTime NOT NULL. An unset value stays
		/// DateTime.MinValue, which lies below the SQL Server DateTime range that starts in 1753,
		/// so it has to be assigned before the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaInicio", DbType="DateTime NOT NULL")]
		public System.DateTime fechaInicio
		{
			get
			{
				return this._fechaInicio;
			}
			set
			{
				if ((this._fechaInicio != value))
				{
					this.OnfechaInicioChanging(value);
					this.SendPropertyChanging();
					this._fechaInicio = value;
					this.SendPropertyChanged("fechaInicio");
					this.OnfechaInicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaLimite", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaLimite
		{
			get
			{
				return this._fechaLimite;
			}
			set
			{
				if ((this._fechaLimite != value))
				{
					this.OnfechaLimiteChanging(value);
					this.SendPropertyChanging();
					this._fechaLimite = value;
					this.SendPropertyChanged("fechaLimite");
					this.OnfechaLimiteChanged();
				}
			}
		}
		
		/// <summary>
		/// Primary key supplied by the database. IDENTITY with IsDbGenerated keeps the value out of
		/// the insert, and AutoSync.OnInsert copies the generated number back into this property
		/// once SubmitChanges has inserted the row. Until then a new object reports 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombrePrograma", DbType="NVarChar(MAX)")]
		public string nombrePrograma
		{
			get
			{
				return this._nombrePrograma;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string is ignored.
				// Null and an empty string count as different values and do trigger the full
				// change sequence.
				if ((this._nombrePrograma != value))
				{
					this.OnnombreProgramaChanging(value);
					this.SendPropertyChanging();
					this._nombrePrograma = value;
					this.SendPropertyChanged("nombrePrograma");
					this.OnnombreProgramaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numeroIngresos", DbType="Int NOT NULL")]
		public int numeroIngresos
		{
			get
			{
				return this._numeroIngresos;
			}
			set
			{
				if ((this._numeroIngresos != value))
				{
					this.OnnumeroIngresosChanging(value);
					this.SendPropertyChanging();
					this._numeroIngresos = value;
					this.SendPropertyChanged("numeroIngresos");
					this.OnnumeroIngresosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoCadaXIngreso", DbType="Int NOT NULL")]
		public int tipoCadaXIngreso
		{
			get
			{
				return this._tipoCadaXIngreso;
			}
			set
			{
				if ((this._tipoCadaXIngreso != value))
				{
					this.OntipoCadaXIngresoChanging(value);
					this.SendPropertyChanging();
					this._tipoCadaXIngreso = value;
					this.SendPropertyChanged("tipoCadaXIngreso");
					this.OntipoCadaXIngresoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Both senders are virtual, so a derived class can intercept every notification. With no
		/// subscriber attached, each returns without doing anything.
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
