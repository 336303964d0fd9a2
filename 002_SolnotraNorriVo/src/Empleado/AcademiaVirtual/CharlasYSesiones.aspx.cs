/*
 * Lets client script list, read, create and update talks and sessions, and ask for the last order
 * value, all through CharlasYSesionesBLL. Each page method reads the "Empleado" session object,
 * builds a BLL for that session's cdgimnasio, and forwards the call. When no session exists, it
 * returns null, false or 1 without calling the BLL.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.AcademiaVirtual
{
    public class CharlasYSesiones : System.Web.UI.Page
    {

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns null rather than an empty list when the session is missing, so a caller must
        /// tell that apart from a search with no matches. The session's cdgimnasio goes both to the
        /// BLL constructor and to the query itself.
        /// </summary>
        [WebMethod]
        public static List<eCharlasYSesiones> GetByFilters(eCharlasYSesiones.Filters filters)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return null; }
            CharlasYSesionesBLL bLL = new CharlasYSesionesBLL(objSession.cdgimnasio);
            return bLL.GetByFilters(filters, objSession.cdgimnasio);
        }
        /// <summary>
        /// Only the id reaches the lookup call. The session's cdgimnasio is given to the BLL
        /// constructor alone.
        /// </summary>
        [WebMethod]
        public static eCharlasYSesiones GetById(int id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return null; }
            CharlasYSesionesBLL bLL = new CharlasYSesionesBLL(objSession.cdgimnasio);
            return bLL.GetById(id);
        }
        [WebMethod]
        public static Boolean Insert(eCharlasYSesiones eCharlasYSesiones)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return false; }
            CharlasYSesionesBLL bLL = new CharlasYSesionesBLL(objSession.cdgimnasio);
            // Any cdgimnasio the client sends is overwritten with the session's value before
            // saving, so the record is stored under the logged-in employee's cdgimnasio.
            eCharlasYSesiones.cdgimnasio = objSession.cdgimnasio;
            return bLL.Insert(eCharlasYSesiones);
        }
        [WebMethod]
        public static Boolean Update(eCharlasYSesiones eCharlasYSesiones)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { return false; }
            CharlasYSesionesBLL bLL = new CharlasYSesionesBLL(objSession.cdgimnasio);
            // Same override as Insert: the updated record's cdgimnasio comes from the session, not
            // from the request body.
            eCharlasYSesiones.cdgimnasio = objSession.cdgimnasio;
            return bLL.Update(eCharlasYSesiones);
        }
        [WebMethod]
        public static int GetLastOrder(string tipo)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // With no session this returns 1 instead of an error, so the client cannot tell an
            // expired session from a real result of 1.
            if (objSession == null) { return 1; }
            CharlasYSesionesBLL bLL = new CharlasYSesionesBLL(objSession.cdgimnasio);
            return bLL.GetLastOrder(tipo, objSession.cdgimnasio);
        }

        #endregion
    }
}
