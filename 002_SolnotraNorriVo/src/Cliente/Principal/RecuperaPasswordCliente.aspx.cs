/*
 * Lets a client set a new password from an emailed recovery link that carries IdUsuario, IdMail
 * and token query values. Page_PreInit picks the master page by whether a client session exists.
 * Page_Load sends visits without those values to the login page. btnGuardar_Click validates the
 * form, checks the link against its stored mail record and saves the hashed password, reporting
 * results through abrirError.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_RecuperaPasswordCliente : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];
            if (objSession != null)
            {
                this.MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
            }
            else {
             this.MasterPageFile = "~/master pages/MasterWithoutSession.master";
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
     
            // Only on the first request does a missing IdUsuario or IdMail redirect to the login
            // page, forwarding id; passing false lets the page finish its lifecycle instead of
            // ending the response.
            if (!IsPostBack)
            {
                if (Request.QueryString["IdUsuario"] == null || Request.QueryString["IdMail"] == null)
                {    
                    Response.Redirect(this.ResolveUrl("IniciaSession.aspx?id=" + Request["id"]), false);
                }
            }
        }

        public void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // validar throws on bad input, so the session is cleared and the mail record read
                // only after both fields pass.
                validar();
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                // Any existing client or employee login is dropped before the password changes.
                Session.Abandon();
                gim_envio_mail mail = new gim_envio_mail();
                var mailBll = new EnviomailBll();
                // A missing or non-numeric IdMail makes int.Parse throw, and the catch shows that
                // message.
                mail = mailBll.GetById(int.Parse(Request.QueryString["IdMail"]));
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
                    user.usu_contrasena = crypt.GetMD5(txtContraseña.Text.Trim());

                    userBll.UpdateUsuario(user);
                    txtContraseña.Text = "";
                    txtContraseñaC.Text = "";
                    String mensaje = "Contraseña cambiada éxitosamente.";
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Exitoso", "javascript:abrirError('Exitoso','" + mensaje + "');", true);
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','No se encontro el id de envio');", true);

                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','"+ex.Message+"');", true);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            string _params = "";
            if (Request.QueryString["id"] != null)
            {
                _params = "?id=" + Request.QueryString["id"].ToString();
            }
            Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + _params), false);
        }

        private void validar()
        {
            // Emptiness is checked on the raw text but equality on trimmed text, so "abc " and
            // "abc" match. Each failure focuses its field and throws a message that
            // btnGuardar_Click displays.
            if (String.IsNullOrEmpty(txtContraseña.Text))
            {
                txtContraseña.Focus();
                throw new Exception("Por favor digíte la nueva contraseña.");
            }
            if (String.IsNullOrEmpty(txtContraseñaC.Text))
            {
                txtContraseñaC.Focus();
                throw new Exception("Por favor confirme la nueva contraseña.");
            }
            if (txtContraseña.Text.Trim() != txtContraseñaC.Text.Trim())
            {
                txtContraseñaC.Focus();
                throw new Exception("Las contraseñas nuevas no coinciden por favor verifique.");
            }
        }
    }
}
