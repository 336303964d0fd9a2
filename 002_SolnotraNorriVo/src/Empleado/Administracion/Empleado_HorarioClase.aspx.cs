/*
 * Drives an employee page for scheduling one class, chosen by the cdclase query-string value.
 * Page_Load first checks the session. It sends a missing cdclase to the class list and a "0" to
 * the reservations calendar. On the first request it clears Session["HorarioEdit"], shows the
 * class name, fills the professor dropdowns and records the class id in Session["cdclases"]. Two
 * static loaders turn schedule rows into Informe items in which slots with the same teacher and
 * times are merged. validarNoRepetidos checks a proposed slot against the class's stored
 * schedules.
 */
using System;
using System.Data;
using System.Web.UI;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
        /// <summary>
        /// Parses cdclase from the query string on every read. Convert.ToInt32 turns a missing
        /// value into 0 and throws FormatException on non-numeric text, which Page_Load catches and
        /// shows in lblMensaje.
        /// </summary>
        private int cdclase
        {
            get
            {
                return Convert.ToInt32(Request.QueryString["cdclase"]);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                // When ValidarSiHaySesion reports no session, the rest of the load is skipped,
                // including the redirects below.
                if (!Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion())
                    return;


                // Redirect with endResponse false does not stop the request, so the return is what
                // keeps the remaining load steps from running.
                if (Request.QueryString["cdclase"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Administracion/Clases.aspx"), false);
                    return;
                }


                // Only the exact text "0" goes to the calendar. A value like "00" passes this
                // check and reaches CargarInformacionClase as 0, where the lookup is skipped
                // because it needs an id above 0.
                if (Request.QueryString["cdclase"] == "0")
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Reservas/Calendario.aspx"), false);
                    return;
                }
                lblMensaje.Text = string.Empty;
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (!Page.IsPostBack)
                {
                    // Runs only on the first request, so rebinding does not overwrite dropdown
                    // selections on postbacks. Session["HorarioEdit"] is reset so no earlier edit
                    // state carries into this class.
                    Session["HorarioEdit"] = null;
                    CargarInformacionClase(cdclase);
                    llenarDDL();
                    // Stores the id after a round trip through int, so a query value of "007" is
                    // saved as "7".
                    Session["cdclases"] = Convert.ToInt32(Request.QueryString["cdclase"]).ToString();
                }
                ClientScript.GetPostBackEventReference(this, string.Empty);
                if ((Request.Form[postEventSourceID] == "btnGuardar_Click"))
                {
                }
            }
            catch (System.Exception ex)
            {
                // Mostrar_Mensaje receives the exception text with the code 2, and its result
                // replaces the empty label text set earlier in the load.
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);

            }
        }


        #region Métodos
        /// <summary>
        /// Returns to Clases.aspx carrying the incoming id query value, which is empty text when
        /// absent. This Response.Redirect overload ends the response, so nothing after it runs.
        /// </summary>
        protected void imgbtn_Atras_Click(object sender, ImageClickEventArgs e)
        {
            string id = Request.QueryString["id"];
            Response.Redirect("Clases.aspx" + "?id=" + id);
        }


        /// <summary>
        /// Builds one Informe per distinct class, teacher, start and end combination straight from
        /// vw_HorariosClase, using the connection string of the gym's data context. Returns an
        /// empty list when no rows match and null on any exception, so callers must handle both.
        /// </summary>
        public static List<Informe> cargarGrvHorariosClases(int cdclase, int cdgimnasio)
        {
            try
            {
                List<Informe> _listaResult = new List<Informe>();
                AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio);
                string sConnectionString = context.Connection.ConnectionString;
                SqlConnection conn = new SqlConnection(sConnectionString);
                // The outer query groups rows by class, teacher, teacher display name, status and
                // the hh:mm:ss text (style 108) of start and end. The two STUFF/FOR XML PATH
                // subqueries join the matching cdhorario_clase and dia values with commas and
                // strip the leading comma. For example, ids 12 and 15 for the same teacher at
                // 07:00:00–08:00:00 give horario_clase "12,15", with reservas the sum of both
                // rows. Ordering by dias sorts on that joined text.
                SqlCommand cmd = new SqlCommand("SELECT\t\r\n                        STUFF(( SELECT ',' + CONVERT(varchar,b.cdhorario_clase)\r\n                        FROM vw_HorariosClase b\r\n                        WHERE b.cdclase = pri.cdclase and b.profesor = pri.profesor and convert(varchar(30),b.horainicio,108) = convert(varchar(30),pri.horainicio,108) and convert(varchar(30),b.hora_fin,108) =  convert(varchar(30),pri.hora_fin,108)\r\n                        FOR XML PATH('')), 1, 1, '') horario_clase,\r\n                        STUFF((SELECT ',' + CONVERT(varchar,b.dia)\r\n                        FROM vw_HorariosClase b\r\n                        WHERE b.cdclase = pri.cdclase and b.profesor = pri.profesor and convert(varchar(30),b.horainicio,108) = convert(varchar(30),pri.horainicio,108) and convert(varchar(30),b.hora_fin,108) = convert(varchar(30),pri.hora_fin,108)\r\n                        FOR XML PATH('')), 1, 1, '') dias,\r\n                        pri.cdclase, pri.nombreclase, convert(varchar(30),pri.horainicio,108) as horainicio,convert(varchar(30), pri.hora_fin,108) as hora_fin, pri.profesor, pri.profesorP, sum(pri.reservas) as reservas,pri.estado\r\n                        FROM vw_HorariosClase as pri\r\n                        WHERE pri.cdgimnasio=@cdgimnasio AND pri.cdclase=@cdclase GROUP BY pri.cdclase, pri.nombreclase, convert(varchar(30),pri.horainicio,108), pri.profesor, pri.profesorP,convert(varchar(30),pri.hora_fin,108),pri.estado  order by dias,horainicio", conn);
                cmd.CommandType = CommandType.Text;
                // A timeout of 0 removes the command time limit, so a slow query waits without
                // end.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                cmd.Parameters.AddWithValue("@cdclase", cdclase);
                DataTable tbl = new DataTable("xd");
                SqlDataAdapter adptador = new SqlDataAdapter(cmd);
                // Fill opens the closed connection itself and closes it again when done.
                adptador.Fill(tbl);
                conn.Close();
                int i = 0;
                if (tbl.Rows.Count > 0)
                {
                    while (i < tbl.Rows.Count)
                    {
                        Informe _listas = new Informe();
                        _listas.cdhorario_clase = tbl.Rows[i]["horario_clase"] == null ? "" : tbl.Rows[i]["horario_clase"].ToString();
                        _listas.dia = tbl.Rows[i]["dias"] == null ? "" : tbl.Rows[i]["dias"].ToString();
                        // The style-108 text, e.g. "07:00:00", parses as today's date at that
                        // time, and TimeOfDay.ToString() gives back "07:00:00". A DBNull value
                        // becomes empty text, fails to parse and drops to the catch.
                        _listas.horainicio = Convert.ToDateTime(tbl.Rows[i]["horainicio"].ToString()).TimeOfDay.ToString();
                        _listas.hora_fin = Convert.ToDateTime(tbl.Rows[i]["hora_fin"].ToString()).TimeOfDay.ToString();
                        // NumDia receives the same comma-joined day text as dia.
                        _listas.NumDia = tbl.Rows[i]["dias"] == null ? "" : tbl.Rows[i]["dias"].ToString();
                        _listas.profesorP = tbl.Rows[i]["profesorP"] == null ? "" : tbl.Rows[i]["profesorP"].ToString();
                        _listas.reservas = tbl.Rows[i]["reservas"] == null ? "" : tbl.Rows[i]["reservas"].ToString();
                        _listas.estado = tbl.Rows[i]["estado"] == null ? "" : tbl.Rows[i]["estado"].ToString();
                        _listaResult.Add(_listas);
                        if (i < tbl.Rows.Count)
                        {
                            i++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (_listaResult == null)
                {
                    return null;
                }
                else
                {
                    return _listaResult;
                }
            }
            catch
            {
                // Any failure, such as a bad connection or an unparsable time, yields null rather
                // than a partial list.
                return null;
            }

        }

        /// <summary>
        /// Uses the same mapping as cargarGrvHorariosClases, but the rows come from
        /// ClasesBll.tablaConsutaHorarioClase and each item also carries reservas_actuales. That
        /// table must expose every column name read below, otherwise the row indexer throws and
        /// null is returned.
        /// </summary>
        public static List<Informe> cargarGrvHorariosClasesNuevo(int cdclase, int cdgimnasio)
        {
            try
            {
                List<Informe> _listaResult = new List<Informe>();
                ClasesBll clasesbll = new ClasesBll();
                DataTable tbl = new DataTable();
                tbl = clasesbll.tablaConsutaHorarioClase(cdgimnasio, cdclase);
                int i = 0;
                if (tbl.Rows.Count > 0)
                {
                    while (i < tbl.Rows.Count)
                    {
                        Informe _listas = new Informe();
                        _listas.cdhorario_clase = tbl.Rows[i]["horario_clase"] == null ? "" : tbl.Rows[i]["horario_clase"].ToString();
                        _listas.dia = tbl.Rows[i]["dias"] == null ? "" : tbl.Rows[i]["dias"].ToString();
                        _listas.horainicio = Convert.ToDateTime(tbl.Rows[i]["horainicio"].ToString()).TimeOfDay.ToString();
                        _listas.hora_fin = Convert.ToDateTime(tbl.Rows[i]["hora_fin"].ToString()).TimeOfDay.ToString();
                        _listas.NumDia = tbl.Rows[i]["dias"] == null ? "" : tbl.Rows[i]["dias"].ToString();
                        _listas.profesorP = tbl.Rows[i]["profesorP"] == null ? "" : tbl.Rows[i]["profesorP"].ToString();
                        _listas.reservas = tbl.Rows[i]["reservas"] == null ? "" : tbl.Rows[i]["reservas"].ToString();
                        _listas.estado = tbl.Rows[i]["estado"] == null ? "" : tbl.Rows[i]["estado"].ToString();
                        // Unlike the other text fields, reservas_actual defaults to "0" rather
                        // than empty text.
                        _listas.reservas_actual = tbl.Rows[i]["reservas_actuales"] == null ? "0" : tbl.Rows[i]["reservas_actuales"].ToString();
                        _listaResult.Add(_listas);
                        if (i < tbl.Rows.Count)
                        {
                            i++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (_listaResult == null)
                {
                    return null;
                }
                else
                {
                    return _listaResult;
                }
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Looks up the class by id and shows its name. Ids of 0 or less, or an id with no class,
        /// leave lbl_NombreClase unchanged. The ClasesBll is built with the cdgimnasio of a newly
        /// constructed ObjSession, not the one in Session["Empleado"].
        /// </summary>
        private void CargarInformacionClase(int cdclase)
        {
            var objSession = new global::NorriVo.Core.Session.ObjSession();
            if (cdclase > 0)
            {
                ClasesBll clasesbll = new ClasesBll(objSession.cdgimnasio);
                var datosclases = new global::NorriVo.Core.DAL.gim_clases();
                datosclases = clasesbll.GetClaseById(cdclase);
                if (datosclases != null)
                    lbl_NombreClase.Text = datosclases.nombre;
            }
        }

        /// <summary>
        /// Binds the professor list, valued by cdempleado and shown by nombre, to the eight per-day
        /// dropdowns and the replacement dropdown, each with its own GetProfesores call.
        /// Session["Empleado"] must hold an ObjSession, otherwise reading cdgimnasio throws
        /// NullReferenceException.
        /// </summary>
        private void llenarDDL()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            global::NorriVo.Core.BLL.EmpleadosBll EmpleadosBLL = new global::NorriVo.Core.BLL.EmpleadosBll(objSession.cdgimnasio);
            //Lunes
            txtProfesorLunes.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorLunes.DataValueField = "cdempleado";
            txtProfesorLunes.DataTextField = "nombre";
            txtProfesorLunes.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the item list.
            // Its value "0" marks that no teacher is chosen.
            txtProfesorLunes.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Martes
            txtProfesorMartes.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorMartes.DataValueField = "cdempleado";
            txtProfesorMartes.DataTextField = "nombre";
            txtProfesorMartes.DataBind();
            txtProfesorMartes.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Miercoles
            txtProfesorMiercoles.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorMiercoles.DataValueField = "cdempleado";
            txtProfesorMiercoles.DataTextField = "nombre";
            txtProfesorMiercoles.DataBind();
            txtProfesorMiercoles.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Jueves
            txtProfesorJueves.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorJueves.DataValueField = "cdempleado";
            txtProfesorJueves.DataTextField = "nombre";
            txtProfesorJueves.DataBind();
            txtProfesorJueves.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Viernes
            txtProfesorViernes.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorViernes.DataValueField = "cdempleado";
            txtProfesorViernes.DataTextField = "nombre";
            txtProfesorViernes.DataBind();
            txtProfesorViernes.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Sabado
            txtProfesorSabado.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorSabado.DataValueField = "cdempleado";
            txtProfesorSabado.DataTextField = "nombre";
            txtProfesorSabado.DataBind();
            txtProfesorSabado.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Domingo
            txtProfesorDomingo.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorDomingo.DataValueField = "cdempleado";
            txtProfesorDomingo.DataTextField = "nombre";
            txtProfesorDomingo.DataBind();
            txtProfesorDomingo.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Festivo
            txtProfesorFestivos.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            txtProfesorFestivos.DataValueField = "cdempleado";
            txtProfesorFestivos.DataTextField = "nombre";
            txtProfesorFestivos.DataBind();
            txtProfesorFestivos.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
            //Reemplazo
            dllProfecionalReemplazo.DataSource = EmpleadosBLL.GetProfesores(objSession.cdgimnasio);
            dllProfecionalReemplazo.DataValueField = "cdempleado";
            dllProfecionalReemplazo.DataTextField = "nombre";
            dllProfecionalReemplazo.DataBind();
            dllProfecionalReemplazo.Items.Insert(0, new System.Web.UI.WebControls.ListItem("SELECCIONE", "0"));
        }

        /// <summary>
        /// Returns true as soon as one stored schedule of the class conflicts with the proposed
        /// one, and false otherwise. Malformed time or date text makes TimeSpan.Parse or
        /// Convert.ToDateTime throw to the caller, and non-numeric teacher text fails in
        /// Convert.ToInt32.
        /// </summary>
        public bool validarNoRepetidos(int cdgimnasio, int cdclase, string horaini, string fechaini, string fechafin, string profesor, string dia, bool update)
        {
            TimeSpan HoraInicio = TimeSpan.Parse(horaini);
            DateTime FechaInicio = Convert.ToDateTime(fechaini);
            DateTime FechaFin = Convert.ToDateTime(fechafin);
            HorariosClaseBll purchasesbll = new HorariosClaseBll(cdgimnasio);
            List<global::NorriVo.Core.DAL.gim_horarios_clase> valorback = new List<global::NorriVo.Core.DAL.gim_horarios_clase>();
            valorback = purchasesbll.ListadoHorarioClasePorGimnasioyClas(cdgimnasio, cdclase);
            bool ex = false;

            foreach (var a in valorback)
            {
                DateTime horadatabase = a.hora;
                TimeSpan hora = horadatabase.TimeOfDay;
                TimeSpan horafin = a.hora_fin.TimeOfDay;
                DateTime FechaInicioBD = Convert.ToDateTime(a.fecha_inicio);
                DateTime FechaFinBD = Convert.ToDateTime(a.fecha_fin);

                // In update mode, only a stored slot that ends exactly at the new start time
                // counts as a conflict. The stored slot must also still be valid on or after the
                // new start date, have the same teacher and match the trimmed input day
                // case-sensitively.
                if (update)
                {
                    if (horafin == HoraInicio && FechaFinBD.Date >= FechaInicio.Date && Convert.ToInt32(a.profesor) == Convert.ToInt32(profesor) && a.dia.ToString() == dia.Trim().ToString())
                    {
                        ex = true;
                        break;
                    }
                }
                else
                {
                    // Otherwise the new start must fall inside the stored slot, both ends
                    // included. The two validity date ranges must overlap, and teacher and day
                    // must match, with the day compared ignoring case. Example: a stored
                    // 07:00–08:00 slot with the same teacher and day flags a new start of 07:30 or
                    // 08:00 but not 08:01.
                    if (hora <= HoraInicio && horafin >= HoraInicio && FechaFinBD.Date >= FechaInicio.Date && FechaInicioBD.Date <= FechaFin.Date && Convert.ToInt32(a.profesor) == Convert.ToInt32(profesor) && a.dia.ToUpper().ToString() == dia.ToUpper().Trim().ToString())
                    {
                        ex = true;
                        break;
                    }
                }
            }
            // False also covers a class with no stored schedules, since the loop then never runs.
            return ex;
        }
        #endregion

    }
}
