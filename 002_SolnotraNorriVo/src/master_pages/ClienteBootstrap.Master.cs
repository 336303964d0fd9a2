/*
 * Guards the Bootstrap client pages. Page_Load signs out when a client-side postback targets
 * "CerrarSession". On first load it sends visitors without a "Cliente" session to the sign-in
 * page, keeping the query "id".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace Solnotra.NorriVo.master_pages
{
    public partial class ClienteBootstrap : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Replaced by the session value, which may be null, on every load and sign-out.
        /// </summary>
        private global::NorriVo.Core.Session.ObjSession session_Cli = new global::NorriVo.Core.Session.ObjSession();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registering a postback reference makes ASP.NET emit the __doPostBack script, so
            // client code can post back with "CerrarSession" as event target, read here from the
            // raw request parameters.
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            if (Request.Params["__EVENTTARGET"] == "CerrarSession")
            {
                CerrarSession();
            }

            session_Cli = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

              // Only first loads redirect; postbacks, including a sign-out that has already
              // redirected, skip this check.
              if (!IsPostBack)
              {
                  string parametro_Id = "";
                  if (Request.QueryString["id"] != null)
                      parametro_Id = "?id=" + Request.QueryString["id"].ToString();
                  if (session_Cli == null)
                      Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + parametro_Id), false);
              }
              
        }
        /// <summary>
        /// Reads the gym id before clearing the session so the sign-in link keeps the same gym,
        /// e.g. gym 7 gives "IniciaSession.aspx?id=7". With no "Cliente" session, the "id" query
        /// value is kept if present.
        /// </summary>
        public void CerrarSession()
        {
            session_Cli = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
            string cdgimnasio = session_Cli != null ? session_Cli.cdgimnasio.ToString() : Request.QueryString["id"];

            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            this.Session.Abandon();
            this.Session.Clear();

            string ruta = "~/Cliente/Principal/IniciaSession.aspx";
            if (!string.IsNullOrEmpty(cdgimnasio))
                ruta = ruta + "?id=" + cdgimnasio;
            Response.Redirect(ResolveUrl(ruta), false);
        }
    }
}
