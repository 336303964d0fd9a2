/*
 * Lets a client set a new password from an emailed recovery link that carries IdUsuario, IdMail
 * and token query values, with results shown in lblMensaje. Page_PreInit sets the theme from the
 * Id query value, and Page_Load sends visits without the link values to the login page.
 * btnGuardar_Click validates the form, checks the link against its stored mail record and saves
 * the hashed password. btnCancelar_Click ends the session and returns to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_RecuperarPasswordCliente : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // With an Id value, the theme is first assigned for that id; either way, the theme
            // applied is the one Seleccionar_Tema returns afterwards. A non-numeric Id makes
            // Convert.ToInt32 throw.
            if (Request.QueryString["Id"] == null)
                objSession.Seleccionar_Tema();
            else
                objSession.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));

            Theme = objSession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // Only on the first request does a missing IdUsuario or IdMail redirect to login;
                // false lets the page finish instead of ending the response.
                if (Request.QueryString["IdUsuario"] == null || Request.QueryString["IdMail"] == null)
                {
                    Response.Redirect(this.ResolveUrl("IniciarSession.aspx?id=" + Request["id"]), false);
                }

            }
        }

        protected void btnGuardar_Click(object sender, EventArgs e)
        {
            Funciones _functions = new Funciones();

            try
            {
                // The session is cleared and the mail record read only after validation passes.
                validar();
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session.Abandon();
                gim_envio_mail mail = new gim_envio_mail();
                var mailBll = new EnviomailBll();
                // A missing or non-numeric IdMail makes int.Parse throw, and the catch shows that
                // message.
                mail = mailBll.GetById(int.Parse(Request.QueryString["IdMail"]));
                // When no mail record is found, nothing is written to lblMensaje.
                if (mail != null)
                {

                    // The link is accepted only while its mail record is active and has a token,
                    // and only if the token query value equals that token exactly.
                    if (!mail.activo || mail.token == null || Request.QueryString["token"] != mail.token) throw new Exception("Este link ya ha sido utilizado. Por favor inicia el proceso de recuperar tu password nuevamente desde el comienzo.");

                    if (Request.QueryString["IdUsuario"].ToString() != mail.cdcliente) throw new Exception("El documento no corresponde al documento del usuario que realizo la solicitud.");

                    // The mail record's state changes before the user is loaded, so a missing user
                    // later still leaves that change in place.
                    mailBll.changeEstado(mail.send_mailId);

                    var userBll = new UsuariosBll();
                    var user = new gim_usuarios();
                    var crypt = new CryptoMD5();
                    user = userBll.GetUsuarioByIdentificacion(Request.QueryString["IdUsuario"].ToString());
                    if (user == null) throw new Exception("No se encontró el usuario para cambiarle la contraseña.");
                    user.bool_modificado_replica = true;
                    user.bits_replica = "111111111111111111111111111111";
                    user.usu_modificado = 1;
                    // The stored password is CryptoMD5's hash of the trimmed input.
                    user.usu_contrasena = crypt.GetMD5(txt_Password.Text.Trim());

                    userBll.UpdateUsuario(user);
                    txt_Password.Text = "";
                    txt_PasswordConf.Text = "";
                    // Mostrar_Mensaje formats the text for lblMensaje with a code: 1 is passed
                    // here on success and 2 in the catch.
                    lblMensaje.Text = _functions.Mostrar_Mensaje("Contraseña cambiada éxitosamente",1);

                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = _functions.Mostrar_Mensaje(ex.Message,2);

            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            string _params = "";
            if (Request.QueryString["id"] != null)
            {
                _params = "?id=" + Request.QueryString["id"].ToString();

            }

            // The session is closed before the redirect, so the login page starts without one.
            CerrarSession();
            Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciarSession.aspx" + _params), false);
        }

        private void validar()
        {
            try
            {
                // Emptiness is checked on the raw text but equality on trimmed text, so "abc " and
                // "abc" match; each failure focuses its field and throws the message shown by
                // btnGuardar_Click.
                if (String.IsNullOrEmpty(txt_Password.Text))
                {
                    txt_Password.Focus();
                    throw new Exception("Por favor digíte la nueva contraseña.");
                }
                if (String.IsNullOrEmpty(txt_PasswordConf.Text))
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
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Nulls the named session keys, then Abandon ends the session and Clear empties any keys
        /// left in the current request.
        /// </summary>
        private void CerrarSession()
        {
            try
            {
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;

                Session.Abandon();
                Session.Clear();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
