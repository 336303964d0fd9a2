/*
 * Master page for admin pages that clears the "Channel" session entry on each load. It redirects
 * any request lacking an "Admin" session object to the admin login page. Its logout link and
 * CerrarSession both clear the session keys and abandon the session. The link then goes to the
 * admin start page, and CerrarSession goes to the login page.
 */
using NorriVo.Core.Session;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Admin_Gymsoft : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["Channel"] = null;

            // The check runs on every request, postbacks included; with no Admin session the request is redirected and ends here.
            {

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Admin"];
                // Passing true to Redirect ends the response, so the rest of the lifecycle does
                // not run for a request without an admin session.
                if (objSession == null)
                    Response.Redirect(this.ResolveUrl("~/Admin/IniciaSesion.aspx"), true);
            }
        }

        protected void lnk_Cerrar_Sesion_Click(object sender, EventArgs e)
        {
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Admin"] = null;
            Session["Empresa"] = null;
            Session["Admin"] = null;
            Session["Codigos"] = null;
            Session["Channel"] = null;
            Session["Plan_Seleccionado"] = null;
            // Clear removes the items at once and Abandon ends the session after the request.
            // Redirect with false lets the request finish normally.
            Session.Abandon();
            Session.Clear();
            Response.Redirect(this.ResolveUrl("~/Admin/Principal.aspx"), false);
        }



        /// <summary>
        /// Cerrar Session
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Admin"];
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Admin"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Channel"] = null;
                Session["Plan_Seleccionado"] = null;
                Session.Abandon();
                Session.Clear();
                string url_IniciaSesion = "~/Admin/IniciaSesion.aspx";
                Response.Redirect(this.ResolveUrl(url_IniciaSesion), false);
            }
            catch (Exception ex)
            {
                // The exception message is returned to the page in a hidden field instead of being
                // rethrown.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
    }
}
