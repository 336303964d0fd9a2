/*
 * Backs the nutrition-menu page with page methods that list, save and load menus for the gym in
 * the employee session through MenusBLL. The listing is filtered by the active flag from the
 * client, saving chooses update or insert by blnActualiza, and loading maps the stored entity onto
 * the eGridMenus shape the page displays.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Menus : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        [WebMethod]
        public static List<eGridMenus> getDataMenus(bool active)
        {
          try
            {
                ObjSession objSession = validarSession();
                 MenusBLL objBll = new MenusBLL(objSession.cdgimnasio);
                 var lstMenus = objBll.getAllMenus(objSession.cdgimnasio, active);
                return lstMenus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [WebMethod]
        public static string savemenu(string menuId,string name, string description, bool state, bool blnActualiza)
        {

            ObjSession objSession = validarSession();
            gim_nutritionMenus obj = new gim_nutritionMenus();
            MenusBLL objBll = new MenusBLL();

            obj.name = name;
            obj.description = description;
            obj.cdgimnasio = objSession.cdgimnasio;
            obj.state = state;
            if (blnActualiza)//actualizo
            {
                // On update menuId must be numeric text, as int.Parse throws otherwise; a false
                // update result is then raised as not found.
                obj.PK_menuId = int.Parse(menuId);
                if (objBll.updateMenu(obj))
                    return "Registro actualizado con éxito";
                else
                    throw new Exception("No se encontró el registro a actualizar");
            }
            else//guardo
            {
                gim_nutritionMenus existe = new gim_nutritionMenus();
                // Before inserting, any menu returned by getMenuById blocks the insert with "Ya
                // hay un registro con ese código".
                existe = objBll.getMenuById(obj.PK_menuId,objSession.cdgimnasio);
                if (existe != null) throw new Exception("Ya hay un registro con ese código");
                objBll.insertMenu(obj);
                return "Registro guardado con éxito";
            }


        }
        [WebMethod]
        public static eGridMenus getMenuById(int id)
        {
            ObjSession objSession = validarSession();
            // id is already an int, so this conversion leaves it unchanged.
            var menuId= Convert.ToInt32(id);

            MenusBLL objBll = new MenusBLL(objSession.cdgimnasio);
            var objReturn = objBll.getMenuById(menuId, objSession.cdgimnasio);
            var objMenu = new eGridMenus() { };
            // When no menu matches, an eGridMenus with default values is returned rather than
            // null.
            if (objReturn != null)
            {
                objMenu.menuId = objReturn.PK_menuId;
                objMenu.name = objReturn.name;
                objMenu.description = objReturn.description;
                objMenu.state = objReturn.state;


            }
            return objMenu;
        }

        private static ObjSession validarSession()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // A missing "Empleado" session throws "DeadSession", stopping each page method before
            // it touches data.
            if (objSession == null) throw new Exception("DeadSession");
            return objSession;
        }
    }
}
