/*
 * Serves the mobile training-plan page. It hands the client's gym code and identification to the
 * browser in hidden fields and exposes the address of the training-plan API for client routines.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Configuration;
using System.Net.Http;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Cliente.PlanEntrenamiento
{
    public partial class PlanEntrenamientoMovil : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a Cliente session, the visitor is sent to the main page with the id
            // parameter kept.
            if (Session["Cliente"] == null)
            {
                Response.Redirect(this.ResolveUrl("~/Principal/Principal.aspx?id=" + Request["id"]), false);
            }
            else
            {
                // HiddenField values are posted back with the form, so filling them on the first
                // request is enough.
                if (!IsPostBack)
                {
                    var _objSession = new ObjSession();
                    _objSession = (ObjSession)Session["Cliente"];
                    gymHidden.Value = _objSession.cdgimnasio.ToString();
                    identificationHidden.Value = _objSession.IdentificacionUsuario.ToString();
                }

            }
        }

        /// <summary>
        /// Appends training/clientroutine/ to the MyTrainingPlanApiString setting, so the setting
        /// needs a trailing slash. If the setting is missing, ToString throws and the method
        /// returns null.
        /// </summary>
        [WebMethod]
        public static string GetMyTrainingPlanApiString()
        {
            try {
                return ConfigurationManager.AppSettings["MyTrainingPlanApiString"].ToString() + "training/clientroutine/";
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
