/*
 * ASP.NET code-behind that sets the page theme before the page is built, turns one header element
 * white through injected script on every load, and on the link click redirects to the client
 * sign-in page with an id taken from the session object or the query string.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using System.ServiceModel;
using System.ServiceModel.Web;

using System.EnterpriseServices;
using System.EnterpriseServices.CompensatingResourceManager; 
using System.Data.SqlClient;

using System.Xml.Xsl;


namespace Solnotra.NorriVo.Cliente
{
    #region TablaProceso_01Page
    public partial class FinEtapa1 : System.Web.UI.Page
    {
        public master_pages.Cliente Master
        {
            get { return (master_pages.Cliente)base.Master; }
        }


        /// <summary>
        /// The theme has to be assigned in PreInit, because ASP.NET throws if Page.Theme is set any
        /// later.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objData = new global::NorriVo.Core.Session.ObjSession();
            Page.Theme = objData.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            System.Web.UI.LiteralControl l = new System.Web.UI.LiteralControl();
            Controls.Add(l);
            l.Text = "<script>$('#head_CabeceraSup').attr('style', 'background-color:white !important');</script>";
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objData = new global::NorriVo.Core.Session.ObjSession();
            // The new instance is discarded; the result is null when the session has no "Cliente"
            // entry.
            objData = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

            string ruta_redirect = "";
            string parametros = "";
            if (objData == null)
            {
                // For example, with no session and cdgim=7 this gives "?id=7", and with no cdgim
                // the redirect carries no query string.
                parametros = Request.QueryString["cdgim"] == null ? "" : "?id=" + Request.QueryString["cdgim"];
            }
            else
            {
                parametros = "?id=" + objData.cdgimnasio.ToString();
            }
            ruta_redirect = "~/Cliente/Principal/IniciaSession.aspx" + parametros;
            // Passing false leaves the response running instead of ending it with a
            // ThreadAbortException.
            Response.Redirect(this.ResolveUrl(ruta_redirect), false);
        }
    }
    #endregion
}
