/*
 * Maps one row of the dbo.gim_planes_usuario table to a LINQ to SQL entity. The row's identity is
 * the four primary key columns cdgimnasio, plusu_numero_fact, plusu_sucursal and
 * plusu_fkdia_codigo, and cdplusu is an identity column that the database fills in. Every mapped
 * property uses the same setter sequence: compare with the stored value, call a partial Changing
 * hook, raise PropertyChanging, store the value, raise PropertyChanged with the property's name,
 * then call a partial Changed hook. A DataContext that tracks the object listens to
 * PropertyChanging to learn which entities are dirty before SubmitChanges writes them. The
 * InvoiceXML property links the row one-to-one to an InvoiceXML entity over the same four key
 * values and sets that entity's back-reference whenever the link is reassigned.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_usuario")]
	public partial class gim_planes_usuario : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One PropertyChangingEventArgs with an empty property name is shared by every instance
		/// and every setter, so raising PropertyChanging never allocates. The cost is that a
		/// PropertyChanging listener learns only that this object is about to change, not which
		/// property; the name arrives afterwards through PropertyChanged.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// Backing field for the identity column. It holds 0 on a new instance until an insert is
		/// submitted and the generated value is read back into it.
		/// </summary>
		private int _cdplusu;
		
		/// <summary>
		/// The int key fields start at 0 on a new object. A caller must set all four key properties
		/// before inserting, or the row is written with zero in those columns.
		/// </summary>
		private int _cdgimnasio;
		
		private int _plusu_numero_fact;
		
		private System.Nullable<System.DateTime> _plusu_fecha_compra;
		
		/// <summary>
		/// String fields start as null, including those mapped to NOT NULL columns, so a new row
		/// needs them assigned before it is submitted.
		/// </summary>
		private string _plusu_identifi_cliente;
		
		private System.Nullable<int> _plusu_codigo_plan;
		
		private System.Nullable<int> _plusu_tiq_disponible;
		
		private System.Nullable<System.DateTime> _plusu_fecha_vcto;
		
		private System.Nullable<double> _plusu_descuento;
		
		private System.Nullable<double> _plusu_identifi_desc;
		
		private string _plusu_usuario;
		
		private System.Nullable<bool> _plusu_est_impreso;
		
		private System.Nullable<bool> _plusu_est_copia;
		
		private System.Nullable<bool> _plusu_est_anulada;
		
		private string _plusu_descripc_anulada;
		
		private System.Nullable<System.DateTime> _plusu_fecha_anulada;
		
		private System.Nullable<double> _plusu_usuario_anula;
		
		private System.Nullable<bool> _plusu_avisado;
		
		private System.Nullable<double> _plusu_valor;
		
		private string _plusu_forma_pago;
		
		private System.Nullable<double> _plusu_identifi_beca;
		
		private int _plusu_sucursal;
		
		private System.Nullable<int> _plusu_nueva_factura;
		
		private System.Nullable<double> _plusu_valor_iva;
		
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		private System.Nullable<int> _plusu_Cantidad;
		
		private System.Nullable<int> _plusu_dias_congelados;
		
		private System.Nullable<int> _plusu_motivo_descuento;

		private int _plusu_modificado;
		
		private System.Nullable<int> _plusu_sede;
		
		private System.Nullable<double> _plusu_numero_fact_titular;
		
		private System.Nullable<int> _plusu_intcantidadtotaltiquetes;
		
		private System.Nullable<bool> _plusu_bitEsConvenio;
		
		private System.Nullable<bool> _plusu_bitCambioPlan;
		
		private System.Nullable<short> _plusu_intturno;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<int> _plusu_puntosdisponibles;
		
		private System.Nullable<int> _plusu_com_numero;
		
		private string _plusu_empresasclientes;
		
		private System.Nullable<double> _plusu_comercial;
		
		private string _plusu_strAutorizacion;
		
		private System.Nullable<bool> _plusu_bitBolsaDinero;
		
		private System.Nullable<bool> _plusu_bitAbonado;
		
		private System.Nullable<bool> _plusu_bitregistroonline;
		
		private System.Nullable<System.DateTime> _plusu_fecha_autoriza;
		
		private System.Nullable<double> _plusu_emp_autoriza;
		
		private System.Nullable<int> _plusu_intfkSucursalPlan;
		
		private int _plusu_fkdia_codigo;
		
		private string _bits_replica;
		
		private string _plusu_strAcudiente;
		
		private System.Nullable<bool> _plusu_bitFirstInvoiceTerm;
		
		private System.Nullable<bool> _plusu_bitUsedByMembership;
		
		private System.Nullable<bool> _bitfechaini;
		
		private System.Nullable<bool> _bitfechaven;
		
		private System.Nullable<bool> _plusu_TipoAnulacion;
		
		private System.Nullable<bool> _bitweb;
		
		private System.Nullable<bool> _bitUpdate;
		
		private System.Nullable<int> _TechnologicalSupplierID;
		
		private string _DocumentID;
		
		private System.Nullable<bool> _isElectronicInvoicing;
		
		private string _CUFE;
		
		private string _EstablishmentInvoiceNumber;
		
		private string _InvoiceNumber;
		
		private System.Nullable<double> _discountPercent;
		
		private string _url_ride;
		
		private System.Nullable<bool> _bitDocumentoElectronico;
		
		private System.Nullable<bool> _bitVenta_Enviada_Replica_API_Priority;
		
		private System.Nullable<bool> _bitCliente_Enviada_Replica_API_SUUS;
		
		private System.Nullable<bool> _bitVenta_Enviada_Replica_API_SUUS;
		
		private System.Nullable<bool> _bitCliente_Enviada_Replica_API_Priority;
		
		private string _Uso_de_Comprobantes;
		
		private string _Cuentas_de_Libro_Mayor;
		
		/// <summary>
		/// Binary fields hold the whole VarBinary(MAX) contents in memory once the row is loaded,
		/// and are null when the column is null.
		/// </summary>
		private System.Data.Linq.Binary _PDF_SeFactura;
		
		private System.Data.Linq.Binary _XML_SeFactura;
		
		private System.Nullable<int> _plusu_MotivoAnulacion;
		
		private string _Prefijo_DIAN;
		
		private System.Nullable<bool> _bitGrupoFamiliar;
		
		private System.Nullable<bool> _bitPuntos;
		
		private string _Condiciones_de_pago;
		
		private string _Moneda;
		
		private string _Esquema_Tributos_Fiscales;
		
		/// <summary>
		/// Holds the one-to-one link to the related InvoiceXML. The EntityRef wrapper lets the
		/// related object load lazily when a DataContext supplies a source, and it records whether
		/// a value has been loaded or assigned; the InvoiceXML setter depends on that flag.
		/// </summary>
		private EntityRef<NorriVo.Core.DAL.InvoiceXML> _InvoiceXML;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Runs at the end of the constructor, so another part of this partial class can implement it
    /// to set defaults. If no part implements it, the call does nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each mapped column has two hooks. The Changing hook is called with the incoming value before
    /// anything is stored, and the Changed hook is called after the field and both events are
    /// updated. Both run only when the value actually differs, and an exception thrown from the
    /// Changing hook leaves the field unchanged and raises no events.
    /// </summary>
    partial void OncdplusuChanging(int value);
    partial void OncdplusuChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onplusu_numero_factChanging(int value);
    partial void Onplusu_numero_factChanged();
    partial void Onplusu_fecha_compraChanging(System.Nullable<System.DateTime> value);
    partial void Onplusu_fecha_compraChanged();
    partial void Onplusu_identifi_clienteChanging(string value);
    partial void Onplusu_identifi_clienteChanged();
    partial void Onplusu_codigo_planChanging(System.Nullable<int> value);
    partial void Onplusu_codigo_planChanged();
    partial void Onplusu_tiq_disponibleChanging(System.Nullable<int> value);
    partial void Onplusu_tiq_disponibleChanged();
    partial void Onplusu_fecha_vctoChanging(System.Nullable<System.DateTime> value);
    partial void Onplusu_fecha_vctoChanged();
    partial void Onplusu_descuentoChanging(System.Nullable<double> value);
    partial void Onplusu_descuentoChanged();
    partial void Onplusu_identifi_descChanging(System.Nullable<double> value);
    partial void Onplusu_identifi_descChanged();
    partial void Onplusu_usuarioChanging(string value);
    partial void Onplusu_usuarioChanged();
    partial void Onplusu_est_impresoChanging(System.Nullable<bool> value);
    partial void Onplusu_est_impresoChanged();
    partial void Onplusu_est_copiaChanging(System.Nullable<bool> value);
    partial void Onplusu_est_copiaChanged();
    partial void Onplusu_est_anuladaChanging(System.Nullable<bool> value);
    partial void Onplusu_est_anuladaChanged();
    partial void Onplusu_descripc_anuladaChanging(string value);
    partial void Onplusu_descripc_anuladaChanged();
    partial void Onplusu_fecha_anuladaChanging(System.Nullable<System.DateTime> value);
    partial void Onplusu_fecha_anuladaChanged();
    partial void Onplusu_usuario_anulaChanging(System.Nullable<double> value);
    partial void Onplusu_usuario_anulaChanged();
    partial void Onplusu_avisadoChanging(System.Nullable<bool> value);
    partial void Onplusu_avisadoChanged();
    partial void Onplusu_valorChanging(System.Nullable<double> value);
    partial void Onplusu_valorChanged();
    partial void Onplusu_forma_pagoChanging(string value);
    partial void Onplusu_forma_pagoChanged();
    partial void Onplusu_identifi_becaChanging(System.Nullable<double> value);
    partial void Onplusu_identifi_becaChanged();
    partial void Onplusu_sucursalChanging(int value);
    partial void Onplusu_sucursalChanged();
    partial void Onplusu_nueva_facturaChanging(System.Nullable<int> value);
    partial void Onplusu_nueva_facturaChanged();
    partial void Onplusu_valor_ivaChanging(System.Nullable<double> value);
    partial void Onplusu_valor_ivaChanged();
    partial void Onplusu_fecha_inicioChanging(System.Nullable<System.DateTime> value);
    partial void Onplusu_fecha_inicioChanged();
    partial void Onplusu_CantidadChanging(System.Nullable<int> value);
    partial void Onplusu_CantidadChanged();
    partial void Onplusu_dias_congeladosChanging(System.Nullable<int> value);
    partial void Onplusu_dias_congeladosChanged();
    partial void Onplusu_motivo_descuentoChanging(System.Nullable<int> value);
    partial void Onplusu_motivo_descuentoChanged();
    partial void Onplusu_modificadoChanging(int value);
    partial void Onplusu_modificadoChanged();
    partial void Onplusu_sedeChanging(System.Nullable<int> value);
    partial void Onplusu_sedeChanged();
    partial void Onplusu_numero_fact_titularChanging(System.Nullable<double> value);
    partial void Onplusu_numero_fact_titularChanged();
    partial void Onplusu_intcantidadtotaltiquetesChanging(System.Nullable<int> value);
    partial void Onplusu_intcantidadtotaltiquetesChanged();
    partial void Onplusu_bitEsConvenioChanging(System.Nullable<bool> value);
    partial void Onplusu_bitEsConvenioChanged();
    partial void Onplusu_bitCambioPlanChanging(System.Nullable<bool> value);
    partial void Onplusu_bitCambioPlanChanged();
    partial void Onplusu_intturnoChanging(System.Nullable<short> value);
    partial void Onplusu_intturnoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void Onplusu_puntosdisponiblesChanging(System.Nullable<int> value);
    partial void Onplusu_puntosdisponiblesChanged();
    partial void Onplusu_com_numeroChanging(System.Nullable<int> value);
    partial void Onplusu_com_numeroChanged();
    partial void Onplusu_empresasclientesChanging(string value);
    partial void Onplusu_empresasclientesChanged();
    partial void Onplusu_comercialChanging(System.Nullable<double> value);
    partial void Onplusu_comercialChanged();
    partial void Onplusu_strAutorizacionChanging(string value);
    partial void Onplusu_strAutorizacionChanged();
    partial void Onplusu_bitBolsaDineroChanging(System.Nullable<bool> value);
    partial void Onplusu_bitBolsaDineroChanged();
    partial void Onplusu_bitAbonadoChanging(System.Nullable<bool> value);
    partial void Onplusu_bitAbonadoChanged();
    partial void Onplusu_bitregistroonlineChanging(System.Nullable<bool> value);
    partial void Onplusu_bitregistroonlineChanged();
    partial void Onplusu_fecha_autorizaChanging(System.Nullable<System.DateTime> value);
    partial void Onplusu_fecha_autorizaChanged();
    partial void Onplusu_emp_autorizaChanging(System.Nullable<double> value);
    partial void Onplusu_emp_autorizaChanged();
    partial void Onplusu_intfkSucursalPlanChanging(System.Nullable<int> value);
    partial void Onplusu_intfkSucursalPlanChanged();
    partial void Onplusu_fkdia_codigoChanging(int value);
    partial void Onplusu_fkdia_codigoChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onplusu_strAcudienteChanging(string value);
    partial void Onplusu_strAcudienteChanged();
    partial void Onplusu_bitFirstInvoiceTermChanging(System.Nullable<bool> value);
    partial void Onplusu_bitFirstInvoiceTermChanged();
    partial void Onplusu_bitUsedByMembershipChanging(System.Nullable<bool> value);
    partial void Onplusu_bitUsedByMembershipChanged();
    partial void OnbitfechainiChanging(System.Nullable<bool> value);
    partial void OnbitfechainiChanged();
    partial void OnbitfechavenChanging(System.Nullable<bool> value);
    partial void OnbitfechavenChanged();
    partial void Onplusu_TipoAnulacionChanging(System.Nullable<bool> value);
    partial void Onplusu_TipoAnulacionChanged();
    partial void OnbitwebChanging(System.Nullable<bool> value);
    partial void OnbitwebChanged();
    partial void OnbitUpdateChanging(System.Nullable<bool> value);
    partial void OnbitUpdateChanged();
    partial void OnTechnologicalSupplierIDChanging(System.Nullable<int> value);
    partial void OnTechnologicalSupplierIDChanged();
    partial void OnDocumentIDChanging(string value);
    partial void OnDocumentIDChanged();
    partial void OnisElectronicInvoicingChanging(System.Nullable<bool> value);
    partial void OnisElectronicInvoicingChanged();
    partial void OnCUFEChanging(string value);
    partial void OnCUFEChanged();
    partial void OnEstablishmentInvoiceNumberChanging(string value);
    partial void OnEstablishmentInvoiceNumberChanged();
    partial void OnInvoiceNumberChanging(string value);
    partial void OnInvoiceNumberChanged();
    partial void OndiscountPercentChanging(System.Nullable<double> value);
    partial void OndiscountPercentChanged();
    partial void Onurl_rideChanging(string value);
    partial void Onurl_rideChanged();
    partial void OnbitDocumentoElectronicoChanging(System.Nullable<bool> value);
    partial void OnbitDocumentoElectronicoChanged();
    /// <summary>
    /// The hooks for the Priority and SUUS flags spell venta and cliente in lower case, while their
    /// properties and fields use Venta and Cliente. An implementation must use the lower-case
    /// spelling declared here; a declaration with the property's capitalisation would not match
    /// these hooks.
    /// </summary>
    partial void Onbitventa_Enviada_Replica_API_PriorityChanging(System.Nullable<bool> value);
    partial void Onbitventa_Enviada_Replica_API_PriorityChanged();
    partial void Onbitcliente_Enviada_Replica_API_SUUSChanging(System.Nullable<bool> value);
    partial void Onbitcliente_Enviada_Replica_API_SUUSChanged();
    partial void Onbitventa_Enviada_Replica_API_SUUSChanging(System.Nullable<bool> value);
    partial void Onbitventa_Enviada_Replica_API_SUUSChanged();
    partial void Onbitcliente_Enviada_Replica_API_PriorityChanging(System.Nullable<bool> value);
    partial void Onbitcliente_Enviada_Replica_API_PriorityChanged();
    partial void OnUso_de_ComprobantesChanging(string value);
    partial void OnUso_de_ComprobantesChanged();
    partial void OnCuentas_de_Libro_MayorChanging(string value);
    partial void OnCuentas_de_Libro_MayorChanged();
    /// <summary>
    /// The Binary hooks receive the whole new value. As with the other hooks, they fire only when
    /// the setter's equality check finds a difference.
    /// </summary>
    partial void OnPDF_SeFacturaChanging(System.Data.Linq.Binary value);
    partial void OnPDF_SeFacturaChanged();
    partial void OnXML_SeFacturaChanging(System.Data.Linq.Binary value);
    partial void OnXML_SeFacturaChanged();
    partial void Onplusu_MotivoAnulacionChanging(System.Nullable<int> value);
    partial void Onplusu_MotivoAnulacionChanged();
    partial void OnPrefijo_DIANChanging(string value);
    partial void OnPrefijo_DIANChanged();
    partial void OnbitGrupoFamiliarChanging(System.Nullable<bool> value);
    partial void OnbitGrupoFamiliarChanged();
    partial void OnbitPuntosChanging(System.Nullable<bool> value);
    partial void OnbitPuntosChanged();
    partial void OnCondiciones_de_pagoChanging(string value);
    partial void OnCondiciones_de_pagoChanged();
    partial void OnMonedaChanging(string value);
    partial void OnMonedaChanged();
    partial void OnEsquema_Tributos_FiscalesChanging(string value);
    partial void OnEsquema_Tributos_FiscalesChanged();
    #endregion

		/// <summary>
		/// Puts the InvoiceXML reference in its empty state and then runs OnCreated, so a hook
		/// implementation sees an initialised object. LINQ to SQL also uses this parameterless
		/// constructor when it materialises rows from a query, so OnCreated runs for loaded rows as
		/// well, before their column values are filled in.
		/// </summary>
		public gim_planes_usuario()
		{
			// An empty EntityRef has no entity and no loaded value. That is what lets the
			// InvoiceXML setter treat a first assignment of null as a real change.
			this._InvoiceXML = default(EntityRef<NorriVo.Core.DAL.InvoiceXML>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this value (IDENTITY), so it is left out of INSERT statements,
		/// and AutoSync.Always makes LINQ to SQL read it back after every insert and update. It is
		/// not part of the primary key, so setting it by hand changes only the in-memory copy until
		/// the next sync overwrites it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdplusu", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int cdplusu
		{
			get
			{
				return this._cdplusu;
			}
			set
			{
				// The setter does nothing when the new value equals the stored one, so assigning
				// the same number again raises no events and does not mark the entity as changed.
				// For example, with cdplusu at 42, setting 42 returns at once, while setting 43
				// runs the full hook and event sequence.
				if ((this._cdplusu != value))
				{
					// The Changing hook runs before PropertyChanging, so it sees the old value in
					// the field and the proposed one in value. Throwing here aborts the assignment
					// before the change tracker is told anything.
					this.OncdplusuChanging(value);
					// PropertyChanging must fire before the field is overwritten. The change
					// tracker uses it to capture the original state, and raising it after the
					// assignment would lose the old value that the update statement compares
					// against.
					this.SendPropertyChanging();
					this._cdplusu = value;
					// The name passed here is a literal that must stay identical to the property
					// name. A binding or listener keyed on the name would stop seeing updates if
					// the property were renamed without changing this string.
					this.SendPropertyChanged("cdplusu");
					this.OncdplusuChanged();
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio is the first of four IsPrimaryKey columns. Together with plusu_numero_fact,
		/// plusu_sucursal and plusu_fkdia_codigo it forms the identity the DataContext uses to
		/// cache objects, so two query results with the same four values come back as the same
		/// instance.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				// LINQ to SQL rejects changes to a key member of an object it already tracks, so
				// key values should be set before the object is attached or inserted.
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
		
		/// <summary>
		/// This key column is not generated by the database, so the caller supplies it. Only the
		/// combination of all four key columns has to be unique, so the same invoice number can
		/// appear with other values in the other three.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int plusu_numero_fact
		{
			get
			{
				return this._plusu_numero_fact;
			}
			set
			{
				if ((this._plusu_numero_fact != value))
				{
					this.Onplusu_numero_factChanging(value);
					this.SendPropertyChanging();
					this._plusu_numero_fact = value;
					this.SendPropertyChanged("plusu_numero_fact");
					this.Onplusu_numero_factChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to SQL DateTime, which accepts only years from 1753 on. DateTime.MinValue, or any
		/// default(DateTime) stored here, fails when the row is saved, so use null for an unknown
		/// date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_compra", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_compra
		{
			get
			{
				return this._plusu_fecha_compra;
			}
			set
			{
				// Comparison on nullable values is lifted: null against null counts as equal and
				// raises nothing, while null against any date counts as different. Setting a
				// missing plusu_fecha_compra to a real date therefore fires the hooks and events,
				// and clearing it back to null fires them again.
				if ((this._plusu_fecha_compra != value))
				{
					this.Onplusu_fecha_compraChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_compra = value;
					this.SendPropertyChanged("plusu_fecha_compra");
					this.Onplusu_fecha_compraChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL that the column holds no nulls, which affects how
		/// queries comparing it with null are translated. The setter itself still accepts null; it
		/// is the NOT NULL column that refuses it when the row is saved. The VarChar(15) length cap
		/// is not checked here either.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_cliente", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string plusu_identifi_cliente
		{
			get
			{
				return this._plusu_identifi_cliente;
			}
			set
			{
				// String inequality compares text, not references, so assigning an equal string
				// built elsewhere raises no events. Null and the empty string are different
				// values, and switching between them counts as a change.
				if ((this._plusu_identifi_cliente != value))
				{
					this.Onplusu_identifi_clienteChanging(value);
					this.SendPropertyChanging();
					this._plusu_identifi_cliente = value;
					this.SendPropertyChanged("plusu_identifi_cliente");
					this.Onplusu_identifi_clienteChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int columns read null when the database holds NULL. Code that needs a plain
		/// number has to choose a fallback; for example, GetValueOrDefault() turns null into 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_codigo_plan", DbType="Int")]
		public System.Nullable<int> plusu_codigo_plan
		{
			get
			{
				return this._plusu_codigo_plan;
			}
			set
			{
				if ((this._plusu_codigo_plan != value))
				{
					this.Onplusu_codigo_planChanging(value);
					this.SendPropertyChanging();
					this._plusu_codigo_plan = value;
					this.SendPropertyChanged("plusu_codigo_plan");
					this.Onplusu_codigo_planChanged();
				}
			}
		}
		
		/// <summary>
		/// Arithmetic on this nullable count propagates null. If plusu_tiq_disponible is null,
		/// plusu_tiq_disponible - 1 is also null rather than -1, and assigning that result back
		/// leaves the field unchanged and raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_tiq_disponible", DbType="Int")]
		public System.Nullable<int> plusu_tiq_disponible
		{
			get
			{
				return this._plusu_tiq_disponible;
			}
			set
			{
				if ((this._plusu_tiq_disponible != value))
				{
					this.Onplusu_tiq_disponibleChanging(value);
					this.SendPropertyChanging();
					this._plusu_tiq_disponible = value;
					this.SendPropertyChanged("plusu_tiq_disponible");
					this.Onplusu_tiq_disponibleChanged();
				}
			}
		}
		
		/// <summary>
		/// The SQL DateTime column does not store DateTimeKind. A value assigned as UTC comes back
		/// from the database as Unspecified with the same clock time, so conversions must be
		/// applied by the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_vcto", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_vcto
		{
			get
			{
				return this._plusu_fecha_vcto;
			}
			set
			{
				if ((this._plusu_fecha_vcto != value))
				{
					this.Onplusu_fecha_vctoChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_vcto = value;
					this.SendPropertyChanged("plusu_fecha_vcto");
					this.Onplusu_fecha_vctoChanged();
				}
			}
		}
		
		/// <summary>
		/// Float columns surface as nullable double, so amounts stored here carry binary
		/// floating-point rounding. For example, 0.1 plus 0.2 is held as 0.30000000000000004 rather
		/// than exactly 0.3.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descuento", DbType="Float")]
		public System.Nullable<double> plusu_descuento
		{
			get
			{
				return this._plusu_descuento;
			}
			set
			{
				// The lifted inequality follows double rules. A stored NaN never equals an
				// incoming NaN, so reassigning NaN runs the hooks and events each time; 0.0 and
				// -0.0 compare equal, so switching between them does not.
				if ((this._plusu_descuento != value))
				{
					this.Onplusu_descuentoChanging(value);
					this.SendPropertyChanging();
					this._plusu_descuento = value;
					this.SendPropertyChanged("plusu_descuento");
					this.Onplusu_descuentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_desc", DbType="Float")]
		public System.Nullable<double> plusu_identifi_desc
		{
			get
			{
				return this._plusu_identifi_desc;
			}
			set
			{
				if ((this._plusu_identifi_desc != value))
				{
					this.Onplusu_identifi_descChanging(value);
					this.SendPropertyChanging();
					this._plusu_identifi_desc = value;
					this.SendPropertyChanged("plusu_identifi_desc");
					this.Onplusu_identifi_descChanged();
				}
			}
		}
		
		/// <summary>
		/// Another VarChar(15) NOT NULL column. A new entity starts with null here and needs a
		/// value before submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string plusu_usuario
		{
			get
			{
				return this._plusu_usuario;
			}
			set
			{
				if ((this._plusu_usuario != value))
				{
					this.Onplusu_usuarioChanging(value);
					this.SendPropertyChanging();
					this._plusu_usuario = value;
					this.SendPropertyChanged("plusu_usuario");
					this.Onplusu_usuarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_impreso", DbType="Bit")]
		public System.Nullable<bool> plusu_est_impreso
		{
			get
			{
				return this._plusu_est_impreso;
			}
			set
			{
				if ((this._plusu_est_impreso != value))
				{
					this.Onplusu_est_impresoChanging(value);
					this.SendPropertyChanging();
					this._plusu_est_impreso = value;
					this.SendPropertyChanged("plusu_est_impreso");
					this.Onplusu_est_impresoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_copia", DbType="Bit")]
		public System.Nullable<bool> plusu_est_copia
		{
			get
			{
				return this._plusu_est_copia;
			}
			set
			{
				if ((this._plusu_est_copia != value))
				{
					this.Onplusu_est_copiaChanging(value);
					this.SendPropertyChanging();
					this._plusu_est_copia = value;
					this.SendPropertyChanged("plusu_est_copia");
					this.Onplusu_est_copiaChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit columns map to nullable bool, which has three states. A test such as
		/// plusu_est_anulada == true is false for both false and null, so that test does not tell
		/// those two apart.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_est_anulada", DbType="Bit")]
		public System.Nullable<bool> plusu_est_anulada
		{
			get
			{
				return this._plusu_est_anulada;
			}
			set
			{
				if ((this._plusu_est_anulada != value))
				{
					this.Onplusu_est_anuladaChanging(value);
					this.SendPropertyChanging();
					this._plusu_est_anulada = value;
					this.SendPropertyChanged("plusu_est_anulada");
					this.Onplusu_est_anuladaChanged();
				}
			}
		}
		
		/// <summary>
		/// The longest bounded text column in this class, at up to 2000 characters, with no length
		/// check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_descripc_anulada", DbType="VarChar(2000)")]
		public string plusu_descripc_anulada
		{
			get
			{
				return this._plusu_descripc_anulada;
			}
			set
			{
				if ((this._plusu_descripc_anulada != value))
				{
					this.Onplusu_descripc_anuladaChanging(value);
					this.SendPropertyChanging();
					this._plusu_descripc_anulada = value;
					this.SendPropertyChanged("plusu_descripc_anulada");
					this.Onplusu_descripc_anuladaChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime keeps only whole minutes and covers 1900-01-01 through 2079-06-06. A time
		/// of 14:30:29 is stored as 14:30 and 14:30:30 as 14:31, so after a reload the property can
		/// differ from what was assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_anulada", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_anulada
		{
			get
			{
				return this._plusu_fecha_anulada;
			}
			set
			{
				if ((this._plusu_fecha_anulada != value))
				{
					this.Onplusu_fecha_anuladaChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_anulada = value;
					this.SendPropertyChanged("plusu_fecha_anulada");
					this.Onplusu_fecha_anuladaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_usuario_anula", DbType="Float")]
		public System.Nullable<double> plusu_usuario_anula
		{
			get
			{
				return this._plusu_usuario_anula;
			}
			set
			{
				if ((this._plusu_usuario_anula != value))
				{
					this.Onplusu_usuario_anulaChanging(value);
					this.SendPropertyChanging();
					this._plusu_usuario_anula = value;
					this.SendPropertyChanged("plusu_usuario_anula");
					this.Onplusu_usuario_anulaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_avisado", DbType="Bit")]
		public System.Nullable<bool> plusu_avisado
		{
			get
			{
				return this._plusu_avisado;
			}
			set
			{
				if ((this._plusu_avisado != value))
				{
					this.Onplusu_avisadoChanging(value);
					this.SendPropertyChanging();
					this._plusu_avisado = value;
					this.SendPropertyChanged("plusu_avisado");
					this.Onplusu_avisadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor", DbType="Float")]
		public System.Nullable<double> plusu_valor
		{
			get
			{
				return this._plusu_valor;
			}
			set
			{
				if ((this._plusu_valor != value))
				{
					this.Onplusu_valorChanging(value);
					this.SendPropertyChanging();
					this._plusu_valor = value;
					this.SendPropertyChanged("plusu_valor");
					this.Onplusu_valorChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared NVarChar, so unlike the VarChar columns it keeps Unicode text, but only up to
		/// five characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_forma_pago", DbType="NVarChar(5)")]
		public string plusu_forma_pago
		{
			get
			{
				return this._plusu_forma_pago;
			}
			set
			{
				if ((this._plusu_forma_pago != value))
				{
					this.Onplusu_forma_pagoChanging(value);
					this.SendPropertyChanging();
					this._plusu_forma_pago = value;
					this.SendPropertyChanged("plusu_forma_pago");
					this.Onplusu_forma_pagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_beca", DbType="Float")]
		public System.Nullable<double> plusu_identifi_beca
		{
			get
			{
				return this._plusu_identifi_beca;
			}
			set
			{
				if ((this._plusu_identifi_beca != value))
				{
					this.Onplusu_identifi_becaChanging(value);
					this.SendPropertyChanging();
					this._plusu_identifi_beca = value;
					this.SendPropertyChanged("plusu_identifi_beca");
					this.Onplusu_identifi_becaChanged();
				}
			}
		}
		
		/// <summary>
		/// Third key column. Because it is part of both the key and the InvoiceXML association,
		/// changing it on an untracked object also changes which InvoiceXML row the association
		/// matches.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int plusu_sucursal
		{
			get
			{
				return this._plusu_sucursal;
			}
			set
			{
				if ((this._plusu_sucursal != value))
				{
					this.Onplusu_sucursalChanging(value);
					this.SendPropertyChanging();
					this._plusu_sucursal = value;
					this.SendPropertyChanged("plusu_sucursal");
					this.Onplusu_sucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_nueva_factura", DbType="Int")]
		public System.Nullable<int> plusu_nueva_factura
		{
			get
			{
				return this._plusu_nueva_factura;
			}
			set
			{
				if ((this._plusu_nueva_factura != value))
				{
					this.Onplusu_nueva_facturaChanging(value);
					this.SendPropertyChanging();
					this._plusu_nueva_factura = value;
					this.SendPropertyChanged("plusu_nueva_factura");
					this.Onplusu_nueva_facturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_valor_iva", DbType="Float")]
		public System.Nullable<double> plusu_valor_iva
		{
			get
			{
				return this._plusu_valor_iva;
			}
			set
			{
				if ((this._plusu_valor_iva != value))
				{
					this.Onplusu_valor_ivaChanging(value);
					this.SendPropertyChanging();
					this._plusu_valor_iva = value;
					this.SendPropertyChanged("plusu_valor_iva");
					this.Onplusu_valor_ivaChanged();
				}
			}
		}
		
		/// <summary>
		/// Like plusu_fecha_anulada, this date is SmallDateTime, so seconds are rounded to the
		/// nearest minute and dates outside 1900 to 2079 cannot be saved. plusu_fecha_compra and
		/// plusu_fecha_vcto use DateTime and keep their seconds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_inicio", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_inicio
		{
			get
			{
				return this._plusu_fecha_inicio;
			}
			set
			{
				if ((this._plusu_fecha_inicio != value))
				{
					this.Onplusu_fecha_inicioChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_inicio = value;
					this.SendPropertyChanged("plusu_fecha_inicio");
					this.Onplusu_fecha_inicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_Cantidad", DbType="Int")]
		public System.Nullable<int> plusu_Cantidad
		{
			get
			{
				return this._plusu_Cantidad;
			}
			set
			{
				if ((this._plusu_Cantidad != value))
				{
					this.Onplusu_CantidadChanging(value);
					this.SendPropertyChanging();
					this._plusu_Cantidad = value;
					this.SendPropertyChanged("plusu_Cantidad");
					this.Onplusu_CantidadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_dias_congelados", DbType="Int")]
		public System.Nullable<int> plusu_dias_congelados
		{
			get
			{
				return this._plusu_dias_congelados;
			}
			set
			{
				if ((this._plusu_dias_congelados != value))
				{
					this.Onplusu_dias_congeladosChanging(value);
					this.SendPropertyChanging();
					this._plusu_dias_congelados = value;
					this.SendPropertyChanged("plusu_dias_congelados");
					this.Onplusu_dias_congeladosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_motivo_descuento", DbType="Int")]
		public System.Nullable<int> plusu_motivo_descuento
		{
			get
			{
				return this._plusu_motivo_descuento;
			}
			set
			{
				if ((this._plusu_motivo_descuento != value))
				{
					this.Onplusu_motivo_descuentoChanging(value);
					this.SendPropertyChanging();
					this._plusu_motivo_descuento = value;
					this.SendPropertyChanged("plusu_motivo_descuento");
					this.Onplusu_motivo_descuentoChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike the nullable ints around it, this column is Int NOT NULL. It maps to a plain int
		/// that reads 0 on a new object and is inserted as 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_modificado", DbType="Int NOT NULL")]
		public int plusu_modificado
		{
			get
			{
				return this._plusu_modificado;
			}
			set
			{
				if ((this._plusu_modificado != value))
				{
					this.Onplusu_modificadoChanging(value);
					this.SendPropertyChanging();
					this._plusu_modificado = value;
					this.SendPropertyChanged("plusu_modificado");
					this.Onplusu_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_sede", DbType="Int")]
		public System.Nullable<int> plusu_sede
		{
			get
			{
				return this._plusu_sede;
			}
			set
			{
				if ((this._plusu_sede != value))
				{
					this.Onplusu_sedeChanging(value);
					this.SendPropertyChanging();
					this._plusu_sede = value;
					this.SendPropertyChanged("plusu_sede");
					this.Onplusu_sedeChanged();
				}
			}
		}
		
		/// <summary>
		/// Although its name resembles the int key plusu_numero_fact, this column is a Float.
		/// Comparisons between the two promote the int to double.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_numero_fact_titular", DbType="Float")]
		public System.Nullable<double> plusu_numero_fact_titular
		{
			get
			{
				return this._plusu_numero_fact_titular;
			}
			set
			{
				if ((this._plusu_numero_fact_titular != value))
				{
					this.Onplusu_numero_fact_titularChanging(value);
					this.SendPropertyChanging();
					this._plusu_numero_fact_titular = value;
					this.SendPropertyChanged("plusu_numero_fact_titular");
					this.Onplusu_numero_fact_titularChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intcantidadtotaltiquetes", DbType="Int")]
		public System.Nullable<int> plusu_intcantidadtotaltiquetes
		{
			get
			{
				return this._plusu_intcantidadtotaltiquetes;
			}
			set
			{
				if ((this._plusu_intcantidadtotaltiquetes != value))
				{
					this.Onplusu_intcantidadtotaltiquetesChanging(value);
					this.SendPropertyChanging();
					this._plusu_intcantidadtotaltiquetes = value;
					this.SendPropertyChanged("plusu_intcantidadtotaltiquetes");
					this.Onplusu_intcantidadtotaltiquetesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitEsConvenio", DbType="Bit")]
		public System.Nullable<bool> plusu_bitEsConvenio
		{
			get
			{
				return this._plusu_bitEsConvenio;
			}
			set
			{
				if ((this._plusu_bitEsConvenio != value))
				{
					this.Onplusu_bitEsConvenioChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitEsConvenio = value;
					this.SendPropertyChanged("plusu_bitEsConvenio");
					this.Onplusu_bitEsConvenioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitCambioPlan", DbType="Bit")]
		public System.Nullable<bool> plusu_bitCambioPlan
		{
			get
			{
				return this._plusu_bitCambioPlan;
			}
			set
			{
				if ((this._plusu_bitCambioPlan != value))
				{
					this.Onplusu_bitCambioPlanChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitCambioPlan = value;
					this.SendPropertyChanged("plusu_bitCambioPlan");
					this.Onplusu_bitCambioPlanChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, which limits the value to -32768 through 32767. Callers
		/// converting from int must cast, and must handle values outside that range themselves.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intturno", DbType="SmallInt")]
		public System.Nullable<short> plusu_intturno
		{
			get
			{
				return this._plusu_intturno;
			}
			set
			{
				if ((this._plusu_intturno != value))
				{
					this.Onplusu_intturnoChanging(value);
					this.SendPropertyChanging();
					this._plusu_intturno = value;
					this.SendPropertyChanged("plusu_intturno");
					this.Onplusu_intturnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_puntosdisponibles", DbType="Int")]
		public System.Nullable<int> plusu_puntosdisponibles
		{
			get
			{
				return this._plusu_puntosdisponibles;
			}
			set
			{
				if ((this._plusu_puntosdisponibles != value))
				{
					this.Onplusu_puntosdisponiblesChanging(value);
					this.SendPropertyChanging();
					this._plusu_puntosdisponibles = value;
					this.SendPropertyChanged("plusu_puntosdisponibles");
					this.Onplusu_puntosdisponiblesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_com_numero", DbType="Int")]
		public System.Nullable<int> plusu_com_numero
		{
			get
			{
				return this._plusu_com_numero;
			}
			set
			{
				if ((this._plusu_com_numero != value))
				{
					this.Onplusu_com_numeroChanging(value);
					this.SendPropertyChanging();
					this._plusu_com_numero = value;
					this.SendPropertyChanged("plusu_com_numero");
					this.Onplusu_com_numeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_empresasclientes", DbType="VarChar(50)")]
		public string plusu_empresasclientes
		{
			get
			{
				return this._plusu_empresasclientes;
			}
			set
			{
				if ((this._plusu_empresasclientes != value))
				{
					this.Onplusu_empresasclientesChanging(value);
					this.SendPropertyChanging();
					this._plusu_empresasclientes = value;
					this.SendPropertyChanged("plusu_empresasclientes");
					this.Onplusu_empresasclientesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_comercial", DbType="Float")]
		public System.Nullable<double> plusu_comercial
		{
			get
			{
				return this._plusu_comercial;
			}
			set
			{
				if ((this._plusu_comercial != value))
				{
					this.Onplusu_comercialChanging(value);
					this.SendPropertyChanging();
					this._plusu_comercial = value;
					this.SendPropertyChanged("plusu_comercial");
					this.Onplusu_comercialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_strAutorizacion", DbType="VarChar(50)")]
		public string plusu_strAutorizacion
		{
			get
			{
				return this._plusu_strAutorizacion;
			}
			set
			{
				if ((this._plusu_strAutorizacion != value))
				{
					this.Onplusu_strAutorizacionChanging(value);
					this.SendPropertyChanging();
					this._plusu_strAutorizacion = value;
					this.SendPropertyChanged("plusu_strAutorizacion");
					this.Onplusu_strAutorizacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitBolsaDinero", DbType="Bit")]
		public System.Nullable<bool> plusu_bitBolsaDinero
		{
			get
			{
				return this._plusu_bitBolsaDinero;
			}
			set
			{
				if ((this._plusu_bitBolsaDinero != value))
				{
					this.Onplusu_bitBolsaDineroChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitBolsaDinero = value;
					this.SendPropertyChanged("plusu_bitBolsaDinero");
					this.Onplusu_bitBolsaDineroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitAbonado", DbType="Bit")]
		public System.Nullable<bool> plusu_bitAbonado
		{
			get
			{
				return this._plusu_bitAbonado;
			}
			set
			{
				if ((this._plusu_bitAbonado != value))
				{
					this.Onplusu_bitAbonadoChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitAbonado = value;
					this.SendPropertyChanged("plusu_bitAbonado");
					this.Onplusu_bitAbonadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitregistroonline", DbType="Bit")]
		public System.Nullable<bool> plusu_bitregistroonline
		{
			get
			{
				return this._plusu_bitregistroonline;
			}
			set
			{
				if ((this._plusu_bitregistroonline != value))
				{
					this.Onplusu_bitregistroonlineChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitregistroonline = value;
					this.SendPropertyChanged("plusu_bitregistroonline");
					this.Onplusu_bitregistroonlineChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_autoriza", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_autoriza
		{
			get
			{
				return this._plusu_fecha_autoriza;
			}
			set
			{
				if ((this._plusu_fecha_autoriza != value))
				{
					this.Onplusu_fecha_autorizaChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_autoriza = value;
					this.SendPropertyChanged("plusu_fecha_autoriza");
					this.Onplusu_fecha_autorizaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_emp_autoriza", DbType="Float")]
		public System.Nullable<double> plusu_emp_autoriza
		{
			get
			{
				return this._plusu_emp_autoriza;
			}
			set
			{
				if ((this._plusu_emp_autoriza != value))
				{
					this.Onplusu_emp_autorizaChanging(value);
					this.SendPropertyChanging();
					this._plusu_emp_autoriza = value;
					this.SendPropertyChanged("plusu_emp_autoriza");
					this.Onplusu_emp_autorizaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intfkSucursalPlan", DbType="Int")]
		public System.Nullable<int> plusu_intfkSucursalPlan
		{
			get
			{
				return this._plusu_intfkSucursalPlan;
			}
			set
			{
				if ((this._plusu_intfkSucursalPlan != value))
				{
					this.Onplusu_intfkSucursalPlanChanging(value);
					this.SendPropertyChanging();
					this._plusu_intfkSucursalPlan = value;
					this.SendPropertyChanged("plusu_intfkSucursalPlan");
					this.Onplusu_intfkSucursalPlanChanged();
				}
			}
		}
		
		/// <summary>
		/// Fourth key column and the last member of the InvoiceXML join. Its position in the key
		/// lists matters, because the association pairs ThisKey and OtherKey entries by order.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fkdia_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int plusu_fkdia_codigo
		{
			get
			{
				return this._plusu_fkdia_codigo;
			}
			set
			{
				if ((this._plusu_fkdia_codigo != value))
				{
					this.Onplusu_fkdia_codigoChanging(value);
					this.SendPropertyChanging();
					this._plusu_fkdia_codigo = value;
					this.SendPropertyChanged("plusu_fkdia_codigo");
					this.Onplusu_fkdia_codigoChanged();
				}
			}
		}
		
		/// <summary>
		/// This NOT NULL string is not a key. Like the other CanBeNull=false strings it starts as
		/// null on a new object, so an insert needs it filled in, with at most 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_strAcudiente", DbType="VarChar(50)")]
		public string plusu_strAcudiente
		{
			get
			{
				return this._plusu_strAcudiente;
			}
			set
			{
				if ((this._plusu_strAcudiente != value))
				{
					this.Onplusu_strAcudienteChanging(value);
					this.SendPropertyChanging();
					this._plusu_strAcudiente = value;
					this.SendPropertyChanged("plusu_strAcudiente");
					this.Onplusu_strAcudienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitFirstInvoiceTerm", DbType="Bit")]
		public System.Nullable<bool> plusu_bitFirstInvoiceTerm
		{
			get
			{
				return this._plusu_bitFirstInvoiceTerm;
			}
			set
			{
				if ((this._plusu_bitFirstInvoiceTerm != value))
				{
					this.Onplusu_bitFirstInvoiceTermChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitFirstInvoiceTerm = value;
					this.SendPropertyChanged("plusu_bitFirstInvoiceTerm");
					this.Onplusu_bitFirstInvoiceTermChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_bitUsedByMembership", DbType="Bit")]
		public System.Nullable<bool> plusu_bitUsedByMembership
		{
			get
			{
				return this._plusu_bitUsedByMembership;
			}
			set
			{
				if ((this._plusu_bitUsedByMembership != value))
				{
					this.Onplusu_bitUsedByMembershipChanging(value);
					this.SendPropertyChanging();
					this._plusu_bitUsedByMembership = value;
					this.SendPropertyChanged("plusu_bitUsedByMembership");
					this.Onplusu_bitUsedByMembershipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitfechaini", DbType="Bit")]
		public System.Nullable<bool> bitfechaini
		{
			get
			{
				return this._bitfechaini;
			}
			set
			{
				if ((this._bitfechaini != value))
				{
					this.OnbitfechainiChanging(value);
					this.SendPropertyChanging();
					this._bitfechaini = value;
					this.SendPropertyChanged("bitfechaini");
					this.OnbitfechainiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitfechaven", DbType="Bit")]
		public System.Nullable<bool> bitfechaven
		{
			get
			{
				return this._bitfechaven;
			}
			set
			{
				if ((this._bitfechaven != value))
				{
					this.OnbitfechavenChanging(value);
					this.SendPropertyChanging();
					this._bitfechaven = value;
					this.SendPropertyChanged("bitfechaven");
					this.OnbitfechavenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_TipoAnulacion", DbType="Bit")]
		public System.Nullable<bool> plusu_TipoAnulacion
		{
			get
			{
				return this._plusu_TipoAnulacion;
			}
			set
			{
				if ((this._plusu_TipoAnulacion != value))
				{
					this.Onplusu_TipoAnulacionChanging(value);
					this.SendPropertyChanging();
					this._plusu_TipoAnulacion = value;
					this.SendPropertyChanged("plusu_TipoAnulacion");
					this.Onplusu_TipoAnulacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitweb", DbType="Bit")]
		public System.Nullable<bool> bitweb
		{
			get
			{
				return this._bitweb;
			}
			set
			{
				if ((this._bitweb != value))
				{
					this.OnbitwebChanging(value);
					this.SendPropertyChanging();
					this._bitweb = value;
					this.SendPropertyChanged("bitweb");
					this.OnbitwebChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitUpdate", DbType="Bit")]
		public System.Nullable<bool> bitUpdate
		{
			get
			{
				return this._bitUpdate;
			}
			set
			{
				if ((this._bitUpdate != value))
				{
					this.OnbitUpdateChanging(value);
					this.SendPropertyChanging();
					this._bitUpdate = value;
					this.SendPropertyChanged("bitUpdate");
					this.OnbitUpdateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TechnologicalSupplierID", DbType="Int")]
		public System.Nullable<int> TechnologicalSupplierID
		{
			get
			{
				return this._TechnologicalSupplierID;
			}
			set
			{
				if ((this._TechnologicalSupplierID != value))
				{
					this.OnTechnologicalSupplierIDChanging(value);
					this.SendPropertyChanging();
					this._TechnologicalSupplierID = value;
					this.SendPropertyChanged("TechnologicalSupplierID");
					this.OnTechnologicalSupplierIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentID", DbType="VarChar(100)")]
		public string DocumentID
		{
			get
			{
				return this._DocumentID;
			}
			set
			{
				if ((this._DocumentID != value))
				{
					this.OnDocumentIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentID = value;
					this.SendPropertyChanged("DocumentID");
					this.OnDocumentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isElectronicInvoicing", DbType="Bit")]
		public System.Nullable<bool> isElectronicInvoicing
		{
			get
			{
				return this._isElectronicInvoicing;
			}
			set
			{
				if ((this._isElectronicInvoicing != value))
				{
					this.OnisElectronicInvoicingChanging(value);
					this.SendPropertyChanging();
					this._isElectronicInvoicing = value;
					this.SendPropertyChanged("isElectronicInvoicing");
					this.OnisElectronicInvoicingChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) removes the length cap, so this string can be large, and the whole text is
		/// fetched with every row that is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUFE", DbType="VarChar(MAX)")]
		public string CUFE
		{
			get
			{
				return this._CUFE;
			}
			set
			{
				if ((this._CUFE != value))
				{
					this.OnCUFEChanging(value);
					this.SendPropertyChanging();
					this._CUFE = value;
					this.SendPropertyChanged("CUFE");
					this.OnCUFEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstablishmentInvoiceNumber", DbType="VarChar(50)")]
		public string EstablishmentInvoiceNumber
		{
			get
			{
				return this._EstablishmentInvoiceNumber;
			}
			set
			{
				if ((this._EstablishmentInvoiceNumber != value))
				{
					this.OnEstablishmentInvoiceNumberChanging(value);
					this.SendPropertyChanging();
					this._EstablishmentInvoiceNumber = value;
					this.SendPropertyChanged("EstablishmentInvoiceNumber");
					this.OnEstablishmentInvoiceNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="VarChar(50)")]
		public string InvoiceNumber
		{
			get
			{
				return this._InvoiceNumber;
			}
			set
			{
				if ((this._InvoiceNumber != value))
				{
					this.OnInvoiceNumberChanging(value);
					this.SendPropertyChanging();
					this._InvoiceNumber = value;
					this.SendPropertyChanged("InvoiceNumber");
					this.OnInvoiceNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_discountPercent", DbType="Float")]
		public System.Nullable<double> discountPercent
		{
			get
			{
				return this._discountPercent;
			}
			set
			{
				if ((this._discountPercent != value))
				{
					this.OndiscountPercentChanging(value);
					this.SendPropertyChanging();
					this._discountPercent = value;
					this.SendPropertyChanged("discountPercent");
					this.OndiscountPercentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_url_ride", DbType="VarChar(MAX)")]
		public string url_ride
		{
			get
			{
				return this._url_ride;
			}
			set
			{
				if ((this._url_ride != value))
				{
					this.Onurl_rideChanging(value);
					this.SendPropertyChanging();
					this._url_ride = value;
					this.SendPropertyChanged("url_ride");
					this.Onurl_rideChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDocumentoElectronico", DbType="Bit")]
		public System.Nullable<bool> bitDocumentoElectronico
		{
			get
			{
				return this._bitDocumentoElectronico;
			}
			set
			{
				if ((this._bitDocumentoElectronico != value))
				{
					this.OnbitDocumentoElectronicoChanging(value);
					this.SendPropertyChanging();
					this._bitDocumentoElectronico = value;
					this.SendPropertyChanged("bitDocumentoElectronico");
					this.OnbitDocumentoElectronicoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitVenta_Enviada_Replica_API_Priority", DbType="Bit")]
		public System.Nullable<bool> bitVenta_Enviada_Replica_API_Priority
		{
			get
			{
				return this._bitVenta_Enviada_Replica_API_Priority;
			}
			set
			{
				if ((this._bitVenta_Enviada_Replica_API_Priority != value))
				{
					this.Onbitventa_Enviada_Replica_API_PriorityChanging(value);
					this.SendPropertyChanging();
					this._bitVenta_Enviada_Replica_API_Priority = value;
					this.SendPropertyChanged("bitVenta_Enviada_Replica_API_Priority");
					this.Onbitventa_Enviada_Replica_API_PriorityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCliente_Enviada_Replica_API_SUUS", DbType="Bit")]
		public System.Nullable<bool> bitCliente_Enviada_Replica_API_SUUS
		{
			get
			{
				return this._bitCliente_Enviada_Replica_API_SUUS;
			}
			set
			{
				if ((this._bitCliente_Enviada_Replica_API_SUUS != value))
				{
					this.Onbitcliente_Enviada_Replica_API_SUUSChanging(value);
					this.SendPropertyChanging();
					this._bitCliente_Enviada_Replica_API_SUUS = value;
					this.SendPropertyChanged("bitCliente_Enviada_Replica_API_SUUS");
					this.Onbitcliente_Enviada_Replica_API_SUUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitVenta_Enviada_Replica_API_SUUS", DbType="Bit")]
		public System.Nullable<bool> bitVenta_Enviada_Replica_API_SUUS
		{
			get
			{
				return this._bitVenta_Enviada_Replica_API_SUUS;
			}
			set
			{
				if ((this._bitVenta_Enviada_Replica_API_SUUS != value))
				{
					this.Onbitventa_Enviada_Replica_API_SUUSChanging(value);
					this.SendPropertyChanging();
					this._bitVenta_Enviada_Replica_API_SUUS = value;
					this.SendPropertyChanged("bitVenta_Enviada_Replica_API_SUUS");
					this.Onbitventa_Enviada_Replica_API_SUUSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCliente_Enviada_Replica_API_Priority", DbType="Bit")]
		public System.Nullable<bool> bitCliente_Enviada_Replica_API_Priority
		{
			get
			{
				return this._bitCliente_Enviada_Replica_API_Priority;
			}
			set
			{
				if ((this._bitCliente_Enviada_Replica_API_Priority != value))
				{
					this.Onbitcliente_Enviada_Replica_API_PriorityChanging(value);
					this.SendPropertyChanging();
					this._bitCliente_Enviada_Replica_API_Priority = value;
					this.SendPropertyChanged("bitCliente_Enviada_Replica_API_Priority");
					this.Onbitcliente_Enviada_Replica_API_PriorityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Uso_de_Comprobantes", DbType="VarChar(MAX)")]
		public string Uso_de_Comprobantes
		{
			get
			{
				return this._Uso_de_Comprobantes;
			}
			set
			{
				if ((this._Uso_de_Comprobantes != value))
				{
					this.OnUso_de_ComprobantesChanging(value);
					this.SendPropertyChanging();
					this._Uso_de_Comprobantes = value;
					this.SendPropertyChanged("Uso_de_Comprobantes");
					this.OnUso_de_ComprobantesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cuentas_de_Libro_Mayor", DbType="VarChar(MAX)")]
		public string Cuentas_de_Libro_Mayor
		{
			get
			{
				return this._Cuentas_de_Libro_Mayor;
			}
			set
			{
				if ((this._Cuentas_de_Libro_Mayor != value))
				{
					this.OnCuentas_de_Libro_MayorChanging(value);
					this.SendPropertyChanging();
					this._Cuentas_de_Libro_Mayor = value;
					this.SendPropertyChanged("Cuentas_de_Libro_Mayor");
					this.OnCuentas_de_Libro_MayorChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this large binary column out of the WHERE clause that LINQ to
		/// SQL builds for optimistic concurrency. An update or delete is therefore not refused
		/// because another writer changed these stored bytes, and the old bytes are not sent back
		/// just for the comparison. The other mapped columns keep the default check, so their
		/// original values are compared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PDF_SeFactura", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary PDF_SeFactura
		{
			get
			{
				return this._PDF_SeFactura;
			}
			set
			{
				// Binary is a reference type compared through its own equality operator. Null
				// against null is equal, and assigning null clears the column.
				if ((this._PDF_SeFactura != value))
				{
					this.OnPDF_SeFacturaChanging(value);
					this.SendPropertyChanging();
					this._PDF_SeFactura = value;
					this.SendPropertyChanged("PDF_SeFactura");
					this.OnPDF_SeFacturaChanged();
				}
			}
		}
		
		/// <summary>
		/// Same concurrency exemption as PDF_SeFactura: a concurrent change to only these bytes
		/// does not cause a change conflict when this row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XML_SeFactura", DbType="VarBinary(MAX)", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary XML_SeFactura
		{
			get
			{
				return this._XML_SeFactura;
			}
			set
			{
				if ((this._XML_SeFactura != value))
				{
					this.OnXML_SeFacturaChanging(value);
					this.SendPropertyChanging();
					this._XML_SeFactura = value;
					this.SendPropertyChanged("XML_SeFactura");
					this.OnXML_SeFacturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_MotivoAnulacion", DbType="Int")]
		public System.Nullable<int> plusu_MotivoAnulacion
		{
			get
			{
				return this._plusu_MotivoAnulacion;
			}
			set
			{
				if ((this._plusu_MotivoAnulacion != value))
				{
					this.Onplusu_MotivoAnulacionChanging(value);
					this.SendPropertyChanging();
					this._plusu_MotivoAnulacion = value;
					this.SendPropertyChanged("plusu_MotivoAnulacion");
					this.Onplusu_MotivoAnulacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prefijo_DIAN", DbType="VarChar(MAX)")]
		public string Prefijo_DIAN
		{
			get
			{
				return this._Prefijo_DIAN;
			}
			set
			{
				if ((this._Prefijo_DIAN != value))
				{
					this.OnPrefijo_DIANChanging(value);
					this.SendPropertyChanging();
					this._Prefijo_DIAN = value;
					this.SendPropertyChanged("Prefijo_DIAN");
					this.OnPrefijo_DIANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGrupoFamiliar", DbType="Bit")]
		public System.Nullable<bool> bitGrupoFamiliar
		{
			get
			{
				return this._bitGrupoFamiliar;
			}
			set
			{
				if ((this._bitGrupoFamiliar != value))
				{
					this.OnbitGrupoFamiliarChanging(value);
					this.SendPropertyChanging();
					this._bitGrupoFamiliar = value;
					this.SendPropertyChanged("bitGrupoFamiliar");
					this.OnbitGrupoFamiliarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPuntos", DbType="Bit")]
		public System.Nullable<bool> bitPuntos
		{
			get
			{
				return this._bitPuntos;
			}
			set
			{
				if ((this._bitPuntos != value))
				{
					this.OnbitPuntosChanging(value);
					this.SendPropertyChanging();
					this._bitPuntos = value;
					this.SendPropertyChanged("bitPuntos");
					this.OnbitPuntosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Condiciones_de_pago", DbType="VarChar(MAX)")]
		public string Condiciones_de_pago
		{
			get
			{
				return this._Condiciones_de_pago;
			}
			set
			{
				if ((this._Condiciones_de_pago != value))
				{
					this.OnCondiciones_de_pagoChanging(value);
					this.SendPropertyChanging();
					this._Condiciones_de_pago = value;
					this.SendPropertyChanged("Condiciones_de_pago");
					this.OnCondiciones_de_pagoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Moneda", DbType="VarChar(MAX)")]
		public string Moneda
		{
			get
			{
				return this._Moneda;
			}
			set
			{
				if ((this._Moneda != value))
				{
					this.OnMonedaChanging(value);
					this.SendPropertyChanging();
					this._Moneda = value;
					this.SendPropertyChanged("Moneda");
					this.OnMonedaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Esquema_Tributos_Fiscales", DbType="VarChar(MAX)")]
		public string Esquema_Tributos_Fiscales
		{
			get
			{
				return this._Esquema_Tributos_Fiscales;
			}
			set
			{
				if ((this._Esquema_Tributos_Fiscales != value))
				{
					this.OnEsquema_Tributos_FiscalesChanging(value);
					this.SendPropertyChanging();
					this._Esquema_Tributos_Fiscales = value;
					this.SendPropertyChanged("Esquema_Tributos_Fiscales");
					this.OnEsquema_Tributos_FiscalesChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-one link in which ThisKey and OtherKey pair up by position: cdgimnasio matches
		/// gymId, plusu_numero_fact matches InvoiceID, plusu_sucursal matches BranchID and
		/// plusu_fkdia_codigo matches DianID. IsForeignKey=false makes this class the referenced
		/// side, so the key values live on InvoiceXML. IsUnique=true means at most one InvoiceXML
		/// is expected per row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_planes_usuario_InvoiceXML", Storage="_InvoiceXML", ThisKey="cdgimnasio,plusu_numero_fact,plusu_sucursal,plusu_fkdia_codigo", OtherKey="gymId,InvoiceID,BranchID,DianID", IsUnique=true, IsForeignKey=false)]
		public InvoiceXML InvoiceXML
		{
			get
			{
				// Reading Entity can trigger a deferred load through the DataContext the first
				// time, when the object came from a query with a load source attached. For a new
				// object with no source it returns null.
				return this._InvoiceXML.Entity;
			}
			set
			{
				// The current partner is read first so that it can be detached. This read can
				// itself cause the deferred load, which sets HasLoadedOrAssignedValue before the
				// check below.
				InvoiceXML a = this._InvoiceXML.Entity;
				// The setter proceeds when the partner really changes, or when nothing has been
				// loaded or assigned yet. On a new object, assigning null therefore still passes:
				// a and value are both null, but HasLoadedOrAssignedValue is false, so the events
				// fire and the reference becomes marked as assigned.
				if (((a != value) 
							|| (this._InvoiceXML.HasLoadedOrAssignedValue == false)))
				{
					// No partial hook is called for the association; only PropertyChanging is
					// raised, so the tracker can take its snapshot of this object before the link
					// moves.
					this.SendPropertyChanging();
					// The old partner is unhooked in two steps: this side's reference is cleared
					// first, then the partner's back-reference. If the partner's own setter then
					// assigns null back to this property, that nested call finds a and value both
					// null, with a value already assigned, and does nothing.
					if ((a != null))
					{
						this._InvoiceXML.Entity = null;
						a.gim_planes_usuario = null;
					}
					// The new partner is stored before its back-reference is set. Any call the
					// partner makes back into this setter with this same object then finds a equal
					// to value and stops.
					this._InvoiceXML.Entity = value;
					if ((value != null))
					{
						// Points the new partner back at this object, so navigating from either
						// side gives the same pair. Assigning null skips this step and leaves the
						// row without a partner.
						value.gim_planes_usuario = this;
					}
					// PropertyChanged carries the name InvoiceXML even though no column of this
					// class changed. The key values used by the association are not modified by
					// this setter.
					this.SendPropertyChanged("InvoiceXML");
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped property or the association changes, always with the shared
		/// empty-name args. A DataContext subscribes here when it starts tracking the object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each effective change with the property's name, so a listener can react to
		/// the specific column that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can add behaviour. With no subscribers, such as on an object no
		/// DataContext tracks, it does nothing, and it is called only for assignments that passed
		/// the equality check.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new PropertyChangedEventArgs on every call, unlike the shared changing args,
		/// because each call carries a different property name.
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
#pragma warning restore 1591
