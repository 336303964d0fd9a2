/*
 * Builds chart data for a client's physical progress and attendance, and serves static page
 * methods for the employee client screen. ListaGraficas reads the client's physical exam rows and
 * entry/exit history, then fills one Grafica per configured company chart. It gets weekly figures
 * from calculaMinutosSemana and calculaDiasSemana, which return three pipe-separated buckets that
 * it splits and parses. The WebMethods first read the ObjSession stored in Session["Empleado"].
 * When it is missing they either throw an exception with message "DeadSession" or return a default
 * such as null, 0 or false, and otherwise delegate to BLL classes or the wsMelleTia SOAP client
 * using the session's gym code. enviarPlantillaEncuestaMedica composes and sends a greeting mail
 * that may carry a survey link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.MelleTiaControler;
using System.Data;
using System.Globalization;
using Newtonsoft.Json.Linq;
using System.Web.Services;
using NorriVo.Core.Entidades;
using System.Net.Http;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        #region Funciones Principales
        /// <summary>
        /// Sums the "Tiempo" column of each row into three buckets chosen by the row's entry time:
        /// on or after fechasemanaactual, from fechasemanapasada up to fechasemanaactual, and
        /// before fechasemanapasada. It returns their TotalMinutes as "current|previous|older". For
        /// example, two current-week rows of "01:30:00" and "00:45:00" give "135|0|0". A "Tiempo"
        /// value that TimeSpan.Parse rejects throws FormatException.
        /// </summary>
        public static string calculaMinutosSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            string respuesta = "";
            TimeSpan horas;
            TimeSpan horas2;
            TimeSpan horas3;
            horas = new TimeSpan(0, 0, 0);
            horas2 = new TimeSpan(0, 0, 0);
            horas3 = new TimeSpan(0, 0, 0);
            // An empty table skips parsing entirely and yields the same three-field shape, so
            // callers can always split into three parts.
            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {

                DateTime date = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int diaentrada = date.DayOfYear;
                int diaentrada2 = date.DayOfYear;
                diaentrada = diaentrada2;
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    diaentrada2 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    diaentrada = diaentrada2;
                    // The three branches are checked from newest to oldest, so every row lands in
                    // exactly one bucket. The range boundaries assume fechasemanapasada is earlier
                    // than fechasemanaactual.
                    if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                    {
                        horas = horas.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                    {
                        horas2 = horas2.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                    {
                        horas3 = horas3.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                }

                // TotalMinutes is a double and is formatted with the current culture, so
                // fractional minutes keep the culture's decimal separator; ListaGraficas parses
                // them back with the same culture.
                respuesta = horas.TotalMinutes + "|" + horas2.TotalMinutes + "|" + horas3.TotalMinutes;
            }
            else
            {
                respuesta = "0" + "|" + "0" + "|" + "0";
            }

            return respuesta;
        }
        /// <summary>
        /// Counts distinct training days per week bucket rather than rows, with the same bucket
        /// boundaries as calculaMinutosSemana, and returns "current|previous|older". Consecutive
        /// rows sharing a DayOfYear are collapsed into one day, so rows must be ordered by entry
        /// time for the count to be right. For example, rows on Monday 08:00, Monday 18:00 and
        /// Wednesday 09:00 give 2 days. An empty table returns "0|0|0".
        /// </summary>
        public static string calculaDiasSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            int horas2 = 0;
            int horas3 = 0;
            int horas = 0;
            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {



                DateTime date = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int diaentrada = date.DayOfYear;
                int diaentrada2 = date.DayOfYear;
                diaentrada = diaentrada2;
                // diaentrada starts as the first row's day, so the first pass of the while loop
                // skips the whole first-day group.
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    diaentrada2 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    // Advances i past every row of the current day. It stops either at the first
                    // row of a new day or at the row count, and diaentrada2 then holds the new day
                    // or, at the end, the last day read.
                    while (diaentrada == diaentrada2)
                    {
                        i++;
                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            break;
                        }
                        diaentrada2 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    }
                    diaentrada = diaentrada2;
                    // Steps back to the last row of the group just skipped; the for loop's i++
                    // then lands on the first row of the next group. Because diaentrada now equals
                    // that row's day, the next while pass skips that group too.
                    i--;
                    if (i < dtdatosEntradaySalidas.Rows.Count)
                    {
                        // The day is classified by the last row of its group. Every row of a day
                        // shares the same calendar date, so any row would give the same bucket.
                        if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                        {
                            horas++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                        {
                            horas2++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                        {
                            horas3++;
                        }
                    }
                }
            }
            // The counts are plain integers, so the string always splits into three parseable
            // parts.
            return horas.ToString() + "|" + horas2.ToString() + "|" + horas3.ToString();
        }
        /// <summary>
        /// Counts distinct days in dtdatosEntradas that fall in the calendar week containing the
        /// date seven days before now. Both the week number and the year must match. Week numbers
        /// come from the current culture's calendar with CalendarWeekRule.FirstDay and the
        /// culture's first day of week. Like calculaDiasSemana, it relies on same-day rows being
        /// adjacent.
        /// </summary>
        public static int calculaDias(DataTable dtdatosEntradas)
        {
            int result = 0;

            if (dtdatosEntradas.Rows.Count > 0)
            {
                DateTime fechaActual = System.DateTime.Now.AddDays(-7);
                int diaActual = fechaActual.DayOfYear;
                // With CalendarWeekRule.FirstDay, week 1 is the week containing January 1. The
                // same rule and first day are used for every row, so week numbers compare
                // consistently.
                int numeroSemana = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(fechaActual,CalendarWeekRule.FirstDay,CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                int anioActual = fechaActual.Year;
                int semanaTemp = 0;
                DateTime dateTemp;
                int anioTemp;
                int diaTemp;
                for (int i = 0; i < dtdatosEntradas.Rows.Count; i++)
                {
                    dateTemp = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                    semanaTemp = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dateTemp, CalendarWeekRule.FirstDay,CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                    anioTemp = dateTemp.Year;
                    if (semanaTemp == numeroSemana && anioTemp == anioActual)
                    {
                        diaTemp = dateTemp.DayOfYear;
                        diaActual = diaTemp;
                        // Skips every row of the matched day so it is counted once. The row where
                        // the day changes is revisited by the for loop after the i-- below and
                        // gets its own week check.
                        while (diaActual == diaTemp)
                        {
                            i++;
                            if (i == dtdatosEntradas.Rows.Count)
                            {
                                // On reaching the end, i becomes Count + 5 and then Count + 4
                                // after the i-- below. The for loop's i++ pushes it past Count and
                                // ends the loop. For example, with 3 rows, i goes 3 → 8 → 7 → 8
                                // and iteration stops, after the day was still counted by
                                // result++.
                                i = i + 5;
                                break;
                            }
                            dateTemp = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                            diaTemp = dateTemp.DayOfYear;
                        }
                        i--;
                        result++;
                    }
                }

            }

            return result;
        }
        /// <summary>
        /// Builds one Grafica per row of the company's chart configuration, in that order. Each
        /// Grafica has the chart's id, description, colours and info text, plus values for the
        /// current period (Actual), the target (Ideal) and two earlier periods (Anterior1,
        /// Anterior2). Values are picked by matching the trimmed description to fixed names. A
        /// description that matches none keeps all values at 0 and gets no prefix or labels.
        /// Numeric parsing uses the current culture, and non-numeric stored values throw.
        /// </summary>
        public static List<Grafica> ListaGraficas(Int32 cdgimnasio, String identificacion)
        {
            List<Grafica> lstGraficas = new List<Grafica>();
            GraficasEmpresaBll GEB = new GraficasEmpresaBll(cdgimnasio);
            ExamenFisicoBll EFB = new ExamenFisicoBll(cdgimnasio);
            EntradasUsuarioBll EUB = new EntradasUsuarioBll(cdgimnasio);
            DataTable dt = new DataTable();
            DataTable dtex = new DataTable();
            DataTable dtEntradas = new DataTable();
            DataTable dtEntradasDia = new DataTable();

            Grafica grafica = new Grafica();

            // dtex rows are read positionally: row 0 feeds Actual and Ideal, row 1 feeds Anterior1
            // and row 2 feeds Anterior2. Fewer rows leave the later values at 0.
            dtex = EFB.getInformationGraphics(cdgimnasio, identificacion);

            DateTime weekSem1;
            DateTime weekSem2Ini;


            DateTime today = System.DateTime.Today;
            // DayOfWeek is 0 for Sunday, so subtracting it moves today back to the Sunday that
            // starts this week. For example, a Wednesday (3) goes back three days.
            int today1 = Convert.ToInt32(today.DayOfWeek);
            today = today.AddDays(today1 * -1);
            weekSem1 = today;

            // weekSem2Ini is the Sunday one week before weekSem1, so the "previous" bucket covers
            // exactly the seven days before the current week.
            today = today.AddDays(-7);
            weekSem2Ini = today;

            // Another seven days back gives the date passed to the entry history query; rows
            // before weekSem2Ini fall in the "older" bucket of the helpers.
            today = today.AddDays(-7);

            dtEntradas = EUB.GetHistorialIngresosYSalidasTiempo(cdgimnasio, identificacion, today);
            dt = GEB.consultarGraficasEmpresa(cdgimnasio, false);

            dtEntradasDia = EUB.GetHistorialIngresosYSalidasDias(cdgimnasio, identificacion);
            grafica.Ideal = 30;
            // A fresh Grafica is created per row because each instance is added to the list;
            // reusing one object would make every entry share the last chart's values.
            foreach (DataRow rw in dt.Rows)
            {

                grafica = new Grafica();

                grafica.idGrafica = int.Parse(rw["intPKGraficaEmpresa"].ToString());
                grafica.Descripcion = rw["strDescripcion"].ToString();
                grafica.Actual = 0;
                grafica.Ideal = 0;
                grafica.Anterior1 = 0;
                grafica.Anterior2 = 0;

                grafica.ColorIdeal = rw["strColorBarraIdeal"].ToString();
                grafica.ColorActual = rw["strColorBarraActual"].ToString();
                grafica.ColorAnterior1 = rw["strColorBarraAnterior1"].ToString();
                grafica.ColorAnterior2 = rw["strColorBarraAnterior2"].ToString();

                grafica.Informacion = rw["strInformacion"].ToString();

                // The descriptions are compared exactly after trimming, so a stored name with
                // different casing or accents matches none of these branches.
                if (grafica.Descripcion.Trim() == "Peso")
                {
                    grafica.Prefijo = "Kg";
                    if (dtex.Rows.Count >= 1)
                    {
                        string ideal1 = "";
                        string ideal2 = "";
                        ideal1 = dtex.Rows[0]["strPeso"].ToString();
                        // An empty ideal becomes "0", so a missing target shows as 0 instead of
                        // throwing on double.Parse("").
                        ideal2 = dtex.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : dtex.Rows[0]["strIdealPeso"].ToString();

                        grafica.Actual = double.Parse(ideal1 == "" ? "0" : ideal1);
                        grafica.Ideal = double.Parse(ideal2 == "" ? "0" : ideal2);

                    }

                    if (dtex.Rows.Count >= 2)
                    {
                        string ideal1 = "";
                        ideal1 = dtex.Rows[1]["strPeso"].ToString();
                        grafica.Anterior1 = double.Parse(ideal1 == "" ? "0" : ideal1);
                    }

                    if (dtex.Rows.Count >= 3)
                    {
                        string ideal1 = "";
                        ideal1 = dtex.Rows[2]["strPeso"].ToString();
                        grafica.Anterior2 = double.Parse(ideal1 == "" ? "0" : ideal1);
                    }

                    grafica.txtActual = "Peso Actual";
                    grafica.txtIdeal = "Peso Ideal";

                }

                // Lean weight is total weight minus fat weight from the same exam row. For
                // example, strPeso "80" and strPesoGraso "20" give Actual 60. Empty values count
                // as 0, so a missing fat weight makes the lean weight equal the full weight.
                if (grafica.Descripcion.Trim() == "Peso Magro")
                {
                    grafica.Prefijo = "Kg";
                    if (dtex.Rows.Count >= 1)
                    {
                        string ideal1 = "";
                        string ideal2 = "";
                        string ideal3 = "";

                        ideal1 = dtex.Rows[0]["strPeso"].ToString();
                        ideal2 = dtex.Rows[0]["strPesoGraso"].ToString();

                        float newIdeal1 = float.Parse(ideal1 == "" ? "0" : ideal1);
                        float newIdeal2 = float.Parse(ideal2 == "" ? "0" : ideal2);

                        grafica.Actual = newIdeal1 - newIdeal2;

                        ideal3 = dtex.Rows[0]["strIdealPesoMagro"].ToString() == "" ? "0" : dtex.Rows[0]["strIdealPesoMagro"].ToString();

                        grafica.Ideal = double.Parse(ideal3 == "" ? "0" : ideal3);

                    }

                    if (dtex.Rows.Count >= 2)
                    {
                        string ideal1 = "";
                        string ideal2 = "";
                        ideal1 = dtex.Rows[1]["strPeso"].ToString();
                        ideal2 = dtex.Rows[1]["strPesoGraso"].ToString();

                        float newIdeal1 = float.Parse(ideal1 == "" ? "0" : ideal1);
                        float newIdeal2 = float.Parse(ideal2 == "" ? "0" : ideal2);

                        grafica.Anterior1 = newIdeal1 - newIdeal2;
                    }

                    if (dtex.Rows.Count >= 3)
                    {
                        string ideal1 = "";
                        string ideal2 = "";
                        ideal1 = dtex.Rows[2]["strPeso"].ToString();
                        ideal2 = dtex.Rows[2]["strPesoGraso"].ToString();

                        double newIdeal1 = double.Parse(ideal1 == "" ? "0" : ideal1);
                        double newIdeal2 = double.Parse(ideal2 == "" ? "0" : ideal2);
                        grafica.Anterior2 = newIdeal1 - newIdeal2;
                    }

                    grafica.txtActual = "Peso Actual";
                    grafica.txtIdeal = "Peso Ideal";

                }

                // IMC uses the same row layout as weight: row 0 holds the current value and ideal,
                // and rows 1 and 2 hold the earlier values.
                if (grafica.Descripcion.Trim() == "IMC")
                {
                    grafica.Prefijo = "imc";
                    if (dtex.Rows.Count > 0)
                    {
                        string ideal1 = "";
                        string ideal2 = "";
                        ideal1 = dtex.Rows[0]["strIMC"].ToString();
                        grafica.Actual = double.Parse(ideal1 == "" ? "0" : ideal1);
                        ideal2 = dtex.Rows[0]["strIdealIMC"].ToString() == "" ? "0" : dtex.Rows[0]["strIdealIMC"].ToString();
                        grafica.Ideal = double.Parse(ideal2 == "" ? "0" : ideal2);

                    }

                    if (dtex.Rows.Count >= 2)
                    {
                        string ideal1 = "";
                        ideal1 = dtex.Rows[1]["strIMC"].ToString();
                        grafica.Anterior1 = double.Parse(ideal1 == "" ? "0" : ideal1);
                    }

                    if (dtex.Rows.Count >= 3)
                    {
                        string ideal1 = "";
                        ideal1 = dtex.Rows[2]["strIMC"].ToString();
                        grafica.Anterior2 = double.Parse(ideal1 == "" ? "0" : ideal1);
                    }

                    grafica.txtActual = "IMC Actual";
                    grafica.txtIdeal = "IMC Ideal";

                }

                // Reads the fat percentage columns, but keeps the same labels as the weight
                // charts.
                if (grafica.Descripcion.Trim() == "Porcentaje de Grasa")
                {
                    grafica.Prefijo = "%";
                    if (dtex.Rows.Count > 0)
                    {
                        String ideal1 = "";
                        ideal1 = dtex.Rows[0]["strPorcentajeGrasa"].ToString();
                        grafica.Actual = double.Parse(ideal1 == "" ? "0" : ideal1);

                        String ideal2 = "";
                        ideal2 = dtex.Rows[0]["strIdealPorcentajeGrasa"].ToString() == "" ? "0" : dtex.Rows[0]["strIdealPorcentajeGrasa"].ToString();
                        grafica.Ideal = double.Parse(ideal2 == "" ? "0" : ideal2);
                    }

                    if (dtex.Rows.Count >= 2)
                    {
                        string ideal1 = "";
                        ideal1 = dtex.Rows[1]["strPorcentajeGrasa"].ToString();
                        grafica.Anterior1 = double.Parse(ideal1 == "" ? "0" : ideal1);
                    }

                    if (dtex.Rows.Count >= 3)
                    {
                        string ideal1 = "";
                        ideal1 = dtex.Rows[2]["strPorcentajeGrasa"].ToString();
                        grafica.Anterior2 = double.Parse(ideal1 == "" ? "0" : ideal1);
                    }

                    grafica.txtActual = "Peso Actual";
                    grafica.txtIdeal = "Peso Ideal";

                }

                // Ideal weekly hours are stored in hours and converted to minutes to match the
                // helper's output. For example, "5" becomes 300. Actual, Anterior1 and Anterior2
                // come from the current, previous and older buckets of calculaMinutosSemana.
                if (grafica.Descripcion.Trim() == "Tiempo de Permanencia Semanal")
                {
                    grafica.Prefijo = "Minutos";
                    if (dtex.Rows.Count >= 1)
                    {
                        string ideal3 = "";
                        ideal3 = dtex.Rows[0]["strIdealHorasSemanales"].ToString() == "" ? "0" : dtex.Rows[0]["strIdealHorasSemanales"].ToString();
                        grafica.Ideal = double.Parse(ideal3 == "" ? "0" : ideal3) * 60;

                    }
                    string[] datos;
                    // The helper always returns three fields, so indexes 0 to 2 exist; an empty
                    // field is treated as 0.
                    datos = calculaMinutosSemana(dtEntradas, weekSem1, weekSem2Ini).ToString().Split('|');
                    grafica.Actual = double.Parse(datos[0] == "" ? "0" : datos[0]);
                    grafica.Anterior1 = double.Parse(datos[1] == "" ? "0" : datos[1]);
                    grafica.Anterior2 = double.Parse(datos[2] == "" ? "0" : datos[2]);

                    grafica.txtActual = "T. Actual";
                    grafica.txtIdeal = "T. Ideal";

                }

                // This chart sets no Prefijo, so Prefijo keeps the Grafica default. Ideal comes
                // from strIdealDias in exam row 0, or stays 0 when there are no exam rows.
                if (grafica.Descripcion.Trim() == "No. Dias Entrenamiento Semanal")
                {
                    if (dtex.Rows.Count > 0)
                    {
                        string ideal3 = "";
                        ideal3 = dtex.Rows[0]["strIdealDias"].ToString() == "" ? "0" : dtex.Rows[0]["strIdealDias"].ToString();
                        grafica.Ideal = double.Parse(ideal3 == "" ? "0" : ideal3);
                    }
                    string[] datos;
                    // Day counts come from the same entry table and week boundaries as the minutes
                    // chart, so both charts describe the same three periods.
                    datos = calculaDiasSemana(dtEntradas, weekSem1, weekSem2Ini).ToString().Split('|');
                    grafica.Actual = double.Parse(datos[0] == null ? "0" : datos[0]);
                    grafica.Anterior1 = double.Parse(datos[1] == null ? "0" : datos[1]);
                    grafica.Anterior2 = double.Parse(datos[2] == null ? "0" : datos[2]);

                    grafica.txtActual = "D. Entren";
                    grafica.txtIdeal = "D. Recom";
                }

                // Every configuration row produces an entry, including ones whose description
                // matched no branch.
                lstGraficas.Add(grafica);
            }

            return lstGraficas;
        }

        //METODO QUE ENVIA EL ENLACE DE LA ENCUESTA MEDICA POR CORREO AL CLIENTE NUEVO
        private static void enviarPlantillaEncuestaMedica(eClient datosRegistro, gim_gimnasio gym, int idBranch, string suc_strNombre)
        {
            // The SOAP client lives inside the using block, so it is disposed after the mail is
            // sent. The mail itself is sent whether or not the survey link is included.
            EnvioMail envioMail = new EnvioMail();
            using (wsMelleTia.wsMelleTiaSoapClient cliente = new wsMelleTia.wsMelleTiaSoapClient())
            {
                string menuName = string.Empty;
                string anchor = string.Empty;
                bool activeMenu = false;
                menuName = "Salud";
                // The link is offered only when the gym's "Salud" menu is active on the wsMelleTia
                // service; gym.IdMelleTia must convert to an int or this throws.
                activeMenu = cliente.ConsultExistingMenu(Convert.ToInt32(gym.IdMelleTia), menuName);

                GimnasiosBll gimnasiosBll = new GimnasiosBll(datosRegistro.cdgimnasio);
                bool settingState = gimnasiosBll.GetConfigurationRequiredSurvey(datosRegistro.cdgimnasio);

                // Both the service menu and the gym's survey setting must be on. Otherwise anchor
                // stays empty and the mail carries only the greeting and the client's name.
                if (activeMenu && settingState)
                {
                    HttpRequest req = System.Web.HttpContext.Current.Request;
                    // The base address is the current request's scheme, host and port plus the
                    // application path. This needs HttpContext.Current, so the method only works
                    // while handling a request.
                    string urlBase = System.Web.HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority).ToString() + System.Web.HttpContext.Current.Request.ApplicationPath.ToString();
                    // The survey page receives the gym code, branch and client id as query string
                    // values, which it needs to locate the client record.
                    string urlSurvey = urlBase + "/Cliente/HistoriaClinica/MedicalSurvey.aspx" + "?id=" + datosRegistro.cdgimnasio + "&idBranch=" + idBranch + "&idClient=" + datosRegistro.clientID;
                    anchor = "<a href=\"" + urlSurvey.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";
                }
                else
                {
                    anchor = string.Empty;
                }

                // The client's name is concatenated into the HTML as-is, and the anchor is
                // appended after it, empty or not.
                string htmlBody = "Cordial saludo, <br/> " +
                        "<br/> " +
                        "<b>" + datosRegistro.name + " " + datosRegistro.lastName + "</b>" +
                        "<br/> " +
                        anchor;
                // The subject is the gym's name followed by " - Encuesta médica"; the recipient is
                // the mail address from the registration data.
                envioMail.Enviar_Correo_Desde_Gimnasio(datosRegistro.cdgimnasio, datosRegistro.mail, gym.gim_nombre_gimnasio + " - Encuesta médica", htmlBody);            

            }
       
        }
        #endregion

        #region WebMethods
        /// <summary>
        /// Returns the options of the dropdown named by ddlName for the session's gym. Each name
        /// maps to one list loader, and any name not in the switch returns null, which the client
        /// receives as a null result.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {

            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            // A missing session raises an exception whose message "DeadSession" reaches the
            // calling script as the error text.
            if (header == null)
                throw new Exception("DeadSession");

            switch (ddlName)
            {
                case "Profesions":
                    return GetlistProfesions(header.cdgimnasio);
                case "Groups":
                    return GetlistGroups(header.cdgimnasio);
                case "HowdidyouKnow":
                    return GetlistHowdidyouKnow(header.cdgimnasio);
                case "EPS":
                    return GetlistEPS(header.cdgimnasio);
                case "ObjetivoEntrenamiento":
                    return GetlistObjetivoEntrenamiento(header.cdgimnasio);
                case "Hobbies":
                    return GetlistHobbie(header.cdgimnasio);
                case "TransportWays":
                    return GetlistTransportWays(header.cdgimnasio);
                case "Estratos":
                    return GetlistEstratos(header.cdgimnasio);
                case "Programs":
                    return GetlistProgram(header.cdgimnasio);
                case "DocumentType":
                    return GetlistDocumentType(header.cdgimnasio);
                case "Plan":
                    return GetlistPlan(header.cdgimnasio);
                case "BranchOffices":
                    return GetlistBranchOffices(header.cdgimnasio);
                case "Neighbourhood":
                    return GetlistNeighbourhood(header.cdgimnasio);
                case "Machine":
                    return GetlistMachine(header.cdgimnasio);
                case "Deposit":
                    return GetlistDeposit(header.cdgimnasio);
                case "Seller":
                    return GetlistSeller(header.cdgimnasio);
                case "Pais":
                    return GetlistPais(header.cdgimnasio);
                case "Companies":
                    return GetlistConpanies(header.cdgimnasio);
                case "Genre":
                    return GetlistGenre(header.cdgimnasio);
                case "TypePerson":
                    return GetlistTypePerson(header.cdgimnasio);
                case "TaxSystem":
                    return GetlistTaxSystem(header.cdgimnasio);
                case "MotivosDeCancelacion":
                    return GetlistMotivosDeCancelacion(header.cdgimnasio);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only "Subgroups" is handled: it loads the subgroups of idgrupo for the session's gym.
        /// Any other name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformationgroup(string ddlName, int idgrupo)
        {

            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (header == null)
                throw new Exception("DeadSession");

            switch (ddlName)
            {
                case "Subgroups":
                    return GetlistSubGroups(header.cdgimnasio, idgrupo);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the three custom field captions configured for the employee's branch, looked up
        /// by header.IdSucursal within the session's gym.
        /// </summary>
        [WebMethod]
        public static TextFields loadTextField()
        {
            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (header == null)
                throw new Exception("DeadSession");

            // Se obtiene la sucursal por medio del header.IdSucursal.
            SucursalesBll SUCb = new SucursalesBll(header.cdgimnasio);
            gim_sucursales sucursal = SUCb.GetSucursalById(header.IdSucursal, header.cdgimnasio);
            TextFields text = new TextFields();

            text.Field1 = sucursal.suc_strDescripcionCampo1;
            text.Field2 = sucursal.suc_strDescripcionCampo2;
            text.Field3 = sucursal.suc_strDescripcionCampo3;

            return text;
        }

        /// <summary>
        /// Delegates to the overload that takes the gym code. Any exception, including the
        /// "DeadSession" one thrown inside the try, is swallowed and returned as false, so the
        /// caller cannot tell an expired session from a false answer.
        /// </summary>
        [WebMethod]
        public static bool consultarIdClienteAlfanumerico()
        {
            try
            {
                ObjSession header = new ObjSession();
                header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

                if (header == null)
                    throw new Exception("DeadSession");

                return consultarIdClienteAlfanumerico(header.cdgimnasio);
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Returns the identification of the logged-in employee stored in the session.
        /// </summary>
        [WebMethod]
        public static string GetUserIdFromSession()
        {
            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (header == null)
                throw new Exception("DeadSession");

            return header.IdentificacionUsuario;
        }

        /// <summary>
        /// Lists permission details for identification id from the wsMelleTia service. Unlike most
        /// methods here, a missing session returns null instead of throwing.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification(string id)
        {
            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (header == null)
            {
                return null;
            }
            else
            {
                List<PermissionDetail> listPermissionDetails = new List<PermissionDetail>();

                using (wsMelleTia.wsMelleTiaSoapClient cliet = new wsMelleTia.wsMelleTiaSoapClient())
                {
                    // Rows are mapped by column position: 0 is the detail id, 1 the role, 2 the
                    // permission and 3 the active flag. Any value that fails Convert throws.
                    DataTable dt = cliet.ConsultarPermisos(0, "ListarPorIdentification", id, header.cdgimnasio_MSW);

                    foreach (DataRow item in dt.Rows)
                    {
                        PermissionDetail pd = new PermissionDetail();
                        pd.idPermissionDetail = Convert.ToInt32(item[0].ToString());
                        pd.idRoll = Convert.ToInt32(item[1].ToString());
                        pd.idPermission = Convert.ToInt32(item[2].ToString());
                        pd.activo = Convert.ToBoolean(item[3].ToString());
                        listPermissionDetails.Add(pd);
                    }
                    //CONSULTAR INSCRIPCION DE EMPLEADOS
                    //METODO CONSULTA SI EL USUARIO TIENE PERMISOS PARA CONSULTAR LA INSCRIPCION DE EMPLEADOS
                    if (!header.bitTieneNet)
                    {

                        // When the session has no bitTieneNet flag, a second lookup by the
                        // employee's identification and company decides whether a marker entry is
                        // appended.
                        dMelleTia sb = new dMelleTia();
                        DataTable dt2 = new DataTable();
                        dt2 = sb.listarUsuariosPorCedulaYEmpresaBitCC(header.IdentificacionUsuario, header.cdgimnasio_MSW);
                        if (dt2.Rows.Count > 0)
                        {
                            // The flag is read as text: an empty string or "False" is false, and
                            // any other value, such as "True", is true.
                            bool Valor = (dt2.Rows[0][1].ToString() == "" ? false : (dt2.Rows[0][1].ToString() == "False" ? false : true));
                            if (Valor)
                            {
                                PermissionDetail pd = new PermissionDetail();
                                // Ids 999 mark the extra entry added when the flag is set, so the
                                // caller can detect it among the real permission rows.
                                pd.idPermissionDetail = 999;
                                pd.idRoll = 999;
                                pd.idPermission = 999;
                                pd.activo = true;
                                listPermissionDetails.Add(pd);
                            }
                        }
                    }
                    else
                    {
                        // Ids 998 mark sessions with bitTieneNet set; this entry is added without
                        // any further lookup.
                        PermissionDetail pd = new PermissionDetail();
                        pd.idPermissionDetail = 998;
                        pd.idRoll = 998;
                        pd.idPermission = 998;
                        pd.activo = true;
                        listPermissionDetails.Add(pd);
                    }

                    return listPermissionDetails;
                }
            }
        }

        /// <summary>
        /// Returns the departments of country idPais for the session's gym as Description/Value
        /// pairs, with the department code as the value string.
        /// </summary>
        [WebMethod]
        public static List<Departamento> getDepartamentos(int idPais)
        {
            #region Obtenemos la informacion de la sesion

            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (header == null)
                throw new Exception("DeadSession");

            #endregion

            DepartamentosBll bllDepartamento = new DepartamentosBll(header.cdgimnasio);
            List<Departamento> listaDepartamentos = new List<Departamento>();
            List<gim_departamentos> listaDepartamentosDAL = new List<gim_departamentos>();

            // An empty result from the BLL gives an empty list, not null.
            listaDepartamentosDAL = bllDepartamento.getDepartamentoPaisList(idPais,header.cdgimnasio);
            foreach (gim_departamentos item in listaDepartamentosDAL)
            {
                Departamento dp = new Departamento();
                dp.Description = item.dep_nombre;
                dp.Value = item.dep_codigo.ToString();
                listaDepartamentos.Add(dp);
            }


            return listaDepartamentos;
        }

        /// <summary>
        /// Returns the cities of idDepartamento for the session's gym, reusing the Departamento
        /// shape: the city name becomes Description and the city code becomes Value.
        /// </summary>
        [WebMethod]
        public static List<Departamento> getCiudad(int idDepartamento)
        {
            #region Obtenemos la informacion de la sesion

            ObjSession header = new ObjSession();
            header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            if (header == null)
                throw new Exception("DeadSession");

            #endregion

            CiudadesBll bllCiudad = new CiudadesBll(header.cdgimnasio);
            List<Departamento> listaCiudades = new List<Departamento>();
            List<gim_ciudades> listaCiudadesDAL = new List<gim_ciudades>();

            listaCiudadesDAL = bllCiudad.listaCiudadesByDepartmentGym(header.cdgimnasio, idDepartamento);
            foreach (gim_ciudades item in listaCiudadesDAL)
            {
                Departamento dp = new Departamento();
                dp.Description = item.ciu_nombre;
                dp.Value = item.ciu_codigo.ToString();
                listaCiudades.Add(dp);
            }

            return listaCiudades;
        }

        /// <summary>
        /// Proposes the next free numeric client id. It starts from the stored consecutive and
        /// increments past every id that already exists for the gym. For example, a consecutive of
        /// 100 with clients 100 and 101 existing returns 102. A missing session or any exception
        /// returns 0, so 0 signals failure.
        /// </summary>
        [WebMethod]
        public static int Consecutivo()
        {
            try
            {

                #region Obtenemos la informacion de la sesion

                ObjSession header = new ObjSession();
                header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

                if (header == null)
                    return 0;

                #endregion

                int a = 0;
                // TraerConsecutivo's result must convert to an int; otherwise the catch returns 0.
                a = Convert.ToInt32(TraerConsecutivo(header.cdgimnasio));
                // Each existence check is a separate lookup, so a long run of taken ids costs one
                // query per id.
                ClientesBll bllClientes = new ClientesBll(header.cdgimnasio);
                // Valida si el ID de el cliente ya existe
                while (bllClientes.BuscarIdClienteExistente(a.ToString(), header.cdgimnasio))
                    a++;

                return a;
            }
            catch (Exception)
            { return 0; }
        }

        /// <summary>
        /// Stores IdCliente as the gym's new consecutive when Cli_IdentifiString is true, and
        /// otherwise returns false without touching the session.
        /// </summary>
        [WebMethod]
        public static bool GuardarConsecutivo(string IdCliente)
        {
            if (Cli_IdentifiString)
            {
                #region Obtenemos la informacion de la sesion

                ObjSession header = new ObjSession();
                header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

                if (header == null)
                    throw new Exception("DeadSession");

                #endregion

                ClientesConsecutivoBll ccBll = new ClientesConsecutivoBll();
                gim_ClientesConsecutivo cc = new gim_ClientesConsecutivo();
                // IdCliente must be numeric; Convert.ToInt32 throws on anything else, and that
                // exception is not caught here.
                cc.clicons_id = Convert.ToInt32(IdCliente);
                cc.cdgimnasio = header.cdgimnasio;
                return ccBll.InsertConsecutivo(cc);
            }
            else
                return false;
        }

        /// <summary>
        /// Reports whether IdCliente is already used in the session's gym.
        /// </summary>
        [WebMethod]
        public static bool consultarIdCliente(string IdCliente)
        {
            try
            {
                #region Obtenemos la informacion de la sesion

                ObjSession header = new ObjSession();
                header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

                if (header == null)
                    throw new Exception("DeadSession");

                #endregion

                // Valida si el ID de el cliente ya existe
                ClientesBll bllClientes = new ClientesBll(header.cdgimnasio);
                return bllClientes.BuscarIdClienteExistente(IdCliente, header.cdgimnasio);
            }
            catch (Exception)
            {
                // Errors, including an expired session, return false, which is the same answer as
                // "id not in use".
                return false;
            }
        }

        /// <summary>
        /// Looks up a special client by identification cc in the session's gym, but only when
        /// UpdateVld is false. When UpdateVld is true the result is null without any lookup. It is
        /// also null when no record is found.
        /// </summary>
        [WebMethod]
        public static gim_clientes_especiales ClienteEspecial(bool UpdateVld, string cc)
        {           
                #region Obtenemos la informacion de la sesion

                bool Nuevo=true;                
                ObjSession header = new ObjSession();
                header = ((ObjSession)HttpContext.Current.Session["Empleado"]);

                if (header == null)
                    throw new Exception("DeadSession");
                
                #endregion

            if(UpdateVld)
            {
                Nuevo = false;
            }
            else
            {
                Nuevo = true;
            }

            // Valida si el cliente especial ya existe
            ClientesEspecialesBll bcles = new ClientesEspecialesBll();
            gim_clientes_especiales cles = new gim_clientes_especiales();
            if (Nuevo)
            {
                // The lookup is scoped to the session's gym, so the same identification in another
                // gym is not returned.
                cles = bcles.GetClienteByIdentificacionYGym(cc,header.cdgimnasio);
                if (cles != null)
                {
                    return cles;
                }
                else
                    return null;

            }
            else
                return null;
           

           
        }



        #endregion

    }
}
