/*
 * Runs a two-step self-registration for a gym client. First, the client types an identification
 * number. The client is looked up within the gym given by the "Id" query value, and an e-mail is
 * sent with a link that carries an "IdRegistro" number; a matching gim_envio_mail record is stored
 * for it. Opening that link shows the second panel. There the client confirms the identification
 * and sets a password, which creates the user account, marks the link record and sends a welcome
 * e-mail. Every failure is shown through the page's abrirError script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo
{
    public partial class Registro : System.Web.UI.Page
    {
        /// <summary>
        /// Shows or hides the first-step panel, where the client asks for a registration link. It
        /// reads and writes the container's Visible flag directly.
        /// </summary>
        public bool Mostrar_DivCrearIdRegistro
        {
            get { return div_CreacionIdRegistro.Visible; }
            set { div_CreacionIdRegistro.Visible = value; }
        }
        /// <summary>
        /// Shows or hides the second-step panel, where the client sets a password after following
        /// the e-mailed link.
        /// </summary>
        public bool Mostrar_DivRegistro
        {
            get { return div_Registro.Visible; }
            set { div_Registro.Visible = value; }
        }
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 returns 0 for a missing value, so the error appears only when
                // "Id" is present but is not a valid Int32, for example "abc" or "99999999999".
                int id =Convert.ToInt32(Request.QueryString["Id"]);
            }
            catch (Exception)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','Ingrese desde su gimnasio');", true);

            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try{
                // Link validation runs only on the first GET. Postbacks keep whatever panel state
                // the last request set.
                if (!IsPostBack)
                {
                    lblMensaje.Text = ""; 
                    // Without IdRegistro the page stays on the first step. With it, the link must
                    // resolve to a gim_envio_mail record of the gym before the password panel is
                    // shown.
                    if (!String.IsNullOrEmpty(Request.QueryString["IdRegistro"]))
                    {
                        var envioMail = new gim_envio_mail();
                        var bllEnvioMail = new EnviomailBll(Convert.ToInt32(Request.QueryString["Id"]));
                        envioMail = bllEnvioMail.GetById(Convert.ToInt32(Request.QueryString["IdRegistro"]));
                        if (envioMail != null)
                        {
                            // A record whose activo is false counts as already used, and the
                            // message tells the client to start again.
                            if (envioMail.activo == false) throw new Exception("El vinculo ya ha sido utilizado. Si no se encuentra registrado aún, puedes iniciar nuevamente el proceso.");

                            Mostrar_DivCrearIdRegistro = false;
                            Mostrar_DivRegistro = true;
                        }
                        else
                            throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");

                    }
                }
            }
            catch (Exception ex) {
                // ex.Message goes into a JavaScript string literal, so the messages thrown in this
                // class avoid apostrophes.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
            }
        }

        /// <summary>
        /// Handles the first step. It validates the identification, rebuilds the client and gym
        /// data, sends the registration e-mail and then stores the link record. If sending throws,
        /// the catch runs before Insert, so no record is stored.
        /// </summary>
        protected void btn_RegistrarIdRegistro_Click(object sender, EventArgs e)
        {
            try
            {
                // On failure this shows its own message and rethrows, which skips the mail step.
                // The outer catch registers the same key "MostrarMensaje" again. ScriptManager
                // ignores a duplicate type-and-key pair, so the inner message is the one
                // displayed.
                validarCreacionIdRegistro();
				
                var cliente = new gim_clientes();
                // The lower-case "id" and "Id" keys read the same value, because
                // Request.QueryString matches keys without regard to case.
                var bllCliente = new ClientesBll(Convert.ToInt32(Request.QueryString["id"]));
                cliente = bllCliente.GetClienteByIdentificacionYGym(txt_Identificacion.Text.Trim(), Convert.ToInt32(Request.QueryString["id"]));
                if (cliente == null) {
                    txt_Identificacion.Focus();
                    throw new Exception("No existe un cliente registrado con esta identificación.");
                }

                var enviomail = new gim_envio_mail();
                enviomail.activo = true;
                // cdcliente keeps the client's identification. validar later compares it with what
                // the client types on the second step.
                enviomail.cdcliente = cliente.cli_identifi;
                enviomail.cdgimnasio = cliente.cdgimnasio;
                enviomail.fecha_envio = DateTime.Now;
                enviomail.tipo_envio = "Registro";

                var bllEnviomail = new EnviomailBll(Convert.ToInt32(Request.QueryString["Id"]));
                // The link number is predicted before the insert as the last id plus one. For
                // example, if the last id is 41, the e-mail carries 42. Page_Load finds the link
                // only if the Insert below actually receives that id.
                int consi = bllEnviomail.GetLastId() + 1;

                
                string NombreGym = "";
                var bllGym = new GimnasioBll(cliente.cdgimnasio);
                var gimnasio = bllGym.GetGymById(cliente.cdgimnasio);
                // A missing gym or gym name leaves the subject as " - Validación de su cuenta", so
                // the e-mail is still sent.
                if (gimnasio != null)
                    if (gimnasio.gim_nombre_gimnasio != null)
                        NombreGym = gimnasio.gim_nombre_gimnasio.Trim();

                var emailClass = new AppCode.EnvioMail();
                

                emailClass.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail.Trim(), NombreGym + " - Validación de su cuenta", emailClass.Cuerpo_Correo_Registro(cliente.cli_nombres, consi, Convert.ToInt32(Request.QueryString["id"])));
                bllEnviomail.Insert(enviomail);

                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Exitoso','Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de registro');", true);
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);

            }
        }

        /// <summary>
        /// Handles the second step. It runs validar, rechecks that the client, the gym and the link
        /// record exist, and refuses the request when existeUsuario_SYLATO reports the e-mail or
        /// identification as taken. It then inserts the user, marks the link, records the first
        /// registration step and sends the welcome mail. The form is locked only after all of these
        /// succeed.
        /// </summary>
        protected void btn_Registrar_Click(object sender, EventArgs e)
        {
            
            Funciones F = new Funciones();

            try
            {
                var validado = validar();
                if (!validado)
                {
                    // validar has already registered its message. Reasserting the panels keeps the
                    // password form on screen so the client can correct the input.
                    Mostrar_DivRegistro = true;
                    Mostrar_DivCrearIdRegistro = false;
                    return;
                }

                var bllClientes = new ClientesBll(Convert.ToInt32(Request.QueryString["id"]));
                var cliente = new gim_clientes();
                var bllPasosRegistro = new PasosRegistroBll(Convert.ToInt32(Request.QueryString["id"]));
                cliente = bllClientes.GetClienteByIdentificacionYGym(txt_IdentificacionRegistro.Text.Trim(), Convert.ToInt32(Request.QueryString["id"]));

                if (cliente == null)
                    throw new Exception("Cliente no existe. No se puede continuar con el registro");

                // The check covers both the client's stored e-mail and the identification, so a
                // match on either one stops the registration.
                if (F.existeUsuario_SYLATO(cliente.cli_mail, cliente.cli_identifi, Convert.ToInt32(Request.QueryString["id"] )) )
                    throw new Exception("Ya existe un usuario registrado con el correo electrónico registrado para su cuenta (" + cliente.cli_mail + ") o con la identificación ingresada. <br /> Si este correo le pertenece lo invitamos a iniciar sesion, de lo contrario por favor contacte su gimnasio.");

                var bllGimnasio = new GimnasioBll(cliente.cdgimnasio);
                var gimnasio = new gim_gimnasio();
                gimnasio = bllGimnasio.GetGymById(cliente.cdgimnasio);

                if (gimnasio == null)
                    throw new Exception("No existe el gimnasio del cliente. No se puede continuar con el registro");

                var bllEnviomail = new EnviomailBll(Convert.ToInt32(Request.QueryString["Id"]));
                var envioMail = new gim_envio_mail();
                envioMail = bllEnviomail.GetById(Convert.ToInt32(Request.QueryString["IdRegistro"]));

                if (envioMail == null)
                    throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");


                var crypt = new CryptoMD5();
                var usuario = new gim_usuarios();
                usuario.bool_modificado_replica = true;
                usuario.email = cliente.cli_mail;
                usuario.estado = "Activo";
                usuario.nombre = cliente.cli_nombres;
                // The trimmed password is hashed, which is the same trimmed value validar compared
                // with the confirmation box. Leading or trailing spaces therefore never count as
                // part of the password.
                usuario.usu_contrasena = crypt.GetMD5(txt_Contraseña.Text.Trim());
                usuario.usu_documento = cliente.cli_identifi;
                usuario.bits_replica = "111111111111111111111111111111";
                usuario.usu_modificado = 1;
                usuario.usu_perfil = 2;
                // The login name is the client's e-mail, and the same value is passed to
                // InsertarPaso1 below.
                usuario.usu_usuario = cliente.cli_mail;

                var bllUsuario = new UsuariosBll(cliente.cdgimnasio);
                bllUsuario.Insert(usuario, cliente.cdgimnasio);

                // This runs only after the user insert returns, so an insert that throws leaves
                // the link record as it was.
                bllEnviomail.changeEstado(envioMail.send_mailId);
                bllPasosRegistro.InsertarPaso1(usuario.usu_usuario, gimnasio.cdgimnasio, 6,"~/Cliente/Default.aspx");

                var emailClass = new AppCode.EnvioMail();
                string direccion = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + "/" + HttpContext.Current.Request.Url.AbsolutePath.Split('/')[1] ;

                var bllFormato = new FormatoCorreoBll(cliente.cdgimnasio);
                // Uses the gym's own "Fin de creación de cuenta" template when one exists. A null
                // result selects the built-in text below.
                string FormatoBody = bllFormato.GetCuerpoFormato("Fin de creación de cuenta", cliente.cdgimnasio);

                if (FormatoBody != null)
                {
                    // Only three spellings of each placeholder are replaced: exact, all lower and
                    // all upper. A mixed form such as "##URL##" is replaced, but "##Url##" is
                    // replaced only when written exactly that way. Other casings stay in the mail
                    // unchanged.
                    FormatoBody = FormatoBody.Replace("##Url##", "<a href='" + direccion + "/Cliente/Principal/Principal.aspx?Id=" + Request.QueryString["Id"] + "'>Login SYLATO</a> <br/><br/>").Replace("##Url##".ToLower(), "<a href='" + direccion + "/Cliente/Principal/Principal.aspx?Id=" + Request.QueryString["Id"] + "'>Login SYLATO</a> <br/><br/>").Replace("##Url##".ToUpper(), "<a href='" + direccion + "/Cliente/Principal/Principal.aspx?Id=" + Request.QueryString["Id"] + "'>Login SYLATO</a> <br/><br/>");
                    FormatoBody = FormatoBody.Replace("##NombreCliente##" , cliente.cli_nombres).Replace("##NombreCliente##".ToLower(), cliente.cli_nombres).Replace("##NombreCliente##".ToUpper(), cliente.cli_nombres);
                }
                else {

                    FormatoBody = "Cordial saludo, <br/> <br/>";
                    FormatoBody += "Su cuenta ha sido creada correctamente. A partir de este momento usted puede acceder siguiendo este link: <br/>";
                    FormatoBody += "<a href='" + direccion + "/Cliente/Principal/Principal.aspx?Id=" + Request.QueryString["Id"] + "'>Login SYLATO</a> <br/><br/>";
                    FormatoBody += "Recuerde guardar el link en sus favoritos. <br/> <br/>";
                    FormatoBody += "Muchas gracias <br/><br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/><b>NorriVo</b> ";
                }

                
                string NombreGym = "";
                if (gimnasio != null)
                    if (gimnasio.gim_nombre_gimnasio != null)
                        NombreGym = gimnasio.gim_nombre_gimnasio.Trim();

                // The welcome mail is sent after the account and link updates are done. A mail
                // failure still shows an error even though the user already exists.
                emailClass.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, NombreGym + " - ¡Bienvenido!", FormatoBody );
                

                lblMensaje.Text = F.Mostrar_Mensaje("Hemos enviado un e-mail a su cuenta de correo electrónico con la confirmación de la activación en el sistema", 1);
                // Hiding the button and disabling the inputs stops the same page from submitting
                // the registration a second time.
                btn_Registrar.Visible = false;
                txt_IdentificacionRegistro.Text = "";
                txt_IdentificacionRegistro.Enabled = false;
                txt_Contraseña.Enabled = false;
                txt_Contraseña_Conf.Enabled = false;
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
            }
        }

        /// <summary>
        /// Checks the first-step input and the client's stored e-mail. It shows the error itself
        /// and then rethrows, so the caller stops before any mail is sent.
        /// </summary>
        private void validarCreacionIdRegistro()
        {
            try
            {
                Funciones F = new Funciones();

                // Only a missing "id" is rejected here. A non-numeric value fails later, in
                // Convert.ToInt32, and reaches the same catch.
                if (Request.QueryString["id"] == null)
                {
                   throw new Exception("Por favor Ingrese desde su gimnasio");
                }

                if (String.IsNullOrEmpty(txt_Identificacion.Text.Trim()))
                {
                    txt_Identificacion.Text = "";
                    txt_Identificacion.Focus();
                    throw new Exception("Por favor digite su identificación.");
                }


                var cliente = new gim_clientes();
                var bllCliente = new ClientesBll(Convert.ToInt32(Request.QueryString["id"]));
                cliente = bllCliente.GetClienteByIdentificacionYGym(txt_Identificacion.Text.Trim(), Convert.ToInt32(Request.QueryString["id"]));
                if (cliente == null) {
                    txt_Identificacion.Focus();
                    throw new Exception("No existe un cliente registrado con esta identificación.");
                }
                // The stored address must be non-blank and must pass F.IsEmail, because the
                // registration link can only reach the client by e-mail.
                if (String.IsNullOrEmpty(cliente.cli_mail.Trim()))
                    throw new Exception("No posee una dirección de correo electrónico registrada, por favor acerquese a su gimnasio.");

                if(!F.IsEmail(cliente.cli_mail))
                    throw new Exception("Su dirección de correo electrónico registrada es invalida, por favor acerquese a su gimnasio.");

            }
            catch (Exception ex){
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
                throw;
            }
        }

        /// <summary>
        /// Checks the second-step form and the link record. It reports problems by returning false
        /// after showing the message, rather than by throwing, so the caller can keep the password
        /// panel open.
        /// </summary>
        private bool validar()
        {
            try
            {                
                if (String.IsNullOrEmpty(txt_IdentificacionRegistro.Text.Trim()))
                {
                    txt_Identificacion.Focus();
                    txt_IdentificacionRegistro.Text = "";
                    throw new Exception("Por favor ingrese su identificación.");
                }

                if (String.IsNullOrEmpty(txt_Contraseña.Text.Trim()))
                {
                    txt_Contraseña.Focus();
                    txt_Contraseña.Text = "";
                    throw new Exception("Por favor ingrese la contraseña.");
                }

                if (String.IsNullOrEmpty(txt_Contraseña_Conf.Text.Trim()))
                {
                    txt_Contraseña_Conf.Focus();
                    txt_Contraseña_Conf.Text = "";
                    throw new Exception("Por favor confirme la contraseña.");
                }
                
                // Both password boxes are compared after trimming. For example, "abc " and "abc"
                // count as a match.
                if (!txt_Contraseña.Text.Trim().Equals(txt_Contraseña_Conf.Text.Trim()))
                {
                    txt_Contraseña_Conf.Focus();
                    throw new Exception("Las contraseñas no coinciden.");
                }

                // The link record is read again on every postback, not trusted from Page_Load,
                // because the query string can change between requests.
                var enviomail = new gim_envio_mail();
                var bllEnviomail = new EnviomailBll(Convert.ToInt32(Request.QueryString["Id"]));
                enviomail = bllEnviomail.GetById(Convert.ToInt32(Request.QueryString["IdRegistro"]));

                if (enviomail == null)
                    throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");

                // The typed identification must equal the cdcliente stored when the link was
                // created. A link issued for client 123 therefore cannot register client 456.
                if (enviomail.cdcliente.Trim() != txt_IdentificacionRegistro.Text.Trim())
                {
                    txt_IdentificacionRegistro.Focus();
                    throw new Exception("La identificación ingresada no corresponde con la solicitud de registro.");
                }
                
                return true;
            }
            catch (Exception ex){
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
                return false;
            }
        }
    }
}
