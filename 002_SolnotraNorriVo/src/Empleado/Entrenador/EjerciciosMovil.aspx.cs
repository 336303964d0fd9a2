/*
 * Redirects visitors without an employee session, copies the session's gym code into a hidden
 * field on first load, and offers client script a page method for the configured API string.
 */
using NorriVo.Core.Session;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class EjerciciosMovil : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            if (Session["Empleado"] == null)
            {
                Response.Redirect(ResolveUrl("~/Principal/Principal.aspx?id=" + Request["id"]), false);
            }
            else if (!IsPostBack)
            {

                objSession = (ObjSession)Session["Empleado"];
                // This is set only on the first request; on postbacks the hidden field keeps its
                // value from the posted form data.
                this.gymHidden.Value = objSession.cdgimnasio.ToString();


            }

        }

        [System.Web.Services.WebMethod]

        public static String GetTypeExercisesApiString()
        {
            try
            {
                return ConfigurationManager.AppSettings["MyTrainingPlanApiString"].ToString();
            }
            catch (Exception)
            {

                return null;
            }
        }


    }
}
