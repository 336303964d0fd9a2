/*
 * Guards the client appointments page. A request without a "Cliente" session object is redirected
 * to the login page with any "id" query value carried over. Otherwise the page loads with no
 * further server work.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Web.Services;

namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    public partial class Cliente_CitaMedica_MyAppointments : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Cliente"] == null)
            {
                string parametroQueryString = "";
                // Only the id parameter is forwarded; for example ?id=5 yields
                // IniciaSession.aspx?id=5.
                if (Request.QueryString["id"] != null)
                    parametroQueryString = "?id=" + Request.QueryString["id"].ToString();

                // Passing true ends the response at the redirect.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + parametroQueryString), true);
            }
            else
            {
                if (!IsPostBack)
                {
                    ObjSession objSession = new ObjSession();
                    objSession = (ObjSession)Session["Cliente"];

                }
            }
        }

        [WebMethod]
        static private List<eAppointmentClient> getAppointments()
        {
            return null;
        }
    }
}
