/*
 * Master page for the admin pages. Each load clears the "Channel" session entry. The logout link
 * clears the known session keys, abandons the session and sends the user to the admin start page.
 * CerrarSession does the same but redirects to the admin login page.
 */
using System;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Admin : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["Channel"] = null;

        }

        protected void lnk_Cerrar_Sesion_Click(object sender, EventArgs e)
        {
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Admin"] = null;
            Session["Empresa"] = null;
            Session["Admin"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            Session["Channel"] = null;
            // Abandon ends the session once the request finishes, while Clear empties the items at
            // once. Passing false to Redirect lets the page lifecycle finish instead of ending the
            // response.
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
                // A failure is reported by putting its message into the hidden field rather than
                // rethrowing it.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
    }
}
