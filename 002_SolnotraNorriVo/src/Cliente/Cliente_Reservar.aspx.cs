/*
 * Serves a client class-booking page: visitors without a "Cliente" session are sent back to the
 * default page, and on first load the class list is filled for the client's gym. The page methods
 * GetEvens, GetEvens2 and date serve client script. The two event methods read the same session
 * object to scope calendar events to that gym, and they report failures inside the returned data
 * rather than as errors.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_Reservar : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objsession = new ObjSession();
            // Theme can only be set in PreInit; later page events reject the change.
            Theme = objsession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //si no existe sesion vuelve al deafult page

                if (Session["Cliente"] == null)
                {
                    // Redirect with false does not end the response, so the return is what stops
                    // the rest of the handler.
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                ObjSession obs = new ObjSession();
                obs = (ObjSession)Session["Cliente"];

                if (!this.IsPostBack)
                {
                    var clases = new ClasesBll();

                    ddl_Clases.DataSource = clases.GetListadoClases(obs.cdgimnasio);
                    ddl_Clases.DataTextField = "nombre";
                    ddl_Clases.DataValueField = "cdclase";
                    ddl_Clases.DataBind();

                    // Inserted after DataBind, which would otherwise replace it, so the
                    // placeholder always sits at index 0.
                    ddl_Clases.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
                }
            }
            catch (Exception ex)
            {
                Funciones objFunc = new Funciones();
                lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> GetEvens(int cdclass, int mes, int year)
        {
            List<CalendarEvents> lstCalendar = new List<CalendarEvents>();
            ObjSession obs = new ObjSession();
            obs = (ObjSession)HttpContext.Current.Session["Cliente"];

            try
            {
                var clases = new HorariosClaseBll();

                lstCalendar = clases.GetCalendar1(obs.cdgimnasio, cdclass, true, Convert.ToInt32(mes), year);


                return lstCalendar;



            }
            catch (Exception ex)
            {
                // On failure the caller still gets a list holding one event whose title is "error"
                // plus the exception text, so the calendar shows the message.
                CalendarEvents evento = new CalendarEvents();

                evento.title = "error" + ex.Message;

                lstCalendar.Add(evento);
                return lstCalendar;

            }
        }

        [System.Web.Services.WebMethod]
        public static string date()
        {
            // The short date format follows the server's culture.
            return (DateTime.Now.ToShortDateString());
        }


        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> GetEvens2(int cdclass)
        {
            List<CalendarEvents> lstCalendar = new List<CalendarEvents>();
            ObjSession obs = new ObjSession();
            obs = (ObjSession)HttpContext.Current.Session["Cliente"];

            try
            {
                var clases = new HorariosClaseBll();

                DateTime fechaHoy = DateTime.Now;
                // Uses the current month from the server clock and passes 0 where GetEvens passes
                // true; any exception yields an empty list.
                lstCalendar = clases.GetCalendarMesSeleccionado(obs.cdgimnasio, cdclass, 0, fechaHoy.Month);

                return lstCalendar;



            }
            catch (Exception)
            {

                return lstCalendar;

            }
        }

    }
}
