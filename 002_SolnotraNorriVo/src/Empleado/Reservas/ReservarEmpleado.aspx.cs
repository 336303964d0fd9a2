/*
 * Shows a calendar of class schedules for one client chosen on the reservations list, and supplies
 * its events through page methods. Page_Load reads the client identification and cdplusu from the
 * query string into session. On first load it also fills the class and instructor drop-downs and
 * shows the client's name. GetEvens and GetEvens2 read the same session values to build each
 * event's booking link to ReservaInsert.aspx, so they depend on an earlier load of this page in
 * the same session.
 */
using CKEditor.NET;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public class Empleado_Reservas_ReservarEmpleado : System.Web.UI.Page
    {
        protected Label Label_ClienteReserva;
        protected HiddenField hidengimnasio;
        protected Label lblMensaje;
        protected DropDownList DropDownList_Clases;
        protected DropDownList ddlInstructor;

        /// <summary>
        /// Backed by session rather than a field so the static page methods, which run without a
        /// page instance, can read the value Page_Load stored; an absent key reads as an empty
        /// string.
        /// </summary>
        public static string cli_identifi
        {
            get
            {
                return (System.Web.HttpContext.Current.Session["cli_identifi"] ?? "").ToString();
            }
            set
            {
                System.Web.HttpContext.Current.Session["cli_identifi"] = value;
            }
        }
        /// <summary>
        /// Session-backed for the same reason; an absent key reads as 0, and a stored value that is
        /// not numeric makes int.Parse throw.
        /// </summary>
        public static int cdplusu
        {
            get
            {
                return int.Parse((System.Web.HttpContext.Current.Session["cdplusu"] ?? 0).ToString());
            }
            set
            {
                System.Web.HttpContext.Current.Session["cdplusu"] = value;
            }
        }
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try {
                // Both values are cleared on every request before the query string is read, so if
                // that read throws, later calendar links carry an empty client and 0 rather than
                // the previous client's data.
                cli_identifi = string.Empty;
                cdplusu = 0;
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;

                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)Session["Empleado"];
                // Throws only when all three parameters are absent; the message then reaches
                // lblMensaje through the catch block.
                if (Request.QueryString["cli_identifi"] == null && Request.QueryString["NombreCli"] == null && Request.QueryString["num_factura"] == null)
                    throw new System.Exception("No existe un cliente seleccionado desde la pantalla reservas");
                cli_identifi = Request.QueryString["cli_identifi"].ToString();
                cdplusu = Convert.ToInt32(Request.QueryString["cdplusu"].ToString());
                Label_ClienteReserva.Visible = true;
                // The name is HTML-encoded because it goes straight from the query string into the
                // label text.
                Label_ClienteReserva.Text = "Lista de clases para el cliente: " + Server.HtmlEncode(Request.QueryString["NombreCli"]);

                if (!IsPostBack)
                {
                    DropDownList_Clases.Items.Clear();
                    ddlInstructor.Items.Clear();

                    ClasesBll clasegimBll = new ClasesBll(objEmpleado.cdgimnasio);
                    DropDownList_Clases.DataSource = clasegimBll.GetListadoClasesV2(objEmpleado.cdgimnasio);
                    DropDownList_Clases.DataTextField = "nombre";
                    DropDownList_Clases.DataValueField = "cdclase";
                    DropDownList_Clases.DataBind();
                    // The TODAS item with value -1 is inserted after DataBind, because binding
                    // replaces the item list.
                    DropDownList_Clases.Items.Insert(0, new ListItem("TODAS", "-1"));

                    EmpleadosBll employeePlaneBLL = new EmpleadosBll(objEmpleado.cdgimnasio);
                    ddlInstructor.DataSource = employeePlaneBLL.GetListadoEmpleadosConClases(objEmpleado.cdgimnasio);
                    ddlInstructor.DataTextField = "emp_nombre";
                    ddlInstructor.DataValueField = "cdempleado";
                    ddlInstructor.DataBind();
                    ddlInstructor.Items.Insert(0, new ListItem("TODAS", "-1"));
                }
            }
            catch (System.Exception ex)
            {
                Funciones objFunciones = new Funciones();
                Errores.dLogs objLog = new Errores.dLogs();
                objLog.EscribirError(ex);
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); ;
            }
        }

        [WebMethod]
        public static List<CalendarEvents> GetEvens(int cdclass, int idProfesional)
        {
            var lstEvents = new List<CalendarEvents>();
            try
            {
                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                DateTime startTime = DateTime.Now;
                HorariosClaseBll objBll = new HorariosClaseBll(objEmpleado.cdgimnasio);
                // The gym code comes from the employee session object, so the calendar is limited
                // to that employee's gym.
                lstEvents = objBll.GetCalendarAllClassReserveDifferenceFromSP(objEmpleado.cdgimnasio, cdclass, idProfesional, true);
                
                // Appends the booking query to each event's existing url. For example, client 123
                // with cdplusu 7 gives ...&cli_identifi=123&...&cdplusu=7; the date is the event
                // start in the server culture's short date format.
                lstEvents.ForEach(p => p.url += "ReservaInsert.aspx?&cli_identifi=" + cli_identifi + "&cdHorario_clase=" + p.cdhorario_clase + "&date=" + Convert.ToDateTime(p.start).ToShortDateString() + "&cdclase=" + p.cdclase + "&cdplusu=" + cdplusu);
                
            }
            catch (Exception ex)
            {
                Errores.dLogs objLog = new Errores.dLogs();
                objLog.EscribirError(ex);
            }
            // Errors are logged and not rethrown, so the caller receives an empty list when the
            // lookup fails.
            return lstEvents;
        }

        [WebMethod]
        public static List<CalendarEvents> GetEvens2(int cdclass, int idProfesional, string mes, string year)
        {
            var lstEvents = new List<CalendarEvents>();
            try
            {
                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                HorariosClaseBll objBll = new HorariosClaseBll(objEmpleado.cdgimnasio);
                // Month and year arrive as strings and are converted here; a value that is not
                // numeric throws and ends in the catch with an empty list.
                int Year_ = Convert.ToInt32(year);
                lstEvents = objBll.GetCalendarAllClassReserveDifferenceFromSPMonthDate(objEmpleado.cdgimnasio, cdclass, idProfesional, Convert.ToInt32(mes), Year_);
                lstEvents.ForEach(p => p.url += "ReservaInsert.aspx?&cli_identifi=" + cli_identifi + "&cdHorario_clase=" + p.cdhorario_clase + "&date=" + Convert.ToDateTime(p.start).ToShortDateString() + "&cdclase=" + p.cdclase + "&cdplusu=" + cdplusu);

            }
            catch (Exception ex)
            {
                Errores.dLogs objLog = new Errores.dLogs();
                objLog.EscribirError(ex);
            }
            return lstEvents;
        }

        [WebMethod]
        public static string date()
        {
            // Uses the server clock and the server culture's short date format.
            return DateTime.Now.ToShortDateString();
        }

    }
}
