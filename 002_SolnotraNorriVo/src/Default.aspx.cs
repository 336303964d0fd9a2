/*
 * Runs the public login page. It picks the theme and master page from the optional Id query value,
 * and sends visitors who already hold a Cliente, Empresa or Admin session on to their area.
 * Otherwise it shows a login form, a password-recovery form and a gym and branch selection panel,
 * each switched on or off through the Mostrar_ properties. A login calls validar, then
 * validarUsuario_SYLATO, then cargarGimnasiosQueryString; after that it either registers the
 * session at once or shows the selection panel so that btnAceptar_Click can finish on a later
 * postback. Session["Perfil"] carries the profile between those two postbacks and is cleared
 * whenever registration starts. Recovery checks the e-mail, the document and the captcha against
 * the stored user, saves a gim_envio_mail row with a new token, and mails a body built from that
 * data.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using MSCaptcha;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Solnotra.NorriVo
{
    public partial class Default : System.Web.UI.Page
    {
        #region "Propiedades"

        /// <summary>
        /// Gym code taken from the Id query value, or 0 when Id is absent. A non-numeric Id makes
        /// Convert.ToInt32 throw FormatException, so every caller gets that exception.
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
        /// Each Mostrar_ property reads and writes the Visible flag of one server-side panel. When
        /// Visible is false, ASP.NET renders none of that panel's markup, so a hidden form is
        /// missing from the output rather than styled away.
        /// </summary>
        public bool Mostrar_SeleccionarGymYSucursal
        {
            get
            {
                return divSeleccionarGym.Visible;
            }

            set
            {
                divSeleccionarGym.Visible = value;
            }
        }

        public bool Mostrar_Formulario_Logueo
        {
            get
            {
                return divLoguin.Visible;
            }

            set
            {
                divLoguin.Visible = value;
            }
        }

        public bool Mostrar_Seleccion_Sucursal
        {
            get
            {
                return divSucursal.Visible;
            }

            set
            {
                divSucursal.Visible = value;
            }
        }

        public bool Mostrar_Seleccion_Gimnasio
        {
            get
            {
                return divGimnasio.Visible;
            }

            set
            {
                divGimnasio.Visible = value;
            }
        }

        public bool Mostrar_RecuperarPass
        {
            get
            {
                return divRestablecerPass.Visible;
            }

            set
            {
                divRestablecerPass.Visible = value;
            }
        }

        public bool Mostrar_Div_Titulo
        {
            get
            {
                return divMensajeTitulo.Visible;
            }

            set
            {
                divMensajeTitulo.Visible = value;
            }
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Theme and MasterPageFile can only be assigned in PreInit, before the control tree is
        /// built, which is why the choice is made here. The result is reduced to Tema_General
        /// unless the selected theme is exactly Tema_DralaTix.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            try
            {
                ObjSession sessionTemp = new ObjSession();
                // Reads the Tema session entry before the no-Id branch clears it, so the
                // Tema_DralaTix branch can still use its TemaSession. If the entry is missing,
                // sessionTemp is null and reading TemaSession throws, which the catch below
                // handles.
                sessionTemp = (ObjSession)new Page().Session["Tema"];

                #region "Si existe un query String"
                if (Request.QueryString["Id"] == null)
                {
                    new Page().Session["Tema"] = null;
                    Theme = session.Seleccionar_Tema();
                    if (Theme != "Tema_DralaTix")
                    {
                        Theme = "Tema_General";
                        MasterPageFile = "~/master pages/Cliente.master";
                    }
                    else
                    {
                        Theme = sessionTemp.TemaSession;
                        MasterPageFile = "~/master pages/Cliente.master";
                    }
                }
                else
                {
                    // Asignar_Tema runs before Seleccionar_Tema so that the selection follows the
                    // gym named by Id. A non-numeric Id throws here and goes to the catch.
                    session.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    Theme = session.Seleccionar_Tema() != "Tema_DralaTix" ? "Tema_General" : "Tema_DralaTix";
                    if (Theme == "Tema_DralaTix")
                        MasterPageFile = "~/master pages/Cliente.master";
                    else
                        MasterPageFile = "~/master pages/Cliente.master";
                }
                #endregion
            }

            catch (Exception)
            {
                // Fallback for any failure above. It takes Seleccionar_Tema's result without
                // reducing it to the two known themes, and it does not assign MasterPageFile.
                Theme = session.Seleccionar_Tema();
            }
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the redirects below also stop a signed-in
        /// user from posting the login form again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {

                #region Ya hay una sesión
                // Sessions are checked in the order Cliente, Empresa, Admin, and Admin also goes
                // to the Empresa area. Redirect(…, false) does not end the request, so the return
                // is what skips the rest of Page_Load.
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
                #endregion

                // A TextBox in password mode does not render its Text as the value. Copying Text
                // into the value attribute refills the field after a postback that fails, for
                // example on a wrong captcha.
                txt_Password.Attributes.Add("value", txt_Password.Text);
                txt_Usuario.Focus();
                // Enter submits the login button by default. The recovery and selection handlers
                // run after Page_Load and can replace this within the same request.
                Page.Form.DefaultButton = btn_Iniciar_Sesion.UniqueID;
                lblMensaje.Text = "";

                // Only on the first request: both secondary panels start hidden, and the title
                // panel appears only when an Id is given.
                if (!IsPostBack)
                {
                    Mostrar_SeleccionarGymYSucursal = false;
                    Mostrar_RecuperarPass = false;
                    if (Request.QueryString["Id"] != null)
                    {
                        Mostrar_Div_Titulo = true;
                        // Asignar_Nombre_Gym hides the title panel again when no gym matches the
                        // code.
                        Asignar_Nombre_Gym(this.cdgimnasio);
                    }
                    else
                        Mostrar_Div_Titulo = false;

                }
            }
            catch (Exception exc)
            {
                // Failures call Mostrar_Mensaje with code 2, and the success messages in this page
                // call it with 1.
                lblMensaje.Text = funciones.Mostrar_Mensaje(exc.Message, 2);
            }
        }

        /// <summary>
        /// Each validation or lookup problem is thrown as an exception whose Message is the
        /// user-facing text, and this catch turns it into the label.
        /// </summary>
        protected void btn_Iniciar_Sesion_Click(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                iniciarSession();
            }
            catch (Exception exc)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(exc.Message, 2);
            }
        }

        /// <summary>
        /// Switches to the recovery form and empties the login inputs. Enter then triggers the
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
            Page.Form.DefaultButton = btn_Recuperar_Contraseña.UniqueID;
        }

        /// <summary>
        /// DefaultButton is not touched here because Page_Load has already set it back to the login
        /// button earlier in this postback.
        /// </summary>
        protected void btn_Cancelar_Recover_Click(object sender, EventArgs e)
        {
            Mostrar_Formulario_Logueo = true;
            txt_Correo.Text = "";
            txt_Identificacion.Text = "";
            txt_Captcha_Recover.Text = "";
            Mostrar_RecuperarPass = false;
        }

        protected void btn_Recuperar_Contraseña_Click(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                // Set again because Page_Load reset DefaultButton to the login button earlier in
                // this postback, and the recovery form stays visible when a check below throws.
                Page.Form.DefaultButton = btn_Recuperar_Contraseña.UniqueID;
                if (string.IsNullOrEmpty(txt_Correo.Text.Trim()))
                {
                    txt_Correo.Text = "";
                    txt_Correo.Focus();
                    throw new Exception("Por favor digíte el correo electrónico.");
                }
                if (!funciones.IsEmail(txt_Correo.Text.Trim()))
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


                // The captcha is checked only after the e-mail and identification checks have
                // passed.
                ccJoinRecover.ValidateCaptcha(txt_Captcha_Recover.Text.Trim());
                if (!ccJoinRecover.UserValidated)
                {
                    txt_Captcha_Recover.Text = "";
                    txt_Captcha_Recover.Focus();
                    throw new Exception("Las letras de la imagen no coinciden con el texto ingresado.");
                }

                #region Buscar usuario
                EnviomailBll enviearMail = new EnviomailBll();
                int Contador = 0;
                // The typed document goes through extraerNumeros, and the stored document goes
                // through the same call below, so both are compared in the same form.
                string DocumentoExtraido = funciones.extraerNumeros(txt_Identificacion.Text.Trim()).ToString();
                // One past the value GetLastId returns, for example 41 when it returns 40. It is
                // passed to the mail body builder before the row is inserted.
                Contador = enviearMail.GetLastId() + 1;

                UsuariosBll BuscarUsuario = new UsuariosBll();
                gim_usuarios Usuario = new gim_usuarios();
                Usuario = BuscarUsuario.GetUsuarioByIdentificacion(DocumentoExtraido);
                #endregion
                // When no user has that document, the lookup falls back to the e-mail used as the
                // user name. In either case, both the e-mail and the document must then match the
                // user that was found.
                if (Usuario == null)
                    Usuario = BuscarUsuario.GetUsuarioByUsuario(txt_Correo.Text.Trim());
                if (Usuario == null)
                {
                    txt_Identificacion.Focus();
                    throw new Exception("No se encontró un usuario registrado con este documento o correo electrónico. Por favor verifique.");
                }
                if (Usuario.email.Trim().ToLower() != txt_Correo.Text.Trim().ToLower())
                {
                    txt_Correo.Focus();
                    throw new Exception("El correo ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }
                if (funciones.extraerNumeros(Usuario.usu_documento.Trim()).ToString() != DocumentoExtraido)
                {
                    txt_Identificacion.Focus();
                    throw new Exception("El documento ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }

                #region "Enviar Correo"
                // The row records the request: cdcliente holds the user's document, which
                // RecuperarPassword later compares with IdUsuario, and the token is a new GUID
                // written as 32 hex digits with no dashes.
                gim_envio_mail correo = new gim_envio_mail();
                correo.fecha_envio = DateTime.Now;
                correo.tipo_envio = "Recuperar Password";
                correo.cdgimnasio = this.cdgimnasio;
                correo.cdcliente = Usuario.usu_documento;
                correo.activo = true;
                correo.token = Guid.NewGuid().ToString("N");

                string htmlCorreo = "";
                AppCode.EnvioMail EnvioCorreo = new AppCode.EnvioMail();

                // Convert.ToInt32 on a missing Id string returns 0, so without Id the gym code
                // passed here is 0.
                htmlCorreo = EnvioCorreo.Cuerpo_Correo_RecuperarPass(Usuario.nombre, Usuario.usu_documento.ToString(), Contador, Convert.ToInt32(Request.QueryString["Id"]), correo.token);

                // The row is inserted before the mail is sent, so a failed send still leaves an
                // active row with its token.
                enviearMail.Insert(correo);

                string nombreGim = "";
                GimnasioBll GimUno = new GimnasioBll();
                gim_gimnasio GYM = new gim_gimnasio();
                // With no Id, the lookup uses code 0. If no gym is found, nombreGim stays empty
                // and the subject starts with " - ".
                GYM = GimUno.GetGymById(Convert.ToInt32(Request.QueryString["Id"]));
                if (GYM != null)
                {
                    if (GYM.gim_nombre_gimnasio != null)
                        nombreGim = GYM.gim_nombre_gimnasio.Trim();
                }
                if (EnvioCorreo.Enviar_Correo_Desde_Gimnasio(Convert.ToInt32(Request.QueryString["Id"]), Usuario.email.Trim(), nombreGim + " - Restaurar clave de acceso\u200F", htmlCorreo))
                {
                    // The recovery fields are cleared only after a successful send. On failure,
                    // the typed values stay for another attempt.
                    lblMensaje.Text = funciones.Mostrar_Mensaje("Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de restauración de la contraseña.", 1);
                    txt_Identificacion.Text = "";
                    txt_Captcha_Recover.Text = "";
                    txt_Correo.Text = "";
                }
                else
                    throw new Exception("Ocurrió un error enviando el correo electronico. Por favor intente más tarde.");

                #endregion
            }
            catch (Exception exc)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(exc.Message, 2);
            }
        }

        /// <summary>
        /// Second step after the selection panel. Session["Perfil"] was stored at login; if it is
        /// missing, Convert.ToInt32(null) gives 0 and registrarSesion throws the unknown-profile
        /// message.
        /// </summary>
        protected void btnAceptar_Click(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                registrarSesion(Convert.ToInt32(Session["Perfil"]));
            }
            catch (Exception exc)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(exc.Message, 2);
            }
        }

        /// <summary>
        /// Leaves the selection step, returns to an empty login form, and keeps whatever
        /// Session["Perfil"] holds.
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
        /// Reloads the branches for the newly chosen gym and recomputes which dropdowns are shown.
        /// Errors here go to lblGimnasio instead of lblMensaje.
        /// </summary>
        protected void ddlListaGym_SelectedIndexChanged(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                cargarSucursales(Convert.ToInt32(ddlGimnasios.SelectedValue));
                Mostrar_U_Ocultar_Seleccion();
            }
            catch (Exception exc)
            {
                lblGimnasio.Text = funciones.Mostrar_Mensaje(exc.Message, 2);
            }
        }

        #endregion

        #region "Metodos"

        /// <summary>
        /// Login sequence: field and captcha checks, then the credential check, then storing the
        /// profile and filling the gym and branch lists, then one of three ways to finish.
        /// </summary>
        private void iniciarSession()
        {
            try
            {
                validar();

                gim_usuarios usuario = new gim_usuarios();
                usuario = validarUsuario_SYLATO(txt_Usuario.Text.Trim(), txt_Password.Text);
                Mostrar_Formulario_Logueo = false;


                // Stored before the lists are filled so that btnAceptar_Click can read the profile
                // on the next postback if the selection panel is shown.
                Session["Perfil"] = usuario.usu_perfil;
                cargarGimnasiosQueryString(usuario);

                // Registers directly when the profile is 1 or when exactly one gym with exactly
                // one branch is listed. For example, one gym with two branches skips this: profile
                // 2 then takes its branch from its plan below, and other profiles get the
                // selection panel.
                if (usuario.usu_perfil == 1 || ((ddlGimnasios.Items.Count == 1) && ddlSucursales.Items.Count == 1))
                {
                    registrarSesion(usuario.usu_perfil);
                }
                else if (usuario.usu_perfil == 2)
                {
                    int sucursal = 0;
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll clientesbll = new ClientesBll();
                    // The client is looked up in the currently selected gym, which
                    // cargarGimnasiosQueryString set from the Id query value.
                    cliente = clientesbll.GetClienteByIdentificacionYGym(usuario.usu_documento, Convert.ToInt32(ddlGimnasios.SelectedValue));
                    if (cliente == null)
                        throw new Exception("El cliente no existe");

                    gim_planes_usuario plan = new gim_planes_usuario();
                    PlanesUsuarioBll ThePlan = new PlanesUsuarioBll();
                    // Branch priority is the current regular plan, then the current special plan,
                    // then the client's own cli_sucursal.
                    plan = ThePlan.GetPlanActualDelCliente(usuario.usu_documento, cliente.cdgimnasio);
                    if (plan == null)
                    {

                        gim_planes_usuario_especiales planEspecial = new gim_planes_usuario_especiales();
                        PlanesUsuarioEspecialBll ThePlanEspecial = new PlanesUsuarioEspecialBll();
                        planEspecial = ThePlanEspecial.GetPlanActualDelCliente(usuario.usu_documento, cliente.cdgimnasio);
                        if (planEspecial == null)
                            sucursal = Convert.ToInt32(cliente.cli_sucursal);
                        else
                            sucursal = planEspecial.plusu_sucursal;
                    }
                    else
                        sucursal = plan.plusu_sucursal;

                    // Registers with the resolved branch and ignores whatever ddlSucursales holds.
                    registrarSesionCliente(cliente.cdgimnasio, sucursal);
                }
                else
                    Mostrar_U_Ocultar_Seleccion();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Checks the user name, then the password, then the captcha, and stops at the first
        /// failure. A whitespace-only user name or password is blanked before focus moves to it.
        /// </summary>
        private void validar()
        {
            try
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

                ccJoin.ValidateCaptcha(txt_Captcha.Text.Trim());
                if (!ccJoin.UserValidated)
                {
                    txt_Captcha.Text = "";
                    txt_Captcha.Focus();
                    throw new Exception("Las letras de la imagen no coinciden con el texto ingresado.");
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// The password is trimmed and hashed with GetMD5 before the lookup. RecuperarPassword
        /// stores new passwords the same way, and both sides must stay in step for logins to match.
        /// </summary>
        private gim_usuarios validarUsuario_SYLATO(string NombreUsuario, string Password)
        {
            try
            {
                CryptoMD5 crypt = new CryptoMD5();
                UsuariosBll usuariobll = new UsuariosBll();
                gim_usuarios usuario = new gim_usuarios();
                usuario = usuariobll.validarUsuario(NombreUsuario.Trim(), crypt.GetMD5(Password.Trim()));
                if (usuario == null)
                    throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
                // The account state must be exactly "Activo"; the comparison is case-sensitive.
                if (usuario.estado != "Activo")
                    throw new Exception("El usuario no se encuentra activo, por favor contacte su gimnasio,");
                return usuario;
            }
            catch (Exception exc)
            {
                // The captcha text is cleared on any credential failure, so the next attempt needs
                // a new captcha entry.
                txt_Captcha.Text = "";
                throw exc;
            }
        }

        /// <summary>
        /// Same binding as cargarGimnasiosQueryString, except that it selects the first gym instead
        /// of the one from the Id query value. Profile 1 returns with the lists unbound, and any
        /// profile other than 1, 2 or 3 throws.
        /// </summary>
        private void cargarGimnasios(gim_usuarios usuario)
        {
            try
            {
                GimnasioBll gimnasioBll = new GimnasioBll();
                if (usuario.usu_perfil == 1)
                    return;
                else if (usuario.usu_perfil == 2)
                    ddlGimnasios.DataSource = gimnasioBll.ListadeGimnasiosPorCliente(usuario.usu_documento);
                else if (usuario.usu_perfil == 3)
                    ddlGimnasios.DataSource = gimnasioBll.ListadeGimnasiosPorEmpresaCliente(usuario.usu_documento);
                else
                    throw new Exception("No se pudo reconocer el perfil del usuario. Por favor contacte su gimnasio.");
                ddlGimnasios.DataTextField = "gim_nombre_gimnasio";
                ddlGimnasios.DataValueField = "cdgimnasio";
                ddlGimnasios.DataBind();

                if (ddlGimnasios.Items.Count > 0)
                {
                    ddlGimnasios.SelectedIndex = 0;
                }
                else
                    throw new Exception("No se encontró ningun gimnasio para este usuario.");

                cargarSucursales(Convert.ToInt32(ddlGimnasios.SelectedValue));
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Profile 1 returns with both lists unbound. Profile 2 lists the client's gyms, profile 3
        /// lists those of the company client, and any other profile throws. The gym from Id is then
        /// selected, and its branches are loaded.
        /// </summary>
        private void cargarGimnasiosQueryString(gim_usuarios usuario)
        {
            try
            {
                GimnasioBll gimnasioBll = new GimnasioBll();
                if (usuario.usu_perfil == 1)
                    return;
                else if (usuario.usu_perfil == 2)
                    ddlGimnasios.DataSource = gimnasioBll.ListadeGimnasiosPorCliente(usuario.usu_documento);
                else if (usuario.usu_perfil == 3)
                    ddlGimnasios.DataSource = gimnasioBll.ListadeGimnasiosPorEmpresaCliente(usuario.usu_documento);
                else
                    throw new Exception("No se pudo reconocer el perfil del usuario. Por favor contacte su gimnasio.");
                ddlGimnasios.DataTextField = "gim_nombre_gimnasio";
                ddlGimnasios.DataValueField = "cdgimnasio";
                ddlGimnasios.DataBind();

                if (ddlGimnasios.Items.Count > 0)
                {
                    // Selects the gym named in the link. An Id value that is not in the bound list
                    // makes SelectedValue throw, which surfaces as the login error.
                    ddlGimnasios.SelectedValue = Request.QueryString["Id"];
                }
                else
                    throw new Exception("No se encontró ningun gimnasio para este usuario.");

                cargarSucursales(Convert.ToInt32(ddlGimnasios.SelectedValue));
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Refills ddlSucursales with llenarDDL and then drops its first entry. The count check
        /// applies to what remains: for example, three entries become two, and a branch choice will
        /// be offered.
        /// </summary>
        private void cargarSucursales(int cdgimnasio)
        {
            try
            {
                SucursalesBll sucursalBll = new SucursalesBll();
                ddlSucursales = sucursalBll.llenarDDL(ddlSucursales, cdgimnasio);
                ddlSucursales.Items.RemoveAt(0);

                if (ddlSucursales.Items.Count > 0)
                {
                    ddlSucursales.SelectedIndex = 0;
                }
                else
                    throw new Exception("No se encontraron sucursales para este gimnasio.");
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Shows the selection panel and makes Enter trigger Aceptar. The gym dropdown appears only
        /// when more than one gym is listed, and the branch dropdown only when more than one branch
        /// remains.
        /// </summary>
        private void Mostrar_U_Ocultar_Seleccion()
        {
            try
            {
                Mostrar_SeleccionarGymYSucursal = true;
                Page.Form.DefaultButton = btnAceptar.UniqueID;
                btnAceptar.Focus();

                if (ddlGimnasios.Items.Count > 1)
                {
                    Mostrar_Seleccion_Gimnasio = true;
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

                if (ddlSucursales.Items.Count > 1)
                    Mostrar_Seleccion_Sucursal = true;
                else
                    Mostrar_Seleccion_Sucursal = false;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// The local ObjSession is named Session and hides Page.Session, which is why the page
        /// session is reached through this.Session. Profile 2 registers as a client and goes to
        /// Cliente, profile 3 registers as a company client and goes to ListaBeneficiarios, and any
        /// other profile throws.
        /// </summary>
        private void registrarSesion(int Perfil)
        {
            ObjSession Session = new ObjSession();
            RegistrarSesion registro = new RegistrarSesion();
            this.Session["Perfil"] = null;
            Session.Asignar_Tema(Convert.ToInt32(ddlGimnasios.SelectedValue));
            if (Perfil == 2)
            {
                if (registro.registrarInicioSesion_Cliente(Convert.ToInt32(ddlGimnasios.SelectedValue), Convert.ToInt32(ddlSucursales.SelectedValue), txt_Usuario.Text.Trim()))
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
                }
                else
                {

                }
            }
            else if (Perfil == 3)
            {
                if (registro.registrarInicioSesion_EmpresaCliente(Convert.ToInt32(ddlGimnasios.SelectedValue), Convert.ToInt32(ddlSucursales.SelectedValue), txt_Usuario.Text.Trim()))
                {
                    Response.Redirect(this.ResolveUrl("~/Empresa/ListaBeneficiarios.aspx"), false);
                }
                else
                {

                }
            }
            else
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
        }

        /// <summary>
        /// Client-only registration with an explicit gym and branch. Unlike registrarSesion, a
        /// failed registration here throws a message.
        /// </summary>
        private void registrarSesionCliente(int cdgimnasio, int sucursal)
        {
            ObjSession Session = new ObjSession();
            RegistrarSesion registro = new RegistrarSesion();
            this.Session["Perfil"] = null;
            Session.Asignar_Tema(cdgimnasio);

            if (registro.registrarInicioSesion_Cliente(cdgimnasio, sucursal, txt_Usuario.Text.Trim()))
            {
                Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
            }
            else
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
        }

        /// <summary>
        /// Shows the gym's name in the title, or hides the title panel when no gym matches.
        /// </summary>
        private void Asignar_Nombre_Gym(int cdgimnasio)
        {
            GimnasioBll GymnasioBll = new GimnasioBll();
            gim_gimnasio gym = new gim_gimnasio();
            gym = GymnasioBll.GetGymById(cdgimnasio);
            if (gym != null)
                lblGimnasio.Text = gym.gim_nombre_gimnasio;
            else
                Mostrar_Div_Titulo = false;
        }

        #endregion

    }
}
