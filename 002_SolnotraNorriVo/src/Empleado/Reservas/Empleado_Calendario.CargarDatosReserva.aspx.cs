/*
 * Page web methods for the employee calendar that serve client-side calls. Each reads the employee
 * session and throws "DeadSession" when it is missing, parses the JSON string `dato` into a
 * dynamic object, and hands it to an instance method on a fresh page object along with the
 * session's gym code. Reservation loading also attaches the client's active plans to the result.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        [WebMethod]
        public static List<ReservaClientes> cargarDatosReserva(string dato)
        {
            ObjSession ObjSession = new ObjSession();

            Empleado_Calendario calendario = new Empleado_Calendario();

            // The "Empleado" session entry must be present before the payload is parsed; the same
            // guard is repeated in every method below.
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            dynamic result = JsonConvert.DeserializeObject(dato);

            // The client id comes from the first payload element and is trimmed before both the
            // test and the use. For example, " 42 " gives "42", while "   " gives DBNull.Value.
            dynamic cliente = result[0].getIdCliente.Value.ToString().Trim() != string.Empty ? result[0].getIdCliente.Value.ToString().Trim() : DBNull.Value;

            // The whole parsed payload is passed on, not just the client id extracted above.
            List<ReservaClientes> listDatosReserva = calendario.listDatosReserva(ObjSession.cdgimnasio, (dynamic)result);

            ClientesBll eventos = new ClientesBll(ObjSession.cdgimnasio);

            List<eActivePlanUser> getSesionSimultanea = new List<eActivePlanUser>();

            getSesionSimultanea = eventos.GetActivePlansByClient(cliente, ObjSession.cdgimnasio);

            // Active plans are attached only when both lookups return non-null, and only to the
            // first reservation entry.
            if (getSesionSimultanea != null && listDatosReserva != null)
            {
                listDatosReserva[0].lsplanesActuales = getSesionSimultanea;
            }

            return listDatosReserva;
        }

        /// <summary>
        /// Locations are returned exactly as listDatosUbicaciones builds them for the session's
        /// gym.
        /// </summary>
        [WebMethod]
        public static List<Ubicaciones> cargarDatosUbicaciones(string dato)
        {
            ObjSession ObjSession = new ObjSession();

            Empleado_Calendario calendario = new Empleado_Calendario();

            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            dynamic result = JsonConvert.DeserializeObject(dato);
            return calendario.listDatosUbicaciones(ObjSession.cdgimnasio, result);
        }

        [WebMethod]
        public static bool GuardarDatosAsit(string dato)
        {
            ObjSession ObjSession = new ObjSession();

            Empleado_Calendario calendario = new Empleado_Calendario();

            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            dynamic result = JsonConvert.DeserializeObject(dato);
            // The boolean from GuardarAsist is returned to the caller unchanged.
            return calendario.GuardarAsist(ObjSession.cdgimnasio, result);
        }

        [WebMethod]
        public static Anwser GuardarDatosReserva(string dato)
        {
            ObjSession ObjSession = new ObjSession();
            Empleado_Calendario calendario = new Empleado_Calendario();

            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            dynamic result = JsonConvert.DeserializeObject(dato);
            // Unlike the other calls, saving also passes the session's IdentificacionUsuario, so
            // the employee who made the request goes along with the gym code.
            Anwser lsreserva = calendario.GuardarReserva(ObjSession.cdgimnasio, (dynamic)result, ObjSession.IdentificacionUsuario);
            return lsreserva;
        }
    }
}
