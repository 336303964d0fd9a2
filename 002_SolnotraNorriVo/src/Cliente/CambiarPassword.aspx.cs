/*
 * Lets a signed-in client change their own password. Page_Load sends visitors without a "Cliente"
 * session object back to the site's Default.aspx. The save button first runs validar, which throws
 * on the first problem it finds. It then loads the user by the session's identification, compares
 * the MD5 of the typed current password with the stored value, and stores the MD5 of the trimmed
 * new password. Every failure is raised as an exception whose message lblMensaje shows at level 2,
 * and success is shown at level 1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using Funciones = Solnotra.NorriVo.AppCode.Funciones;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_CambiarPassword : System.Web.UI.Page
    {
        /// <summary>
        /// The theme has to be set in PreInit, because ASP.NET only accepts a theme change before
        /// the page initializes; the theme name comes from ObjSession.Seleccionar_Tema.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //Validar Seguridad por el Rol que tenga
                if (Session["Cliente"] == null)
                {
                    // Passing false skips Response.End, so it is the return that keeps the rest of
                    // Page_Load from running.
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                // Pressing Enter anywhere in the form submits btnGuardar.
                this.Page.Form.DefaultButton = this.btnGuardar.UniqueID;
                txt_Contraseña.Focus();
                // Dropping any value attribute on every load makes all three password boxes render
                // empty.
                txt_Contraseña.Attributes.Remove("value");

                txt_NuevaContraseña.Attributes.Remove("value");

                txt_NuevaContraseñaConf.Attributes.Remove("value");
            }
            catch (Exception ex)
            {
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones objFunc = new Funciones();

            try
            {
                // validar throws on the first failed check, so nothing below runs and its message
                // reaches lblMensaje through the catch.
                this.validar();

                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                // The ObjSession created on the line above is replaced at once by the instance
                // stored in the session.
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                UsuariosBll objBllUsuarios = new UsuariosBll();               
                global::NorriVo.Core.DAL.gim_usuarios objUsuario = new global::NorriVo.Core.DAL.gim_usuarios();

                objUsuario = objBllUsuarios.GetUsuarioByIdentificacion(objSession.IdentificacionUsuario);

                if (objUsuario == null)
                    throw new Exception("No existe el usuario para cambiarle la contraseña.");

                CryptoMD5 objCryptoMD5 = new CryptoMD5();

                // The current password is hashed exactly as typed, while the new one is trimmed
                // before hashing, so surrounding spaces count in the old password but are dropped
                // from the new one.
                var contrasenaActual = objCryptoMD5.GetMD5(txt_Contraseña.Text);
                if (objUsuario.usu_contrasena != contrasenaActual)
                {
                    txt_Contraseña.Focus();
                    throw new Exception("La contraseña anterior no concuerda. Por favor verifique.");
                }

                // Both flags are set on every password change and saved by the same UpdateUsuario
                // call as the new hash.
                objUsuario.bool_modificado_replica = true;
                objUsuario.usu_modificado = 1;
                objUsuario.usu_contrasena = objCryptoMD5.GetMD5(txt_NuevaContraseña.Text.Trim());
                objBllUsuarios.UpdateUsuario(objUsuario);

                lblMensaje.Text = objFunc.Mostrar_Mensaje("Contraseña cambiada éxitosamente", 1);

                // The boxes are cleared only after a successful save.
                txt_Contraseña.Text = "";
                txt_NuevaContraseña.Text = "";
                txt_NuevaContraseñaConf.Text = "";


            }
            catch (Exception Ex)
            {
                lblMensaje.Text = objFunc.Mostrar_Mensaje(Ex.Message, 2);
            }
        }
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
        }
        /// <summary>
        /// Checks the fields in screen order and moves focus to the box that failed. The match test
        /// compares trimmed values, so "abc " and "abc" count as equal.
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
