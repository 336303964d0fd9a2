/*
 * Lets a signed-in client change their password. Page load prepares the form. The save handler
 * validates the three boxes, checks the current password by comparing its MD5 hash with the stored
 * one, and saves the new hash through UsuariosBll. Every error, whether from validation or lookup,
 * is shown in lblMensaje as message type 2, and success as type 1.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Cliente.MiCuenta
{
    public partial class Cliente_MiCuenta_CambiarContraseña : System.Web.UI.Page
    {
        /// <summary>
        /// Without a client session it redirects to the sign-in page with the id query value and
        /// returns, since passing false does not end the request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                Page.Form.DefaultButton = btnGuardar.UniqueID;
                txt_Contraseña.Focus();
                // Removing the value attributes makes all three boxes render empty on every load.
                txt_Contraseña.Attributes.Remove("value");
                txt_NuevaContraseña.Attributes.Remove("value");
                txt_NuevaContraseñaConf.Attributes.Remove("value");
            }
            catch (Exception ex)
            {
                Funciones _funciones = new Funciones();
                lblMensaje.Text = _funciones.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones _funciones = new Funciones();
            try
            {
                // validar throws at the first missing or mismatched field, so nothing below runs
                // on bad input.
                validar();
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Cliente"];

                UsuariosBll _blUsuario = new UsuariosBll();
                gim_usuarios _cliente = new gim_usuarios();
                _cliente = _blUsuario.GetUsuarioByIdentificacion(session.IdentificacionUsuario);
                if (_cliente == null) throw new Exception("No existe el usuario para cambiarle la contraseña.");
                CryptoMD5 _encripter = new CryptoMD5();
                // The current password is hashed exactly as typed, untrimmed, while the new
                // password is trimmed before hashing below.
                string _claveEncriptada = _encripter.GetMD5(txt_Contraseña.Text);
                if (_cliente.usu_contrasena != _claveEncriptada)
                {
                    txt_Contraseña.Focus();
                    throw new Exception("La contraseña anterior no concuerda. Por favor verifique.");
                }
                // The modification markers are set along with the new hash, so the single
                // UpdateUsuario call stores them together.
                _cliente.bool_modificado_replica = true;
                _cliente.usu_modificado = 1;
                _cliente.usu_contrasena = _encripter.GetMD5(txt_NuevaContraseña.Text.Trim());
                _blUsuario.UpdateUsuario(_cliente);



                lblMensaje.Text = _funciones.Mostrar_Mensaje("Contraseña cambiada éxitosamente", 1);
                // The boxes are cleared only after a successful save.
                txt_Contraseña.Text = "";
                txt_NuevaContraseña.Text = "";
                txt_NuevaContraseñaConf.Text = "";
            }
            catch (Exception ex)
            {
                lblMensaje.Text = _funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + Request["id"]), false);
        }

        /// <summary>
        /// Checks in order that the current, new and confirmation boxes are non-empty, then that
        /// the new password and confirmation match after trimming. Each failure focuses the box at
        /// fault and throws.
        /// </summary>
        private void validar()
        {
            if (string.IsNullOrEmpty(txt_Contraseña.Text))
            {
                txt_Contraseña.Focus();
                throw new Exception("Por favor digíte la contraseña actual.");
            }

            if (string.IsNullOrEmpty(txt_NuevaContraseña.Text))
            {
                txt_NuevaContraseña.Focus();
                throw new Exception("Por favor digíte la nueva contraseña.");
            }

            if (string.IsNullOrEmpty(txt_NuevaContraseñaConf.Text))
            {
                txt_NuevaContraseñaConf.Focus();
                throw new Exception("Por favor confirme la nueva contraseña.");
            }

            if (txt_NuevaContraseña.Text.Trim() != txt_NuevaContraseñaConf.Text.Trim())
            {
                txt_NuevaContraseñaConf.Focus();
                throw new Exception("Las contraseñas nuevas no coinciden. Por favor verifique.");
            }
        }
    }
}
