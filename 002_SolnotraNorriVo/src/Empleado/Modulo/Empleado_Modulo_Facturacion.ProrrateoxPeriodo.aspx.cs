/*
 * Computes the start and end dates of a plan being sold to a client and the day counts of the
 * proration period those dates fall in. It then packs them, with invoice numbering and resolution
 * data, into an eDatosProrrateoxPeriodo. The single static method reads the client's last regular
 * and special plans, the gym row, the sale-type configuration and the plan definition. From these
 * it classifies the client as new, renewed or reactivated. A classified client goes through a date
 * calculation that ends by fitting the plan into a configured proration period; an unclassified
 * client goes through a second calculation that never consults the period tables. Every date is
 * measured against DateTime.Now at call time, and output dates are formatted dd/MM/yyyy.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using MercadoPago.Client;
using MercadoPago.Client.PaymentMethod;
using MercadoPago.Config;
using MercadoPago.Resource.Payment;
using MercadoPago.Resource.PaymentMethod;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Maestros;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the sale's start and end dates as text, plus proration flags and day counts,
        /// days left until the end date, the next invoice number and resolution data. An idPlan
        /// above zero picks the plan; zero or less falls back to the client's last regular plan. An
        /// idPlan of 999 forces both output dates to today. cantidadVenta multiplies the plan's
        /// length. When bit_TieneFechaInicio is true and FechaInicioPlanProrrateo is non-empty,
        /// that text replaces the start date. Returns null when a classified client's plan is not
        /// flagged for period proration or its period header row is missing; throws when no
        /// resolution or plan is found.
        /// </summary>
        private static eDatosProrrateoxPeriodo RecalcularFechaIniyFinPlanProrrateoxPeriodoMtd(int cdgimnasio, string identifiacion, int idPlan, int cantidadVenta, bool bit_TieneFechaInicio = false, string FechaInicioPlanProrrateo = "")
        {
            gim_dian objResoFac = new gim_dian();
            // The resolution record supplies the invoice number, resolution code and IVA flag at
            // the very end, so a missing one aborts the call before any plan lookup is attempted.
            objResoFac = dian(false);
            if (objResoFac == null)
                throw new Exception("No se encontró resolución de facturación configurada");


            // Built up in stages: the proration flags and day counts are set inside the classified
            // path, and the dates, invoice number and resolution fields are filled in just before
            // returning.
            eDatosProrrateoxPeriodo objRespuesta = new eDatosProrrateoxPeriodo();
            // CC and cc both hold the identification text; most lookups use CC, while the
            // unclassified path's registration lookup uses cc.
            string CC = Convert.ToString(identifiacion);
            string cc = CC;
            // PlanPrecio is the requested plan id; intIdPlan becomes the id actually used and
            // stays 0 when neither the request nor the client's history supplies one.
            int PlanPrecio = Convert.ToInt32(idPlan);
            int intIdPlan = 0;
            // Multiplier applied to the plan's length: days or months per unit times cantidad
            // gives the total length sold.
            int cantidad = Convert.ToInt32(cantidadVenta);

            string modalidad = string.Empty;
            string tipoMensualidad = string.Empty;
            int cantidadPlan = 0;
            int vigencia = 0;
            Boolean esquemapuntos = false;
            int intpuntos = 0;
            int intCantClasesSPI = 0;
            string strTipoCliente = string.Empty;
            // Despite the date-style prefix this is a flag; it becomes true when the plan has
            // pla_reconocer_fecha set, and at the end it makes the reported end date be capped at
            // dtmHoy.
            bool dtmFechaIniPlan = false;

            // Upper bound for the end date of date-recognizing plans; it starts at now and is
            // replaced by the plan's pla_fecha_vcto when that plan recognizes a fixed date.
            DateTime dtmHoy = DateTime.Now;

            global::NorriVo.Core.BLL.PlanesBll objPlanes = new PlanesBll(cdgimnasio);
            gim_planes Objplanes = new gim_planes();

            PlanesUsuarioBll objplanes_usuario = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario Objplanes_usuario = new gim_planes_usuario();
            // Most recent regular plan of the client, or null when the client has none; its
            // presence drives both the start date and the new/renewed/reactivated classification.
            Objplanes_usuario = objplanes_usuario.GetUltimoPlanDelCliente(CC, cdgimnasio);

            PlanesUsuarioEspecialBll objplanes_usuario_especiales = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales Objplanes_usuario_especiales = new gim_planes_usuario_especiales();
            // Most recent special plan; it only influences the start date (latest expiration
            // wins), never the client classification.
            Objplanes_usuario_especiales = objplanes_usuario_especiales.GetUltimoPlanDelCliente(CC, cdgimnasio);

            // Default start used when the client has no plan of either kind; note it carries the
            // current time of day, not midnight.
            DateTime dtmFechaInicio = DateTime.Now;

            // Plan id choice, e.g. idPlan 0 with a last plan whose code is 12 gives 12; idPlan 0
            // with no last plan leaves 0, which later selects the single-day branch of the
            // unclassified path.
            if (PlanPrecio > 0)
            {
                intIdPlan = PlanPrecio;
            }
            else
            {
                if (Objplanes_usuario != null)
                {
                    intIdPlan = Convert.ToInt32(Objplanes_usuario.plusu_codigo_plan);   
                }
            }

            DateTime dtmVencimientoPlan1;
            DateTime dtmVencimientoPlan2;

            // At this stage dtmFechaInicio holds the latest expiration among the two plans, not
            // yet the new start; e.g. regular expiring 10 March and special expiring 20 March give
            // 20 March. Equal dates make both checks true and set the same value. Later branches
            // usually add one day so the new plan begins the day after that expiration.
            if (Objplanes_usuario != null && Objplanes_usuario_especiales != null)
            {
                dtmVencimientoPlan1 = Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto);
                dtmVencimientoPlan2 = Convert.ToDateTime(Objplanes_usuario_especiales.plusu_fecha_vcto);

                if (dtmVencimientoPlan1.Date >= dtmVencimientoPlan2.Date)
                {
                    dtmFechaInicio = dtmVencimientoPlan1.Date;
                }

                if (dtmVencimientoPlan2.Date >= dtmVencimientoPlan1.Date)
                {
                    dtmFechaInicio = dtmVencimientoPlan2.Date;
                }
            }
            else if (Objplanes_usuario != null && Objplanes_usuario_especiales == null)
            {
                // Only a regular plan exists, so its expiration date, truncated to midnight, is
                // the reference date.
                dtmFechaInicio = Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto).Date;
            }
            else if (Objplanes_usuario == null && Objplanes_usuario_especiales != null)
            {
                // Only a special plan exists, so its expiration date is the reference date.
                dtmFechaInicio = Convert.ToDateTime(Objplanes_usuario_especiales.plusu_fecha_vcto).Date;
            }

            // Set only by the reset below; when true the start is already today rather than an
            // expiration date, so several branches skip the usual one-day shift.
            bool bolPlanIlimitado = false;

            //valido que el ultimo tenga menor fecha de inscripcion a hoy
            if (dtmFechaInicio.Date < DateTime.Now.Date)
            {
                // The latest expiration is already in the past, so the plan starts today at
                // midnight. Nulling Objplanes_usuario makes the client classify as new and sends
                // the date branches down their 'no previous regular plan' checks. When neither
                // plan existed the start is now, which is not before today, so this reset does not
                // fire.
                dtmFechaInicio = DateTime.Now;
                dtmFechaInicio = dtmFechaInicio.Date;
                Objplanes_usuario = null;
                bolPlanIlimitado = true;
            }

            // dtmFechafin and dtmFechaInicioPRM are the end and start that get reported; both
            // begin at now with time of day, so any path that never overwrites them reports today.
            DateTime dtmFechafin = DateTime.Now;
            DateTime dtmFechaInicioPRM = DateTime.Now;
            DateTime dtmFechaFinPRM = DateTime.Now;
            DateTime dtmFechaDefault = DateTime.Now;

            

            // A caller-supplied start overrides the expiration-based start and the reported start
            // alike. It is parsed with Convert.ToDateTime under the current culture and may be in
            // the past, which is what makes the 'start before today' branches below reachable.
            // Simultaneous plans still overwrite it with today later on.
            if (bit_TieneFechaInicio == true)
            {
                if (FechaInicioPlanProrrateo != "")
                {
                    dtmFechaInicio = Convert.ToDateTime(FechaInicioPlanProrrateo);
                    dtmFechaInicioPRM = dtmFechaInicio;
                }
            }

            //FECHA ACTUAL
            DateTime this_date_test = DateTime.Now;


            GimnasioBll Gymsoft = new GimnasioBll();
            gim_gimnasio Gimnasio = new gim_gimnasio();

            // Gym row lookup; its gim_ConservaIgualFechaInicio column decides how month-based end
            // dates are aligned.
            Gimnasio = Gymsoft.GetGymById(cdgimnasio);

            // When true, a month-based plan ends the day before the same day of the month (start 5
            // March plus 1 month ends 4 April); when false it ends on that same day (5 April).
            bool bitConservarDiaExacto = false;

            if (Gimnasio == null)
            {
                // With no gym row the exact-day alignment is assumed on.
                bitConservarDiaExacto = true;
            }
            else
            {
                // A null column on an existing gym row means the exact-day alignment is off.
                bitConservarDiaExacto = (Gimnasio.gim_ConservaIgualFechaInicio == null) ? false : Convert.ToBoolean(Gimnasio.gim_ConservaIgualFechaInicio);
            }

            // Starts true so the classification block always runs; after it, the value only feeds
            // PagoInicial and the path choice below.
            bool bit_valido_tipo_venta = true;
            string strRespuesta = "";
            

            if (bit_valido_tipo_venta == true)
            {
                bool bitHabilitado_Cliente_Nuevo = false;
                bool bitHabilitado_Cliente_Renovado = false;
                bool bitClientesReactivados = false;
                int intLimiteDiasReactivacion = 0;
                tblConfiguracion conf1 = new tblConfiguracion();
                ConfiguracionBll consult = new ConfiguracionBll(cdgimnasio);

                conf1 = consult.GetConfiguration(cdgimnasio);

                // Sale-type switches from the gym configuration; a missing configuration leaves
                // every type disabled, so any classified client ends up with bit_valido_tipo_venta
                // false and PagoInicial true.
                if (conf1 != null)
                {
                    bitHabilitado_Cliente_Nuevo = (conf1.bitNewClient == null) ? false : Convert.ToBoolean(conf1.bitNewClient);
                    bitHabilitado_Cliente_Renovado = (conf1.bitRenovatedClient == null) ? false : Convert.ToBoolean(conf1.bitRenovatedClient);
                    bitClientesReactivados = (conf1.bitClientesReactivados == null) ? false : Convert.ToBoolean(conf1.bitClientesReactivados);

                    // Number of days past the registration deadline during which a lapsed client
                    // still counts as reactivated; null gives 0.
                    intLimiteDiasReactivacion = (conf1.intReactivationLimit == null) ? 0 : Convert.ToInt32(conf1.intReactivationLimit);
                }

                gim_planes _pla = new gim_planes();

                // A null regular plan means either no history or an expiration already in the past
                // (nulled by the reset above); both count as a new client.
                if (Objplanes_usuario == null)
                {
                    strRespuesta = "Cumple_Como_cliente_nuevo";// cumple como cliente nuevo
                }
                else if (Objplanes_usuario != null)
                {
                    int intDiasInscripcion = 0;

                    _pla = new gim_planes();
                    // Grace days for registration come from the definition of the client's last
                    // plan; if that plan row is missing the grace is 0.
                    _pla = objPlanes.GetPlanByIdPlan(Convert.ToInt32(Objplanes_usuario.plusu_codigo_plan), cdgimnasio);
                    if (_pla != null)
                        intDiasInscripcion = (_pla.pla_diasinscripcion == null) ? 0 : Convert.ToInt32(_pla.pla_diasinscripcion);

                    DateTime dtmFechaVencimientoIns = new DateTime();
                    DateTime dtmFechaVencimientoAdic = new DateTime();

                    // Registration deadline is the last plan's expiration plus the grace days,
                    // e.g. expiry 10 March with 5 grace days gives 15 March.
                    dtmFechaVencimientoIns = Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto).AddDays(intDiasInscripcion);
                    dtmFechaVencimientoAdic = Convert.ToDateTime(Objplanes_usuario.plusu_fecha_compra).AddDays(intLimiteDiasReactivacion);

                    // The checks can overwrite each other. With a deadline of 15 March: today 12
                    // March gives renewed. Today 20 March with a 10-day reactivation limit first
                    // sets new, then reactivated, because 25 March is after 20 March. Today 30
                    // March stays new. Today exactly 15 March with limit 0 matches none and leaves
                    // the answer empty, which routes the call to the unclassified path.
                    if (DateTime.Now.Date > dtmFechaVencimientoIns.Date)
                    {
                        strRespuesta = "Cumple_Como_cliente_nuevo";
                    }

                    if (dtmFechaVencimientoIns.Date > DateTime.Now.Date)
                    {
                        strRespuesta = "Cumple_Como_cliente_renovado";
                    }
                    else
                    {
                        if (dtmFechaVencimientoIns.Date.AddDays(intLimiteDiasReactivacion) > DateTime.Now.Date)
                        {
                            strRespuesta = "Cumple_Como_cliente_reactivado";
                        }
                    }

                }

                // A classification whose client type is disabled in configuration marks the sale
                // type invalid; the empty case also marks it invalid and keeps the answer empty.
                switch (strRespuesta)
                {
                    case "Cumple_Como_cliente_nuevo":
                        if (bitHabilitado_Cliente_Nuevo == false)
                        {
                            bit_valido_tipo_venta = false;
                        }
                        break;
                    case "Cumple_Como_cliente_renovado":
                        if (bitHabilitado_Cliente_Renovado == false)
                        {
                            bit_valido_tipo_venta = false;
                        }
                        break;
                    case "Cumple_Como_cliente_reactivado":
                        if (bitClientesReactivados == false)
                        {
                            bit_valido_tipo_venta = false;
                        }
                        break;
                    default:
                        strRespuesta = "";
                        bit_valido_tipo_venta = false;
                        break;
                }

            }

           

            bool PagoInicial = false;

            // True when the client was classified but that client type is not enabled; it is
            // returned as bitCobroCompleto.
            PagoInicial = ((bit_valido_tipo_venta == false) && (strRespuesta != "")) ? true : false;

            // Both halves reduce to the classification being non-empty: classified clients take
            // the proration path, unclassified ones take the second path.
            if((bit_valido_tipo_venta == true && strRespuesta != "") || (bit_valido_tipo_venta == false && strRespuesta != ""))
            {
                #region "CALCULO CORRECTO/ACTUAL"
                // Non-positive ids and 999 skip this whole block, leaving both dates at now and no
                // proration fields set in the response.
                if (intIdPlan > 0 && intIdPlan != 999)
                {
                    // The plan definition drives everything below: its type, length, simultaneity
                    // and proration settings.
                    Objplanes = objPlanes.GetPlanByIdPlan(intIdPlan, cdgimnasio);

                    if (Objplanes == null)
                        throw new Exception("El plan no existe");

                    // Nullable plan flags are read with null meaning false.
                    bool bitRateoConfigurado = (Objplanes.bitApportionmentRate == null) ? false : Convert.ToBoolean(Objplanes.bitApportionmentRate);
                    bool bitProrrateoXPeriodo = (Objplanes.bitProrrateoXPeriodo == null) ? false : Convert.ToBoolean(Objplanes.bitProrrateoXPeriodo);
                    bool bitProrrateoXPeriodoXclases = (Objplanes.bitProrrateoPeriodo_X_Clases == null) ? false : Convert.ToBoolean(Objplanes.bitProrrateoPeriodo_X_Clases);
                    bool bitProrrateoXPeriodo_NoReversible = (Objplanes.bitProrrateoPeriodo_X_Clases == null) ? false : !Convert.ToBoolean(Objplanes.bitProrrateoPeriodo_X_Clases);
                    bool bitUsarFechaFinProrrateo = (Objplanes.bitFechaFinProrrateo == null) ? false : Convert.ToBoolean(Objplanes.bitFechaFinProrrateo);

                    // The response starts with the plan's configured proration flags; they are
                    // cleared again below when no proration period detail contains the plan start.
                    objRespuesta.bitApportionmentRate = bitRateoConfigurado;
                    objRespuesta.bitProrrateoXPeriodo = bitProrrateoXPeriodo;
                    objRespuesta.bitProrrateoXPeriodo_Clases = bitProrrateoXPeriodoXclases;

                    // A plan that recognizes a fixed date caps the final end date at its
                    // pla_fecha_vcto (or now if that is null); the cap is applied just before
                    // returning.
                    if (Objplanes.pla_reconocer_fecha == true)
                    {
                        dtmFechaIniPlan = Convert.ToBoolean(Objplanes.pla_reconocer_fecha);
                        dtmHoy = Convert.ToDateTime((Objplanes.pla_fecha_vcto == null) ? DateTime.Now : Objplanes.pla_fecha_vcto);
                    }

                    // Simultaneous plans may run alongside existing ones, so their start is moved
                    // to today instead of after the previous expiration.
                    bool bolSimultaneo = (Objplanes.pla_permitir_simultaneos == true) ? true : false;

                    modalidad = Objplanes.pla_tipo.ToString();
                    tipoMensualidad = Objplanes.pla_tipoMensualidad.ToString();
                    // Each value goes through ToString before parsing, so an empty string gives 0
                    // or false; non-numeric text would throw from the conversion.
                    cantidadPlan = (Objplanes.pla_cantidad.ToString() != null && Objplanes.pla_cantidad.ToString() != "") ? Convert.ToInt32(Objplanes.pla_cantidad.ToString()) : 0;
                    vigencia = (Objplanes.pla_vigencia.ToString() != null && Objplanes.pla_vigencia.ToString() != "") ? Convert.ToInt32(Objplanes.pla_vigencia.ToString()) : 0;
                    esquemapuntos = (Objplanes.pla_boolesquemapuntos.ToString() != null && Objplanes.pla_boolesquemapuntos.ToString() != "") ? Convert.ToBoolean(Objplanes.pla_boolesquemapuntos.ToString()) : false;
                    intpuntos = (Objplanes.pla_intpuntos.ToString() != null && Objplanes.pla_intpuntos.ToString() != "") ? Convert.ToInt32(Objplanes.pla_intpuntos.ToString()) : 0;
                    intCantClasesSPI = (Objplanes.pla_can_tiq_spi.ToString() != null && Objplanes.pla_can_tiq_spi.ToString() != "") ? Convert.ToInt32(Objplanes.pla_can_tiq_spi.ToString()) : 0;

                    // dias holds the total length: a count of days for daily plans, a count of
                    // months for month-based plans.
                    int dias = 0;
                    // An empty plan type skips all date logic and throws 'El plan no existe'.
                    if (modalidad != String.Empty)
                    {
                        //recalculo las fechas de inicio siempre y cuando simultaneo sea la fecha del nodo actual
                        if (bolSimultaneo == true)
                        {
                            // Overrides both the reference date and the reported start with today,
                            // discarding any caller-supplied or expiration-based start.
                            dtmFechaInicio = DateTime.Now.Date;
                            dtmFechaInicioPRM = DateTime.Now.Date;
                        }

                        if (modalidad.Trim() == "M")
                        {
                            // Monthly-type plan measured in days ("D"): the length is cantidadPlan
                            // days per unit sold.
                            if (tipoMensualidad.Trim() == "D")
                            {
                                dias = cantidadPlan * cantidad;
                                if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                {
                                    // First plan of the client: the range is inclusive, so 30 days
                                    // starting 1 March end on 30 March.
                                    dtmFechafin = dtmFechaInicioPRM.AddDays(dias - 1);
                                    TimeSpan resta = dtmFechafin - dtmFechaInicioPRM;
                                }
                                else
                                {
                                    // The client has a plan: the new one starts today if
                                    // simultaneous, today if the start was reset
                                    // (bolPlanIlimitado), otherwise the day after the previous
                                    // expiration. E.g. expiry 10 March and 30 days give 11 March
                                    // to 9 April.
                                    if (dtmFechaInicio.Date >= DateTime.Now.Date)
                                    {
                                        DateTime dtmTemporalFechaIni;
                                        if (bolSimultaneo == true)
                                        {
                                            dtmTemporalFechaIni = DateTime.Now.Date;
                                        }
                                        else
                                        {
                                            if (bolPlanIlimitado)
                                            {
                                                dtmTemporalFechaIni = dtmFechaInicio;
                                            }
                                            else
                                            {
                                                dtmTemporalFechaIni = dtmFechaInicio.AddDays(1);
                                            }
                                        }

                                        dtmFechafin = dtmTemporalFechaIni.AddDays(dias - 1);
                                        dtmFechaInicioPRM = dtmTemporalFechaIni;
                                    }
                                    else
                                    {
                                        // Reached only when the reference start is before today,
                                        // which happens with a caller-supplied past start; the end
                                        // is counted from now, or from the start clamped to today.
                                        if (bolSimultaneo == true)
                                        {
                                            dtmFechafin = DateTime.Now.AddDays(dias - 1);
                                        }
                                        else
                                        {
                                            if (dtmFechaInicioPRM.Date < DateTime.Now.Date)
                                            {
                                                dtmFechaInicioPRM = DateTime.Now.Date;
                                            }
                                            dtmFechafin = dtmFechaInicioPRM.AddDays(dias - 1);
                                        }
                                    }
                                }
                            }

                            // Monthly plan measured in months ("M"): the length is cantidadPlan
                            // months per unit sold.
                            if (tipoMensualidad.Trim() == "M")
                            {
                                dias = cantidadPlan * cantidad;

                                if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                {
                                    // Provisional end, replaced in both branches below.
                                    dtmFechafin = dtmFechaInicioPRM.AddMonths(dias);

                                    if (bitConservarDiaExacto)
                                    {
                                        // With exact-day alignment a simultaneous plan starts
                                        // tomorrow, then ends one day before the same day of the
                                        // month; e.g. start 5 March and 1 month end 4 April.
                                        if (bolSimultaneo == true)
                                            dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);

                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays(-1);
                                    }
                                    else
                                    {
                                        // Without exact-day alignment the end is the same day of
                                        // the month, e.g. 5 March plus 1 month ends 5 April.
                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays((dias == 0) ? 0 : 0);
                                    }

                                    TimeSpan contardias = dtmFechafin - dtmFechaInicioPRM;
                                }
                                else
                                {
                                    // Client with a plan and a start not in the past (or a
                                    // simultaneous plan).
                                    if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                    {
                                        if (bitConservarDiaExacto)
                                        {
                                            if (bolSimultaneo == true)
                                            {
                                                if (!bolPlanIlimitado)
                                                {
                                                    // Shift to tomorrow applies only to simultaneous
                                                    // plans whose start was not reset to today.
                                                    dtmFechaInicio = dtmFechaInicio.AddDays(1);
                                                }
                                            }

                                            DateTime dateFechaInicioPlan = dtmFechaInicio;

                                            // The start stays on the reference date; e.g.
                                            // reference 10 March and 2 months give 10 March to 9
                                            // May.
                                            dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays(-1);

                                            TimeSpan contardias = dtmFechafin - dateFechaInicioPlan;

                                            dtmFechaInicioPRM = dateFechaInicioPlan;
                                        }
                                        else
                                        {
                                            DateTime dateFechaInicioPlan = dtmFechaInicio;

                                            // The day-after shift is skipped when the start was
                                            // already reset to today.
                                            if (!bolPlanIlimitado)
                                            {
                                                dateFechaInicioPlan = dateFechaInicioPlan.AddDays(1);
                                            }

                                            // E.g. previous expiry 10 March and 1 month give 11
                                            // March to 11 April.
                                            dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays((dias == 0) ? 0 : 0);
                                            TimeSpan contardias = dtmFechafin - dateFechaInicioPlan;

                                            dtmFechaInicioPRM = dateFechaInicioPlan;
                                            // A zero-month plan collapses to a single day on the
                                            // start date.
                                            if (dias == 0)
                                            {
                                                dtmFechafin = dateFechaInicioPlan;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Start in the past and not simultaneous: the client's
                                        // registration deadline is looked up to decide whether to
                                        // restart from today.
                                        global::NorriVo.Core.Entidades.ePlanActualInscripcion entiupi = new global::NorriVo.Core.Entidades.ePlanActualInscripcion();
                                        global::NorriVo.Core.BLL.PlanesUsuarioBll buspi = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                                        entiupi = buspi.GetVencimientoPlanDelClienteConDiasInscripcion(CC, cdgimnasio);

                                        // No registration or an expired one restarts the plan now,
                                        // keeping the current time of day. Here the month count is
                                        // cantidadPlan alone, not multiplied by cantidad.
                                        if (entiupi == null || entiupi.fecha_vcto_ins.Date < DateTime.Now.Date)
                                        {
                                            dtmFechaInicioPRM = DateTime.Now;
                                            if (bitConservarDiaExacto)
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);
                                                }

                                                // Exact-day alignment: simultaneous plans start
                                                // tomorrow, and the end is one day before the same
                                                // day of the month.
                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan).AddDays(-1);
                                            }
                                            else
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioPRM = DateTime.Now.Date;
                                                }

                                                // Without alignment, simultaneous plans start at
                                                // today's midnight and the end lands on the same day
                                                // of the month.
                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan);
                                            }
                                        }
                                        else
                                        {
                                            if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                            {
                                                if (bitConservarDiaExacto)
                                                {
                                                    dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto);
                                                    dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan).AddDays(-1);
                                                }
                                                else
                                                {
                                                    dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto).AddDays(1);
                                                    dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (modalidad.Trim() == "T")
                        {
                            // Ticket plans carry two flags; the daily one wins when both are set,
                            // and with neither set the dates stay at their defaults.
                            bool bitdiatiq = (Objplanes.pla_tiquetera_dias == null) ? false : Convert.ToBoolean(Objplanes.pla_tiquetera_dias);
                            bool bitmestiq = (Objplanes.pla_tiquetera_mes == null) ? false : Convert.ToBoolean(Objplanes.pla_tiquetera_mes);

                            if (bitdiatiq == true)
                            {
                                // Daily ticket: vigencia days per unit, e.g. vigencia 10 and
                                // cantidad 3 give 30 days.
                                dias = vigencia * cantidad;
                                if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                {
                                    // First plan: inclusive range, so 30 days from 1 March end 30
                                    // March.
                                    dtmFechafin = dtmFechaInicioPRM.AddDays(dias - 1);

                                    TimeSpan contardias = dtmFechafin - dtmFechaInicioPRM;
                                }
                                else
                                {
                                    // Same start rule as the daily monthly plan: today if
                                    // simultaneous or reset, otherwise the day after the previous
                                    // expiration.
                                    if (dtmFechaInicio.Date >= DateTime.Now.Date)
                                    {
                                        DateTime dtmFechaInicioBien;

                                        if (bolSimultaneo == true)
                                        {
                                            dtmFechaInicioBien = DateTime.Now;
                                        }
                                        else
                                        {
                                            if (bolPlanIlimitado == true)
                                            {
                                                dtmFechaInicioBien = dtmFechaInicio;
                                            }
                                            else
                                            {
                                                dtmFechaInicioBien = dtmFechaInicio.AddDays(1);
                                            }
                                        }

                                        dtmFechafin = dtmFechaInicioBien.AddDays(dias - 1);
                                        dtmFechaInicioPRM = dtmFechaInicioBien;
                                    }
                                    else
                                    {
                                        // Past start: the start becomes now with time of day, and
                                        // the end adds dias with no day removed, e.g. 1 March plus
                                        // 30 gives 31 March.
                                        if (bolSimultaneo == true)
                                        {
                                            dtmFechaInicioPRM = DateTime.Now;
                                        }
                                        else
                                        {
                                            if (dtmFechaInicioPRM.Date < DateTime.Now.Date)
                                            {
                                                dtmFechaInicioPRM = DateTime.Now;
                                            }
                                        }

                                        dtmFechafin = dtmFechaInicioPRM.AddDays(dias);
                                    }
                                }
                            }
                            else if (bitmestiq == true)
                            {
                                // Monthly ticket: vigencia months per unit, following the same
                                // branches as the monthly plan measured in months.
                                dias = vigencia * cantidad;

                                if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                {
                                    dtmFechafin = dtmFechaInicioPRM.AddMonths(dias);

                                    // Exact-day alignment ends one day before the same day of the
                                    // month, after moving a simultaneous start to tomorrow.
                                    if (bitConservarDiaExacto)
                                    {
                                        if (bolSimultaneo == true)
                                        {
                                            dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);
                                        }

                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays(-1);
                                    }
                                    else
                                    {
                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays((dias == 0) ? 0 : 0);
                                    }

                                    TimeSpan contardias = dtmFechafin - dtmFechaInicioPRM;
                                }
                                else
                                {
                                    if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                    {
                                        // Existing plan with a start not in the past or a
                                        // simultaneous plan; start and end follow the monthly-plan
                                        // rules, with the shift skipped when the start was reset
                                        // to today.
                                        if (bitConservarDiaExacto)
                                        {
                                            if (bolSimultaneo == true)
                                            {
                                                if (bolPlanIlimitado != true)
                                                {
                                                    dtmFechaInicio = dtmFechaInicio.AddDays(1);
                                                }
                                            }

                                            DateTime dateFechaInicioPlan = dtmFechaInicio;

                                            dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays(-1);

                                            TimeSpan contardias = dtmFechafin - dateFechaInicioPlan;

                                            dtmFechaInicioPRM = dateFechaInicioPlan;
                                        }
                                        else
                                        {
                                            DateTime dateFechaInicioPlan = dtmFechaInicio;

                                            if (bolPlanIlimitado != true)
                                            {
                                                dateFechaInicioPlan = dateFechaInicioPlan.AddDays(1);
                                            }

                                            dtmFechafin = dateFechaInicioPlan.AddMonths(dias);

                                            TimeSpan contardias = dtmFechafin - dateFechaInicioPlan;

                                            dtmFechaInicioPRM = dateFechaInicioPlan;
                                            // Zero months collapses the range to the start date.
                                            if (dias == 0)
                                            {
                                                dtmFechafin = dateFechaInicioPlan;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        global::NorriVo.Core.Entidades.ePlanActualInscripcion entiupi = new global::NorriVo.Core.Entidades.ePlanActualInscripcion();
                                        global::NorriVo.Core.BLL.PlanesUsuarioBll buspi = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                                        entiupi = buspi.GetVencimientoPlanDelClienteConDiasInscripcion(CC, cdgimnasio);

                                        // Expired or missing registration restarts now with
                                        // vigencia months (not multiplied by cantidad). In this
                                        // branch the exact-day alignment leaves the day in and the
                                        // other setting removes one.
                                        if (entiupi == null || entiupi.fecha_vcto_ins.Date < DateTime.Now.Date)
                                        {
                                            dtmFechaInicioPRM = DateTime.Now;
                                            if (bitConservarDiaExacto)
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);
                                                }

                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia);
                                            }
                                            else
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioPRM = DateTime.Now.Date;
                                                }

                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia).AddDays(-1);
                                            }
                                        }
                                        else
                                        {
                                            if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                            {
                                                if (bitConservarDiaExacto)
                                                {
                                                    dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto);
                                                    dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia);
                                                }
                                                else
                                                {
                                                    dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto).AddDays(1);
                                                    dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia).AddDays(-1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //CALCULO FECHA INICIO Y FIN DE PRORRATEO
                        DateTime dtmFechaInicioProrrateo = DateTime.Now;
                        // Defaults for the proration period bounds; only replaced when a matching
                        // period detail is found.
                        DateTime dtmFechaFinProrrateo = DateTime.Now;

                        //Validar que este prorrateando por periodo
                        if (bitProrrateoXPeriodo == true && (Objplanes.intProrrateoPeriodo != null && Objplanes.intProrrateoPeriodo > 0))
                        {
                            // Period header and detail tables are read from the gym's data
                            // context, which is disposed when the block ends.
                            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext(cdgimnasio))
                            {
                                tblConfiguracion_Periodos_Prorrateo_Enc tblPeriodo = new tblConfiguracion_Periodos_Prorrateo_Enc();
                                // First header row for this gym and period id; none found returns
                                // null.
                                tblPeriodo = ctx.tblConfiguracion_Periodos_Prorrateo_Enc.Where(p => p.cdgimnasio == cdgimnasio && p.intIdPeriodo == Objplanes.intProrrateoPeriodo).FirstOrDefault();

                                if (tblPeriodo != null)
                                {
                                    // Snapshot of the computed plan start and end before the
                                    // period may clamp the end.
                                    DateTime dtmFechaFinPlan = dtmFechafin;
                                    DateTime FechaInicioPlan = dtmFechaInicioPRM;
                                    DateTime FechaActual = DateTime.Now;

                                    DateTime dtmFechaInicioProrrateoAux = DateTime.Now;
                                    DateTime dtmFechaFinProrrateoAux = DateTime.Now;

                                    List<tblConfiguracion_Periodos_Prorrateo_Det> objTBLDetPeriodosProrrateoList = new List<tblConfiguracion_Periodos_Prorrateo_Det>();
                                    // Detail rows hold the concrete date ranges of the period.
                                    objTBLDetPeriodosProrrateoList = ctx.tblConfiguracion_Periodos_Prorrateo_Det.Where(p => p.intFkIdPeriodo == tblPeriodo.intIdPeriodo).ToList();

                                    // Without detail rows the proration flags are cleared; the
                                    // search below then finds nothing and clears them again.
                                    if (objTBLDetPeriodosProrrateoList == null || objTBLDetPeriodosProrrateoList.Count == 0)
                                    {
                                        objRespuesta.bitApportionmentRate = false;
                                        objRespuesta.bitProrrateoXPeriodo = false;
                                        objRespuesta.bitProrrateoXPeriodo_Clases = false;
                                    }

                                    List<tblConfiguracion_Periodos_Prorrateo_Det> objTBLDetPeriodosProrrateoListWhere = new List<tblConfiguracion_Periodos_Prorrateo_Det>();
                                    // Only ranges whose start year or end year equals the plan
                                    // start's year are searched, so a range running from December
                                    // into January is found from either year.
                                    objTBLDetPeriodosProrrateoListWhere = objTBLDetPeriodosProrrateoList.Where(P => P.dtmFechaInicioProrrateo.Year == FechaInicioPlan.Year || P.dtmFechaFinProrrateo.Year == FechaInicioPlan.Year).ToList();

                                    bool bitEncontro_fecha_prorrateo = false;
                                    // The first range in list order that contains the plan start,
                                    // inclusive at both ends by date, is taken.
                                    foreach (var itemProrrateo in objTBLDetPeriodosProrrateoListWhere )
                                    {
                                        dtmFechaInicioProrrateoAux = itemProrrateo.dtmFechaInicioProrrateo;
                                        dtmFechaFinProrrateoAux = itemProrrateo.dtmFechaFinProrrateo;

                                        if (FechaInicioPlan.Date >= dtmFechaInicioProrrateoAux.Date &&
                                            FechaInicioPlan.Date <= dtmFechaFinProrrateoAux.Date)
                                        {
                                            dtmFechaInicioProrrateo = itemProrrateo.dtmFechaInicioProrrateo;
                                            dtmFechaFinProrrateo = itemProrrateo.dtmFechaFinProrrateo;

                                            bitEncontro_fecha_prorrateo = true;
                                            break;
                                        }
                                    }

                                    // No range contains the start: proration flags are cleared and
                                    // the plan dates stay as computed.
                                    if (bitEncontro_fecha_prorrateo == false)
                                    {
                                        objRespuesta.bitApportionmentRate = false;
                                        objRespuesta.bitProrrateoXPeriodo = false;
                                        objRespuesta.bitProrrateoXPeriodo_Clases = false;
                                    }

                                    if (bitEncontro_fecha_prorrateo)
                                    {
                                        // Period length is inclusive, e.g. 1 March to 31 March
                                        // gives 31. Days remaining default to the full period,
                                        // which is what stays when the plan starts on the period's
                                        // first day; in that case the end is not clamped either.
                                        TimeSpan Dias_Faltantes = dtmFechaFinPlan - FechaInicioPlan;
                                        double dias_Faltantesdble = 0;
                                        double dias_Periodos_dble = 0;

                                        TimeSpan Dias_Periodos = dtmFechaFinProrrateo.Date - dtmFechaInicioProrrateo.Date;
                                        dias_Periodos_dble = Dias_Periodos.Days + 1;

                                        objRespuesta.ProrrateoPeriodo_Dias = dias_Periodos_dble.ToString();
                                        objRespuesta.ProrrateoPeriodo_Dias_Faltantes = dias_Periodos_dble.ToString();

                                        // The plan starts inside the period and reaches its end:
                                        // the end is clamped to the period end and the remaining
                                        // days are counted inclusively. E.g. period 1 to 31 March,
                                        // plan 10 March to 9 April: the end becomes 31 March and
                                        // 22 days remain.
                                        if (FechaInicioPlan.Date > dtmFechaInicioProrrateo.Date && dtmFechaFinPlan.Date >= dtmFechaFinProrrateo.Date)
                                        {
                                            dtmFechafin = dtmFechaFinProrrateo.Date;
                                            dias_Faltantesdble = (dtmFechaFinProrrateo.Date - FechaInicioPlan.Date).Days + 1;
                                            objRespuesta.ProrrateoPeriodo_Dias_Faltantes = dias_Faltantesdble.ToString();
                                        }
                                        else if (FechaInicioPlan.Date > dtmFechaInicioProrrateo.Date && dtmFechaFinPlan.Date < dtmFechaFinProrrateo.Date)
                                        {
                                            Dias_Faltantes = dtmFechaFinPlan.Date - FechaInicioPlan.Date;
                                            dias_Faltantesdble = Dias_Faltantes.Days + 1;
                                            objRespuesta.ProrrateoPeriodo_Dias_Faltantes = dias_Faltantesdble.ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // A period id with no header row gives null; callers get no
                                    // dates at all.
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            // A plan not set up for period proration gives null.
                            return null;
                        }

                        //FIN CALCULO FECHA INICIO Y FIN DE PRORRATEO
                    }
                    else
                    {
                        throw new Exception("El plan no existe");
                    }
                }
                #endregion
            }
            else
            {
                // Unclassified path. It is reached only with a non-null last regular plan, since a
                // null one always classifies as new, so bolPlanIlimitado is false here. Plan id
                // 999 still triggers a lookup.
                if (intIdPlan > 0)
                {
                    Objplanes = objPlanes.GetPlanByIdPlan(intIdPlan, cdgimnasio);

                    if (Objplanes != null)
                    {
                        if (Objplanes.pla_reconocer_fecha == true)
                        {
                            dtmFechaIniPlan = Convert.ToBoolean(Objplanes.pla_reconocer_fecha);
                            dtmHoy = Convert.ToDateTime((Objplanes.pla_fecha_vcto == null) ? DateTime.Now : Objplanes.pla_fecha_vcto);
                        }

                        // Package and simultaneity flags are read directly from the plan row.
                        bool bolPaquete = Objplanes.bitPaquete;
                        bool bolSimultaneo = Objplanes.pla_permitir_simultaneos;

                        // Package plans skip the length calculation and report today as start and
                        // end.
                        if (bolPaquete == false)
                        {
                            if (bolSimultaneo == true)
                            {
                                dtmFechaInicio = DateTime.Now.Date;
                                dtmFechaInicioPRM = DateTime.Now.Date;
                            }

                            modalidad = Objplanes.pla_tipo.ToString();
                            tipoMensualidad = Objplanes.pla_tipoMensualidad.ToString();
                            cantidadPlan = (Objplanes.pla_cantidad.ToString() != null && Objplanes.pla_cantidad.ToString() != "") ? Convert.ToInt32(Objplanes.pla_cantidad.ToString()) : 0;
                            vigencia = (Objplanes.pla_vigencia.ToString() != null && Objplanes.pla_vigencia.ToString() != "") ? Convert.ToInt32(Objplanes.pla_vigencia.ToString()) : 0;
                            esquemapuntos = (Objplanes.pla_boolesquemapuntos.ToString() != null && Objplanes.pla_boolesquemapuntos.ToString() != "") ? Convert.ToBoolean(Objplanes.pla_boolesquemapuntos.ToString()) : false;
                            intpuntos = (Objplanes.pla_intpuntos.ToString() != null && Objplanes.pla_intpuntos.ToString() != "") ? Convert.ToInt32(Objplanes.pla_intpuntos.ToString()) : 0;
                            intCantClasesSPI = (Objplanes.pla_can_tiq_spi.ToString() != null && Objplanes.pla_can_tiq_spi.ToString() != "") ? Convert.ToInt32(Objplanes.pla_can_tiq_spi.ToString()) : 0;

                            int dias = 0;
                            if (modalidad != String.Empty)
                            {
                                if (modalidad.Trim() == "M")
                                {
                                    // Daily monthly plan with the same rules as the classified
                                    // path, except the day-after shift always applies unless the
                                    // plan is simultaneous.
                                    if (tipoMensualidad.Trim() == "D")
                                    {
                                        dias = cantidadPlan * cantidad;
                                        if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                        {
                                            dtmFechafin = dtmFechaInicioPRM.AddDays(dias - 1);
                                        }
                                        else
                                        {
                                            if (dtmFechaInicio.Date >= DateTime.Now.Date)
                                            {
                                                DateTime dtmTemporalFechaIni;
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmTemporalFechaIni = DateTime.Now.Date;
                                                }
                                                else
                                                {
                                                    dtmTemporalFechaIni = dtmFechaInicio.AddDays(1);
                                                }

                                                dtmFechafin = dtmTemporalFechaIni.AddDays(dias - 1);
                                                dtmFechaInicioPRM = dtmTemporalFechaIni;
                                            }
                                            else
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechafin = DateTime.Now.AddDays(dias - 1);
                                                }
                                                else
                                                {
                                                    if (dtmFechaInicioPRM.Date < DateTime.Now.Date)
                                                    {
                                                        dtmFechaInicioPRM = DateTime.Now.Date;
                                                    }
                                                    dtmFechafin = dtmFechaInicioPRM.AddDays(dias - 1);
                                                }
                                            }
                                        }
                                    }

                                    // Monthly plan in months; with a previous plan and no
                                    // exact-day alignment, the end also depends on the plan's
                                    // proration settings.
                                    if (tipoMensualidad.Trim() == "M")
                                    {
                                        dias = cantidadPlan * cantidad;

                                        if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                        {
                                            dtmFechafin = dtmFechaInicioPRM.AddMonths(dias);

                                            if (bitConservarDiaExacto)
                                            {
                                                if (bolSimultaneo == true)
                                                    dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);

                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays(-1);
                                            }
                                            else
                                            {
                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(dias);
                                            }
                                        }
                                        else
                                        {
                                            if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                            {
                                                if (bitConservarDiaExacto)
                                                {
                                                    if (bolSimultaneo == true)
                                                    {
                                                        // In this path a simultaneous plan always moves to
                                                        // tomorrow when the exact-day alignment is on.
                                                        dtmFechaInicio = dtmFechaInicio.AddDays(1);
                                                    }

                                                    DateTime dateFechaInicioPlan = dtmFechaInicio;

                                                    dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays(-1);

                                                    dtmFechaInicioPRM = dateFechaInicioPlan;
                                                }
                                                else
                                                {
                                                    DateTime dateFechaInicioPlan = dtmFechaInicio;
                                                    // New plan starts the day after the reference date
                                                    // before the proration settings shape the end.
                                                    dateFechaInicioPlan = dateFechaInicioPlan.AddDays(1);

                                                    //PRORRATEO
                                                    ConfiguracionBll ConsultaConf = new ConfiguracionBll(cdgimnasio);
                                                    tblConfiguracion objConfiguracion = new tblConfiguracion();
                                                    // The configuration is read again for the specific
                                                    // day of the month used by rate proration.
                                                    objConfiguracion = ConsultaConf.GetConfiguration(cdgimnasio);

                                                    int intDiasDiferencia = 0;
                                                    int intDiaEspecificoMes = Convert.ToInt32(objConfiguracion.specificDayMonth);

                                                    if (Objplanes.bitProrrateoXPeriodo == true)
                                                    {
                                                        // Period-prorated plans end one day before the same
                                                        // day of the month, e.g. start 11 March and 1 month
                                                        // end 10 April; zero months removes nothing.
                                                        dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays((dias == 0) ? 0 : -1);
                                                    }
                                                    else if (Objplanes.bitProrrateoXPeriodo == false && Objplanes.bitApportionmentRate == true)
                                                    {
                                                        // Rate proration adds the absolute gap between the
                                                        // configured day and the start's day of month. E.g.
                                                        // start 11 March with day 25 gives 14 days and ends
                                                        // 25 March; start 28 March with day 5 gives 23 days
                                                        // and ends 20 April.
                                                        intDiasDiferencia = intDiaEspecificoMes - dateFechaInicioPlan.Day;
                                                        intDiasDiferencia = (intDiasDiferencia < 0) ? intDiasDiferencia * (-1) : intDiasDiferencia;

                                                        dtmFechafin = dateFechaInicioPlan.AddDays((double)intDiasDiferencia);
                                                    }
                                                    else
                                                    {
                                                        // Neither proration setting: the end is the same day
                                                        // of the month after dias months.
                                                        dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays((dias == 0) ? 0 : 0);
                                                    }
                                                    //FIN PRORRATEO

                                                    dtmFechaInicioPRM = dateFechaInicioPlan;
                                                    // Zero months collapses the range to the start date,
                                                    // overriding whichever proration end was set.
                                                    if (dias == 0)
                                                    {
                                                        dtmFechafin = dateFechaInicioPlan;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                global::NorriVo.Core.Entidades.ePlanActualInscripcion entiupi = new global::NorriVo.Core.Entidades.ePlanActualInscripcion();
                                                global::NorriVo.Core.BLL.PlanesUsuarioBll buspi = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                                                entiupi = buspi.GetVencimientoPlanDelClienteConDiasInscripcion(cc, cdgimnasio);

                                                // Expired or missing registration restarts now with
                                                // cantidadPlan months, exact-day alignment removing
                                                // one day.
                                                if (entiupi == null || entiupi.fecha_vcto_ins.Date < DateTime.Now.Date)
                                                {
                                                    dtmFechaInicioPRM = DateTime.Now;
                                                    if (bitConservarDiaExacto)
                                                    {
                                                        if (bolSimultaneo == true)
                                                        {
                                                            dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);
                                                        }

                                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan).AddDays(-1);
                                                    }
                                                    else
                                                    {
                                                        if (bolSimultaneo == true)
                                                        {
                                                            dtmFechaInicioPRM = DateTime.Now.Date;
                                                        }

                                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan);
                                                    }
                                                }
                                                else
                                                {
                                                    if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                                    {
                                                        if (bitConservarDiaExacto)
                                                        {
                                                            dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto);
                                                            dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan).AddDays(-1);
                                                        }
                                                        else
                                                        {
                                                            dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto).AddDays(1);
                                                            dtmFechafin = dtmFechaInicioPRM.AddMonths(cantidadPlan);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (modalidad.Trim() == "T")
                                {
                                    // Ticket plans mirror the classified path's ticket rules
                                    // without the reset case; the monthly ticket also applies the
                                    // proration settings.
                                    bool bitdiatiq = (Objplanes.pla_tiquetera_dias == null) ? false : Convert.ToBoolean(Objplanes.pla_tiquetera_dias);
                                    bool bitmestiq = (Objplanes.pla_tiquetera_mes == null) ? false : Convert.ToBoolean(Objplanes.pla_tiquetera_mes);

                                    if (bitdiatiq == true)
                                    {
                                        dias = vigencia * cantidad;
                                        if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                        {
                                            dtmFechafin = dtmFechaInicioPRM.AddDays(dias - 1);
                                        }
                                        else
                                        {
                                            if (dtmFechaInicio.Date >= DateTime.Now.Date)
                                            {
                                                DateTime dtmFechaInicioBien;

                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioBien = DateTime.Now;
                                                }
                                                else
                                                {
                                                    dtmFechaInicioBien = dtmFechaInicio.AddDays(1);
                                                }

                                                dtmFechafin = dtmFechaInicioBien.AddDays(dias - 1);
                                                dtmFechaInicioPRM = dtmFechaInicioBien;
                                            }
                                            else
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioPRM = DateTime.Now;
                                                }
                                                else
                                                {
                                                    if (dtmFechaInicioPRM.Date < DateTime.Now.Date)
                                                    {
                                                        dtmFechaInicioPRM = DateTime.Now;
                                                    }
                                                }

                                                // Past start: the end adds dias to the start with no
                                                // day removed.
                                                dtmFechafin = dtmFechaInicioPRM.AddDays(dias);
                                            }
                                        }
                                    }
                                    else if (bitmestiq == true)
                                    {
                                        dias = vigencia * cantidad;

                                        if (Objplanes_usuario == null && Objplanes_usuario_especiales == null)
                                        {
                                            dtmFechafin = dtmFechaInicioPRM.AddMonths(dias);

                                            if (bitConservarDiaExacto)
                                            {
                                                if (bolSimultaneo == true)
                                                {
                                                    dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);
                                                }

                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays(-1);
                                            }
                                            else
                                            {
                                                dtmFechafin = dtmFechaInicioPRM.AddMonths(dias).AddDays((dias == 0) ? 0 : 0);
                                            }
                                        }
                                        else
                                        {
                                            if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                            {
                                                if (bitConservarDiaExacto)
                                                {
                                                    if (bolSimultaneo == true)
                                                    {
                                                        dtmFechaInicio = dtmFechaInicio.AddDays(1);
                                                    }

                                                    DateTime dateFechaInicioPlan = dtmFechaInicio;

                                                    dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays(-1);

                                                    dtmFechaInicioPRM = dateFechaInicioPlan;
                                                }
                                                else
                                                {
                                                    DateTime dateFechaInicioPlan = dtmFechaInicio;
                                                    dateFechaInicioPlan = dateFechaInicioPlan.AddDays(1);

                                                    //PRORRATEO
                                                    ConfiguracionBll ConsultaConf = new ConfiguracionBll(cdgimnasio);
                                                    tblConfiguracion objConfiguracion = new tblConfiguracion();
                                                    objConfiguracion = ConsultaConf.GetConfiguration(cdgimnasio);

                                                    int intDiasDiferencia = 0;
                                                    int intDiaEspecificoMes = Convert.ToInt32(objConfiguracion.specificDayMonth);

                                                    // Same proration choice as the monthly plan, applied
                                                    // to vigencia times cantidad months.
                                                    if (Objplanes.bitProrrateoXPeriodo == true)
                                                    {
                                                        dtmFechafin = dateFechaInicioPlan.AddMonths(dias).AddDays((dias == 0) ? 0 : -1);
                                                    }
                                                    else if (Objplanes.bitProrrateoXPeriodo == false && Objplanes.bitApportionmentRate == true)
                                                    {
                                                        intDiasDiferencia = intDiaEspecificoMes - dateFechaInicioPlan.Day;
                                                        intDiasDiferencia = (intDiasDiferencia < 0) ? intDiasDiferencia * (-1) : intDiasDiferencia;

                                                        dtmFechafin = dateFechaInicioPlan.AddDays((double)intDiasDiferencia);
                                                    }
                                                    else
                                                    {
                                                        dtmFechafin = dateFechaInicioPlan.AddMonths(dias);
                                                    }
                                                    //FIN PRORRATEO

                                                    dtmFechaInicioPRM = dateFechaInicioPlan;
                                                    if (dias == 0)
                                                    {
                                                        dtmFechafin = dateFechaInicioPlan;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                global::NorriVo.Core.Entidades.ePlanActualInscripcion entiupi = new global::NorriVo.Core.Entidades.ePlanActualInscripcion();
                                                global::NorriVo.Core.BLL.PlanesUsuarioBll buspi = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                                                entiupi = buspi.GetVencimientoPlanDelClienteConDiasInscripcion(cc, cdgimnasio);

                                                if (entiupi == null || entiupi.fecha_vcto_ins.Date < DateTime.Now.Date)
                                                {
                                                    // Expired or missing registration restarts now with
                                                    // vigencia months; both alignment settings remove
                                                    // one day here.
                                                    dtmFechaInicioPRM = DateTime.Now;
                                                    if (bitConservarDiaExacto)
                                                    {
                                                        if (bolSimultaneo == true)
                                                        {
                                                            dtmFechaInicioPRM = dtmFechaInicioPRM.AddDays(1);
                                                        }

                                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia).AddDays(-1);
                                                    }
                                                    else
                                                    {
                                                        if (bolSimultaneo == true)
                                                        {
                                                            dtmFechaInicioPRM = DateTime.Now.Date;
                                                        }

                                                        dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia).AddDays(-1);
                                                    }
                                                }
                                                else
                                                {
                                                    if (dtmFechaInicio.Date >= DateTime.Now.Date || bolSimultaneo == true)
                                                    {
                                                        if (bitConservarDiaExacto)
                                                        {
                                                            dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto);
                                                            dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia).AddDays(-1);
                                                        }
                                                        else
                                                        {
                                                            dtmFechaInicioPRM = (Objplanes_usuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(Objplanes_usuario.plusu_fecha_vcto).AddDays(1);
                                                            dtmFechafin = dtmFechaInicioPRM.AddMonths(vigencia).AddDays(-1);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("El plan no existe");
                            }
                        }
                        else
                        {
                            // Package plans report today as both start and end.
                            dtmFechaInicioPRM = DateTime.Now.Date;
                            dtmFechafin = DateTime.Now.Date;
                        }
                    }
                    else
                    {
                        // No plan row was found: id 999 with a start not in the past reports
                        // today; any other id throws. With a past start nothing is set and both
                        // dates keep their now defaults.
                        if (dtmFechaInicio.Date >= DateTime.Now.Date)
                        {
                            if (intIdPlan == 999)
                            {
                                dtmFechaInicioPRM = DateTime.Now.Date;
                                dtmFechafin = DateTime.Now.Date;
                            }
                            else
                            {
                                throw new Exception("El plan no existe");
                            }
                        }
                    }
                }
                else
                {
                    // No plan id: the result is a single-day range on the reference date with
                    // exact-day alignment, or on the day after it without. E.g. reference 10 April
                    // gives 10 April or 11 April. A reference not after today gives today.
                    if (dtmFechaInicio.Date > DateTime.Now.Date)
                    {
                        if (bitConservarDiaExacto)
                        {
                            dtmFechaInicioPRM = dtmFechaInicio;
                            dtmFechafin = dtmFechaInicio;
                        }
                        else
                        {
                            dtmFechaInicioPRM = dtmFechaInicio.AddDays(1);
                            dtmFechafin = dtmFechaInicio.AddDays(1);
                        }
                    }
                    else
                    {
                        dtmFechaInicioPRM = DateTime.Now.Date;
                        dtmFechafin = DateTime.Now.Date;
                    }
                }
            }

            // The identification is echoed back and the client name is left empty.
            objRespuesta.cc = CC;
            objRespuesta.cliente = "";

            // The check uses the idPlan parameter, so only an explicit 999 forces today's dates; a
            // fallback plan id of 999 from the client's history still reports the computed dates.
            if (idPlan != 999)
            {
                objRespuesta.fechafin = dtmFechafin.ToString("dd/MM/yyyy");
                objRespuesta.fechainicio = dtmFechaInicioPRM.ToString("dd/MM/yyyy");
            }
            else
            {
                objRespuesta.fechafin = DateTime.Now.Date.ToString("dd/MM/yyyy");
                objRespuesta.fechainicio = DateTime.Now.Date.ToString("dd/MM/yyyy");
            }

            // TimeSpan.Days truncates toward zero, and now carries the time of day. So an end of 9
            // April at midnight seen at 3 pm on 8 April gives 0, and past end dates give negative
            // counts. The count uses the end before any date-recognizing cap.
            TimeSpan diasvencimientoplan = dtmFechafin - DateTime.Now;
            double diasvence = diasvencimientoplan.Days;

            objRespuesta.diasvence = diasvence.ToString();

            //opteniendo nro resolucion de la configuracion
            Empleado_Modulo_Facturacion.DatosEstablecimientoFactura objDatosEstablecimiento = new DatosEstablecimientoFactura();
            // Next invoice number is the resolution's current number plus one, e.g. 120 gives
            // "121". An establishment-specific number from DatosEstablecimiento takes precedence
            // when non-empty.
            objDatosEstablecimiento = DatosEstablecimiento((objResoFac.dia_numero_actual + 1).ToString());
            if (objDatosEstablecimiento.NroDian != null && objDatosEstablecimiento.NroDian != string.Empty)
            {
                objRespuesta.fact = objDatosEstablecimiento.NroDian;
            }
            else
            {
                objRespuesta.fact = (objResoFac.dia_numero_actual + 1).ToString();
            }

            //Dia exacto
            if (dtmFechaIniPlan == true)
            {
                // Date-recognizing plans report the earlier of the computed end and dtmHoy. E.g.
                // an end of 30 April with dtmHoy 15 April reports 15 April. The comparison uses
                // the end's date against dtmHoy including any time part.
                if (idPlan != 999)
                {
                    if (dtmFechafin.Date <= dtmHoy)
                    {
                        objRespuesta.fechafin = dtmFechafin.ToString("dd/MM/yyyy");
                        objRespuesta.fechainicio = dtmFechaInicioPRM.ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        objRespuesta.fechafin = dtmHoy.ToString("dd/MM/yyyy");
                        objRespuesta.fechainicio = dtmFechaInicioPRM.ToString("dd/MM/yyyy");
                    }
                }
            }

            // Resolution code and IVA-included flag come from the resolution read at the start.
            objRespuesta.resolucion = objResoFac.dia_codigo.ToString();
            objRespuesta.ivaIncluido = objResoFac.dia_iva_incluido;
            // True when the client was classified but that client type is disabled in
            // configuration.
            objRespuesta.bitCobroCompleto = PagoInicial;

            return objRespuesta;
        }
    }
}
