/*
 * Lets a logged-in company change its password by checking the current password against the stored
 * hash and then storing the hash of the new one. Page_Load only guards the session and clears the
 * value attributes of the password boxes. btnGuardar_Click runs validar and loads the user by the
 * session's identification. It then compares the MD5 of the typed current password with
 * usu_contrasena, and finally saves the new hash with both modification flags set.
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
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Empresa
{
    public partial class CambiarPassword : System.Web.UI.Page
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
                // Without an "Empresa" session, the visitor goes to the site root; the return
                // skips the rest because Redirect with false keeps the page running.
                if (Session["Empresa"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                Page.Form.DefaultButton = this.btnGuardar.UniqueID;
                txt_Contraseña.Focus();

                // These removals run on every request so that the password boxes never render a
                // value attribute containing earlier input.
                txt_Contraseña.Attributes.Remove("value");
                txt_NuevaContraseña.Attributes.Remove("value");
                txt_NuevaContraseñaConf.Attributes.Remove("value");

                if (!IsPostBack)
                {
                    ObjSession ovariables = new ObjSession();
                    ovariables = (ObjSession)Session["Empresa"];
                }
            }
            catch (Exception ex)
            {
                Funciones ofunciones = new Funciones();
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #region Eventos de Botones
        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones ofunciones = new Funciones();
            try
            {
                validar();

                ObjSession ovariables = new ObjSession();
                ovariables = (ObjSession)Session["Empresa"];

                UsuariosBll BUsuario = new UsuariosBll(ovariables.cdgimnasio);
                gim_usuarios oUsuario = new gim_usuarios();

                // The account is located through the session's identification, so only the
                // logged-in company's own password can be changed here.
                oUsuario = BUsuario.GetUsuarioByIdentificacion(ovariables.IdentificacionUsuario);
                if (oUsuario == null)
                    throw new Exception("No se encontró el usuario para cambiarle la contraseña.");

                CryptoMD5 ocryptoMD5 = new CryptoMD5();
                // The typed current password is hashed without trimming, whereas the new password
                // below is trimmed first. The current password must therefore match the stored
                // form exactly, including any spaces.
                string txtNuevaContraseña = ocryptoMD5.GetMD5(txt_Contraseña.Text);

                // On a mismatch nothing is written; the exception becomes the error message and
                // the boxes keep their input for another try.
                if (oUsuario.usu_contrasena != txtNuevaContraseña)
                {
                    txt_Contraseña.Focus();
                    throw new Exception("La contraseña anterior no concuerda. Por favor verifique.");
                }

                oUsuario.bool_modificado_replica = true;
                oUsuario.usu_modificado = 1;
                // Trimming before hashing means "abc " and "abc" produce the same stored hash.
                oUsuario.usu_contrasena = ocryptoMD5.GetMD5(txt_NuevaContraseña.Text.Trim());
                BUsuario.UpdateUsuario(oUsuario);

                lblMensaje.Text = ofunciones.Mostrar_Mensaje("Contraseña cambiada éxitosamente", 1);
                // The boxes are cleared after success so the passwords are not sent back on the
                // next render.
                txt_Contraseña.Text = "";
                txt_NuevaContraseña.Text = "";
                txt_NuevaContraseñaConf.Text = "";
            }
            catch (Exception ex)
            {
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }           
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(ResolveUrl("~/Empresa/Default.aspx"), false);    
        }
        #endregion

        #region Métodos
        /// <summary>
        /// The emptiness checks use the raw text, so a box holding only spaces passes them. The
        /// equality check compares trimmed values, so "abc" and "abc " are accepted as matching.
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
