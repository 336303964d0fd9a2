/*
 * Serves a staff page showing one client's progress. The first load places the client's name,
 * photo and gym code on the page. Later, two static page methods take the gym code from the
 * Empleado session and return lists of Grafica for the client's charts. One list comes from
 * ListaGraficas, which reads the latest three physical exams and, through calculaMinutosSemana and
 * calculaDiasSemana, weekly visit time and visit days. The other comes from
 * ListaGraficasRendimiento, which sums distance, weight and repetitions per muscle group. Both
 * split time into Sunday-based weeks counted from the server's current date.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System.Data.SqlClient;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    /// <summary>
    /// The instance part of the page only does work on the first load. Everything the charts need
    /// is computed by static members, so the page methods can call them without a page instance.
    /// </summary>
    public class Empleado_Informacion_avancesCliente : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        /// <summary>
        /// Receives the gym code from the session on the first load, so it is present in the
        /// rendered page for client script.
        /// </summary>
        protected HiddenField hdCdGimnasio;
        /// <summary>
        /// Shows the client's photo when a file exists for the identification, or the shared
        /// no-photo image otherwise.
        /// </summary>
        protected System.Web.UI.WebControls.Image imagenCliente;
        protected Label lblNombreUsuario;

        /// <summary>
        /// One bar chart as sent to the browser: a current value, two earlier values and a target,
        /// each with its own bar colour, plus legend labels, an information text and a unit.
        /// Instances are serialized inside the lists returned by the page methods.
        /// </summary>
        public class Grafica
        {
            /// <summary>
            /// Key of the configured chart row. In the performance charts every instance takes the
            /// key of the first configured row.
            /// </summary>
            public int idGrafica { get; set; }
            public string Descripcion { get; set; }
            public string Activo { get; set; }
            /// <summary>
            /// Current-period value: the latest exam or this week's total, depending on the chart.
            /// </summary>
            public double Actual { get; set; }
            /// <summary>
            /// Value one period back: the second exam row, or last week's total.
            /// </summary>
            public double Anterior1 { get; set; }
            /// <summary>
            /// Value two periods back: the third exam row, or the total from before last week.
            /// </summary>
            public double Anterior2 { get; set; }
            /// <summary>
            /// Target value. Body charts take it from the latest exam's ideal fields; the
            /// performance charts leave it at 0.
            /// </summary>
            public double Ideal { get; set; }
            public string ColorActual { get; set; }
            public string ColorAnterior1 { get; set; }
            public string ColorAnterior2 { get; set; }
            public string ColorIdeal { get; set; }
            /// <summary>
            /// Legend labels for the ideal and current bars. ListaGraficas sets them per chart
            /// kind, and ListaGraficasRendimiento leaves them null.
            /// </summary>
            public string txtIdeal { get; set; }
            public string txtActual { get; set; }
            public string Informacion { get; set; }
            /// <summary>
            /// Unit text shown with the values: Kg, imc, % or Minutos. The training-days chart and
            /// all performance charts leave it null.
            /// </summary>
            public string Prefijo { get; set; }

        }

        /// <summary>
        /// Client identification taken from the cedula query value on the first load; it also names
        /// the photo file. It stays empty when the query has no cedula.
        /// </summary>
        public string identiInicial = "";
        /// <summary>
        /// Fills the header only when IsPostBack is false. Any exception in that work is caught and
        /// shown through the client function abrirError instead of failing the request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
   
            try
            {
                if (!IsPostBack)
                {
                    ObjSession session = new ObjSession();
                    // The Empleado session entry must exist before this page is reached. If it is
                    // absent, the cast yields null and the first use of cdgimnasio throws, which
                    // lands in the catch below.
                    session = (ObjSession)Session["Empleado"];

                    // GetValues returns null when the key is missing, so this check avoids
                    // indexing null. When the key repeats, only its first value is used.
                    if (Request.QueryString.GetValues("cedula") != null)
                    {
                        identiInicial = Request.QueryString.GetValues("cedula")[0];
                    }

                    string nombre = "";
                    if (Request.QueryString.GetValues("nombre") != null)
                    {
                        nombre = Request.QueryString.GetValues("nombre")[0];
                    }

                    // Physical path checked on disk: the site root, then one folder per gym code,
                    // then the identification with a .jpg extension. An empty cedula gives a file
                    // name of only .jpg.
                    string url = Server.MapPath("~") + @"\images\FotosUsuarios\" + session.cdgimnasio + "\\" + identiInicial + ".jpg";

                    // The name arrives in the query string, so it is HTML-encoded before going
                    // into the label.
                    lblNombreUsuario.Text = HttpUtility.HtmlEncode(nombre);

                    if (File.Exists(url))
                    {
                        // The browser URL mirrors the disk path. GetLeftPart(UriPartial.Authority)
                        // supplies scheme, host and port, followed by the application's virtual
                        // root and then the same gym folder and file name.
                        imagenCliente.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + @"/images/FotosUsuarios/" + session.cdgimnasio + "/" + identiInicial + ".jpg";
                    }
                    else
                    {
                        // Fallback image, used whenever the file check fails, including when the
                        // gym folder itself does not exist.
                        imagenCliente.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + @"/images/Maquinas/noPhoto.jpg";
                    }

                    hdCdGimnasio.Value = session.cdgimnasio.ToString();

                    string token = "";
                    string ruta = (Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath).ToString().Trim().Replace(" ", "");

                    int cdgimnasio = Convert.ToInt32(hdCdGimnasio.Value);

                }
            }
            catch (Exception ex)
            {
                // The exception text goes inside a quoted argument of the startup script, so it is
                // JavaScript-string-encoded first. Reusing the key Error means only one such
                // script is registered per response.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }

        }


        /// <summary>
        /// Returns the average minutes per visit day. Rows are walked in order, and consecutive
        /// rows whose entry has the same DayOfYear form one day. Every row's Tiempo is added to one
        /// running total, and each run raises the day count. Example: entries on day 10 lasting 30
        /// and 20 minutes plus one on day 11 lasting 40 give 90 minutes over 2 days, so 45. An
        /// empty table returns 0.
        /// </summary>
        public static int calculaMinutosTotal(System.Data.DataTable dtdatosEntradaySalidas)
        {
            double resultado = 0;
            int contador = 0;
            int promedio;
            TimeSpan result;

            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime tiempoEntry;
                DateTime tiempo3;

                tiempo3 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int dayno = tiempo3.DayOfYear;


                TimeSpan tiempo = new TimeSpan(0, 0, 0);



                // Each pass of the outer loop starts one day run. The inner while consumes every
                // following row of that day and leaves i on the first row of the next day.
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    tiempoEntry = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());
                    dayno = tiempoEntry.DayOfYear;


                    while (dayno == tiempoEntry.DayOfYear)
                    {
                        // Tiempo must parse with TimeSpan.Parse; for example, 01:15:00 adds 75
                        // minutes. A value that does not parse throws FormatException out of the
                        // method.
                        tiempo = tiempo.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));


                        i++;

                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            // At the end of the table, i is pushed past Count. After the decrement
                            // and the for increment that follow, the outer condition fails and the
                            // loop ends.
                            i += 5;
                            break;
                        }

                        tiempoEntry = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());


                    }

                    // Steps back one row because the inner loop has already read the first row of
                    // the next day. Without this, the for increment would skip that row.
                    i--;
                    contador++;


                }

                // contador is at least 1 here because the table has rows, so the division always
                // has a non-zero divisor.
                resultado = tiempo.TotalMinutes / contador;

            }

            // Convert.ToInt32 rounds to the nearest whole minute, with halves going to the even
            // number: 44.5 becomes 44 and 45.5 becomes 46.
            promedio = Convert.ToInt32(resultado);

            result = new TimeSpan(0, promedio, 0);

            return promedio;

        }


        /// <summary>
        /// Splits total visit time into three buckets by entry timestamp. The buckets are: at or
        /// after fechasemanaactual; from fechasemanapasada up to fechasemanaactual; and before
        /// fechasemanapasada. It returns the three sums in minutes joined by pipes, current first,
        /// such as 90|45|0, which ListaGraficas splits back into Actual, Anterior1 and Anterior2.
        /// </summary>
        public static string calculaMinutosSemana(System.Data.DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            string result = "";
            DateTime tiempo;
            string semanaActual = "";
            string semanaPasada = "";
            string antiguedad = "";
            string resultado = "";
            TimeSpan tiempoactual = new TimeSpan(0, 0, 0); ;
            TimeSpan tiempoanterior = new TimeSpan(0, 0, 0);
            TimeSpan tiempoantiguo = new TimeSpan(0, 0, 0);

            // An empty table short-circuits to three zeros, so callers can always split the result
            // into exactly three parts.
            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime tiempoEntry;
                DateTime tiempo3;
                int dayno;
            

                tiempo3 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());

                dayno = tiempo3.DayOfYear;
                int dayno2 = tiempo3.DayOfYear;

                // Unlike the day-counting helpers, this loop does not depend on row order. Each
                // row is placed on its own by its timestamp.
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    dayno2 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;

                    dayno = dayno2;

                    // The bounds are compared with the full entry timestamp, so a row exactly at
                    // midnight on the current week's Sunday counts in the current bucket.
                    if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                    {
                        tiempoactual = tiempoactual.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                    {
                        tiempoanterior = tiempoanterior.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                    {
                        // Every row older than last week's start lands here. With the history
                        // requested from fechasemanaantes, this covers the week before last.
                        tiempoantiguo = tiempoantiguo.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }

                }

                // TotalMinutes is a double, converted to text with the current culture.
                // ListaGraficas parses it back with double.Parse under that same culture, so
                // fractional minutes keep their value.
                result = tiempoactual.TotalMinutes + "|" + tiempoanterior.TotalMinutes + "|" + tiempoantiguo.TotalMinutes;
            }
            else
            {
                result = "0|0|0";
            }

            return result;
        }

        /// <summary>
        /// Counts distinct visit days per period instead of minutes. Consecutive rows sharing a
        /// DayOfYear form one day, and that day is placed in the current, previous or older bucket
        /// by the entry time of its last row. It uses the same bounds as calculaMinutosSemana.
        /// Counts come back as current|previous|older, such as 3|2|0, and an empty table gives
        /// 0|0|0.
        /// </summary>
        public static string calculaDiasSemana(System.Data.DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            int resultado = 0;
            int resultado1 = 0;
            int resultado2 = 0;

            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime tiempoEntry;
                DateTime tiempo3;
                int dayno;

                // dayno starts as the first row's day, so the first pass of the while loop
                // consumes the opening run.
                tiempo3 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                dayno = tiempo3.DayOfYear;

                int dayno2 = tiempo3.DayOfYear;



                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {

                    dayno2 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;


                    // Consumes the rest of the current day's run. On leaving, i points at the
                    // first row of a different day or equals Count.
                    while (dayno == dayno2)
                    {
                        i++;

                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            break;
                        }

                        dayno2 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;


                    }

                    // Remembers the next day so its run is skipped once the for loop moves onto
                    // it. Then i steps back onto the last row of the run just finished.
                    dayno = dayno2;
                    i--;

                    if (i < dtdatosEntradaySalidas.Rows.Count)
                    {
                        // Each day run adds exactly one to the bucket holding its last row's entry
                        // time. Example: two rows on one day of last week followed by one row on a
                        // day of this week yield 1|1|0.
                        if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                        {

                            resultado++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                        {

                            resultado1++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                        {

                            resultado2++;
                        }
                    }

                }


            }
            string stringresultado = resultado.ToString() + "|" + resultado1.ToString() + "|" + resultado2.ToString();


            return stringresultado;
        }







        /// <summary>
        /// Counts distinct visit days in the calendar week that contains the date seven days before
        /// now. A row matches when both its week number and its year agree with that date. The week
        /// number comes from the current culture's calendar, with the FirstDay rule and the
        /// culture's first day of week. Rows must arrive in entry order, so that a day's rows sit
        /// together and each matching day counts once. An empty table returns 0.
        /// </summary>
        public static int calculaDias(System.Data.DataTable dtdatosEntradas)
        {
            int resultado = 0;

            if (dtdatosEntradas.Rows.Count > 0)
            {
                DateTime tiempoEntry;
                DateTime tiempo3;
                // Reference date one week back. Its week number and year form the filter every row
                // is tested against.
                tiempo3 = DateTime.Now.AddDays(-7);
                int dayno = tiempo3.DayOfYear;
                int semanaActual = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(tiempo3, System.Globalization.CalendarWeekRule.FirstDay, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                int added = tiempo3.Year;

                int semanaUsuario = 0;
                int dias = 0;

                for (int i = 0; i < dtdatosEntradas.Rows.Count; i++)
                {
                    tiempoEntry = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                    semanaUsuario = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(tiempoEntry, System.Globalization.CalendarWeekRule.FirstDay, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                    int years = tiempoEntry.Year;
                    // The year is compared as well, so the same week number from another year does
                    // not match. Rows in other weeks are passed over one at a time by the for
                    // loop.
                    if (semanaUsuario == semanaActual && years == added)
                    {

                        dias = tiempoEntry.DayOfYear;
                        dayno = dias;

                        // Skips the remaining rows of the matched day, so several visits on one
                        // day add only one.
                        while (dayno == dias)
                        {
                            i++;

                            if (i == dtdatosEntradas.Rows.Count)
                            {
                                // Moving i past Count makes the outer loop end after the decrement
                                // and the for increment that follow.
                                i += 5;
                                break;
                            }
                            tiempoEntry = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                            dias = tiempoEntry.DayOfYear;


                        }
                        // Returns to the last row consumed, so the for increment lands on the
                        // first row of the next day, which is then tested against the target week.
                        i--;
                        resultado++;

                    }
                }

            }

            return resultado;
        }


        public static int calculaDiasRutina(int cdgimnasio, string cliente)
        {
            int intDias = 0;
            RutinasClientesBll rutinasBLL = new RutinasClientesBll(cdgimnasio);
            DataTable tblDias = new DataTable();

            if (tblDias.Rows.Count > 0)
            {
                intDias = int.Parse(tblDias.Rows[0]["intDiasRutina"].ToString());
            }

            return intDias;
        }

        /// <summary>
        /// Builds one Grafica per chart configured for the gym with the flag false. Values are
        /// filled only for descriptions matching exactly, after trimming, one of six names: Peso,
        /// Peso Magro, IMC, Porcentaje de Grasa, Tiempo de Permanencia Semanal and No. Dias
        /// Entrenamiento Semanal. Exam-based charts read rows 0, 1 and 2 of the client's exam
        /// table; attendance charts use the visit history through the weekly helpers. Any other
        /// description is still returned, with zero values and only colours and information.
        /// </summary>
        public static List<Grafica> ListaGraficas(int cdgimnasio, string identificacion)
        {
            List<Grafica> lstGrafica = new List<Grafica>();
            GraficasEmpresaBll graficaEmpresaBLL = new GraficasEmpresaBll(cdgimnasio);
            ExamenFisicoBll examenFisicoBLL = new ExamenFisicoBll(cdgimnasio);
            EntradasUsuarioBll novedadBLL = new EntradasUsuarioBll(cdgimnasio);

            DataTable tblGraficasEmpresa = new DataTable();
            DataTable tblExamenFisicoCliente = new DataTable();

            DataTable tblExpedienteg1 = new DataTable();
            DataTable tblExpedienteg2 = new DataTable();

            Grafica objetoGrafica = new Grafica();

            // The position of each exam row decides which bar it feeds, so results follow the
            // order getInformationGraphics returns. With fewer than three rows, the missing bars
            // stay at 0.
            tblExamenFisicoCliente = examenFisicoBLL.getInformationGraphics(cdgimnasio, identificacion);

            DateTime today = DateTime.Today;
            // DayOfWeek counts from Sunday as 0, so subtracting it lands on the Sunday that starts
            // the current week. On a Wednesday, value 3, the start is three days back; on a Sunday
            // it is today.
            int dayofweek = Convert.ToInt32(today.DayOfWeek);
            today = today.AddDays(-dayofweek);


            DateTime fechasemanaactual = today;
            // Each earlier week starts seven days before the next one: fechasemanapasada is the
            // previous Sunday and fechasemanaantes the Sunday before that. All three are midnight
            // values because DateTime.Today has no time part.
            today = today.AddDays(-7);

            DateTime fechasemanapasada = today;
            today = today.AddDays(-7);

            DateTime fechasemanaantes = today;



            // Visit history with durations, requested from fechasemanaantes onward. This one table
            // feeds both the minutes chart and the days chart.
            tblExpedienteg2 = novedadBLL.GetHistorialIngresosYSalidasTiempo(cdgimnasio, identificacion, fechasemanaantes);
            // Configured charts of the non-performance kind. Their row order sets the order of the
            // returned list.
            tblGraficasEmpresa = graficaEmpresaBLL.consultarGraficasEmpresa(cdgimnasio, false);
            tblExpedienteg1 = novedadBLL.GetHistorialIngresosYSalidasDias(cdgimnasio, identificacion);


            int intable = 0;

            objetoGrafica.Ideal = 30;

            // A fresh Grafica is created for every configured row, so no values carry over from
            // the previous chart.
            foreach (DataRow row in tblGraficasEmpresa.Rows)
            {
                // vamos a ir usando el objeto grafica para pasarlo despues a un objeto json que es el que se retorna.
                objetoGrafica = new Grafica();
                // intPKGraficaEmpresa must hold integer text, or int.Parse throws and the whole
                // list is lost.
                objetoGrafica.idGrafica = int.Parse(row["intPKGraficaEmpresa"].ToString());
                //guardamosla descripcion

                objetoGrafica.Descripcion = row["strDescripcion"].ToString();

                // Every chart starts at zero, so a chart without matching data still serializes
                // with numeric values.
                objetoGrafica.Actual = 0;
                objetoGrafica.Ideal = 0;
                objetoGrafica.Anterior1 = 0;
                objetoGrafica.Anterior2 = 0;
                objetoGrafica.ColorIdeal = row["strColorBarraIdeal"].ToString();
                objetoGrafica.ColorActual = row["strColorBarraActual"].ToString();
                objetoGrafica.ColorAnterior1 = row["strColorBarraAnterior1"].ToString();
                objetoGrafica.ColorAnterior2 = row["strColorBarraAnterior2"].ToString();
                objetoGrafica.Informacion = row["strInformacion"].ToString();


                // Weight chart. The three bars read strPeso from exam rows 0, 1 and 2; the target
                // reads strIdealPeso from the latest exam only.
                if (objetoGrafica.Descripcion.Trim() == "Peso")
                {

                    objetoGrafica.Prefijo = "Kg";

                    if (tblExamenFisicoCliente.Rows.Count >= 1)
                    {
                        string ya = "", ya2 = "";
                        ya = tblExamenFisicoCliente.Rows[0]["strPeso"].ToString();
                        // Swaps commas and periods through a placeholder before parsing with the
                        // current culture. A stored 72,5 becomes 72.5 and a stored 1.234,5 becomes
                        // 1,234.5. The placeholder keeps the second replacement from undoing the
                        // first.
                        ya = ya.Replace(',', '|');
                        ya = ya.Replace('.', ',');
                        ya = ya.Replace('|', '.');


                        // An empty field counts as 0. Any other text that does not parse throws
                        // FormatException, which reaches the page method's caller.
                        objetoGrafica.Actual = double.Parse(ya == "" ? "0" : ya);

                        // The empty check happens before the swap, so an empty ideal becomes the
                        // text 0 and the later empty check never triggers for it.
                        ya2 = tblExamenFisicoCliente.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : tblExamenFisicoCliente.Rows[0]["strIdealPeso"].ToString();
                        ya2 = ya2.Replace(',', '|');
                        ya2 = ya2.Replace('.', ',');
                        ya2 = ya2.Replace('|', '.');

                        objetoGrafica.Ideal = double.Parse(ya2 == "" ? "0" : ya2);



                    }
                    // A second exam row feeds the bar one period back; a client with one exam
                    // keeps Anterior1 at 0.
                    if (tblExamenFisicoCliente.Rows.Count >= 2)
                    {
                        string yac = "";

                        yac = tblExamenFisicoCliente.Rows[1]["strPeso"].ToString();
                        yac = yac.Replace(',', '|');
                        yac = yac.Replace('.', ',');
                        yac = yac.Replace('|', '.');

                        objetoGrafica.Anterior1 = double.Parse(yac == "" ? "0" : yac);

                    }
                    // A third exam row feeds the oldest bar. Any rows beyond the third are
                    // ignored.
                    if (tblExamenFisicoCliente.Rows.Count >= 3)
                    {
                        string yah = "";

                        yah = tblExamenFisicoCliente.Rows[2]["strPeso"].ToString();
                        yah = yah.Replace(',', '|');
                        yah = yah.Replace('.', ',');
                        yah = yah.Replace('|', '.');

                        objetoGrafica.Anterior2 = double.Parse(yah == "" ? "0" : yah);
                    }



                    objetoGrafica.txtActual = "Peso Actual";
                    objetoGrafica.txtIdeal = "Peso Ideal";
                }

                // Lean weight is not stored. Each bar is weight minus fat weight from the same
                // exam row, so 80 minus 20 gives 60 Kg. The target comes from strIdealPesoMagro.
                if (objetoGrafica.Descripcion.Trim() == "Peso Magro")
                {

                    objetoGrafica.Prefijo = "Kg";

                    if (tblExamenFisicoCliente.Rows.Count >= 1)
                    {
                        string yab = "", yab2 = "", yab3 = "";
                        yab = tblExamenFisicoCliente.Rows[0]["strPeso"].ToString();
                        yab2 = tblExamenFisicoCliente.Rows[0]["strPesoGraso"].ToString();

                        // Same comma and period swap as the weight chart, with a different
                        // placeholder character. The result is the same for values containing
                        // neither placeholder.
                        yab = yab.Replace(',', '#');
                        yab = yab.Replace('.', ',');
                        yab = yab.Replace('#', '.');
                        yab2 = yab2.Replace(',', '#');
                        yab2 = yab2.Replace('.', ',');
                        yab2 = yab2.Replace('#', '.');

                        // The first two rows are parsed as float and subtracted before widening to
                        // double, so their differences carry float precision. The third row below
                        // uses double throughout.
                        float yab4 = float.Parse(yab == "" ? "0" : yab);
                        float yab5 = float.Parse(yab2 == "" ? "0" : yab2);
                        objetoGrafica.Actual = yab4 - yab5;

                        yab3 = tblExamenFisicoCliente.Rows[0]["strIdealPesoMagro"].ToString() == "" ? "0" : tblExamenFisicoCliente.Rows[0]["strIdealPesoMagro"].ToString();
                        yab3 = yab3.Replace(',', '|');
                        yab3 = yab3.Replace('.', ',');
                        yab3 = yab3.Replace('|', '.');

                        objetoGrafica.Ideal = double.Parse(yab3 == "" ? "0" : yab3);

                    }
                    if (tblExamenFisicoCliente.Rows.Count >= 2)
                    {
                        string yac = "", yac2 = "";

                        yac = tblExamenFisicoCliente.Rows[1]["strPeso"].ToString();
                        yac2 = tblExamenFisicoCliente.Rows[1]["strPesoGraso"].ToString();

                        yac = yac.Replace(',', '#');
                        yac = yac.Replace('.', ',');
                        yac = yac.Replace('#', '.');
                        yac2 = yac2.Replace(',', '#');
                        yac2 = yac2.Replace('.', ',');
                        yac2 = yac2.Replace('#', '.');

                        float yac3 = float.Parse(yac == "" ? "0" : yac);
                        float yac4 = float.Parse(yac2 == "" ? "0" : yac2);


                        objetoGrafica.Anterior1 = yac3 - yac4;

                    }
                    if (tblExamenFisicoCliente.Rows.Count >= 3)
                    {
                        string yah = "", yah2 = "";

                        yah = tblExamenFisicoCliente.Rows[2]["strPeso"].ToString();
                        yah2 = tblExamenFisicoCliente.Rows[2]["strPesoGraso"].ToString();

                        yah = yah.Replace(',', '#');
                        yah = yah.Replace('.', ',');
                        yah = yah.Replace('#', '.');
                        yah2 = yah2.Replace(',', '#');
                        yah2 = yah2.Replace('.', ',');
                        yah2 = yah2.Replace('#', '.');

                        double yah3 = double.Parse(yah == "" ? "0" : yah);
                        double yah4 = double.Parse(yah2 == "" ? "0" : yah2);

                        objetoGrafica.Anterior2 = yah3 - yah4;





                    }


                    objetoGrafica.txtActual = "Peso Actual";
                    objetoGrafica.txtIdeal = "Peso Ideal";
                }
                // BMI chart. The bars come from strIMC, the target from strIdealIMC, and the unit
                // text is imc.
                if (objetoGrafica.Descripcion.Trim() == "IMC")
                {

                    objetoGrafica.Prefijo = "imc";

                    if (tblExamenFisicoCliente.Rows.Count > 0)
                    {
                        string yag = "", yag2 = "";
                        yag = tblExamenFisicoCliente.Rows[0]["strIMC"].ToString();
                        yag = yag.Replace(',', '|');
                        yag = yag.Replace('.', ',');
                        yag = yag.Replace('|', '.');


                        objetoGrafica.Actual = double.Parse(yag == "" ? "0" : yag);

                        yag2 = tblExamenFisicoCliente.Rows[0]["strIdealIMC"].ToString() == "" ? "0" : tblExamenFisicoCliente.Rows[0]["strIdealIMC"].ToString();
                        yag2 = yag2.Replace(',', '|');
                        yag2 = yag2.Replace('.', ',');
                        yag2 = yag2.Replace('|', '.');

                        objetoGrafica.Ideal = double.Parse(yag2 == "" ? "0" : yag2);



                    }
                    // A client with a single exam leaves both earlier BMI bars at 0.
                    if (tblExamenFisicoCliente.Rows.Count >= 2)

                    {
                        string yaa = "";
                        yaa = tblExamenFisicoCliente.Rows[1]["strIMC"].ToString();
                        yaa = yaa.Replace(',', '|');
                        yaa = yaa.Replace('.', ',');
                        yaa = yaa.Replace('|', '.');

                        objetoGrafica.Anterior1 = double.Parse(yaa == "" ? "0" : yaa);

                    }
                    if (tblExamenFisicoCliente.Rows.Count >= 3)
                    {
                        string yaq = "";
                        yaq = tblExamenFisicoCliente.Rows[2]["strIMC"].ToString();
                        yaq = yaq.Replace(',', '|');
                        yaq = yaq.Replace('.', ',');
                        yaq = yaq.Replace('|', '.');

                        objetoGrafica.Anterior2 = double.Parse(yaq == "" ? "0" : yaq);
                    }




                    objetoGrafica.txtActual = "IMC Actual";
                    objetoGrafica.txtIdeal = "IMC Ideal";
                }
                // Fat-percentage chart. The bars come from strPorcentajeGrasa, the target from
                // strIdealPorcentajeGrasa, and values are shown with a percent sign.
                if (objetoGrafica.Descripcion.Trim() == "Porcentaje de Grasa")
                {

                    objetoGrafica.Prefijo = "%";

                    if (tblExamenFisicoCliente.Rows.Count > 0)
                    {
                        string ys = "", ys2 = "";
                        ys = tblExamenFisicoCliente.Rows[0]["strPorcentajeGrasa"].ToString();
                        ys = ys.Replace(',', '|');
                        ys = ys.Replace('.', ',');
                        ys = ys.Replace('|', '.');


                        objetoGrafica.Actual = double.Parse(ys == "" ? "0" : ys);

                        ys2 = tblExamenFisicoCliente.Rows[0]["strIdealPorcentajeGrasa"].ToString() == "" ? "0" : tblExamenFisicoCliente.Rows[0]["strIdealPorcentajeGrasa"].ToString();
                        ys2 = ys2.Replace(',', '|');
                        ys2 = ys2.Replace('.', ',');
                        ys2 = ys2.Replace('|', '.');

                        objetoGrafica.Ideal = double.Parse(ys2 == "" ? "0" : ys2);



                    }

                    if (tblExamenFisicoCliente.Rows.Count >= 2)
                    {
                        string yas = "";
                        yas = tblExamenFisicoCliente.Rows[1]["strPorcentajeGrasa"].ToString();
                        yas = yas.Replace(',', '|');
                        yas = yas.Replace('.', ',');
                        yas = yas.Replace('|', '.');

                        objetoGrafica.Anterior1 = double.Parse(yas == "" ? "0" : yas);
                    }
                    if (tblExamenFisicoCliente.Rows.Count >= 3)
                    {
                        string yat = "";
                        yat = tblExamenFisicoCliente.Rows[2]["strPorcentajeGrasa"].ToString();
                        yat = yat.Replace(',', '|');
                        yat = yat.Replace('.', ',');
                        yat = yat.Replace('|', '.');

                        objetoGrafica.Anterior2 = double.Parse(yat == "" ? "0" : yat);
                    }

                    objetoGrafica.txtActual = "Peso Actual";
                    objetoGrafica.txtIdeal = "Peso Ideal";
                }

                // Weekly stay chart in minutes. Only the target depends on an exam; the bars come
                // from the visit history, even when the client has no exam.
                if (objetoGrafica.Descripcion.Trim() == "Tiempo de Permanencia Semanal")
                {

                    objetoGrafica.Prefijo = "Minutos";

                    if (tblExamenFisicoCliente.Rows.Count >= 1)
                    {
                        string yad = "";


                        yad = tblExamenFisicoCliente.Rows[0]["strIdealHorasSemanales"].ToString() == "" ? "0" : tblExamenFisicoCliente.Rows[0]["strIdealHorasSemanales"].ToString();
                        yad = yad.Replace(',', '|');
                        yad = yad.Replace('.', ',');
                        yad = yad.Replace('|', '.');

                        // The stored ideal is in hours and is multiplied by 60 to match the minute
                        // bars, so an ideal of 5 hours becomes a target of 300 minutes.
                        objetoGrafica.Ideal = double.Parse(yad == "" ? "0" : yad) * 60;


                    }


                    // calculaMinutosSemana always returns three pipe-separated parts, so indexes 0
                    // to 2 exist. Part 0 is this week, part 1 last week, and part 2 everything
                    // older in the table.
                    string[] hoy = calculaMinutosSemana(tblExpedienteg2, fechasemanaactual, fechasemanapasada).Split('|');

                    objetoGrafica.Actual = double.Parse(hoy[0] == "" ? "0" : hoy[0]);

                    objetoGrafica.Anterior1 = double.Parse(hoy[1] == "" ? "0" : hoy[1]);

                    objetoGrafica.Anterior2 = double.Parse(hoy[2] == "" ? "0" : hoy[2]);

                    objetoGrafica.txtActual = "T. Actual";
                    objetoGrafica.txtIdeal = "T. Ideal";
                }

                // Weekly training-days chart. The target comes from strIdealDias. The bars count
                // distinct visit days per week from the same history table, and no unit text is
                // set.
                if (objetoGrafica.Descripcion.Trim() == "No. Dias Entrenamiento Semanal")
                {


                    if (tblExamenFisicoCliente.Rows.Count > 0)
                    {
                        string yae = "";
                        yae = tblExamenFisicoCliente.Rows[0]["strIdealDias"].ToString() == "" ? "0" : tblExamenFisicoCliente.Rows[0]["strIdealDias"].ToString();
                        yae = yae.Replace(',', '|');
                        yae = yae.Replace('.', ',');
                        yae = yae.Replace('|', '.');

                        objetoGrafica.Ideal = double.Parse(yae == "" ? "0" : yae);


                    }


                    // calculaDiasSemana returns whole counts such as 3|1|0, so each part parses as
                    // a plain integer.
                    string[] hoyy = calculaDiasSemana(tblExpedienteg2, fechasemanaactual, fechasemanapasada).Split('|');
                    objetoGrafica.Actual = double.Parse((hoyy[0]) == null ? "0" : hoyy[0]);
                    objetoGrafica.Anterior1 = double.Parse((hoyy[1]) == null ? "0" : hoyy[1]);
                    objetoGrafica.Anterior2 = double.Parse((hoyy[2]) == null ? "0" : hoyy[2]);

                    objetoGrafica.txtActual = "D. Entren";
                    objetoGrafica.txtIdeal = "D. Recom";
                }

                // despues de llenado el objeto json se llena la lista

                lstGrafica.Add(objetoGrafica);



            }


            // The list has one entry per configured chart row, in that row order.
            return lstGrafica;
        }


        /// <summary>
        /// Builds performance charts from the training records of three Sunday-based weeks: the
        /// current week and the two before it. For each week and each metric (distance, weight
        /// lifted and repetitions), rows with a positive value are grouped by consecutive
        /// intPkGrupoMuscular. Each group becomes one chart named by metric and muscle group. Only
        /// the first configured performance chart supplies the key, colours and information text,
        /// and Ideal is always 0. With no configured chart, the list comes back empty.
        /// </summary>
        public static List<Grafica> ListaGraficasRendimiento(int cdgimnasio, string identificacion)
        {
            List<Grafica> lstGrafica = new List<Grafica>();
            GraficasEmpresaBll graficaEmpresaBLL = new GraficasEmpresaBll(cdgimnasio);
            RegistroEntrenamientoBll registroBLL = new RegistroEntrenamientoBll(cdgimnasio);

            DataTable tblGraficasEmpresa = new DataTable();
            DataTable tblExpedienteg1 = new DataTable();
            DataTable tblExpedienteg2 = new DataTable();
            DataTable tblExpedienteg3 = new DataTable();



            Grafica objetoGrafica = new Grafica();
            DateTime today = DateTime.Today;
            int dayofweek = Convert.ToInt32(today.DayOfWeek);
            // Same week arithmetic as ListaGraficas: the current week starts on the Sunday at or
            // before today, and the two earlier weeks start 7 and 14 days before that.
            today = today.AddDays(-dayofweek);


            DateTime fechasemanaactual = today;
            today = today.AddDays(-7);
            DateTime fechasemanapasada = today;
            today = today.AddDays(-7);

            DateTime fechasemanaantes = today;


            tblGraficasEmpresa = graficaEmpresaBLL.consultarGraficasEmpresa(cdgimnasio, true);

            // Current week, from its Sunday at midnight up to the next Sunday at midnight. The
            // slash in the custom format is replaced by the current culture's date separator, so
            // the text passed depends on the server culture.
            tblExpedienteg1 = registroBLL.ListarEjercicioGrupoMuscular(cdgimnasio, identificacion, fechasemanaactual.ToString("yyyy/MM/dd") + " 00:00", fechasemanaactual.AddDays(7).ToString("yyyy/MM/dd") + " 00:00");
            // Previous week, from fechasemanapasada up to fechasemanaactual.
            tblExpedienteg2 = registroBLL.ListarEjercicioGrupoMuscular(cdgimnasio, identificacion, fechasemanapasada.ToString("yyyy/MM/dd") + " 00:00", fechasemanaactual.ToString("yyyy/MM/dd") + " 00:00");
            // Oldest week. Its start is passed as a date without the time suffix that the other
            // two ranges carry.
            tblExpedienteg3 = registroBLL.ListarEjercicioGrupoMuscular(cdgimnasio, identificacion, fechasemanaantes.ToString("yyyy/MM/dd"), fechasemanapasada.ToString("yyyy/MM/dd") + " 00:00");


            // Nothing is built without at least one configured chart, because every chart copies
            // fields from row 0 of this table.
            if (tblGraficasEmpresa != null && tblGraficasEmpresa.Rows.Count > 0)
            {
                // Shared state for every grouping loop below. grupoMuscularID is the open group,
                // with 0 meaning none open, and valor is that group's running sum. j is the
                // position within the current view and rows its size, so j == rows - 1 marks the
                // last row, where the open chart must be flushed.
                int grupoMuscularID = 0; int valor = 0; int j = 0; int rows = tblExpedienteg1.Rows.Count;
                if (tblExpedienteg1.Rows.Count > 0)
                {
                    // The view limits this pass to rows with distance. The weight and repetition
                    // passes reuse the same table, each with its own filter.
                    tblExpedienteg1.DefaultView.RowFilter = "intDistancia > 0";
                    if (tblExpedienteg1.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg1.DefaultView.Count;
                        // Rows of one muscle group must be adjacent in the view for their values
                        // to land in one chart. A group that reappears after another group starts
                        // a second chart.
                        foreach (DataRowView row in tblExpedienteg1.DefaultView)
                        {
                            // No group is open, which happens only on the first row of the view. A
                            // chart is opened for this row's group and valor is seeded with its
                            // distance.
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intDistancia"].ToString());
                                // The consumed value is zeroed in the row itself, so the row no
                                // longer matches a positive-value filter. In this table that has
                                // no effect on the weight and repetition passes, which filter
                                // other columns.
                                row["intDistancia"] = 0;
                                objetoGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                if (tblExpedienteg2.Rows.Count > 0)
                                {
                                    // Looks up last week's rows of the same muscle group, adds
                                    // their distance to Anterior1 and zeroes them. The later pass
                                    // over last week's table then skips them and does not make a
                                    // second chart for this group.
                                    tblExpedienteg2.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg2.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg2.DefaultView)
                                        {
                                            objetoGrafica.Anterior1 += int.Parse(row2["intDistancia"].ToString());
                                            row2["intDistancia"] = 0;
                                        }
                                    }
                                }

                                // Same lookup for the week before last, summed into Anterior2 and
                                // zeroed so the final stage skips those rows.
                                if (tblExpedienteg3.Rows.Count > 0)
                                {
                                    tblExpedienteg3.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg3.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                        {
                                            objetoGrafica.Anterior2 += int.Parse(row2["intDistancia"].ToString());
                                            row2["intDistancia"] = 0;
                                        }
                                    }
                                }

                                // When the only row of the view opens a group, the chart is closed
                                // at once, because no later row will trigger the flush.
                                if (j == rows - 1)
                                {
                                    objetoGrafica.Actual = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }


                            }
                            else
                            {
                                // A change of group closes the open chart, with Actual set to its
                                // sum, and opens a new one for this row. Example: this week has
                                // group 5 distances 100 and 200, then group 7 with 50, and last
                                // week has group 5 with 300. The result is a group 5 chart with
                                // Actual 300 and Anterior1 300, then a group 7 chart with Actual
                                // 50.
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {

                                    objetoGrafica.Actual = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;

                                    objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    objetoGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();

                                    // With an empty table, the filtered view has no rows and
                                    // Anterior1 stays 0.
                                    tblExpedienteg2.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg2.Rows.Count > 0)
                                    {
                                        if (tblExpedienteg2.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg2.DefaultView)
                                            {
                                                objetoGrafica.Anterior1 += int.Parse(row2["intDistancia"].ToString());
                                                row2["intDistancia"] = 0;
                                            }
                                        }
                                    }

                                    if (tblExpedienteg3.Rows.Count > 0)
                                    {
                                        tblExpedienteg3.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg3.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                            {
                                                objetoGrafica.Anterior2 += int.Parse(row2["intDistancia"].ToString());
                                                row2["intDistancia"] = 0;
                                            }
                                        }
                                    }

                                    // A new group that starts on the last row is flushed
                                    // immediately, so its single value becomes Actual.
                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Actual = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }
                                }
                                else
                                {
                                    // Same group as the open chart: the value joins the running
                                    // sum. On the last row, the sum becomes Actual and the chart
                                    // is added.
                                    if (j == rows - 1)
                                    {
                                        // On the last row the value is added but not zeroed, since
                                        // this table is not read for distance again.
                                        valor += int.Parse(row["intDistancia"].ToString());
                                        objetoGrafica.Actual = valor;
                                        lstGrafica.Add(objetoGrafica);
                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intDistancia"].ToString());
                                        row["intDistancia"] = 0;
                                    }

                                }
                            }
                            // j advances on every row, including group changes, so it always
                            // equals the row's position in the view.
                            j++;


                        }
                    }

                    // Weight pass over this week's table. It groups exactly as the distance pass
                    // does, using intPeso and the label Peso Levantado, after resetting the
                    // grouping state.
                    tblExpedienteg1.DefaultView.RowFilter = "intPeso > 0";
                    if (tblExpedienteg1.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg1.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg1.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                // intPeso is summed as an integer, so every stored weight must
                                // parse with int.Parse; decimal text throws FormatException.
                                valor += int.Parse(row["intPeso"].ToString());
                                row["intPeso"] = 0;
                                objetoGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                if (tblExpedienteg2.Rows.Count > 0)
                                {
                                    // Pulls last week's weight for this muscle group into
                                    // Anterior1 and zeroes it, so the last-week weight pass does
                                    // not repeat the group.
                                    tblExpedienteg2.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg2.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg2.DefaultView)
                                        {
                                            objetoGrafica.Anterior1 += int.Parse(row2["intPeso"].ToString());
                                            row2["intPeso"] = 0;
                                        }
                                    }
                                }

                                if (tblExpedienteg3.Rows.Count > 0)
                                {
                                    // Pulls the week-before-last weight for the group into
                                    // Anterior2, zeroing it for the same reason.
                                    tblExpedienteg3.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg3.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                        {
                                            objetoGrafica.Anterior2 += int.Parse(row2["intPeso"].ToString());
                                            row2["intPeso"] = 0;
                                        }
                                    }
                                }

                                if (j == rows - 1)
                                {
                                    objetoGrafica.Actual = valor;
                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }

                            }
                            else
                            {
                                // Group change in the weight pass: the previous chart is closed
                                // with its sum and a chart is opened for this row's group.
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    objetoGrafica.Actual = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0; objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    objetoGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();

                                    if (tblExpedienteg2.Rows.Count > 0)
                                    {
                                        tblExpedienteg2.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg2.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg2.DefaultView)
                                            {
                                                objetoGrafica.Anterior1 += int.Parse(row2["intPeso"].ToString());
                                                row2["intPeso"] = 0;
                                            }
                                        }
                                    }

                                    if (tblExpedienteg3.Rows.Count > 0)
                                    {
                                        tblExpedienteg3.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg3.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                            {
                                                objetoGrafica.Anterior2 += int.Parse(row2["intPeso"].ToString());
                                                row2["intPeso"] = 0;
                                            }
                                        }
                                    }

                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Actual = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }

                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intPeso"].ToString());
                                        objetoGrafica.Actual = valor;
                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intPeso"].ToString());
                                        row["intPeso"] = 0;
                                    }
                                }
                            }
                            j++;


                        }
                    }

                    // Repetition pass over this week's table, labelled Repeticiones, with the same
                    // open, accumulate and flush steps.
                    tblExpedienteg1.DefaultView.RowFilter = "intRepeticiones > 0";
                    if (tblExpedienteg1.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg1.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg1.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intRepeticiones"].ToString());
                                row["intRepeticiones"] = 0;
                                objetoGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                // Last week's repetitions for the group go into Anterior1 and are
                                // zeroed in that table.
                                if (tblExpedienteg2.Rows.Count > 0)
                                {
                                    tblExpedienteg2.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg2.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg2.DefaultView)
                                        {
                                            objetoGrafica.Anterior1 += int.Parse(row2["intRepeticiones"].ToString());
                                            row2["intRepeticiones"] = 0;
                                        }
                                    }
                                }

                                if (tblExpedienteg3.Rows.Count > 0)
                                {
                                    tblExpedienteg3.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg3.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                        {
                                            objetoGrafica.Anterior2 += int.Parse(row2["intRepeticiones"].ToString());
                                            row2["intRepeticiones"] = 0;
                                        }
                                    }
                                }

                                if (j == rows - 1)
                                {
                                    objetoGrafica.Actual = valor;
                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }

                            }
                            else
                            {
                                // Group change in the repetition pass: the previous chart is
                                // flushed, then a new one is seeded and collects its earlier-week
                                // repetitions.
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    objetoGrafica.Actual = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0; objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    objetoGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();

                                    if (tblExpedienteg2.Rows.Count > 0)
                                    {
                                        tblExpedienteg2.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg2.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg2.DefaultView)
                                            {
                                                objetoGrafica.Anterior1 += int.Parse(row2["intRepeticiones"].ToString());
                                                row2["intRepeticiones"] = 0;
                                            }
                                        }
                                    }

                                    if (tblExpedienteg3.Rows.Count > 0)
                                    {
                                        tblExpedienteg3.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg3.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                            {
                                                objetoGrafica.Anterior2 += int.Parse(row2["intRepeticiones"].ToString());
                                                row2["intRepeticiones"] = 0;
                                            }
                                        }
                                    }

                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Actual = valor;
                                        lstGrafica.Add(objetoGrafica);
                                        grupoMuscularID = 0; valor = 0;
                                    }

                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intRepeticiones"].ToString());
                                        objetoGrafica.Actual = valor;
                                        lstGrafica.Add(objetoGrafica);
                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intRepeticiones"].ToString());
                                        row["intRepeticiones"] = 0;
                                    }
                                }
                            }
                            j++;


                        }
                    }
                }


                // Second stage: last week's table, holding only rows not claimed by a current-week
                // group for the same metric. A group found here had no current-week chart for that
                // metric, so its sum goes to Anterior1 and Actual stays 0.
                if (tblExpedienteg2.Rows.Count > 0)
                {
                    tblExpedienteg2.DefaultView.RowFilter = "intDistancia > 0";
                    if (tblExpedienteg2.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg2.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg2.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intDistancia"].ToString());
                                row["intDistancia"] = 0;
                                objetoGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();



                                // Only the week-before-last table is looked up here. Its matching
                                // rows are zeroed so the final stage does not repeat them.
                                if (tblExpedienteg3.Rows.Count > 0)
                                {
                                    tblExpedienteg3.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg3.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                        {
                                            objetoGrafica.Anterior2 += int.Parse(row2["intDistancia"].ToString());
                                            row2["intDistancia"] = 0;
                                        }
                                    }
                                }

                                if (j == rows - 1)
                                {
                                    // In this stage the group sum is written to Anterior1, not
                                    // Actual.
                                    objetoGrafica.Anterior1 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }


                            }
                            else
                            {
                                // Continuing the earlier example: if last week's table also held
                                // group 9 with 40, that row was not claimed in the first stage. It
                                // produces a group 9 chart here with Anterior1 40 and Actual 0.
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {

                                    objetoGrafica.Anterior1 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;

                                    objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    objetoGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();



                                    if (tblExpedienteg3.Rows.Count > 0)
                                    {
                                        tblExpedienteg3.DefaultView.RowFilter = "intDistancia > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg3.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                            {
                                                objetoGrafica.Anterior2 += int.Parse(row2["intDistancia"].ToString());
                                                row2["intDistancia"] = 0;
                                            }
                                        }
                                    }

                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Anterior1 = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }


                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intDistancia"].ToString());
                                        objetoGrafica.Anterior1 = valor;
                                        lstGrafica.Add(objetoGrafica);
                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intDistancia"].ToString());
                                        row["intDistancia"] = 0;
                                    }

                                }
                            }
                            j++;


                        }
                    }

                    // Weight pass over last week's leftovers, following the same steps with
                    // intPeso.
                    tblExpedienteg2.DefaultView.RowFilter = "intPeso > 0";
                    if (tblExpedienteg2.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg2.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg2.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intPeso"].ToString());
                                row["intPeso"] = 0;
                                objetoGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                if (tblExpedienteg3.Rows.Count > 0)
                                {
                                    // Claims the week-before-last weight of the same group into
                                    // Anterior2.
                                    tblExpedienteg3.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg3.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                        {
                                            objetoGrafica.Anterior2 += int.Parse(row2["intPeso"].ToString());
                                            row2["intPeso"] = 0;
                                        }
                                    }
                                }

                                if (j == rows - 1)
                                {
                                    objetoGrafica.Anterior1 = valor;
                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }

                            }
                            else
                            {
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    // When the group changes, the previous group's leftover weight
                                    // is stored as Anterior1.
                                    objetoGrafica.Anterior1 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0; objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    objetoGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                    if (tblExpedienteg3.Rows.Count > 0)
                                    {
                                        tblExpedienteg3.DefaultView.RowFilter = "intPeso > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg3.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                            {
                                                objetoGrafica.Anterior2 += int.Parse(row2["intPeso"].ToString());
                                                row2["intPeso"] = 0;
                                            }
                                        }
                                    }

                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Anterior1 = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }

                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intPeso"].ToString());
                                        objetoGrafica.Anterior1 = valor;
                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intPeso"].ToString());
                                        row["intPeso"] = 0;
                                    }
                                }
                            }
                            j++;


                        }
                    }

                    // Repetition pass over last week's leftovers.
                    tblExpedienteg2.DefaultView.RowFilter = "intRepeticiones > 0";
                    if (tblExpedienteg2.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg2.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg2.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intRepeticiones"].ToString());
                                row["intRepeticiones"] = 0;
                                objetoGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                if (tblExpedienteg3.Rows.Count > 0)
                                {
                                    // Claims the week-before-last repetitions of the same group
                                    // into Anterior2 and zeroes them.
                                    tblExpedienteg3.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                    if (tblExpedienteg3.DefaultView.Count > 0)
                                    {
                                        foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                        {
                                            objetoGrafica.Anterior2 += int.Parse(row2["intRepeticiones"].ToString());
                                            row2["intRepeticiones"] = 0;
                                        }
                                    }
                                }

                                if (j == rows - 1)
                                {
                                    objetoGrafica.Anterior1 = valor;
                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }

                            }
                            else
                            {
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    objetoGrafica.Anterior1 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0; objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    objetoGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                    if (tblExpedienteg3.Rows.Count > 0)
                                    {
                                        tblExpedienteg3.DefaultView.RowFilter = "intRepeticiones > 0 and intPkGrupoMuscular = " + row["intPkGrupoMuscular"].ToString();
                                        if (tblExpedienteg3.DefaultView.Count > 0)
                                        {
                                            foreach (DataRowView row2 in tblExpedienteg3.DefaultView)
                                            {
                                                objetoGrafica.Anterior2 += int.Parse(row2["intRepeticiones"].ToString());
                                                row2["intRepeticiones"] = 0;
                                            }
                                        }
                                    }

                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Anterior1 = valor;
                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }

                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intRepeticiones"].ToString());
                                        objetoGrafica.Anterior1 = valor;
                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intRepeticiones"].ToString());
                                        row["intRepeticiones"] = 0;
                                    }
                                }
                            }
                            j++;


                        }
                    }
                }

                // Third stage: rows of the week before last that no earlier group claimed. Charts
                // built here carry only Anterior2, and no other table is looked up.
                if (tblExpedienteg3.Rows.Count > 0)
                {
                    tblExpedienteg3.DefaultView.RowFilter = "intDistancia > 0";
                    if (tblExpedienteg3.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg3.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg3.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intDistancia"].ToString());
                                row["intDistancia"] = 0;
                                objetoGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();




                                if (j == rows - 1)
                                {
                                    // The sum is stored in Anterior2, the only bar with data for
                                    // these charts.
                                    objetoGrafica.Anterior2 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }


                            }
                            else
                            {
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {

                                    objetoGrafica.Anterior2 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;

                                    objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intDistancia"].ToString());
                                    row["intDistancia"] = 0;
                                    objetoGrafica.Descripcion = "Distancia Recorrida - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();




                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Anterior2 = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }


                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intDistancia"].ToString());
                                        objetoGrafica.Anterior2 = valor;
                                        lstGrafica.Add(objetoGrafica);
                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intDistancia"].ToString());
                                        row["intDistancia"] = 0;
                                    }

                                }
                            }
                            j++;


                        }
                    }

                    // Weight pass over the oldest week's leftovers.
                    tblExpedienteg3.DefaultView.RowFilter = "intPeso > 0";
                    if (tblExpedienteg3.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg3.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg3.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intPeso"].ToString());
                                row["intPeso"] = 0;
                                objetoGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                if (j == rows - 1)
                                {
                                    objetoGrafica.Anterior2 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }

                            }
                            else
                            {
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    objetoGrafica.Anterior2 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0; objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intPeso"].ToString());
                                    row["intPeso"] = 0;
                                    objetoGrafica.Descripcion = "Peso Levantado - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Anterior2 = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }

                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intPeso"].ToString());
                                        objetoGrafica.Anterior2 = valor;
                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intPeso"].ToString());
                                        row["intPeso"] = 0;
                                    }
                                }
                            }
                            j++;


                        }
                    }

                    // Repetition pass over the oldest week's leftovers. After it, every stage has
                    // run for all three metrics.
                    tblExpedienteg3.DefaultView.RowFilter = "intRepeticiones > 0";
                    if (tblExpedienteg3.DefaultView.Count > 0)
                    {
                        grupoMuscularID = 0; valor = 0; j = 0; rows = tblExpedienteg3.DefaultView.Count;
                        foreach (DataRowView row in tblExpedienteg3.DefaultView)
                        {
                            if (grupoMuscularID == 0)
                            {
                                objetoGrafica = new Grafica();
                                objetoGrafica.Ideal = 0;
                                objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());

                                grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                valor += int.Parse(row["intRepeticiones"].ToString());
                                row["intRepeticiones"] = 0;
                                objetoGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();


                                if (j == rows - 1)
                                {
                                    objetoGrafica.Anterior2 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0;
                                }

                            }
                            else
                            {
                                if (grupoMuscularID != int.Parse(row["intPkGrupoMuscular"].ToString()))
                                {
                                    objetoGrafica.Anterior2 = valor;

                                    lstGrafica.Add(objetoGrafica);

                                    grupoMuscularID = 0; valor = 0; objetoGrafica = new Grafica();
                                    objetoGrafica.Ideal = 0;
                                    objetoGrafica.idGrafica = int.Parse(tblGraficasEmpresa.Rows[0]["intPKGraficaEmpresa"].ToString());
                                    grupoMuscularID = int.Parse(row["intPkGrupoMuscular"].ToString());
                                    valor += int.Parse(row["intRepeticiones"].ToString());
                                    row["intRepeticiones"] = 0;
                                    objetoGrafica.Descripcion = "Repeticiones - " + row["strDescripcion"].ToString();
                                    objetoGrafica.ColorIdeal = tblGraficasEmpresa.Rows[0]["strColorBarraIdeal"].ToString();
                                    objetoGrafica.ColorActual = tblGraficasEmpresa.Rows[0]["strColorBarraActual"].ToString();
                                    objetoGrafica.ColorAnterior1 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior1"].ToString();
                                    objetoGrafica.ColorAnterior2 = tblGraficasEmpresa.Rows[0]["strColorBarraAnterior2"].ToString();
                                    objetoGrafica.Informacion = tblGraficasEmpresa.Rows[0]["strInformacion"].ToString();



                                    if (j == rows - 1)
                                    {
                                        objetoGrafica.Anterior2 = valor;

                                        lstGrafica.Add(objetoGrafica);

                                        grupoMuscularID = 0; valor = 0;
                                    }

                                }
                                else
                                {
                                    if (j == rows - 1)
                                    {
                                        valor += int.Parse(row["intRepeticiones"].ToString());
                                        objetoGrafica.Anterior2 = valor;
                                        lstGrafica.Add(objetoGrafica);
                                        grupoMuscularID = 0; valor = 0;
                                    }
                                    else
                                    {
                                        valor += int.Parse(row["intRepeticiones"].ToString());
                                        row["intRepeticiones"] = 0;
                                    }
                                }
                            }
                            j++;


                        }
                    }
                }
            }

            // List order: this week's charts by metric, then last week's leftovers, then the
            // oldest leftovers, each following the views' row order.
            return lstGrafica;
        }


        /// <summary>
        /// Looks up the gym by code and returns its registration URL field, or an empty string when
        /// that field is null.
        /// </summary>
        private string getUrlRegistro(int cdgimnasio)
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gymBLL = new GimnasioBll(cdgimnasio);
            gimnasio = gymBLL.GetGymById(cdgimnasio);


            return gimnasio.gim_urlRegistro == null ? "" : gimnasio.gim_urlRegistro;
        }

        /// <summary>
        /// Derives a token from the user found by identification. The identification, the current
        /// local time to the hour in yyyyMMddHH form, and the stored password field are
        /// concatenated and passed to getSHA1. The token therefore stays the same within one clock
        /// hour and changes when the hour does. Throws when no user matches.
        /// </summary>
        private string getToken(string id)
        {
            string result = "";
            gim_usuarios usuario = new gim_usuarios();
            UsuariosBll usuarioBLL = new UsuariosBll();
            usuario = usuarioBLL.GetUsuarioByIdentificacion(id);
            if (usuario == null)
            {
                throw new Exception("No se encontro usuario con esta identificacion");

            }
            CryptoMD5 crypto = new CryptoMD5();
            string contrasena = usuario.usu_contrasena;
            Solnotra.NorriVo.AppCode.Pagos.Autenticacion obj = new AppCode.Pagos.Autenticacion();
            string elementos = id + DateTime.Now.ToString("yyyyMMddHH") + contrasena;
            result = obj.getSHA1(elementos);
            return result;
        }






        /// <summary>
        /// Page method called from client script. The gym code comes from the server-side Empleado
        /// session; only the client identification comes from the caller. A missing session entry
        /// makes the property access throw, and the call fails for the caller.
        /// </summary>
        [WebMethod]
        public static List<Grafica> cargarGraficas(string identiInicial)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            List<Grafica> lstGraficas = new List<Grafica>();
            lstGraficas = ListaGraficas(session.cdgimnasio, identiInicial);

            return lstGraficas;
        }

        /// <summary>
        /// Performance counterpart of cargarGraficas, with the same session lookup. The returned
        /// list can be empty when the gym has no performance chart configured or the client has no
        /// records with positive values.
        /// </summary>
        [WebMethod]
        public static List<Grafica> cargarGraficasRendimiento(string identiInicial)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            List<Grafica> lstGraficas = new List<Grafica>();
            lstGraficas = ListaGraficasRendimiento(session.cdgimnasio, identiInicial);

            return lstGraficas;
        }
    }
}
