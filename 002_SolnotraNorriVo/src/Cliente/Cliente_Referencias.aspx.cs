/*
 * Shows the logged-in client's photo and full name. The client is looked up by the identification
 * held in the "Cliente" session object, and the photo file is read from the users' photo folder
 * and sent to the browser as Base64 in a hidden field. Any error text goes into another hidden
 * field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente
{
    public class Cliente_Referencias : System.Web.UI.Page
    {
        protected Panel contenedorBreadCrumbs;
        protected Panel contenedorPrincipal;
        protected HiddenField hdMensajeError;
        protected HiddenField hdFoto;
        protected TextBox txtNombreCliente;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    // Redirect with endResponse false does not stop execution, so the return is
                    // what keeps the rest of Page_Load from running without a session.
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                global::NorriVo.Core.Session.ObjSession session_usuario = new global::NorriVo.Core.Session.ObjSession();
                session_usuario = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                
                global::NorriVo.Core.BLL.ClientesBll objBllCliente = new global::NorriVo.Core.BLL.ClientesBll();
                global::NorriVo.Core.DAL.gim_clientes objCliente = new global::NorriVo.Core.DAL.gim_clientes();
                

                objCliente = objBllCliente.GetClienteByIdentificacion(session_usuario.IdentificacionUsuario);
                if (objCliente == null)
                    throw new Exception("El cliente no existe");

                // cli_foto is used as a file name under the photo folder. A missing file makes
                // ReadAllBytes throw, and the catch below reports it.
                string ruta = System.Web.HttpContext.Current.Server.MapPath("~/images/FotosUsuarios/") + objCliente.cli_foto;
                byte[] imageArray = System.IO.File.ReadAllBytes(ruta);
                string base64ImageRepresentation = Convert.ToBase64String(imageArray);
                hdFoto.Value = base64ImageRepresentation;
                
                txtNombreCliente.Text = objCliente.cli_nombres + " " + objCliente.cli_primer_apellido + " " + objCliente.cli_segundo_apellido;


            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
    }
}
