/*
 * Maps dbo.PEL_CobrosRecurrentes rows for LINQ to SQL with no associations: a database-generated
 * key cr_Id, NOT NULL integer, bit and DateTime columns, and two nullable NVarChar(MAX) text
 * columns. Each setter compares with the stored value, and only on a difference runs the partial
 * Changing hook, PropertyChanging, the field write, PropertyChanged and the partial Changed hook,
 * in that order. Loading rows fills the private fields named by Storage, so none of this runs
 * while reading.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_CobrosRecurrentes")]
	public partial class PEL_CobrosRecurrentes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared across all PropertyChanging events of every instance; its empty name does not
		/// identify the member about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		/// <summary>
		/// Starts false and maps to Bit NOT NULL, so an unset object stores 0.
		/// </summary>
		private bool _cr_bitEstado;
		
		/// <summary>
		/// Both DateTime fields start at DateTime.MinValue, below the SQL Server datetime range, so
		/// each must be given a value before insert.
		/// </summary>
		private System.DateTime _cr_dtmFechaSiguientePago;
		
		private System.DateTime _cr_dtmFechaUltimoReintento;
		
		private int _cr_Id;
		
		private int _cr_intIdPlan;
		
		private int _cr_intIdSucursal;
		
		/// <summary>
		/// Nothing in this class increments or bounds this value, so any int, negative included, is
		/// stored as given.
		/// </summary>
		private int _cr_intReintentos;
		
		/// <summary>
		/// A NOT NULL integer with no association mapped, so the type does not check it against any
		/// other table.
		/// </summary>
		private int _cr_PaymentGatewayId;
		
		private string _cr_strIdentificacion;
		
		/// <summary>
		/// Mapped as a plain column with no AssociationAttribute, so no reference keeps it in step
		/// with another entity.
		/// </summary>
		private string _FK_strTokenUtilizado;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncr_bitEstadoChanging(bool value);
    partial void Oncr_bitEstadoChanged();
    partial void Oncr_dtmFechaSiguientePagoChanging(System.DateTime value);
    partial void Oncr_dtmFechaSiguientePagoChanged();
    partial void Oncr_dtmFechaUltimoReintentoChanging(System.DateTime value);
    partial void Oncr_dtmFechaUltimoReintentoChanged();
    partial void Oncr_IdChanging(int value);
    partial void Oncr_IdChanged();
    partial void Oncr_intIdPlanChanging(int value);
    partial void Oncr_intIdPlanChanged();
    partial void Oncr_intIdSucursalChanging(int value);
    partial void Oncr_intIdSucursalChanged();
    partial void Oncr_intReintentosChanging(int value);
    partial void Oncr_intReintentosChanged();
    partial void Oncr_PaymentGatewayIdChanging(int value);
    partial void Oncr_PaymentGatewayIdChanged();
    partial void Oncr_strIdentificacionChanging(string value);
    partial void Oncr_strIdentificacionChanged();
    partial void OnFK_strTokenUtilizadoChanging(string value);
    partial void OnFK_strTokenUtilizadoChanged();
    #endregion
		
		/// <summary>
		/// With no associations there is nothing to initialise, so the constructor only calls
		/// OnCreated, which does nothing unless another part of the partial class implements it.
		/// </summary>
		public PEL_CobrosRecurrentes()
		{
			OnCreated();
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
					// Runs before PropertyChanging and the write, so an implementation that throws
					// leaves both the field and listeners untouched.
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_bitEstado", DbType="Bit NOT NULL")]
		public bool cr_bitEstado
		{
			get
			{
				return this._cr_bitEstado;
			}
			set
			{
				if ((this._cr_bitEstado != value))
				{
					this.Oncr_bitEstadoChanging(value);
					this.SendPropertyChanging();
					this._cr_bitEstado = value;
					this.SendPropertyChanged("cr_bitEstado");
					this.Oncr_bitEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_dtmFechaSiguientePago", DbType="DateTime NOT NULL")]
		public System.DateTime cr_dtmFechaSiguientePago
		{
			get
			{
				return this._cr_dtmFechaSiguientePago;
			}
			set
			{
				if ((this._cr_dtmFechaSiguientePago != value))
				{
					this.Oncr_dtmFechaSiguientePagoChanging(value);
					this.SendPropertyChanging();
					this._cr_dtmFechaSiguientePago = value;
					this.SendPropertyChanged("cr_dtmFechaSiguientePago");
					this.Oncr_dtmFechaSiguientePagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_dtmFechaUltimoReintento", DbType="DateTime NOT NULL")]
		public System.DateTime cr_dtmFechaUltimoReintento
		{
			get
			{
				return this._cr_dtmFechaUltimoReintento;
			}
			set
			{
				if ((this._cr_dtmFechaUltimoReintento != value))
				{
					this.Oncr_dtmFechaUltimoReintentoChanging(value);
					this.SendPropertyChanging();
					this._cr_dtmFechaUltimoReintento = value;
					this.SendPropertyChanged("cr_dtmFechaUltimoReintento");
					this.Oncr_dtmFechaUltimoReintentoChanged();
				}
			}
		}
		
		/// <summary>
		/// The database fills this on insert and AutoSync.OnInsert copies it back; a new object
		/// holds 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cr_Id
		{
			get
			{
				return this._cr_Id;
			}
			set
			{
				if ((this._cr_Id != value))
				{
					this.Oncr_IdChanging(value);
					this.SendPropertyChanging();
					this._cr_Id = value;
					this.SendPropertyChanged("cr_Id");
					this.Oncr_IdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_intIdPlan", DbType="Int NOT NULL")]
		public int cr_intIdPlan
		{
			get
			{
				return this._cr_intIdPlan;
			}
			set
			{
				if ((this._cr_intIdPlan != value))
				{
					this.Oncr_intIdPlanChanging(value);
					this.SendPropertyChanging();
					this._cr_intIdPlan = value;
					this.SendPropertyChanged("cr_intIdPlan");
					this.Oncr_intIdPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_intIdSucursal", DbType="Int NOT NULL")]
		public int cr_intIdSucursal
		{
			get
			{
				return this._cr_intIdSucursal;
			}
			set
			{
				if ((this._cr_intIdSucursal != value))
				{
					this.Oncr_intIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._cr_intIdSucursal = value;
					this.SendPropertyChanged("cr_intIdSucursal");
					this.Oncr_intIdSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_intReintentos", DbType="Int NOT NULL")]
		public int cr_intReintentos
		{
			get
			{
				return this._cr_intReintentos;
			}
			set
			{
				// Setting the same count again raises no events, so listeners see only real
				// changes.
				if ((this._cr_intReintentos != value))
				{
					this.Oncr_intReintentosChanging(value);
					this.SendPropertyChanging();
					this._cr_intReintentos = value;
					this.SendPropertyChanged("cr_intReintentos");
					this.Oncr_intReintentosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_PaymentGatewayId", DbType="Int NOT NULL")]
		public int cr_PaymentGatewayId
		{
			get
			{
				return this._cr_PaymentGatewayId;
			}
			set
			{
				if ((this._cr_PaymentGatewayId != value))
				{
					this.Oncr_PaymentGatewayIdChanging(value);
					this.SendPropertyChanging();
					this._cr_PaymentGatewayId = value;
					this.SendPropertyChanged("cr_PaymentGatewayId");
					this.Oncr_PaymentGatewayIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cr_strIdentificacion", DbType="NVarChar(MAX)")]
		public string cr_strIdentificacion
		{
			get
			{
				return this._cr_strIdentificacion;
			}
			set
			{
				// String != compares content; null to empty string counts as a change and raises
				// both events, equal text does not.
				if ((this._cr_strIdentificacion != value))
				{
					this.Oncr_strIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._cr_strIdentificacion = value;
					this.SendPropertyChanged("cr_strIdentificacion");
					this.Oncr_strIdentificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_strTokenUtilizado", DbType="NVarChar(MAX)")]
		public string FK_strTokenUtilizado
		{
			get
			{
				return this._FK_strTokenUtilizado;
			}
			set
			{
				if ((this._FK_strTokenUtilizado != value))
				{
					this.OnFK_strTokenUtilizadoChanging(value);
					this.SendPropertyChanging();
					this._FK_strTokenUtilizado = value;
					this.SendPropertyChanged("FK_strTokenUtilizado");
					// Runs after PropertyChanged, so an implementation sees the new value already
					// stored and listeners already notified.
					this.OnFK_strTokenUtilizadoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Invoked before each write with the shared empty-name args; nothing happens when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the exact property name, so listeners can tell which member changed after the
		/// write.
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
