/*
 * Serves the branch admin page and three static web methods that client script calls to add a
 * branch, update one, or read one by gym and branch ID. Each web method first requires an "Admin"
 * entry in the session and throws "SessionFailed" otherwise. It then hands off to a private helper
 * that builds a SucursalesBll for the gym and runs the matching operation. Any exception is
 * rethrown to the caller.
 */
using NorriVo.Core.Session;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using System.Web.Services;

public partial class Admin_Branch : System.Web.UI.Page
{
    private ObjSession session_Adm = new ObjSession();

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The login check runs only on the first request, so postbacks reach the page without
            // it.
            if (!IsPostBack)
                {
                //' Inicializamos la variable de Session
                session_Adm = (ObjSession)Session["Admin"];
                // The cast above yields null when the entry is missing, so the test can safely
                // follow it.
                if (Session["Admin"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                    return;
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #region Save Edit New Branch
    [WebMethod]
    public static void saveBranchAdmin(eMasterBranch branch)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            // Without an admin session the call stops here with "SessionFailed", before any branch
            // data is touched.
            if (session_Adm == null)
                    throw new Exception("SessionFailed");
            //' Guardar sucursal
            saveNewBranch(branch);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static void saveNewBranch(eMasterBranch branch)
    {
        try
        {
            // The business layer is scoped by the gym code carried inside the branch itself, so
            // the posted cdgimnasio decides which gym is written to.
            SucursalesBll sucursal = new SucursalesBll(branch.cdgimnasio);
            // ' Guardar sucursal
            sucursal.saveNewBranch(branch);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }



    [WebMethod]
    public static void saveEditBranchAdmin(eMasterBranch branch)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                    throw new Exception("SessionFailed");
            //' Guardar sucursal
            saveEditBranch(branch);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static void saveEditBranch(eMasterBranch branch)
    {
        try
        {
            SucursalesBll sucursal = new SucursalesBll(branch.cdgimnasio);
            //' Guardar Sucursal
            sucursal.saveEditBranch(branch);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion

    #region Edit Branch
    [WebMethod]
    public static eMasterBranch getDataMasterBranchAdmin(int gymID, int branchID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Adm == null)
                throw new Exception("SessionFailed");
            return getDataMasterBranch(gymID, branchID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    private static eMasterBranch getDataMasterBranch(int gymID, int branchID)
    {
        try
        {
            // gymID both scopes the business layer and, together with branchID, selects the
            // record.
            SucursalesBll sucursal = new SucursalesBll(gymID);
            return sucursal.getMasterBranch(gymID, branchID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
}
