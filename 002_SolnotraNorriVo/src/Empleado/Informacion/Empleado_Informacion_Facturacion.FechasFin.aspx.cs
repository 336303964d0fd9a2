/*
 * Computes the start and end dates of a plan a client is buying, and the days left until expiry,
 * for the billing page. Each method first calls dian() and throws if it returns null, so nothing
 * is computed without that record. Most methods then read the client's latest plan through
 * PlanesUsuarioBll and load the chosen plan through PlanesBll, then branch on pla_tipo and
 * pla_tipoMensualidad to move the dates. Where a branch looks at the latest plan and it has not
 * yet expired, the new period starts at that expiry date, so purchases stack. The list builders
 * return one DatosGenCliente row with the dates as text plus dia_numero_actual and dia_codigo,
 * while FechasFin and FechasFinAsign return only the end date.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Microsoft.Reporting.WebForms;
namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Builds a one-row list for a client's purchase. The plan comes from getidplan when
        /// positive, otherwise from the client's latest plan. getfechainicio is parsed with
        /// Convert.ToDateTime, so text that fails to parse throws FormatException. diasvence here
        /// is measured against the latest plan's expiry, not the new end date.
        /// </summary>
        private static List<DatosGenCliente> listaDatosGen(int cdgimnasio, string getidentificacion, String getidplan, String getfechainicio)
        {
            try
            {
                gim_dian gim_dian = new gim_dian();
                // The instance created above is replaced by whatever dian() returns. The null
                // check below stops the method before any plan lookup when that result is null.
                gim_dian = dian(); //traigo las resolucion que esta habilitada
                if (gim_dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                String CC = Convert.ToString(getidentificacion);
                int codigoPlan = Convert.ToInt32(getidplan);
                int codigoplan = 0;
                List<DatosGenCliente> lista = new List<DatosGenCliente>();
                var bllPlan = new PlanesBll();
                var planes = new gim_planes();

                var bllGetUltimoPlanDelCliente = new PlanesUsuarioBll();
                var gim_planes_usuario = new gim_planes_usuario();
                // May be null when the client has no plan on record. Every later branch tests for
                // that before reading plusu_fecha_vcto or plusu_codigo_plan.
                gim_planes_usuario = bllGetUltimoPlanDelCliente.GetUltimoPlanDelCliente(CC, cdgimnasio);

                // Example: getidplan "12" uses plan 12. For "0", or for null, which
                // Convert.ToInt32 turns into 0, the latest plan's code is used instead. With no
                // latest plan either, codigoplan stays 0 and all date logic is skipped.
                if (codigoPlan > 0)
                {
                    codigoplan = codigoPlan;
                }
                else
                {
                    if (gim_planes_usuario != null)
                    {
                        codigoplan = Convert.ToInt32(gim_planes_usuario.plusu_codigo_plan);
                    }
                }

                // These defaults are what the row reports when no plan resolves. Both dates then
                // show today. diasvence shows 0, because fechavigencia minus a slightly later
                // DateTime.Now is a fraction of a negative day, and Days truncates it to 0.
                DateTime fecha_inicio = DateTime.Now;
                DateTime fecha_fin = DateTime.Now;
                DateTime fechavigencia = DateTime.Now;
                // Parsed with the current culture. A null string yields DateTime.MinValue, which
                // is always before today, so the start date then falls back to now.
                DateTime fechaInicioPlan = Convert.ToDateTime(getfechainicio);

                if (codigoplan > 0) //maneja los planes normales
                {
                    planes = bllPlan.GetPlanByIdPlan(codigoplan, cdgimnasio);


                    if (planes != null)
                    {
                        int fecha_fin2 = 0;

                        // Compared exactly, without Trim, so any other value, including "M" with
                        // surrounding spaces, goes to the day-based branch below.
                        if (planes.pla_tipo == "M")
                        {
                            //no tiene plan con fecha vencida
                            if (gim_planes_usuario == null)
                            {
                                //fecha plan despues de la fecha actual
                                if (fechaInicioPlan.Date >= fecha_inicio.Date)
                                {
                                    //la fecha del vencimiento, queda configurado, el mismo dia de la inscripcion, para todos los meses.
                                    fecha_fin = fechaInicioPlan.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                    // Example: requested start 31 Jan 2024 with pla_cantidad 1
                                    // gives an end of 29 Feb 2024, since AddMonths clamps to the
                                    // last valid day of the month.
                                    fecha_inicio = fechaInicioPlan;

                                    TimeSpan dias = fecha_fin - fechaInicioPlan;
                                    fecha_fin2 = dias.Days;

                                }
                                else
                                {
                                    // A requested date already in the past is ignored; the period
                                    // runs from the current moment, time of day included.
                                    fecha_fin = fecha_inicio.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                    fecha_fin2 = (fecha_fin - fecha_inicio).Days;
                                }
                            }
                            else
                            {
                                //comparo la fecha de vencimiento del ultimo plan comprado, si es mayor que la fecha actual
                                if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                {

                                    // Stacking case: the new period begins on the old expiry.
                                    // Example: expiry 20 Jun with pla_cantidad 3 gives start 20
                                    // Jun and end 20 Sep. The test above compares against
                                    // DateTime.Now with its time, so an expiry stored at midnight
                                    // today counts as already expired.
                                    fechavigencia = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                    DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                    fecha_fin = VictoUnltPlan.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                    fecha_fin2 = (fecha_fin - VictoUnltPlan).Days;
                                    fecha_inicio = VictoUnltPlan;
                                }
                                else
                                {
                                    // Even when expired, fechavigencia takes the old expiry, so
                                    // diasvence comes out negative. Example: expiry at midnight
                                    // three days ago, checked at 10:00, gives a span of -3 days 10
                                    // hours and Days -3.
                                    fechavigencia = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                    // Once the old plan has lapsed, the period is chosen exactly
                                    // as for a client with no plan: the requested date if it is
                                    // today or later, otherwise now.
                                    if (fechaInicioPlan.Date >= fecha_inicio.Date)
                                    {
                                        fecha_fin = fechaInicioPlan.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                        TimeSpan dias = fecha_fin - fechaInicioPlan;
                                        fecha_inicio = fechaInicioPlan;
                                        fecha_fin2 = dias.Days;
                                    }
                                    else
                                    {
                                        fecha_fin = fecha_inicio.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                        fecha_fin2 = (fecha_fin - fecha_inicio).Days;
                                    }
                                }
                            }


                        }
                        else
                        {
                            // The day-based branch does not consult the latest plan. The end is
                            // the start plus pla_vigencia days with no day subtracted. Example:
                            // start 1 Mar with pla_vigencia 15 gives end 16 Mar.
                            if (fechaInicioPlan.Date >= fecha_inicio.Date)
                            {
                                fecha_inicio = fechaInicioPlan;//no sumo un dia
                                fecha_fin = fecha_inicio.AddDays(double.Parse(planes.pla_vigencia.ToString()));
                                fecha_fin2 = int.Parse(planes.pla_cantidad.ToString());
                            }
                            else
                            {
                                fecha_fin = fecha_inicio.AddDays(double.Parse(planes.pla_vigencia.ToString()));
                                fecha_fin2 = int.Parse(planes.pla_cantidad.ToString());
                            }
                        }
                    }
                }
                DatosGenCliente datosGen = new DatosGenCliente();
                datosGen.cc = CC;
                datosGen.cliente = "";
                // ToShortDateString formats with the current culture, unlike the fixed dd/MM/yyyy
                // pattern used by the other methods.
                datosGen.fechafin = fecha_fin.ToShortDateString();
                datosGen.fechainicio = fecha_inicio.ToShortDateString();
                // Example: fechavigencia 25 Jun 00:00 and now 20 Jun 10:00 give 4 days 14 hours,
                // and Days truncates this to 4.
                TimeSpan diaspardil = fechavigencia - System.DateTime.Now;
                double fevigencia = diaspardil.Days;
                datosGen.diasvence = fevigencia.ToString();
                // fact and resolucion are copied from the record returned by dian() as they stand;
                // nothing here advances or stores the number.
                datosGen.fact = gim_dian.dia_numero_actual.ToString();
                datosGen.resolucion = gim_dian.dia_codigo.ToString();
                lista.Add(datosGen);
                return lista;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Like listaDatosGen, but the plan's length is multiplied by the quantity sold and the
        /// type is read with pla_tipoMensualidad as a subtype. It throws when the plan cannot be
        /// loaded or has an empty type. diasvence is measured from now to the new end date.
        /// </summary>
        private static List<DatosGenCliente> listaDatosGen2(int cdgimnasio, string getidentificacion, String getidplan, String getfechainicio, String getCantidadVent)
        {
            try
            {
                gim_dian gim_dian = new gim_dian();
                gim_dian = dian(); //traigo las resolucion que esta habilitada
                if (gim_dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                // An empty quantity becomes 0. A null one also reaches 0 through Convert.ToInt32.
                // With 0, a day-based plan ends one day before its start and a month-based plan
                // ends on its start.
                if (getCantidadVent == string.Empty) getCantidadVent = "0";
                String CC = Convert.ToString(getidentificacion);
                int codigoPlan = Convert.ToInt32(getidplan);
                int codigoplan = 0;
                int cantidadmeses = Convert.ToInt32(getCantidadVent);
                string tipo = string.Empty;
                string tipomensual = string.Empty;
                int duraciondias = 0;
                int duracionmeses = 0;
                bool boolPuntos = false;
                int puntos = 0;
                int int_can_tiq_spi = 0;
                string precio = string.Empty;
                List<DatosGenCliente> lista = new List<DatosGenCliente>();
                var bllPlan = new PlanesBll();
                var planes = new gim_planes();

                var bllGetUltimoPlanDelCliente = new PlanesUsuarioBll();
                var gim_planes_usuario = new gim_planes_usuario();
                gim_planes_usuario = bllGetUltimoPlanDelCliente.GetUltimoPlanDelCliente(CC, cdgimnasio);

                if (codigoPlan > 0)
                {
                    codigoplan = codigoPlan;
                }
                else
                {
                    if (gim_planes_usuario != null)
                    {
                        codigoplan = Convert.ToInt32(gim_planes_usuario.plusu_codigo_plan);
                    }
                }

                DateTime fecha_inicio = DateTime.Now;
                DateTime fecha_fin = DateTime.Now;
                DateTime fecha_FinPrestamo = DateTime.Now;
                DateTime fechavigencia = DateTime.Now;
                DateTime fechaInicioPlan = Convert.ToDateTime(getfechainicio);
                // The requested start is kept only when it is today or later. A past date is
                // replaced by the current moment before any branch runs.
                if (fechaInicioPlan.Date >= fecha_inicio.Date) fecha_inicio = fechaInicioPlan;


                DateTime FechaHoy = DateTime.Now;


                if (codigoplan > 0) //maneja los planes normales
                {
                    planes = bllPlan.GetPlanByIdPlan(codigoplan, cdgimnasio);

                    if (planes != null)
                    {
                        // pla_cantidad feeds the month-type branches, where it counts days or
                        // months depending on the subtype. pla_vigencia feeds the T branch. Each
                        // converted value falls back to 0 when its text is empty.
                        tipo = planes.pla_tipo;
                        tipomensual = planes.pla_tipoMensualidad;
                        duracionmeses = planes.pla_cantidad.ToString() == null ? 0 : planes.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_cantidad.ToString());
                        duraciondias = planes.pla_vigencia.ToString() == null ? 0 : planes.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_vigencia.ToString());
                        boolPuntos = planes.pla_boolesquemapuntos.ToString() == null ? false : planes.pla_boolesquemapuntos.ToString() == "" ? false : Convert.ToBoolean(planes.pla_boolesquemapuntos.ToString());
                        puntos = planes.pla_intpuntos.ToString() == null ? 0 : planes.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_intpuntos.ToString());
                        int_can_tiq_spi = planes.pla_can_tiq_spi.ToString() == null ? 0 : planes.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_can_tiq_spi.ToString());

                        int duracion = 0;
                        // An empty type throws below. A type other than "M" or "T" after trimming
                        // leaves fecha_fin at now and the row is still returned.
                        if (tipo != string.Empty)
                        {
                            if (tipo.Trim() == "M")
                            {
                                // For subtype "D", pla_cantidad counts days. Subtracting one makes
                                // the end date inclusive. Example: 30 days times quantity 2 is 60,
                                // so a start of 1 Mar 2024 ends on 29 Apr 2024.
                                if (tipomensual.Trim() == "D")
                                {
                                    duracion = duracionmeses * cantidadmeses; //calculo cantidad de dias


                                    if (gim_planes_usuario == null)
                                    {


                                        fecha_fin = fecha_inicio.AddDays(duracion - 1);
                                        TimeSpan fevigencia = fecha_fin - fecha_inicio;//calculo: fecha_fin - fecha_inicio;

                                    }
                                    else
                                    {
                                        // When the latest plan is still current, the new days
                                        // count the old expiry day as their first day, and the
                                        // reported start moves to that expiry.
                                        if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                        {
                                            DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);

                                            fecha_fin = VictoUnltPlan.AddDays(duracion - 1);
                                            fecha_inicio = VictoUnltPlan;
                                        }
                                        else
                                        {
                                            // With the old plan lapsed, the count runs from
                                            // fecha_inicio as already clamped above, either the
                                            // requested date or now.
                                            fecha_fin = fecha_inicio.AddDays(duracion - 1);
                                        }
                                    }
                                }
                                // A separate if rather than else-if. Since a subtype cannot equal
                                // both "D" and "M", at most one block runs. If neither matches,
                                // fecha_fin stays at now.
                                if (tipomensual.Trim() == "M")
                                {
                                    duracion = duracionmeses * cantidadmeses;


                                    if (gim_planes_usuario == null)
                                    {
                                        // Example: pla_cantidad 3 months times quantity 2 is 6, so
                                        // a start of 15 Jan gives an end of 15 Jul, with AddMonths
                                        // clamping short months.
                                        fecha_fin = fecha_inicio.AddMonths(duracion);
                                        TimeSpan diferenciaFechas = fecha_fin - fecha_inicio;
                                    }
                                    else
                                    {
                                        if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                        {
                                            DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                            // Stacking for monthly plans: the extension is added
                                            // to the old expiry, which also becomes the reported
                                            // start.
                                            fecha_fin = VictoUnltPlan.AddMonths(duracion);
                                            TimeSpan diferenciaFechaVencimientoPlan = fecha_fin - VictoUnltPlan;
                                            fecha_inicio = VictoUnltPlan;
                                        }
                                        else
                                        {
                                            fecha_fin = fecha_inicio.AddMonths(duracion);
                                            TimeSpan diferenciaFechasdias = fecha_fin - fecha_inicio;
                                        }
                                    }
                                }
                            }
                            else if (tipo.Trim() == "T")
                            {
                                // Type "T" uses pla_vigencia as its day count instead of
                                // pla_cantidad, multiplied by the quantity sold.
                                duracion = duraciondias * cantidadmeses;

                                if (gim_planes_usuario == null)
                                {
                                    fecha_fin = fecha_inicio.AddDays(duracion - 1);
                                    TimeSpan fevigencia = fecha_fin - fecha_inicio;
                                }
                                else
                                {
                                    if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                    {
                                        DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                        // As in the "D" subtype, a current plan is extended from
                                        // its expiry, with that expiry day counted as day one.
                                        fecha_fin = VictoUnltPlan.AddDays(duracion - 1);
                                        fecha_inicio = VictoUnltPlan;
                                    }
                                    else
                                    {
                                        fecha_fin = fecha_inicio.AddDays(duracion);
                                    }
                                }

                            }
                        }
                        else
                        {
                            // A plan with an empty type and a plan that failed to load raise the
                            // same message, so callers cannot tell the two apart.
                            throw new Exception("El plan no existe");
                        }
                    }
                    else
                    {
                        throw new Exception("El plan no existe");
                    }
                }
                DatosGenCliente datosGen = new DatosGenCliente();
                datosGen.cc = CC;
                datosGen.cliente = "";
                // In a custom format the "/" is replaced by the current culture's date separator,
                // so the output is not fixed to slashes on every server.
                datosGen.fechafin = fecha_fin.ToString("dd/MM/yyyy");
                datosGen.fechainicio = fecha_inicio.ToString("dd/MM/yyyy");
                // Example: end 29 Apr 00:00 and now 1 Mar 10:00 give 58 days 14 hours, reported as
                // 58. An end date already passed gives a negative count.
                TimeSpan diaspardil = fecha_fin - System.DateTime.Now;
                double fevigencia2 = diaspardil.Days;
                datosGen.diasvence = fevigencia2.ToString();
                datosGen.fact = gim_dian.dia_numero_actual.ToString();
                datosGen.resolucion = gim_dian.dia_codigo.ToString();
                lista.Add(datosGen);
                return lista;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same plan and date selection as listaDatosGen2, but for a single unit: the plan's length
        /// is not multiplied by any quantity. The end date is returned as a DateTime that keeps the
        /// time of day of now or of the parsed start.
        /// </summary>
        public static DateTime FechasFin(int cdgimnasio, string getidentificacion, String getidplan, String getfechainicio)
        {
            try
            {
                gim_dian gim_dian = new gim_dian();
                gim_dian = dian(); //traigo las resolucion que esta habilitada
                if (gim_dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                String CC = Convert.ToString(getidentificacion);
                int codigoPlan = Convert.ToInt32(getidplan);
                int codigoplan = 0;
                string tipo = string.Empty;
                string tipomensual = string.Empty;
                int duraciondias = 0;
                int duracionmeses = 0;
                bool boolPuntos = false;
                int puntos = 0;
                int int_can_tiq_spi = 0;
                string precio = string.Empty;
                List<DatosGenCliente> lista = new List<DatosGenCliente>();
                var bllPlan = new PlanesBll();
                var planes = new gim_planes();

                var bllGetUltimoPlanDelCliente = new PlanesUsuarioBll();
                var gim_planes_usuario = new gim_planes_usuario();
                gim_planes_usuario = bllGetUltimoPlanDelCliente.GetUltimoPlanDelCliente(CC, cdgimnasio);

                if (codigoPlan > 0)
                {
                    codigoplan = codigoPlan;
                }
                else
                {
                    if (gim_planes_usuario != null)
                    {
                        codigoplan = Convert.ToInt32(gim_planes_usuario.plusu_codigo_plan);
                    }
                }

                DateTime fecha_inicio = DateTime.Now;
                DateTime fecha_fin = DateTime.Now;
                DateTime fecha_FinPrestamo = DateTime.Now;
                DateTime fechavigencia = DateTime.Now;
                DateTime fechaInicioPlan = Convert.ToDateTime(getfechainicio);
                // Past requested dates are replaced by now here, so every branch below starts from
                // today or later.
                if (fechaInicioPlan.Date >= fecha_inicio.Date) fecha_inicio = fechaInicioPlan;
                DateTime FechaHoy = DateTime.Now;
                if (codigoplan > 0) //maneja los planes normales
                {
                    planes = bllPlan.GetPlanByIdPlan(codigoplan, cdgimnasio);

                    if (planes != null)
                    {
                        tipo = planes.pla_tipo;
                        tipomensual = planes.pla_tipoMensualidad;
                        duracionmeses = planes.pla_cantidad.ToString() == null ? 0 : planes.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_cantidad.ToString());
                        duraciondias = planes.pla_vigencia.ToString() == null ? 0 : planes.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_vigencia.ToString());
                        boolPuntos = planes.pla_boolesquemapuntos.ToString() == null ? false : planes.pla_boolesquemapuntos.ToString() == "" ? false : Convert.ToBoolean(planes.pla_boolesquemapuntos.ToString());
                        puntos = planes.pla_intpuntos.ToString() == null ? 0 : planes.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_intpuntos.ToString());
                        int_can_tiq_spi = planes.pla_can_tiq_spi.ToString() == null ? 0 : planes.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_can_tiq_spi.ToString());
                        int fechfin = 0;
                        if (tipo != string.Empty)
                        {
                            if (tipo.Trim() == "M")
                            {
                                if (tipomensual.Trim() == "D")
                                {
                                    // fechfin first holds the plan's day count for subtype "D". In
                                    // the monthly subtype it is later overwritten with the span
                                    // length.
                                    fechfin = duracionmeses;

                                    if (gim_planes_usuario == null)
                                    {
                                        // Example: pla_cantidad 30 from 1 Mar gives AddDays(29),
                                        // so the end is 30 Mar and the start day counts as the
                                        // first of the 30.
                                        fecha_fin = fecha_inicio.AddDays(fechfin - 1);
                                        TimeSpan fevigencia = fecha_fin - fecha_inicio;//calculo: fecha_fin - fecha_inicio;


                                    }
                                    else
                                    {
                                        if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                        {
                                            DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);

                                            // A current latest plan pushes the period to start at
                                            // its expiry. Example: expiry 10 May with 30 days
                                            // gives an end of 8 Jun.
                                            fecha_fin = VictoUnltPlan.AddDays(fechfin - 1);
                                            fecha_inicio = VictoUnltPlan;
                                        }
                                        else
                                        {
                                            fecha_fin = fecha_inicio.AddDays(fechfin - 1);
                                        }
                                    }
                                }
                                if (tipomensual.Trim() == "M")
                                {
                                    fechfin = duracionmeses;

                                    if (gim_planes_usuario == null)
                                    {
                                        // Example: start 31 Jan 2024 with 1 month gives 29 Feb
                                        // 2024, and the span computed next is 29 days.
                                        fecha_fin = fecha_inicio.AddMonths(fechfin);
                                        fechfin = (fecha_fin - fecha_inicio).Days;

                                    }
                                    else
                                    {
                                        if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                        {

                                            DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                            // The monthly extension counts from the old expiry and
                                            // not from today, so unused time on the current plan
                                            // is kept.
                                            fecha_fin = VictoUnltPlan.AddMonths(fechfin);

                                            fechfin = (fecha_fin - VictoUnltPlan).Days;
                                            fecha_inicio = VictoUnltPlan;
                                        }
                                        else
                                        {
                                            fecha_fin = fecha_inicio.AddMonths(fechfin);

                                            fechfin = (fecha_fin - fecha_inicio).Days;
                                        }
                                    }
                                }
                            }
                            else if (tipo.Trim() == "T")
                            {
                                // For type "T" the day count comes from pla_vigencia, and the same
                                // minus-one inclusive rule applies in every sub-branch.
                                fechfin = duraciondias;

                                if (gim_planes_usuario == null)
                                {

                                    fecha_fin = fecha_inicio.AddDays(fechfin - 1);
                                    TimeSpan fevigencia = fecha_fin - fecha_inicio;//calculo: fecha_fin - fecha_inicio;

                                }
                                else
                                {
                                    if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                    {
                                        DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                        fecha_fin = VictoUnltPlan.AddDays(fechfin - 1);
                                        fecha_inicio = VictoUnltPlan;
                                    }
                                    else
                                    {
                                        fecha_fin = fecha_inicio.AddDays(fechfin - 1);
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
                // The row is filled with the same fields as in the list builders, but only
                // fecha_fin is passed back to the caller.
                DatosGenCliente datosGen = new DatosGenCliente();
                datosGen.cc = CC;
                datosGen.cliente = "";
                datosGen.fechafin = fecha_fin.ToString("dd/MM/yyyy");
                datosGen.fechainicio = fecha_inicio.ToString("dd/MM/yyyy");
                TimeSpan diaspardil = fecha_fin - System.DateTime.Now;
                double fevigencia2 = diaspardil.Days;
                datosGen.diasvence = fevigencia2.ToString();
                datosGen.fact = gim_dian.dia_numero_actual.ToString();
                datosGen.resolucion = gim_dian.dia_codigo.ToString();
                lista.Add(datosGen);
                // If codigoplan resolved to 0, no branch ran and this is the moment captured at
                // the start of the call.
                return fecha_fin;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Computes an end date without looking at the client's plan history. The period always
        /// starts at the parsed getfechainicio, even one in the past, and the plan's length is
        /// multiplied by cantidadvend. It throws when the plan is missing or has an empty type.
        /// </summary>
        public static DateTime FechasFinAsign(int cdgimnasio, string getidentificacion, String getidplan, String getfechainicio, int cantidadvend)
        {
            try
            {
                gim_dian gim_dian = new gim_dian();
                gim_dian = dian(); //traigo las resolucion que esta habilitada
                if (gim_dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                String CC = Convert.ToString(getidentificacion);
                int codigoPlan = Convert.ToInt32(getidplan);
                int codigoplan = 0;
                string tipo = string.Empty;
                string tipomensual = string.Empty;
                int duraciondias = 0;
                int duracionmeses = 0;
                bool boolPuntos = false;
                int puntos = 0;
                int int_can_tiq_spi = 0;
                string precio = string.Empty;
                List<DatosGenCliente> lista = new List<DatosGenCliente>();
                var bllPlan = new PlanesBll();
                var planes = new gim_planes();

                var bllGetUltimoPlanDelCliente = new PlanesUsuarioBll();

                // The plan id is taken as given, with no fallback to the client's latest plan. A
                // value of 0 or less skips the computation, and now is returned.
                codigoplan = codigoPlan;

                DateTime fecha_fin = DateTime.Now;
                DateTime fecha_FinPrestamo = DateTime.Now;
                DateTime fecha_inicio = DateTime.Now;
                DateTime fechaInicioPlan = Convert.ToDateTime(getfechainicio);

                DateTime FechaHoy = DateTime.Now;

                if (codigoplan > 0) //maneja los planes normales
                {
                    planes = bllPlan.GetPlanByIdPlan(codigoplan, cdgimnasio);

                    if (planes != null)
                    {
                        tipo = planes.pla_tipo;
                        tipomensual = planes.pla_tipoMensualidad;
                        duracionmeses = planes.pla_cantidad.ToString() == null ? 0 : planes.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_cantidad.ToString());
                        duraciondias = planes.pla_vigencia.ToString() == null ? 0 : planes.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_vigencia.ToString());
                        boolPuntos = planes.pla_boolesquemapuntos.ToString() == null ? false : planes.pla_boolesquemapuntos.ToString() == "" ? false : Convert.ToBoolean(planes.pla_boolesquemapuntos.ToString());
                        puntos = planes.pla_intpuntos.ToString() == null ? 0 : planes.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_intpuntos.ToString());
                        int_can_tiq_spi = planes.pla_can_tiq_spi.ToString() == null ? 0 : planes.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_can_tiq_spi.ToString());

                        int fechfin = 0;
                        // The product is computed before the type is known. For subtype "M" it
                        // counts months; for type "T" it is recomputed from pla_vigencia below.
                        fechfin = duracionmeses * cantidadvend; //calculo cantidad de dias


                        if (tipo != string.Empty)
                        {
                            if (tipo.Trim() == "M")
                            {
                                if (tipomensual.Trim() == "D")
                                {
                                    // Example: pla_cantidad 30 and cantidadvend 2 give 60, so a
                                    // start of 1 Mar 2024 ends on 29 Apr 2024. With cantidadvend 0
                                    // the end falls one day before the start.
                                    fecha_fin = fechaInicioPlan.AddDays(fechfin - 1);
                                    fechfin = (fecha_fin - fechaInicioPlan).Days;//calculo: fecha_fin - fecha_inicio;

                                }
                                if (tipomensual.Trim() == "M")
                                {
                                    // Example: 1 month times cantidadvend 3 from 31 Jan 2024 gives
                                    // 30 Apr 2024, because the three months are added in a single
                                    // AddMonths call and then clamped.
                                    fecha_fin = fechaInicioPlan.AddMonths(fechfin);
                                    fechfin = (fecha_fin - fechaInicioPlan).Days;
                                }
                            }
                            else if (tipo.Trim() == "T")
                            {
                                fechfin = duraciondias * cantidadvend;
                                // Example: pla_vigencia 10 and cantidadvend 2 give 20 days, so a
                                // start of 5 Mar ends on 24 Mar.
                                fecha_fin = fechaInicioPlan.AddDays(fechfin - 1);
                                fechfin = (fecha_fin - fechaInicioPlan).Days;//calculo: fecha_fin - fecha_inicio;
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
                DatosGenCliente datosGen = new DatosGenCliente();
                datosGen.cc = CC;
                datosGen.cliente = "";
                datosGen.fechafin = fecha_fin.ToString("dd/MM/yyyy");
                // The requested date is shown as the start without the today-or-later clamp used
                // by the other methods.
                datosGen.fechainicio = fechaInicioPlan.ToString("dd/MM/yyyy");
                TimeSpan diaspardil = fecha_fin - System.DateTime.Now;
                double fevigencia2 = diaspardil.Days;
                datosGen.diasvence = fevigencia2.ToString();
                datosGen.fact = gim_dian.dia_numero_actual.ToString();
                datosGen.resolucion = gim_dian.dia_codigo.ToString();
                lista.Add(datosGen);
                return fecha_fin;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the same one-row list as listaDatosGen, step for step: the same plan choice, the
        /// same exact "M" test and the same day-based branch without subtracting a day. diasvence
        /// is likewise measured against the latest plan's expiry.
        /// </summary>
        private static List<DatosGenCliente> ListaActualizarDiasDisp(int cdgimnasio, string getidentificacion, String getidplan, String getfechainicio)
        {
            try
            {
                gim_dian gim_dian = new gim_dian();
                gim_dian = dian(); //traigo las resolucion que esta habilitada
                if (gim_dian == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                String CC = Convert.ToString(getidentificacion);
                int codigoPlan = Convert.ToInt32(getidplan);
                int codigoplan = 0;
                List<DatosGenCliente> lista = new List<DatosGenCliente>();
                var bllPlan = new PlanesBll();
                var planes = new gim_planes();

                var bllGetUltimoPlanDelCliente = new PlanesUsuarioBll();
                var gim_planes_usuario = new gim_planes_usuario();
                // Null means the client has no plan on record. In that case the method falls back
                // to the requested start date or now, and diasvence stays 0.
                gim_planes_usuario = bllGetUltimoPlanDelCliente.GetUltimoPlanDelCliente(CC, cdgimnasio);

                if (codigoPlan > 0)
                {
                    codigoplan = codigoPlan;
                }
                else
                {
                    if (gim_planes_usuario != null)
                    {
                        codigoplan = Convert.ToInt32(gim_planes_usuario.plusu_codigo_plan);
                    }
                }

                DateTime fecha_inicio = DateTime.Now;
                DateTime fecha_fin = DateTime.Now;
                DateTime fechavigencia = DateTime.Now;
                DateTime fechaInicioPlan = Convert.ToDateTime(getfechainicio);

                if (codigoplan > 0) //maneja los planes normales
                {
                    planes = bllPlan.GetPlanByIdPlan(codigoplan, cdgimnasio);


                    if (planes != null)
                    {

                        int fecha_fin2 = 0;

                        // Compared without Trim, as in listaDatosGen, so only the exact value "M"
                        // takes the month-based path.
                        if (planes.pla_tipo == "M")
                        {
                            //no tiene plan con fecha vencida
                            if (gim_planes_usuario == null)
                            {
                                //fecha plan despues de la fecha actual
                                if (fechaInicioPlan.Date >= fecha_inicio.Date)
                                {
                                    // Example: a requested start of 10 Apr with pla_cantidad 2
                                    // gives an end of 10 Jun, and the period begins on the
                                    // requested date.
                                    fecha_fin = fechaInicioPlan.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                    fecha_inicio = fechaInicioPlan;

                                    fecha_fin2 = (fecha_fin - fechaInicioPlan).Days;

                                }
                                else
                                {
                                    fecha_fin = fecha_inicio.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                    fecha_fin2 = (fecha_fin - fecha_inicio).Days;
                                }

                            }
                            else
                            {
                                //comparo la fecha de vencimiento del ultimo plan comprado, si es mayor que la fecha actual
                                if (Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto) >= DateTime.Now)
                                {

                                    // The old expiry becomes both the new start and the reference
                                    // for diasvence. Example: expiry 30 Jun checked on 20 Jun at
                                    // 10:00 reports 9.
                                    fechavigencia = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                    DateTime VictoUnltPlan = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                    fecha_fin = VictoUnltPlan.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                    fecha_fin2 = (fecha_fin - VictoUnltPlan).Days;
                                    fecha_inicio = VictoUnltPlan;
                                }
                                else
                                {

                                    // For a lapsed plan the old expiry still feeds diasvence,
                                    // which therefore comes out zero or negative.
                                    fechavigencia = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);
                                    if (fechaInicioPlan.Date >= fecha_inicio.Date)
                                    {
                                        fecha_fin = fechaInicioPlan.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                        fecha_fin2 = (fecha_fin - fechaInicioPlan).Days;
                                        fecha_inicio = fechaInicioPlan;
                                    }
                                    else
                                    {
                                        fecha_fin = fecha_inicio.AddMonths(int.Parse(planes.pla_cantidad.ToString()));
                                        fecha_fin2 = (fecha_fin - fecha_inicio).Days;
                                    }
                                }
                            }


                        }
                        else
                        {//para menos de un mes
                            if (fechaInicioPlan.Date >= fecha_inicio.Date)
                            {

                                fecha_inicio = fechaInicioPlan;//no sumo un dia
                                // Example: start 1 Mar with pla_vigencia 7 gives an end of 8 Mar,
                                // because the full day count is added.
                                fecha_fin = fecha_inicio.AddDays(double.Parse(planes.pla_vigencia.ToString()));
                                fecha_fin2 = int.Parse(planes.pla_cantidad.ToString());

                            }
                            else
                            {
                                fecha_fin = fecha_inicio.AddDays(double.Parse(planes.pla_vigencia.ToString()));
                                fecha_fin2 = int.Parse(planes.pla_cantidad.ToString());
                            }
                        }
                    }
                }
                DatosGenCliente datosGen = new DatosGenCliente();
                datosGen.cc = CC;
                datosGen.cliente = "";
                // Both dates use the culture's short date pattern, so their text depends on the
                // server's regional settings.
                datosGen.fechafin = fecha_fin.ToShortDateString();
                datosGen.fechainicio = fecha_inicio.ToShortDateString();
                // If no branch set fechavigencia, it still holds the value read at the start of
                // the call, and this span truncates to 0.
                TimeSpan diaspardil = fechavigencia - System.DateTime.Now;
                double fevigencia = diaspardil.Days;
                datosGen.diasvence = fevigencia.ToString();
                datosGen.fact = gim_dian.dia_numero_actual.ToString();
                // The values of the record returned by dian() are copied into the row unchanged.
                datosGen.resolucion = gim_dian.dia_codigo.ToString();
                lista.Add(datosGen);
                return lista;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
