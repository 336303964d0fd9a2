/*
 * Backs the zones page with static web methods called by the client script. They list all or only
 * active zones of the employee's gym, list a branch's zones for new plans, fetch one zone by id
 * and branch, and insert or update a zone. Each method reads the session object under "Empleado",
 * throws "DeadSession" when it is missing, and passes the session gym id to ZonaBll. Page_Load is
 * empty, so no server-side check runs when the page loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Collections.Generic;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using static NorriVo.Core.Entidades.eZonas;
using System.Web.Script.Services;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public class Zonas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #region Consultas

        /// <summary>
        /// Método que consulta las Zonas configuradas
        /// </summary>
        /// <returns>Retorna una lista de objZonas</returns>
        [WebMethod]
        public static List<objZonas> GetZonas()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Throwing turns a missing session into a web method error whose message is
            // "DeadSession", rather than a null result.
            if (objSession == null) { throw new Exception("DeadSession"); }

            List<objZonas> zonas = new List<objZonas>();
            ZonaBll bllZonas = new ZonaBll();

            zonas = bllZonas.GetZonas(objSession.cdgimnasio);

            return zonas;
        }

        /// <summary>
        /// Método que consulta las Zonas activas
        /// </summary>
        /// <returns>Retorna una lista de objZonas</returns>
        [WebMethod]
        public static List<objZonas> GetZonasActivas()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            List<objZonas> zonas = new List<objZonas>();
            ZonaBll bllZonas = new ZonaBll();

            zonas = bllZonas.GetZonasActivas(objSession.cdgimnasio);

            return zonas;
        }

        /// <summary>
        /// Método que consulta las Zonas de una sucursal para los planes nuevos
        /// </summary>
        /// <returns>Retorna una lista de objZonas</returns>
        [WebMethod]
        public static List<objZonas> GetZonasPlanesNuevo(int branchId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            List<objZonas> zonas = new List<objZonas>();
            ZonaBll bllZonas = new ZonaBll();

            // The branch comes from the caller, while the gym id is taken from the session, not
            // from the request.
            zonas = bllZonas.GetZonasPlanesNuevo(objSession.cdgimnasio,branchId);

            return zonas;
        }

        /// <summary>
        /// Método que consulta una Zona por su id y sucursal
        /// </summary>
        /// <returns>Retorna un objeto de tipo eZonas</returns>
        [WebMethod]
        public static eZonas GetZonaBusqueda(int Id, int branchId)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            eZonas zonas = new eZonas();
            ZonaBll bllZonas = new ZonaBll();

            // The argument order is gym, branch, zone id, which differs from this method's
            // parameter order (Id, branchId).
            zonas = bllZonas.GetZonaListasRegistro(objSession.cdgimnasio, branchId ,Id);

            return zonas;
        }


        #endregion

        #region Inserts y Updates

        /// <summary>
        /// metodo para guardar y actualizar las zonas
        /// </summary>
        /// <param name="zonas"></param>
        /// <returns></returns>
        [WebMethod]
        public static bool SaveZonas(eZonas zonas)
        {
            bool outout = false;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            // ValidateData either returns true or throws its own message. The generic message in
            // the else branch is therefore reached only when zonas is null.
            if (zonas != null && ValidateData(zonas))
            {
                ZonaBll bllZonas = new ZonaBll();
                // The client's updateState flag chooses Update over Insert, and the result is
                // whatever the business layer returns.
                if (zonas.updateState)
                {
                    outout = bllZonas.Update(zonas, objSession.cdgimnasio);
                }
                else
                {
                    outout = bllZonas.Insert(zonas, objSession.cdgimnasio);
                }
                return outout;
            }
            else
            {
                throw new Exception("No se envió la información de forma correcta, no es posible guardar.");
            }
        }



        /// <summary>
        /// Metodo para validar los datos requeridos
        /// </summary>
        /// <param name="zonas"></param>
        /// <returns></returns>
        private static Boolean ValidateData(eZonas zonas)
        {
            // The name is checked before the branch, so when both are missing the user sees only
            // the name message.
            if (zonas.name == string.Empty)
            {
                throw new Exception("Debe ingresar el nombre de la zona.");
            }

            // A branchId of 0 means no branch was selected.
            if (zonas.branchId == 0)
            {
                throw new Exception("Recuerda seleccionar la sucursal.");
            }

            return true;
        }
        #endregion
    }
}
