/*
 * Serves the class-schedule page's AJAX web methods for saving, listing, cancelling and editing
 * schedules, and for the replacement variants of these. Each static method reads the "Empleado"
 * session object. If it is absent, the method refuses to continue. Otherwise it parses the
 * client's JSON text into an untyped object and passes it, with the gym code from the session, to
 * a helper of this page class. Results go back to the browser as bool or as lists of the nested
 * string-only row classes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Management.Instrumentation;
using System.Web;
using System.Web.UI;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_HorarioClase : System.Web.UI.Page
    {
        #region Session
        [System.Web.Services.WebMethod]
        public static bool ValidateSession()
        {
            ObjSession ObjSession = new ObjSession();
            // The cast throws InvalidCastException if the "Empleado" slot holds some other type,
            // so only a missing entry yields the false result.
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // Unlike the other methods, this one reports an absent session as false instead of
            // throwing, so the client can poll it safely.
            if (ObjSession == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Guardar Horario
        [System.Web.Services.WebMethod]
        public static bool GuardarHorario(string dato)
        {
            ObjSession ObjSession = new ObjSession();
            // Web methods are static, so a fresh page object is built only to reach the instance
            // helpers; it is never part of the request's page lifecycle.
            Empleado_HorarioClase objclases = new Empleado_HorarioClase();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // The client must recognise both exception messages used in this class, "DeadSession"
            // and "SesionMuerta", as a lost session.
            if (ObjSession == null)
                throw new Exception("DeadSession");

            // The untyped result is used as dynamic, so its members are resolved only at runtime
            // inside the helper, and a missing property fails there.
            dynamic Respuesta = JsonConvert.DeserializeObject(dato);
            // Saving is scoped by both the gym code and the branch id from the session.
            return objclases.EnviaraGuardarHorario(ObjSession.cdgimnasio, Respuesta, ObjSession.IdSucursal);
        }
        #endregion

        #region CargarHorarios
        [System.Web.Services.WebMethod]
        public static List<Informe> cargarInforme(int cdclase)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("SesionMuerta");

            // Only the gym code from the session scopes the listing; the class code comes straight
            // from the client.
            return cargarGrvHorariosClasesNuevo(cdclase, ObjSession.cdgimnasio);
        }

        /// <summary>
        /// Every field is a string, so the JSON sent back to the client carries times, counts and
        /// day numbers as text.
        /// </summary>
        public class Informe
        {
            public string cdhorario_clase { get; set; }
            public string dia { get; set; }
            public string horainicio { get; set; }
            public string hora_fin { get; set; }
            public string profesorP { get; set; }
            public string profesorC { get; set; }
            public string estado { get; set; }
            public string reservas { get; set; }
            public string reservas_actual { get; set; }
            public string NumDia { get; set; }
            public string desde { get; set; }
            public string hasta { get; set; }
        }
        #endregion

        #region Cencelar Horario
        [System.Web.Services.WebMethod]
        public static bool CancelarHorario(string dato)
        {
            ObjSession ObjSession = new ObjSession();
            Empleado_HorarioClase objclases = new Empleado_HorarioClase();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            dynamic Respuesta = JsonConvert.DeserializeObject(dato);
            // Cancelling passes the session's GimMegas value where saving passes the branch id.
            return objclases.CencelarH(ObjSession.cdgimnasio, Respuesta, ObjSession.GimMegas);
        }
        #endregion

        #region Editar Horario
        [System.Web.Services.WebMethod]
        public static List<HorarioE> EditarHorario(string dato)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            dynamic Respuesta = JsonConvert.DeserializeObject(dato);
            // EditarH is called statically, so no page object is needed here.
            return Empleado_HorarioClase.EditarH(ObjSession.cdgimnasio, Respuesta);
        }

        /// <summary>
        /// Holds the data of one schedule being edited, with its date range and schedule code, as
        /// strings for the client.
        /// </summary>
        public class HorarioE
        {
            public string dia { get; set; }
            public string horainicio { get; set; }
            public string hora_fin { get; set; }
            public string profesorP { get; set; }
            public string estado { get; set; }
            public string fechaInicial { get; set; }
            public string fechaFinal { get; set; }
            public string cdHorarioC { get; set; }
        }
        #endregion

        #region Horario Reemplazo

        [System.Web.Services.WebMethod]
        public static bool GuardarReemplazo(string dato)
        {
            ObjSession ObjSession = new ObjSession();
            Empleado_HorarioClase objclases = new Empleado_HorarioClase();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            dynamic Respuesta = JsonConvert.DeserializeObject(dato);
            // Same flow as GuardarHorario, but stores the entry through the replacement helper.
            return objclases.EnviaraGuardarHorarioReemplazo(ObjSession.cdgimnasio, Respuesta, ObjSession.IdSucursal);
        }
        [System.Web.Services.WebMethod]
        public static List<Informe> cargarInformeReemplazo(int cdclase)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("SesionMuerta");

            // Mirrors cargarInforme but reads replacement schedules, reusing the Informe shape.
            return cargarGrvHorariosClasesReemplazo(cdclase, ObjSession.cdgimnasio);
        }

        [System.Web.Services.WebMethod]
        public static bool CancelarHorarioReemplazo(string dato)
        {
            ObjSession ObjSession = new ObjSession();
            Empleado_HorarioClase objclases = new Empleado_HorarioClase();
            ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
                throw new Exception("DeadSession");

            dynamic Respuesta = JsonConvert.DeserializeObject(dato);
            // Only the gym code and the parsed data are passed, with no branch or GimMegas value.
            return objclases.CencelarHReemplazo(ObjSession.cdgimnasio, Respuesta);
        }
        #endregion
    }
}
