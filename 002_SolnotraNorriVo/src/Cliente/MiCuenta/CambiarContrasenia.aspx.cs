/*
 * Changes the signed-in client's password. The load handler guards the session and prepares the
 * form. The save handler validates the three boxes, finds the user by the session's
 * identification, compares the MD5 of the entered current password with the stored hash, saves the
 * new hash and sends the browser to sign-in. Cancel returns to the main page, and every redirect
 * keeps the id query value.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web.UI;


namespace Solnotra.NorriVo.Cliente.MiCuenta
{
    public partial class CambiarContrasenia : System.Web.UI.Page
    {
        /// <summary>
        /// Style markup that hides the .mdi-navigation-menu element; it stays empty unless the
        /// request has a hide query value.
        /// </summary>
        public string stylee = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }
                if (Session["Cliente"] != null)
                {
                    //Para poder esconder una parte para android, la condicion entra cuando viene el parametro hide por la url
                    if (Request.QueryString["hide"] != null)
                    {
                        //Establesco un estilo dinamico
                        stylee = " <style type='text css'> .mdi-navigation-menu{ display: none !important;} </style>";
                    }

                }
                

                // Pressing Enter in the form triggers Save.
                Page.Form.DefaultButton = btnGuardar.UniqueID;
                txt_Contraseña.Focus();

                // Removing any value attribute makes the three password boxes render empty after
                // each request.
                txt_Contraseña.Attributes.Remove("value");

                txt_NuevaContraseña.Attributes.Remove("value");

                txt_NuevaContraseñaConf.Attributes.Remove("value");

            }
            catch (Exception ex)
            {
                Funciones metodos = new Funciones();
                lblMensaje.Text = metodos.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones metodos = new Funciones();
            try
            {
                validar();

                ObjSession objSesion = new ObjSession();
                // If the session has expired, the cast gives null and the next line throws, which
                // the catch shows as an error.
                objSesion = (ObjSession)Session["Cliente"];

                UsuariosBll usuariosBll = new UsuariosBll();
                gim_usuarios objUsuario = new gim_usuarios();

                objUsuario = usuariosBll.GetUsuarioByIdentificacion(objSesion.IdentificacionUsuario);
                if (objUsuario == null)
                    throw new Exception("No existe el usuario para cambiarle la contraseña.");

                CryptoMD5 md5Utility = new CryptoMD5();
                // The current password is hashed exactly as typed, while the new one is trimmed
                // before hashing below.
                string contrasenaEncrip = md5Utility.GetMD5(txt_Contraseña.Text);

                if (objUsuario.usu_contrasena != contrasenaEncrip)
                {
                    txt_Contraseña.Focus();
                    throw new Exception("La contraseña anterior no concuerda. Por favor verifique.");
                }

                // All changes are made only after the old password matched, and they go out in a
                // single UpdateUsuario call.
                objUsuario.bool_modificado_replica = true;
                objUsuario.usu_modificado = 1;
                objUsuario.usu_contrasena = md5Utility.GetMD5(txt_NuevaContraseña.Text.Trim());
                objUsuario.claveTemporal = false;
                usuariosBll.UpdateUsuario(objUsuario);

                lblMensaje.Text = metodos.Mostrar_Mensaje("Contraseña cambiada éxitosamente", 1);
                txt_Contraseña.Text = "";
                txt_NuevaContraseña.Text = "";
                txt_NuevaContraseñaConf.Text = "";
                // After the update the browser gets a redirect to sign-in; endResponse false lets
                // this page finish without aborting the thread.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
               
            }
            catch (Exception ex)
            {
                lblMensaje.Text = metodos.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + Request["id"]), false);
        }

        #region METODOS

        /// <summary>
        /// Checks current, new and confirmation present, then compares new and confirmation after
        /// trimming, so " abc" and "abc" count as equal. Each failure focuses its box and throws.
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

        #endregion
    }
}
