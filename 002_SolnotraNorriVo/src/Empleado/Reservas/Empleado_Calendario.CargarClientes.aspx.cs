/*
 * Static page methods that client-side script on the employee calendar calls for client lists,
 * client reservations, reservation cancellation, dropdown options and teacher-replacement checks.
 * Each one reads the logged-in employee's session object from the "Empleado" session key and
 * passes its gym code, plus any request data, to helper or business-logic methods. The lookup
 * methods for clients and reservations catch every exception and return null, while the
 * cancellation, dropdown and replacement methods throw when the session is missing and let other
 * errors reach the caller. The nested classes are the data shapes serialized to and from the
 * client.
 */
namespace Solnotra.NorriVo.Empleado.Reservas
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using global::NorriVo.Core.BLL;
    using global::NorriVo.Core.Helpers;
    using global::NorriVo.Core.Session;
    using global::NorriVo.Core.Entidades;
    using System.Data.SqlClient;
    using global::NorriVo.Core.DAL;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Solnotra.NorriVo;
    using System.Web.Services;
    using System.Timers;

    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        public string ListSucursal = "";

        /// <summary>
        /// Metodo para traer los clientes++++++++++++++++++++++++++
        /// </summary>

        [WebMethod]
        public static List<Clientes> cargarClientes()
        {
            // Any exception, including a failed cast of the session value, becomes a null result,
            // so the caller gets the same null for a missing session and for a failure.
            try
            {
                global::NorriVo.Core.Session.ObjSession _objsession = new global::NorriVo.Core.Session.ObjSession();

                // The freshly constructed object is replaced here, so a missing session entry
                // leaves _objsession null rather than empty.
                _objsession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (_objsession == null)
                {
                    return null;
                }
                // The gym code from the session scopes the client list, so one employee only sees
                // the result for their own gym code.
                return (listCliente(_objsession.cdgimnasio));
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Metodo para traer las reservas de los clientes ++++++++++++++++++
        /// </summary>
        [WebMethod]
        public static List<ClientesReservas> ConsultaReservasClientes(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession _objsession = new global::NorriVo.Core.Session.ObjSession();
                // A page instance is created because listDatosReservaCliente is an instance method
                // and a static web method has no page of its own.
                Empleado_Calendario mtda = new Empleado_Calendario();
                _objsession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (_objsession == null)
                {
                    return null;
                }
                // Deserializing without a target type yields a Json.NET token, and dynamic defers
                // member access on it to run time; invalid JSON throws and is turned into null by
                // the catch below.
                dynamic stuff = JsonConvert.DeserializeObject(dato);


                // The raw dynamic object is passed on, so the fields the client must send are
                // fixed by listDatosReservaCliente, not by this method.
                return (mtda.listDatosReservaCliente(_objsession.cdgimnasio, stuff));

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Metodo para guardar la anulacion de la reserva +++++++++++++++++++++++++
        /// </summary>
        /// <param name="dato">datos de la reserva</param>
        [WebMethod]
        public static bool GuardarDatosAnulacion(string dato)
        {

            global::NorriVo.Core.Session.ObjSession _objsession = new global::NorriVo.Core.Session.ObjSession();
            Empleado_Calendario mtda = new Empleado_Calendario();

            // Unlike the lookup methods, this one has no try block, so a missing session, bad JSON
            // or a failure in GuardarAnulacion reaches the client as a server error rather than as
            // false.
            _objsession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            if (_objsession == null)
            {
                // A missing session is reported by throwing, which lets the caller tell an expired
                // session apart from a cancellation that returned false.
                throw new Exception("DeadSession");
            }

            dynamic stuff = JsonConvert.DeserializeObject(dato);
            // The result of GuardarAnulacion is returned unchanged, so true or false means
            // whatever that method decides for the given gym code and data.
            bool respuesta = (mtda.GuardarAnulacion(_objsession.cdgimnasio, stuff));

            return respuesta;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName, int intsucursal)
        {
            global::NorriVo.Core.Session.ObjSession _objsession = new global::NorriVo.Core.Session.ObjSession();
            _objsession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            if (_objsession == null)
            {
                throw new Exception("DedadSession");
            }
            // The match is exact and case-sensitive: "Clases" and "Empleados" are the only names
            // handled, and any other value, including null, falls to default and returns null.
            switch (ddlName)
            {
                case "Clases":
                    
                    // The branch passes the same gym code and branch number to its list method.
                    return GetlistClases(_objsession.cdgimnasio,intsucursal);

                case "Empleados":
                    return GetlistEmpleado(_objsession.cdgimnasio, intsucursal);

                default:
                    return null;
            }

        }
        /// <summary>
        /// One option for a dropdown: Value is what the client submits, Description is the text
        /// shown.
        /// </summary>
        public class DropDownInfoEntityString
        {
            public string Value { get; set; }
            public string Description { get; set; }
        }


        public class reservas
        {
            public string reserva { get; set; }
            public string identificacion { get; set; }
            public string cliente { get; set; }
            public string telefono { get; set; }
            public string correo { get; set; }
            public string estado { get; set; }
            public string ubicacion { get; set; }
        }

        public class Cliente
        {
            public string identificacion { get; set; }
            public string cliente { get; set; }
            public string telefono { get; set; }
            public string correo { get; set; }
            public string riesgo { get; set; }
            public string plan { get; set; }
        }

        /// <summary>
        /// Element type of the list returned by cargarClientes.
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

        public class ReservaClientes
        {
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
            public bool Especial { get; set; }
            public string urlImgClase { get; set; }
            public List<global::NorriVo.Core.Entidades.eActivePlanUser> lsplanesActuales { get; set; }
        }

        public class Ubicaciones
        {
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

        /// <summary>
        /// Data shape with the class, schedule, plan and points details of one reservation result.
        /// </summary>
        public class Anwser
        {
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
        /// Data shape with a pair of flags, bitIngreso and bitMostrarBoton, and the reservation
        /// window start and end as strings.
        /// </summary>
        public class eValidarIngresoyHabilitacionBotonReserva
        {
            public bool bitIngreso { get; set; }
            public bool bitMostrarBoton { get; set; }
            public string fechaHoraclaseReservaDesde { get; set; }
            public string fechaHoraclaseReservaHasta { get; set; }
        }

        [WebMethod]
        public static string ValidateReplacement(int classId,int scheduleId, string date)
        {
            string messageWarning = string.Empty;

            ObjSession objSession = new ObjSession();

            // Same session check as the other write paths: no "Empleado" entry means an exception,
            // not an empty warning.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DedadSession");
            }

            DateTime datetime;
            // A null or empty date is mapped to DateTime.MinValue, so "" reaches
            // GetReplacementTeacher as the minimum date instead of failing.
            if (!string.IsNullOrEmpty(date))
            {
                // Convert.ToDateTime parses with the server's current culture, so the same text
                // can read differently under another culture, and text it cannot parse throws a
                // FormatException that is not caught here.
                datetime = Convert.ToDateTime(date);
            }
            else
            {
                datetime = DateTime.MinValue;
            }
            
            // The business object is built with the gym code and the same code is also passed to
            // GetReplacementTeacher.
            ReemplazoClaseBll replacementClass = new ReemplazoClaseBll(objSession.cdgimnasio);
            messageWarning = replacementClass.GetReplacementTeacher(objSession.cdgimnasio, classId, scheduleId, datetime);

            // The string from GetReplacementTeacher is returned as is; the empty value set at the
            // start is always overwritten by it.
            return messageWarning;
        }
    }
}
