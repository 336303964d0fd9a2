/*
 * Static page methods that client script on the employee reservation calendar calls. Each method
 * reads the "Empleado" session object and uses its cdgimnasio value to scope the business-layer
 * call it makes. Results come back as lists or strings serialized to JSON. A missing session is
 * handled in two ways: cargarClientes and ConsultaReservasClientes return null, while
 * GuardarDatosAnulacion, GetDropDownInformation and ValidateReplacement throw. JSON payloads
 * arrive as strings and are passed on as dynamic objects. The nested classes define the data
 * shapes used by these calls.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI.WebControls;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Returns null both when there is no session and when any exception occurs, so a null
        /// result does not tell the caller which of the two happened.
        /// </summary>
        [WebMethod]
        public static List<Clientes> cargarClientes()
        {
            try
            {
                // The new ObjSession is replaced at once by the session value; a missing key gives
                // null, and a value of another type raises InvalidCastException, which the catch
                // turns into null.
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    //si no existe la sesion devuelve null
                    return null;
                }
                else
                {
                    // The client list is limited to the gym code held in the session, so an
                    // employee only receives that gym's clients.
                    return listCliente(objSession.cdgimnasio);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// dato is a JSON string built by the client; its fields are not read here but handed as a
        /// whole to listDatosReservaCliente.
        /// </summary>
        [WebMethod]
        public static List<ClientesReservas> ConsultaReservasClientes(string dato)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                Empleado_Calendario objEmpleado = new Empleado_Calendario();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    //si no existe la sesion devuelve null
                    return null;
                }
                else
                {
                    // Newtonsoft returns a JObject or JArray typed as dynamic; malformed JSON
                    // throws, and the bare catch below turns that into a null result.
                    dynamic jsonobj = JsonConvert.DeserializeObject(dato);
                    return objEmpleado.listDatosReservaCliente(objSession.cdgimnasio, jsonobj);
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Guarda la anulación de la clase
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        [WebMethod]
        public static Boolean GuardarDatosAnulacion(string dato)
        {
            // There is no try/catch here, so any failure in deserializing or saving reaches the
            // client as a failed web method call instead of false.
            ObjSession objSession = new ObjSession();
            Empleado_Calendario objEmpleado = new Empleado_Calendario();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // Unlike the two methods above, a missing session is reported with an exception
                // rather than a null return.
                throw new Exception("DeadSession");
            }
            else
            {
                dynamic jsonobj = JsonConvert.DeserializeObject(dato);
                return objEmpleado.GuardarAnulacion(objSession.cdgimnasio, jsonobj);
            }
        }

        /// <summary>
        /// ddlName chooses which list to build; intsucursal is passed through unchanged together
        /// with the gym code from the session.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName, int intsucursal)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DedadSession");
            }
            else
            {
                switch (ddlName)
                {
                    // The match is case-sensitive: "Clases" matches, but "clases" falls to the
                    // default case.
                    case "Clases":
                        return GetlistClases(objSession.cdgimnasio, intsucursal);
                    case "Empleados":
                        return GetlistEmpleado(objSession.cdgimnasio, intsucursal);
                    // An unrecognized list name returns null rather than an empty list or an
                    // exception.
                    default:
                        return null;
                }
            }
        }

        [WebMethod]
        public static string ValidateReplacement(int classId, int scheduleId, string date)
        {
            string message = string.Empty;
            DateTime Classdate;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DedadSession");
            }

            // Convert.ToDateTime parses with the server's current culture, so the day/month order
            // of the text must match it; unparseable text throws and is not caught.
            if (!string.IsNullOrEmpty(date))
            {
                Classdate = Convert.ToDateTime(date);
            }
            else
            {
                // A null or empty date is sent on as DateTime.MinValue rather than rejected.
                Classdate = DateTime.MinValue;
            }

            // The gym code is given both to the constructor and to GetReplacementTeacher; the
            // returned message string goes to the caller unchanged.
            ReemplazoClaseBll objReemplazoClase = new ReemplazoClaseBll(objSession.cdgimnasio);
            message = objReemplazoClase.GetReplacementTeacher(objSession.cdgimnasio, classId, scheduleId, Classdate);
            return message;
        }

        #region Estructuras o Class
        /// <summary>
        /// Element type returned by cargarClientes; the property names, including their casing,
        /// become the JSON keys the client reads.
        /// </summary>
        public class Clientes
        {
            public string idDocumento { get; set; }
            public string nombre { get; set; }
            public string telefono { get; set; }
            public string celular { get; set; }
            public string sexo { get; set; }
            public bool bitActivo { get; set; }
        }

        /// <summary>
        /// Value/Description pairs returned by GetDropDownInformation for both the "Clases" and
        /// "Empleados" lists.
        /// </summary>
        public class DropDownInfoEntityString
        {
            public string Value { get; set; }
            public string Description { get; set; }
        }

        //strut - reserva cliente
        public class reservas
        {
            /// <summary>
            /// Every field, including estado and ubicacion, is held as a string, so any conversion
            /// is done by whoever fills or reads it.
            /// </summary>
            public string reserva { get; set; }
            public string identificacion { get; set; }
            public string cliente { get; set; }
            public string telefono { get; set; }
            public string correo { get; set; }
            public string estado { get; set; }
            public string ubicacion { get; set; }
        }
        //struct cliente
        public class Cliente
        {
            /// <summary>
            /// riesgo and plan are strings, like the other fields, with no typed form.
            /// </summary>
            public string identificacion { get; set; }
            public string cliente { get; set; }
            public string telefono { get; set; }
            public string correo { get; set; }
            public string riesgo { get; set; }
            public string plan { get; set; }
        }

        //class - reserva dentro del calendario
        public class ReservaClientes
        {
            /// <summary>
            /// Nearly all fields are strings; only fila and col (int), Especial (bool) and
            /// lsplanesActuales (a list of eActivePlanUser) are typed otherwise.
            /// </summary>
            public string CODPLAN { get; set; }
            public string PLANU { get; set; }

            public string ID { get; set; }
            public string CLIENTE { get; set; }
            public string cdhorario_clase { get; set; }
            public string cdClase { get; set; }
            public string FechaReserva { get; set; }
            public string TIENERESERVA { get; set; }
            public string FECHA_CLASE { get; set; }

            public string CLASE { get; set; }
            public string CUPOS { get; set; }
            public string LIMITE_CANCELAR { get; set; }
            public string LIMITE_RESERVA { get; set; }
            public string LIMITE_RESERVA_FIN { get; set; }
            public string FECHA_HASTA { get; set; }
            public string HORA_INICIO { get; set; }
            public string HORA_FIN { get; set; }
            public string INSTRUCTOR { get; set; }
            public string TIQUETES { get; set; }
            public string TIPO_CLASE { get; set; }
            public string PUNTOS { get; set; }
            public string UBICACION { get; set; }
            public string PLANDESCRIPCION { get; set; }
            public int fila { get; set; }
            public int col { get; set; }
            public string cdplusu { get; set; }
            public Boolean Especial { get; set; }
            public string urlImgClase { get; set; }

            public List<eActivePlanUser> lsplanesActuales { get; set; }
        }

        public class Ubicaciones
        {
            /// <summary>
            /// UBICACION is an int here, while the other classes hold their location fields as
            /// strings.
            /// </summary>
            public int UBICACION { get; set; }
            public string CLIENTE { get; set; }
        }
        /// <summary>
        /// Element type of the list returned by ConsultaReservasClientes.
        /// </summary>
        public class ClientesReservas
        {
            public string Cliente { get; set; }
            public string Clase { get; set; }
            public string Profesor { get; set; }
            public string Fecha_clase { get; set; }
            public string Intensidad { get; set; }
            public string Estado { get; set; }
            public string Recurso { get; set; }
            public string Observaciones { get; set; }
            public string idreserva { get; set; }
            public string Cedula { get; set; }
        }

        public class Anwser
        {
            /// <summary>
            /// Respuesta is the only non-string field; dates, points and days are all carried as
            /// text.
            /// </summary>
            public bool Respuesta { get; set; }
            public string NumeroReserva { get; set; }
            public string Clase { get; set; }
            public string Nombre { get; set; }
            public string FechaInicio { get; set; }
            public string FechaFinalizacion { get; set; }
            public string profesor { get; set; }
            public string DiasDisponibles { get; set; }
            public string FechaMaximaCancelacion { get; set; }
            public string Intensidad { get; set; }
            public string Plan { get; set; }
            public string TipoPlan { get; set; }
            public string Vigencia { get; set; }
            public string Ubicacion { get; set; }
            public string PuntosDisponibles { get; set; }
            public string PuntosUtilizados { get; set; }
        }


        /// <summary>
        /// Modelo para verificar si hay permisos de cadena para autorizar uso de sesiones en tiempo congestionado y hora de visualizar el botón reserva en tiempo congestionado
        /// </summary>
        public class eValidarIngresoyHabilitacionBotonReserva
        {
            /// <summary>
            /// The two flags are independent booleans, so entry can be allowed without the button
            /// being shown, and the reverse.
            /// </summary>
            public bool bitIngreso { get; set; }
            public bool bitMostrarBoton { get; set; }
            /// <summary>
            /// The reservation window bounds are strings, so their date format depends on whatever
            /// code fills them.
            /// </summary>
            public string fechaHoraclaseReservaDesde { get; set; }
            public string fechaHoraclaseReservaHasta { get; set; }
        }
        #endregion
    }
}
