/*
 * Sends any request whose session holds a "Cliente" entry to the client default page, and stores
 * any exception message in a hidden field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionVistaAutoRegistroDatos : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] != null)
                {
                    // Passing false leaves the response open, so the page lifecycle continues and
                    // no ThreadAbortException is raised.
                    Response.Redirect(ResolveUrl("~/Cliente/Default.aspx"), false);
                }
            }
            catch(Exception ex)
            {
                // Prefixes the message with "Error," so page script can tell it apart.
                hdMensajeError.Value = "Error," + ex.Message;
            }
            
        }
    }
}
