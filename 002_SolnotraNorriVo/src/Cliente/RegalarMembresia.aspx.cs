/*
 * Starts gifting a membership. The client enters the recipient's identification and e-mail, and
 * these are checked. They are then stored with the client's gym in a new session object under
 * "RegalarMembresia" and passed on in the query string to the self-registration page. The grid
 * lists memberships this client has already gifted and is loaded only on first request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente
{
    public class RegalarMembresia : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected TextBox txt_Identificacion;
        protected TextBox txt_Correo;
        protected Button btn_IniciarProceso;
        protected GridView grv_Membresias;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession session_usuario = new ObjSession();
            Theme = session_usuario.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                lblMensaje.Text = "";
                txt_Identificacion.Focus();
                
                if (!IsPostBack)
                {
                    ObjSession session_usuario = new ObjSession();
                    session_usuario = (ObjSession)Session["Cliente"];
                    llenarGridMembresia(session_usuario.IdentificacionUsuario, session_usuario.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Funciones funciones = new Funciones();
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_IniciarProceso_Click(object sender, EventArgs e)
        {
            try
            {
                validar();

                ObjSession session_usuario = new ObjSession();
                session_usuario = (ObjSession)Session["Cliente"];

                ObjSession sessionRegalarMembresia = new ObjSession();
                sessionRegalarMembresia.IdentificacionMembresia = txt_Identificacion.Text.Trim();
                sessionRegalarMembresia.CorreoMembresia = txt_Correo.Text.Trim();
                sessionRegalarMembresia.cdgimnasio = session_usuario.cdgimnasio;
                // The recipient is kept in session and also sent in the query string below. The
                // query carries the e-mail as typed, while the session copy is trimmed.
                Session["RegalarMembresia"] = sessionRegalarMembresia;

                String Request = "?cedreg=" + sessionRegalarMembresia.IdentificacionMembresia + "&mailregalo=" + txt_Correo.Text + "&id=" + session_usuario.cdgimnasio;
                // Nothing follows the redirect inside the try, so no return is needed even though
                // the response is not ended.
                Response.Redirect(ResolveUrl("~/Autoregistro/Registro.aspx" + Request), false);
            }
            catch (Exception ex)
            {
                Funciones funciones = new Funciones();
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Requires both identification and e-mail and checks the e-mail format. The first failure
        /// is thrown for the catch to show.
        /// </summary>
        private void validar()
        {
            Funciones funciones = new Funciones();
            if (string.IsNullOrEmpty(txt_Identificacion.Text))
            {
                txt_Identificacion.Text = "";
                txt_Identificacion.Focus();
                throw new Exception("Por favor ingresa la identificación de la persona a la que le regalarás el plan.");
            }

            if (string.IsNullOrEmpty(txt_Correo.Text))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingresa el correo electrónico de la persona a la que le regalarás el plan.");
            }

            if (!funciones.IsEmail(txt_Correo.Text))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
        }

        /// <summary>
        /// The list is keyed by the client's identification and gym taken from the session.
        /// </summary>
        private void llenarGridMembresia(string identificacion, int cdgimnasio)
        {
            global::NorriVo.Core.BLL.PlanesUsuarioBll objBll = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
            grv_Membresias.DataSource = objBll.ListadoMembresiasRegaladas1(identificacion, cdgimnasio);
            grv_Membresias.DataBind();
        }
    }
}
