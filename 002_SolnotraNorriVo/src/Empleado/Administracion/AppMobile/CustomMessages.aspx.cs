/*
 * Lets client script list message modules and read or save the custom messages of one template.
 * The static page methods check the "Empleado" session, create a fresh CustomMessages instance,
 * and call its matching instance method with the session's cdgimnasio. Each instance method builds
 * its own AppCustomMsgBLL and forwards the call. A missing session throws an exception with the
 * message "DeadSession" instead of returning a value.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Administracion.AppMobile
{
    public class CustomMessages : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public List<EKeyValue> getModulesList(int cdgimnasio)
        {
            // A new BLL is built on every call, so nothing is kept between requests.
            AppCustomMsgBLL bll = new AppCustomMsgBLL();
            return bll.GetModulesList();
        }
        public eCustomMessages getCustomMessages(int cdgimnasio, int templateId)
        {
            AppCustomMsgBLL bll = new AppCustomMsgBLL();
            return bll.GetCustomMessages(cdgimnasio, templateId);
        }
        public Boolean saveCustomMessages(int cdgimnasio, int templateId, eCustomMessages values)
        {
            AppCustomMsgBLL bll = new AppCustomMsgBLL();
            return bll.SaveCustomMessages(cdgimnasio, templateId, values);
        }


        #region Metodos para invocar por webmethod
        [WebMethod]
        public static List<EKeyValue> getModulesListServer()
        {
            ObjSession objSession = new ObjSession();
            // The page object is created only to reach the instance methods. It is never run
            // through the page lifecycle, so Page_Load does not fire for it.
            CustomMessages cm = new CustomMessages();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // The thrown exception reaches the caller as an error response carrying "DeadSession",
            // which the client can check for.
            if (objSession == null) { throw new Exception("DeadSession"); }
            return cm.getModulesList(objSession.cdgimnasio);
        }
        [WebMethod]
        public static eCustomMessages getCustomMessagesServer(int templateId)
        {
            ObjSession objSession = new ObjSession();
            CustomMessages cm = new CustomMessages();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }
            return cm.getCustomMessages(objSession.cdgimnasio, templateId);
        }
        /// <summary>
        /// templateId comes from the client while cdgimnasio comes from the session, so a save only
        /// affects the logged-in employee's cdgimnasio.
        /// </summary>
        [WebMethod]
        public static Boolean saveCustomMessagesServer(int templateId, eCustomMessages values)
        {
            ObjSession objSession = new ObjSession();
            CustomMessages cm = new CustomMessages();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }
            return cm.saveCustomMessages(objSession.cdgimnasio, templateId, values);
        }
        #endregion
    }
}
