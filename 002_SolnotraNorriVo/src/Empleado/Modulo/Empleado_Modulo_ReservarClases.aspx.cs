/*
 * Lets an employee book classes for a client, named by the CC identifier, against that client's
 * latest plan and its tickets. On the first load, Page_Load reads CC from the query string, looks
 * up the latest plan and shows the client's name and ticket count. It also saves CC and the plan
 * id in session, where the static page methods can read them. GetEvensCalendarioR then builds the
 * calendar from the plan's dates and a stored procedure's result sets, passing through
 * GetCalendarReservaPeriodicaFactura and llenarCalendarioReservaPeriodicaFactura. ReservaPeriodica
 * inserts the events the user picked and mails a confirmation. Page_Load must therefore run before
 * either method.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public class Empleado_Modulo_ReservarClases : System.Web.UI.Page
    {
        /// <summary>
        /// Held in session under the class's full name plus ".CC", so it survives postbacks and is
        /// visible to the static page methods, which have no page instance. The getter returns ""
        /// when nothing is stored, so callers test against "" and never against null.
        /// </summary>
        private static string CC
        {
            get { return (HttpContext.Current.Session[typeof(Empleado_Modulo_ReservarClases).FullName + ".CC"] as string) ?? ""; }
            set { HttpContext.Current.Session[typeof(Empleado_Modulo_ReservarClases).FullName + ".CC"] = value; }
        }

        /// <summary>
        /// Uses the same session key scheme as CC, but the getter returns null when unset.
        /// Page_Load stores the id (cdplusu) of the client's latest plan here, and ReservaPeriodica
        /// sends it with every reservation.
        /// </summary>
        private static string numFactura
        {
            get { return HttpContext.Current.Session[typeof(Empleado_Modulo_ReservarClases).FullName + ".numFactura"] as string; }
            set { HttpContext.Current.Session[typeof(Empleado_Modulo_ReservarClases).FullName + ".numFactura"] = value; }
        }

        protected Label lblMensaje;
        protected TextBox txtCC;
        protected TextBox txtCliente;
        protected TextBox txtTiquetes;
        protected DropDownList txtSucursales;
        protected DropDownList ddl_Clases;

        /// <summary>
        /// Without an "Empleado" session object the method returns silently and leaves every field
        /// empty. Any exception is shown in lblMensaje through Mostrar_Mensaje with 2 and is not
        /// rethrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Empleado"] == null)
                { return; }
                ObjSession objCliente = new ObjSession();
                objCliente = (ObjSession)Session["Empleado"];
                // The employee's session object is also stored under "Cliente", so code reading
                // that key gets the same gym data.
                Session["Cliente"] = objCliente;


                if (!IsPostBack)
                {
                       // CC is overwritten only when the query string has an id, and the value
                       // comes from the separate CC parameter. If id is present and CC is absent,
                       // null is stored and the getter turns it into "". Without id, CC keeps
                       // whatever an earlier request stored.
                       if (Request.QueryString["id"] != null)
                    {
                        CC = Request.QueryString["CC"];
                    }

                  


                   
                    gim_planes_usuario plan = new gim_planes_usuario();
                    PlanesUsuarioBll planBLL = new PlanesUsuarioBll(objCliente.cdgimnasio);
                    // An empty CC means no client was chosen, so the text boxes stay blank and
                    // numFactura is not touched.
                    if (CC != "")
                    {

                        // A null plan means the client has none in this gym. The fields stay empty
                        // and numFactura keeps any earlier value.
                        plan = planBLL.GetUltimoPlanDelCliente(CC, objCliente.cdgimnasio);
                        if (plan != null)
                        {
                            gim_clientes cliente = new gim_clientes();
                            ClientesBll clienteBLL = new ClientesBll(objCliente.cdgimnasio);
                            cliente = clienteBLL.GetClienteByIdentificacion(CC, objCliente.cdgimnasio);
                            string strCliente = "";
                            // If no client row matches, the name box is filled with an empty
                            // string while the ticket count is still shown.
                            if (cliente != null)
                            {
                                strCliente = cliente.cli_nombres + " " + cliente.cli_primer_apellido;
                            }


                            int cantidadTiquetesRestante = 0;
                             // The shown count is the plan's stored total ticket field, with null
                             // read as 0. Nothing is subtracted here.
                             cantidadTiquetesRestante = plan.plusu_intcantidadtotaltiquetes == null ? 0 : Convert.ToInt32(plan.plusu_intcantidadtotaltiquetes);
                            // This is the plan id that later bookings are billed against.
                            numFactura = plan.cdplusu.ToString();
                            
                            txtCC.Text = CC;
                            txtCliente.Text = strCliente;
                            txtTiquetes.Text = cantidadTiquetesRestante.ToString();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Funciones Fn = new Funciones();
                lblMensaje.Text = Fn.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// SucursalesBll.llenarDDL returns the list it fills. The first item is relabelled before
        /// DataBind, so the BLL must leave at least one item, or Items[0] throws. After binding,
        /// another "SELECCIONE" item with value 0 is inserted at the top. Errors are passed up to
        /// the caller.
        /// </summary>
        private void llenarDDL()
        {
            try
            {
                ObjSession objCliente = new ObjSession();
                objCliente = (ObjSession)Session["Empleado"];

                SucursalesBll sucursalesBLL = new SucursalesBll(objCliente.cdgimnasio);
                txtSucursales = sucursalesBLL.llenarDDL(txtSucursales, objCliente.cdgimnasio);
                txtSucursales.Items[0].Text = "SELECCIONE";
                txtSucursales.Items[0].Value = "0";
                txtSucursales.DataBind();
                txtSucursales.Items.Insert(0, new ListItem("SELECCIONE", "0"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The session lookup sits outside the try, so a missing "Empleado" object fails the call
        /// itself. The calendar for one class, month, year and branch comes from GetCalendar2, and
        /// only events whose start parses to now or later are kept. On error, the list holds one
        /// event whose title is "error" plus the message. If the failure came from parsing, the
        /// unfiltered events are returned with it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> GetEvens(int cdclass, int mes, int year, int intsucursal)
        {
            ObjSession objCliente = new ObjSession();
            objCliente = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            List<CalendarEvents> ListEvent = new List<CalendarEvents>();
            try
            {
                HorariosClaseBll horariosClaseBLL = new HorariosClaseBll(objCliente.cdgimnasio);
                ListEvent = horariosClaseBLL.GetCalendar2(objCliente.cdgimnasio, cdclass, true, Convert.ToInt32(mes), year, intsucursal);

                List<CalendarEvents> filtroEvents;
                // start is parsed with the current thread culture, so it must be in a format that
                // culture reads.
                filtroEvents = ListEvent.FindAll(x => Convert.ToDateTime(x.start) >= DateTime.Now);
                return filtroEvents;
            }
            catch (Exception ex)
            {
                CalendarEvents newEvent1 = new CalendarEvents { title = "error" + ex.Message };
                ListEvent.Add(newEvent1);
                return ListEvent;
            }
        }
        /// <summary>
        /// Returns the server's current date in the short date pattern of the current thread
        /// culture.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string date()
        {
            DateTime dtFecha = DateTime.Now;
            return dtFecha.ToShortDateString();
        }



        /// <summary>
        /// Builds the bookable calendar for the client in the session CC. An empty list comes back
        /// when CC is empty, when no plan exists, or when the ticket total is 0 or less.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> GetEvensCalendarioR()
        {
            ObjSession objCliente = new ObjSession();
            objCliente = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll planBLL = new PlanesUsuarioBll(objCliente.cdgimnasio);
            gim_planes_usuario_especiales plan_especial = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll plan_especial_BLL = new PlanesUsuarioEspecialBll(objCliente.cdgimnasio);

            DateTime fechaVcto = DateTime.Now;
            List<CalendarEvents> ListEvent = new List<CalendarEvents>();
            if (CC != "")
            {
                plan = planBLL.GetUltimoPlanDelCliente(CC, objCliente.cdgimnasio);
                if (plan != null)
                {
                    // The plan's expiry date is passed on as fechaHastaPlan, the last day an event
                    // may fall on.
                    fechaVcto = Convert.ToDateTime(plan.plusu_fecha_vcto);
                    string strIdClases = "";
                    int cantidadTiquetesRestante = 0;
                     cantidadTiquetesRestante = plan.plusu_intcantidadtotaltiquetes == null ? 0 : Convert.ToInt32(plan.plusu_intcantidadtotaltiquetes);
                    if (cantidadTiquetesRestante > 0)
                    {
                        DataSet ds = new DataSet();

                        // Only the connection string is taken from the data context. The stored
                        // procedure runs through plain ADO.NET, and its result sets fill ds in
                        // order as Tables[0], Tables[1] and so on. A CommandTimeout of 0 means the
                        // command never times out.
                        using (AbstractEntityDataContext db = new AbstractEntityDataContext(objCliente.cdgimnasio))
                        {
                            string conecction = db.Connection.ConnectionString;
                            using (SqlConnection con = new SqlConnection(conecction))
                            {
                                con.Open();
                                using (SqlCommand cmd = new SqlCommand("[sp_ReservasClienteFactura]", con))
                                {
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    cmd.CommandTimeout = 0;
                                    cmd.Parameters.AddWithValue("@cdgimnasio", objCliente.cdgimnasio);
                                    cmd.Parameters.AddWithValue("@cc", CC);
                                    new SqlDataAdapter(cmd).Fill(ds);
                                    con.Close();
                                    con.Dispose();
                                } //se cierre y se libera memoria de forma segura
                            }
                        }
                        DateTime fechaMasAlta = System.DateTime.Now.Date;
                        DataTable dt = new DataTable("tblReservas");

                        if (ds != null)
                        {

                            // Tables[3] must exist, so the procedure has to return at least four
                            // result sets. Its cdclase values become the class list. One row gives
                            // "12", while rows 12 and 15 give "12,15," with a trailing comma,
                            // which later splitting skips. With no rows the list stays "" and no
                            // events are built.
                            if (ds.Tables[3].Rows.Count > 0)
                            {
                                if (ds.Tables[3].Rows.Count == 1)
                                {
                                    strIdClases += ds.Tables[3].Rows[0]["cdclase"].ToString();

                                }
                                else
                                {
                                    for (int i = 0; i < ds.Tables[3].Rows.Count; i++)
                                    {

                                        strIdClases = strIdClases + ds.Tables[3].Rows[i]["cdclase"].ToString() + ",";
                                    }
                                }


                            }

                            // The first row's fecha_clase, including any time part, replaces today
                            // as fechaMasAlta.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                fechaMasAlta = Convert.ToDateTime(ds.Tables[0].Rows[0]["fecha_clase"].ToString());

                            }
                            // Tables[1] becomes the filter table. Later code filters it on cdclase
                            // and dia columns, so those must be present in it.
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                dt = ds.Tables[1];
                            }

                        }


                        // The window runs from a start chosen below to the plan's expiry date.
                        DateTime dtmDesde = Convert.ToDateTime(plan.plusu_fecha_inicio);
                        DateTime dtmDesde1 = Convert.ToDateTime(plan.plusu_fecha_vcto);


                        // The start is fechaMasAlta if that is on or after the plan start.
                        // Otherwise it is fechaMasAlta if that is today or later. Otherwise it is
                        // today if the plan starts today or later, and else the plan start stays.
                        // Example: plan start on day 10, today day 5, fechaMasAlta day 1 gives a
                        // start of day 5.
                        if (fechaMasAlta.Date >= dtmDesde.Date)
                        {
                            dtmDesde = fechaMasAlta;
                        }
                        else
                        {
                            if (fechaMasAlta.Date >= System.DateTime.Now.Date)
                            {
                                dtmDesde = fechaMasAlta;
                            }
                            else
                            {
                                if (dtmDesde.Date >= System.DateTime.Now.Date)
                                {
                                    dtmDesde = System.DateTime.Now.Date;
                                }
                            }
                        }


                        HorariosClaseBll horariosClaseBLL = new HorariosClaseBll(objCliente.cdgimnasio);
                        if (plan != null)
                        {
                            // Grace days are 0 and the tickets are the plan's total, so green
                            // events are capped at that count.
                            ListEvent = GetCalendarReservaPeriodicaFactura(plan.cdgimnasio, strIdClases, plan.plusu_identifi_cliente, dtmDesde, dtmDesde1, 0, Convert.ToDateTime(fechaVcto).Date, true, dt, cantidadTiquetesRestante);
                        }

                    }
                }
            }

            return ListEvent;
        }



        /// <summary>
        /// Sets the thread's culture and UI culture to es-ES for the rest of the request. The short
        /// date and time strings and the Convert.ToDateTime calls in the next method depend on
        /// that. Schedule rows are queried class by class, then merged and ordered by NumDia. Only
        /// rows whose fecha_inicio is on or before the window end are kept.
        /// </summary>
        public static List<CalendarEvents> GetCalendarReservaPeriodicaFactura(int cdgimnasio, string strcdclass, string usuarioId, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, bool SeleccionaTodas, DataTable dt, int tiquetes)
        {
            IFormatProvider culture = new CultureInfo("es-ES", true);
            //el parse value se va a hacer en español
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES"); System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");

            HorariosClaseBll horariosClaseBLL = new HorariosClaseBll(cdgimnasio);

            List<vw_HorariosClase> query = new List<vw_HorariosClase>();

            if (strcdclass != "")
            {

                var db = new AbstractEntityDataContext(cdgimnasio);

                // Empty entries, such as the one after a trailing comma, are skipped. A
                // non-numeric entry makes Convert.ToInt32 throw.
                string[] clases = strcdclass.Split(',');
                if (clases.Length > 0)
                {

                    for (int i = 0; i < clases.Length; i++)
                    {
                        if (clases[i].ToString() != "")
                        {
                            int cdclase = Convert.ToInt32(clases[i].ToString());
                            List<vw_HorariosClase> query2 = new List<vw_HorariosClase>();
                            query2 = (from p in db.vw_HorariosClase
                                      where p.cdgimnasio == cdgimnasio && p.cdclase == cdclase
                                         && p.fecha_inicio <= fechaHasta.Date
                                      select p).ToList();

                            if (query2.Count > 0)
                            {
                                query.AddRange(query2);
                            }


                        }

                    }
                }
                List<vw_HorariosClase> query1 = new List<vw_HorariosClase>();
                query1 = ((from o in query
                           where 1 == 1
                           orderby o.NumDia
                           select o).ToList());

                return llenarCalendarioReservaPeriodicaFactura(query1, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, strcdclass, cdgimnasio, dt, tiquetes);
            }
            else
            {
                // With no class ids, the query list is still empty, so this branch passes an empty
                // list and gets no events back.
                query = (from o in query
                         where 1 == 1
                         orderby o.cdclase
                         select o).ToList();

                return llenarCalendarioReservaPeriodicaFactura(query, fechaDesde, fechaHasta, diasGracia, fechaHastaPlan, SeleccionaTodas, strcdclass, cdgimnasio, dt, tiquetes);
            }
        }


        /// <summary>
        /// Classes are taken in the order of the id string. Each schedule row of a class is used
        /// only if the filter table has a row with the same cdclase and dia. Each active row yields
        /// one event per matching weekday between today and fechaHastaPlan plus diasGracia. Events
        /// are then sorted by start and recoloured against the ticket count.
        /// </summary>
        public static List<CalendarEvents> llenarCalendarioReservaPeriodicaFactura(List<vw_HorariosClase> query, DateTime fechaDesde, DateTime fechaHasta, int diasGracia, DateTime fechaHastaPlan, bool SeleccionaTodas, string strcdclase, int cdgimnasio, DataTable dt, int tiquetes)
        {


            List<CalendarEvents> ListEvento = new List<CalendarEvents>();
            HorariosClaseBll horariosClaseBLL = new HorariosClaseBll(cdgimnasio);
            ReservasBll reservaBll = new ReservasBll();
            ClasesBll clasesBLL = new ClasesBll(cdgimnasio);
            gim_clases clasesDAL = new gim_clases();
            int cantReservasDeClase = 0;
            int idcalendar = 0;
            string[] clases = strcdclase.Split(',');

            if (clases.Length > 0)
            {

                int kk = 1;//variable para comparar con la bd siempre y cuando se ingrese otra reserva, debe sumarle uno para que lo compare bien contra la bd

                for (int i = 0; i < clases.Length; i++)
                {
                    if (clases[i].ToString() != "")
                    {

                        int cdclase = Convert.ToInt32(clases[i].ToString());



                        foreach (vw_HorariosClase row in query.Where(p => p.cdclase == cdclase).OrderBy(o => o.NumDia))
                        {
                            DataTable dt3 = new DataTable();
                            DataView dv = dt.DefaultView;
                            // The default view is shared, so the filter is replaced on each row.
                            // Both values are quoted as strings, and dv.Count is the number of
                            // matching filter rows.
                            dv.RowFilter = "cdclase='" + row.cdclase + "' and dia='" + row.dia + "'";

                            if (dv.Count > 0)
                            {



                                // The class record is read for each schedule row to get
                                // cupo_maximo.
                                clasesDAL = clasesBLL.GetClaseById(row.cdclase);

                                List<DateTime> allMatchingDays = new List<DateTime>();

                                // Only rows whose estado is "Activo" get dates. The switch needs
                                // the exact Spanish day name with its accent, so any other
                                // spelling falls to default and yields no events.
                                if (row.estado.ToString() == "Activo")
                                {
                                    switch (row.dia)
                                    {
                                        case "Lunes":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Monday, fechaDesde, fechaHasta);
                                            break;
                                        case "Martes":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Tuesday, fechaDesde, fechaHasta);
                                            break;
                                        case "Miércoles":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Wednesday, fechaDesde, fechaHasta);
                                            break;
                                        case "Jueves":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Thursday, fechaDesde, fechaHasta);
                                            break;
                                        case "Viernes":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Friday, fechaDesde, fechaHasta);
                                            break;
                                        case "Sábado":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Saturday, fechaDesde, fechaHasta);
                                            break;
                                        case "Domingo":
                                            allMatchingDays = horariosClaseBLL.DiasAñoPeridica(DayOfWeek.Sunday, fechaDesde, fechaHasta);
                                            break;

                                        default:
                                            break;
                                    }
                                }


                                if (allMatchingDays.Count > 0)
                                {
                                    foreach (DateTime rows in allMatchingDays )
                                    {
                                        // Example: with expiry on day 30 and diasGracia 0, dates
                                        // from today through day 30 pass. Earlier dates in the
                                        // window are dropped.
                                        if (rows.Date >= DateTime.Now.Date && rows <= fechaHastaPlan.AddDays(diasGracia))
                                        {

                                            CalendarEvents calendarEvents = new CalendarEvents();
                                            calendarEvents.title = row.nombreclase + " hora (" + row.horainicio.ToShortTimeString() + " a " + row.hora_fin.ToShortTimeString() + ")";

                                            DateTime start = Convert.ToDateTime(rows.ToShortDateString() + " " + row.horainicio.ToShortTimeString());
                                            DateTime end = Convert.ToDateTime(rows.ToShortDateString() + " " + row.hora_fin.ToShortTimeString());

                                            // The date part is built as year-month-day with zero
                                            // padding, so month 3 and day 7 give "-03-07".
                                            string strFecha = "";
                                            strFecha = rows.Year.ToString();
                                            if (rows.Month.ToString().Length == 1)
                                                strFecha = strFecha + "-0" + rows.Month;
                                            else
                                                strFecha = strFecha + "-" + rows.Month.ToString();

                                            if (rows.Day.ToString().Length == 1)
                                                strFecha = strFecha + "-0" + rows.Day;
                                            else
                                                strFecha = strFecha + "-" + rows.Day.ToString();
                                            // Under es-ES the short time has no leading zero, so a
                                            // four-character "7:30" becomes "07:30" and "18:00"
                                            // stays. start and end end up as "yyyy-MM-dd HH:mm",
                                            // which the later sorting parses.
                                            if (row.horainicio.ToShortTimeString().Length == 5)
                                                calendarEvents.start = strFecha + " " + row.horainicio.ToShortTimeString();
                                            else
                                                calendarEvents.start = strFecha + " 0" + row.horainicio.ToShortTimeString();
                                            if (row.hora_fin.ToShortTimeString().Length == 5)
                                                calendarEvents.end = strFecha + " " + row.hora_fin.ToShortTimeString();
                                            else
                                                calendarEvents.end = strFecha + " 0" + row.hora_fin.ToShortTimeString();

                                            // Ids follow generation order and are kept through the
                                            // sort, so they do not follow date order.
                                            calendarEvents.id = idcalendar; idcalendar = idcalendar + 1;
                                            cantReservasDeClase = 0;
                                            // Existing reservations are counted by class and start
                                            // time. The places left may be zero or negative when
                                            // bookings reach or pass cupo_maximo.
                                            cantReservasDeClase = reservaBll.reservasDeClase(cdgimnasio, cdclase, Convert.ToDateTime(calendarEvents.start));
                                            calendarEvents.profesorP = row.profesorP;
                                            calendarEvents.cupo = (clasesDAL.cupo_maximo - cantReservasDeClase);


                                            // The colour set here is replaced in the second pass
                                            // after sorting, which decides what is returned.
                                            if (kk <= tiquetes && calendarEvents.cupo > 0 )
                                            {
                                                kk = kk + 1;
                                                calendarEvents.backgroundColor = "#0EC752";
                                            }
                                            else
                                            {
                                                calendarEvents.backgroundColor = "#A7A7A7";
                                                if (calendarEvents.cupo > 0)
                                                {
                                                    kk = kk + 1;
                                                }
                                                else//si el cupo es cero, debo cerrar la clase bloqueando reservas
                                                {
                                                    calendarEvents.backgroundColor = "#d11313";
                                                }
                                            }


                                            calendarEvents.cdclase = row.cdclase;
                                            calendarEvents.cdhorario_clase = row.cdhorario_clase;
                                            calendarEvents.strEstado = row.profesor;

                                            ListEvento.Add(calendarEvents);
                                        }

                                    }



                                }
                            }
                        }
                    }
                }
            }

            //debo ordenar la lista por fecha de inicio de la clase. cuando se hace el foreach por clase, en algunos casos un horario que termino no sale en los ultimos dias
            //por tanto los disponibles no se ven si no leugo de los que termina.
            List<CalendarEvents> query2 = new List<CalendarEvents>();
            if (ListEvento.Count > 0)
            {
                // The start strings are parsed back to dates so that events from all classes are
                // interleaved chronologically.
                query2 = (from L in ListEvento
                          orderby Convert.ToDateTime(L.start) ascending
                          select L).ToList();
            }
            // kk1 counts every event with places left, green or gray. The first `tiquetes` such
            // events in date order are green (#0EC752), later ones with places are gray (#A7A7A7),
            // and full ones are red (#d11313). Example: with tiquetes 2 and places 5, 0, 3 and 4,
            // the colours are green, red, green and gray.
            int kk1 = 0;
            if (query2.Count > 0)
            {
                kk1 = 0;
                ListEvento = new List<CalendarEvents>();
                foreach (CalendarEvents row in query2)
                {
                    // Fresh objects are built, and only the fields copied here carry over.
                    CalendarEvents add = new CalendarEvents();
                    add.title = row.title;
                    add.start = row.start;
                    add.end = row.end;
                    add.id = row.id;
                    add.profesorP = row.profesorP;
                    add.cupo = row.cupo;

                    if (kk1 < tiquetes && add.cupo > 0)
                    {
                        kk1 = kk1 + 1;
                        add.backgroundColor = "#0EC752";
                    }
                    else
                    {
                        add.backgroundColor = "#A7A7A7";
                        if (add.cupo > 0)
                        {
                            kk1 = kk1 + 1;
                        }
                        else//si cupo es ceron se debe bloquear la clase
                        {
                            add.backgroundColor = "#d11313";
                        }


                    }


                    add.cdclase = row.cdclase;
                    add.cdhorario_clase = row.cdhorario_clase;
                    add.strEstado = row.strEstado;
                    ListEvento.Add(add);
                }
            }
            return ListEvento;
        }


        /// <summary>
        /// Receives the events picked on the client and books them in start order. Each one is
        /// inserted with the session CC and numFactura as "Alta" of type "Factura", so numFactura
        /// must have been set by Page_Load. A numeric result counts as a booking and adds a table
        /// row. Any other result is collected as a message. An exception from the insert stops the
        /// loop, and bookings made before it remain.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ReservaPeriodica(List<CalendarEvents> lista)
        {
            ObjSession objCliente = new ObjSession();
            objCliente = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            List<CalendarEvents> ListaHorarios = ((from L in lista
                                                   orderby Convert.ToDateTime(L.start) ascending
                                                   select L).ToList());

            List<string> ListEventCalendar = new List<string>();
            List<string> ListEvent = new List<string>();
            string strFecha = string.Empty;
            int cantReservas = 0;
            int cantReservadas = 0;
            string nombreClases = "";
            ReservasBll reservaBll = new ReservasBll(objCliente.cdgimnasio);
            string strTabla = "<table><tr><td><strong> Nombre de la Clase </strong></td><td><strong> Fecha de la reserva </strong></td><td><strong> Hora inicial - Hora final </strong></td><td><strong> Instructor </strong></td><td><strong>Sucursal</strong></td></tr>";
            foreach (var Evento in ListaHorarios)
            {

                try
                {
                    nombreClases = nombreClases + Evento.title + ",";

                    strFecha = Evento.start;
                    string resultado = reservaBll.insertarReservaV5(CC, objCliente.cdgimnasio.ToString(), Evento.cdhorario_clase.ToString(), strFecha, "Alta", "0", numFactura.ToString(), "Factura");

                    try
                    {
                        cantReservas = Convert.ToInt32(resultado);
                        // User-facing values are HTML-encoded. The date is shown as dd-MM-yyyy and
                        // the times as HH:mm.
                        strTabla += "<tr><td>" + HttpUtility.HtmlEncode(Evento.title) + "</td><td> " + Convert.ToDateTime(Evento.start).Date.ToString("dd-MM-yyyy") + " </td><td>" + Convert.ToDateTime(Evento.start).ToString("HH:mm") + " - " + Convert.ToDateTime(Evento.end).ToString(" HH:mm") + "</td><td>" + HttpUtility.HtmlEncode(Evento.profesorP) + "</td><td>" + HttpUtility.HtmlEncode(objCliente.NombreSucursal) + "</td></tr>";
                        cantReservadas++;
                    }
                    catch (Exception)
                    {
                        // The raw result text is kept here and encoded when the reply is built.
                        ListEventCalendar.Add("Solicitud de reserva: " + strFecha + " - " + resultado);
                    }
                }
                catch (Exception ex) { throw new Exception("Solicitud de reserva: " + strFecha + " - " + ex.Message); }
            }

            AppCode.EnvioMail envioMail = new AppCode.EnvioMail();
            gim_clientes clientes = new gim_clientes();
            ClientesBll clienteBLL = new ClientesBll(objCliente.cdgimnasio);
            gim_reservas reservas = new gim_reservas();
            // If no client matches CC in this gym, no mail is sent and the name in the reply stays
            // empty.
            clientes = clienteBLL.GetClienteByIdentificacionYGym(CC, objCliente.cdgimnasio);
            string[] reservasSeleccionadas = nombreClases.Split(' ');
            string strNombrecompleto = "";
            if (clientes != null)
            {
                // strTabla always starts with the header, so this check always passes. The mail
                // therefore goes out whenever the client exists and the template is active, even
                // when no row was booked.
                if (strTabla.Length > 0)
                {

                    strTabla += "</table>";
                    //se consulta si para este gimnasio tiene configurado el correo de la solicitud de reserva
                    FormatoCorreoBll formatoCorreoBLL = new FormatoCorreoBll(objCliente.cdgimnasio);
                    // A mail is sent only if the gym has the "Reserva de clase periódica" format
                    // active. When it does not, the name in the reply also stays empty.
                    bool reservaGimnasioActivo = formatoCorreoBLL.GetCuerpoFormatoActivo("Reserva de clase periódica", clientes.cdgimnasio);
                    if (reservaGimnasioActivo)
                    {
                        string mensaje = formatoCorreoBLL.GetCuerpoFormato("Reserva de clase periódica", clientes.cdgimnasio);

                        strNombrecompleto = HttpUtility.HtmlEncode(clientes.cli_nombres + " " + clientes.cli_primer_apellido + " " + clientes.cli_segundo_apellido);
                        if (mensaje != null && mensaje != string.Empty)
                        {
                            // Each placeholder is replaced as written, in lower case and in upper
                            // case. The first replacement uses the untrimmed name.
                            mensaje = mensaje.Replace("##NombreCliente##", strNombrecompleto).Replace("##NombreCliente##".ToLower(), strNombrecompleto.Trim()).Replace("##NombreCliente##".ToUpper(), strNombrecompleto.Trim());

                            mensaje = mensaje.Replace("##ProgramacionReservas##", strTabla.Trim()).Replace("##ProgramacionReservas##".ToLower(), strTabla.Trim()).Replace("##ProgramacionReservas##".ToUpper(), strTabla.Trim());

                        }
                        else
                        {
                            // When the gym's template body is empty, this built-in body with the
                            // same placeholders is used.
                            mensaje = "Cordial saludo ##NombreCliente##, <br/><br/> Ha realizado las siguientes reservas<br/><br/>\r\n                                       <br/> ##ProgramacionReservas##\r\n                                       <br/>Por favor no responder este email, es informativo.";
                            mensaje = mensaje.Replace("##NombreCliente##", strNombrecompleto).Replace("##NombreCliente##".ToLower(), strNombrecompleto.Trim()).Replace("##NombreCliente##".ToUpper(), strNombrecompleto.Trim());

                            mensaje = mensaje.Replace("##ProgramacionReservas##", strTabla.Trim()).Replace("##ProgramacionReservas##".ToLower(), strTabla.Trim()).Replace("##ProgramacionReservas##".ToUpper(), strTabla.Trim());
                        }

                        // The mail goes to the client's address from the gym's account, with the
                        // gym name in the subject.
                        envioMail.Enviar_Correo_Desde_Gimnasio(clientes.cdgimnasio, clientes.cli_mail, objCliente.NombreGimnasio + " - ¡Confirmación de reserva!", mensaje);
                    }
                }

            }

            // The reply holds the encoded name, the number of successful inserts, the table, and
            // then the encoded messages of the bookings that failed.
            string strResult = "<h6>Cliente: " + strNombrecompleto + "</h6> - Cantidad de reservas: " + cantReservadas.ToString() + " <br>" + strTabla;
            if (ListEventCalendar.Count > 0)
            {
                strResult += "<br>" + string.Join("<br>", ListEventCalendar.Select(x => HttpUtility.HtmlEncode(x)));
            }
            return strResult;

        }


        /// <summary>
        /// Rebinds the class list for the chosen branch. The branch placeholder's value "0"
        /// converts to branch 0, while the class placeholder inserted on top uses the text
        /// "SELECCIONE" as its value.
        /// </summary>
        protected void txtSucursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjSession objCliente = new ObjSession();
            objCliente = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            ClasesBll classBLL = new ClasesBll(objCliente.cdgimnasio);
            classBLL = new ClasesBll();
            ddl_Clases.DataSource = classBLL.GetListadoClasesV2BySucursal(objCliente.cdgimnasio, Convert.ToInt32(txtSucursales.SelectedValue.ToString()));
            ddl_Clases.DataTextField = "nombre";
            ddl_Clases.DataValueField = "cdclase";
            ddl_Clases.DataBind();
            ddl_Clases.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));

        }
    }
}
