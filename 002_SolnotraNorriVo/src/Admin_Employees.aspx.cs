/*
 * Serves page methods that let a signed-in administrator add, edit and read employees of a chosen
 * gym. Each public WebMethod first reads the "Admin" entry from session state and throws
 * "SessionFailed" when it is missing. Only then does it pass the request to a private helper,
 * which builds an EmpleadosBll for the gym code and delegates the work to it. Page_Load makes the
 * same check on the first GET and redirects to the login page instead of throwing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;

public class Admin_Employee : System.Web.UI.Page
{
    private ObjSession session_Adm = new ObjSession();
    /// <summary>
    /// Redirect is called with false, so the response is not ended and the rest of the page
    /// lifecycle still runs after the redirect is queued.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            session_Adm = (ObjSession)Session["Admin"];

            if (Session["Admin"] == null)
            {
                Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            }
        }
    }

    #region Empleados
    [WebMethod]
    public static void saveEmployeeAdmin(eEmployee employee)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            saveEmployee(employee);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static void saveEmployee(eEmployee employee)
    {
        try
        {
            // The business object is scoped to the gym code carried inside the employee, so the
            // caller decides which gym the record is written to.
            EmpleadosBll empBLL = new EmpleadosBll(employee.cdgimnasio);
            empBLL.saveNewEmployee(employee);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [WebMethod]
    public static void saveEditEmployeeAdmin(eEmployee employee)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            saveEditEmployee(employee);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static void saveEditEmployee(eEmployee employee)
    {
        try
        {
            EmpleadosBll empBLL = new EmpleadosBll(employee.cdgimnasio);
            empBLL.saveEditEmployee(employee);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    [WebMethod]
    public static eEmployee getDataEmployeeAdmin(int cdgimnasio, string employeeID)
    {
        try
        {
            ObjSession session_PE = new ObjSession();

            session_PE = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_PE == null)
                throw new Exception("SessionFailed");

            return getDataEmployee(cdgimnasio, employeeID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    private static eEmployee getDataEmployee(int cdgimnaiso, string employeeID)
    {
        try
        {
            // The same gym code both scopes the business object and filters the lookup together
            // with the employee ID.
            EmpleadosBll empBLL = new EmpleadosBll(cdgimnaiso);
            return empBLL.getDataEmployee(cdgimnaiso, employeeID);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
    #endregion
}
