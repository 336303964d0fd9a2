/*
 * Handles client sign-in for a gym site. PreInit picks the theme and master page from the
 * query-string Id and the session, and Page_Load sends users who are already signed in to their
 * area before preparing the form. A login click validates the input, checks the credentials and
 * loads the user's gyms and branches, then either registers the session at once or shows a
 * gym/branch selector whose Accept button finishes the job. Session["Perfil"] carries the profile
 * from the login click to that later Accept postback. A separate panel resets passwords: it checks
 * the email, the identification and a captcha, stores a mail record with a token and sends the
 * message from the gym.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Services;
using SUP = Suprema.UFMatcher;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;

namespace Solnotra.NorriVo.Cliente.Principal
{
    /// <summary>
    /// Clase principal del logueo del cliente
    /// </summary>
    public partial class Cliente_Principal_Default : System.Web.UI.Page
    {
        #region propiedades

        /// <summary>
        /// Gym code taken from the query-string "Id", or 0 when the key is absent; a non-numeric
        /// value makes Convert.ToInt32 throw.
        /// </summary>
        public int cdgimnasio
        {
            get
            {
                if (Request.QueryString["Id"] != null)
                    return Convert.ToInt32(Request.QueryString["Id"]);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Each of these wrappers maps one panel's Visible flag. A hidden panel is not rendered, so
        /// its controls are missing from the output until the flag is set to true again.
        /// </summary>
        public bool Mostrar_SeleccionarGymYSucursal
        {
            get
            {
                return divSeleccionarGym.Visible;
            }
            set { divSeleccionarGym.Visible = value; }
        }

        public bool Mostrar_Formulario_Logueo
        {
            get
            {
                return divLoguin.Visible;
            }
            set { divLoguin.Visible = value; }
        }

        public bool Mostrar_Seleccion_Sucursal
        {
            get
            {
                return divSucursal.Visible;
            }
            set { divSucursal.Visible = value; }
        }

        public bool Mostrar_Seleccion_Gimnasio
        {
            get
            {
                return divGimnasio.Visible;
            }
            set { divGimnasio.Visible = value; }
        }

        public bool Mostrar_RecuperarPass
        {
            get
            {
                return divRestablecerPass.Visible;
            }
            set { divRestablecerPass.Visible = value; }
        }

        public bool Mostrar_Div_Titulo
        {
            get
            {
                return divMensajeTitulo.Visible;
            }
            set { divMensajeTitulo.Visible = value; }
        }

        #endregion
        
        #region functions

        /// <summary>
        /// Runs in PreInit because that is the last stage where Theme and MasterPageFile may still
        /// be assigned.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSession = new ObjSession();//se instancia el objeto de de session
                ObjSession objSession_A = new ObjSession();//se instancia el objeto de de session
                // objSession_A is the ObjSession kept under the "Tema" session key. Its
                // TemaSession is used only in the no-Id branch, when the selected theme is
                // Tema_DralaTix.
                objSession_A = (ObjSession)new Page().Session["Tema"]; //se envia al objeto de session la session de tema

                // Without an Id the theme comes from Seleccionar_Tema, and any value other than
                // Tema_DralaTix is replaced by Tema_General.
                if (Request.QueryString["Id"] == null)
                {
                    this.Theme = objSession.Seleccionar_Tema();
                    if (this.Theme != "Tema_DralaTix")
                    {
                        this.Theme = "Tema_General";
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                    else
                    {
                        //permite asignar el tema del clinte.
                        this.Theme = objSession_A.TemaSession;
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                }
                else
                {
                    // Asignar_Tema is given the gym code first, so Seleccionar_Tema then reflects
                    // that gym. The result is reduced to one of two themes, and both branches end
                    // up with the same master page.
                    objSession.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    this.Theme = objSession.Seleccionar_Tema() != "Tema_DralaTix" ? "Tema_General" : "Tema_DralaTix";
                    if (this.Theme == "Tema_DralaTix")
                    {
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                    else
                    {
                        this.MasterPageFile = "~/master pages/Cliente.master";
                    }
                }
            }
            catch (Exception)
            {
                // Any exception above, such as a non-numeric Id or a missing "Tema" object, lands
                // here. The theme comes from a fresh ObjSession and the master page stays as
                // declared.
                ObjSession objSession = new ObjSession();
                this.Theme = objSession.Seleccionar_Tema();
            }
        }

        /// <summary>
        /// The checks for Cliente, Empresa and Admin run in that order, and both Empresa and Admin
        /// go to the Empresa area. Redirect(..., false) does not stop execution, so each return is
        /// what keeps the rest of the load from running.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {                
                if (Session["Cliente"] != null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
                    return;
                }

                if (Session["Empresa"] != null)
                {
                    Response.Redirect(this.ResolveUrl("~/Empresa/Default.aspx"), false);
                    return;
                }

                if (Session["Admin"] != null)
                {
                    Response.Redirect(this.ResolveUrl("~/Empresa/Default.aspx"), false);
                    return;
                }               

                // Every load that is not redirected clears the "Channel" session value.
                HttpContext.Current.Session["Channel"] = null;
                // Writes the posted text back as the value attribute, so the field keeps what was
                // typed across postbacks such as a dropdown change. A password-mode TextBox does
                // not render its value by itself.
                txt_Password.Attributes.Add("value", txt_Password.Text);
                txt_Usuario.Focus();
                // Enter submits the login form by default. Handlers that run after Load can switch
                // this to another button.
                this.Page.Form.DefaultButton = btn_Iniciar_Sesion.UniqueID;
                // The message is cleared during Load, and event handlers run after Load, so any
                // text they set still shows in this response.
                lblMensaje.Text = "";
                if (!IsPostBack)
                {
                    // On a first request, any id other than "20" ends the session and redirects.
                    // For example, ?id=7 leads to IniciaSession.aspx?id=7, while ?id=20 continues
                    // loading this page.
                    if (Request.QueryString["id"] != null)
                    {
                        if (Request.QueryString["id"].ToString() != "20") { CerrarSession(); Response.Redirect("IniciaSession.aspx?id=" + Request.QueryString["id"].ToString()); }
                    }
                    Mostrar_SeleccionarGymYSucursal = false;
                    Mostrar_RecuperarPass = false;

                    // When an Id is present, the title panel shows that gym's name.
                    // Asignar_Nombre_Gym hides the panel again if the gym is not found.
                    if (Request.QueryString["Id"] != null)
                    {
                        Mostrar_Div_Titulo = true;
                        Asignar_Nombre_Gym(this.cdgimnasio);
                    }
                    else
                        Mostrar_Div_Titulo = false;

                }
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        #endregion

        #region EVENTS

        /// <summary>
        /// Every validation or lookup failure inside iniciarSession arrives here as an exception.
        /// Its message is shown with type 2, and the recovery flow uses type 1 for its success
        /// notice.
        /// </summary>
        protected void btn_Iniciar_Sesion_Click(object sender, EventArgs e)
        {
            try
            {
                iniciarSession();
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
       
        /// <summary>
        /// Switches to the recovery panel and clears the login fields, so Enter now triggers the
        /// recovery button.
        /// </summary>
        protected void btn_Olvido_Contraseña_Click(object sender, EventArgs e)
        {
            txt_Usuario.Text = "";
            txt_Password.Text = "";
            txt_Captcha.Text = "";
            Mostrar_Formulario_Logueo = false;
            Mostrar_RecuperarPass = true;
            txt_Correo.Focus();
            this.Page.Form.DefaultButton = btn_Recuperar_Contraseña.UniqueID;

        }
        
        /// <summary>
        /// No default-button change is needed here, because Page_Load already set it back to the
        /// login button earlier in this postback.
        /// </summary>
        protected void btn_Cancelar_Recover_Click(object sender, EventArgs e)
        {
            Mostrar_Formulario_Logueo = true;
            txt_Correo.Text = "";
            txt_Identificacion.Text = "";
            txt_Captcha_Recover.Text = "";
            Mostrar_RecuperarPass = false;
        }
        
        /// <summary>
        /// Validation runs in this order: email present, email format, identification present, then
        /// captcha. The first failure throws and is shown by the catch at the end.
        /// </summary>
        protected void btn_Recuperar_Contraseña_Click(object sender, EventArgs e)
        {
            try
            {
                Funciones funcion = new Funciones();
                // Page_Load has just reset the default button to login, so it is set again to keep
                // Enter bound to recovery while this panel stays visible.
                this.Page.Form.DefaultButton = btn_Recuperar_Contraseña.UniqueID;
                if (string.IsNullOrEmpty(txt_Correo.Text.Trim()))
                {
                    txt_Correo.Text = "";
                    txt_Correo.Focus();
                    throw new Exception("Por favor digíte el correo electrónico.");
                }

                if (!funcion.IsEmail(txt_Correo.Text.Trim()))
                {
                    txt_Correo.Focus();
                    throw new Exception("Formato de correo electrónico inválido.");
                }

                if (string.IsNullOrEmpty(txt_Identificacion.Text.Trim()))
                {
                    txt_Identificacion.Text = "";
                    txt_Identificacion.Focus();
                    throw new Exception("Por favor digíte la identificación.");
                }

                ccJoinRecover.ValidateCaptcha(txt_Captcha_Recover.Text.Trim());//valida la captca
                if (!ccJoinRecover.UserValidated)   //pregunta sí la captca es validada correctamente
                {
                    txt_Captcha_Recover.Text = "";
                    txt_Captcha_Recover.Focus();
                    throw new Exception("Las letras de la imagen no coinciden con el texto ingresado.");
                }

                EnviomailBll enviomailBll = new EnviomailBll();
                int correlativo_id = 0;
                // The entered document and the stored one both pass through extraerNumeros before
                // they are compared, so they are compared in the same normalized form.
                string identificacion = funcion.extraerNumeros(txt_Identificacion.Text.Trim()).ToString();

                // The number given to the mail body is one more than the last id, read before the
                // new record is inserted. For example, a last id of 41 gives 42.
                correlativo_id = enviomailBll.GetLastId() + 1; //se almacena el correlativo que se pondrá para restaurar la clave.

                UsuariosBll usuariosBll = new UsuariosBll();
                gim_usuarios usuario = new gim_usuarios();

                //verifica si el documento existe.
                usuario = usuariosBll.GetUsuarioByIdentificacion(identificacion);
                // The user is looked up by document first and then by email. Whichever user is
                // found must still match both the email and the document below, so one correct
                // value alone is not enough.
                if (usuario == null)                    
                    usuario = usuariosBll.GetUsuarioByUsuario(txt_Correo.Text.Trim()); //verifica si el correo existe.
                if (usuario == null)
                {
                    txt_Identificacion.Focus();
                    throw new Exception("No se encontró un usuario registrado con este documento o correo electrónico. Por favor verifique.");
                }
                // The stored and entered emails are compared exactly after trimming, which makes
                // the comparison case-sensitive.
                if (usuario.email.Trim() != txt_Correo.Text.Trim())
                {
                    txt_Correo.Focus();
                    throw new Exception("El correo ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }
                if (funcion.extraerNumeros(usuario.usu_documento.Trim()).ToString() != identificacion)
                {
                    txt_Identificacion.Focus();
                    throw new Exception("El documento ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }

                // The same token, a GUID in "N" format (32 hex digits with no hyphens), goes into
                // both the mail body and the stored record.
                gim_envio_mail envio_Mail = new gim_envio_mail();
                envio_Mail.fecha_envio = DateTime.Now;
                envio_Mail.tipo_envio = "Recuperar Password";
                envio_Mail.cdgimnasio = this.cdgimnasio;
                envio_Mail.cdcliente = usuario.usu_documento;
                envio_Mail.activo = true;
                envio_Mail.token = Guid.NewGuid().ToString("N");
                string body = "";
                EnvioMail envio = new EnvioMail();
                body = envio.Cuerpo_Correo_RecuperarPassCliente(usuario.nombre, usuario.usu_documento.ToString(), correlativo_id,Convert.ToInt32(Request.QueryString["Id"]), envio_Mail.token);
                // The record is stored before the mail is sent, so a failed send still leaves it
                // inserted with activo set to true.
                enviomailBll.Insert(envio_Mail);

                string nombre_gym = "";

                // The gym name is used as the subject prefix and stays empty if the gym or its
                // name is missing. The subject also ends with an invisible U+200F mark.
                var lstGym = new GimnasioBll();
                var objGym = lstGym.GetGymById(Convert.ToInt32(Request.QueryString["Id"]));

                if (objGym != null)
                    if (objGym.gim_nombre_gimnasio != null) 
                      nombre_gym = objGym.gim_nombre_gimnasio.Trim();

                // Enviar_Correo_Desde_Gimnasio reports success as a bool. A false result is turned
                // into the generic send error.
                if (envio.Enviar_Correo_Desde_Gimnasio(Convert.ToInt32(Request.QueryString["Id"]), usuario.email.Trim(), nombre_gym + " - Restaurar clave de acceso\u200F", body))
                {
                    lblMensaje.Text = funcion.Mostrar_Mensaje("Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de restauración de la contraseña.", 1);
                    txt_Identificacion.Text = "";
                    txt_Captcha_Recover.Text = "";
                    txt_Correo.Text = "";
                }
                else
                    throw new Exception("Ocurrió un error enviando el correo electronico. Por favor intente más tarde.");
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        
        /// <summary>
        /// The profile comes from the session value saved by iniciarSession. If that value is gone,
        /// Convert.ToInt32(null) gives 0 and registrarSesion throws its unrecognized-profile
        /// message.
        /// </summary>
        protected void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                registrarSesion(Convert.ToInt32(Session["Perfil"]));
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        
        /// <summary>
        /// Returns to the login form and clears the credentials and captcha. Session["Perfil"] is
        /// left as it is.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            txt_Usuario.Text = "";
            txt_Password.Text = "";
            txt_Captcha.Text = "";
            Mostrar_Formulario_Logueo = true;
            Mostrar_SeleccionarGymYSucursal = false;
        }
        
        /// <summary>
        /// Reloads the branches for the chosen gym and then recomputes which lists are visible.
        /// Errors are shown in lblGimnasio here rather than in lblMensaje.
        /// </summary>
        protected void ddlListaGym_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cargarSucursales(Convert.ToInt32(ddlGimnasios.SelectedValue));
                Mostrar_U_Ocultar_Seleccion();
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblGimnasio.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion
        /// <summary>
        /// The keys are nulled first, then Abandon ends the session after this request and Clear
        /// removes every item right away.
        /// </summary>
        private void CerrarSession()
        {
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            Session.Abandon();
            Session.Clear();
        }

        /// <summary>
        /// Steps must stay in this order: input checks, credential check, hiding the form, storing
        /// the profile, then loading the gyms. Each failing step throws before the later ones run.
        /// </summary>
        private void iniciarSession()
        {
            validar();
            gim_usuarios user = new gim_usuarios();
            user = validarUsuario_SYLATO(txt_Usuario.Text.Trim(), txt_Password.Text);
            Mostrar_Formulario_Logueo = false;
            Session["Perfil"] = user.usu_perfil;
            cargarGimnasios(user);
            // Profile 1 goes straight to registrarSesion without loading any gyms. Otherwise,
            // exactly one gym with one branch registers at once, while one gym with three branches
            // shows the selector with only the branch list visible.
            if (user.usu_perfil == 1 || (ddlGimnasios.Items.Count == 1 && ddlSucursales.Items.Count == 1))
                registrarSesion(user.usu_perfil);
            else
                Mostrar_U_Ocultar_Seleccion();
        }

        /// <summary>
        /// Throws on the first missing field. The captcha is checked last, so an empty user name is
        /// reported before any captcha error.
        /// </summary>
        private  void validar()
        {
            if (string.IsNullOrEmpty(txt_Usuario.Text.Trim()))
            {
                txt_Usuario.Text = "";
                txt_Usuario.Focus();
                throw new Exception("Por favor digíte el usuario.");
            }
            if (string.IsNullOrEmpty(txt_Password.Text.Trim()))
            {
                txt_Password.Text = "";
                txt_Password.Focus();
                throw new Exception("Por favor digíte la contraseña.");
            }
            ccJoin.ValidateCaptcha(txt_Captcha.Text.Trim());//valida la captca
            if (!ccJoin.UserValidated)   //pregunta sí la captca es validada correctamente
            {
                txt_Captcha.Text = "";
                txt_Captcha.Focus();
                throw new Exception("Las letras de la imagen no coinciden con el texto ingresado.");
            }
        }
        
        /// <summary>
        /// Trims both values, hashes the password with GetMD5 and looks up the pair. No match means
        /// wrong credentials, and estado must equal "Activo" exactly. Any failure clears the
        /// captcha box and passes the exception on.
        /// </summary>
        private gim_usuarios validarUsuario_SYLATO(string NombreUsuario, string Password)
        {
            try
            {
                CryptoMD5 md5 = new CryptoMD5();
                UsuariosBll usuariosBll = new UsuariosBll();
                gim_usuarios user = new gim_usuarios();
                user = usuariosBll.validarUsuario(NombreUsuario.Trim(), md5.GetMD5(Password.Trim()));
                if (user == null)
                    throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
                else
                    if (user.estado != "Activo")
                        throw new Exception("El usuario no se encuentra activo, por favor contacte su gimnasio,");
                    else
                       return user;                
            }
            catch (Exception ex)
            {
                txt_Captcha.Text = "";
                throw ex;
            }
        }
       
        /// <summary>
        /// Profile 2 lists gyms by client document and profile 3 by company-client document; any
        /// other profile throws. Binding uses the gym name as text and cdgimnasio as value, and an
        /// empty list throws. After that the branches of the first gym are loaded.
        /// </summary>
        private void cargarGimnasios(gim_usuarios usuario)
        {
            GimnasioBll gimnasioBLL = new GimnasioBll();//instancia el objeto gimnasioBD
            if (usuario.usu_perfil == 1)
                return;
            else
                if (usuario.usu_perfil == 2)
                    ddlGimnasios.DataSource = gimnasioBLL.ListadeGimnasiosPorCliente(usuario.usu_documento);
                else
                    if (usuario.usu_perfil == 3)
                        ddlGimnasios.DataSource = gimnasioBLL.ListadeGimnasiosPorEmpresaCliente(usuario.usu_documento);
                    else
                        throw new Exception("No se pudo reconocer el perfil del usuario. Por favor contacte su gimnasio.");


            ddlGimnasios.DataTextField = "gim_nombre_gimnasio";
            ddlGimnasios.DataValueField = "cdgimnasio";
            ddlGimnasios.DataBind();
            if (ddlGimnasios.Items.Count > 0)
                ddlGimnasios.SelectedIndex = 0;
            else
                throw new Exception("No se encontró ningun gimnasio para este usuario.");
            cargarSucursales(Convert.ToInt32(ddlGimnasios.SelectedValue));
        }
        
        /// <summary>
        /// The first item from llenarDDL is removed, so a list of 4 leaves 3 branches. If that
        /// leaves none, the method throws.
        /// </summary>
        private void cargarSucursales(int cdgimnasio)
        {
            SucursalesBll sucursalesBLL = new SucursalesBll();//instancia el objeto sucursalesBll
            ddlSucursales = sucursalesBLL.llenarDDL(ddlSucursales, cdgimnasio);//envía al metodo de la clase sucursalesBll
            ddlSucursales.Items.RemoveAt(0);//elimina el primer registro
            if (ddlSucursales.Items.Count > 0)
                ddlSucursales.SelectedIndex = 0;
            else
                throw new Exception("No se encontraron sucursales para este gimnasio.");
        }
        
        /// <summary>
        /// Shows the selector and makes Accept the default button. The gym list is shown only when
        /// there is more than one gym.
        /// </summary>
        private void Mostrar_U_Ocultar_Seleccion()
        {
            Mostrar_SeleccionarGymYSucursal = true;
            this.Page.Form.DefaultButton = btnAceptar.UniqueID;
            btnAceptar.Focus();
            if (ddlGimnasios.Items.Count > 1)
            {
                Mostrar_Seleccion_Gimnasio = true;
                // Preselects the gym from Id only on a non-postback request. If Id is not in the
                // list, setting SelectedValue throws and the first gym is used instead, after
                // which its branches are reloaded.
                if (this.cdgimnasio != 0 && !IsPostBack)
                {
                    try
                    {
                        ddlGimnasios.SelectedValue = this.cdgimnasio.ToString();
                    }
                    catch (Exception)
                    {
                        ddlGimnasios.SelectedIndex = 0;
                    }
                    cargarSucursales(Convert.ToInt32(ddlGimnasios.SelectedValue));
                }                
            }
            else
                Mostrar_Seleccion_Gimnasio = false;
            // The branch list is shown only when there is more than one branch to choose from.
            if (ddlSucursales.Items.Count > 1)
                Mostrar_Seleccion_Sucursal = true;
            else
                Mostrar_Seleccion_Sucursal = false;
        }
        
        /// <summary>
        /// Perfil is cleared before anything else, so a failed attempt leaves it unset and a second
        /// Accept resolves to 0. The theme is assigned from the chosen gym. Only profile 2 is
        /// registered, and the redirect happens only when registrarInicioSesion_Cliente returns
        /// true.
        /// </summary>
        private void registrarSesion(int Perfil)
        {
            RegistrarSesion registrar = new RegistrarSesion();
            Session["Perfil"] = null;
            ObjSession objSession_A = new ObjSession();
            objSession_A.Asignar_Tema(Convert.ToInt32(ddlGimnasios.SelectedValue));
            if (Perfil == 2)
            {
                if (registrar.registrarInicioSesion_Cliente(Convert.ToInt32(ddlGimnasios.SelectedValue), Convert.ToInt32(ddlSucursales.SelectedValue), txt_Usuario.Text.Trim()))
                {
                    //selecciona la pagina default y oculta el control que cargo la pagina
                    Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
                }
            }
            else
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");            
        }
       
        /// <summary>
        /// Shows the gym name in the title, or hides the title panel when no gym matches the code.
        /// </summary>
        private void Asignar_Nombre_Gym(int cdgimnasio)
        {
            GimnasioBll gimBll = new GimnasioBll();
            gim_gimnasio gim = new gim_gimnasio();
            gim = gimBll.GetGymById(cdgimnasio);
            if (gim != null)
                lblGimnasio.Text = gim.gim_nombre_gimnasio;
            else
                Mostrar_Div_Titulo = false;
        }
    }
}
