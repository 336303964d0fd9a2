/*
 * Works out the start date, end date, days left and next invoice number for a plan sold to a
 * client, and lists courtesy sales from a query, for the Cortesias page. listaDatosGen2 takes the
 * later expiry of the client's last normal and last special plan as the base date. It then
 * branches on whether the plan is a package, its type ("M" or "T"), its day or month unit, the
 * gym's ConservaIgualFechaInicio flag and whether the plan allows simultaneous renewal, and packs
 * the result in a one-item list. ListaCortesiaFiltro maps each row returned by
 * ConsultaCortesiaModulo to an AbonadoFiltro, and dataTableJSON turns any DataTable into a JSON
 * array of row objects. The methods are static and share no fields; each builds its own
 * business-layer objects on every call.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the date proposal for selling getCantidadVent units of plan getidplan to the
        /// client with getidentificacion; when getidplan is 0 or less, the client's last normal
        /// plan is used instead. fechanueva ends up as the start date and df as the end date. Every
        /// branch below only reassigns these two, so a branch that matches nothing leaves both at
        /// the current moment. Non-numeric getidplan or getCantidadVent makes Convert.ToInt32
        /// throw.
        /// </summary>
        private static List<DatosGenCliente> listaDatosGen2(int cdgimnasio, string getidentificacion, string getidplan, string getCantidadVent)
        {
            gim_dian dii = new gim_dian();
            // The resolution from dian() is checked before any date work, so a gym without one
            // fails even when every other input is valid; its number and code fill fact and
            // resolucion at the end.
            dii = dian();
            if (dii == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }

            // An empty quantity counts as 0. Day-based plans then end one day before they start,
            // and month-based ones end on or next to the start.
            if (getCantidadVent == string.Empty)
            {
                getCantidadVent = "0";
            }
            string identificacion = Convert.ToString(getidentificacion);
            int idplan = Convert.ToInt32(getidplan);
            int codigoPlan = 0;
            int cantidadvent = Convert.ToInt32(getCantidadVent);
            string tipoPlan = string.Empty;
            string tipoMensualidad = string.Empty;
            int PlazoPlan = 0;
            int VigenciaPlan = 0;
            bool BONO = false;
            int puntos = 0;
            int INT_CANTIDAD_AUTOMATICOS = 0;
            string sIdUltimaComprobante = string.Empty;

            List<DatosGenCliente> listaRespuesta = new List<DatosGenCliente>();
            PlanesBll planes = new PlanesBll(cdgimnasio);
            gim_planes PlanE = new gim_planes();
            PlanesUsuarioBll plu2 = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario ultPlan = new gim_planes_usuario();
            // Null when the client has no normal plan. Its plan code is the fallback when no plan
            // id is given, and its expiry takes part in picking the base date.
            ultPlan = plu2.GetUltimoPlanDelCliente(identificacion, cdgimnasio);

            //plan del cliente con la fecha fín mayor
            PlanesUsuarioEspecialBll pue2 = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales ultPlanEspecial = new gim_planes_usuario_especiales();
            // Null when the client has no special plan; only its expiry date is used below.
            ultPlanEspecial = pue2.GetUltimoPlanDelCliente(identificacion, cdgimnasio);

            // Stays at the current moment, time included, when the client has neither plan, so the
            // later ">= today" checks count it as still running.
            DateTime fechainiciovigencia = DateTime.Now;
            if (idplan > 0)
            {
                codigoPlan = idplan;
            }
            else
            {
                if (ultPlan != null)
                {
                    codigoPlan = Convert.ToInt32(ultPlan.plusu_codigo_plan);
                }
            }

            // With both plans, the later of the two expiry dates wins, cut to the date; on equal
            // dates both ifs set the same value. Example: the normal plan expires 10 Mar and the
            // special one 20 Mar, so the base is 20 Mar.
            if (ultPlan != null && ultPlanEspecial != null)
            {
                var fechaultPlanNormal = Convert.ToDateTime(ultPlan.plusu_fecha_vcto);
                var fechaultPlanEspecial = Convert.ToDateTime(ultPlanEspecial.plusu_fecha_vcto);

                if (fechaultPlanNormal.Date >= fechaultPlanEspecial.Date)
                {
                    fechainiciovigencia = fechaultPlanNormal.Date;
                }

                if (fechaultPlanEspecial.Date >= fechaultPlanNormal.Date)
                {
                    fechainiciovigencia = fechaultPlanEspecial.Date;
                }
            }

            if (ultPlan != null && ultPlanEspecial == null)
            {
                fechainiciovigencia = Convert.ToDateTime(ultPlan.plusu_fecha_vcto).Date;
            }

            if (ultPlan == null && ultPlanEspecial != null)
            {
                fechainiciovigencia = Convert.ToDateTime(ultPlanEspecial.plusu_fecha_vcto).Date;
            }

            DateTime df = DateTime.Now;
            DateTime fechanuevaiguales = DateTime.Now;
            DateTime fechanueva = DateTime.Now;
            DateTime _datoFecha5 = DateTime.Now;
            DateTime _datoFecha6 = DateTime.Now;
            GimnasioBll getFechaInicioCobroGimnasio = new GimnasioBll();
            gim_gimnasio gim = new gim_gimnasio();
            gim = getFechaInicioCobroGimnasio.GetGymById(cdgimnasio);
            // A gym that is not found counts as keeping the same start day. A found gym does so
            // only when gim_ConservaIgualFechaInicio is set and true. In each month-based branch
            // below, the flag picks between ending on start plus whole months or one day earlier,
            // and between starting on the old expiry or on the day after.
            bool conservaRenVencIguales = false;

            if (gim == null)
            {
                conservaRenVencIguales = true;
            }
            else
            {
                conservaRenVencIguales = gim.gim_ConservaIgualFechaInicio.HasValue && gim.gim_ConservaIgualFechaInicio.Value;
            }

            // A code of 0 means no plan id was given and the client has no usable normal plan;
            // that case is handled at the bottom.
            if (codigoPlan > 0)
            {
                PlanE = planes.GetPlanByIdPlan(codigoPlan, cdgimnasio);
                if (PlanE != null)
                {
                    bool bitPaqueteLocal = false;
                    // Both flags are read through their text, so any value that does not parse as
                    // a boolean leaves them false.
                    bool.TryParse(PlanE.bitPaquete.ToString(), out bitPaqueteLocal);

                    bool planPermiteRenovacionSimultanea = false;
                    bool.TryParse(PlanE.pla_permitir_simultaneos.ToString(), out planPermiteRenovacionSimultanea);


                    // Packages skip all date math and get today as both start and end.
                    if (!bitPaqueteLocal)
                    {
                        if (planPermiteRenovacionSimultanea)
                        {
                            // For simultaneous renewal the base and the start move to yesterday,
                            // so the "day after the base" steps below land on today and the new
                            // plan runs alongside the current one. The flag also lets the ">=
                            // today" tests below pass for an expired base.
                            fechainiciovigencia = DateTime.Now.Date.AddDays(-1);
                            fechanueva = DateTime.Now.Date.AddDays(-1);
                        }

                        tipoPlan = PlanE.pla_tipo;
                        tipoMensualidad = PlanE.pla_tipoMensualidad;
                        // Quantity, validity, the points flag, points and automatic count are read
                        // through their text: empty text gives 0 or false, and non-numeric text
                        // makes Convert throw.
                        PlazoPlan = ((PlanE.pla_cantidad.ToString() == null) ? 0 : (PlanE.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(PlanE.pla_cantidad.ToString())));
                        VigenciaPlan = ((PlanE.pla_vigencia.ToString() == null) ? 0 : (PlanE.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(PlanE.pla_vigencia.ToString())));
                        BONO = ((PlanE.pla_boolesquemapuntos.ToString() != null) && (PlanE.pla_boolesquemapuntos.ToString() != "") && (Convert.ToBoolean(PlanE.pla_boolesquemapuntos.ToString())));
                        puntos = ((PlanE.pla_intpuntos.ToString() == null) ? 0 : (PlanE.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(PlanE.pla_intpuntos.ToString())));
                        INT_CANTIDAD_AUTOMATICOS = ((PlanE.pla_can_tiq_spi.ToString() == null) ? 0 : (PlanE.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(PlanE.pla_can_tiq_spi.ToString())));
                        int cantidadDiaMes = 0;

                        // An empty plan type is treated as a missing plan. A type other than "M"
                        // or "T" matches no branch and leaves both dates at their defaults.
                        if (tipoPlan != string.Empty)
                        {
                            if (tipoPlan.Trim() == "M")
                            {
                                // Mensualidad "D": the plan lasts PlazoPlan days per unit sold.
                                // Example: PlazoPlan 30 and 2 units give 60 days.
                                if (tipoMensualidad.Trim() == "D")
                                {
                                    cantidadDiaMes = (PlazoPlan * cantidadvent);

                                    // No prior plan: the start counts as day one, so 30 days run
                                    // from today to today plus 29.
                                    if (ultPlan == null && ultPlanEspecial == null)
                                    {
                                        //sumar la fecha actual más la cantidad (SE RESTA UN DIA PARA QUE ME VUELVA A DAR EXACTA LA CANTIDAD)
                                        df = fechanueva.AddDays((cantidadDiaMes - 1));
                                        //obtener la diferencia en días entre las fechas
                                        TimeSpan cantidadDias = df - fechanueva;
                                    }
                                    else
                                    {
                                        // A plan running until today or later, or a simultaneous
                                        // one, is extended. The new period starts the day after
                                        // the base and counts that day as day one. Example: base
                                        // 10 Mar and 30 days give 11 Mar to 9 Apr.
                                        if (fechainiciovigencia.Date >= DateTime.Now.Date || planPermiteRenovacionSimultanea)
                                        {
                                            DateTime auxfechainivige = fechainiciovigencia.AddDays(1);
                                            //sumar la fecha actual más la cantidad (SE RESTA UN DIA PARA QUE ME VUELVA A DAR EXACTA LA CANTIDAD)
                                            df = auxfechainivige.AddDays((cantidadDiaMes - 1));
                                            fechanueva = auxfechainivige;
                                        }
                                        else
                                        {
                                            // An expired plan restarts from now, again counting
                                            // today as day one.
                                            df = fechanueva.AddDays((cantidadDiaMes - 1));
                                        }
                                    }
                                }

                                // Mensualidad "M": the plan lasts PlazoPlan months per unit sold.
                                if (tipoMensualidad.Trim() == "M")
                                {
                                    cantidadDiaMes = (PlazoPlan * cantidadvent);
                                    // No prior plan: the first value given to df is overwritten in
                                    // both branches below.
                                    if (ultPlan == null && ultPlanEspecial == null)
                                    {
                                        df = fechanueva.AddMonths(cantidadDiaMes);

                                        // When keeping the same day, 15 Jan plus one month ends 15
                                        // Feb. Otherwise it ends a day earlier, 14 Feb, except
                                        // that 0 months leaves the end on the start.
                                        if (conservaRenVencIguales)
                                        {
                                            if (planPermiteRenovacionSimultanea)
                                            {
                                                fechanueva = fechanueva.AddDays(1);
                                            }

                                            df = fechanueva.AddMonths(cantidadDiaMes);
                                        }
                                        else
                                        {
                                            if (planPermiteRenovacionSimultanea)
                                            {
                                                fechanueva = fechanueva.AddDays(1);
                                            }

                                            DateTime test = fechanueva.AddMonths(cantidadDiaMes);
                                            df = test.AddDays(cantidadDiaMes == 0 ? 0 : -1);
                                        }

                                        //obtener la diferencia en días entre las fechas
                                        TimeSpan cantedias = df - fechanueva;
          
                                    }
                                    else
                                    {
                                        // Current plan still running, or simultaneous renewal: the
                                        // new months follow the base date.
                                        if (fechainiciovigencia.Date >= DateTime.Now.Date || planPermiteRenovacionSimultanea)
                                        {

                                            // When keeping the same day, the new plan starts on
                                            // the base date itself, or today when simultaneous
                                            // because the base is yesterday plus one. It ends on
                                            // the same day number n months later, and AddMonths
                                            // clamps to the month's last day, so 31 Mar plus one
                                            // month gives 30 Apr.
                                            if (conservaRenVencIguales)
                                            {
                                                if (planPermiteRenovacionSimultanea)
                                                {
                                                    fechainiciovigencia = fechainiciovigencia.AddDays(1);
                                                }

                                                DateTime auxfechainiciovigencia = fechainiciovigencia;
                                                df = auxfechainiciovigencia.AddMonths(cantidadDiaMes);
                                                TimeSpan cantedias = df - auxfechainiciovigencia;
                                                fechanueva = auxfechainiciovigencia;

                                            }
                                            else
                                            {
                                                // The flag here and the AddDays below together add
                                                // exactly one day, so the start is the day after the
                                                // base: expiry plus one, or today for simultaneous
                                                // renewal. Example: base 10 Mar and one month give
                                                // 11 Mar to 10 Apr; 0 months gives 11 Mar for both.
                                                if (planPermiteRenovacionSimultanea)
                                                {
                                                    fechainiciovigencia = fechainiciovigencia.AddDays(1);
                                                }

                                                DateTime auxfechainiciovigencia = fechainiciovigencia;
                                                DateTime _datoFecha27 = auxfechainiciovigencia;
                                                _datoFecha27 = _datoFecha27.AddDays(planPermiteRenovacionSimultanea ? 0 : 1);
                                                DateTime _datoFecha28 = _datoFecha27.AddMonths(cantidadDiaMes);
                                                df = _datoFecha28.AddDays(cantidadDiaMes == 0 ? 0 : -1);
                                                TimeSpan cantedias = df - _datoFecha27;
                                                fechanueva = _datoFecha27;

                                                if (cantidadDiaMes == 0)
                                                {
                                                    df = _datoFecha27;
                                                }
                                            }
                                        }
                                        else
                                        {

                                            // Reached only when the base is before today and
                                            // simultaneous renewal is off, so the flag checks
                                            // inside this block never add a day. The client's
                                            // expiry including enrollment days decides between
                                            // restarting now and following the last normal plan.
                                            ePlanActualInscripcion objetoFechasInscrip = new ePlanActualInscripcion();
                                            PlanesUsuarioBll planInscrip = new PlanesUsuarioBll();
                                            objetoFechasInscrip = planInscrip.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);

                                            // No enrollment record, or one already past, restarts
                                            // from now. These branches add PlazoPlan months
                                            // without multiplying by the units sold.
                                            if (objetoFechasInscrip == null || objetoFechasInscrip.fecha_vcto_ins.Date < DateTime.Now.Date)
                                            {
                                                fechanueva = DateTime.Now;

                                                // When keeping the same day, 5 Jun gives an end of 5
                                                // Jul; otherwise the end is 4 Jul.
                                                if (conservaRenVencIguales)
                                                {
                                                    if (planPermiteRenovacionSimultanea)
                                                    {
                                                        fechanueva = fechanueva.AddDays(1);
                                                    }

                                                    df = fechanueva.AddMonths(PlazoPlan);
                                                }
                                                else
                                                {
                                                    if (planPermiteRenovacionSimultanea)
                                                    {
                                                        fechanueva = fechanueva.AddDays(1);
                                                    }

                                                    DateTime test = fechanueva.AddMonths(PlazoPlan);
                                                    df = test.AddDays(-1);
                                                }
                                            }
                                            else
                                            {
                                                // Enrollment still running: the new months follow
                                                // the last normal plan's expiry, or now when it has
                                                // none. With only a special plan, nothing here runs
                                                // and both dates stay at the current moment.
                                                if (ultPlan != null)
                                                {

                                                    if (conservaRenVencIguales)
                                                    {
                                                        // Keeping the same day starts on the old expiry
                                                        // itself, time included, and ends PlazoPlan months
                                                        // later on the same day number.
                                                        fechanueva = (!ultPlan.plusu_fecha_vcto.HasValue) ? DateTime.Now : Convert.ToDateTime(ultPlan.plusu_fecha_vcto);
                                                        df = fechanueva.AddMonths(PlazoPlan);

                                                    }
                                                    else
                                                    {
                                                        // Otherwise the plan starts the day after expiry and
                                                        // ends one day before the same day number. Example:
                                                        // expiry 10 Mar and one month give 11 Mar to 10 Apr.
                                                        DateTime test = (ultPlan.plusu_fecha_vcto.HasValue) ? Convert.ToDateTime(ultPlan.plusu_fecha_vcto).AddDays(1) : DateTime.Now;
                                                        fechanueva = test;
                                                        test = fechanueva.AddMonths(PlazoPlan);
                                                        df = test.AddDays(-1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            } // SI ES TIQUETERA
                            else if (tipoPlan.Trim() == "T")
                            {
                                // A missing day or month flag counts as false; when both are set,
                                // only the day branch runs, and when neither is set, both dates
                                // keep their defaults.
                                bool dias = Convert.ToBoolean(!PlanE.pla_tiquetera_dias.HasValue ? false : PlanE.pla_tiquetera_dias);
                                bool mes = Convert.ToBoolean(!PlanE.pla_tiquetera_mes.HasValue ? false : PlanE.pla_tiquetera_mes);

                                if (dias)
                                {
                                    // The ticket length comes from VigenciaPlan rather than
                                    // PlazoPlan, times the units sold.
                                    cantidadDiaMes = (VigenciaPlan * cantidadvent);
                                    if (ultPlan == null && ultPlanEspecial == null)
                                    {
                                        //sumar la fecha actual más la cantidad (SE RESTA UN DIA PARA QUE ME VUELVA A DAR EXACTA LA CANTIDAD)
                                        df = fechanueva.AddDays((cantidadDiaMes - 1));
                                        //obtener la diferencia en días entre las fechas
                                        TimeSpan cantidadDias = df - fechanueva;
                                    }
                                    else
                                    {
                                        // Same extension rule as the day-based mensualidad: base
                                        // 10 Mar and 30 days give 11 Mar to 9 Apr.
                                        if (fechainiciovigencia.Date >= DateTime.Now.Date || planPermiteRenovacionSimultanea)
                                        {
                                            DateTime auxfechainivige = fechainiciovigencia.AddDays(1);
                                            //sumar la fecha actual más la cantidad (SE RESTA UN DIA PARA QUE ME VUELVA A DAR EXACTA LA CANTIDAD)
                                            df = auxfechainivige.AddDays((cantidadDiaMes - 1));
                                            fechanueva = auxfechainivige;
                                        }
                                        else
                                        {
                                            // An expired ticket plan adds the full count from now,
                                            // so 30 days end on today plus 30, one day later than
                                            // the mensualidad "D" case.
                                            df = fechanueva.AddDays((cantidadDiaMes));
                                        }
                                    }
                                }
                                else if (mes)
                                {
                                    // Months per unit sold. Here the same-day flag works the other
                                    // way round from mensualidad: keeping the same day ends one
                                    // day early.
                                    cantidadDiaMes = (VigenciaPlan * cantidadvent);
                                    if (ultPlan == null && ultPlanEspecial == null)
                                    {
                                        df = fechanueva.AddMonths(cantidadDiaMes);

                                        // When keeping the same day, 15 Jan plus one month ends 14
                                        // Feb, and 0 months ends the day before the start.
                                        // Otherwise it ends 15 Feb.
                                        if (conservaRenVencIguales)
                                        {
                                            if (planPermiteRenovacionSimultanea)
                                            {
                                                fechanueva = fechanueva.AddDays(1);
                                            }

                                            DateTime test = fechanueva.AddMonths(cantidadDiaMes);
                                            df = test.AddDays(-1);
                                        }
                                        else
                                        {
                                            if (planPermiteRenovacionSimultanea)
                                            {
                                                fechanueva = fechanueva.AddDays(1);
                                            }

                                            df = fechanueva.AddMonths(cantidadDiaMes);
                                        }

                                        //obtener la diferencia en días entre las fechas
                                        TimeSpan cantedias = df - fechanueva;
                                    }
                                    else
                                    {
                                        if (fechainiciovigencia.Date >= DateTime.Now.Date || planPermiteRenovacionSimultanea)
                                        {
                                            // When keeping the same day, the plan starts on the
                                            // base date, or today when simultaneous, and ends one
                                            // day before the same day number. Example: base 10 Mar
                                            // and one month give 10 Mar to 9 Apr.
                                            if (conservaRenVencIguales)
                                            {
                                                if (planPermiteRenovacionSimultanea)
                                                {
                                                    fechainiciovigencia = fechainiciovigencia.AddDays(1);
                                                }

                                                DateTime auxfechainivige = fechainiciovigencia;
                                                DateTime _datoFecha29 = auxfechainivige.AddMonths(cantidadDiaMes);
                                                df = _datoFecha29.AddDays(-1);
                                                TimeSpan cantedias = df - auxfechainivige;
                                                fechanueva = auxfechainivige;
                                            }
                                            else
                                            {
                                                // Otherwise the start is the day after the base, or
                                                // today when simultaneous, and the end is the same
                                                // day number n months later; 0 months pins the end
                                                // on the start. Example: base 10 Mar and one month
                                                // give 11 Mar to 11 Apr.
                                                if (planPermiteRenovacionSimultanea)
                                                {
                                                    fechainiciovigencia = fechainiciovigencia.AddDays(1);
                                                }

                                                DateTime auxfechainivige = fechainiciovigencia;
                                                DateTime _datoFecha30 = auxfechainivige;
                                                _datoFecha30 = _datoFecha30.AddDays(planPermiteRenovacionSimultanea ? 0 : 1);
                                                df = _datoFecha30.AddMonths(cantidadDiaMes);
                                                TimeSpan cantedias = df - _datoFecha30;
                                                fechanueva = _datoFecha30;

                                                if (cantidadDiaMes == 0)
                                                {
                                                    df = _datoFecha30;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Expired, non-simultaneous plan: as in the
                                            // mensualidad branch, the enrollment expiry decides
                                            // between restarting now and following the last normal
                                            // plan. Only VigenciaPlan months are added, without
                                            // the units sold.
                                            ePlanActualInscripcion objetoFechasInscrip = new ePlanActualInscripcion();
                                            PlanesUsuarioBll planInscrip = new PlanesUsuarioBll();
                                            objetoFechasInscrip = planInscrip.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);

                                            if (objetoFechasInscrip == null || objetoFechasInscrip.fecha_vcto_ins.Date < DateTime.Now.Date)
                                            {
                                                fechanueva = DateTime.Now;

                                                // Restart from now: keeping the same day ends one
                                                // day before the same day number, otherwise on it.
                                                if (conservaRenVencIguales)
                                                {
                                                    if (planPermiteRenovacionSimultanea)
                                                    {
                                                        fechanueva = fechanueva.AddDays(1);
                                                    }

                                                    DateTime test = fechanueva.AddMonths(VigenciaPlan);
                                                    df = test.AddDays(-1);
                                                }
                                                else
                                                {
                                                    if (planPermiteRenovacionSimultanea)
                                                    {
                                                        fechanueva = fechanueva.AddDays(1);
                                                    }

                                                    df = fechanueva.AddMonths(VigenciaPlan);
                                                }
                                            }
                                            else
                                            {
                                                // Following the last normal plan: keeping the same
                                                // day starts on the old expiry and ends one day
                                                // before the same day number. Otherwise the plan
                                                // starts the day after and ends on the same day
                                                // number. Example: expiry 10 Mar and one month give
                                                // 10 Mar to 9 Apr, or 11 Mar to 11 Apr.
                                                if (ultPlan != null)
                                                {
                                                    if (conservaRenVencIguales)
                                                    {
                                                        fechanueva = (!ultPlan.plusu_fecha_vcto.HasValue) ? DateTime.Now : Convert.ToDateTime(ultPlan.plusu_fecha_vcto);
                                                        DateTime test = fechanueva.AddMonths(VigenciaPlan);
                                                        df = test.AddDays(-1);
                                                    }
                                                    else
                                                    {
                                                        DateTime test = (ultPlan.plusu_fecha_vcto.HasValue) ? Convert.ToDateTime(ultPlan.plusu_fecha_vcto).AddDays(1) : DateTime.Now;
                                                        fechanueva = test;
                                                        df = fechanueva.AddMonths(VigenciaPlan);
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
                        fechanueva = DateTime.Now.Date;
                        df = DateTime.Now.Date;
                    }
                }
                else
                {
                    // A plan code that finds no plan is an error only while the base is today or
                    // later. That includes a client with no plan at all, whose base is now. An
                    // expired client keeps both dates at the current moment.
                    if (fechainiciovigencia.Date >= DateTime.Now.Date)
                    {
                        throw new Exception("El plan no existe");
                    }
                }
            }
            else
            {
                // No plan code: with a running base, or none since the base is then now, the
                // proposal is a single day. It falls on the base when keeping the same day and on
                // the day after otherwise; an expired client keeps the current moment.
                if (fechainiciovigencia.Date >= DateTime.Now.Date)
                {
                    if (conservaRenVencIguales)
                    {
                        fechanueva = fechainiciovigencia;
                        df = fechainiciovigencia;
                    }
                    else
                    {
                        fechanueva = fechainiciovigencia.AddDays(1);
                        df = fechainiciovigencia.AddDays(1);
                    }
                }
            }

            //asignar datos a retornar para front
            DatosGenCliente respuesta = new DatosGenCliente();
            // cliente is left empty here.
            respuesta.cc = identificacion;
            respuesta.cliente = "";

            // Plan id 999 shows today for both dates, while diasvence is still computed from df.
            if (!(idplan == 999))
            {
                // In a custom format, "/" is replaced by the current culture's date separator.
                respuesta.fechafin = df.ToString("dd/MM/yyyy");
                respuesta.fechainicio = fechanueva.ToString("dd/MM/yyyy");
            }
            else
            {
                respuesta.fechafin = DateTime.Now.Date.ToString("dd/MM/yyyy");
                respuesta.fechainicio = DateTime.Now.Date.ToString("dd/MM/yyyy");
            }
            // TimeSpan.Days truncates toward zero. An end at midnight today seen at 15:00 gives 0
            // and not -1, and an end 2 days 9 hours away gives 2.
            var diasVence = df - System.DateTime.Now;
            double diasvence = diasVence.Days;
            respuesta.diasvence = diasvence.ToString();

            // The proposed number is the resolution's current number plus one, computed for
            // display only; this method does not change dia_numero_actual.
            respuesta.fact = (dii.dia_numero_actual + 1).ToString();
            respuesta.resolucion = dii.dia_codigo.ToString();

            // The list always holds exactly one element.
            listaRespuesta.Add(respuesta);
            return listaRespuesta;
        }

        /// <summary>
        /// Converts a DataTable into a JSON array with one object per row, keyed by column name in
        /// column order. An empty table gives "[]" and a null table throws. DataTable keeps column
        /// names unique, so Add never meets a duplicate key.
        /// </summary>
        public static string dataTableJSON(System.Data.DataTable dt)
        {
            try
            {
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row = null;

                // A fresh dictionary per row keeps the rows independent; reusing one would make
                // every entry the same object.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (System.Data.DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }

                // JavaScriptSerializer enforces its MaxJsonLength, so a large enough table makes
                // Serialize throw.
                return serializer.Serialize(rows);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Lists courtesy sales for a gym and branch, filtered by date range, invoice number,
        /// identification, salesperson and plan, all passed straight to ConsultaCortesiaModulo. It
        /// returns null rather than an empty list when the query has no rows, so callers must check
        /// for null.
        /// </summary>
        private static List<AbonadoFiltro> ListaCortesiaFiltro(int cdgimnasio, int sucursal, string fechadesde, string fechahasta, int numerofactura, string identificacion, string comercial, string plan)
        {
            List<AbonadoFiltro> lFiltro = new List<AbonadoFiltro>();
            PlanesUsuarioEspecialBll lPlanUsuariEspecialbll = new PlanesUsuarioEspecialBll(cdgimnasio);

            System.Data.DataTable dt = new System.Data.DataTable();
            dt = lPlanUsuariEspecialbll.ConsultaCortesiaModulo(cdgimnasio, sucursal, fechadesde, fechahasta, numerofactura, identificacion, comercial, plan);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    AbonadoFiltro objFiltro = new AbonadoFiltro();

                    // Each field is copied as text with ToString, so DBNull becomes "" and dates
                    // and amounts take the server culture's formatting. A column name missing from
                    // the result makes the indexer throw.
                    objFiltro.idAbonado = dt.Rows[i]["idAbonado"].ToString();
                    objFiltro.cliente = dt.Rows[i]["CLIENTE"].ToString();
                    objFiltro.comercial = dt.Rows[i]["COMERCIAL"].ToString();
                    objFiltro.idcomercial = dt.Rows[i]["IDCOMERCIAL"].ToString();
                    objFiltro.factura = dt.Rows[i]["NUMERO_FACTURA"].ToString();
                    objFiltro.fecha = dt.Rows[i]["FECHA_COMPRA"].ToString();
                    objFiltro.identificacion = dt.Rows[i]["DOCUMENTO"].ToString();
                    objFiltro.iva = dt.Rows[i]["IVA"].ToString();
                    objFiltro.plan = dt.Rows[i]["PRODUCTO"].ToString();
                    objFiltro.total = dt.Rows[i]["TOTAL"].ToString();
                    objFiltro.valor = dt.Rows[i]["VALOR"].ToString();
                    // IDSUCURSAL is the requested branch rather than a column, while sucursalventa
                    // holds the row's VENDIDO_EN.
                    objFiltro.IDSUCURSAL = sucursal.ToString();
                    objFiltro.DIAN = dt.Rows[i]["DIAN"].ToString();
                    // vigencia joins the start and end date columns as "start - end".
                    objFiltro.vigencia = dt.Rows[i]["FECHA_INICIO"].ToString() + " - " +
                        dt.Rows[i]["FECHA_VENCIMIENTO"].ToString();
                    objFiltro.anulacion = dt.Rows[i]["ANULADO"].ToString();
                    objFiltro.sucursalventa = dt.Rows[i]["VENDIDO_EN"].ToString();

                    lFiltro.Add(objFiltro);
                }
                return lFiltro;
            }
            else
            {
                return null;
            }
        }

        private static void empresaCliente(int cdGym, string identificacion)
        {

        }
    }
}
