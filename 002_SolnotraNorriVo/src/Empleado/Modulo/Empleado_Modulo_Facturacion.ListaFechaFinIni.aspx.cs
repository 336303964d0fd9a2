/*
 * Works out the start and end dates of a plan being sold to a gym client, and stamps them with the
 * current invoice number of the gym's billing resolution. ListaFechaFinIni places the new plan
 * after the client's latest regular or special plan, unless simultaneous plans are allowed. It
 * then branches on the plan type (monthly by days or by months, ticket book by days or by months),
 * on whether the plan may overlap others, on the gym's keep-same-start-day setting and on a kept
 * day of the month from earlier consecutive purchases. ListaFechaFinIniCambioPlan does the same
 * arithmetic from a given start date without reading earlier plans, and creates the
 * additional-charges plan 999 when its lookup finds no row. Both return a one-element list of
 * DatosFechas whose dates are formatted text and whose days-to-expiry count is measured from the
 * current clock.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.Net.Http.Headers;
using Suprema;
using ClosedXML.Excel;
using System.Security.Cryptography;
using System.Net.Http;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Computes one DatosFechas for selling plan getidplan, cantidadVent units at once, to
        /// client getidentificacion in gym cdgimnasio. getidplan must parse as an int, and
        /// getfechainicio must be empty (meaning today) or a date. A plan id of zero or less skips
        /// all plan arithmetic: the start is now, or the requested day if that is later, and the
        /// end is now. Throws when no billing resolution is found, when the plan row is missing
        /// (except for id 999) or when its type is empty.
        /// </summary>
        private static List<DatosFechas> ListaFechaFinIni(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadVent, bool bitPermitirPlanessimultaneos)
        {
            gim_dian diancon = new gim_dian();
            // The billing resolution is read first, so a missing resolution aborts before any plan
            // lookup. Its current number fills four output fields at the end.
            diancon = dian(false);
            if (diancon == null)
            {
                throw new System.Exception("No se encontró resolución de facturación configurada");
            }
            string getid = Convert.ToString(getidentificacion);
            int getidp = Convert.ToInt32(getidplan);
            int idplan = 0;
            string tipoPlan = string.Empty;
            string tipoMensualidad = string.Empty;
            int cantidadMes = 0;
            int vigencia = 0;
            bool permitesquepuntos = false;
            int cantidadPuntos = 0;
            int cantidadConge = 0;
            string platiquetesDisponbles = string.Empty;
            int meses = 0;

            DateTime fecha_fin = DateTime.Now;

            List<DatosFechas> lista = new List<DatosFechas>();
            var plan = new PlanesBll();
            var codids = new gim_planes();

            PlanesUsuarioBll plusuario = new PlanesUsuarioBll();
            gim_planes_usuario planusuario = new gim_planes_usuario();
            // The client's latest regular plan. It is left null when simultaneous plans are
            // allowed, so every later no-earlier-plan branch is then taken.
            if (!bitPermitirPlanessimultaneos)
            {
                planusuario = plusuario.GetUltimoPlanDelCliente(getid, cdgimnasio);
            }
            else
            {
                planusuario = null;
            }

            PlanesUsuarioEspecialBll plsuario = new PlanesUsuarioEspecialBll();
            gim_planes_usuario_especiales planesxespeciales = new gim_planes_usuario_especiales();
            // The same for the client's latest special plan, read through a separate BLL class and
            // entity.
            if (!bitPermitirPlanessimultaneos)
            {
                planesxespeciales = plsuario.GetUltimoPlanDelCliente(getid, cdgimnasio);
            }
            else
            {
                planesxespeciales = null;
            }

            idplan = getidp;
            // fecha_fin becomes the later of the two expiry dates, with the time stripped; equal
            // dates give the same value from either branch. Example: a regular plan ending 10 Mar
            // and a special one ending 15 Mar give 15 Mar. With neither plan, fecha_fin keeps
            // DateTime.Now including the time of day. A null expiry converts to DateTime.MinValue.
            if (planusuario != null && planesxespeciales != null)
            {
                DateTime fPlanUsuario = Convert.ToDateTime(planusuario.plusu_fecha_vcto);
                DateTime fPlanEspecial = Convert.ToDateTime(planesxespeciales.plusu_fecha_vcto);
                if (fPlanUsuario.Date >= fPlanEspecial.Date)
                {
                    fecha_fin = fPlanUsuario.Date;
                }
                if (fPlanEspecial.Date >= fPlanUsuario.Date)
                {
                    fecha_fin = fPlanEspecial.Date;
                }
            }

            if (planusuario != null && planesxespeciales == null)
            {
                DateTime fPlanUsuario = Convert.ToDateTime(planusuario.plusu_fecha_vcto);
                fecha_fin = fPlanUsuario.Date;
            }

            if (planusuario == null && planesxespeciales != null)
            {
                DateTime fPlanEspecial = Convert.ToDateTime(planesxespeciales.plusu_fecha_vcto);
                fecha_fin = fPlanEspecial.Date;
            }
            // fecha1 ends up as the end date and fechaini as the start date. Both default to now,
            // so a branch that sets neither still yields a date.
            DateTime fecha1 = DateTime.Now;
            DateTime fechaini = DateTime.Now;
            DateTime fechainiaux = DateTime.Now;
            DateTime fechareferencia = DateTime.Now;

            // A requested start after today moves fechaini to that day. A request for today or an
            // earlier day is ignored and fechaini stays at now. Example: on 12 Mar, a request for
            // 20 Mar gives fechaini 20 Mar, and a request for 1 Mar gives now.
            DateTime fechaf = (getfechainicio == "") ? DateTime.Now.Date : Convert.ToDateTime(getfechainicio);
            DateTime fechamoment = DateTime.Now;

            if (fechaf.Date > DateTime.Now.Date)
            {
                fechaini = fechaf;
                fechainiaux = fechaf;
            }

            var gimBLL = new GimnasioBll();
            var gim = new gim_gimnasio();
            gim = gimBLL.GetGymById(cdgimnasio);

            // A gym that cannot be found counts as keeping the start day; a found gym with a null
            // setting counts as not keeping it. When the setting is on, month-based ends fall one
            // day before the same day number of the closing month. When it is off, they fall on
            // that day number.
            bool conservaFechaInicio = false;
            if (gim == null)
            {
                conservaFechaInicio = true;
            }
            else
            {
                conservaFechaInicio = gim.gim_ConservaIgualFechaInicio ?? false;
            }
            if (idplan > 0)
            {
                codids = plan.GetPlanByIdPlan(idplan, cdgimnasio);
                codids = plan.GetPlanByIdPlan(idplan, cdgimnasio);
                if (codids != null)
                {
                    // persim is the plan's own overlap flag. It is separate from
                    // bitPermitirPlanessimultaneos, which only decides whether earlier plans are
                    // read.
                    bool persim = codids.pla_permitir_simultaneos;
                    tipoPlan = codids.pla_tipo;
                    tipoMensualidad = codids.pla_tipoMensualidad;
                    cantidadMes = Convert.ToInt32(codids.pla_cantidad);
                    vigencia = Convert.ToInt32(codids.pla_vigencia);
                    permitesquepuntos = Convert.ToBoolean(codids.pla_boolesquemapuntos);
                    cantidadPuntos = Convert.ToInt32(codids.pla_intpuntos);
                    cantidadConge = Convert.ToInt32(codids.pla_can_tiq_spi);
                    // Quantities are scaled by the units sold. Example: a 1-month plan sold 3
                    // times gives cantidadMes 3.
                    cantidadMes = cantidadMes * cantidadVent;
                    vigencia = vigencia * cantidadVent;
                    //inicio
                    if (tipoPlan != string.Empty)
                    {
                        // An overlapping plan starts on the requested future day, or else now.
                        // fecha_fin is reset to that same value, so the branches below chain from
                        // it instead of from the earlier plan's expiry.
                        if (persim == true)
                        {
                            if (fechaf.Date > DateTime.Now.Date)
                            {
                                fecha_fin = fechaf;
                                fechaini = fechaf;
                            }
                            else
                            {
                                fecha_fin = DateTime.Now;
                                fechaini = DateTime.Now;
                            }
                        }

                        // A non-overlapping plan keeps the earlier expiry unless the requested
                        // start is later, in which case that start replaces both values. Example:
                        // last plan ends 10 Mar; a request for 20 Mar sets both to 20 Mar, while a
                        // request for 5 Mar leaves fecha_fin at 10 Mar.
                        if (persim == false)
                        {
                            if (fechaf.Date > fecha_fin.Date)
                            {
                                fecha_fin = fechaf;
                                fechaini = fechaf;
                            }
                        }

                        //validación de plan especial.
                        bool bolesespecial = false;
                        eDatosConservarDiadeInicio logPlanesxClienteEspecial = new eDatosConservarDiadeInicio();
                        // Validar_ConservarDiadeInicio is asked only for plans flagged to keep the
                        // start day of the client's last consecutive purchase. Otherwise the
                        // default object stays and the check below fails on the plan flag.
                        if (codids.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == true)
                        {
                            logPlanesxClienteEspecial = Validar_ConservarDiadeInicio(cdgimnasio, getid);
                        }
                        // When a kept day applies, fecha_fin becomes the date getFecha builds from
                        // fecha_fin's year and month and that day. Every later branch then takes
                        // the kept-day path, which starts exactly on fecha_fin.
                        if (logPlanesxClienteEspecial != null && logPlanesxClienteEspecial.bitConservarDiadeInicio && codids.bitConservar_fecha_inicio_plan_segun_ultima_compra_consecutiva_del_cliente == true)
                        {
                            bolesespecial = true;
                            fecha_fin = getFecha(fecha_fin.Year, fecha_fin.Month, logPlanesxClienteEspecial.dia);
                            fecha_fin = fecha_fin.Date;
                        }

                        #region PlanTiquetera
                        // Monthly plans use cantidadMes, read as days or as months according to
                        // tipoMensualidad.
                        if (tipoPlan.Trim() == "M")
                        {
                            meses = cantidadMes;
                            if (bolesespecial == false)
                            {
                                #region Mensulidad por días
                                // Day-based monthly plan. The end date counts the start day
                                // itself, so 30 days from 1 Mar end on 30 Mar.
                                if (tipoMensualidad.Trim() == "D")
                                {
                                    meses = cantidadMes;
                                    if (planusuario == null && planesxespeciales == null)
                                    {
                                        fecha1 = fechaini.AddDays(meses - 1);
                                    }
                                    else
                                    {
                                        // An earlier plan is still current today. An overlapping
                                        // plan starts today; a non-overlapping one starts the day
                                        // after the earlier expiry. Example: expiry 10 Mar with 30
                                        // days gives 11 Mar to 9 Apr.
                                        if (fecha_fin.Date >= DateTime.Now.Date)
                                        {
                                            DateTime auxfech;
                                            if (persim == true)
                                            {
                                                auxfech = DateTime.Now.Date;
                                            }
                                            else
                                            {
                                                auxfech = fecha_fin.AddDays(1);
                                            }
                                            fecha1 = auxfech.AddDays(meses - 1);
                                            fechaini = auxfech;
                                        }
                                        else
                                        {
                                            // The earlier plan has already expired, so the start
                                            // falls back to today. For a non-overlapping plan this
                                            // happens only when fecha_fin is not after fechaini.
                                            if (persim == true)
                                            {
                                                fechaini = DateTime.Now.Date;
                                            }

                                            if (persim == false)
                                            {
                                                if (fecha_fin <= fechaini)
                                                {
                                                    fechaini = DateTime.Now.Date;
                                                }
                                            }
                                            fecha1 = fechaini.AddDays(meses - 1);
                                        }
                                    }
                                }
                                #endregion
                                #region Mensualidad por Meses
                                if (tipoMensualidad.Trim() == "M")
                                {
                                    // Month-based plan with no earlier plan.
                                    if (planusuario == null && planesxespeciales == null)
                                    {
                                        // Keeping the start day: start 10 Jan with 1 month gives
                                        // fecha_fin 10 Feb and an end of 9 Feb. An overlapping
                                        // plan is first pushed one day later.
                                        if (conservaFechaInicio == true)
                                        {
                                            if (persim == true)
                                            {
                                                fechaini = fechaini.AddDays(1);
                                            }
                                            fecha_fin = fechaini.AddMonths(meses);
                                            fecha1 = fecha_fin.AddDays(-1);
                                        }
                                        else
                                        {
                                            // Without keeping the start day, the end falls on the
                                            // same day number: 10 Jan plus 1 month ends 10 Feb.
                                            // AddMonths clamps to the month's last day, so 31 Jan
                                            // plus 1 month gives 28 or 29 Feb.
                                            fecha_fin = fechaini.AddMonths(meses);
                                            fecha1 = fecha_fin.AddDays(meses == 0 ? 0 : 0);
                                        }
                                    }
                                    else
                                    {
                                        // Either the earlier plan is still current, or the plan
                                        // overlaps and fecha_fin was reset above to its start day.
                                        // In both cases the new period follows fecha_fin.
                                        if (fecha_fin.Date >= DateTime.Now.Date || persim == true)
                                        {
                                            // Keeping the start day, a non-overlapping plan starts
                                            // on the earlier expiry day itself and ends the day
                                            // before the same day number. Example: expiry 10 Mar
                                            // with 2 months gives 10 Mar to 9 May. An overlapping
                                            // plan starts one day later.
                                            if (conservaFechaInicio == true)
                                            {
                                                if (persim == true)
                                                {
                                                    fecha_fin = fecha_fin.AddDays(1);
                                                }
                                                var fechaFin = fecha_fin;
                                                fecha1 = fechaFin.AddMonths(cantidadMes);
                                                fecha1 = fecha1.AddDays(-1);
                                                fechaini = fechaFin;
                                            }
                                            else
                                            {
                                                // Without keeping the start day, both kinds start
                                                // the day after fecha_fin. The overlapping plan gets
                                                // there through this AddDays(1), the other through
                                                // the AddDays on fechaFin. Example: expiry 10 Mar
                                                // with 1 month gives 11 Mar to 11 Apr.
                                                if (persim == true)
                                                {
                                                    fecha_fin = fecha_fin.AddDays(1);
                                                }

                                                var fechaFin = System.Convert.ToDateTime(fecha_fin);
                                                fechaFin = fechaFin.AddDays(persim == true ? 0 : 1);
                                                fecha1 = fechaFin.AddMonths(cantidadMes);
                                                fecha1 = fecha1.AddDays(cantidadMes == 0 ? 0 : 0);
                                                fechaini = fechaFin;
                                                // Zero months makes the plan start and end on the
                                                // same day.
                                                if (cantidadMes == 0)
                                                {
                                                    fecha1 = fechaFin;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The earlier plan expired and this plan does not
                                            // overlap, so the enrollment-based expiry from
                                            // GetVencimientoPlanDelClienteConDiasInscripcion
                                            // decides the start.
                                            ePlanActualInscripcion result = new ePlanActualInscripcion();
                                            PlanesUsuarioBll pl = new PlanesUsuarioBll();
                                            result = pl.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);

                                            // With no enrollment expiry, or one before today, the
                                            // plan restarts now, with its time of day.
                                            if (result == null || result.fecha_vcto_ins.Date < DateTime.Now.Date)
                                            {
                                                fechaini = DateTime.Now;
                                                if (conservaFechaInicio == true)
                                                {
                                                    if (persim == true)
                                                    {
                                                        fechaini = fechaini.AddDays(1);
                                                    }
                                                    fecha1 = fechaini.AddMonths(cantidadMes);
                                                    fecha1 = fecha1.AddDays(-1);
                                                }
                                                else
                                                {
                                                    if (persim == true)
                                                    {
                                                        fechaini = fechaini.AddDays(1);
                                                    }
                                                    fecha1 = fechaini.AddMonths(cantidadMes);
                                                }
                                            }
                                            else
                                            {
                                                // The enrollment is still current, so the plan
                                                // chains from the expired fecha_fin even though that
                                                // day has passed. Keeping the start day, it starts
                                                // on fecha_fin itself; otherwise it starts the day
                                                // after.
                                                if (conservaFechaInicio == true)
                                                {
                                                    if (persim == true)
                                                    {
                                                        fecha_fin = fecha_fin.AddDays(1);
                                                    }
                                                    fechaini = fecha_fin;
                                                    fecha1 = fechaini.AddMonths(cantidadMes);
                                                    fecha1 = fecha1.AddDays(-1);
                                                }
                                                else
                                                {
                                                    fechaini = (fecha_fin).AddDays(1);

                                                    fecha1 = fechaini.AddMonths(cantidadMes);
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            else if (bolesespecial == true)
                            {
                                // Kept-day path. The plan starts exactly on the adjusted
                                // fecha_fin, whatever the earlier plan state. Example: 30 days
                                // from 5 Apr end on 4 May. Months follow the gym setting as above.
                                if (tipoMensualidad.Trim() == "D")
                                {
                                    meses = cantidadMes;
                                    fechaini = fecha_fin;
                                    fecha1 = fechaini.AddDays(meses - 1);
                                }
                                if (tipoMensualidad.Trim() == "M")
                                {
                                    DateTime aux = fecha_fin;
                                    if (conservaFechaInicio == true)
                                    {
                                        fecha1 = aux.AddMonths(cantidadMes);
                                        fecha1 = fecha1.AddDays(-1);
                                    }
                                    else
                                    {
                                        fecha1 = aux.AddMonths(cantidadMes);
                                    }
                                    fechaini = aux;
                                }
                            }


                        }
                        else if (tipoPlan.Trim() == "T")
                        {
                            // Ticket plans are dated by vigencia, not cantidadMes. The nullable
                            // day and month flags count as false when null. If neither flag is
                            // set, the dates keep their defaults.
                            bool tiquetedias = Convert.ToBoolean(codids.pla_tiquetera_dias == null ? false : codids.pla_tiquetera_dias);
                            bool tiquetemes = Convert.ToBoolean(codids.pla_tiquetera_mes == null ? false : codids.pla_tiquetera_mes);

                            if (bolesespecial == false)
                            {
                                if (tiquetedias == true)
                                {
                                    // Ticket by days follows the same rules as monthly day plans.
                                    // The exception is that an expired non-overlapping plan
                                    // restarts today only when fechaini is before today.
                                    meses = vigencia;
                                    if (planusuario == null && planesxespeciales == null)
                                    {
                                        // Plan 999 with no earlier plan leaves fecha1 at now.
                                        if (idplan != 999)
                                        {
                                            fecha1 = fechaini.AddDays(meses - 1);
                                        }
                                    }
                                    else
                                    {
                                        if (fecha_fin.Date >= DateTime.Now.Date)
                                        {
                                            DateTime auxfech;
                                            if (persim == true)
                                            {
                                                auxfech = DateTime.Now.Date;
                                            }
                                            else
                                            {
                                                auxfech = (fecha_fin.AddDays(1));
                                            }
                                            fecha1 = auxfech.AddDays(meses - 1);
                                            fechaini = auxfech;
                                        }
                                        else
                                        {
                                            if (persim == true)
                                            {
                                                fechaini = DateTime.Now;
                                            }
                                            else
                                            {
                                                if (fechaini.Date < DateTime.Now.Date)
                                                {
                                                    fechaini = DateTime.Now.Date;
                                                }
                                            }

                                            fecha1 = fechaini.AddDays(meses - 1);
                                        }
                                    }
                                }
                                else if (tiquetemes == true)
                                {
                                    // Here vigencia has already been multiplied by cantidadVent.
                                    // For example, 1 month sold twice gives 2 months.
                                    meses = vigencia;
                                    if (planusuario == null && planesxespeciales == null)
                                    {
                                        // This first fecha1 is overwritten in both branches below.
                                        // The result matches the no-earlier-plan rules of
                                        // month-based monthly plans.
                                        fecha1 = fechaini.AddMonths(meses);
                                        if (conservaFechaInicio == true)
                                        {
                                            if (persim == true)
                                            {
                                                fechaini = fechaini.AddDays(1);
                                            }
                                            fecha_fin = fechaini.AddMonths(meses);
                                            fecha1 = fecha_fin.AddDays(-1);
                                        }
                                        else
                                        {
                                            fecha_fin = fechaini.AddMonths(meses);
                                            fecha1 = fecha_fin.AddDays(meses == 0 ? 0 : 0);
                                        }
                                    }
                                    else
                                    {
                                        #region metodo
                                        // Same chaining condition as the month-based monthly
                                        // branch: an earlier plan still current, or an overlapping
                                        // plan.
                                        if (fecha_fin.Date >= DateTime.Now.Date || persim == true)
                                        {
                                            // Keeping the start day gives the same result as the
                                            // monthly branch. Example: expiry 10 Mar with 1 month
                                            // gives 10 Mar to 9 Apr.
                                            if (conservaFechaInicio == true)
                                            {
                                                if (persim == true)
                                                {
                                                    fecha_fin = fecha_fin.AddDays(1);
                                                }
                                                fechaini = fecha_fin;
                                                fecha1 = fechaini.AddMonths(meses);
                                                fecha1 = fecha1.AddDays(-1);
                                            }
                                            else
                                            {
                                                // Without keeping the start day, the period starts
                                                // the day after fecha_fin, and the plan's proration
                                                // flags choose the end.
                                                DateTime fechaactual = fecha_fin;
                                                fechaactual = fechaactual.AddDays(1);
                                                ConfiguracionBll conf = new ConfiguracionBll(cdgimnasio);
                                                tblConfiguracion getConfiguration = new tblConfiguracion();

                                                // specificDayMonth comes from the gym's
                                                // configuration and is read only by the rate
                                                // proration below.
                                                getConfiguration = conf.GetConfiguration(cdgimnasio);
                                                var diasmes = 0;
                                                int param = Convert.ToInt32(getConfiguration.specificDayMonth);
                                                // Proration by period gives whole months minus one
                                                // day. Example: start 11 Mar with 1 month ends 10
                                                // Apr. Zero months adds no days.
                                                if (codids.bitProrrateoXPeriodo == true)
                                                {
                                                    fecha1 = fechaactual.AddMonths(meses);
                                                    fecha1 = fecha1.AddDays(meses == 0 ? 0 : -1);
                                                }
                                                else if (codids.bitProrrateoXPeriodo == false && codids.bitApportionmentRate == true)
                                                {
                                                    // Prorating by rate runs to the configured day of
                                                    // the month.
                                                    // For example, a start on the 5th with day 20 gives
                                                    // 15 days, ending on the 20th. A start on the 25th
                                                    // with day 20 ends on the 20th of the next month.
                                                    diasmes = param - fechaactual.Day;
                                                    // diasmes is made non-negative, and the comparison
                                                    // on the next line picks the direction. The
                                                    // resulting end does not depend on meses, except
                                                    // that zero months still resets it below.
                                                    diasmes = diasmes < 0 ? diasmes * (-1) : diasmes;
                                                    fecha1 = param < fechaactual.Day ? fechaactual.AddDays(-diasmes).AddMonths(1) : fechaactual.AddDays(diasmes);
                                                }
                                                else
                                                {
                                                    // Without proration, the end falls on the same day
                                                    // number in the closing month.
                                                    fecha1 = fechaactual.AddMonths(meses);
                                                }

                                                fechaini = fechaactual;
                                                // Zero months makes the start and end the same day,
                                                // overriding all three rules above.
                                                if (meses == 0)
                                                {
                                                    fecha1 = fechaactual;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            ePlanActualInscripcion result2 = new ePlanActualInscripcion();
                                            PlanesUsuarioBll pl = new PlanesUsuarioBll();
                                            // The earlier plan expired and this plan does not
                                            // overlap, so the enrollment expiry decides, as in the
                                            // monthly branch.
                                            result2 = pl.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);

                                            if (result2 == null || result2.fecha_vcto_ins.Date < DateTime.Now.Date)
                                            {
                                                // With no enrollment expiry, or one before today,
                                                // the plan restarts now. The end is vigencia months
                                                // later, one day earlier when the start day is kept.
                                                fechaini = DateTime.Now;
                                                if (conservaFechaInicio == true)
                                                {
                                                    if (persim == true)
                                                    {
                                                        fechaini = fechaini.AddDays(1);
                                                    }
                                                    // These branches use vigencia, which was multiplied
                                                    // by cantidadVent once, like meses above.
                                                    fecha1 = fechaini.AddMonths(vigencia);
                                                    fecha1 = fecha1.AddDays(-1);
                                                }
                                                else
                                                {
                                                    if (persim == true)
                                                    {
                                                        fechaini = DateTime.Now.Date;
                                                    }
                                                    fecha1 = fechaini.AddMonths(vigencia);
                                                }
                                            }
                                            else
                                            {
                                                // On this path, a plan that cannot overlap and whose
                                                // expiry has already passed follows on from that
                                                // expiry.
                                                if (fecha_fin.Date < DateTime.Now.Date || persim == true)
                                                {
                                                    if (conservaFechaInicio == true)
                                                    {
                                                        // This reads planusuario when it exists. The else branch
                                                        // of the outer check is reached when planusuario is
                                                        // null but a special plan exists, and then fecha_fin is used.
                                                        fechaini = planusuario == null ? fecha_fin : !planusuario.plusu_fecha_vcto.HasValue ? DateTime.Now : Convert.ToDateTime(planusuario.plusu_fecha_vcto);
                                                        fecha1 = fechaini.AddMonths(vigencia);
                                                        fecha1 = fecha1.AddDays(-1);
                                                    }
                                                    else
                                                    {
                                                        // Without keeping the start day, the plan starts one
                                                        // day after that expiry. A regular plan with no
                                                        // expiry value starts now instead.
                                                        fechaini = planusuario == null ? fecha_fin.AddDays(1) : !planusuario.plusu_fecha_vcto.HasValue ? DateTime.Now : Convert.ToDateTime(planusuario.plusu_fecha_vcto).AddDays(1);
                                                        fecha1 = fechaini.AddMonths(vigencia);
                                                    }
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                            else if (bolesespecial == true)
                            {
                                // Kept-day path for tickets: the plan starts on the adjusted
                                // fecha_fin. For plan 999 by days, the end stays at now.
                                if (tiquetedias == true)
                                {
                                    meses = vigencia;
                                    fechaini = fecha_fin;
                                    if (idplan != 999)
                                    {
                                        fecha1 = fechaini.AddDays(meses - 1);
                                    }

                                }
                                else if (tiquetemes == true)
                                {
                                    // Ticket by month on the kept-day path: vigencia months from
                                    // fecha_fin, one day earlier when the gym keeps the start day.
                                    meses = vigencia;
                                    fechaini = fecha_fin;
                                    if (conservaFechaInicio == true)
                                    {
                                        fecha1 = fechaini.AddMonths(meses);
                                        fecha1 = fecha1.AddDays(-1);
                                    }
                                    else
                                    {
                                        fecha1 = fechaini.AddMonths(meses);
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // A plan row with an empty type is reported as a missing plan.
                        throw new System.Exception("El plan no existe");
                    }
                }
                else
                {
                    // Plan 999 may have no row. It then falls through with the default dates and
                    // meses 0.
                    if (idplan != 999)
                    {
                        throw new System.Exception("El plan no existe");
                    }
                }
            }

            DatosFechas dia = new DatosFechas();

            dia.cc = getid;
            dia.cliente = "";
            // The slash in the custom format is the current culture's date separator.
            dia.fechafin = fecha1.ToString("dd/MM/yyyy");
            dia.fechainicio = fechaini.ToString("dd/MM/yyyy");
            // diasvence is whole days from now to the end date, truncated toward zero. Example: an
            // end at midnight ten days ahead, read at 15:00, gives 9. A past end gives a negative
            // count.
            TimeSpan diferenciaf = fecha1 - DateTime.Now;
            double counttraFormaPago = diferenciaf.Days;
            // For monthly plans this holds months, for day plans days, and for ticket-by-month
            // plans months.
            dia.diasVigencia = meses;
            dia.diasvence = counttraFormaPago.ToString();
            // The same current resolution number fills all four fields.
            dia.fact = diancon.dia_numero_actual.ToString();
            dia.plandias = diancon.dia_numero_actual.ToString();
            dia.plantipodePlan = diancon.dia_numero_actual.ToString();
            dia.plantiquetes = diancon.dia_numero_actual.ToString();
            lista.Add(dia);
            return lista;
        }
        /// <summary>
        /// Computes dates for a plan change that starts on getfechainicio, ignoring earlier plans,
        /// overlap and the kept-day setting. getfechainicio must hold a date; an empty string does
        /// not fall back to today as in ListaFechaFinIni. The error rules are the same, except that
        /// a missing plan 999 is created first.
        /// </summary>
        private static List<DatosFechas> ListaFechaFinIniCambioPlan(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadVent)
        {
            gim_dian diancon = new gim_dian();
            diancon = dian(false);
            if (diancon == null)
            {
                throw new System.Exception("No se encontró resolución de facturación configurada");
            }
            string getid = Convert.ToString(getidentificacion);
            int getidp = Convert.ToInt32(getidplan);
            int idplan = 0;
            string tipoPlan = string.Empty;
            string tipoMensualidad = string.Empty;
            int cantidadMes = 0;
            int vigencia = 0;
            bool permitesquepuntos = false;
            int cantidadPuntos = 0;
            int cantidadConge = 0;
            string platiquetesDisponbles = string.Empty;
            int meses = 0;

            DateTime fecha_fin = DateTime.Now;

            List<DatosFechas> lista = new List<DatosFechas>();
            // Unlike ListaFechaFinIni, the BLL objects here are built with the gym code.
            var plan = new PlanesBll(cdgimnasio);
            var codids = new gim_planes();


            idplan = getidp;
            DateTime fecha1 = DateTime.Now;
            DateTime fechaini = Convert.ToDateTime(getfechainicio);

            var gimBLL = new GimnasioBll(cdgimnasio);
            var gim = new gim_gimnasio();
            gim = gimBLL.GetGymById(cdgimnasio);

            bool conservaFechaInicio = false;
            if (gim == null)
            {
                conservaFechaInicio = true;
            }
            else
            {
                conservaFechaInicio = gim.gim_ConservaIgualFechaInicio ?? false;
            }
            if (idplan > 0)
            {
                codids = plan.GetPlanByIdPlan(idplan, cdgimnasio);
                // When plan 999 has no row, it is inserted and read again, so the second lookup
                // sees the new row. Other missing ids reach the "El plan no existe" error.
                if (codids == null && idplan == 999)
                {
                    createPlanAdditionalPayment(cdgimnasio);
                }
                codids = plan.GetPlanByIdPlan(idplan, cdgimnasio);
                if (codids != null)
                {
                    tipoPlan = codids.pla_tipo;
                    tipoMensualidad = codids.pla_tipoMensualidad;
                    cantidadMes = Convert.ToInt32(codids.pla_cantidad);
                    vigencia = Convert.ToInt32(codids.pla_vigencia);
                    permitesquepuntos = Convert.ToBoolean(codids.pla_boolesquemapuntos);
                    cantidadPuntos = Convert.ToInt32(codids.pla_intpuntos);
                    cantidadConge = Convert.ToInt32(codids.pla_can_tiq_spi);
                    // Scaling by units sold, as in ListaFechaFinIni: 15 days sold twice give 30.
                    cantidadMes = cantidadMes * cantidadVent;
                    vigencia = vigencia * cantidadVent;
                    //inicio
                    if (tipoPlan != string.Empty)
                    {
                        if (tipoPlan.Trim() == "M")
                        {
                            meses = cantidadMes;
                            if (tipoMensualidad.Trim() == "D")
                            {
                                // Days count the start day: 30 days from 1 Mar end on 30 Mar.
                                fecha1 = fechaini.AddDays(meses - 1);
                            }

                            if (tipoMensualidad.Trim() == "M")
                            {
                                // Same gym rule as before. Keeping the start day, 10 Jan plus 1
                                // month ends 9 Feb; otherwise it ends 10 Feb.
                                if (conservaFechaInicio == true)
                                {
                                    fecha1 = fechaini.AddMonths(meses);
                                    fecha1 = fecha1.AddDays(-1);
                                }
                                else
                                {
                                    fecha1 = fechaini.AddMonths(meses);
                                    fecha1 = fecha1.AddDays(meses == 0 ? 0 : 0);
                                }
                            }
                        }
                        else if (tipoPlan.Trim() == "T")
                        {
                            bool tiquetedias = Convert.ToBoolean(codids.pla_tiquetera_dias == null ? false : codids.pla_tiquetera_dias);
                            bool tiquetemes = Convert.ToBoolean(codids.pla_tiquetera_mes == null ? false : codids.pla_tiquetera_mes);
                            if (tiquetedias == true)
                            {
                                meses = vigencia;
                                // Ticket by days: vigencia days including the start day.
                                fecha1 = fechaini.AddDays(vigencia - 1);
                            }
                            else if (tiquetemes == true)
                            {
                                // Ticket by month leaves meses at 0 on this path, so diasVigencia
                                // comes out 0 for this plan kind.
                                if (conservaFechaInicio == true)
                                {
                                    fecha1 = fechaini.AddMonths(vigencia);
                                    fecha1 = fecha1.AddDays(-1);
                                }
                                else
                                {
                                    fecha1 = fechaini.AddMonths(vigencia);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new System.Exception("El plan no existe");
                    }
                }
                else
                {
                    if (idplan != 999)
                    {
                        throw new System.Exception("El plan no existe");
                    }
                }
            }

            DatosFechas dia = new DatosFechas();

            dia.cc = getid;
            dia.cliente = "";
            dia.fechafin = fecha1.ToString("dd/MM/yyyy");
            dia.fechainicio = fechaini.ToString("dd/MM/yyyy");
            // Whole days from now to the end, truncated toward zero, as in ListaFechaFinIni.
            TimeSpan diferenciaf = fecha1 - DateTime.Now;
            double counttraFormaPago = diferenciaf.Days;
            dia.diasVigencia = meses;
            dia.diasvence = counttraFormaPago.ToString();
            dia.fact = diancon.dia_numero_actual.ToString();
            dia.plandias = diancon.dia_numero_actual.ToString();
            dia.plantipodePlan = diancon.dia_numero_actual.ToString();
            dia.plantiquetes = diancon.dia_numero_actual.ToString();
            lista.Add(dia);
            return lista;
        }
        /// <summary>
        /// Inserts the fixed additional-charges plan with code 999 for the gym. It is a ticket plan
        /// with zero price, open every day including holidays, with the field values set below. The
        /// method does not check whether the plan already exists; ListaFechaFinIniCambioPlan calls
        /// it only after its lookup for 999 returned null.
        /// </summary>
        private static void createPlanAdditionalPayment(int cdgimnasio)
        {
            var createPlan = new gim_planes();
            createPlan.cdgimnasio = cdgimnasio;
            createPlan.pla_codigo = 999;
            createPlan.pla_descripc = "COBROS ADICIONALES";
            createPlan.pla_tipo = "T";
            createPlan.pla_cantidad = 12;
            createPlan.pla_vigencia = 30;
            createPlan.pla_valor = 0;
            createPlan.pla_desde_hora = 0;
            createPlan.pla_hasta_hora = 23;
            createPlan.pla_domingo = true;
            createPlan.pla_lunes = true;
            createPlan.pla_martes = true;
            createPlan.pla_miercoles = true;
            createPlan.pla_jueves = true;
            createPlan.pla_viernes = true;
            createPlan.pla_sabado = true;
            createPlan.pla_festivo = true;
            createPlan.pla_sucursal = 0;
            createPlan.pla_adicionales = false;
            createPlan.pla_solo_cobro = false;
            createPlan.pla_reconocer_fecha = false;
            createPlan.pla_desactivado = false;
            createPlan.pla_min_desde = 59;
            createPlan.pla_min_hasta = 0;
            createPlan.pla_cantidad_personas = 1;
            createPlan.pla_por_iva = 0;
            createPlan.pla_can_tiq_spi = 50;
            createPlan.pla_dias_max_congelar = 0;
            createPlan.pla_valor_conge = 0;
            createPlan.pla_cod_cuenta = "0";
            createPlan.pla_cortesia = false;
            createPlan.pla_modificado = false;
            createPlan.pla_afiliacion = false;
            createPlan.pla_mensual = false;
            createPlan.pla_bitActivaValidarEdad = false;
            createPlan.pla_intEdadInicial = 0;
            createPlan.pla_intEdadFinal = 0;
            createPlan.pla_intfkClasificacion = 0;
            createPlan.pla_bitVenderEnOtrasSucursales = false;
            createPlan.bool_modificado_replica = false;
            createPlan.pla_boolesquemapuntos = false;
            createPlan.pla_intpuntos = 0;
            createPlan.pla_nummax_congela = 12;
            createPlan.bits_replica = "1111111111111111111111111111111";
            createPlan.pla_solicitacontrato = false;
            // The insert goes through a PlanesBll built without the gym code.
            var newban = new PlanesBll();
            newban.Insert(createPlan);

        }
    }
}
