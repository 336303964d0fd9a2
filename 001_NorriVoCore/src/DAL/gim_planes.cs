/*
 * Maps one row of the dbo.gim_planes table to a LINQ to SQL entity, with one CLR property per
 * column and two child collections of gim_planes_paquete. Every column setter follows one
 * sequence: compare with the stored value, call the optional Changing hook, raise
 * PropertyChanging, write the field, raise PropertyChanged with the property name, then call the
 * optional Changed hook. A DataContext that tracks the entity listens to these events to learn
 * which rows need an UPDATE. The constructor builds both EntitySet collections with attach and
 * detach callbacks, which keep the back-references on each gim_planes_paquete pointing at this
 * plan.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
/// Miembros del tipo 'gim_planes'
/// </summary>

	[Table(Name="dbo.gim_planes")]
	public partial class gim_planes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared, static args instance is passed with every PropertyChanging event, whichever
		/// property is about to change. This avoids an allocation per write, but a PropertyChanging
		/// handler cannot tell from the args which member is changing. Handlers that need the name
		/// must wait for PropertyChanged, which carries it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing store for the IDENTITY column. A new entity holds 0 here until an insert is
		/// submitted and the database value is read back into this field through the Storage
		/// mapping.
		/// </summary>
		private int _cdplan;
		
		/// <summary>
		/// First half of the composite primary key, together with _pla_codigo. It starts at 0 on a
		/// new entity, so callers must set it before inserting. Otherwise the row is keyed with
		/// gimnasio 0.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// Second half of the composite primary key. Both association sets also use it as their
		/// join key, together with _cdgimnasio, so its value decides which gim_planes_paquete rows
		/// load into each set.
		/// </summary>
		private int _pla_codigo;
		
		/// <summary>
		/// String backing fields start as null. A null here is written as SQL NULL, which the
		/// column allows because its DbType has no NOT NULL.
		/// </summary>
		private string _pla_descripc;
		
		private string _pla_tipo;
		
		/// <summary>
		/// Nullable value-type fields start as null, not 0. A new plan therefore sends NULL for
		/// every such column unless a caller assigns a value, and reading code must tell "no value"
		/// apart from 0.
		/// </summary>
		private System.Nullable<int> _pla_cantidad;
		
		private System.Nullable<int> _pla_vigencia;
		
		private System.Nullable<double> _pla_valor;
		
		private System.Nullable<int> _pla_desde_hora;
		
		private System.Nullable<int> _pla_hasta_hora;
		
		/// <summary>
		/// Nullable&lt;bool&gt; fields like this one have three states: null, false and true. A
		/// check such as `== true` treats null the same as false, while `!= false` treats null the
		/// same as true. Code that reads these flags must pick one reading on purpose.
		/// </summary>
		private System.Nullable<bool> _pla_domingo;
		
		private System.Nullable<bool> _pla_lunes;
		
		private System.Nullable<bool> _pla_martes;
		
		private System.Nullable<bool> _pla_miercoles;
		
		private System.Nullable<bool> _pla_jueves;
		
		private System.Nullable<bool> _pla_viernes;
		
		private System.Nullable<bool> _pla_sabado;
		
		private System.Nullable<bool> _pla_festivo;
		
		private System.Nullable<int> _pla_sucursal;
		
		/// <summary>
		/// Non-nullable bool fields map to Bit NOT NULL columns and start as false. A new entity
		/// therefore always sends an explicit 0 for them, never NULL.
		/// </summary>
		private bool _pla_adicionales;
		
		private bool _pla_solo_cobro;
		
		private bool _pla_reconocer_fecha;
		
		/// <summary>
		/// Nullable DateTime mapped to a SmallDateTime column, so the value is rounded to the
		/// minute when stored.
		/// </summary>
		private System.Nullable<System.DateTime> _pla_fecha_vcto;
		
		private bool _pla_desactivado;
		
		private System.Nullable<int> _pla_min_desde;
		
		private System.Nullable<int> _pla_min_hasta;
		
		private System.Nullable<int> _pla_cantidad_personas;
		
		private System.Nullable<int> _pla_por_iva;
		
		private System.Nullable<int> _pla_can_tiq_spi;
		
		private System.Nullable<int> _pla_dias_max_congelar;
		
		private System.Nullable<double> _pla_valor_conge;
		
		private string _pla_cod_cuenta;
		
		private System.Nullable<bool> _pla_cortesia;
		
		private System.Nullable<bool> _pla_modificado;
		
		private System.Nullable<bool> _pla_afiliacion;
		
		private System.Nullable<bool> _pla_mensual;
		
		private System.Nullable<bool> _pla_bitActivaValidarEdad;
		
		private System.Nullable<int> _pla_intEdadInicial;
		
		private System.Nullable<int> _pla_intEdadFinal;
		
		private System.Nullable<int> _pla_intfkClasificacion;
		
		private System.Nullable<bool> _pla_bitVenderEnOtrasSucursales;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<bool> _pla_boolesquemapuntos;
		
		private System.Nullable<int> _pla_intpuntos;
		
		private string _pla_tarifa;
		
		private System.Nullable<bool> _bitCambioTarifa;
		
		private System.Nullable<int> _pla_codmultamora;
		
		private System.Nullable<int> _pla_planprerrequisito;
		
		private System.Nullable<int> _pla_nummax_congela;
		
		private System.Nullable<System.DateTime> _pla_fecha_fin_venta;
		
		private System.Nullable<bool> _pla_reconocer_f_fin_venta;
		
		private System.Nullable<int> _pla_tipoplan;
		
		private System.Nullable<int> _pla_CortxIngs;
		
		private System.Nullable<int> _pla_DescuentoTiqVideo;
		
		private System.Nullable<int> _pla_DescuentoTiqSauna;
		
		private System.Nullable<double> _pla_PrecioPlanesxEdad_Op1;
		
		private System.Nullable<double> _pla_PrecioPlanesxEdad_Op2;
		
		private System.Nullable<double> _pla_PrecioPlanesxEdad_Op3;
		
		private System.Nullable<double> _pla_PrecioPlanesxEdad_Op4;
		
		private System.Nullable<int> _pla_puntos_referido;
		
		private string _pla_cuenta_contab;
		
		private string _pla_tipoMensualidad;
		
		private System.Nullable<int> _pla_planinscripcion;
		
		private System.Nullable<int> _pla_diasinscripcion;
		
		private System.Nullable<bool> _pla_compartido;
		
		private System.Nullable<bool> _pla_bitventaonline;
		
		/// <summary>
		/// Starts as null even though the column is mapped NOT NULL and CanBeNull=false. A value
		/// has to be assigned before a new plan is inserted.
		/// </summary>
		private string _bits_replica;
		
		private System.Nullable<int> _pla_intAdministracion;
		
		private System.Nullable<bool> _pla_bitPermanencia;
		
		private System.Nullable<int> _pla_intMesMantenimiento;
		
		private System.Nullable<int> _pla_intMesesPermanencia;
		
		private System.Nullable<int> _pla_intOrden;
		
		private string _pla_PlantContrato;
		
		private System.Nullable<bool> _pla_bitAdministration;
		
		private System.Nullable<double> _pla_fltPercentFineCancellation;
		
		private System.Nullable<int> _pla_intAdditionalCashingCancellation;
		
		private System.Nullable<bool> _pla_bitApplyRemainingMonths;
		
		private System.Nullable<bool> _pla_bitApplyMembershipCredit;
		
		private System.Nullable<int> _pla_intQuantityFee;
		
		private string _pla_codigo_producto_interfaz_contable;
		
		private System.Nullable<bool> _pla_solicitacontrato;
		
		private string _pla_tipo_ctacontable;
		
		private System.Nullable<int> _pla_dias_referido;
		
		private System.Nullable<bool> _allowMovePlan;
		
		private System.Nullable<int> _numberOfAllowedMoves;
		
		private bool _bitReactivation;
		
		private bool _bitPaquete;
		
		private bool _bitAvoidSignature;
		
		private bool _bitAccesoAcademiaVirtual;
		
		private bool _pla_permitir_simultaneos;
		
		private System.Nullable<bool> _bitApportionmentRate;
		
		private string _Centro_de_costos_1;
		
		private string _Centro_de_costos_2;
		
		private string _Centro_de_costos_3;
		
		private string _Clave_de_Productos_y_Servicios;
		
		private System.Nullable<bool> _bitProrrateoXPeriodo;
		
		private System.Nullable<int> _intProrrateoPeriodo;
		
		private System.Nullable<bool> _bitProrrateoPeriodo_X_Clases;
		
		private string _UnidadMedicion;
		
		private System.Nullable<bool> _pla_tiquetera_mes;
		
		private System.Nullable<bool> _pla_tiquetera_dias;
		
		private System.Nullable<bool> _bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente;
		
		private System.Nullable<bool> _bitFechaFinProrrateo;
		
		private System.Nullable<bool> _bitPlanRecomendado;
		
		/// <summary>
		/// Rows of gim_planes_paquete whose pla_codigo_ppal and cdgimnasio match this plan's
		/// pla_codigo and cdgimnasio. The constructor creates the set once, and the property setter
		/// only replaces its contents.
		/// </summary>
		private EntitySet<gim_planes_paquete> _gim_planes_paquete;
		
		/// <summary>
		/// Second view of the same child table. It joins on pla_codigo_paquete instead of
		/// pla_codigo_ppal, so one plan can show up in both sets from different rows, or from the
		/// same row if both codes match it.
		/// </summary>
		private EntitySet<gim_planes_paquete> _gim_planes_paquete1;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Runs at the end of the constructor after both EntitySets exist, so an implementation may use
    /// them. If no other part of this partial class implements it, the call does nothing.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each property has a Changing and a Changed hook. The Changing hook receives the proposed
    /// value before any notification or write, so an implementation that throws rejects the value
    /// and leaves both the field and the change tracker untouched.
    /// </summary>
    partial void OncdplanChanging(int value);
    /// <summary>
    /// The Changed hooks run after the field holds the new value and PropertyChanged has been
    /// raised, so they see the updated state. An exception thrown here does not undo the
    /// assignment.
    /// </summary>
    partial void OncdplanChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onpla_codigoChanging(int value);
    partial void Onpla_codigoChanged();
    partial void Onpla_descripcChanging(string value);
    partial void Onpla_descripcChanged();
    partial void Onpla_tipoChanging(string value);
    partial void Onpla_tipoChanged();
    /// <summary>
    /// Hooks for nullable columns take the nullable type, so an implementation can receive null and
    /// must handle it before reading .Value.
    /// </summary>
    partial void Onpla_cantidadChanging(System.Nullable<int> value);
    partial void Onpla_cantidadChanged();
    partial void Onpla_vigenciaChanging(System.Nullable<int> value);
    partial void Onpla_vigenciaChanged();
    partial void Onpla_valorChanging(System.Nullable<double> value);
    partial void Onpla_valorChanged();
    partial void Onpla_desde_horaChanging(System.Nullable<int> value);
    partial void Onpla_desde_horaChanged();
    partial void Onpla_hasta_horaChanging(System.Nullable<int> value);
    partial void Onpla_hasta_horaChanged();
    partial void Onpla_domingoChanging(System.Nullable<bool> value);
    partial void Onpla_domingoChanged();
    partial void Onpla_lunesChanging(System.Nullable<bool> value);
    partial void Onpla_lunesChanged();
    partial void Onpla_martesChanging(System.Nullable<bool> value);
    partial void Onpla_martesChanged();
    partial void Onpla_miercolesChanging(System.Nullable<bool> value);
    partial void Onpla_miercolesChanged();
    partial void Onpla_juevesChanging(System.Nullable<bool> value);
    partial void Onpla_juevesChanged();
    partial void Onpla_viernesChanging(System.Nullable<bool> value);
    partial void Onpla_viernesChanged();
    partial void Onpla_sabadoChanging(System.Nullable<bool> value);
    partial void Onpla_sabadoChanged();
    partial void Onpla_festivoChanging(System.Nullable<bool> value);
    partial void Onpla_festivoChanged();
    partial void Onpla_sucursalChanging(System.Nullable<int> value);
    partial void Onpla_sucursalChanged();
    /// <summary>
    /// Hooks for Bit NOT NULL columns take plain bool, because those properties can never hold
    /// null.
    /// </summary>
    partial void Onpla_adicionalesChanging(bool value);
    partial void Onpla_adicionalesChanged();
    partial void Onpla_solo_cobroChanging(bool value);
    partial void Onpla_solo_cobroChanged();
    partial void Onpla_reconocer_fechaChanging(bool value);
    partial void Onpla_reconocer_fechaChanged();
    /// <summary>
    /// The DateTime hooks get the value as assigned, before SmallDateTime or DateTime storage
    /// rounds it.
    /// </summary>
    partial void Onpla_fecha_vctoChanging(System.Nullable<System.DateTime> value);
    partial void Onpla_fecha_vctoChanged();
    partial void Onpla_desactivadoChanging(bool value);
    partial void Onpla_desactivadoChanged();
    partial void Onpla_min_desdeChanging(System.Nullable<int> value);
    partial void Onpla_min_desdeChanged();
    partial void Onpla_min_hastaChanging(System.Nullable<int> value);
    partial void Onpla_min_hastaChanged();
    partial void Onpla_cantidad_personasChanging(System.Nullable<int> value);
    partial void Onpla_cantidad_personasChanged();
    partial void Onpla_por_ivaChanging(System.Nullable<int> value);
    partial void Onpla_por_ivaChanged();
    partial void Onpla_can_tiq_spiChanging(System.Nullable<int> value);
    partial void Onpla_can_tiq_spiChanged();
    partial void Onpla_dias_max_congelarChanging(System.Nullable<int> value);
    partial void Onpla_dias_max_congelarChanged();
    partial void Onpla_valor_congeChanging(System.Nullable<double> value);
    partial void Onpla_valor_congeChanged();
    partial void Onpla_cod_cuentaChanging(string value);
    partial void Onpla_cod_cuentaChanged();
    partial void Onpla_cortesiaChanging(System.Nullable<bool> value);
    partial void Onpla_cortesiaChanged();
    partial void Onpla_modificadoChanging(System.Nullable<bool> value);
    partial void Onpla_modificadoChanged();
    partial void Onpla_afiliacionChanging(System.Nullable<bool> value);
    partial void Onpla_afiliacionChanged();
    partial void Onpla_mensualChanging(System.Nullable<bool> value);
    partial void Onpla_mensualChanged();
    partial void Onpla_bitActivaValidarEdadChanging(System.Nullable<bool> value);
    partial void Onpla_bitActivaValidarEdadChanged();
    partial void Onpla_intEdadInicialChanging(System.Nullable<int> value);
    partial void Onpla_intEdadInicialChanged();
    partial void Onpla_intEdadFinalChanging(System.Nullable<int> value);
    partial void Onpla_intEdadFinalChanged();
    partial void Onpla_intfkClasificacionChanging(System.Nullable<int> value);
    partial void Onpla_intfkClasificacionChanged();
    partial void Onpla_bitVenderEnOtrasSucursalesChanging(System.Nullable<bool> value);
    partial void Onpla_bitVenderEnOtrasSucursalesChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void Onpla_boolesquemapuntosChanging(System.Nullable<bool> value);
    partial void Onpla_boolesquemapuntosChanged();
    partial void Onpla_intpuntosChanging(System.Nullable<int> value);
    partial void Onpla_intpuntosChanged();
    partial void Onpla_tarifaChanging(string value);
    partial void Onpla_tarifaChanged();
    partial void OnbitCambioTarifaChanging(System.Nullable<bool> value);
    partial void OnbitCambioTarifaChanged();
    partial void Onpla_codmultamoraChanging(System.Nullable<int> value);
    partial void Onpla_codmultamoraChanged();
    partial void Onpla_planprerrequisitoChanging(System.Nullable<int> value);
    partial void Onpla_planprerrequisitoChanged();
    partial void Onpla_nummax_congelaChanging(System.Nullable<int> value);
    partial void Onpla_nummax_congelaChanged();
    partial void Onpla_fecha_fin_ventaChanging(System.Nullable<System.DateTime> value);
    partial void Onpla_fecha_fin_ventaChanged();
    partial void Onpla_reconocer_f_fin_ventaChanging(System.Nullable<bool> value);
    partial void Onpla_reconocer_f_fin_ventaChanged();
    partial void Onpla_tipoplanChanging(System.Nullable<int> value);
    partial void Onpla_tipoplanChanged();
    partial void Onpla_CortxIngsChanging(System.Nullable<int> value);
    partial void Onpla_CortxIngsChanged();
    partial void Onpla_DescuentoTiqVideoChanging(System.Nullable<int> value);
    partial void Onpla_DescuentoTiqVideoChanged();
    partial void Onpla_DescuentoTiqSaunaChanging(System.Nullable<int> value);
    partial void Onpla_DescuentoTiqSaunaChanged();
    partial void Onpla_PrecioPlanesxEdad_Op1Changing(System.Nullable<double> value);
    partial void Onpla_PrecioPlanesxEdad_Op1Changed();
    partial void Onpla_PrecioPlanesxEdad_Op2Changing(System.Nullable<double> value);
    partial void Onpla_PrecioPlanesxEdad_Op2Changed();
    partial void Onpla_PrecioPlanesxEdad_Op3Changing(System.Nullable<double> value);
    partial void Onpla_PrecioPlanesxEdad_Op3Changed();
    partial void Onpla_PrecioPlanesxEdad_Op4Changing(System.Nullable<double> value);
    partial void Onpla_PrecioPlanesxEdad_Op4Changed();
    partial void Onpla_puntos_referidoChanging(System.Nullable<int> value);
    partial void Onpla_puntos_referidoChanged();
    partial void Onpla_cuenta_contabChanging(string value);
    partial void Onpla_cuenta_contabChanged();
    partial void Onpla_tipoMensualidadChanging(string value);
    partial void Onpla_tipoMensualidadChanged();
    partial void Onpla_planinscripcionChanging(System.Nullable<int> value);
    partial void Onpla_planinscripcionChanged();
    partial void Onpla_diasinscripcionChanging(System.Nullable<int> value);
    partial void Onpla_diasinscripcionChanged();
    partial void Onpla_compartidoChanging(System.Nullable<bool> value);
    partial void Onpla_compartidoChanged();
    partial void Onpla_bitventaonlineChanging(System.Nullable<bool> value);
    partial void Onpla_bitventaonlineChanged();
    /// <summary>
    /// This hook can receive null although the column is NOT NULL. It is the only place in this
    /// class where such a value could be rejected before it reaches the field.
    /// </summary>
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onpla_intAdministracionChanging(System.Nullable<int> value);
    partial void Onpla_intAdministracionChanged();
    partial void Onpla_bitPermanenciaChanging(System.Nullable<bool> value);
    partial void Onpla_bitPermanenciaChanged();
    partial void Onpla_intMesMantenimientoChanging(System.Nullable<int> value);
    partial void Onpla_intMesMantenimientoChanged();
    partial void Onpla_intMesesPermanenciaChanging(System.Nullable<int> value);
    partial void Onpla_intMesesPermanenciaChanged();
    partial void Onpla_intOrdenChanging(System.Nullable<int> value);
    partial void Onpla_intOrdenChanged();
    partial void Onpla_PlantContratoChanging(string value);
    partial void Onpla_PlantContratoChanged();
    partial void Onpla_bitAdministrationChanging(System.Nullable<bool> value);
    partial void Onpla_bitAdministrationChanged();
    partial void Onpla_fltPercentFineCancellationChanging(System.Nullable<double> value);
    partial void Onpla_fltPercentFineCancellationChanged();
    partial void Onpla_intAdditionalCashingCancellationChanging(System.Nullable<int> value);
    partial void Onpla_intAdditionalCashingCancellationChanged();
    partial void Onpla_bitApplyRemainingMonthsChanging(System.Nullable<bool> value);
    partial void Onpla_bitApplyRemainingMonthsChanged();
    partial void Onpla_bitApplyMembershipCreditChanging(System.Nullable<bool> value);
    partial void Onpla_bitApplyMembershipCreditChanged();
    partial void Onpla_intQuantityFeeChanging(System.Nullable<int> value);
    partial void Onpla_intQuantityFeeChanged();
    partial void Onpla_codigo_producto_interfaz_contableChanging(string value);
    partial void Onpla_codigo_producto_interfaz_contableChanged();
    partial void Onpla_solicitacontratoChanging(System.Nullable<bool> value);
    partial void Onpla_solicitacontratoChanged();
    partial void Onpla_tipo_ctacontableChanging(string value);
    partial void Onpla_tipo_ctacontableChanged();
    partial void Onpla_dias_referidoChanging(System.Nullable<int> value);
    partial void Onpla_dias_referidoChanged();
    partial void OnallowMovePlanChanging(System.Nullable<bool> value);
    partial void OnallowMovePlanChanged();
    partial void OnnumberOfAllowedMovesChanging(System.Nullable<int> value);
    partial void OnnumberOfAllowedMovesChanged();
    partial void OnbitReactivationChanging(bool value);
    partial void OnbitReactivationChanged();
    partial void OnbitPaqueteChanging(bool value);
    partial void OnbitPaqueteChanged();
    partial void OnbitAvoidSignatureChanging(bool value);
    partial void OnbitAvoidSignatureChanged();
    partial void OnbitAccesoAcademiaVirtualChanging(bool value);
    partial void OnbitAccesoAcademiaVirtualChanged();
    partial void Onpla_permitir_simultaneosChanging(bool value);
    partial void Onpla_permitir_simultaneosChanged();
    partial void OnbitApportionmentRateChanging(System.Nullable<bool> value);
    partial void OnbitApportionmentRateChanged();
    partial void OnCentro_de_costos_1Changing(string value);
    partial void OnCentro_de_costos_1Changed();
    partial void OnCentro_de_costos_2Changing(string value);
    partial void OnCentro_de_costos_2Changed();
    partial void OnCentro_de_costos_3Changing(string value);
    partial void OnCentro_de_costos_3Changed();
    partial void OnClave_de_Productos_y_ServiciosChanging(string value);
    partial void OnClave_de_Productos_y_ServiciosChanged();
    partial void OnbitProrrateoXPeriodoChanging(System.Nullable<bool> value);
    partial void OnbitProrrateoXPeriodoChanged();
    partial void OnintProrrateoPeriodoChanging(System.Nullable<int> value);
    partial void OnintProrrateoPeriodoChanged();
    partial void OnbitProrrateoPeriodo_X_ClasesChanging(System.Nullable<bool> value);
    partial void OnbitProrrateoPeriodo_X_ClasesChanged();
    partial void OnUnidadMedicionChanging(string value);
    partial void OnUnidadMedicionChanged();
    partial void Onpla_tiquetera_mesChanging(System.Nullable<bool> value);
    partial void Onpla_tiquetera_mesChanged();
    partial void Onpla_tiquetera_diasChanging(System.Nullable<bool> value);
    partial void Onpla_tiquetera_diasChanged();
    partial void OnbitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_clienteChanging(System.Nullable<bool> value);
    partial void OnbitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_clienteChanged();
    partial void OnbitFechaFinProrrateoChanging(System.Nullable<bool> value);
    partial void OnbitFechaFinProrrateoChanged();
    partial void OnbitPlanRecomendadoChanging(System.Nullable<bool> value);
    partial void OnbitPlanRecomendadoChanged();
    #endregion
		
		/// <summary>
		/// Builds a plan in memory. It is also the constructor a DataContext uses when it
		/// materializes rows from queries.
		/// </summary>
		public gim_planes()
		{
			// The two delegates passed here are called by the EntitySet whenever an item is added
			// or removed. They keep each child's gim_planes reference in step with membership in
			// this collection.
			this._gim_planes_paquete = new EntitySet<gim_planes_paquete>(new Action<gim_planes_paquete>(this.attach_gim_planes_paquete), new Action<gim_planes_paquete>(this.detach_gim_planes_paquete));
			// Same wiring for the second collection, with callbacks that maintain the child's
			// gim_planes1 reference instead. The two sets must not share callbacks, or the wrong
			// back-reference would be set.
			this._gim_planes_paquete1 = new EntitySet<gim_planes_paquete>(new Action<gim_planes_paquete>(this.attach_gim_planes_paquete1), new Action<gim_planes_paquete>(this.detach_gim_planes_paquete1));
			// Called last so any partial implementation sees fully built collections. Moving it
			// above the EntitySet lines would expose null sets to that hook.
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this value. LINQ to SQL leaves an IsDbGenerated column out of the
		/// INSERT, and AutoSync.Always reads it back after both inserts and updates. Any value a
		/// caller assigns before submitting is replaced by the database's value. It is not part of
		/// the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdplan", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int cdplan
		{
			get
			{
				return this._cdplan;
			}
			set
			{
				// Assigning the value already held does nothing: no hooks, no events, and no
				// change recorded. For example, setting cdplan to 5 when it is already 5 leaves
				// the entity unmodified.
				if ((this._cdplan != value))
				{
					// This runs before SendPropertyChanging, so a hook that throws stops the write
					// before the tracker takes any snapshot.
					this.OncdplanChanging(value);
					// Raised while the field still holds the old value. A DataContext listening to
					// PropertyChanging records the original state at this point. Writing _cdplan
					// directly, bypassing this setter, would change the value without the tracker
					// noticing, and the change would not be submitted.
					this.SendPropertyChanging();
					// The field write sits between the two notifications. Listeners to
					// PropertyChanging see the old value, and listeners to PropertyChanged see the
					// new one.
					this._cdplan = value;
					// Carries the property name as a string. Renaming the property without
					// changing this literal would send notifications under the old name.
					this.SendPropertyChanged("cdplan");
					// The last step of every setter. Both notifications have already gone out by
					// the time this hook runs.
					this.OncdplanChanged();
				}
			}
		}
		
		/// <summary>
		/// One of the two IsPrimaryKey members, so a DataContext identifies a plan by the pair
		/// (cdgimnasio, pla_codigo). Two query results with the same pair resolve to the same
		/// object. Changing either half on an entity the DataContext already tracks is not accepted
		/// when changes are submitted.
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
				// For an int key the comparison is plain value equality. Re-assigning the current
				// gimnasio code is a no-op and does not count as a key change.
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
		/// The other primary-key member. Because the pair (cdgimnasio, pla_codigo) is the identity,
		/// the same pla_codigo may repeat across different cdgimnasio values. Code that looks up a
		/// plan by pla_codigo alone can match several rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pla_codigo
		{
			get
			{
				return this._pla_codigo;
			}
			set
			{
				// A changed pla_codigo also changes which gim_planes_paquete rows match this
				// plan's association keys. That only matters for rows loaded after the change.
				if ((this._pla_codigo != value))
				{
					this.Onpla_codigoChanging(value);
					this.SendPropertyChanging();
					this._pla_codigo = value;
					this.SendPropertyChanged("pla_codigo");
					this.Onpla_codigoChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) limit. The setter does not check length, so a longer string is held in
		/// memory and only fails when the database receives it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_descripc", DbType="VarChar(50)")]
		public string pla_descripc
		{
			get
			{
				return this._pla_descripc;
			}
			set
			{
				// String != compares contents, not references. Assigning an equal string built
				// elsewhere is still a no-op. Changing null to empty, or empty to null, counts as
				// a change and raises both events.
				if ((this._pla_descripc != value))
				{
					this.Onpla_descripcChanging(value);
					this.SendPropertyChanging();
					this._pla_descripc = value;
					this.SendPropertyChanged("pla_descripc");
					this.Onpla_descripcChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(1), so only single-character strings can be stored. Nothing in the setter
		/// enforces this.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipo", DbType="VarChar(1)")]
		public string pla_tipo
		{
			get
			{
				return this._pla_tipo;
			}
			set
			{
				if ((this._pla_tipo != value))
				{
					this.Onpla_tipoChanging(value);
					this.SendPropertyChanging();
					this._pla_tipo = value;
					this.SendPropertyChanged("pla_tipo");
					this.Onpla_tipoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column. Reading code has to choose what null means, since `pla_cantidad ??
		/// 0` and `pla_cantidad.HasValue` lead to different branches for a plan that never had a
		/// value set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad", DbType="Int")]
		public System.Nullable<int> pla_cantidad
		{
			get
			{
				return this._pla_cantidad;
			}
			set
			{
				// The lifted != compares HasValue first. null to 0 is a change (null != 0 is
				// true), 0 to 0 is not, and null to null is not.
				if ((this._pla_cantidad != value))
				{
					this.Onpla_cantidadChanging(value);
					this.SendPropertyChanging();
					this._pla_cantidad = value;
					this.SendPropertyChanged("pla_cantidad");
					this.Onpla_cantidadChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column with no range check in the setter. Zero and negative numbers are
		/// stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_vigencia", DbType="Int")]
		public System.Nullable<int> pla_vigencia
		{
			get
			{
				return this._pla_vigencia;
			}
			set
			{
				if ((this._pla_vigencia != value))
				{
					this.Onpla_vigenciaChanging(value);
					this.SendPropertyChanging();
					this._pla_vigencia = value;
					this.SendPropertyChanged("pla_vigencia");
					this.Onpla_vigenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL Float maps to double. Amounts go through binary floating point, so a value such as
		/// 0.1 is held only approximately and sums may need rounding before display or comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor", DbType="Float")]
		public System.Nullable<double> pla_valor
		{
			get
			{
				return this._pla_valor;
			}
			set
			{
				// For double, NaN != NaN is true. Assigning NaN to a property that already holds
				// NaN therefore fires the hooks and both events again on every assignment.
				if ((this._pla_valor != value))
				{
					this.Onpla_valorChanging(value);
					this.SendPropertyChanging();
					this._pla_valor = value;
					this.SendPropertyChanged("pla_valor");
					this.Onpla_valorChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int column. The setter does not check that it lies in any range, or that it is
		/// at most pla_hasta_hora.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desde_hora", DbType="Int")]
		public System.Nullable<int> pla_desde_hora
		{
			get
			{
				return this._pla_desde_hora;
			}
			set
			{
				if ((this._pla_desde_hora != value))
				{
					this.Onpla_desde_horaChanging(value);
					this.SendPropertyChanging();
					this._pla_desde_hora = value;
					this.SendPropertyChanged("pla_desde_hora");
					this.Onpla_desde_horaChanged();
				}
			}
		}
		
		/// <summary>
		/// Pairs with pla_desde_hora by name only. Each setter works alone, so a caller can store a
		/// hasta value smaller than desde without any error from this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_hasta_hora", DbType="Int")]
		public System.Nullable<int> pla_hasta_hora
		{
			get
			{
				return this._pla_hasta_hora;
			}
			set
			{
				if ((this._pla_hasta_hora != value))
				{
					this.Onpla_hasta_horaChanging(value);
					this.SendPropertyChanging();
					this._pla_hasta_hora = value;
					this.SendPropertyChanged("pla_hasta_hora");
					this.Onpla_hasta_horaChanged();
				}
			}
		}
		
		/// <summary>
		/// First of eight nullable Bit flags (domingo through festivo) that share one pattern. Each
		/// is set on its own, and no setter changes another flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_domingo", DbType="Bit")]
		public System.Nullable<bool> pla_domingo
		{
			get
			{
				return this._pla_domingo;
			}
			set
			{
				// Nullable<bool> comparison: moving from null to false counts as a change, even
				// though a `== true` reader sees both as not set.
				if ((this._pla_domingo != value))
				{
					this.Onpla_domingoChanging(value);
					this.SendPropertyChanging();
					this._pla_domingo = value;
					this.SendPropertyChanged("pla_domingo");
					this.Onpla_domingoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_lunes", DbType="Bit")]
		public System.Nullable<bool> pla_lunes
		{
			get
			{
				return this._pla_lunes;
			}
			set
			{
				if ((this._pla_lunes != value))
				{
					this.Onpla_lunesChanging(value);
					this.SendPropertyChanging();
					this._pla_lunes = value;
					this.SendPropertyChanged("pla_lunes");
					this.Onpla_lunesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_martes", DbType="Bit")]
		public System.Nullable<bool> pla_martes
		{
			get
			{
				return this._pla_martes;
			}
			set
			{
				if ((this._pla_martes != value))
				{
					this.Onpla_martesChanging(value);
					this.SendPropertyChanging();
					this._pla_martes = value;
					this.SendPropertyChanged("pla_martes");
					this.Onpla_martesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_miercoles", DbType="Bit")]
		public System.Nullable<bool> pla_miercoles
		{
			get
			{
				return this._pla_miercoles;
			}
			set
			{
				if ((this._pla_miercoles != value))
				{
					this.Onpla_miercolesChanging(value);
					this.SendPropertyChanging();
					this._pla_miercoles = value;
					this.SendPropertyChanged("pla_miercoles");
					this.Onpla_miercolesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_jueves", DbType="Bit")]
		public System.Nullable<bool> pla_jueves
		{
			get
			{
				return this._pla_jueves;
			}
			set
			{
				if ((this._pla_jueves != value))
				{
					this.Onpla_juevesChanging(value);
					this.SendPropertyChanging();
					this._pla_jueves = value;
					this.SendPropertyChanged("pla_jueves");
					this.Onpla_juevesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_viernes", DbType="Bit")]
		public System.Nullable<bool> pla_viernes
		{
			get
			{
				return this._pla_viernes;
			}
			set
			{
				if ((this._pla_viernes != value))
				{
					this.Onpla_viernesChanging(value);
					this.SendPropertyChanging();
					this._pla_viernes = value;
					this.SendPropertyChanged("pla_viernes");
					this.Onpla_viernesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sabado", DbType="Bit")]
		public System.Nullable<bool> pla_sabado
		{
			get
			{
				return this._pla_sabado;
			}
			set
			{
				if ((this._pla_sabado != value))
				{
					this.Onpla_sabadoChanging(value);
					this.SendPropertyChanging();
					this._pla_sabado = value;
					this.SendPropertyChanged("pla_sabado");
					this.Onpla_sabadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_festivo", DbType="Bit")]
		public System.Nullable<bool> pla_festivo
		{
			get
			{
				return this._pla_festivo;
			}
			set
			{
				if ((this._pla_festivo != value))
				{
					this.Onpla_festivoChanging(value);
					this.SendPropertyChanging();
					this._pla_festivo = value;
					this.SendPropertyChanged("pla_festivo");
					this.Onpla_festivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_sucursal", DbType="Int")]
		public System.Nullable<int> pla_sucursal
		{
			get
			{
				return this._pla_sucursal;
			}
			set
			{
				if ((this._pla_sucursal != value))
				{
					this.Onpla_sucursalChanging(value);
					this.SendPropertyChanging();
					this._pla_sucursal = value;
					this.SendPropertyChanged("pla_sucursal");
					this.Onpla_sucursalChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL column mapped to plain bool. A row read from the database always yields
		/// true or false here, and a new entity defaults to false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_adicionales", DbType="Bit NOT NULL")]
		public bool pla_adicionales
		{
			get
			{
				return this._pla_adicionales;
			}
			set
			{
				if ((this._pla_adicionales != value))
				{
					this.Onpla_adicionalesChanging(value);
					this.SendPropertyChanging();
					this._pla_adicionales = value;
					this.SendPropertyChanged("pla_adicionales");
					this.Onpla_adicionalesChanged();
				}
			}
		}
		
		/// <summary>
		/// Non-nullable bool, so the setter's comparison is a plain bool check. Only a real flip
		/// raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_solo_cobro", DbType="Bit NOT NULL")]
		public bool pla_solo_cobro
		{
			get
			{
				return this._pla_solo_cobro;
			}
			set
			{
				if ((this._pla_solo_cobro != value))
				{
					this.Onpla_solo_cobroChanging(value);
					this.SendPropertyChanging();
					this._pla_solo_cobro = value;
					this.SendPropertyChanged("pla_solo_cobro");
					this.Onpla_solo_cobroChanged();
				}
			}
		}
		
		/// <summary>
		/// Another Bit NOT NULL flag that defaults to false on a new entity. A caller who wants
		/// true must set it before the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_reconocer_fecha", DbType="Bit NOT NULL")]
		public bool pla_reconocer_fecha
		{
			get
			{
				return this._pla_reconocer_fecha;
			}
			set
			{
				if ((this._pla_reconocer_fecha != value))
				{
					this.Onpla_reconocer_fechaChanging(value);
					this.SendPropertyChanging();
					this._pla_reconocer_fecha = value;
					this.SendPropertyChanged("pla_reconocer_fecha");
					this.Onpla_reconocer_fechaChanged();
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime holds dates from 1900-01-01 through 2079-06-06 at minute precision. A
		/// value outside that range fails when sent, and 10:30:40 is stored as 10:31.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_fecha_vcto", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> pla_fecha_vcto
		{
			get
			{
				return this._pla_fecha_vcto;
			}
			set
			{
				// DateTime equality compares ticks and ignores DateTimeKind. Replacing a Local
				// value with a Utc value that has the same ticks is treated as no change, and no
				// event fires.
				if ((this._pla_fecha_vcto != value))
				{
					this.Onpla_fecha_vctoChanging(value);
					this.SendPropertyChanging();
					this._pla_fecha_vcto = value;
					this.SendPropertyChanged("pla_fecha_vcto");
					this.Onpla_fecha_vctoChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL, defaulting to false on a new entity. Queries that filter on it should note
		/// that the property can never be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_desactivado", DbType="Bit NOT NULL")]
		public bool pla_desactivado
		{
			get
			{
				return this._pla_desactivado;
			}
			set
			{
				if ((this._pla_desactivado != value))
				{
					this.Onpla_desactivadoChanging(value);
					this.SendPropertyChanging();
					this._pla_desactivado = value;
					this.SendPropertyChanged("pla_desactivado");
					this.Onpla_desactivadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no range or ordering check against pla_min_hasta. Both columns are
		/// written as assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_desde", DbType="Int")]
		public System.Nullable<int> pla_min_desde
		{
			get
			{
				return this._pla_min_desde;
			}
			set
			{
				if ((this._pla_min_desde != value))
				{
					this.Onpla_min_desdeChanging(value);
					this.SendPropertyChanging();
					this._pla_min_desde = value;
					this.SendPropertyChanged("pla_min_desde");
					this.Onpla_min_desdeChanged();
				}
			}
		}
		
		/// <summary>
		/// Set on its own. If a caller changes pla_min_desde and pla_min_hasta in turn, each write
		/// raises its own pair of events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_min_hasta", DbType="Int")]
		public System.Nullable<int> pla_min_hasta
		{
			get
			{
				return this._pla_min_hasta;
			}
			set
			{
				if ((this._pla_min_hasta != value))
				{
					this.Onpla_min_hastaChanging(value);
					this.SendPropertyChanging();
					this._pla_min_hasta = value;
					this.SendPropertyChanged("pla_min_hasta");
					this.Onpla_min_hastaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Zero and negative counts pass through the setter unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cantidad_personas", DbType="Int")]
		public System.Nullable<int> pla_cantidad_personas
		{
			get
			{
				return this._pla_cantidad_personas;
			}
			set
			{
				if ((this._pla_cantidad_personas != value))
				{
					this.Onpla_cantidad_personasChanging(value);
					this.SendPropertyChanging();
					this._pla_cantidad_personas = value;
					this.SendPropertyChanged("pla_cantidad_personas");
					this.Onpla_cantidad_personasChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as an Int column, so any fractional part is lost before the value reaches this
		/// property. Whatever the number stands for, it can only hold whole values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_por_iva", DbType="Int")]
		public System.Nullable<int> pla_por_iva
		{
			get
			{
				return this._pla_por_iva;
			}
			set
			{
				if ((this._pla_por_iva != value))
				{
					this.Onpla_por_ivaChanging(value);
					this.SendPropertyChanging();
					this._pla_por_iva = value;
					this.SendPropertyChanged("pla_por_iva");
					this.Onpla_por_ivaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with the standard setter sequence. There are no limits beyond the Int
		/// range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_can_tiq_spi", DbType="Int")]
		public System.Nullable<int> pla_can_tiq_spi
		{
			get
			{
				return this._pla_can_tiq_spi;
			}
			set
			{
				if ((this._pla_can_tiq_spi != value))
				{
					this.Onpla_can_tiq_spiChanging(value);
					this.SendPropertyChanging();
					this._pla_can_tiq_spi = value;
					this.SendPropertyChanged("pla_can_tiq_spi");
					this.Onpla_can_tiq_spiChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. Null and 0 are different states, and moving between them raises change
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_dias_max_congelar", DbType="Int")]
		public System.Nullable<int> pla_dias_max_congelar
		{
			get
			{
				return this._pla_dias_max_congelar;
			}
			set
			{
				if ((this._pla_dias_max_congelar != value))
				{
					this.Onpla_dias_max_congelarChanging(value);
					this.SendPropertyChanging();
					this._pla_dias_max_congelar = value;
					this.SendPropertyChanged("pla_dias_max_congelar");
					this.Onpla_dias_max_congelarChanged();
				}
			}
		}
		
		/// <summary>
		/// Float column like pla_valor, with the same floating-point and NaN behavior in the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_valor_conge", DbType="Float")]
		public System.Nullable<double> pla_valor_conge
		{
			get
			{
				return this._pla_valor_conge;
			}
			set
			{
				if ((this._pla_valor_conge != value))
				{
					this.Onpla_valor_congeChanging(value);
					this.SendPropertyChanging();
					this._pla_valor_conge = value;
					this.SendPropertyChanged("pla_valor_conge");
					this.Onpla_valor_congeChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) string with no length check in the setter, like pla_descripc.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cod_cuenta", DbType="VarChar(50)")]
		public string pla_cod_cuenta
		{
			get
			{
				return this._pla_cod_cuenta;
			}
			set
			{
				if ((this._pla_cod_cuenta != value))
				{
					this.Onpla_cod_cuentaChanging(value);
					this.SendPropertyChanging();
					this._pla_cod_cuenta = value;
					this.SendPropertyChanged("pla_cod_cuenta");
					this.Onpla_cod_cuentaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit flag with three states. Nothing links it to any other flag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cortesia", DbType="Bit")]
		public System.Nullable<bool> pla_cortesia
		{
			get
			{
				return this._pla_cortesia;
			}
			set
			{
				if ((this._pla_cortesia != value))
				{
					this.Onpla_cortesiaChanging(value);
					this.SendPropertyChanging();
					this._pla_cortesia = value;
					this.SendPropertyChanged("pla_cortesia");
					this.Onpla_cortesiaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit that is set only by callers. No setter in this class flips it when other
		/// properties change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_modificado", DbType="Bit")]
		public System.Nullable<bool> pla_modificado
		{
			get
			{
				return this._pla_modificado;
			}
			set
			{
				if ((this._pla_modificado != value))
				{
					this.Onpla_modificadoChanging(value);
					this.SendPropertyChanging();
					this._pla_modificado = value;
					this.SendPropertyChanged("pla_modificado");
					this.Onpla_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_afiliacion", DbType="Bit")]
		public System.Nullable<bool> pla_afiliacion
		{
			get
			{
				return this._pla_afiliacion;
			}
			set
			{
				if ((this._pla_afiliacion != value))
				{
					this.Onpla_afiliacionChanging(value);
					this.SendPropertyChanging();
					this._pla_afiliacion = value;
					this.SendPropertyChanged("pla_afiliacion");
					this.Onpla_afiliacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_mensual", DbType="Bit")]
		public System.Nullable<bool> pla_mensual
		{
			get
			{
				return this._pla_mensual;
			}
			set
			{
				if ((this._pla_mensual != value))
				{
					this.Onpla_mensualChanging(value);
					this.SendPropertyChanging();
					this._pla_mensual = value;
					this.SendPropertyChanged("pla_mensual");
					this.Onpla_mensualChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with no connection to the two age columns below. Setting it does not
		/// require or check them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitActivaValidarEdad", DbType="Bit")]
		public System.Nullable<bool> pla_bitActivaValidarEdad
		{
			get
			{
				return this._pla_bitActivaValidarEdad;
			}
			set
			{
				if ((this._pla_bitActivaValidarEdad != value))
				{
					this.Onpla_bitActivaValidarEdadChanging(value);
					this.SendPropertyChanging();
					this._pla_bitActivaValidarEdad = value;
					this.SendPropertyChanged("pla_bitActivaValidarEdad");
					this.Onpla_bitActivaValidarEdadChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no check that it is at most pla_intEdadFinal. Either bound can be null
		/// on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intEdadInicial", DbType="Int")]
		public System.Nullable<int> pla_intEdadInicial
		{
			get
			{
				return this._pla_intEdadInicial;
			}
			set
			{
				if ((this._pla_intEdadInicial != value))
				{
					this.Onpla_intEdadInicialChanging(value);
					this.SendPropertyChanging();
					this._pla_intEdadInicial = value;
					this.SendPropertyChanged("pla_intEdadInicial");
					this.Onpla_intEdadInicialChanged();
				}
			}
		}
		
		/// <summary>
		/// Each age setter checks only its own value. For example, setting inicial 30 and then
		/// final 20 stores both without complaint.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intEdadFinal", DbType="Int")]
		public System.Nullable<int> pla_intEdadFinal
		{
			get
			{
				return this._pla_intEdadFinal;
			}
			set
			{
				if ((this._pla_intEdadFinal != value))
				{
					this.Onpla_intEdadFinalChanging(value);
					this.SendPropertyChanging();
					this._pla_intEdadFinal = value;
					this.SendPropertyChanged("pla_intEdadFinal");
					this.Onpla_intEdadFinalChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int that stores a number only. No association is mapped for it in this class,
		/// so there is no navigation property and no referential check on the client.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intfkClasificacion", DbType="Int")]
		public System.Nullable<int> pla_intfkClasificacion
		{
			get
			{
				return this._pla_intfkClasificacion;
			}
			set
			{
				if ((this._pla_intfkClasificacion != value))
				{
					this.Onpla_intfkClasificacionChanging(value);
					this.SendPropertyChanging();
					this._pla_intfkClasificacion = value;
					this.SendPropertyChanged("pla_intfkClasificacion");
					this.Onpla_intfkClasificacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states, like the other optional flags.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitVenderEnOtrasSucursales", DbType="Bit")]
		public System.Nullable<bool> pla_bitVenderEnOtrasSucursales
		{
			get
			{
				return this._pla_bitVenderEnOtrasSucursales;
			}
			set
			{
				if ((this._pla_bitVenderEnOtrasSucursales != value))
				{
					this.Onpla_bitVenderEnOtrasSucursalesChanging(value);
					this.SendPropertyChanging();
					this._pla_bitVenderEnOtrasSucursales = value;
					this.SendPropertyChanged("pla_bitVenderEnOtrasSucursales");
					this.Onpla_bitVenderEnOtrasSucursalesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit set only through this setter. Nothing in the entity sets it when other
		/// columns change.
		/// </summary>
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
		
		/// <summary>
		/// Nullable Bit with no link to pla_intpuntos. Either can be set without the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_boolesquemapuntos", DbType="Bit")]
		public System.Nullable<bool> pla_boolesquemapuntos
		{
			get
			{
				return this._pla_boolesquemapuntos;
			}
			set
			{
				if ((this._pla_boolesquemapuntos != value))
				{
					this.Onpla_boolesquemapuntosChanging(value);
					this.SendPropertyChanging();
					this._pla_boolesquemapuntos = value;
					this.SendPropertyChanged("pla_boolesquemapuntos");
					this.Onpla_boolesquemapuntosChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, independent of pla_boolesquemapuntos.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intpuntos", DbType="Int")]
		public System.Nullable<int> pla_intpuntos
		{
			get
			{
				return this._pla_intpuntos;
			}
			set
			{
				if ((this._pla_intpuntos != value))
				{
					this.Onpla_intpuntosChanging(value);
					this.SendPropertyChanging();
					this._pla_intpuntos = value;
					this.SendPropertyChanged("pla_intpuntos");
					this.Onpla_intpuntosChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(2), so at most two characters fit. The setter accepts any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tarifa", DbType="VarChar(2)")]
		public string pla_tarifa
		{
			get
			{
				return this._pla_tarifa;
			}
			set
			{
				if ((this._pla_tarifa != value))
				{
					this.Onpla_tarifaChanging(value);
					this.SendPropertyChanging();
					this._pla_tarifa = value;
					this.SendPropertyChanged("pla_tarifa");
					this.Onpla_tarifaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit that is not updated when pla_tarifa changes. Callers must set it themselves
		/// if they rely on it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCambioTarifa", DbType="Bit")]
		public System.Nullable<bool> bitCambioTarifa
		{
			get
			{
				return this._bitCambioTarifa;
			}
			set
			{
				if ((this._bitCambioTarifa != value))
				{
					this.OnbitCambioTarifaChanging(value);
					this.SendPropertyChanging();
					this._bitCambioTarifa = value;
					this.SendPropertyChanged("bitCambioTarifa");
					this.OnbitCambioTarifaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int holding a code. No association is mapped for it here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codmultamora", DbType="Int")]
		public System.Nullable<int> pla_codmultamora
		{
			get
			{
				return this._pla_codmultamora;
			}
			set
			{
				if ((this._pla_codmultamora != value))
				{
					this.Onpla_codmultamoraChanging(value);
					this.SendPropertyChanging();
					this._pla_codmultamora = value;
					this.SendPropertyChanged("pla_codmultamora");
					this.Onpla_codmultamoraChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int that holds a plan code, but no association is declared for it. Nothing on
		/// the client checks that the code exists.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_planprerrequisito", DbType="Int")]
		public System.Nullable<int> pla_planprerrequisito
		{
			get
			{
				return this._pla_planprerrequisito;
			}
			set
			{
				if ((this._pla_planprerrequisito != value))
				{
					this.Onpla_planprerrequisitoChanging(value);
					this.SendPropertyChanging();
					this._pla_planprerrequisito = value;
					this.SendPropertyChanged("pla_planprerrequisito");
					this.Onpla_planprerrequisitoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no lower bound check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_nummax_congela", DbType="Int")]
		public System.Nullable<int> pla_nummax_congela
		{
			get
			{
				return this._pla_nummax_congela;
			}
			set
			{
				if ((this._pla_nummax_congela != value))
				{
					this.Onpla_nummax_congelaChanging(value);
					this.SendPropertyChanging();
					this._pla_nummax_congela = value;
					this.SendPropertyChanged("pla_nummax_congela");
					this.Onpla_nummax_congelaChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped as DateTime, not SmallDateTime like pla_fecha_vcto. It keeps sub-minute
		/// precision, and the database accepts dates from 1753 onward.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_fecha_fin_venta", DbType="DateTime")]
		public System.Nullable<System.DateTime> pla_fecha_fin_venta
		{
			get
			{
				return this._pla_fecha_fin_venta;
			}
			set
			{
				if ((this._pla_fecha_fin_venta != value))
				{
					this.Onpla_fecha_fin_ventaChanging(value);
					this.SendPropertyChanging();
					this._pla_fecha_fin_venta = value;
					this.SendPropertyChanged("pla_fecha_fin_venta");
					this.Onpla_fecha_fin_ventaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit that is set separately from pla_fecha_fin_venta. The setter does not
		/// require the date to be present.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_reconocer_f_fin_venta", DbType="Bit")]
		public System.Nullable<bool> pla_reconocer_f_fin_venta
		{
			get
			{
				return this._pla_reconocer_f_fin_venta;
			}
			set
			{
				if ((this._pla_reconocer_f_fin_venta != value))
				{
					this.Onpla_reconocer_f_fin_ventaChanging(value);
					this.SendPropertyChanging();
					this._pla_reconocer_f_fin_venta = value;
					this.SendPropertyChanged("pla_reconocer_f_fin_venta");
					this.Onpla_reconocer_f_fin_ventaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int that stores a number only, with no mapped association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipoplan", DbType="Int")]
		public System.Nullable<int> pla_tipoplan
		{
			get
			{
				return this._pla_tipoplan;
			}
			set
			{
				if ((this._pla_tipoplan != value))
				{
					this.Onpla_tipoplanChanging(value);
					this.SendPropertyChanging();
					this._pla_tipoplan = value;
					this.SendPropertyChanged("pla_tipoplan");
					this.Onpla_tipoplanChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with the standard setter and no range checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_CortxIngs", DbType="Int")]
		public System.Nullable<int> pla_CortxIngs
		{
			get
			{
				return this._pla_CortxIngs;
			}
			set
			{
				if ((this._pla_CortxIngs != value))
				{
					this.Onpla_CortxIngsChanging(value);
					this.SendPropertyChanging();
					this._pla_CortxIngs = value;
					this.SendPropertyChanged("pla_CortxIngs");
					this.Onpla_CortxIngsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int. The values of the two descuento columns are not related by any code here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_DescuentoTiqVideo", DbType="Int")]
		public System.Nullable<int> pla_DescuentoTiqVideo
		{
			get
			{
				return this._pla_DescuentoTiqVideo;
			}
			set
			{
				if ((this._pla_DescuentoTiqVideo != value))
				{
					this.Onpla_DescuentoTiqVideoChanging(value);
					this.SendPropertyChanging();
					this._pla_DescuentoTiqVideo = value;
					this.SendPropertyChanged("pla_DescuentoTiqVideo");
					this.Onpla_DescuentoTiqVideoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, independent of pla_DescuentoTiqVideo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_DescuentoTiqSauna", DbType="Int")]
		public System.Nullable<int> pla_DescuentoTiqSauna
		{
			get
			{
				return this._pla_DescuentoTiqSauna;
			}
			set
			{
				if ((this._pla_DescuentoTiqSauna != value))
				{
					this.Onpla_DescuentoTiqSaunaChanging(value);
					this.SendPropertyChanging();
					this._pla_DescuentoTiqSauna = value;
					this.SendPropertyChanged("pla_DescuentoTiqSauna");
					this.Onpla_DescuentoTiqSaunaChanged();
				}
			}
		}
		
		/// <summary>
		/// First of four Float columns with the same shape (Op1 to Op4). Each is stored and
		/// notified on its own, and none is derived from another or from pla_valor.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_PrecioPlanesxEdad_Op1", DbType="Float")]
		public System.Nullable<double> pla_PrecioPlanesxEdad_Op1
		{
			get
			{
				return this._pla_PrecioPlanesxEdad_Op1;
			}
			set
			{
				if ((this._pla_PrecioPlanesxEdad_Op1 != value))
				{
					this.Onpla_PrecioPlanesxEdad_Op1Changing(value);
					this.SendPropertyChanging();
					this._pla_PrecioPlanesxEdad_Op1 = value;
					this.SendPropertyChanged("pla_PrecioPlanesxEdad_Op1");
					this.Onpla_PrecioPlanesxEdad_Op1Changed();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Op1, with nullable double and the NaN behavior on repeated assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_PrecioPlanesxEdad_Op2", DbType="Float")]
		public System.Nullable<double> pla_PrecioPlanesxEdad_Op2
		{
			get
			{
				return this._pla_PrecioPlanesxEdad_Op2;
			}
			set
			{
				if ((this._pla_PrecioPlanesxEdad_Op2 != value))
				{
					this.Onpla_PrecioPlanesxEdad_Op2Changing(value);
					this.SendPropertyChanging();
					this._pla_PrecioPlanesxEdad_Op2 = value;
					this.SendPropertyChanged("pla_PrecioPlanesxEdad_Op2");
					this.Onpla_PrecioPlanesxEdad_Op2Changed();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Op1. Setting Op3 does not touch Op2 or Op4.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_PrecioPlanesxEdad_Op3", DbType="Float")]
		public System.Nullable<double> pla_PrecioPlanesxEdad_Op3
		{
			get
			{
				return this._pla_PrecioPlanesxEdad_Op3;
			}
			set
			{
				if ((this._pla_PrecioPlanesxEdad_Op3 != value))
				{
					this.Onpla_PrecioPlanesxEdad_Op3Changing(value);
					this.SendPropertyChanging();
					this._pla_PrecioPlanesxEdad_Op3 = value;
					this.SendPropertyChanged("pla_PrecioPlanesxEdad_Op3");
					this.Onpla_PrecioPlanesxEdad_Op3Changed();
				}
			}
		}
		
		/// <summary>
		/// The last of the four Float columns. Null means no value was stored, which differs from
		/// 0.0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_PrecioPlanesxEdad_Op4", DbType="Float")]
		public System.Nullable<double> pla_PrecioPlanesxEdad_Op4
		{
			get
			{
				return this._pla_PrecioPlanesxEdad_Op4;
			}
			set
			{
				if ((this._pla_PrecioPlanesxEdad_Op4 != value))
				{
					this.Onpla_PrecioPlanesxEdad_Op4Changing(value);
					this.SendPropertyChanging();
					this._pla_PrecioPlanesxEdad_Op4 = value;
					this.SendPropertyChanged("pla_PrecioPlanesxEdad_Op4");
					this.Onpla_PrecioPlanesxEdad_Op4Changed();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no bounds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_puntos_referido", DbType="Int")]
		public System.Nullable<int> pla_puntos_referido
		{
			get
			{
				return this._pla_puntos_referido;
			}
			set
			{
				if ((this._pla_puntos_referido != value))
				{
					this.Onpla_puntos_referidoChanging(value);
					this.SendPropertyChanging();
					this._pla_puntos_referido = value;
					this.SendPropertyChanged("pla_puntos_referido");
					this.Onpla_puntos_referidoChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(20), a tighter limit than pla_cod_cuenta's VarChar(50). Nothing in the setter
		/// enforces it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_cuenta_contab", DbType="VarChar(20)")]
		public string pla_cuenta_contab
		{
			get
			{
				return this._pla_cuenta_contab;
			}
			set
			{
				if ((this._pla_cuenta_contab != value))
				{
					this.Onpla_cuenta_contabChanging(value);
					this.SendPropertyChanging();
					this._pla_cuenta_contab = value;
					this.SendPropertyChanged("pla_cuenta_contab");
					this.Onpla_cuenta_contabChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(10), with the length enforced only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipoMensualidad", DbType="VarChar(10)")]
		public string pla_tipoMensualidad
		{
			get
			{
				return this._pla_tipoMensualidad;
			}
			set
			{
				if ((this._pla_tipoMensualidad != value))
				{
					this.Onpla_tipoMensualidadChanging(value);
					this.SendPropertyChanging();
					this._pla_tipoMensualidad = value;
					this.SendPropertyChanged("pla_tipoMensualidad");
					this.Onpla_tipoMensualidadChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int holding a code. No association or client check ties it to another plan row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_planinscripcion", DbType="Int")]
		public System.Nullable<int> pla_planinscripcion
		{
			get
			{
				return this._pla_planinscripcion;
			}
			set
			{
				if ((this._pla_planinscripcion != value))
				{
					this.Onpla_planinscripcionChanging(value);
					this.SendPropertyChanging();
					this._pla_planinscripcion = value;
					this.SendPropertyChanged("pla_planinscripcion");
					this.Onpla_planinscripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no check that it is positive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_diasinscripcion", DbType="Int")]
		public System.Nullable<int> pla_diasinscripcion
		{
			get
			{
				return this._pla_diasinscripcion;
			}
			set
			{
				if ((this._pla_diasinscripcion != value))
				{
					this.Onpla_diasinscripcionChanging(value);
					this.SendPropertyChanging();
					this._pla_diasinscripcion = value;
					this.SendPropertyChanged("pla_diasinscripcion");
					this.Onpla_diasinscripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_compartido", DbType="Bit")]
		public System.Nullable<bool> pla_compartido
		{
			get
			{
				return this._pla_compartido;
			}
			set
			{
				if ((this._pla_compartido != value))
				{
					this.Onpla_compartidoChanging(value);
					this.SendPropertyChanging();
					this._pla_compartido = value;
					this.SendPropertyChanged("pla_compartido");
					this.Onpla_compartidoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of the other flags.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitventaonline", DbType="Bit")]
		public System.Nullable<bool> pla_bitventaonline
		{
			get
			{
				return this._pla_bitventaonline;
			}
			set
			{
				if ((this._pla_bitventaonline != value))
				{
					this.Onpla_bitventaonlineChanging(value);
					this.SendPropertyChanging();
					this._pla_bitventaonline = value;
					this.SendPropertyChanged("pla_bitventaonline");
					this.Onpla_bitventaonlineChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false together with VarChar(50) NOT NULL tells LINQ to SQL the column never
		/// holds null. The setter still accepts null, and a new entity starts with null, so a value
		/// has to be assigned before an insert can succeed.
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
				// Like other string setters, an equal string is a no-op. Null and empty count as
				// different values.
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
		
		/// <summary>
		/// Nullable Int that stores a number only. It is separate from pla_bitAdministration
		/// further down.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intAdministracion", DbType="Int")]
		public System.Nullable<int> pla_intAdministracion
		{
			get
			{
				return this._pla_intAdministracion;
			}
			set
			{
				if ((this._pla_intAdministracion != value))
				{
					this.Onpla_intAdministracionChanging(value);
					this.SendPropertyChanging();
					this._pla_intAdministracion = value;
					this.SendPropertyChanged("pla_intAdministracion");
					this.Onpla_intAdministracionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. It does not require the two month columns below to be set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitPermanencia", DbType="Bit")]
		public System.Nullable<bool> pla_bitPermanencia
		{
			get
			{
				return this._pla_bitPermanencia;
			}
			set
			{
				if ((this._pla_bitPermanencia != value))
				{
					this.Onpla_bitPermanenciaChanging(value);
					this.SendPropertyChanging();
					this._pla_bitPermanencia = value;
					this.SendPropertyChanged("pla_bitPermanencia");
					this.Onpla_bitPermanenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no check against pla_intMesesPermanencia.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intMesMantenimiento", DbType="Int")]
		public System.Nullable<int> pla_intMesMantenimiento
		{
			get
			{
				return this._pla_intMesMantenimiento;
			}
			set
			{
				if ((this._pla_intMesMantenimiento != value))
				{
					this.Onpla_intMesMantenimientoChanging(value);
					this.SendPropertyChanging();
					this._pla_intMesMantenimiento = value;
					this.SendPropertyChanged("pla_intMesMantenimiento");
					this.Onpla_intMesMantenimientoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intMesesPermanencia", DbType="Int")]
		public System.Nullable<int> pla_intMesesPermanencia
		{
			get
			{
				return this._pla_intMesesPermanencia;
			}
			set
			{
				if ((this._pla_intMesesPermanencia != value))
				{
					this.Onpla_intMesesPermanenciaChanging(value);
					this.SendPropertyChanging();
					this._pla_intMesesPermanencia = value;
					this.SendPropertyChanged("pla_intMesesPermanencia");
					this.Onpla_intMesesPermanenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int that callers can use for ordering. The entity itself never sorts by it or
		/// checks that it is unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intOrden", DbType="Int")]
		public System.Nullable<int> pla_intOrden
		{
			get
			{
				return this._pla_intOrden;
			}
			set
			{
				if ((this._pla_intOrden != value))
				{
					this.Onpla_intOrdenChanging(value);
					this.SendPropertyChanging();
					this._pla_intOrden = value;
					this.SendPropertyChanged("pla_intOrden");
					this.Onpla_intOrdenChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) has no practical length limit. The whole string is loaded with the entity,
		/// because no delayed loading is declared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_PlantContrato", DbType="VarChar(MAX)")]
		public string pla_PlantContrato
		{
			get
			{
				return this._pla_PlantContrato;
			}
			set
			{
				if ((this._pla_PlantContrato != value))
				{
					this.Onpla_PlantContratoChanging(value);
					this.SendPropertyChanging();
					this._pla_PlantContrato = value;
					this.SendPropertyChanged("pla_PlantContrato");
					this.Onpla_PlantContratoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. It is a different column from pla_intAdministracion and is not kept in
		/// step with it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitAdministration", DbType="Bit")]
		public System.Nullable<bool> pla_bitAdministration
		{
			get
			{
				return this._pla_bitAdministration;
			}
			set
			{
				if ((this._pla_bitAdministration != value))
				{
					this.Onpla_bitAdministrationChanging(value);
					this.SendPropertyChanging();
					this._pla_bitAdministration = value;
					this.SendPropertyChanged("pla_bitAdministration");
					this.Onpla_bitAdministrationChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Float with no 0 to 100 or 0 to 1 range check. Whatever scale callers use is
		/// stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_fltPercentFineCancellation", DbType="Float")]
		public System.Nullable<double> pla_fltPercentFineCancellation
		{
			get
			{
				return this._pla_fltPercentFineCancellation;
			}
			set
			{
				if ((this._pla_fltPercentFineCancellation != value))
				{
					this.Onpla_fltPercentFineCancellationChanging(value);
					this.SendPropertyChanging();
					this._pla_fltPercentFineCancellation = value;
					this.SendPropertyChanged("pla_fltPercentFineCancellation");
					this.Onpla_fltPercentFineCancellationChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no bounds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intAdditionalCashingCancellation", DbType="Int")]
		public System.Nullable<int> pla_intAdditionalCashingCancellation
		{
			get
			{
				return this._pla_intAdditionalCashingCancellation;
			}
			set
			{
				if ((this._pla_intAdditionalCashingCancellation != value))
				{
					this.Onpla_intAdditionalCashingCancellationChanging(value);
					this.SendPropertyChanging();
					this._pla_intAdditionalCashingCancellation = value;
					this.SendPropertyChanged("pla_intAdditionalCashingCancellation");
					this.Onpla_intAdditionalCashingCancellationChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, set only by callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitApplyRemainingMonths", DbType="Bit")]
		public System.Nullable<bool> pla_bitApplyRemainingMonths
		{
			get
			{
				return this._pla_bitApplyRemainingMonths;
			}
			set
			{
				if ((this._pla_bitApplyRemainingMonths != value))
				{
					this.Onpla_bitApplyRemainingMonthsChanging(value);
					this.SendPropertyChanging();
					this._pla_bitApplyRemainingMonths = value;
					this.SendPropertyChanged("pla_bitApplyRemainingMonths");
					this.Onpla_bitApplyRemainingMonthsChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of the other cancellation-related columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_bitApplyMembershipCredit", DbType="Bit")]
		public System.Nullable<bool> pla_bitApplyMembershipCredit
		{
			get
			{
				return this._pla_bitApplyMembershipCredit;
			}
			set
			{
				if ((this._pla_bitApplyMembershipCredit != value))
				{
					this.Onpla_bitApplyMembershipCreditChanging(value);
					this.SendPropertyChanging();
					this._pla_bitApplyMembershipCredit = value;
					this.SendPropertyChanged("pla_bitApplyMembershipCredit");
					this.Onpla_bitApplyMembershipCreditChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no lower bound.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_intQuantityFee", DbType="Int")]
		public System.Nullable<int> pla_intQuantityFee
		{
			get
			{
				return this._pla_intQuantityFee;
			}
			set
			{
				if ((this._pla_intQuantityFee != value))
				{
					this.Onpla_intQuantityFeeChanging(value);
					this.SendPropertyChanging();
					this._pla_intQuantityFee = value;
					this.SendPropertyChanged("pla_intQuantityFee");
					this.Onpla_intQuantityFeeChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) string stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo_producto_interfaz_contable", DbType="VarChar(MAX)")]
		public string pla_codigo_producto_interfaz_contable
		{
			get
			{
				return this._pla_codigo_producto_interfaz_contable;
			}
			set
			{
				if ((this._pla_codigo_producto_interfaz_contable != value))
				{
					this.Onpla_codigo_producto_interfaz_contableChanging(value);
					this.SendPropertyChanging();
					this._pla_codigo_producto_interfaz_contable = value;
					this.SendPropertyChanged("pla_codigo_producto_interfaz_contable");
					this.Onpla_codigo_producto_interfaz_contableChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with three states.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_solicitacontrato", DbType="Bit")]
		public System.Nullable<bool> pla_solicitacontrato
		{
			get
			{
				return this._pla_solicitacontrato;
			}
			set
			{
				if ((this._pla_solicitacontrato != value))
				{
					this.Onpla_solicitacontratoChanging(value);
					this.SendPropertyChanging();
					this._pla_solicitacontrato = value;
					this.SendPropertyChanged("pla_solicitacontrato");
					this.Onpla_solicitacontratoChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(20), with the same unchecked length rule as the other bounded strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tipo_ctacontable", DbType="VarChar(20)")]
		public string pla_tipo_ctacontable
		{
			get
			{
				return this._pla_tipo_ctacontable;
			}
			set
			{
				if ((this._pla_tipo_ctacontable != value))
				{
					this.Onpla_tipo_ctacontableChanging(value);
					this.SendPropertyChanging();
					this._pla_tipo_ctacontable = value;
					this.SendPropertyChanged("pla_tipo_ctacontable");
					this.Onpla_tipo_ctacontableChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int, independent of pla_puntos_referido.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_dias_referido", DbType="Int")]
		public System.Nullable<int> pla_dias_referido
		{
			get
			{
				return this._pla_dias_referido;
			}
			set
			{
				if ((this._pla_dias_referido != value))
				{
					this.Onpla_dias_referidoChanging(value);
					this.SendPropertyChanging();
					this._pla_dias_referido = value;
					this.SendPropertyChanged("pla_dias_referido");
					this.Onpla_dias_referidoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. Setting it to false does not clear numberOfAllowedMoves, and the two are
		/// written separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_allowMovePlan", DbType="Bit")]
		public System.Nullable<bool> allowMovePlan
		{
			get
			{
				return this._allowMovePlan;
			}
			set
			{
				if ((this._allowMovePlan != value))
				{
					this.OnallowMovePlanChanging(value);
					this.SendPropertyChanging();
					this._allowMovePlan = value;
					this.SendPropertyChanged("allowMovePlan");
					this.OnallowMovePlanChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no check that it is non-negative or that allowMovePlan is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numberOfAllowedMoves", DbType="Int")]
		public System.Nullable<int> numberOfAllowedMoves
		{
			get
			{
				return this._numberOfAllowedMoves;
			}
			set
			{
				if ((this._numberOfAllowedMoves != value))
				{
					this.OnnumberOfAllowedMovesChanging(value);
					this.SendPropertyChanging();
					this._numberOfAllowedMoves = value;
					this.SendPropertyChanged("numberOfAllowedMoves");
					this.OnnumberOfAllowedMovesChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag that starts as false on a new entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitReactivation", DbType="Bit NOT NULL")]
		public bool bitReactivation
		{
			get
			{
				return this._bitReactivation;
			}
			set
			{
				if ((this._bitReactivation != value))
				{
					this.OnbitReactivationChanging(value);
					this.SendPropertyChanging();
					this._bitReactivation = value;
					this.SendPropertyChanged("bitReactivation");
					this.OnbitReactivationChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL. Changing it does not fill or empty either gim_planes_paquete collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPaquete", DbType="Bit NOT NULL")]
		public bool bitPaquete
		{
			get
			{
				return this._bitPaquete;
			}
			set
			{
				if ((this._bitPaquete != value))
				{
					this.OnbitPaqueteChanging(value);
					this.SendPropertyChanging();
					this._bitPaquete = value;
					this.SendPropertyChanged("bitPaquete");
					this.OnbitPaqueteChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag with a default of false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAvoidSignature", DbType="Bit NOT NULL")]
		public bool bitAvoidSignature
		{
			get
			{
				return this._bitAvoidSignature;
			}
			set
			{
				if ((this._bitAvoidSignature != value))
				{
					this.OnbitAvoidSignatureChanging(value);
					this.SendPropertyChanging();
					this._bitAvoidSignature = value;
					this.SendPropertyChanged("bitAvoidSignature");
					this.OnbitAvoidSignatureChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag with a default of false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitAccesoAcademiaVirtual", DbType="Bit NOT NULL")]
		public bool bitAccesoAcademiaVirtual
		{
			get
			{
				return this._bitAccesoAcademiaVirtual;
			}
			set
			{
				if ((this._bitAccesoAcademiaVirtual != value))
				{
					this.OnbitAccesoAcademiaVirtualChanging(value);
					this.SendPropertyChanging();
					this._bitAccesoAcademiaVirtual = value;
					this.SendPropertyChanged("bitAccesoAcademiaVirtual");
					this.OnbitAccesoAcademiaVirtualChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL flag with a default of false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_permitir_simultaneos", DbType="Bit NOT NULL")]
		public bool pla_permitir_simultaneos
		{
			get
			{
				return this._pla_permitir_simultaneos;
			}
			set
			{
				if ((this._pla_permitir_simultaneos != value))
				{
					this.Onpla_permitir_simultaneosChanging(value);
					this.SendPropertyChanging();
					this._pla_permitir_simultaneos = value;
					this.SendPropertyChanged("pla_permitir_simultaneos");
					this.Onpla_permitir_simultaneosChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of the prorrateo flags below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitApportionmentRate", DbType="Bit")]
		public System.Nullable<bool> bitApportionmentRate
		{
			get
			{
				return this._bitApportionmentRate;
			}
			set
			{
				if ((this._bitApportionmentRate != value))
				{
					this.OnbitApportionmentRateChanging(value);
					this.SendPropertyChanging();
					this._bitApportionmentRate = value;
					this.SendPropertyChanged("bitApportionmentRate");
					this.OnbitApportionmentRateChanged();
				}
			}
		}
		
		/// <summary>
		/// First of three VarChar(MAX) columns with the same shape. Each is written on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Centro_de_costos_1", DbType="VarChar(MAX)")]
		public string Centro_de_costos_1
		{
			get
			{
				return this._Centro_de_costos_1;
			}
			set
			{
				if ((this._Centro_de_costos_1 != value))
				{
					this.OnCentro_de_costos_1Changing(value);
					this.SendPropertyChanging();
					this._Centro_de_costos_1 = value;
					this.SendPropertyChanged("Centro_de_costos_1");
					this.OnCentro_de_costos_1Changed();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Centro_de_costos_1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Centro_de_costos_2", DbType="VarChar(MAX)")]
		public string Centro_de_costos_2
		{
			get
			{
				return this._Centro_de_costos_2;
			}
			set
			{
				if ((this._Centro_de_costos_2 != value))
				{
					this.OnCentro_de_costos_2Changing(value);
					this.SendPropertyChanging();
					this._Centro_de_costos_2 = value;
					this.SendPropertyChanged("Centro_de_costos_2");
					this.OnCentro_de_costos_2Changed();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Centro_de_costos_1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Centro_de_costos_3", DbType="VarChar(MAX)")]
		public string Centro_de_costos_3
		{
			get
			{
				return this._Centro_de_costos_3;
			}
			set
			{
				if ((this._Centro_de_costos_3 != value))
				{
					this.OnCentro_de_costos_3Changing(value);
					this.SendPropertyChanging();
					this._Centro_de_costos_3 = value;
					this.SendPropertyChanged("Centro_de_costos_3");
					this.OnCentro_de_costos_3Changed();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) string with no format check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Clave_de_Productos_y_Servicios", DbType="VarChar(MAX)")]
		public string Clave_de_Productos_y_Servicios
		{
			get
			{
				return this._Clave_de_Productos_y_Servicios;
			}
			set
			{
				if ((this._Clave_de_Productos_y_Servicios != value))
				{
					this.OnClave_de_Productos_y_ServiciosChanging(value);
					this.SendPropertyChanging();
					this._Clave_de_Productos_y_Servicios = value;
					this.SendPropertyChanged("Clave_de_Productos_y_Servicios");
					this.OnClave_de_Productos_y_ServiciosChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit with no check that intProrrateoPeriodo holds a value when it is true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitProrrateoXPeriodo", DbType="Bit")]
		public System.Nullable<bool> bitProrrateoXPeriodo
		{
			get
			{
				return this._bitProrrateoXPeriodo;
			}
			set
			{
				if ((this._bitProrrateoXPeriodo != value))
				{
					this.OnbitProrrateoXPeriodoChanging(value);
					this.SendPropertyChanging();
					this._bitProrrateoXPeriodo = value;
					this.SendPropertyChanged("bitProrrateoXPeriodo");
					this.OnbitProrrateoXPeriodoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Int with no range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intProrrateoPeriodo", DbType="Int")]
		public System.Nullable<int> intProrrateoPeriodo
		{
			get
			{
				return this._intProrrateoPeriodo;
			}
			set
			{
				if ((this._intProrrateoPeriodo != value))
				{
					this.OnintProrrateoPeriodoChanging(value);
					this.SendPropertyChanging();
					this._intProrrateoPeriodo = value;
					this.SendPropertyChanged("intProrrateoPeriodo");
					this.OnintProrrateoPeriodoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, separate from bitProrrateoXPeriodo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitProrrateoPeriodo_X_Clases", DbType="Bit")]
		public System.Nullable<bool> bitProrrateoPeriodo_X_Clases
		{
			get
			{
				return this._bitProrrateoPeriodo_X_Clases;
			}
			set
			{
				if ((this._bitProrrateoPeriodo_X_Clases != value))
				{
					this.OnbitProrrateoPeriodo_X_ClasesChanging(value);
					this.SendPropertyChanging();
					this._bitProrrateoPeriodo_X_Clases = value;
					this.SendPropertyChanged("bitProrrateoPeriodo_X_Clases");
					this.OnbitProrrateoPeriodo_X_ClasesChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) string stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnidadMedicion", DbType="VarChar(MAX)")]
		public string UnidadMedicion
		{
			get
			{
				return this._UnidadMedicion;
			}
			set
			{
				if ((this._UnidadMedicion != value))
				{
					this.OnUnidadMedicionChanging(value);
					this.SendPropertyChanging();
					this._UnidadMedicion = value;
					this.SendPropertyChanged("UnidadMedicion");
					this.OnUnidadMedicionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. It is not made mutually exclusive with pla_tiquetera_dias, so both can be
		/// true at once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tiquetera_mes", DbType="Bit")]
		public System.Nullable<bool> pla_tiquetera_mes
		{
			get
			{
				return this._pla_tiquetera_mes;
			}
			set
			{
				if ((this._pla_tiquetera_mes != value))
				{
					this.Onpla_tiquetera_mesChanging(value);
					this.SendPropertyChanging();
					this._pla_tiquetera_mes = value;
					this.SendPropertyChanged("pla_tiquetera_mes");
					this.Onpla_tiquetera_mesChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, independent of pla_tiquetera_mes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_tiquetera_dias", DbType="Bit")]
		public System.Nullable<bool> pla_tiquetera_dias
		{
			get
			{
				return this._pla_tiquetera_dias;
			}
			set
			{
				if ((this._pla_tiquetera_dias != value))
				{
					this.Onpla_tiquetera_diasChanging(value);
					this.SendPropertyChanging();
					this._pla_tiquetera_dias = value;
					this.SendPropertyChanged("pla_tiquetera_dias");
					this.Onpla_tiquetera_diasChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit. The property name is also the string passed to SendPropertyChanged, so
		/// both must stay the same.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente", DbType="Bit")]
		public System.Nullable<bool> bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente
		{
			get
			{
				return this._bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente;
			}
			set
			{
				if ((this._bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente != value))
				{
					this.OnbitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_clienteChanging(value);
					this.SendPropertyChanging();
					this._bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente = value;
					this.SendPropertyChanged("bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente");
					this.OnbitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_clienteChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable Bit, separate from the other prorrateo columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitFechaFinProrrateo", DbType="Bit")]
		public System.Nullable<bool> bitFechaFinProrrateo
		{
			get
			{
				return this._bitFechaFinProrrateo;
			}
			set
			{
				if ((this._bitFechaFinProrrateo != value))
				{
					this.OnbitFechaFinProrrateoChanging(value);
					this.SendPropertyChanging();
					this._bitFechaFinProrrateo = value;
					this.SendPropertyChanged("bitFechaFinProrrateo");
					this.OnbitFechaFinProrrateoChanged();
				}
			}
		}
		
		/// <summary>
		/// The last mapped column. No column in this class sets UpdateCheck or IsVersion, so under
		/// LINQ to SQL's default every column takes part in the optimistic concurrency check when
		/// an update is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPlanRecomendado", DbType="Bit")]
		public System.Nullable<bool> bitPlanRecomendado
		{
			get
			{
				return this._bitPlanRecomendado;
			}
			set
			{
				if ((this._bitPlanRecomendado != value))
				{
					this.OnbitPlanRecomendadoChanging(value);
					this.SendPropertyChanging();
					this._bitPlanRecomendado = value;
					this.SendPropertyChanged("bitPlanRecomendado");
					this.OnbitPlanRecomendadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Joins this plan's (pla_codigo, cdgimnasio) to the child's (pla_codigo_ppal, cdgimnasio).
		/// The key lists match by position, so reordering either list would join the wrong columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_planes_gim_planes_paquete", Storage="_gim_planes_paquete", ThisKey="pla_codigo,cdgimnasio", OtherKey="pla_codigo_ppal,cdgimnasio")]
		public EntitySet<gim_planes_paquete> gim_planes_paquete
		{
			get
			{
				return this._gim_planes_paquete;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the field.
				// The same EntitySet, with its attach and detach callbacks, stays in place, and
				// back-references are updated for items that leave or join.
				this._gim_planes_paquete.Assign(value);
			}
		}
		
		/// <summary>
		/// Same keys on this side, but matched against the child's pla_codigo_paquete. This set
		/// lists the rows where this plan is referenced through that second column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_planes_gim_planes_paquete1", Storage="_gim_planes_paquete1", ThisKey="pla_codigo,cdgimnasio", OtherKey="pla_codigo_paquete,cdgimnasio")]
		public EntitySet<gim_planes_paquete> gim_planes_paquete1
		{
			get
			{
				return this._gim_planes_paquete1;
			}
			set
			{
				// Same Assign rule as the first collection. Passing null here is not the same as
				// clearing the set, and this setter adds no guard for it.
				this._gim_planes_paquete1.Assign(value);
			}
		}
		
		/// <summary>
		/// A DataContext that tracks this entity subscribes here to record original values before
		/// the first change. Other subscribers receive the shared args that carry no property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each effective column change, carrying the property name.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can intercept every pre-change notification. Overriding without
		/// calling the base method would hide changes from the tracker.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, the method does nothing. An entity not attached to a
			// DataContext pays only this null check.
			if ((this.PropertyChanging != null))
			{
				// Passes the shared static args. Every changing notification for this class looks
				// the same to the handler apart from the sender.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Virtual hook for post-change notifications. An override must still raise the event if
		/// bound UI or other listeners need to see updates.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Skipped when nobody has subscribed. No args object is created in that case.
			if ((this.PropertyChanged != null))
			{
				// Creates new args on each call because they carry the specific property name,
				// unlike the shared changing args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the first EntitySet when an item is added. It records this plan as the item's
		/// gim_planes reference.
		/// </summary>
		private void attach_gim_planes_paquete(gim_planes_paquete entity)
		{
			// Signals a change on this plan before the child is touched, so a tracker sees the
			// parent as modified when the collection membership changes.
			this.SendPropertyChanging();
			// Points the child's gim_planes reference back at this plan. Whatever that property
			// does on the child side runs from here.
			entity.gim_planes = this;
		}
		
		/// <summary>
		/// Called by the first EntitySet when an item is removed, including by Assign replacing the
		/// contents.
		/// </summary>
		private void detach_gim_planes_paquete(gim_planes_paquete entity)
		{
			// The same pre-change notification as attach, raised before the child's reference is
			// cleared.
			this.SendPropertyChanging();
			// Clears the child's gim_planes reference. After this, the removed item no longer
			// points at this plan through that property.
			entity.gim_planes = null;
		}
		
		/// <summary>
		/// Counterpart of attach_gim_planes_paquete for the second collection. It must update
		/// gim_planes1, not gim_planes, because the two associations join on different child
		/// columns.
		/// </summary>
		private void attach_gim_planes_paquete1(gim_planes_paquete entity)
		{
			// Raised before the back-reference changes, in the same order as in the first pair of
			// callbacks.
			this.SendPropertyChanging();
			// Sets the child's gim_planes1 reference, which is separate from gim_planes. The same
			// child can point at two different plans through the two references.
			entity.gim_planes1 = this;
		}
		
		/// <summary>
		/// Removal callback for the second collection. Clearing gim_planes1 here leaves the child's
		/// gim_planes reference unchanged.
		/// </summary>
		private void detach_gim_planes_paquete1(gim_planes_paquete entity)
		{
			// Raised before clearing the reference, keeping the same order as the other three
			// callbacks.
			this.SendPropertyChanging();
			// Clears only the gim_planes1 side. A child removed from the second set can still
			// belong to some plan's first set.
			entity.gim_planes1 = null;
		}
	}
}
#pragma warning restore 1591
