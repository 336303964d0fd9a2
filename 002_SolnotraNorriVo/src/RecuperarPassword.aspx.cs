/*
 * Completes a password reset from a link that must carry IdUsuario and IdMail, with the theme
 * following the optional Id gym. On save, the two password fields must match. The gim_envio_mail
 * row named by IdMail must then be active, hold the same token as the link's token value, and have
 * been issued for the IdUsuario document. The row is passed to changeEstado, and the user's
 * password is replaced with the GetMD5 hash of the trimmed new password.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo
{
    public partial class RecuperarPassword : System.Web.UI.Page
    {

        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            Funciones funciones = new Funciones();

            #region "Si existe un query String"
            // With an Id, Asignar_Tema runs first so that the Seleccionar_Tema call after this
            // block reflects that gym.
            if (Request.QueryString["Id"] == null)
                session.Seleccionar_Tema();
            else
                session.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
            #endregion
            Theme = session.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Checked only on the first request; postbacks are not re-checked for these
                // values.
                if (Request.QueryString["IdUsuario"] == null || Request.QueryString["IdMail"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                }
            }
        }

        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                validar();

                // Clears the session before the reset, so Default.aspx will not redirect this
                // browser into a signed-in area afterwards.
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session.Abandon();
                gim_envio_mail correoEnviado = new gim_envio_mail();
                EnviomailBll encontrarCorreo = new EnviomailBll();
                correoEnviado = encontrarCorreo.GetById(int.Parse(Request.QueryString["IdMail"]));
                // When no row matches IdMail, nothing changes and no message is shown.
                if (correoEnviado != null)
                {
                    // The token must equal the stored one exactly, and an inactive row or a null
                    // stored token always fails.
                    if (!correoEnviado.activo || correoEnviado.token == null || Request.QueryString["token"] != correoEnviado.token)
                        throw new Exception("Este link ya ha sido utilizado. Por favor inicia el proceso de recuperar tu password nuevamente desde el comienzo.");
                    if (Request.QueryString["IdUsuario"].ToString() != correoEnviado.cdcliente)
                        throw new Exception("El documento no corresponde al documento del usuario que realizo la solicitud.");

                    // The row is passed to changeEstado before the user lookup, so this happens
                    // even if a later step throws.
                    encontrarCorreo.changeEstado(correoEnviado.send_mailId);

                    UsuariosBll BuscarUsuario = new UsuariosBll();
                    gim_usuarios Usuario = new gim_usuarios();
                    CryptoMD5 crypt = new CryptoMD5();

                    Usuario = BuscarUsuario.GetUsuarioByIdentificacion(Request.QueryString["IdUsuario"].ToString());
                    if (Usuario == null)
                        throw new Exception("No se encontró el usuario para cambiarle la contraseña.");

                    Usuario.bool_modificado_replica = true;
                    Usuario.bits_replica = "111111111111111111111111111111";
                    Usuario.usu_modificado = 1;
                    // Hashed the same way as the login check, from the trimmed text, so the new
                    // password works at Default.aspx.
                    Usuario.usu_contrasena = crypt.GetMD5(txt_Password.Text.Trim());
                    BuscarUsuario.UpdateUsuario(Usuario);
                    txt_Password.Text = "";
                    txt_PasswordConf.Text = "";
                    lblMensaje.Text = funciones.Mostrar_Mensaje("Contraseña cambiada éxitosamente", 1);


                }
            }
            catch (Exception exc)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(exc.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
        }

        /// <summary>
        /// The emptiness checks use the untrimmed text but the comparison trims it. For example, "
        /// abc" and "abc" count as a match, and the hash is taken from "abc".
        /// </summary>
        private void validar()
        {
            if (string.IsNullOrEmpty(txt_Password.Text))
            {
                txt_Password.Focus();
                throw new Exception("Por favor digíte la nueva contraseña.");
            }

            if (string.IsNullOrEmpty(txt_PasswordConf.Text))
            {
                txt_PasswordConf.Focus();
                throw new Exception("Por favor confirme la nueva contraseña.");
            }

            if (txt_Password.Text.Trim() != txt_PasswordConf.Text.Trim())
            {
                txt_PasswordConf.Focus();
                throw new Exception("Las contraseñas nuevas no coinciden por favor verifique.");
            }
        }
    }
}
