/*
 * Builds body-composition and attendance charts for one client and exposes static page methods for
 * a client-management page. Every page method reads the `ObjSession` stored under "Empleado", and
 * all lookups are scoped to its `cdgimnasio`. `ListaGraficas` reads physical-exam rows and
 * entry/exit history and works out Sunday-based week boundaries. It then fills one `Grafica` per
 * configured chart, using `calculaDiasSemana` and `calculaMinutosSemana` to split attendance into
 * current week, previous week and earlier. The other methods serve dropdown lists, permissions,
 * branch field labels, client-id allocation and duplicate checks, and send a greeting email that
 * may carry a medical-survey link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.MelleTiaControler;
using NorriVo.Core.Session;
using NorriVo.Core;
using NorriVo.Core.Entidades;
using System.Data;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System.Globalization;
using Newtonsoft.Json;
using System.Web.Services;
using System.ComponentModel;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Returns "current|previous|earlier" counts of distinct training days. Adjacent rows with
        /// the same DayOfYear form one run, and each run is counted once, so rows must be ordered
        /// by entry time. The year is not compared, so only the day of year decides where a run
        /// ends. Example: entries on Monday 08:00, Monday 18:00 and Tuesday 09:00 form two runs and
        /// give 2 days in total. An empty table gives "0|0|0".
        /// </summary>
        public static string calculaDiasSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            int diasEntrenadosSemanaActual = 0;
            int diasEntrenadosSemanaPasada = 0;
            int diasEntrenadosSemanasIniciales = 0;
            int dia = 0;

            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                // Seeds the run marker with the first row's day of year, so the first pass of the
                // while loop treats row 0 as part of the current run.
                DateTime fecha = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int a = fecha.DayOfYear;
                dia = fecha.DayOfYear;
                a = dia;
                // The inner while advances i past the end of the current run, and the i-- below
                // steps back to that run's last row. The for loop's own i++ then lands on the
                // first row of the next run.
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    dia = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;

                    // Consumes every row that shares the run's day. Breaking at Count leaves dia
                    // equal to the last row's day, and that final run is still classified below.
                    while (a == dia)
                    {
                        i++;
                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            break;
                        }
                        dia = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    }
                    // Moves the marker to the day that ended the run, which is the next run's day
                    // when another run exists.
                    a = dia;
                    // Steps back from the first row of the next run (or from Count) to the last
                    // row of the run just finished, which is the row used for classification.
                    i--;
                    if (i < dtdatosEntradaySalidas.Rows.Count)
                    {
                        // Classifies the run by its last entry. On or after the current-week start
                        // counts as current. From the previous-week start up to the current-week
                        // start counts as previous. Anything earlier counts as earlier weeks.
                        if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                        {
                            diasEntrenadosSemanaActual++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada &&
                            Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)

                        {
                            diasEntrenadosSemanaPasada++;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                        {
                            diasEntrenadosSemanasIniciales++;
                        }
                    }
                }
            }


            // The pipe-separated order is what `ListaGraficas` relies on when it splits this
            // string into Actual, Anterior1 and Anterior2.
            return diasEntrenadosSemanaActual + "|" + diasEntrenadosSemanaPasada + "|" + diasEntrenadosSemanasIniciales;
        }
        /// <summary>
        /// Counts distinct entry days that fall in the same calendar week and year as the date
        /// seven days ago. Week numbers use the current culture's calendar, and the first day of
        /// the week is the current culture's FirstDayOfWeek. Rows must be ordered by entry time so
        /// that same-day rows are adjacent. An empty table gives 0.
        /// </summary>
        public static int calculaDias(DataTable dtdatosEntradas)
        {
            int dia = 0;
            int cantSemanas = 0;
            if (dtdatosEntradas.Rows.Count > 0)
            {
                // Reference point is exactly seven days before now, so the matched week is the
                // calendar week that contained that moment.
                DateTime fechaBase = DateTime.Now.AddDays(-7);

                int a = fechaBase.DayOfYear;
                int semanaBase = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(fechaBase, System.Globalization.CalendarWeekRule.FirstDay, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                int AñoBase = fechaBase.Year;
                int semanaVerificar = 0;
                for (int i = 0; i < dtdatosEntradas.Rows.Count; i++)
                {
                    DateTime fecha = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());

                    semanaVerificar = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(fecha, System.Globalization.CalendarWeekRule.FirstDay, CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);

                    int Año2 = fecha.Year;

                    //Validación de días de la semana en base ultima semana
                    if (semanaVerificar == semanaBase && Año2 == AñoBase)
                    {
                        // A row in the reference week starts a run. The while loop below skips the
                        // remaining rows of the same day so that day adds only one to the count.
                        dia = fecha.DayOfYear;
                        a = dia;
                        while (a == dia)
                        {
                            i++;
                            // When the run reaches the end of the table, i is pushed beyond Count.
                            // After the i-- below and the for loop's increment it still exceeds
                            // Count, which ends the outer loop.
                            if (i == dtdatosEntradas.Rows.Count) { i = i + 5; break; }
                            fecha = Convert.ToDateTime(dtdatosEntradas.Rows[i]["enusu_hora_entrada"].ToString());
                            dia = fecha.DayOfYear;
                        }
                        // Steps back so the for loop's increment lands on the first row after the
                        // run.
                        i--;

                        // One increment per distinct day in the reference week, despite the
                        // variable's name.
                        cantSemanas++;
                    }
                }
            }

            return cantSemanas;
        }
        /// <summary>
        /// Returns one `Grafica` per row of the company chart configuration. Each chart carries its
        /// colours and info text. Values are filled only when the trimmed description exactly
        /// matches one of six known texts; any other description keeps zeros but is still returned.
        /// Exam row 0 supplies the current and ideal values, and rows 1 and 2 supply the two
        /// earlier values. Numeric strings are parsed with the current culture, empty strings
        /// become 0, and a non-numeric value throws.
        /// </summary>
        public static List<Grafica> ListaGraficas(int cdgimnasio, string identificacion)
        {

            //Variables locales
            List<Grafica> lista = new List<Grafica>();
            GraficasEmpresaBll oBLLGraficas = new GraficasEmpresaBll(cdgimnasio);
            ExamenFisicoBll bllex = new ExamenFisicoBll(cdgimnasio);
            EntradasUsuarioBll bllUsuario = new EntradasUsuarioBll(cdgimnasio);
            DataTable dtGraficas = new DataTable();
            DataTable dtDatosExamenFisico = new DataTable();
            DataTable dtDatosEntradaySalidas = new DataTable();
            DataTable dtPromedioDias = new DataTable();
            Grafica item = new Grafica();
            //Trae información del examen físico, dependiendo del id del cliente y del gim.
            dtDatosExamenFisico = bllex.getInformationGraphics(cdgimnasio, identificacion);


            // Week boundaries: DayOfWeek is 0 for Sunday, so subtracting it gives this week's
            // Sunday. Example: on a Wednesday, 3 days are subtracted, giving the current-week
            // start; the previous week starts 7 days before that, and the history query starts 14
            // days before it.
            DateTime fechaactual = DateTime.Today;

            // `Convert.ToInt32` of DayOfWeek yields 0 for Sunday through 6 for Saturday, so on a
            // Sunday no days are subtracted.
            int ResultadoDiaSemana = Convert.ToInt32(fechaactual.DayOfWeek);
            fechaactual = fechaactual.AddDays(-ResultadoDiaSemana);

            DateTime fechasemanaactual = fechaactual;
            // Previous-week start, passed to both week-splitting helpers as the lower bound of the
            // previous week.
            fechaactual = fechaactual.AddDays(-7);
            DateTime fechasemanapasada = fechaactual;
            // Two weeks before the current-week start; this value is the lower bound for the
            // entry/exit history query below.
            fechaactual = fechaactual.AddDays(-7);
            //Calculo TIEMPO HORAS SEMANAL

            //Traemos datos de todas las entradas y salidas del usuario desde dos semanas antes de la semana actual hasta el dia actual

            dtDatosEntradaySalidas = bllUsuario.GetHistorialIngresosYSalidasTiempo(cdgimnasio, identificacion, fechaactual);

            //Calculo TIEMPO DIAS SEMANAL

            //Traemos cada una de las entradas del usuario
            dtGraficas = oBLLGraficas.consultarGraficasEmpresa(cdgimnasio, false);
            // This day-history table is loaded here but is not read later in this method.
            dtPromedioDias = bllUsuario.GetHistorialIngresosYSalidasDias(cdgimnasio, identificacion);

            item.Ideal = 30;

            // A fresh `Grafica` is created for each configuration row, so values set for one chart
            // never carry over to the next.
            foreach (DataRow item1 in dtGraficas.Rows)
            {
                item = new Grafica();
                item.idGrafica = int.Parse(item1["intPKGraficaEmpresa"].ToString());
                item.Descripcion = item1["strDescripcion"].ToString();
                item.Actual = 0;
                item.Ideal = 0;
                item.Anterior1 = 0;
                item.Anterior2 = 0;
                item.ColorIdeal = item1["strColorBarraIdeal"].ToString();
                item.ColorActual = item1["strColorBarraActual"].ToString();
                item.ColorAnterior1 = item1["strColorBarraAnterior1"].ToString();
                item.ColorAnterior2 = item1["strColorBarraAnterior2"].ToString();
                item.Informacion = item1["strInformacion"].ToString();


                // Weight chart: current and ideal weight come from exam row 0, and the earlier
                // weights come from rows 1 and 2 when those rows exist.
                if (item.Descripcion.Trim() == "Peso")
                {

                    item.Prefijo = "Kg";
                    // With fewer exam rows, the corresponding Actual/Ideal/Anterior values stay at
                    // the 0 set above.
                    if (dtDatosExamenFisico.Rows.Count >= 1)
                    {
                        string PesoActual = "";
                        string IdealActual = "";

                        PesoActual = dtDatosExamenFisico.Rows[0]["strPeso"].ToString();
                        // An empty ideal is mapped to "0" here, so the second empty check on the
                        // next line never changes the value.
                        IdealActual = dtDatosExamenFisico.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : dtDatosExamenFisico.Rows[0]["strIdealPeso"].ToString();
                        item.Actual = double.Parse(PesoActual == "" ? "0" : PesoActual);
                        item.Ideal = double.Parse(IdealActual == "" ? "0" : IdealActual);
                    }

                    if (dtDatosExamenFisico.Rows.Count >= 2)
                    {
                        string PesoAnterior1 = "";

                        PesoAnterior1 = dtDatosExamenFisico.Rows[1]["strPeso"].ToString();
                        item.Anterior1 = double.Parse(PesoAnterior1 == "" ? "0" : PesoAnterior1);
                    }
                    if (dtDatosExamenFisico.Rows.Count >= 3)
                    {
                        string PesoAnterior2 = "";
                        PesoAnterior2 = dtDatosExamenFisico.Rows[2]["strPeso"].ToString();
                        item.Anterior2 = double.Parse(PesoAnterior2 == "" ? "0" : PesoAnterior2);
                    }

                    item.txtActual = "Peso Actual";
                    item.txtIdeal = "Peso Ideal";

                }

                // Lean-weight chart: each value is weight minus fat weight from the same exam row,
                // with empty fields counted as 0.
                if (item.Descripcion.Trim() == "Peso Magro")
                {
                    item.Prefijo = "Kg";

                    if (dtDatosExamenFisico.Rows.Count >= 1)
                    {
                        string PesoActual = "";
                        string PesoGrasoActual = "";
                        string IdealActual = "";

                        PesoActual = dtDatosExamenFisico.Rows[0]["strPeso"].ToString();
                        PesoGrasoActual = dtDatosExamenFisico.Rows[0]["strPesoGraso"].ToString();
                        float EntPesoActual = float.Parse(PesoActual == "" ? "0" : PesoActual);
                        float EntPesoGrasoActual = float.Parse(PesoGrasoActual == "" ? "0" : PesoGrasoActual);
                        // Example: strPeso "80" and strPesoGraso "20" give Actual 60. The
                        // subtraction for rows 0 and 1 is done in float, and for row 2 in double.
                        item.Actual = EntPesoActual - EntPesoGrasoActual;
                        IdealActual = dtDatosExamenFisico.Rows[0]["strIdealPesoMagro"].ToString() == "" ? "0" : dtDatosExamenFisico.Rows[0]["strIdealPesoMagro"].ToString();
                        item.Ideal = double.Parse(IdealActual == "" ? "0" : IdealActual);
                    }

                    if (dtDatosExamenFisico.Rows.Count >= 2)
                    {
                        string PesoAnterior1 = "";
                        string PesoGrasoAnterior1 = "";
                        PesoAnterior1 = dtDatosExamenFisico.Rows[1]["strPeso"].ToString();
                        PesoGrasoAnterior1 = dtDatosExamenFisico.Rows[1]["strPesoGraso"].ToString();

                        float EntPesoActualAnt1 = float.Parse(PesoAnterior1 == "" ? "0" : PesoAnterior1);
                        float EntPesoGrasoActualAnt1 = float.Parse(PesoGrasoAnterior1 == "" ? "0" : PesoGrasoAnterior1);
                        item.Anterior1 = EntPesoActualAnt1 - EntPesoGrasoActualAnt1;

                    }
                    if (dtDatosExamenFisico.Rows.Count >= 3)
                    {
                        string PesoAnterior2 = "";
                        string PesoGrasoAnterior2 = "";
                        PesoAnterior2 = dtDatosExamenFisico.Rows[2]["strPeso"].ToString();
                        PesoGrasoAnterior2 = dtDatosExamenFisico.Rows[2]["strPesoGraso"].ToString();
                        double EntPesoActualAnt2 = double.Parse(PesoAnterior2 == "" ? "0" : PesoAnterior2);
                        double EntPesoGrasoActualAnt2 = double.Parse(PesoGrasoAnterior2 == "" ? "0" : PesoGrasoAnterior2);
                        item.Anterior2 = EntPesoActualAnt2 - EntPesoGrasoActualAnt2;
                    }

                    item.txtActual = "Peso Actual";
                    item.txtIdeal = "Peso Ideal";

                }

                // BMI chart: the current and ideal values come from exam row 0, and the earlier
                // values come from rows 1 and 2.
                if (item.Descripcion.Trim() == "IMC")
                {
                    item.Prefijo = "imc";
                    if (dtDatosExamenFisico.Rows.Count > 0)
                    {
                        string IMCActual = "";
                        string IdealActual = "";
                        IMCActual = dtDatosExamenFisico.Rows[0]["strIMC"].ToString();
                        item.Actual = double.Parse(IMCActual == "" ? "0" : IMCActual);
                        IdealActual = dtDatosExamenFisico.Rows[0]["strIdealIMC"].ToString() == "" ? "0" : dtDatosExamenFisico.Rows[0]["strIdealIMC"].ToString();
                        item.Ideal = double.Parse(IdealActual == "" ? "0" : IdealActual);
                    }

                    if (dtDatosExamenFisico.Rows.Count >= 2)
                    {
                        string IMCAnterior1 = "";

                        IMCAnterior1 = dtDatosExamenFisico.Rows[1]["strIMC"].ToString();
                        item.Anterior1 = double.Parse(IMCAnterior1 == "" ? "0" : IMCAnterior1);
                    }
                    if (dtDatosExamenFisico.Rows.Count >= 3)
                    {
                        string IMCAnterior2 = "";
                        IMCAnterior2 = dtDatosExamenFisico.Rows[2]["strIMC"].ToString();
                        item.Anterior2 = double.Parse(IMCAnterior2 == "" ? "0" : IMCAnterior2);
                    }

                    item.txtActual = "IMC Actual";
                    item.txtIdeal = "IMC Ideal";

                }

                // Body-fat chart: reads percentage values in the same row layout as the other exam
                // charts.
                if (item.Descripcion.Trim() == "Porcentaje de Grasa")
                {
                    item.Prefijo = "%";
                    if (dtDatosExamenFisico.Rows.Count > 0)
                    {
                        string FactorActual = "";

                        FactorActual = dtDatosExamenFisico.Rows[0]["strPorcentajeGrasa"].ToString();
                        item.Actual = double.Parse(FactorActual == "" ? "0" : FactorActual);

                        string IdealActual = "";
                        IdealActual = dtDatosExamenFisico.Rows[0]["strIdealPorcentajeGrasa"].ToString() == "" ? "0" : dtDatosExamenFisico.Rows[0]["strIdealPorcentajeGrasa"].ToString();
                        item.Ideal = double.Parse(IdealActual == "" ? "0" : IdealActual);
                    }

                    if (dtDatosExamenFisico.Rows.Count >= 2)
                    {
                        string Factoranterior1 = "";

                        Factoranterior1 = dtDatosExamenFisico.Rows[1]["strPorcentajeGrasa"].ToString();
                        item.Anterior1 = double.Parse(Factoranterior1 == "" ? "0" : Factoranterior1);
                    }
                    if (dtDatosExamenFisico.Rows.Count >= 3)
                    {
                        string Factoranterior2 = "";
                        Factoranterior2 = dtDatosExamenFisico.Rows[2]["strPorcentajeGrasa"].ToString();
                        item.Anterior2 = double.Parse(Factoranterior2 == "" ? "0" : Factoranterior2);
                    }

                    item.txtActual = "Peso Actual";
                    item.txtIdeal = "Peso Ideal";

                }

                // Weekly time chart: the ideal comes from the exam, and the three attendance
                // values come from `calculaMinutosSemana` over the same history table and week
                // bounds used for days.
                if (item.Descripcion.Trim() == "Tiempo de Permanencia Semanal")
                {
                    item.Prefijo = "Minutos";

                    if (dtDatosExamenFisico.Rows.Count >= 1)
                    {
                        string HorasActual = "";
                        HorasActual = dtDatosExamenFisico.Rows[0]["strIdealHorasSemanales"].ToString() == "" ? "0" : dtDatosExamenFisico.Rows[0]["strIdealHorasSemanales"].ToString();
                        item.Ideal = double.Parse(HorasActual == "" ? "0" : HorasActual);
                    }

                    string[] RangoActual = new string[3];
                    // The pipe-separated result is split into three parts in the order current
                    // week, previous week and earlier. Empty parts become 0 below.
                    RangoActual = calculaMinutosSemana(dtDatosEntradaySalidas, fechasemanaactual, fechasemanapasada).Split('|');

                    item.Actual = double.Parse((RangoActual[0]) == "" ? "0" : RangoActual[0]);
                    item.Anterior1 = double.Parse(RangoActual[1] == "" ? "0" : RangoActual[1]);
                    item.Anterior2 = double.Parse(RangoActual[2] == "" ? "0" : RangoActual[2]);

                    item.txtActual = "T. Actual";
                    item.txtIdeal = "T. Ideal";


                }
                // Weekly training-days chart: the ideal comes from strIdealDias on exam row 0, and
                // the counts come from `calculaDiasSemana`.
                if (item.Descripcion.Trim() == "No. Dias Entrenamiento Semanal")
                {
                    
                    if (dtDatosExamenFisico.Rows.Count > 0)
                    {
                        string DiasActual = "";
                        DiasActual = dtDatosExamenFisico.Rows[0]["strIdealDias"].ToString() == "" ? "0" : dtDatosExamenFisico.Rows[0]["strIdealDias"].ToString();
                        item.Ideal = double.Parse(DiasActual == "" ? "0" : DiasActual);
                    }
                    string[] RangoActual = new string[3];
                    // The parts map to Actual (current week), Anterior1 (previous week) and
                    // Anterior2 (before the previous week), matching the helper's output order.
                    RangoActual = calculaDiasSemana(dtDatosEntradaySalidas, fechasemanaactual, fechasemanapasada).Split('|');
                    item.Actual = double.Parse(RangoActual[0] ?? "0");
                    item.Anterior1 = double.Parse(RangoActual[1] ?? "0");
                    item.Anterior2 = double.Parse(RangoActual[2] ?? "0");

                    item.txtActual = "D. Entren";
                    item.txtIdeal = "D. Recom";

                }
                // Charts are returned in the order of the configuration rows.
                lista.Add(item);
            }
            return lista;

        }
        /// <summary>
        /// Emails the client a greeting. The survey link is added only when the external service
        /// reports a "Salud" menu for the company and the company's configuration requires the
        /// survey. Otherwise the same greeting is sent with no link. Must run inside an HTTP
        /// request because it reads `HttpContext.Current`.
        /// </summary>
        private static void enviarPlantillaEncuestaMedica(eClient datosRegistro, gim_gimnasio gym, Int32 idBranch, String suc_strNombre)
        {
            EnvioMail emailsend = new EnvioMail();

            using (wsMelleTiaSoapClient wsPaw = new wsMelleTiaSoapClient())
            {
                String menuName = String.Empty;
                String textoSaludMailProvisional = String.Empty;
                Boolean mostarOpcionSaludPaw = false;

                menuName = "Salud";

                // Asks the SOAP service whether the "Salud" menu exists for the company's
                // IdMelleTia. The service call is made on every invocation, before the
                // configuration check.
                mostarOpcionSaludPaw = wsPaw.ConsultExistingMenu(Convert.ToInt32(gym.IdMelleTia), menuName);

                GimnasiosBll gimBll = new GimnasiosBll(datosRegistro.cdgimnasio);
                Boolean flag = gimBll.GetConfigurationRequiredSurvey(datosRegistro.cdgimnasio);

                // The non-short-circuit & evaluates both flags, and both must be true to include
                // the link.
                if (mostarOpcionSaludPaw & flag)
                {
                    HttpRequest request = HttpContext.Current.Request;
                    // Base URL of the running application: scheme, host and port plus the
                    // application path. The survey path and the gym, branch and client ids are
                    // appended as query parameters.
                    String httpAddressWeb = request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath;
                    String link = httpAddressWeb + "/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + datosRegistro.cdgimnasio + "&" + "idBranch=" + idBranch + "&" + "idClient=" + datosRegistro.clientID;
                    textoSaludMailProvisional = "<a href=\"" + link.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";
                }
                else
                {
                    textoSaludMailProvisional = String.Empty;
                }

                // Greeting with the client's bold full name, followed by the link or an empty
                // string.
                String htmltabla = "Cordial saludo, <br/> <br/> <b>" + datosRegistro.name + " " + datosRegistro.lastName + "</b><br/> " + textoSaludMailProvisional;

                // The subject is the company name plus " - Encuesta médica". The sending address
                // is chosen per company by `cdgimnasio`.
                emailsend.Enviar_Correo_Desde_Gimnasio(datosRegistro.cdgimnasio, datosRegistro.mail, gym.gim_nombre_gimnasio + " - Encuesta médica", htmltabla);
            }
        }

        /// <summary>
        /// Page method that maps a dropdown name to the list for the session's company.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {

            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Throwing "DeadSession" gives the client script a recognisable message when the
            // employee session has expired.
            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }
            // Names are matched exactly and case-sensitively against these literals.
            switch (ddlName)
            {

                case "Profesions":
                    return GetlistProfesions(oSession.cdgimnasio);
                case "Groups":
                    return GetlistGroups(oSession.cdgimnasio);
                case "HowdidyouKnow":
                    return GetlistHowdidyouKnow(oSession.cdgimnasio);
                case "EPS":
                    return GetlistEPS(oSession.cdgimnasio);
                case "ObjetivoEntrenamiento":
                    return GetlistObjetivoEntrenamiento(oSession.cdgimnasio);
                case "Hobbies":
                    return GetlistHobbie(oSession.cdgimnasio);
                case "TransportWays":
                    return GetlistTransportWays(oSession.cdgimnasio);
                case "Estratos":
                    return GetlistEstratos(oSession.cdgimnasio);
                case "Programs":
                    return GetlistProgram(oSession.cdgimnasio);
                case "DocumentType":
                    return GetlistDocumentType(oSession.cdgimnasio);
                case "Plan":
                    return GetlistPlan(oSession.cdgimnasio);
                case "BranchOffices":
                    return GetlistBranchOffices(oSession.cdgimnasio);
                case "Neighbourhood":
                    return GetlistNeighbourhood(oSession.cdgimnasio);
                case "Machine":
                    return GetlistMachine(oSession.cdgimnasio);
                case "Deposit":
                    return GetlistDeposit(oSession.cdgimnasio);
                case "Seller":
                    return GetlistSeller(oSession.cdgimnasio);
                case "Pais":
                    return GetlistPais(oSession.cdgimnasio);
                case "Companies":
                    return GetlistConpanies(oSession.cdgimnasio);
                case "Genre":
                    return GetlistGenre(oSession.cdgimnasio);
                // These two lists take no company id, so they are the same for every company.
                case "TypePerson":
                    return GetlistTypePerson();
                case "TaxSystem":
                    return GetlistTaxSystem();
                case "MotivosDeCancelacion":
                    return GetlistMotivosDeCancelacion(oSession.cdgimnasio);

                // An unrecognised name yields null rather than an empty list.
                default:
                    return null;
            }
        }
        /// <summary>
        /// Dependent dropdown: only "Subgroups" is recognised, and it is filtered by the chosen
        /// group id. Any other name returns null.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformationgroup(string ddlName, int idgrupo)
        {

            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }
            switch (ddlName)
            {

                case "Subgroups":
                    return GetlistSubGroups(oSession.cdgimnasio, idgrupo);

                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns the three custom field labels configured on the session's branch, looked up by
        /// the session's IdSucursal and company.
        /// </summary>
        [WebMethod]
        public static TextFields loadTextField()
        {

            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }

            // The branch lookup uses both the branch id and the company, so a branch id from
            // another company is not used.
            SucursalesBll sbll = new SucursalesBll(oSession.cdgimnasio);
            gim_sucursales sucursal = sbll.GetSucursalById(oSession.IdSucursal, oSession.cdgimnasio);

            TextFields textfield = new TextFields();

            textfield.Field1 = sucursal.suc_strDescripcionCampo1;
            textfield.Field2 = sucursal.suc_strDescripcionCampo2;
            textfield.Field3 = sucursal.suc_strDescripcionCampo3;

            return textfield;
        }
        /// <summary>
        /// Reports whether the session company uses alphanumeric client ids, by delegating to the
        /// overload that takes the company id.
        /// </summary>
        [WebMethod]
        public static bool consultarIdClienteAlfanumerico()
        {
            try
            {

                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (oSession == null)
                {
                    throw new Exception("DeadSession");
                }

                return consultarIdClienteAlfanumerico(oSession.cdgimnasio);
            }
            catch (Exception)
            {
                // Every failure, including an expired session, is reported as false, so false
                // cannot be told apart from an error.
                return false;
            }
        }
        /// <summary>
        /// Returns the logged-in employee's identification from the session, or throws
        /// "DeadSession".
        /// </summary>
        [WebMethod]
        public static string GetUserIdFromSession() {

            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }
            return oSession.IdentificacionUsuario;
        }
        /// <summary>
        /// Returns the permission rows for the given identification. Unlike the other methods, an
        /// expired session returns null instead of throwing.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification(string id)
        {


            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A null result here means "no session", whereas an empty list means the service
            // returned no permission rows.
            if (oSession == null)
            {
                return null;
            }

            List<PermissionDetail> list = new List<PermissionDetail>();
            using (wsMelleTiaSoapClient wsPaw = new wsMelleTiaSoapClient())
            {
                // Permissions are queried from the SOAP service in list-by-identification mode,
                // using the company's external id `cdgimnasio_MSW` rather than `cdgimnasio`.
                DataTable dtPermissionDetail = wsPaw.ConsultarPermisos(0, "ListarPorIdentification", id, oSession.cdgimnasio_MSW);
                foreach (DataRow row in dtPermissionDetail.Rows)
                {
                    PermissionDetail objpermission = new PermissionDetail();

                    // Columns are read by position: 0 is the detail id, 1 the role, 2 the
                    // permission and 3 the active flag. `Convert.ToBoolean` on the string accepts
                    // "True" or "False" and throws on any other text.
                    objpermission.idPermissionDetail = Convert.ToInt32(row[0].ToString());
                    objpermission.idRoll = Convert.ToInt32(row[1].ToString());
                    objpermission.idPermission = Convert.ToInt32(row[2].ToString());
                    objpermission.activo = Convert.ToBoolean(row[3].ToString());
                    list.Add(objpermission);
                }

                // One marker entry is appended depending on the session. When bitTieneNet is true
                // it is always the 998 entry; otherwise the 999 entry is added only if the user's
                // flag is set.
                if (!oSession.bitTieneNet)
                {
                    dMelleTia controller = new dMelleTia();
                    DataTable dtUsuario = new DataTable();

                    // This lookup uses the session user's identification, not the id parameter, so
                    // the 999 marker reflects the logged-in employee.
                    dtUsuario = controller.listarUsuariosPorCedulaYEmpresaBitCC(oSession.IdentificacionUsuario, oSession.cdgimnasio_MSW);

                    if (dtUsuario.Rows.Count > 0)
                    {
                        // Column 1 counts as true for any text other than an empty string or
                        // exactly "False". Example: "True" gives true and "" gives false.
                        bool bitCCUsuario = (dtUsuario.Rows[0][1].ToString() == "" ? false : dtUsuario.Rows[0][1].ToString() == "False" ? false : true);

                        if (bitCCUsuario)
                        {
                            PermissionDetail bitCc = new PermissionDetail();

                            bitCc.idPermissionDetail = 999;
                            bitCc.idRoll = 999;
                            bitCc.idPermission = 999;
                            bitCc.activo = true;
                            list.Add(bitCc);
                        }
                    }
                }
                else
                {
                    // Marker entry with all ids set to 998 and active set to true, added without
                    // any further lookup.
                    PermissionDetail bitNet = new PermissionDetail();

                    bitNet.idPermissionDetail = 998;
                    bitNet.idRoll = 998;
                    bitNet.idPermission = 998;
                    bitNet.activo = true;
                    list.Add(bitNet);
                }

                return list;
            }
        }
        /// <summary>
        /// Lists the regions of a country for the session company. Each entry's Value is the region
        /// code as a string and its Description is the name.
        /// </summary>
        [WebMethod]
        public static List<Departamento> getDepartamentos(int idPais)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }
            DepartamentosBll bll = new DepartamentosBll(oSession.cdgimnasio);
            List<Departamento> list = new List<Departamento>();

            List<gim_departamentos> departamentos = new List<gim_departamentos>();

            // The lookup is filtered by both country and company.
            departamentos = bll.getDepartamentoPaisList(idPais, oSession.cdgimnasio);
            foreach (gim_departamentos item in departamentos)
            {
                Departamento d = new Departamento();

                d.Description = item.dep_nombre;
                d.Value = item.dep_codigo.ToString();

                list.Add(d);
            }
            return list;
        }
        /// <summary>
        /// Lists the cities of one region for the session company, reusing the `Departamento` shape
        /// with the city name and code.
        /// </summary>
        [WebMethod]
        public static List<Departamento> getCiudad(int idDepartamento)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }
            CiudadesBll bll = new CiudadesBll(oSession.cdgimnasio);
            List<Departamento> list = new List<Departamento>();
            List<gim_ciudades> ciudades = new List<gim_ciudades>();
            // The company comes first and the region second in this call's argument order.
            ciudades = bll.listaCiudadesByDepartmentGym(oSession.cdgimnasio, idDepartamento);
            foreach (gim_ciudades item in ciudades)

            {

                Departamento d = new Departamento();
                d.Description = item.ciu_nombre;
                d.Value = item.ciu_codigo.ToString();
                list.Add(d);
            }
            return list;
        }
        /// <summary>
        /// Proposes the next free client id. It starts from the company's stored consecutive number
        /// and increments until no existing client has that id.
        /// </summary>
        [WebMethod]
        public static int Consecutivo()
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    return 0;
                }

                // Example: if the stored value is 120 and clients 120 and 121 exist, the loop
                // stops at 122. The value is only proposed here and is not stored.
                int IdCliente = TraerConsecutivo(oSession.cdgimnasio);
                ClientesBll c_bll = new ClientesBll(oSession.cdgimnasio);
                // Each step checks the database once for the candidate id, compared as a string,
                // within the session company.
                while (c_bll.BuscarIdClienteExistente(IdCliente.ToString(), oSession.cdgimnasio))
                {
                    IdCliente++;
                }
                return IdCliente;
            }
            catch (Exception)
            {
                // 0 is returned both for an expired session and for any failure, so callers must
                // treat 0 as "no id available".
                return 0;
            }
        }
        /// <summary>
        /// Stores the given id as the company's new consecutive value and returns the insert
        /// result. It returns false without touching the session when `Cli_IdentifiString` is
        /// false.
        /// </summary>
        [WebMethod]
        public static bool GuardarConsecutivo(string IdCliente)
        {
            
            // The session check and the insert happen only when this flag is set.
            if (Cli_IdentifiString)
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("DeadSession");
                }
                ClientesConsecutivoBll ConsultarCli = new ClientesConsecutivoBll();
                gim_ClientesConsecutivo consecutivoEntidad = new gim_ClientesConsecutivo();
                // `Convert.ToInt32` throws on non-numeric text, and this method does not catch
                // that exception.
                consecutivoEntidad.clicons_id = Convert.ToInt32(IdCliente);
                consecutivoEntidad.cdgimnasio = oSession.cdgimnasio;
                
                return ConsultarCli.InsertConsecutivo(consecutivoEntidad);
            }
            return false;
        }
        /// <summary>
        /// Returns true when a client with this id exists in the session company. Any exception,
        /// including an expired session, returns false.
        /// </summary>
        [WebMethod]
        public static bool consultarIdCliente(string IdCliente)
        {
            try
            {
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("DeadSession");
                }

                ClientesBll Consultar = new ClientesBll(oSession.cdgimnasio);
                
                return Consultar.BuscarIdClienteExistente(IdCliente, oSession.cdgimnasio);

            }
            catch (Exception)
            {
                // Because errors also return false, a false result does not prove that the id is
                // free.
                return false;
            }
        }
        /// <summary>
        /// Looks up a listed special client by identification, for the session company. In update
        /// mode (UpdateVld true) no lookup is made and null is returned.
        /// </summary>
        [WebMethod]
        public static gim_clientes_especiales ClienteEspecial(bool UpdateVld, string cc)
        {
            bool v = true;
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }

            // v is simply the negation of UpdateVld, so the lookup runs only when creating a
            // client.
            if (UpdateVld)
            {
                v = false;
            }
            else
            {
                v = true;
            }

            ClientesEspecialesBll Consultar = new ClientesEspecialesBll();
            gim_clientes_especiales ClientesVetados = new gim_clientes_especiales();

            // Null means either update mode or that no special-client record was found.
            if (v)
            {
                ClientesVetados = Consultar.GetClienteByIdentificacionYGym(cc, oSession.cdgimnasio);

                if (ClientesVetados != null)
                {
                    return ClientesVetados;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Duplicate-identification check. It returns "" when the identification is free or when
        /// updating. Otherwise it returns a string beginning with "Error," followed by the message.
        /// </summary>
        [WebMethod]
        public static string ValidarCedula(bool UpdateVld, string cc)
        {
            try
            {
                bool v = true;
                ObjSession oSession = new ObjSession();
                oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (oSession == null)
                {
                    throw new Exception("DeadSession");
                }

                if (UpdateVld)
                {
                    v = false;
                }
                else
                {
                    v = true;
                }

                ClientesBll buscarClientes = new ClientesBll(oSession.cdgimnasio);
                gim_clientes ClientesVetados = buscarClientes.GetClienteByIdentificacionGym(cc, oSession.cdgimnasio);
                // An existing client blocks the value only on creation. On update (v false) the
                // client's own record is expected to exist.
                if (ClientesVetados != null && v)
                {
                    return "Error,Ya éxiste un cliente con el mismo número de documento de identidad";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception o)
            {
                // Exceptions, including "DeadSession", use the same "Error," prefix, so callers
                // can split on the first comma to get the message.
                return "Error," + o.Message;
            }
        }
        /// <summary>
        /// Searches clients of the session company by branch, type and the optional text filters,
        /// passing all of them unchanged to `listCliente`.
        /// </summary>
        [WebMethod]
        public static List<ClientesConsulta> cargarClientes(int sucursal, int tipo, string identificacion, string nombre, string correo, string comercial, string celular)
        {
            ObjSession oSession = new ObjSession();
            oSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSession == null)
            {
                throw new Exception("DeadSession");
            }
            return listCliente(oSession.cdgimnasio, sucursal, tipo, identificacion, nombre, correo, comercial, celular);
        }

       
    }
}
