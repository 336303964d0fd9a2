/*
 * Landing page for a logged-in company. Page_PreInit sets the theme from the "Empresa" session.
 * Page_Load sends visitors without that session to the site root, and sends companies with an
 * unfinished registration to their pending step. Nothing else is loaded; failures appear in
 * lblMensaje.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empresa
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession ovariables = new ObjSession();

            ovariables = (ObjSession)Session["Empresa"] ?? ovariables;
            Theme = ovariables.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //Se verifica el acceso por usuario
                ObjSession ovariables = new ObjSession();
                ovariables = (ObjSession)Session["Empleado"];

                if (Session["Empresa"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                else
                {
                    ovariables = (ObjSession)Session["Empresa"];

                    // The null check on Usuario keeps terminoRegistro from running for a session
                    // without a user name. A true result from redireccionarAlPasoRegistro means a
                    // redirect was issued, so processing ends.
                    if (ovariables.Usuario != null && !ovariables.terminoRegistro(ovariables.Usuario, ovariables.cdgimnasio))
                    {
                        if (ovariables.redireccionarAlPasoRegistro(ovariables.Usuario, ovariables.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath))
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones ofunciones = new Funciones();
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
    }
}
