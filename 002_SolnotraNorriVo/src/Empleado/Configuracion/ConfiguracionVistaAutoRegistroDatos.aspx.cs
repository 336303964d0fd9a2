/*
 * Page methods that let a logged-in employee read, insert and update the field configuration of
 * their gym. Each web method reads the "Empleado" session object, stops early when it is missing,
 * and then passes the session's gym code and user name to a private overload of the same name. The
 * insert and update paths both build the entity through capturarEntidad and differ only in its
 * esNuevo flag, before handing it to ConfiguracionCamposBll.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using WebConfig = System.Web.Configuration.WebConfigurationManager;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionVistaAutoRegistroDatos : System.Web.UI.Page
    {
        /// <summary>
        /// Overloads the web method of the same name; the dynamic/int/string parameters keep the
        /// two apart. It passes along whatever integer the BLL insert returns.
        /// </summary>
        private static int guardarConfiguracion(dynamic JSON, int cdgimnasio, string usuario)
        {
            ConfiguracionCamposBll configuracionbll = new ConfiguracionCamposBll();
            return configuracionbll.insertarConfiguracion(
                capturarEntidad(JSON, cdgimnasio, usuario, true)
                );
        }
        /// <summary>
        /// Builds the entity with esNuevo false, so only the modification user and date are filled,
        /// and returns the BLL's own success flag.
        /// </summary>
        private static bool modificarConfiguracion(dynamic JSON, int cdgimnasio, string usuario)
        {
            ConfiguracionCamposBll configuracionbll = new ConfiguracionCamposBll();

            return configuracionbll.actualizar(
                capturarEntidad(JSON, cdgimnasio, usuario, false)
                );
        }
        /// <summary>
        /// Builds the field configuration of one gym from the page's JSON: every bitCampo... flag
        /// is read from the JSON member of the same name (a missing member leaves it false). The
        /// flag esNuevo says whether the creation or the modification user and date are filled.
        /// </summary>
        private static tblConfiguracionCampos capturarEntidad(dynamic JSON, int cdgimnasio, string usuario, bool esNuevo)
        {
            // Either shape of JSON is accepted, so [{...}] and {...} give the same entity; from an
            // array only the first element is read.
            Newtonsoft.Json.Linq.JToken datos = JSON is Newtonsoft.Json.Linq.JArray ? JSON[0] : JSON;
            tblConfiguracionCampos entidad = new tblConfiguracionCampos();
            foreach (System.Reflection.PropertyInfo propiedad in typeof(tblConfiguracionCampos).GetProperties())
            {
                // Only bitCampo properties come from the client; company, active flag and audit
                // fields are set below from the arguments.
                if (!propiedad.Name.StartsWith("bitCampo"))
                    continue;
                Newtonsoft.Json.Linq.JToken valor = datos[propiedad.Name];
                // Convert.ToBoolean parses the token's text, so a JSON true (text "True") or
                // "false" works, while text such as "1" throws FormatException.
                if (valor != null && valor.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                    propiedad.SetValue(entidad, System.Convert.ToBoolean(valor.ToString()));
            }
            entidad.intEmpresa = cdgimnasio;
            entidad.bitActivo = true;
            // Only one pair of audit fields is filled; the other pair keeps its default value.
            if (esNuevo)
            {
                entidad.strUsuarioCreacion = usuario;
                entidad.datFechaCreacion = System.DateTime.Now;
            }
            else
            {
                entidad.strUsuarioModificacion = usuario;
                entidad.datFechaModificacion = System.DateTime.Now;
            }
            return entidad;
        }
        private static List<tblConfiguracionCampos> consultarConfiguracion(int cdgimnasio)
        {
            List<tblConfiguracionCampos> res = new List<tblConfiguracionCampos>();
            ConfiguracionCamposBll configuracionbll = new ConfiguracionCamposBll();
            // The single configuration of the gym is wrapped in a one-element list for the client.
            res.Add(configuracionbll.consultarConfiguracion(cdgimnasio));
            return res;
        }

        [WebMethod]
        public static bool guardarConfiguracion(string dato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                return false;
            }

            dynamic jsonDeserialized = JsonConvert.DeserializeObject(dato);

            // The method returns true once the insert call returns without throwing, whatever
            // integer it produced.
            int respuesta = guardarConfiguracion(jsonDeserialized, objSession.cdgimnasio, objSession.NombreUsuario);

            return true;
        }
        [WebMethod]
        public static bool modificarConfiguracion(string dato)
        {
            ObjSession objSession = new ObjSession();

            // Obtiene la sesión del usuario actual
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                return false;
            }

            dynamic jsonDeserialized = JsonConvert.DeserializeObject(dato);

            return modificarConfiguracion(jsonDeserialized, objSession.cdgimnasio, objSession.NombreUsuario);
            
        }
        [WebMethod]
        public static List<tblConfiguracionCampos> consultarConfiguracion()
        {
            ObjSession objSession = new ObjSession();

            // Obtiene la sesión del usuario actual
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                // A missing session gives null here, whereas the other two web methods give false.
                return null;
            }
            return consultarConfiguracion(objSession.cdgimnasio);
        }
    }
}
