/*
 * Backs an employee reservations calendar page: a page method fills the branch dropdown, static
 * helpers build class and employee dropdown lists, and page methods called from client script
 * return calendar events, check the session, query reservations and list clients. Every page
 * method reads the logged-in employee's ObjSession from Session["Empleado"], and all but
 * ValidateSession scope their work by its gym code, so that entry must be set before they are
 * called. The event methods log failures and return an error event or an empty list instead of
 * throwing.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {        

        /// <summary>
        /// Fills txtSucursales with the branches of the session's gym. The first item is then
        /// relabelled "SELECCIONE" with value "0", so the filled list must hold at least one item
        /// or the Items[0] access throws.
        /// </summary>
        void llenarDDL()
        {
            ObjSession obj2 = new ObjSession();
            obj2 = (ObjSession)Session["Empleado"];
            SucursalesBll objSucursal = new SucursalesBll();
            txtSucursales = objSucursal.llenarDDL(txtSucursales, obj2.cdgimnasio);
            txtSucursales.Items[0].Text = "SELECCIONE";
            txtSucursales.Items[0].Value = "0";
            txtSucursales.DataBind();
            // The "SELECCIONE"/"0" entry is inserted at the top after DataBind, so 0 is the value
            // that means no branch is picked.
            txtSucursales.Items.Insert(0, new ListItem("SELECCIONE", "0"));
        }
        /// <summary>
        /// Returns the classes of one gym and branch as dropdown items, using the class code as a
        /// string value. Only classes with estado 1 are included.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistClases(int cdgimnasio, int intsucursal)
        {
            Funciones oFun = new Funciones();
            List<DropDownInfoEntityString> listclases = new List<DropDownInfoEntityString>();
            using (var context = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
            {
                listclases = context.gim_clases.Where(CL => CL.estado == 1 && CL.cdgimnasio == cdgimnasio && CL.cdsucursal == intsucursal ).OrderBy(CL => CL.nombre).Select(CL => new DropDownInfoEntityString() { Description = CL.nombre, Value = CL.cdclase.ToString() }).Distinct().ToList<DropDownInfoEntityString>();
                // Distinct does not promise to keep the earlier ordering, so the list is sorted by
                // name again in memory before it is returned.
                List<DropDownInfoEntityString> result= listclases.OrderBy(o => o.Description).ToList();
                return result;
            }
        }

        /// <summary>
        /// Returns the active employees of one branch as dropdown items, sorted by name, with the
        /// employee code as a string value (the instructor filter of the calendar).
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistEmpleado(int cdgimnasio, int intsucursal)
        {
            EmpleadosBll empleadosBll = new EmpleadosBll(cdgimnasio);
            var empleados = empleadosBll.GetEmployeesUserList(cdgimnasio, intsucursal);
            // Trim removes the trailing space when the surname is empty, so "Ana" + " " + ""
            // becomes "Ana".
            return empleados.Select(EM => new DropDownInfoEntityString
            {
                Description = (EM.emp_nombre + " " + EM.emp_primer_apellido).Trim(),
                Value = EM.cdempleado.ToString()
            }).OrderBy(o => o.Description).ToList();
        }


        /// <summary>
        /// Returns the calendar events of a class and professional in the branch given by the
        /// caller, for the session's gym.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Helpers.CalendarEvents> GetEvens(int cdclass, int cdProfesional, int intSucursal)
        {
            List<global::NorriVo.Core.Helpers.CalendarEvents> events = new List<global::NorriVo.Core.Helpers.CalendarEvents>();

            // A missing session makes obj2 null, and reading cdgimnasio then throws into the catch
            // below.
            try
            {
                ObjSession obj2 = new ObjSession();
                obj2 = (ObjSession)HttpContext.Current.Session["Empleado"];

                HorariosClaseBll objHC = new HorariosClaseBll(obj2.cdgimnasio);
                events = objHC.GetCalendarAllClassReserveDifferenceBySucursal(obj2.cdgimnasio, intSucursal, cdclass, cdProfesional, true);

                return events;
            }
            catch (Exception ex)
            {
                Errores.dLogs ErrorLog = new Errores.dLogs();
                ErrorLog.EscribirError(ex);
                // The failure reaches the client as one calendar event. A message "Timeout" gives
                // the title "errorTimeout", so the calendar displays the error in place of the
                // events.
                var ev = new global::NorriVo.Core.Helpers.CalendarEvents
                {
                    title = "error" + ex.Message,

                };

                events.Add(ev);

                return events;
            }


        }

        /// <summary>
        /// Like GetEvens, but the branch comes from the session's IdSucursal rather than from a
        /// parameter, and cc is passed through to the client-specific query.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Helpers.CalendarEvents> GetEvensUsuario(int cdclass, int cdProfesional, string cc)
        {
            List<global::NorriVo.Core.Helpers.CalendarEvents> events = new List<global::NorriVo.Core.Helpers.CalendarEvents>();

            try
            {
                ObjSession obj2 = new ObjSession();
                obj2 = (ObjSession)HttpContext.Current.Session["Empleado"];

                HorariosClaseBll objHC = new HorariosClaseBll(obj2.cdgimnasio);
                events = objHC.GetCalendarAllClassReserveCliente(obj2.cdgimnasio, obj2.IdSucursal, cdclass, cdProfesional, true, cc);

                return events;
            }
            catch (Exception ex)
            {
                Errores.dLogs ErrorLog = new Errores.dLogs();
                ErrorLog.EscribirError(ex);
                var ev = new global::NorriVo.Core.Helpers.CalendarEvents
                {
                    title = "error" + ex.Message,

                };

                events.Add(ev);

                return events;
            }
        }

        /// <summary>
        /// Loads events for a class in the current month of the server clock; the year is not
        /// passed.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Helpers.CalendarEvents> GetEvens2(int cdclass)
        {
            List<global::NorriVo.Core.Helpers.CalendarEvents> events = new List<global::NorriVo.Core.Helpers.CalendarEvents>();

            try
            {
                ObjSession obj2 = new ObjSession();
                obj2 = (ObjSession)HttpContext.Current.Session["Empleado"];

                DateTime mydate = DateTime.Now;
                var mes = mydate.Month;


                HorariosClaseBll objHC = new HorariosClaseBll(obj2.cdgimnasio);
                events = objHC.GetCalendarMesSeleccionado(obj2.cdgimnasio, cdclass, 0, mes);

                return events;
            }
            catch (Exception ex)
            {
                Errores.dLogs ErrorLog = new Errores.dLogs();
                ErrorLog.EscribirError(ex);


                return events;
            }


        }

        /// <summary>
        /// Loads events for a branch, class and professional in a month and year sent as strings. A
        /// non-numeric string makes Convert.ToInt32 throw a FormatException, which is logged and
        /// yields an empty list.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Helpers.CalendarEvents> GetEvens3(int sucursal, int cdclass, int cdProfesional, string mes, string year)
        {
            List<global::NorriVo.Core.Helpers.CalendarEvents> events = new List<global::NorriVo.Core.Helpers.CalendarEvents>();

            try
            {
                ObjSession obj2 = new ObjSession();
                obj2 = (ObjSession)HttpContext.Current.Session["Empleado"];               

                HorariosClaseBll objHC = new HorariosClaseBll(obj2.cdgimnasio);
                events = objHC.GetCalendarMesSeleccionado5(obj2.cdgimnasio, sucursal, cdclass, cdProfesional, Convert.ToInt32(mes), Convert.ToInt32(year));

                return events;
            }
            catch (Exception ex)
            {
                Errores.dLogs ErrorLog = new Errores.dLogs();
                ErrorLog.EscribirError(ex);


                return events;
            }


        }



        /// <summary>
        /// Lets client script check whether the employee session is still present. Both a missing
        /// entry and any exception while reading it report false.
        /// </summary>
        [WebMethod]
        public static bool ValidateSession()
        {
            try
            {
                ObjSession obj2 = new ObjSession();
                obj2 = (ObjSession)HttpContext.Current.Session["Empleado"];
                if(obj2 == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns null when there is no session or on any failure, including text in dato that is
        /// not valid JSON. The parsed JSON object is passed as dynamic to consultarReservas.
        /// </summary>
        [WebMethod]
        public static List<reservas> ConsultaReservas(string dato)
        {
            try
            {
                ObjSession obj = new ObjSession();
 
                Empleado_Calendario facturacion = new Empleado_Calendario();
                obj = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obj == null) { return null; }
                dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
                return facturacion.consultarReservas(obj.cdgimnasio, json);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the clients of the session's gym for lookup. Unlike the other page methods, a
        /// missing session is not turned into a return value: the "DeadSession" exception is thrown
        /// and not caught here, so the call fails on the client.
        /// </summary>
        [WebMethod]
        public static List<Cliente> cargarClienteConsulta()
        {

            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null)
            {
                throw new Exception("DeadSession");
            }

            return listClientesConsulta(sesion.cdgimnasio);
        }
    }
}
