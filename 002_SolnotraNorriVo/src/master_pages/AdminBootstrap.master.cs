/*
 * Master page that guards admin pages. Any request without an "Admin" session object is redirected
 * to the admin login page. A client postback whose event target is "CerrarSession" first clears
 * the session through CerrarSession.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.master_pages
{
    public partial class AdminBootstrap : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Asking for a postback reference makes the page emit the __doPostBack script, which
            // the client uses to post "CerrarSession" as __EVENTTARGET.
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            if (Request.Params["__EVENTTARGET"] == "CerrarSession")
            {
                // After logout Session["Admin"] is null, so the check below redirects again to the
                // same login page and ends the response.
                CerrarSession();
            }

            // The session check runs on every request; postbacks are also redirected when the
            // Admin session is missing.
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Admin"];
                if (objSession == null)
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), true);
            }
        }


        /// <summary>
        /// Cerrar Session
        /// </summary>
        public void CerrarSession()
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Admin"];
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Admin"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            Session.Abandon();
            Session.Clear();
            string url_IniciaSesion = "~/Admin/IniciaSesion.aspx";
            Response.Redirect(this.ResolveUrl(url_IniciaSesion), false);
        }
    }
}
