/*
 * Restricts the page to users with an employee session and offers client script a page method that
 * returns a configured API string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using System.Configuration;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_SubGrupos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Empleado"] == null)
            {
                // Passing false lets the request finish normally instead of ending it with a
                // thread abort; the incoming id is forwarded unchanged.
                Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx?id=" + Request["id"]), false);
            }
            else if (!IsPostBack)
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
            }
        }

        [WebMethod]
        public static String GetTypeExercisesApiString()
        {
            try
            {
                // A missing key makes AppSettings return null, so ToString throws and the catch
                // turns that into a null result.
                return ConfigurationManager.AppSettings["MyTrainingPlanApiString"].ToString();
            }
            catch (Exception)
            {

                return null;
            }
        }
    }
}
