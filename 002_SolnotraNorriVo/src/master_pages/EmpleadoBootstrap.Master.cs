/*
 * Guards the employee pages built on this master. Each request either performs a logout posted as
 * __EVENTTARGET "CerrarSession" or, if no redirect is pending, sends visitors without a
 * Session["Empleado"] to Default.aspx, keeping the gym id from the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class EmpleadoBootstrap : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Makes the page render the __doPostBack script and its hidden fields, which the
            // client needs in order to post "CerrarSession".
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);

            if (Request.Params["__EVENTTARGET"] == "CerrarSession")
            {
                CerrarSession();
            }

            if (!Response.IsRequestBeingRedirected)
            {
                // A missing id becomes 0, giving "Default.aspx?id=0"; non-numeric text throws
                // FormatException.
                int cdgimnasio = Convert.ToInt32(Request.QueryString["id"]);

                global::NorriVo.Core.Session.ObjSession oSession = new global::NorriVo.Core.Session.ObjSession();
                oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

                if (oSession == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx?id=" + cdgimnasio), true);
                }
            }
        }

        public void CerrarSession()
        {
            string id = Request.QueryString["id"];

            global::NorriVo.Core.Session.ObjSession oSession = new global::NorriVo.Core.Session.ObjSession();

            try
            {
                oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            }
            catch { }


            var gc = 0;
            if (oSession != null)
            {
                gc = oSession.cdgimnasio;
            }

            //borrar los datos que se tenian en sesion
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            Session.Abandon();
            Session.Clear();

            string url = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
            // The query's id wins; otherwise the session's cdgimnasio is used, so no id with
            // cdgimnasio 5 gives "?id=5", and with no session the result is 0.
            url = url + "?id=" + (id == null ? gc.ToString() : id);

            Response.Redirect(url, false);

        }
    }
}
