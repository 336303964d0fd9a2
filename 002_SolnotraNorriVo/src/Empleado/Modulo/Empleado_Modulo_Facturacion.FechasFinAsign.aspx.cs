/*
 * Computes the start and end dates of a plan sold to a client on the billing page, by adding days
 * or months to a start date according to the plan's type code ("M" or "T") and its sub-mode. Three
 * of the methods first require dian(false) to return a record. Each method loads the plan through
 * PlanesBll.GetPlanByIdPlan and throws when it is missing or has no type. The two list-returning
 * methods also read the client's latest regular and special plans so a new plan can follow on from
 * the later expiry, and return one DatosFechas row with dd/MM/yyyy strings. The two FechasFinAsign
 * variants skip that lookup, scale the quantity by the units sold and return only the end date,
 * defaulting to DateTime.Now at call time.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {

        /// <summary>
        /// Returns a one-row list with the prorated start and end dates for selling cantidadvent
        /// units of plan getidplan to client getidentificacion. The start is now or a future
        /// getfechainicio. The end is measured against the gym's configured day of the month
        /// (specificDayMonth), and for month-based plans extra units add whole months. An idplan of
        /// 0 or 999 skips the plan logic, leaving an end of the call time and calcularAdia of 0.
        /// Throws when the resolution or the plan cannot be found.
        /// </summary>
        private static List<DatosFechas> ListCambiarFechasProrrateo(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadvent, bool bitPermitirPlanessimultaneos)
        {

            gim_dian resolucion = new gim_dian();
            resolucion = dian(false);
            // A null resolution aborts before any date work; its dia_numero_actual is copied into
            // the output row at the end.
            if (resolucion == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }

            string strid = Convert.ToString(getidentificacion);
            // getidplan must parse as an integer; Convert.ToInt32 throws on non-numeric text and
            // returns 0 for a null string.
            int plan = Convert.ToInt32(getidplan);
            int idplan = 0;
            string planestipos = string.Empty;
            string planestipoMensualidad = string.Empty;
            int planescantidad = 0;
            int planesvigencia = 0;
            bool planesesquemap = false;
            int planespuntos = 0;
            int planescanttique = 0;
            int calcularAdia = 0;
            DateTime planesF_F = DateTime.Now;

            List<DatosFechas> ListCambiarFechas = new List<DatosFechas>();

            PlanesBll planesbll = new PlanesBll();
            gim_planes planesdal = new gim_planes();
            PlanesUsuarioBll planesusu = new PlanesUsuarioBll();
            gim_planes_usuario ulpu = new gim_planes_usuario();
            // When simultaneous plans are allowed both previous-plan records are null, so the new
            // plan is dated from now or the chosen start rather than queued after the last expiry.
            if (!bitPermitirPlanessimultaneos)
            {
                ulpu = planesusu.GetUltimoPlanDelCliente(strid, cdgimnasio);
            } else
            {
                ulpu = null;
            }
            PlanesUsuarioEspecialBll planesuesp = new PlanesUsuarioEspecialBll();
            gim_planes_usuario_especiales ulpuesp = new gim_planes_usuario_especiales();
            if (!bitPermitirPlanessimultaneos)
            {
                ulpuesp = planesuesp.GetUltimoPlanDelCliente(strid, cdgimnasio);
            } else
            {
                ulpuesp = null;
            }

            idplan = plan;
            DateTime UltFechaFin = DateTime.Now;

            // UltFechaFin becomes the later of the two expiry dates, date part only; on a tie both
            // branches assign the same value, and with neither plan it stays at the call time.
            // Example: regular plan ending 10/05, special ending 20/05 → 20/05.
            if (ulpu != null && ulpuesp != null)
            {
                DateTime dpu = Convert.ToDateTime(ulpu.plusu_fecha_vcto);
                DateTime dpuesu = Convert.ToDateTime(ulpuesp.plusu_fecha_vcto);


                if (dpu.Date >= dpuesu.Date)
                {
                    UltFechaFin = dpu.Date;
                }
                if (dpuesu.Date >= dpu.Date)
                {
                    UltFechaFin = dpuesu.Date;
                }
            }
            if (ulpu != null && ulpuesp == null)
            {
                UltFechaFin = Convert.ToDateTime(ulpu.plusu_fecha_vcto).Date;
            }
            if (ulpu == null && ulpuesp != null)
            {
                UltFechaFin = Convert.ToDateTime(ulpuesp.plusu_fecha_vcto).Date;
            }

            // An expiry already in the past is treated as today, and ulpu is cleared so the
            // end-date calculations below, which run only while ulpu is null, still produce a
            // date.
            if (UltFechaFin.Date < DateTime.Now.Date)
            {
                UltFechaFin = DateTime.Now.Date;
                ulpu = null;
                if (getidplan == "0")
                {
                    idplan = 0;
                }
            }

            DateTime UltFin = DateTime.Now.Date;

            DateTime fila_fecha_inicio = DateTime.Now;
            DateTime fila_fecha_inicio_sin_hora;
            DateTime fila_fecha_fin = DateTime.Now;
            DateTime fila_fecha_fin_sin_hora;
            DateTime ultimafecha;
            DateTime fecha_inicio;

            // An empty getfechainicio means today; any other value must parse as a date or
            // Convert.ToDateTime throws.
            fecha_inicio = (getfechainicio == "") ? System.DateTime.Now.Date : Convert.ToDateTime(getfechainicio);

            ultimafecha = fecha_inicio.Date;

            // SI LA FECHA DE INICIO ES MAYOR A LA FECHA ACTUAL, CARGAR CON ESA INICIO

            if (ultimafecha.Date > DateTime.Now.Date)
            {
                // When the start is not in the future, fila_fecha_inicio keeps DateTime.Now
                // including the time of day; only its formatted date reaches the output.
                fila_fecha_inicio = fecha_inicio;
                fila_fecha_inicio_sin_hora = fecha_inicio;

            }

            //CARGAR DATOS DEL GIMNASIO

            GimnasioBll gymBll = new GimnasioBll();
            gim_gimnasio gymDal = new gim_gimnasio();
            gymDal = gymBll.GetGymById(cdgimnasio);

            bool ConservaIgualFechaInicio;
            // Without a gym record ConservaIgualFechaInicio defaults to true; with one, a null
            // flag counts as false. When true, the month-based end dates below are pulled back one
            // day.
            if (gymDal == null)
            {
                ConservaIgualFechaInicio = true;
            }
            else
            {
                ConservaIgualFechaInicio = (gymDal.gim_ConservaIgualFechaInicio.HasValue && gymDal.gim_ConservaIgualFechaInicio.Value) ? true : false;
            }

            //CARGAR DATOS DE LA CONFIGURACIÓN DEL GIMNASIO
            ConfiguracionBll configbll = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion configDal = new tblConfiguracion();
            configDal = configbll.GetConfiguration(cdgimnasio);

            int ultimodiadelmes = 0;
            DateTime fechain = DateTime.Now;
            DateTime p1stmonth = new DateTime(fechain.Year, fechain.Month, 1);
            DateTime ultdelmes = DateTime.Now;

            // ultimodiadelmes stays 0 when there is no configuration or specificDayMonth is null.
            if (configDal != null)
            {
                ultimodiadelmes = (configDal.specificDayMonth == null) ? 0 : Convert.ToInt32(configDal.specificDayMonth);
            }

            // 31 is replaced by the real last day of the current month, e.g. 30 in April. A value
            // from 28 to 30 is replaced only in February, by 28 or 29 (e.g. 30 in a leap February
            // → 29); other months keep 28, 29 or 30 as configured.
            if (ultimodiadelmes == 31)
            {
                ultdelmes = p1stmonth.AddMonths(1).AddDays(-1);
                ultimodiadelmes = ultdelmes.Day;
            }
            else if (ultimodiadelmes >= 28)
            {
                ultdelmes = p1stmonth.AddMonths(1).AddDays(-1);

                if (ultdelmes.Month == 2)
                {
                    ultimodiadelmes = ultdelmes.Day;
                }
            }
            // restadias is the absolute distance between the configured day and today's day of the
            // month, e.g. configured 15 with today the 10th → 5, and today the 20th → 5 as well.
            // It is measured from today, not from fila_fecha_inicio.
            int restadias = ultimodiadelmes - fechain.Day;
            restadias = restadias < 0 ? restadias * -1 : restadias;

            ///////////////////////////////
            if (idplan > 0 && idplan != 999)
            {
                 
                // Plan logic runs only for a positive idplan other than 999.
                planesdal = planesbll.GetPlanByIdPlan(idplan, cdgimnasio);

                planesdal = planesbll.GetPlanByIdPlan(idplan, cdgimnasio);
                if (planesdal != null)
                {
                    bool planes_simultaneos = planesdal.pla_permitir_simultaneos;
                    planestipos = planesdal.pla_tipo;
                    planestipoMensualidad = planesdal.pla_tipoMensualidad;
                    // Each plan field is converted through its string form, an empty string giving
                    // 0 or false.
                    planescantidad = (planesdal.pla_cantidad.ToString() == null) ? 0 : (planesdal.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_cantidad.ToString());
                    planesvigencia = (planesdal.pla_vigencia.ToString() == null) ? 0 : (planesdal.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_vigencia.ToString());
                    planesesquemap = (planesdal.pla_boolesquemapuntos.ToString() == null) ? false : (planesdal.pla_boolesquemapuntos.ToString() == "") ? false : Convert.ToBoolean(planesdal.pla_boolesquemapuntos.ToString());
                    planespuntos = (planesdal.pla_intpuntos.ToString() == null) ? 0 : (planesdal.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_intpuntos.ToString());
                    planescanttique = (planesdal.pla_can_tiq_spi.ToString() == null) ? 0 : (planesdal.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_can_tiq_spi.ToString());

                    if (planestipos != string.Empty)
                    {

                        #region PARA LOS QUE RENUEVAN O SON COMPARTIDOS

                        // A plan allowing simultaneous use restarts at the chosen future date or
                        // at now, disregarding any earlier expiry. Otherwise the start moves to
                        // fecha_inicio only when that date is after the last expiry; if not,
                        // fila_fecha_inicio keeps its earlier value.
                        if (planes_simultaneos)
                        {
                            if (fecha_inicio.Date > DateTime.Now.Date)
                            {
                                UltFechaFin = fecha_inicio;
                                fila_fecha_inicio = fecha_inicio;
                            }
                            else
                            {
                                UltFechaFin = System.DateTime.Now;
                                fila_fecha_inicio = System.DateTime.Now;
                            }
                        }

                        else
                        {
                            if (fecha_inicio.Date > UltFechaFin.Date)
                            {
                                UltFechaFin = fecha_inicio;
                                fila_fecha_inicio = fecha_inicio;
                            }

                        }

                        #endregion PARA LOS QUE RENUEVAN O SON COMPARTIDOS

                        // Type "M" counts in days (sub-mode "D") or months (sub-mode "M"). Both
                        // sub-modes compute an end only while ulpu is null; otherwise planesF_F
                        // stays at the call time.
                        if (planestipos.Trim() == "M")
                        {
                            calcularAdia = planescantidad;
                            if (planestipoMensualidad.Trim() == "D")
                            {
                                if (ulpu == null)
                                {
                                    TimeSpan difFechas = planesF_F - fila_fecha_inicio;
                                    // The three cases compare the start day with the configured
                                    // day. Same day: the end is start + 1 + planescantidad ×
                                    // (units − 1) days, e.g. a 30-day plan sold 3 times → 61 days
                                    // after the start; 0 or fewer units count as one.
                                    if (ultimodiadelmes == fila_fecha_inicio.Day)
                                    {
                                        calcularAdia = (cantidadvent == 1) ? 1 : ((cantidadvent > 1) ? (1 + (planescantidad * (cantidadvent - 1))) : 1);
                                        planesF_F = fila_fecha_inicio.AddDays(calcularAdia);
                                    }
                                    else if (ultimodiadelmes < fila_fecha_inicio.Day)
                                    {
                                        // Start day past the configured day: the end is start +
                                        // planescantidad days, capped at the configured day of
                                        // next month counted from today, and calcularAdia is then
                                        // recomputed as planescantidad × (units − 1) for the
                                        // reported value only. ultimodiadelmes must be a day that
                                        // exists in next month, otherwise the DateTime constructor
                                        // throws ArgumentOutOfRangeException.
                                        int anho = System.DateTime.Now.AddMonths(1).Year;
                                        DateTime primerdia = new DateTime(anho, System.DateTime.Now.AddMonths(1).Month, ultimodiadelmes);
                                        planesF_F = fila_fecha_inicio.AddDays(calcularAdia);
                                        if (planesF_F.Date > primerdia.Date)
                                        {
                                            planesF_F = primerdia;
                                        }
                                        calcularAdia = (cantidadvent == 1) ? 0 : ((cantidadvent > 1) ? (planescantidad * (cantidadvent - 1)) : 1);
                                    }
                                    else
                                    {
                                        // Start day before the configured day: the end is start +
                                        // restadias days, so it lands on the configured day when
                                        // the start is today, e.g. configured 15, start today the
                                        // 10th → end the 15th. calcularAdia is again recomputed
                                        // only for reporting.
                                        calcularAdia = (cantidadvent == 1) ? 0 : ((cantidadvent > 1) ? (planescantidad * (cantidadvent - 1)) : 1);
                                        planesF_F = fila_fecha_inicio.AddDays(restadias);
                                    }
                                    difFechas = planesF_F - fila_fecha_inicio;
                                }
                            }

                            if (planestipoMensualidad.Trim() == "M")
                            {
                                // calcularAdia is the number of months beyond the first: units − 1
                                // for 2 or more, 0 for one unit, and the unit count itself (0 or
                                // negative) otherwise.
                                calcularAdia = (cantidadvent > 1) ? (cantidadvent - 1) : ((cantidadvent == 1) ? 0 : cantidadvent);
                                if (ulpu == null)
                                {
                                    // A simultaneous plan starts the day after fila_fecha_inicio,
                                    // and that shifted date is the one reported as the start.
                                    if (planes_simultaneos)
                                    {
                                        fila_fecha_inicio = fila_fecha_inicio.AddDays(1);
                                    }
                                    TimeSpan difFechas = planesF_F - fila_fecha_inicio;
                                    // Same day: end = start + 1 day + calcularAdia months, minus
                                    // one day when ConservaIgualFechaInicio; e.g. start the 15th
                                    // with configured 15 and 3 units → the 16th two months later,
                                    // or the 15th.
                                    if (ultimodiadelmes == fila_fecha_inicio.Day)
                                    {
                                        planesF_F = fila_fecha_inicio.AddDays(1);
                                        if (ConservaIgualFechaInicio)
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia).AddDays(-1);
                                        }
                                        else
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia);
                                        }
                                    }
                                    else if (ultimodiadelmes < fila_fecha_inicio.Day)
                                    {
                                        // Start day past the configured day: the first period runs
                                        // one month from the start, capped at the configured day
                                        // of next month relative to today, then extra months
                                        // follow. Example: configured 5, start today 20 March →
                                        // capped at 5 April; 2 units → 5 May, or 4 May with
                                        // ConservaIgualFechaInicio.
                                        int anho = System.DateTime.Now.AddMonths(1).Year;
                                        DateTime primerdia = new DateTime(anho, System.DateTime.Now.AddMonths(1).Month, ultimodiadelmes);
                                        planesF_F = fila_fecha_inicio.AddMonths(1);
                                        if (planesF_F.Date > primerdia.Date)
                                        {
                                            planesF_F = primerdia;
                                        }
                                        if (ConservaIgualFechaInicio)
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia).AddDays(-1);
                                        }
                                        else
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia);
                                        }
                                    }
                                    else
                                    {
                                        // Start day before the configured day: the first period
                                        // ends after restadias days, then extra months follow.
                                        // Example: configured 15, start today 10 March, 3 units →
                                        // 15 March + 2 months = 15 May, or 14 May with
                                        // ConservaIgualFechaInicio.
                                        planesF_F = fila_fecha_inicio.AddDays(restadias);
                                        if (ConservaIgualFechaInicio)
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia).AddDays(-1);
                                        }
                                        else
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia);
                                        }
                                    }

                                    difFechas = planesF_F - fila_fecha_inicio;
                                }
                            }
                        }
                        else if (planestipos.Trim() == "T")
                        {
                            // Both nullable flags count as false when null. The day flag is
                            // checked first, so with both set only the day logic runs, and with
                            // neither set no end date is computed.
                            bool planesF_D = Convert.ToBoolean((planesdal.pla_tiquetera_dias == null) ? false : planesdal.pla_tiquetera_dias);
                            bool planesF_M = Convert.ToBoolean((planesdal.pla_tiquetera_mes == null) ? false : planesdal.pla_tiquetera_mes);
                            // Day-based "T" plans use planesvigencia in place of planescantidad
                            // and otherwise follow the same three cases as sub-mode "D" above.
                            calcularAdia = planesvigencia;

                            if (planesF_D)
                            {
                                if (ulpu == null)
                                {
                                    if (ultimodiadelmes == fila_fecha_inicio.Day)
                                    {

                                        calcularAdia = (cantidadvent == 1) ? 1 : ((cantidadvent > 1) ? (1 + (calcularAdia * (cantidadvent - 1))) : 1);
                                        planesF_F = fila_fecha_inicio.AddDays(calcularAdia);
                                    }
                                    else if (ultimodiadelmes < fila_fecha_inicio.Day)
                                    {
                                        int anho = System.DateTime.Now.AddMonths(1).Year;
                                        DateTime primerdia = new DateTime(anho, System.DateTime.Now.AddMonths(1).Month, ultimodiadelmes);
                                        planesF_F = fila_fecha_inicio.AddDays(calcularAdia);
                                        if (planesF_F.Date > primerdia.Date)
                                        {
                                            planesF_F = primerdia;
                                        }
                                        calcularAdia = (cantidadvent == 1) ? 0 : ((cantidadvent > 1) ? (calcularAdia * (cantidadvent - 1)) : 1);
                                    }
                                    else
                                    {
                                        calcularAdia = (cantidadvent == 1) ? 0 : ((cantidadvent > 1) ? (calcularAdia * (cantidadvent - 1)) : 1);
                                        planesF_F = fila_fecha_inicio.AddDays(restadias);
                                    }

                                }
                            }
                            else if (planesF_M)
                            {

                                // Month-based "T" plans mirror sub-mode "M": only the unit count
                                // sets the extra months, and planesvigencia plays no part.
                                calcularAdia = (cantidadvent > 1) ? (cantidadvent - 1) : ((cantidadvent == 1) ? 0 : cantidadvent);
                                if (ulpu == null)
                                {
                                    if (planes_simultaneos)
                                    {
                                        fila_fecha_inicio = fila_fecha_inicio.AddDays(1);
                                    }

                                    TimeSpan difFechas = planesF_F - fila_fecha_inicio;
                                    if (ultimodiadelmes == fila_fecha_inicio.Day)
                                    {
                                        planesF_F = fila_fecha_inicio.AddDays(1);
                                        if (ConservaIgualFechaInicio)
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia).AddDays(-1);
                                        }
                                        else
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia);
                                        }
                                    }
                                    else if (ultimodiadelmes < fila_fecha_inicio.Day)
                                    {
                                        int anho = System.DateTime.Now.AddMonths(1).Year;
                                        DateTime primerdia = new DateTime(anho, System.DateTime.Now.AddMonths(1).Month, ultimodiadelmes);
                                        planesF_F = fila_fecha_inicio.AddMonths(1);
                                        if (planesF_F.Date > primerdia.Date)
                                        {
                                            planesF_F = primerdia;
                                        }
                                        if (ConservaIgualFechaInicio)
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia).AddDays(-1);
                                        }
                                        else
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia);
                                        }
                                    }
                                    else
                                    {
                                        planesF_F = fila_fecha_inicio.AddDays(restadias);
                                        if (ConservaIgualFechaInicio)
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia).AddDays(-1);
                                        }
                                        else
                                        {
                                            planesF_F = planesF_F.AddMonths(calcularAdia);
                                        }
                                    }
                                    difFechas = planesF_F - fila_fecha_inicio;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A plan with an empty type code is reported the same way as a missing
                        // plan.
                        throw new Exception("El plan no existe");
                    }
                }
                else
                {
                    if (idplan != 999)
                    {
                        throw new Exception("El plan no existe");
                    }
                }
            }


            // The single output row carries dd/MM/yyyy strings. diasvence is the whole days from
            // now to the end, truncated toward zero by TimeSpan.Days, so an end later today gives
            // 0 and a past end a negative number.
            DatosFechas df = new DatosFechas();
            df.cc = strid;
            df.cliente = "";
            df.fechafin = planesF_F.ToString("dd/MM/yyyy");
            df.fechainicio = fila_fecha_inicio.ToString("dd/MM/yyyy");
            TimeSpan dif = planesF_F - System.DateTime.Now; double dias = (double)dif.Days;
            // diasVigencia carries the last calcularAdia value, which depends on the branch: extra
            // days or extra months, not necessarily the span between the two dates.
            df.diasVigencia = calcularAdia;
            df.diasvence = dias.ToString();
            // fact and the three plan fields all receive the same dia_numero_actual.
            df.fact = resolucion.dia_numero_actual.ToString();
            df.plandias = resolucion.dia_numero_actual.ToString();
            df.plantipodePlan = resolucion.dia_numero_actual.ToString();
            df.plantiquetes = resolucion.dia_numero_actual.ToString();
            ListCambiarFechas.Add(df);
            return ListCambiarFechas;
        }
        /// <summary>
        /// Returns a one-row list with start and end dates for plan getidplan that follow on from
        /// the client's latest regular and special plans, with no configured month day involved.
        /// Day-based plans end after an inclusive count of days and month-based plans after whole
        /// months. bitPlanAnidado narrows the special-plan lookup to the given plan within package
        /// cdPlanPaquete. Throws when the resolution or plan cannot be found.
        /// </summary>
        private static List<DatosFechas> ListaFechaFinIni_Esp(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, bool fechaInicioHoy, bool bitPlanAnidado, int cdPlanPaquete)
        {
            gim_dian resolucion = new gim_dian();
            resolucion = dian(false);
            if (resolucion == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }

            DateTime fechaINImax = System.DateTime.Now;

            string strid = Convert.ToString(getidentificacion);
            int plan = Convert.ToInt32(getidplan);
            int idplan = 0;
            string planestipos = string.Empty;
            string planestipoMensualidad = string.Empty;
            int planescantidad = 0;
            int planesvigencia = 0;
            bool planesesquemap = false;
            int planespuntos = 0;
            int planescanttique = 0;
            int agregarDias = 0;

            idplan = plan;

            List<DatosFechas> ListCambiarFechas = new List<DatosFechas>();

            PlanesBll planesbll = new PlanesBll();
            gim_planes planesdal = new gim_planes();
            PlanesUsuarioBll planesusu = new PlanesUsuarioBll();
            gim_planes_usuario ulpu = new gim_planes_usuario();
            // The regular lookup runs only when fechaInicioHoy is false. The special lookup runs
            // when fechaInicioHoy is false and no nesting is requested; with bitPlanAnidado the
            // package-specific lookup runs instead, regardless of fechaInicioHoy.
            if (!fechaInicioHoy)
            {
                ulpu = planesusu.GetUltimoPlanDelCliente(strid, cdgimnasio);
            }
            PlanesUsuarioEspecialBll planesuesp = new PlanesUsuarioEspecialBll();
            gim_planes_usuario_especiales ulpuesp = new gim_planes_usuario_especiales();
            if (!fechaInicioHoy && !bitPlanAnidado)
            {
                ulpuesp = planesuesp.GetUltimoPlanDelCliente(strid, cdgimnasio);
            }
            if (bitPlanAnidado)
            {
                ulpuesp = planesuesp.GetUltimoPlanDelClientebyPlan(strid, cdgimnasio, idplan, cdPlanPaquete);
            }


            DateTime UltFechaFin = DateTime.Now;

            // The later of the two expiries, date part only, as in ListCambiarFechasProrrateo;
            // here a past expiry is not moved to today, and the branches below compare it with
            // today themselves.
            if (ulpu != null && ulpuesp != null)
            {
                DateTime dpu = Convert.ToDateTime(ulpu.plusu_fecha_vcto);
                DateTime dpuesu = Convert.ToDateTime(ulpuesp.plusu_fecha_vcto);


                if (dpu.Date >= dpuesu.Date)
                {
                    UltFechaFin = dpu.Date;
                }
                if (dpuesu.Date >= dpu.Date)
                {
                    UltFechaFin = dpuesu.Date;
                }
            }
            if (ulpu != null && ulpuesp == null)
            {
                UltFechaFin = Convert.ToDateTime(ulpu.plusu_fecha_vcto).Date;
            }
            if (ulpu == null && ulpuesp != null)
            {
                UltFechaFin = Convert.ToDateTime(ulpuesp.plusu_fecha_vcto).Date;
            }

            DateTime UltFin = DateTime.Now.Date;

            DateTime fila_fecha_inicio = DateTime.Now;
            DateTime fila_fecha_inicio_sin_hora;
            DateTime fila_fecha_fin = DateTime.Now;
            DateTime fila_fecha_fin_sin_hora;
            DateTime ultimafecha;
            DateTime fecha_inicio;

            // getfechainicio must parse as a date; an empty string is not mapped to today here.
            // The dates below are computed from fila_fecha_inicio (the call time) or from
            // UltFechaFin.
            fecha_inicio = Convert.ToDateTime(getfechainicio);

            ultimafecha = fecha_inicio.Date;

            ///////////////////////////////
            if (idplan > 0)
            {
                planesdal = planesbll.GetPlanByIdPlan(idplan, cdgimnasio);
                if (planesdal != null)
                {
                    planestipos = planesdal.pla_tipo;
                    planestipoMensualidad = planesdal.pla_tipoMensualidad;
                    planescantidad = (planesdal.pla_cantidad.ToString() == null) ? 0 : (planesdal.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_cantidad.ToString());
                    planesvigencia = (planesdal.pla_vigencia.ToString() == null) ? 0 : (planesdal.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_vigencia.ToString());
                    planesesquemap = (planesdal.pla_boolesquemapuntos.ToString() == null) ? false : (planesdal.pla_boolesquemapuntos.ToString() == "") ? false : Convert.ToBoolean(planesdal.pla_boolesquemapuntos.ToString());
                    planespuntos = (planesdal.pla_intpuntos.ToString() == null) ? 0 : (planesdal.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_intpuntos.ToString());
                    planescanttique = (planesdal.pla_can_tiq_spi.ToString() == null) ? 0 : (planesdal.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_can_tiq_spi.ToString());

                    if (planestipos != string.Empty)
                    {
                        // agregarDias starts as the plan quantity; month branches overwrite it
                        // with the real day span, while day branches keep the count.
                        agregarDias = planescantidad;

                        if (planestipos.Trim() == "M")
                        {
                            // VISITA DIARIAAAAA

                            if (planestipoMensualidad.Trim() == "D")
                            {

                                // With no previous plan the count is inclusive: a 30-day plan
                                // starting 1 March ends 30 March (start + 29 days).
                                if (ulpu == null && ulpuesp == null)
                                {
                                    fila_fecha_fin = fila_fecha_inicio.AddDays(agregarDias - 1);
                                    TimeSpan resdif = fila_fecha_fin - fila_fecha_inicio;
                                }
                                else
                                {
                                    // A previous plan still running today makes the new one start
                                    // on that expiry day and end agregarDias − 1 days later; an
                                    // expired one falls back to starting now.
                                    if (UltFechaFin.Date >= System.DateTime.Now.Date)
                                    {
                                        DateTime fi_min = UltFechaFin;
                                        fila_fecha_fin = fi_min.AddDays(agregarDias - 1);
                                        fila_fecha_inicio = fi_min;
                                    }
                                    else
                                    {
                                        fila_fecha_fin = fila_fecha_inicio.AddDays(agregarDias - 1);
                                    }
                                }
                            }

                            // MENSUALIDADESSSSS

                            if (planestipoMensualidad.Trim() == "M")
                            {
                                // Month plans add whole months and then record the actual number
                                // of days, which follows calendar lengths: one month from 31
                                // January is 28 February (AddMonths clamps), a span of 28 days in
                                // a non-leap year.
                                if (ulpu == null && ulpuesp == null)
                                {
                                    fila_fecha_fin = fila_fecha_inicio.AddMonths(agregarDias);
                                    agregarDias = (fila_fecha_fin - fila_fecha_inicio).Days;
                                }
                                else
                                {
                                    // A running previous plan moves the start to its expiry, and
                                    // the months are added from there.
                                    if (UltFechaFin.Date >= System.DateTime.Now.Date)
                                    {
                                        DateTime fi_min = UltFechaFin;
                                        fila_fecha_fin = fi_min.AddMonths(agregarDias);
                                        agregarDias = (fila_fecha_fin - fi_min).Days;
                                        fila_fecha_inicio = fi_min;
                                    }
                                    else
                                    {
                                        fila_fecha_fin = fila_fecha_inicio.AddMonths(planescantidad);
                                        agregarDias = (fila_fecha_fin - fila_fecha_inicio).Days;
                                    }
                                }
                            }
                        }

                        // SI ES TIQUETERAAAA

                        else if (planestipos.Trim() == "T")
                        {
                            // Null flags count as false; the day flag is checked first, and with
                            // neither set the end stays at the call time.
                            bool planestiqueteradias = Convert.ToBoolean((planesdal.pla_tiquetera_dias == null) ? false : planesdal.pla_tiquetera_dias);
                            bool planestiqueteramensual = Convert.ToBoolean((planesdal.pla_tiquetera_mes == null) ? false : planesdal.pla_tiquetera_mes);

                            // POR DIAS
                            if (planestiqueteradias)
                            {
                                // Day tickets use planesvigencia, with the same inclusive count
                                // and follow-on rules as the day plans above.
                                agregarDias = planesvigencia;
                                if (ulpu == null && ulpuesp == null)
                                {
                                    fila_fecha_fin = fila_fecha_inicio.AddDays(agregarDias - 1);
                                    TimeSpan resdif = fila_fecha_fin - fila_fecha_inicio;
                                }
                                else
                                {
                                    if (UltFechaFin.Date >= System.DateTime.Now.Date)
                                    {
                                        // fi_min is date-only because UltFechaFin was taken with
                                        // .Date.
                                        DateTime fi_min = UltFechaFin;
                                        fila_fecha_fin = fi_min.AddDays(agregarDias - 1);
                                        fila_fecha_inicio = fi_min;
                                    }
                                    else
                                    {
                                        fila_fecha_fin = fila_fecha_inicio.AddDays(agregarDias - 1);
                                    }
                                }
                            }
                            else if (planestiqueteramensual)
                            {
                                // Month tickets keep agregarDias from planescantidad, not
                                // planesvigencia, and follow the same rules as the month plans.
                                if (ulpu == null && ulpuesp == null)
                                {
                                    fila_fecha_fin = fila_fecha_inicio.AddMonths(agregarDias);
                                    agregarDias = (fila_fecha_fin - fila_fecha_inicio).Days;
                                }
                                else
                                {
                                    if (UltFechaFin.Date >= System.DateTime.Now.Date)
                                    {
                                        DateTime fi_min = UltFechaFin;
                                        fila_fecha_fin = fi_min.AddMonths(agregarDias);
                                        agregarDias = (fila_fecha_fin - fi_min).Days;
                                        fila_fecha_inicio = fi_min;
                                    }
                                    else
                                    {
                                        fila_fecha_fin = fila_fecha_inicio.AddMonths(planescantidad);
                                        agregarDias = (fila_fecha_fin - fila_fecha_inicio).Days;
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
                    throw new Exception("El plan no existe");
                }

            }

            // diasVigencia is the inclusive count for day plans (e.g. 30) but the span in days for
            // month plans; diasvence truncates the time left until the end to whole days.
            DatosFechas df = new DatosFechas();
            df.cc = strid;
            df.cliente = "";
            df.fechafin = fila_fecha_fin.ToString("dd/MM/yyyy");
            df.fechainicio = fila_fecha_inicio.ToString("dd/MM/yyyy");
            TimeSpan dif = fila_fecha_fin - System.DateTime.Now; double dias = (double)dif.Days;
            df.diasVigencia = agregarDias;
            df.diasvence = dias.ToString();
            df.fact = resolucion.dia_numero_actual.ToString();
            ListCambiarFechas.Add(df);
            return ListCambiarFechas;
        }
        /// <summary>
        /// Returns only the end date for cantidadvend units of plan getidplan starting on
        /// getfechainicio, without looking at the client's previous plans or any configured day of
        /// the month. Day-based quantities are multiplied by the units sold and counted
        /// inclusively; month-based ones add that many months. A non-positive idplan, or a plan
        /// whose type and flags match no branch, returns the call time. Throws when the resolution
        /// or plan is missing or the date fails to parse.
        /// </summary>
        public static DateTime FechasFinAsign(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadvend)
        {
            gim_dian resolucion = new gim_dian();
            resolucion = dian(false);
            if (resolucion == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }

            string strid = Convert.ToString(getidentificacion);
            int plan = Convert.ToInt32(getidplan);
            int idplan = 0;
            string planestipos = string.Empty;
            string planestipoMensualidad = string.Empty;
            int planescantidad = 0;
            int planesvigencia = 0;
            bool planesesquemap = false;
            int planespuntos = 0;
            int planescanttique = 0;

            List<DatosGenCliente> ListCambiarFechas = new List<DatosGenCliente>();

            PlanesBll planesbll = new PlanesBll(cdgimnasio);
            gim_planes planesdal = new gim_planes();
            PlanesUsuarioBll planesusu = new PlanesUsuarioBll(cdgimnasio);

            idplan = plan;

            DateTime fila_fecha_fin = System.DateTime.Now;
            DateTime Ulfinal = System.DateTime.Now;
            DateTime fecha_fin = System.DateTime.Now;
            DateTime fecha_inicio = Convert.ToDateTime(getfechainicio);
            DateTime fecha_inicio_e = System.DateTime.Now;
            DateTime fecha_inicio_csv = fecha_inicio;
            if (idplan > 0)
            {
                planesdal = planesbll.GetPlanByIdPlan(idplan, cdgimnasio);
                if (planesdal != null)
                {
                    planestipos = planesdal.pla_tipo;
                    planestipoMensualidad = planesdal.pla_tipoMensualidad;
                    planescantidad = (planesdal.pla_cantidad.ToString() == null) ? 0 : (planesdal.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_cantidad.ToString());
                    planesvigencia = (planesdal.pla_vigencia.ToString() == null) ? 0 : (planesdal.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_vigencia.ToString());
                    planesesquemap = (planesdal.pla_boolesquemapuntos.ToString() == null) ? false : (planesdal.pla_boolesquemapuntos.ToString() == "") ? false : Convert.ToBoolean(planesdal.pla_boolesquemapuntos.ToString());
                    planespuntos = (planesdal.pla_intpuntos.ToString() == null) ? 0 : (planesdal.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_intpuntos.ToString());
                    planescanttique = (planesdal.pla_can_tiq_spi.ToString() == null) ? 0 : (planesdal.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_can_tiq_spi.ToString());
                    // The plan quantity is scaled by the units sold, e.g. a 30-day plan sold twice
                    // gives 60.
                    int agregarDias = 0;
                    // SI INGRESA CANTIDAD DE TIQUETES O MENSUALIDAD
                    agregarDias = planescantidad * cantidadvend;

                    if (planestipos != string.Empty)
                    {

                        // SI ES MENSUALIDAD

                        if (planestipos.Trim() == "M")
                        {
                            // visita DIARIAAAAA

                            if (planestipoMensualidad.Trim() == "D")
                            {
                                // Inclusive count: 60 days from 1 March ends 29 April (start +
                                // 59). A cantidadvend of 0 gives an end one day before the start.
                                fila_fecha_fin = fecha_inicio_csv.AddDays(agregarDias - 1);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
                            }

                            // MENSUALIDADESSSSS

                            if (planestipoMensualidad.Trim() == "M")
                            {
                                // Months are added directly: quantity 1 × 3 units from 15 January
                                // ends 15 April.
                                fila_fecha_fin = fecha_inicio_csv.AddMonths(agregarDias);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
                            }
                        }

                        // SI ES TIQUETERAAAA

                        else if (planestipos.Trim() == "T")
                        {
                            // Ticket plans replace the scaled quantity with planesvigencia ×
                            // cantidadvend before branching; null flags count as false and the
                            // days flag is checked first.
                            bool planestiqueteradias = Convert.ToBoolean((planesdal.pla_tiquetera_dias == null) ? false : planesdal.pla_tiquetera_dias);
                            bool planestiqueteramensual = Convert.ToBoolean((planesdal.pla_tiquetera_mes == null) ? false : planesdal.pla_tiquetera_mes);

                            // POR DIAS
                            agregarDias = planesvigencia * cantidadvend;
                            if (planestiqueteradias)
                            {

                                // Same inclusive count as day plans: a validity of 10 sold twice
                                // ends 19 days after the start.
                                fila_fecha_fin = fecha_inicio_csv.AddDays(agregarDias - 1);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
                            }
                            else if (planestiqueteramensual)
                            {
                                // Here the validity is read as a number of months, e.g. 2 × 3
                                // units → six months after the start.
                                fila_fecha_fin = fecha_inicio_csv.AddMonths(agregarDias);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;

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
                    throw new Exception("El plan no existe");
                }

            }
            DatosGenCliente df = new DatosGenCliente();
            df.cc = strid;
            df.cliente = "";
            df.fechafin = fila_fecha_fin.ToString("dd/MM/yyyy");
            df.fechainicio = fecha_inicio_csv.ToString("dd/MM/yyyy");
            TimeSpan dif = fila_fecha_fin - System.DateTime.Now; double dias = (double)dif.Days;
            df.diasvence = dias.ToString();
            df.fact = resolucion.dia_numero_actual.ToString();
            df.resolucion = resolucion.dia_codigo.ToString();
            ListCambiarFechas.Add(df);

            // Only the end date is returned; when no branch ran it is the call time.
            return fila_fecha_fin;

        }

        /// <summary>
        /// Computes the same end date as FechasFinAsign, with identical branching and scaling, but
        /// never calls dian(false), so a missing billing resolution does not stop it. A missing
        /// plan or an unparseable date still throws.
        /// </summary>
        public static DateTime FechasFinAsign_Esp(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadvend)
        {
            gim_dian resolucion = new gim_dian();

            string strid = Convert.ToString(getidentificacion);
            int plan = Convert.ToInt32(getidplan);
            int idplan = 0;
            string planestipos = string.Empty;
            string planestipoMensualidad = string.Empty;
            int planescantidad = 0;
            int planesvigencia = 0;
            bool planesesquemap = false;
            int planespuntos = 0;
            int planescanttique = 0;

            PlanesBll planesbll = new PlanesBll(cdgimnasio);
            gim_planes planesdal = new gim_planes();
            PlanesUsuarioBll planesusu = new PlanesUsuarioBll(cdgimnasio);

            idplan = plan;

            DateTime fila_fecha_fin = System.DateTime.Now;
            DateTime Ulfinal = System.DateTime.Now;
            DateTime fecha_fin = System.DateTime.Now;
            DateTime fecha_inicio = Convert.ToDateTime(getfechainicio);
            DateTime fecha_inicio_e = System.DateTime.Now;
            DateTime fecha_inicio_csv = fecha_inicio;

            if (idplan > 0)
            {
                planesdal = planesbll.GetPlanByIdPlan(idplan, cdgimnasio);
                if (planesdal != null)
                {
                    planestipos = planesdal.pla_tipo;
                    planestipoMensualidad = planesdal.pla_tipoMensualidad;
                    planescantidad = (planesdal.pla_cantidad.ToString() == null) ? 0 : (planesdal.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_cantidad.ToString());
                    planesvigencia = (planesdal.pla_vigencia.ToString() == null) ? 0 : (planesdal.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_vigencia.ToString());
                    planesesquemap = (planesdal.pla_boolesquemapuntos.ToString() == null) ? false : (planesdal.pla_boolesquemapuntos.ToString() == "") ? false : Convert.ToBoolean(planesdal.pla_boolesquemapuntos.ToString());
                    planespuntos = (planesdal.pla_intpuntos.ToString() == null) ? 0 : (planesdal.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_intpuntos.ToString());
                    planescanttique = (planesdal.pla_can_tiq_spi.ToString() == null) ? 0 : (planesdal.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(planesdal.pla_can_tiq_spi.ToString());
                    // Same scaling as FechasFinAsign: quantity × units, replaced by planesvigencia
                    // × units for tickets.
                    int agregarDias = 0;
                    // SI INGRESA CANTIDAD DE TIQUETES O MENSUALIDAD
                    agregarDias = planescantidad * cantidadvend;

                    if (planestipos != string.Empty)
                    {
                        // SI ES MENSUALIDAD

                        if (planestipos.Trim() == "M")
                        {
                            // visita DIARIAAAAA

                            if (planestipoMensualidad.Trim() == "D")
                            {
                                // Inclusive day count, so the end is agregarDias − 1 days after
                                // the start.
                                fila_fecha_fin = fecha_inicio_csv.AddDays(agregarDias - 1);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
                            }

                            // MENSUALIDADESSSSS

                            if (planestipoMensualidad.Trim() == "M")
                            {
                                fila_fecha_fin = fecha_inicio_csv.AddMonths(agregarDias);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
                            }
                        }

                        // SI ES TIQUETERAAAA

                        else if (planestipos.Trim() == "T")
                        {
                            // Null flags count as false; the days flag is checked first, and with
                            // neither set the end stays at the call time.
                            bool planestiqueteradias = Convert.ToBoolean((planesdal.pla_tiquetera_dias == null) ? false : planesdal.pla_tiquetera_dias);
                            bool planestiqueteramensual = Convert.ToBoolean((planesdal.pla_tiquetera_mes == null) ? false : planesdal.pla_tiquetera_mes);

                            // POR DIAS
                            agregarDias = planesvigencia * cantidadvend;
                            if (planestiqueteradias)
                            {

                                fila_fecha_fin = fecha_inicio_csv.AddDays(agregarDias - 1);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
                            }
                            else if (planestiqueteramensual)
                            {
                                // Month tickets add planesvigencia × units months to the start.
                                fila_fecha_fin = fecha_inicio_csv.AddMonths(agregarDias);
                                agregarDias = (fila_fecha_fin - fecha_inicio_csv).Days;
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

                    throw new Exception("El plan no existe");
                }
            }
            // With a non-positive idplan or no matching branch this is still the call time.
            return fila_fecha_fin;

        }


    }
}
