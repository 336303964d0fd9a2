/*
 * Lets client script list, read, create and edit technological suppliers for a gym through static
 * page methods. Each public method first requires an admin object in Session["Admin"], failing
 * with "SessionFailed" when it is missing. It then calls a private helper that builds a
 * TechnologicalSupplierBll for the gym and delegates to it. Both create and edit stamp the
 * session's user name on the record before saving.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.Services;
using NorriVo.Core;
using NorriVo.Core.BLL;
// using NorriVo.Core.SPResults;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.Entidades;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using NorriVo.Core.Session;
// using NorriVo.Core.Comun;  (namespace not in the project; nothing here uses it)

public partial class Admin_TechnologicalSupplier : System.Web.UI.Page
{
    ObjSession session_Adm = new ObjSession();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            // Runs on the first request only; postbacks are not rechecked here.
            session_Adm = (ObjSession)Session["Admin"];
            if (Session["Admin"] == null)
            {
                // Redirect with false does not end the response, so the return is what stops the
                // rest of Page_Load.
                Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                return;
            }
        }
    }


    #region getTechnologicalSupplier
    /// <summary>
    /// A static page method has no page instance, so the session is read through
    /// HttpContext.Current.
    /// </summary>
    [WebMethod]
    public static List<NorriVo.Core.Entidades.eTechnologicalSupplier> getTechnologicalSupplier(int gymID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
            {
                // The fixed text "SessionFailed" marks a missing session, separate from data
                // errors.
                throw new Exception("SessionFailed");
            }
            return getListTechnologicalSupplier(gymID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static List<NorriVo.Core.Entidades.eTechnologicalSupplier> getListTechnologicalSupplier(int cdgimnasio)
    {
        try
        {
            // The gym id is used twice: to build the business object and as the query filter.
            TechnologicalSupplierBll taxTypeBLL = new TechnologicalSupplierBll(cdgimnasio);
            return taxTypeBLL.geteTechnologicalSupplier(cdgimnasio);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    #endregion

    #region saveTechnologicalSupplier [Guardar Nuevo Proveedor Tecnológico]
    [WebMethod]
    public static void saveTechnologicalSupplierAdmin(NorriVo.Core.Entidades.eTechnologicalSupplier technologicalSupplier)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("SessionFailed");
            // The user value is overwritten from the session, so whatever the client sent for it
            // is ignored.
            technologicalSupplier.user = session_Adm.NombreUsuario;
            saveTechnologicalSupplier(technologicalSupplier);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static void saveTechnologicalSupplier(NorriVo.Core.Entidades.eTechnologicalSupplier technologicalSupplier)
    {
        try
        {

            // The gym for this save is read from the posted object, not from a separate parameter.
            TechnologicalSupplierBll bLL = new TechnologicalSupplierBll(technologicalSupplier.cdgimnasio);
            bLL.saveNewTechnologicalSupplier(technologicalSupplier);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    #region saveEditTechnologicalSupplier [Guardar la edición del Proveedor Tecnológico]
    [WebMethod]
    public static void saveEditTechnologicalSupplierAdmin(NorriVo.Core.Entidades.eTechnologicalSupplier technologicalSupplier)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("SessionFailed");
            // Unlike the tax-type edit, this edit also stamps the session's user name.
            technologicalSupplier.user = session_Adm.NombreUsuario;
            saveEditTechnologicalSupplier(technologicalSupplier);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static void saveEditTechnologicalSupplier(NorriVo.Core.Entidades.eTechnologicalSupplier technologicalSupplier)
    {
        try
        {

            TechnologicalSupplierBll bLL = new TechnologicalSupplierBll(technologicalSupplier.cdgimnasio);
            bLL.saveEditTechnologicalSupplier(technologicalSupplier);

        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion


    #region getDataTechnologicalSupplier [Datos del Item seleccionado en la Lista]
    [WebMethod]
    public static NorriVo.Core.Entidades.eTechnologicalSupplier getDataTechnologicalSupplierAdmin(int gymID, int technologicalSupplierID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("SessionFailed");
            // The arguments are passed as gym id first, then supplier id.
            return getDataTechnologicalSupplier(gymID, technologicalSupplierID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static NorriVo.Core.Entidades.eTechnologicalSupplier getDataTechnologicalSupplier(int cdgimnasio, int technologicalSupplierID)
    {
        try
        {
            TechnologicalSupplierBll taxTypeBLL = new TechnologicalSupplierBll(cdgimnasio);
            // This BLL method takes the supplier id first and the gym id second, the reverse of
            // the page method's order.
            return taxTypeBLL.getDataTechnologicalSupplier(technologicalSupplierID, cdgimnasio);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    #endregion

}
