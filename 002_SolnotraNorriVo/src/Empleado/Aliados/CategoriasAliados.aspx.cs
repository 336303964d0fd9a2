/*
 * Serves static page methods that list, read, insert and update eAliadosCategoria records through
 * AliadosBLL, scoped to the gym held in the caller's session. Each method reads ObjSession from
 * the "Empleado" session key. When that entry is absent, the read methods return null and the
 * write methods return false. A read by id discards a category that belongs to another gym. Writes
 * stamp the session's cdgimnasio onto the incoming object before passing it on.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Aliados
{
    public partial class CategoriasAliados : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static List<eAliadosCategoria> GetByFilters(eAliadosCategoria.Filters filters)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return null;


            var bll = new AliadosBLL(objSession.cdgimnasio);

            // The session gym is passed explicitly alongside the client's filters, so the gym
            // scope does not depend on anything the client sends.
            return bll.GetCategoriesByFilters(filters, objSession.cdgimnasio);
        }

        [WebMethod]
        public static eAliadosCategoria GetById(int id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return null;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            var categoria = bll.GetCategoryById(id);

            // A category owned by another gym yields null, the same result as an id that is not
            // found.
            if (categoria == null || categoria.cdgimnasio != objSession.cdgimnasio)
                return null;

            return categoria;
        }

        [WebMethod]
        public static bool Insert(eAliadosCategoria eAliadosCategoria)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return false;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            // Replaces any client-supplied cdgimnasio before the object reaches InsertCategory.
            eAliadosCategoria.cdgimnasio = objSession.cdgimnasio;
            return bll.InsertCategory(eAliadosCategoria);
        }

        [WebMethod]
        public static bool Update(eAliadosCategoria eAliadosCategoria)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return false;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            eAliadosCategoria.cdgimnasio = objSession.cdgimnasio;
            return bll.UpdateCategory(eAliadosCategoria);
        }
    }
}
