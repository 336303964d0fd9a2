/*
 * Backs an employee administration page whose client script reads, inserts, updates and deletes
 * eDataCommerce records through static page methods. Each page method reads the ObjSession stored
 * under the "Empleado" session key and throws when it is missing. It then calls a private static
 * overload that passes the session's cdgimnasio, plus IdentificacionUsuario for writes, to a new
 * DataCommerceBll. Page_Load only copies the session's currency symbol into simboloMoneda for the
 * markup.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_DataCommerce : System.Web.UI.Page
    {

        /// <summary>
        /// Stays "$" on postbacks and when the session object is null, because each request builds
        /// a new page instance and Page_Load assigns it only when IsPostBack is false.
        /// </summary>
        public string simboloMoneda = "$";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Returning early here leaves simboloMoneda at its default.
                if (Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion() == false)
                    return;

                ObjSession objSession = new ObjSession();
                objSession = ((ObjSession)(Session["Empleado"]));

                if (!IsPostBack)
                {
                    if (objSession != null)
                    {
                        simboloMoneda = objSession.strSimboloMoneda;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The int argument makes overload resolution pick this method instead of the parameterless
        /// page method of the same name; a fresh DataCommerceBll is built on every call.
        /// </summary>
        private static eManagmentDataCommerce loadDataDataCommerce(int cdgimnasio)
        {
            eManagmentDataCommerce managmentDataCommerce = new eManagmentDataCommerce();
            DataCommerceBll BLLDataCommerce = new DataCommerceBll();
            managmentDataCommerce = BLLDataCommerce.getManagmentDataCommerce(cdgimnasio);

            return managmentDataCommerce;
        }

        private static void saveDataCommerce(eDataCommerce dataCommerce, int cdgimnasio, string userCreation)
        {
            DataCommerceBll BLLDataCommerce = new DataCommerceBll();
            // The session values overwrite whatever cdgimnasio and userCreation the client sent,
            // so those client fields are ignored.
            dataCommerce.cdgimnasio = cdgimnasio;
            dataCommerce.userCreation = userCreation;
            BLLDataCommerce.insert(dataCommerce);
        }



        private static void updateDataCommerce(eDataCommerce dataCommerce, int cdgimnasio, string userModify)
        {
            DataCommerceBll BLLDataCommerce = new DataCommerceBll();
            dataCommerce.cdgimnasio = cdgimnasio;
            dataCommerce.userModify = userModify;
            BLLDataCommerce.update(dataCommerce);
        }

        private static void deleteDataCommerce(int dataCommerceID, int cdgimnasio)
        {
            DataCommerceBll BLLDataCommerce = new DataCommerceBll();
            // The client supplies only the ID; cdgimnasio always comes from the session.
            BLLDataCommerce.delete(dataCommerceID, cdgimnasio);
        }



        //funciones públicas
        [System.Web.Services.WebMethod]
        public static eManagmentDataCommerce loadDataDataCommerce()
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            // A missing session fails the call with an exception whose message is "SessionFailed";
            // the save, update and delete methods repeat this check and message.
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            return loadDataDataCommerce(objSession.cdgimnasio);
        }

        [System.Web.Services.WebMethod]
        public static void saveDataCommerce(eDataCommerce dataCommerce)
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            // IdentificacionUsuario becomes userCreation here and userModify in the update path.
            saveDataCommerce(dataCommerce, objSession.cdgimnasio, objSession.IdentificacionUsuario);
        }

        [System.Web.Services.WebMethod]
        public static void updateDataCommerce(eDataCommerce dataCommerce)
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            updateDataCommerce(dataCommerce, objSession.cdgimnasio, objSession.IdentificacionUsuario);
        }

        [System.Web.Services.WebMethod]
        public static void deleteDataCommerce(int dataCommerceID)
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }
            deleteDataCommerce(dataCommerceID, objSession.cdgimnasio);
        }


        [System.Web.Services.WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]));
            // Unlike the other page methods, this one throws "DeadSession", so client code that
            // matches on the message must check for both texts.
            if (objSession == null)
                throw new Exception("DeadSession");

            return objSession.strSimboloMoneda;
        }
    }
}
