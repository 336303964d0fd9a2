/*
 * Backs the employee reservation calendar page. Static helpers build dropdown lists of a branch's
 * active classes and employees, and the page's web methods return calendar events, check the
 * session and query reservations. Each web method reads the logged-in employee from the "Empleado"
 * session entry and uses its gym code to build the business-layer object for the data call. Event
 * methods log failures through dLogs. GetEvens and GetEvensUsuario then return one event whose
 * title holds the error, while GetEvens2 and GetEvens3 return an empty list.
 */
using Errores;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;


namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {

        /// <summary>
        /// Returns the classes of one gym and branch whose estado is 1 as dropdown items, with the
        /// class code as a string value.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistClases(int cdgimnasio, int intsucursal)
        {

            Funciones f = new Funciones();
            List<DropDownInfoEntityString> listado= new List<DropDownInfoEntityString>();
            using (var dal = new AbstractEntityDataContext(cdgimnasio))
            {


                // The query already orders by name, and the list is then sorted again in memory
                // before it is returned.
                listado = dal.gim_clases.Where(CL => CL.estado == 1 && CL.cdgimnasio == cdgimnasio && CL.cdsucursal == intsucursal)
                   .OrderBy(CL => CL.nombre)
                   .Select(CL => new DropDownInfoEntityString
                   {
                       Description = CL.nombre,
                       Value = CL.cdclase.ToString()
                   }).Distinct().ToList(); ;

                var lstOrdenada = listado.OrderBy(o => o.Description).ToList();


                return lstOrdenada;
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
            // Trimming the joined name removes the separator space when the surname is empty, so
            // "Ana" plus "" gives "Ana", not "Ana ".
            return empleados.Select(EM => new DropDownInfoEntityString
            {
                Description = (EM.emp_nombre + " " + EM.emp_primer_apellido).Trim(),
                Value = EM.cdempleado.ToString()
            }).OrderBy(o => o.Description).ToList();
        }
        /// <summary>
        /// Returns the events for the branch the caller chooses, filtered by class and
        /// professional, for the gym of the session's employee.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> GetEvens(int cdclass, int cdProfesional, int intSucursal)
        {
            List<CalendarEvents> lstEventos = new List<CalendarEvents>();
            try
            {                
     
                    ObjSession objsession = new ObjSession();
                // If the session has no employee, objsession is null and the next line throws, so
                // the catch below turns a lost session into an error event.
                objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                HorariosClaseBll horariosClaseBll = new HorariosClaseBll(objsession.cdgimnasio);
                lstEventos = horariosClaseBll.GetCalendarAllClassReserveDifferenceBySucursal(objsession.cdgimnasio, intSucursal, cdclass, cdProfesional, true);

                return lstEventos;


            }
            catch (Exception ex)
            {
                dLogs logs = new dLogs();
                logs.EscribirError(ex);


                // The error goes back as a single event titled "error" followed by the exception
                // message, so the calendar shows it instead of failing silently.
                lstEventos.Add(new CalendarEvents { title = "error" + ex.Message });
                return lstEventos;
            }

        }
        /// <summary>
        /// Unlike GetEvens, the branch comes from the session's IdSucursal rather than a parameter,
        /// and cc is passed through to the client-specific calendar query.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> GetEvensUsuario(int cdclass, int cdProfesional,string cc)
        {
            List<CalendarEvents> lstEventos = new List<CalendarEvents>();
            try
            {
                
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                HorariosClaseBll horariosClaseBll = new HorariosClaseBll(objsession.cdgimnasio);
                lstEventos = horariosClaseBll.GetCalendarAllClassReserveCliente(objsession.cdgimnasio,objsession.IdSucursal, cdclass, cdProfesional, true,cc);

                return lstEventos;


            }
            catch (Exception ex)
            {
                dLogs logs = new dLogs();
                logs.EscribirError(ex);


                lstEventos.Add(new CalendarEvents { title = "error" + ex.Message });
                return lstEventos;
            }

        }



        [WebMethod]
        public static List<CalendarEvents> GetEvens2(int cdclass)
        {
            List<CalendarEvents> lstEventos = new List<CalendarEvents>();
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                // Only the month number of the server's current date is passed, so in March the
                // query receives 3, and no year is given.
                DateTime diaActual = DateTime.Now;
                var mes = diaActual.Month;
                HorariosClaseBll horariosClaseBll = new HorariosClaseBll(objsession.cdgimnasio);
                lstEventos = horariosClaseBll.GetCalendarMesSeleccionado(objsession.cdgimnasio, cdclass,0,mes);


                return lstEventos;

            }
            catch (Exception ex)
            {
                // On failure the error is logged and the list, possibly empty, is returned with no
                // error event.
                dLogs logs = new dLogs();
                logs.EscribirError(ex);


             
                return lstEventos;
            }

        }


        [WebMethod]
        public static List<CalendarEvents> GetEvens3(int sucursal,int cdclass, int cdProfesional,string mes, string year)
        {
            List<CalendarEvents> lstEventos = new List<CalendarEvents>();
            try
            {
                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

             

                HorariosClaseBll horariosClaseBll = new HorariosClaseBll(objsession.cdgimnasio);
                // Month and year arrive as strings from the page. "07" converts to 7, and
                // non-numeric text throws FormatException, which the catch turns into an empty
                // list.
                lstEventos = horariosClaseBll.GetCalendarMesSeleccionado5(objsession.cdgimnasio, sucursal, cdclass, cdProfesional, Convert.ToInt32(mes), Convert.ToInt32(year));


                return lstEventos;

            }
            catch (Exception ex)
            {
                dLogs logs = new dLogs();
                logs.EscribirError(ex);



                return lstEventos;
            }

        }
        [WebMethod]
        public static bool ValidateSession()
        {
            try
            {
                ObjSession objsession = new ObjSession();
                objsession= (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // True only when the "Empleado" session entry exists. Any exception while reading
                // it also counts as no session.
                if (objsession == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        [WebMethod]
        public static List<reservas> ConsultaReservas(string dato)
        {
            try
            {
                ObjSession objsession = new ObjSession();
                // A page instance is created because consultarReservas is an instance method and
                // this web method is static.
                Empleado_Calendario calendario = new Empleado_Calendario();
                objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (objsession == null)
                {
                    return null;
                }
                // The request text is parsed as JSON into a dynamic object and passed on
                // unchanged, so its fields are read only inside consultarReservas.
                dynamic obj = JsonConvert.DeserializeObject(dato);
                return calendario.consultarReservas(objsession.cdgimnasio, obj);
            }
            catch
            {
                // Bad JSON or a failed query returns null, the same value as a missing session, so
                // the caller cannot tell the two apart.
                return null;
            }
        }

        [WebMethod]
        public static List<Cliente> cargarClienteConsulta()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objsession == null)
            {
                // Unlike the other web methods, a missing session here raises an exception with
                // the message "DeadSession" instead of returning a value.
                throw new Exception("DeadSession");
            }
            return listClientesConsulta(objsession.cdgimnasio);
        }
    }
}
