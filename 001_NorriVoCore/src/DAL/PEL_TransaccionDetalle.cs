/*
 * Maps one row of the dbo.PEL_TransaccionDetalle table to an object that LINQ to SQL can query,
 * track and write back. Three columns together form the row's key: plan id, identification and
 * reference. The reference and gym code also link the row to its PEL_Transaccion through the
 * association property. Every column setter follows the same order: it skips equal values, calls
 * an optional partial hook with the new value, raises PropertyChanging, stores the value, raises
 * PropertyChanged with the property's name, and then calls a second hook. That order lets a change
 * tracker record the old value before it is overwritten.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_TransaccionDetalle")]
	public partial class PEL_TransaccionDetalle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// Changing handlers learn only that something on this row is about to change, not which
		/// property; PropertyChanged events, by contrast, carry the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		private int _cdgimnasio;
		
		/// <summary>
		/// Nullable decimal fields match the Decimal(18,2) columns without NOT NULL, so a database
		/// NULL arrives as null rather than 0.
		/// </summary>
		private System.Nullable<decimal> _det_dcmCommissionValueDA_CI;
		
		private System.Nullable<decimal> _det_dcmCommissionValueDA_SI;
		
		/// <summary>
		/// Non-nullable decimals start at 0 on a new object and stay 0 unless a caller sets them,
		/// because these columns are NOT NULL.
		/// </summary>
		private decimal _det_dcmValor_CI;
		
		private decimal _det_dcmValor_SI;
		
		private decimal _det_dcmValorAdi_CI;
		
		private decimal _det_dcmValorAdi_SI;
		
		private System.Nullable<decimal> _det_dcmValorAdmin_CI;
		
		private System.Nullable<decimal> _det_dcmValorAdmin_SI;
		
		/// <summary>
		/// A new object holds DateTime.MinValue (year 1) here, which lies below the range of a SQL
		/// Server datetime column (from 1753), so set this value before inserting a new row.
		/// </summary>
		private System.DateTime _det_dtmFechaInicio;
		
		private System.Nullable<int> _det_intAdminCashingId;
		
		/// <summary>
		/// Part of the three-column primary key, together with det_strIdentificacion and
		/// FK_strReferencia.
		/// </summary>
		private int _det_intIdPlan;
		
		private int _det_intIdSucursal;
		
		private int _det_modificado;
		
		private string _det_strCodigoConvenio;
		
		private string _det_strCodigoPromoActividad;
		
		private string _det_strCodigoPromoCampana;
		
		private string _det_strCodigoReferido;
		
		private string _det_strCorreoMembresia;
		
		private string _det_strIdentificacion;
		
		private string _det_strIdentificacionMemb;
		
		private string _det_strNombrePlan;
		
		private string _det_strNombreSucursal;
		
		private string _det_strTipoCompra;
		
		/// <summary>
		/// Serves twice: as part of the primary key and, with cdgimnasio, as the key that links
		/// this row to PEL_Transaccion.
		/// </summary>
		private string _FK_strReferencia;
		
		/// <summary>
		/// Backing store for the association, named in its Storage setting; a default EntityRef
		/// holds no loader and no value, so its Entity reads null until a value is assigned or the
		/// row is materialized with a source to load from.
		/// </summary>
		private EntityRef<PEL_Transaccion> _PEL_Transaccion;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Runs at the end of the constructor; with no implementation in another part of this partial
    /// class, the call does nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the proposed value while the field still holds the old one, and
    /// each Changed hook runs after the field and both events are updated.
    /// </summary>
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Ondet_dcmCommissionValueDA_CIChanging(System.Nullable<decimal> value);
    partial void Ondet_dcmCommissionValueDA_CIChanged();
    partial void Ondet_dcmCommissionValueDA_SIChanging(System.Nullable<decimal> value);
    partial void Ondet_dcmCommissionValueDA_SIChanged();
    partial void Ondet_dcmValor_CIChanging(decimal value);
    partial void Ondet_dcmValor_CIChanged();
    partial void Ondet_dcmValor_SIChanging(decimal value);
    partial void Ondet_dcmValor_SIChanged();
    partial void Ondet_dcmValorAdi_CIChanging(decimal value);
    partial void Ondet_dcmValorAdi_CIChanged();
    partial void Ondet_dcmValorAdi_SIChanging(decimal value);
    partial void Ondet_dcmValorAdi_SIChanged();
    partial void Ondet_dcmValorAdmin_CIChanging(System.Nullable<decimal> value);
    partial void Ondet_dcmValorAdmin_CIChanged();
    partial void Ondet_dcmValorAdmin_SIChanging(System.Nullable<decimal> value);
    partial void Ondet_dcmValorAdmin_SIChanged();
    partial void Ondet_dtmFechaInicioChanging(System.DateTime value);
    partial void Ondet_dtmFechaInicioChanged();
    partial void Ondet_intAdminCashingIdChanging(System.Nullable<int> value);
    partial void Ondet_intAdminCashingIdChanged();
    partial void Ondet_intIdPlanChanging(int value);
    partial void Ondet_intIdPlanChanged();
    partial void Ondet_intIdSucursalChanging(int value);
    partial void Ondet_intIdSucursalChanged();
    partial void Ondet_modificadoChanging(int value);
    partial void Ondet_modificadoChanged();
    partial void Ondet_strCodigoConvenioChanging(string value);
    partial void Ondet_strCodigoConvenioChanged();
    partial void Ondet_strCodigoPromoActividadChanging(string value);
    partial void Ondet_strCodigoPromoActividadChanged();
    partial void Ondet_strCodigoPromoCampanaChanging(string value);
    partial void Ondet_strCodigoPromoCampanaChanged();
    partial void Ondet_strCodigoReferidoChanging(string value);
    partial void Ondet_strCodigoReferidoChanged();
    partial void Ondet_strCorreoMembresiaChanging(string value);
    partial void Ondet_strCorreoMembresiaChanged();
    partial void Ondet_strIdentificacionChanging(string value);
    partial void Ondet_strIdentificacionChanged();
    partial void Ondet_strIdentificacionMembChanging(string value);
    partial void Ondet_strIdentificacionMembChanged();
    partial void Ondet_strNombrePlanChanging(string value);
    partial void Ondet_strNombrePlanChanged();
    partial void Ondet_strNombreSucursalChanging(string value);
    partial void Ondet_strNombreSucursalChanged();
    partial void Ondet_strTipoCompraChanging(string value);
    partial void Ondet_strTipoCompraChanged();
    partial void OnFK_strReferenciaChanging(string value);
    partial void OnFK_strReferenciaChanged();
    #endregion
		
		/// <summary>
		/// Every field holds its type's default when OnCreated runs: strings null, numbers 0,
		/// nullables null, and the date DateTime.MinValue.
		/// </summary>
		public PEL_TransaccionDetalle()
		{
			OnCreated();
		}
		
		/// <summary>
		/// NVarChar(MAX) sets no length limit in the mapping, and the setter stores the string
		/// unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="NVarChar(MAX)")]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				// String != compares by value, ordinally and case-sensitively: setting "ABC" over
				// "abc" raises both events, setting an equal string raises none, and null versus
				// "" counts as a change.
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					// Raised before the assignment so a change tracker can capture the original
					// value; moving it after the assignment would record the new value as the
					// original.
					this.SendPropertyChanging();
					this._bits_replica = value;
					// The name passed here must match the property name exactly, because
					// PropertyChanged listeners and bindings look properties up by this string.
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// The gym code is not part of the primary key, but it is the second half of the key that
		/// joins to PEL_Transaccion.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmCommissionValueDA_CI", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> det_dcmCommissionValueDA_CI
		{
			get
			{
				return this._det_dcmCommissionValueDA_CI;
			}
			set
			{
				// The lifted != on Nullable<decimal> treats null and null as equal (no events) but
				// null and 0 as different, so setting 0 over null raises both events.
				if ((this._det_dcmCommissionValueDA_CI != value))
				{
					this.Ondet_dcmCommissionValueDA_CIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmCommissionValueDA_CI = value;
					this.SendPropertyChanged("det_dcmCommissionValueDA_CI");
					this.Ondet_dcmCommissionValueDA_CIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmCommissionValueDA_SI", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> det_dcmCommissionValueDA_SI
		{
			get
			{
				return this._det_dcmCommissionValueDA_SI;
			}
			set
			{
				if ((this._det_dcmCommissionValueDA_SI != value))
				{
					this.Ondet_dcmCommissionValueDA_SIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmCommissionValueDA_SI = value;
					this.SendPropertyChanged("det_dcmCommissionValueDA_SI");
					this.Ondet_dcmCommissionValueDA_SIChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) gives the column two decimal places; the setter itself does no rounding
		/// and keeps whatever scale the caller passes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValor_CI", DbType="Decimal(18,2) NOT NULL")]
		public decimal det_dcmValor_CI
		{
			get
			{
				return this._det_dcmValor_CI;
			}
			set
			{
				// Decimal != compares numeric value, not scale: setting 1.00m over 1.0m counts as
				// no change, so no event fires and the stored 1.0m keeps its scale.
				if ((this._det_dcmValor_CI != value))
				{
					this.Ondet_dcmValor_CIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmValor_CI = value;
					this.SendPropertyChanged("det_dcmValor_CI");
					this.Ondet_dcmValor_CIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValor_SI", DbType="Decimal(18,2) NOT NULL")]
		public decimal det_dcmValor_SI
		{
			get
			{
				return this._det_dcmValor_SI;
			}
			set
			{
				if ((this._det_dcmValor_SI != value))
				{
					this.Ondet_dcmValor_SIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmValor_SI = value;
					this.SendPropertyChanged("det_dcmValor_SI");
					this.Ondet_dcmValor_SIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValorAdi_CI", DbType="Decimal(18,2) NOT NULL")]
		public decimal det_dcmValorAdi_CI
		{
			get
			{
				return this._det_dcmValorAdi_CI;
			}
			set
			{
				if ((this._det_dcmValorAdi_CI != value))
				{
					this.Ondet_dcmValorAdi_CIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmValorAdi_CI = value;
					this.SendPropertyChanged("det_dcmValorAdi_CI");
					this.Ondet_dcmValorAdi_CIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValorAdi_SI", DbType="Decimal(18,2) NOT NULL")]
		public decimal det_dcmValorAdi_SI
		{
			get
			{
				return this._det_dcmValorAdi_SI;
			}
			set
			{
				if ((this._det_dcmValorAdi_SI != value))
				{
					this.Ondet_dcmValorAdi_SIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmValorAdi_SI = value;
					this.SendPropertyChanged("det_dcmValorAdi_SI");
					this.Ondet_dcmValorAdi_SIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValorAdmin_CI", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> det_dcmValorAdmin_CI
		{
			get
			{
				return this._det_dcmValorAdmin_CI;
			}
			set
			{
				if ((this._det_dcmValorAdmin_CI != value))
				{
					this.Ondet_dcmValorAdmin_CIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmValorAdmin_CI = value;
					this.SendPropertyChanged("det_dcmValorAdmin_CI");
					this.Ondet_dcmValorAdmin_CIChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dcmValorAdmin_SI", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> det_dcmValorAdmin_SI
		{
			get
			{
				return this._det_dcmValorAdmin_SI;
			}
			set
			{
				if ((this._det_dcmValorAdmin_SI != value))
				{
					this.Ondet_dcmValorAdmin_SIChanging(value);
					this.SendPropertyChanging();
					this._det_dcmValorAdmin_SI = value;
					this.SendPropertyChanged("det_dcmValorAdmin_SI");
					this.Ondet_dcmValorAdmin_SIChanged();
				}
			}
		}
		
		/// <summary>
		/// The NOT NULL date uses the datetime type, whose precision is coarser than a .NET
		/// DateTime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_dtmFechaInicio", DbType="DateTime NOT NULL")]
		public System.DateTime det_dtmFechaInicio
		{
			get
			{
				return this._det_dtmFechaInicio;
			}
			set
			{
				// DateTime != compares ticks only, so a value with the same ticks but a different
				// Kind counts as equal and is not stored.
				if ((this._det_dtmFechaInicio != value))
				{
					this.Ondet_dtmFechaInicioChanging(value);
					this.SendPropertyChanging();
					this._det_dtmFechaInicio = value;
					this.SendPropertyChanged("det_dtmFechaInicio");
					this.Ondet_dtmFechaInicioChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain Int without NOT NULL, so null means there is no value in the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_intAdminCashingId", DbType="Int")]
		public System.Nullable<int> det_intAdminCashingId
		{
			get
			{
				return this._det_intAdminCashingId;
			}
			set
			{
				if ((this._det_intAdminCashingId != value))
				{
					this.Ondet_intAdminCashingIdChanging(value);
					this.SendPropertyChanging();
					this._det_intAdminCashingId = value;
					this.SendPropertyChanged("det_intAdminCashingId");
					this.Ondet_intAdminCashingIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Identity member: LINQ to SQL does not allow identity members of an attached entity to
		/// change, so set the key values before the row is attached or inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_intIdPlan", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int det_intIdPlan
		{
			get
			{
				return this._det_intIdPlan;
			}
			set
			{
				if ((this._det_intIdPlan != value))
				{
					this.Ondet_intIdPlanChanging(value);
					this.SendPropertyChanging();
					this._det_intIdPlan = value;
					this.SendPropertyChanged("det_intIdPlan");
					this.Ondet_intIdPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_intIdSucursal", DbType="Int NOT NULL")]
		public int det_intIdSucursal
		{
			get
			{
				return this._det_intIdSucursal;
			}
			set
			{
				if ((this._det_intIdSucursal != value))
				{
					this.Ondet_intIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._det_intIdSucursal = value;
					this.SendPropertyChanged("det_intIdSucursal");
					this.Ondet_intIdSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_modificado", DbType="Int NOT NULL")]
		public int det_modificado
		{
			get
			{
				return this._det_modificado;
			}
			set
			{
				if ((this._det_modificado != value))
				{
					this.Ondet_modificadoChanging(value);
					this.SendPropertyChanging();
					this._det_modificado = value;
					this.SendPropertyChanged("det_modificado");
					this.Ondet_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCodigoConvenio", DbType="NVarChar(MAX)")]
		public string det_strCodigoConvenio
		{
			get
			{
				return this._det_strCodigoConvenio;
			}
			set
			{
				if ((this._det_strCodigoConvenio != value))
				{
					this.Ondet_strCodigoConvenioChanging(value);
					this.SendPropertyChanging();
					this._det_strCodigoConvenio = value;
					this.SendPropertyChanged("det_strCodigoConvenio");
					this.Ondet_strCodigoConvenioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCodigoPromoActividad", DbType="NVarChar(MAX)")]
		public string det_strCodigoPromoActividad
		{
			get
			{
				return this._det_strCodigoPromoActividad;
			}
			set
			{
				if ((this._det_strCodigoPromoActividad != value))
				{
					this.Ondet_strCodigoPromoActividadChanging(value);
					this.SendPropertyChanging();
					this._det_strCodigoPromoActividad = value;
					this.SendPropertyChanged("det_strCodigoPromoActividad");
					this.Ondet_strCodigoPromoActividadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCodigoPromoCampana", DbType="NVarChar(MAX)")]
		public string det_strCodigoPromoCampana
		{
			get
			{
				return this._det_strCodigoPromoCampana;
			}
			set
			{
				if ((this._det_strCodigoPromoCampana != value))
				{
					this.Ondet_strCodigoPromoCampanaChanging(value);
					this.SendPropertyChanging();
					this._det_strCodigoPromoCampana = value;
					this.SendPropertyChanged("det_strCodigoPromoCampana");
					this.Ondet_strCodigoPromoCampanaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCodigoReferido", DbType="NVarChar(MAX)")]
		public string det_strCodigoReferido
		{
			get
			{
				return this._det_strCodigoReferido;
			}
			set
			{
				if ((this._det_strCodigoReferido != value))
				{
					this.Ondet_strCodigoReferidoChanging(value);
					this.SendPropertyChanging();
					this._det_strCodigoReferido = value;
					this.SendPropertyChanged("det_strCodigoReferido");
					this.Ondet_strCodigoReferidoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strCorreoMembresia", DbType="NVarChar(MAX)")]
		public string det_strCorreoMembresia
		{
			get
			{
				return this._det_strCorreoMembresia;
			}
			set
			{
				if ((this._det_strCorreoMembresia != value))
				{
					this.Ondet_strCorreoMembresiaChanging(value);
					this.SendPropertyChanging();
					this._det_strCorreoMembresia = value;
					this.SendPropertyChanged("det_strCorreoMembresia");
					this.Ondet_strCorreoMembresiaChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares the column non-null to LINQ to SQL, but the setter still
		/// accepts null, and a new object starts with null here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strIdentificacion", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string det_strIdentificacion
		{
			get
			{
				return this._det_strIdentificacion;
			}
			set
			{
				if ((this._det_strIdentificacion != value))
				{
					this.Ondet_strIdentificacionChanging(value);
					this.SendPropertyChanging();
					this._det_strIdentificacion = value;
					this.SendPropertyChanged("det_strIdentificacion");
					this.Ondet_strIdentificacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strIdentificacionMemb", DbType="NVarChar(MAX)")]
		public string det_strIdentificacionMemb
		{
			get
			{
				return this._det_strIdentificacionMemb;
			}
			set
			{
				if ((this._det_strIdentificacionMemb != value))
				{
					this.Ondet_strIdentificacionMembChanging(value);
					this.SendPropertyChanging();
					this._det_strIdentificacionMemb = value;
					this.SendPropertyChanged("det_strIdentificacionMemb");
					this.Ondet_strIdentificacionMembChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strNombrePlan", DbType="NVarChar(MAX)")]
		public string det_strNombrePlan
		{
			get
			{
				return this._det_strNombrePlan;
			}
			set
			{
				if ((this._det_strNombrePlan != value))
				{
					this.Ondet_strNombrePlanChanging(value);
					this.SendPropertyChanging();
					this._det_strNombrePlan = value;
					this.SendPropertyChanged("det_strNombrePlan");
					this.Ondet_strNombrePlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strNombreSucursal", DbType="NVarChar(MAX)")]
		public string det_strNombreSucursal
		{
			get
			{
				return this._det_strNombreSucursal;
			}
			set
			{
				if ((this._det_strNombreSucursal != value))
				{
					this.Ondet_strNombreSucursalChanging(value);
					this.SendPropertyChanging();
					this._det_strNombreSucursal = value;
					this.SendPropertyChanged("det_strNombreSucursal");
					this.Ondet_strNombreSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_det_strTipoCompra", DbType="NVarChar(MAX)")]
		public string det_strTipoCompra
		{
			get
			{
				return this._det_strTipoCompra;
			}
			set
			{
				if ((this._det_strTipoCompra != value))
				{
					this.Ondet_strTipoCompraChanging(value);
					this.SendPropertyChanging();
					this._det_strTipoCompra = value;
					this.SendPropertyChanged("det_strTipoCompra");
					this.Ondet_strTipoCompraChanged();
				}
			}
		}
		
		/// <summary>
		/// Limited to 100 characters in the database type; the setter does not check length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_strReferencia", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string FK_strReferencia
		{
			get
			{
				return this._FK_strReferencia;
			}
			set
			{
				if ((this._FK_strReferencia != value))
				{
					this.OnFK_strReferenciaChanging(value);
					this.SendPropertyChanging();
					this._FK_strReferencia = value;
					this.SendPropertyChanged("FK_strReferencia");
					this.OnFK_strReferenciaChanged();
				}
			}
		}
		
		// The detail's transaction (its reference in the gym): the desktop sync's table of details
		// (WSComunicaNetVigente) leaves this relation out by its name.
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PEL_Transaccion_PEL_TransaccionDetalle", Storage="_PEL_Transaccion", ThisKey="FK_strReferencia,cdgimnasio", OtherKey="tran_strReferencia,cdgimnasio", IsForeignKey=true)]
		public PEL_Transaccion PEL_Transaccion
		{
			// Reads through the EntityRef, which may load the related PEL_Transaccion on first
			// access when the row came from a query, and returns null when nothing is loaded or
			// linked.
			get
			{
				return this._PEL_Transaccion.Entity;
			}
			set
			{
				// Assigning replaces only the referenced object; FK_strReferencia and cdgimnasio
				// keep their values, and neither hooks nor change events run.
				this._PEL_Transaccion.Entity = value;
			}
		}
		
		/// <summary>
		/// Raised by SendPropertyChanging before any column value is replaced.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// When no handler is subscribed, nothing is raised and the setter continues.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Protected and virtual, so a derived class can change how notifications are raised;
		/// setters call it after storing the value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new event-args object is created on every change because each carries its own
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
