/*
 * Page methods that the activity-registration page's client script calls through ASP.NET AJAX.
 * Each method reads the ObjSession stored under the "Empleado" session key and returns null or
 * false when it is absent. Otherwise it creates a fresh instance of the page class, only to reach
 * its instance methods, and passes them the session's cdgimnasio, so every query is scoped to that
 * value. Results go back as the serializable datosFiltrados and datosInfo shapes, as EKeyValue
 * lists or as MvtoActividad lists. Most methods turn any exception into null or false;
 * cargarHistorial and selectInfoActivities rethrow instead.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComRegActividad : System.Web.UI.Page
    {
        # region Clases Propias 

        /// <summary>
        /// Row shape returned by filterActivities, selectDetailActivities and
        /// selectDetailActivitiesByType. Most fields are strings, so values reach the client
        /// already formatted. The parameterless constructor lets serializers create instances.
        /// </summary>
        [Serializable]
        public class datosFiltrados
        {
            public string strIdentificacion { get; set; }
            public string strCodigo { get; set; }
            public string strActividad { get; set; }
            public string strCliente { get; set; }
            public string strTelefono { get; set; }
            public string strCelular { get; set; }
            public string strEmail { get; set; }
            public string strFecha { get; set; }
            public string strFechaCreacion { get; set; }
            public string strObjetivo { get; set; }
            public string strResponsable { get; set; }
            public string strResultado { get; set; }
            public string strEstado { get; set; }
            public string strTipoCliente { get; set; }
            public string strColorFila { get; set; }
            public int inttipoActividad { get; set; }
            public bool boolHistorial { get; set; }
            public string strNombreActividad { get; set; }
            public int intIDResponsable { get; set; }
            public int IDEnc { get; set; }
            public datosFiltrados() { }
        }

        /// <summary>
        /// Pair of counters returned, wrapped in a list, by selectInfoActivities.
        /// </summary>
        [Serializable]
        public class datosInfo
        {
            public int intActVencidas { get; set; }
            public int intActPorVencer { get; set; }
            public datosInfo() { }
        }
        #endregion

        #region Metodos WebMethod
        /// <summary>
        /// Maps the client's dropdown element id to the list that fills it. For example,
        /// "ddl_ea_estado" gets listEstadosModal rather than listEstados. An unknown id, a missing
        /// session or any exception all yield null, so the client cannot tell these cases apart.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EKeyValue> fillMasterDDL(string ddlId)
        {
            try
            {
                ObjSession objInfoSesion = new ObjSession();
                // Static page methods have no page instance, so one is built only to call instance
                // methods; it is not the page that serves the request.
                Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();

                // A direct cast throws if the session entry is not an ObjSession; the catch below
                // turns that into null.
                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objInfoSesion != null)
                {
                    switch (ddlId)
                    {
                        case "ddl_cli_responsable":
                            return objActividades.listResponsables(objInfoSesion.cdgimnasio);
                        case "ddl_cli_estado":
                            return objActividades.listEstados(objInfoSesion.cdgimnasio);
                        case "ddl_ea_estado":
                            return objActividades.listEstadosModal(objInfoSesion.cdgimnasio);
                        case "ddl_cli_actividad":
                            return objActividades.listTipoActividad(objInfoSesion.cdgimnasio);
                        default:
                            break;
                    }
                    return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the filter criteria as JSON text rather than typed parameters. Malformed JSON
        /// throws inside the try, so the client receives null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<datosFiltrados> filterActivities(string dato)
        {
            try
            {
                ObjSession objInfoSesion = new ObjSession();
                Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();

                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objInfoSesion != null)
                {
                    // Non-generic DeserializeObject returns an untyped JSON token, so member
                    // access on objDatos is only resolved at run time inside filtrarActividades.
                    dynamic objDatos = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
                    return objActividades.filtrarActividades(objDatos, objInfoSesion.cdgimnasio);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the movement history for one activity. Unlike most methods here, exceptions
        /// propagate to the caller, so the client sees a failed request instead of null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<MvtoActividad> cargarHistorial(string Id)
        {
            try
            {
                ObjSession objInfoSesion = new ObjSession();
                Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();

                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objInfoSesion != null)
                {
                    // A null Id becomes 0. Text such as "42" becomes 42, while non-numeric text
                    // throws a FormatException, which is rethrown.
                    int Idenc = Id != null ? Convert.ToInt32(Id) : 0;
                    return objActividades.getMvtoActividad(Idenc);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves the JSON-described activity data. A false result covers a missing session, a
        /// failed save and a malformed payload alike; ValidateSession can tell the first case
        /// apart.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool saveActivities(string dato)
        {
            try
            {
                Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();
                ObjSession objInfoSesion = new ObjSession();

                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objInfoSesion != null)
                {
                    dynamic objdatos = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
                    return objActividades.saveActividades(objdatos, objInfoSesion.cdgimnasio);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True only when the session holds an "Empleado" entry. The entry's type is not checked
        /// here.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidateSession()
        {
            try
            {
                ObjSession objInfoSesion = new ObjSession();
                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objInfoSesion == null)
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
        /// The session lookup sits outside the try, so a failure there propagates as is. Only the
        /// InfoActividades call is wrapped, and its exceptions are rethrown.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<datosInfo> selectInfoActivities()
        {
            ObjSession objInfoSesion = new ObjSession();
            Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();

            objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objInfoSesion != null)
                try
                {
                    return objActividades.InfoActividades(objInfoSesion.cdgimnasio);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// strIdAct is passed to DetalleActividad as the raw string without being parsed; failures
        /// come back as null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<datosFiltrados> selectDetailActivities(string strIdAct)
        {
            try
            {
                ObjSession objInfoSesion = new ObjSession();
                Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();

                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objInfoSesion != null)
                {
                    return objActividades.DetalleActividad(strIdAct, objInfoSesion.cdgimnasio);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The int parameter is bound from the JSON request body. A value that cannot bind fails
        /// before this method runs, so the catch never sees it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<datosFiltrados> selectDetailActivitiesByType(int intidtipov)
        {
            try
            {
                ObjSession objInfoSesion = new ObjSession();
                Empleado_ModComRegActividad objActividades = new Empleado_ModComRegActividad();

                objInfoSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objInfoSesion != null)
                {
                    return objActividades.filtrarActividadesPorTipoVenc(intidtipov, objInfoSesion.cdgimnasio);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
