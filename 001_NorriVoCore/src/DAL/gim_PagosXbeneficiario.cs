/*
 * Maps each row of the dbo.gim_PagosXbeneficiario table to one object for LINQ to SQL: an identity
 * key, a nullable date, two VarChar(20) text columns, two nullable integers and a VarChar(32)
 * reference. Each setter ignores an equal value. Otherwise it runs a partial hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged and runs a second hook. A DataContext
 * listening to these events learns of each edit before and after it happens.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_PagosXbeneficiario")]
	public partial class gim_PagosXbeneficiario : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification, so no object is allocated per set. Listeners learn only that some member
		/// is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdPagoEmpleado;

		private System.Nullable<System.DateTime> _Fecha;

		private string _NitEmpresa;

		private string _IdentificacionBeneficiario;

		private System.Nullable<int> _IdPlan;

		private System.Nullable<int> _IdSucursal;

		private string _FkReferencia;

		#region Extensibility Method Definitions
		/// <summary>
		/// When no other part of this partial class implements one of these hooks, calls to it are
		/// dropped, so the setters behave the same with or without them.
		/// </summary>
		partial void OnCreated();
		partial void OnIdPagoEmpleadoChanging(int value);
		partial void OnIdPagoEmpleadoChanged();
		partial void OnFechaChanging(System.Nullable<System.DateTime> value);
		partial void OnFechaChanged();
		partial void OnNitEmpresaChanging(string value);
		partial void OnNitEmpresaChanged();
		partial void OnIdentificacionBeneficiarioChanging(string value);
		partial void OnIdentificacionBeneficiarioChanged();
		partial void OnIdPlanChanging(System.Nullable<int> value);
		partial void OnIdPlanChanged();
		partial void OnIdSucursalChanging(System.Nullable<int> value);
		partial void OnIdSucursalChanged();
		partial void OnFkReferenciaChanging(string value);
		partial void OnFkReferenciaChanged();
		#endregion

		public gim_PagosXbeneficiario()
		{
			OnCreated();
		}

		/// <summary>
		/// Identity primary key: the database assigns the number, and AutoSync.OnInsert reads it
		/// back into this field after an insert, so a new object holds 0 until its changes are
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPagoEmpleado", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdPagoEmpleado
		{
			get
			{
				return this._IdPagoEmpleado;
			}
			set
			{
				if ((this._IdPagoEmpleado != value))
				{
					this.OnIdPagoEmpleadoChanging(value);
					// PropertyChanging must come before the assignment so a listener sees the
					// object while it still holds its old value.
					this.SendPropertyChanging();
					this._IdPagoEmpleado = value;
					this.SendPropertyChanged("IdPagoEmpleado");
					this.OnIdPagoEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha
		{
			get
			{
				return this._Fecha;
			}
			set
			{
				// Lifted comparison on a nullable DateTime: two nulls count as equal and raise
				// nothing, while null against a date, or two different dates, counts as a change.
				if ((this._Fecha != value))
				{
					this.OnFechaChanging(value);
					this.SendPropertyChanging();
					this._Fecha = value;
					this.SendPropertyChanged("Fecha");
					this.OnFechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NitEmpresa", DbType="VarChar(20)")]
		public string NitEmpresa
		{
			get
			{
				return this._NitEmpresa;
			}
			set
			{
				// String inequality compares characters, not references, so assigning a new string
				// with the same text raises no events and skips both hooks.
				if ((this._NitEmpresa != value))
				{
					this.OnNitEmpresaChanging(value);
					this.SendPropertyChanging();
					this._NitEmpresa = value;
					this.SendPropertyChanged("NitEmpresa");
					this.OnNitEmpresaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionBeneficiario", DbType="VarChar(20)")]
		public string IdentificacionBeneficiario
		{
			get
			{
				return this._IdentificacionBeneficiario;
			}
			set
			{
				if ((this._IdentificacionBeneficiario != value))
				{
					this.OnIdentificacionBeneficiarioChanging(value);
					this.SendPropertyChanging();
					this._IdentificacionBeneficiario = value;
					this.SendPropertyChanged("IdentificacionBeneficiario");
					this.OnIdentificacionBeneficiarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPlan", DbType="Int")]
		public System.Nullable<int> IdPlan
		{
			get
			{
				return this._IdPlan;
			}
			set
			{
				// Same nullable rule as Fecha: changing IdPlan from null to 5 raises both events,
				// while assigning null when it is already null raises none.
				if ((this._IdPlan != value))
				{
					this.OnIdPlanChanging(value);
					this.SendPropertyChanging();
					this._IdPlan = value;
					this.SendPropertyChanged("IdPlan");
					this.OnIdPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSucursal", DbType="Int")]
		public System.Nullable<int> IdSucursal
		{
			get
			{
				return this._IdSucursal;
			}
			set
			{
				if ((this._IdSucursal != value))
				{
					this.OnIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._IdSucursal = value;
					this.SendPropertyChanged("IdSucursal");
					this.OnIdSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FkReferencia", DbType="VarChar(32)")]
		public string FkReferencia
		{
			get
			{
				return this._FkReferencia;
			}
			set
			{
				if ((this._FkReferencia != value))
				{
					this.OnFkReferenciaChanging(value);
					this.SendPropertyChanging();
					this._FkReferencia = value;
					this.SendPropertyChanged("FkReferencia");
					this.OnFkReferenciaChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is subscribed; otherwise passes the shared empty-name
		/// arguments.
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
				// Unlike the changing event, each changed notification carries the property name
				// in a new argument object, so listeners can tell which column was set.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
