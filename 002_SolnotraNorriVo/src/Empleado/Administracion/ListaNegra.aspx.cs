/*
 * Backs the blacklist page with static page methods that search, save and load blacklisted people
 * for the gym in the employee session. Each call checks the session first, builds a gim_listanegra
 * carrying the gym code and the numeric identification, and hands it to blackListBLL.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class ListaNegra : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static List<gim_listanegra> getDataBlackList(string strIdentificacion, string strNombre, string strCorreo)
        {
            ObjSession objSession = validarSession();
            gim_listanegra obj = new gim_listanegra();
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.listneg_floatId = string.IsNullOrEmpty(strIdentificacion) ? 0 : Convert.ToDouble(strIdentificacion);
            obj.listneg_strNombre = string.IsNullOrEmpty(strNombre) ? "" : strNombre;
            obj.listneg_strEmail = string.IsNullOrEmpty(strCorreo) ? "" : strCorreo;

            blackListBLL objBll = new blackListBLL(objSession.cdgimnasio);
            return objBll.getDataBlackList(obj);
        }

        [WebMethod]
        public static string saveBlackList(bool blnActualiza, string strIdentificacion,
            string strNombre, string strCorreo, string strDireccion,
            string strTelefono, bool bitActivo)
        {
            ObjSession objSession = validarSession();

            gim_listanegra obj = new gim_listanegra();
            blackListBLL objBll = new blackListBLL(objSession.cdgimnasio);

            obj.cdgimnasio = objSession.cdgimnasio;
            // Here the identification is required: empty or non-numeric text throws before any
            // database call.
            obj.listneg_floatId = Convert.ToDouble(strIdentificacion);
            obj.listneg_strNombre = strNombre;
            obj.listneg_strTelefono = strTelefono;
            obj.listneg_strDireccion = strDireccion;
            obj.listneg_strEmail = strCorreo;
            obj.listneg_bitEstado = bitActivo;
            // Both listneg_modificado and bits_replica are set the same way on every save and
            // update.
            obj.listneg_modificado = 1;
            obj.bits_replica = "111111111111111111111111111111";
            

            if (blnActualiza)//actualizo
            {
                // Updates go straight to the business layer with no existence check; a false
                // result is raised as not found.
                if(objBll.updateBlackList(obj))
                    return "Registro actualizado con éxito";
                else
                    throw new Exception("No se encontró el registro a actualizar");
            }
            else//guardo
            {
                gim_listanegra existe = new gim_listanegra();
                // A new entry is rejected when getBlackListById already returns a record for this
                // entity.
                existe = objBll.getBlackListById(obj);
                if(existe != null) throw new Exception("Ya hay un registro con esa identificación");
                objBll.saveBlackList(obj);
                return "Registro guardado con éxito";
            }
        }

        [WebMethod]
        public static gim_listanegra getBlackListById(string id)
        {
            ObjSession objSession = validarSession();
            gim_listanegra obj = new gim_listanegra();
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.listneg_floatId = Convert.ToDouble(id);

            blackListBLL objBll = new blackListBLL(objSession.cdgimnasio);
            return objBll.getBlackListById(obj);
        }

        /// <summary>
        /// Missing "Empleado" session data throws "DeadSession" before any page method reads or
        /// writes.
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");
            return objSession;
        }
    }
}
