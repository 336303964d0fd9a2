/*
 * Handles customer sign-in, self-registration and password recovery for a gym's shop pages. On
 * first load, Page_Load can sign a customer in from query-string values. It does so only when a
 * SHA-1 of user, current hour and stored password hash equals the all value. Static WebMethods
 * serve script calls, and most create a fresh page instance to reach an instance method for
 * password login, social-network login, registration by mailed link, mail recovery or
 * security-question recovery. The login paths share one sequence: validate the user, find the
 * client in the gym, pick a branch from the current plan, the special plan or the client record,
 * then register the session through RegistrarSesion. Security questions span two calls joined by a
 * Session key per identification, and registration spans three calls joined by the envio record id
 * carried in the mailed link.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro
{
     /// <summary>
     /// Kept state lives in Session entries only: Empresa, Channel, Perfil, Cliente, the
     /// PreguntasSeguridad keys and the keys CerrarSession clears. Apart from the logo control, the
     /// class has no other field.
     /// </summary>
     public class ShopIniciodeSesion : System.Web.UI.Page
    {
        protected Image imgLogoEmpresa;

        /// <summary>
        /// Does its work only on the first request; postbacks skip everything. Any exception raised
        /// by the steps below ends in the catch, which shows its message through the client-side
        /// abrirError function.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Default logo URL is the request's scheme, host and port plus the application path,
            // e.g. an application at /app gives <authority>/app/images/Maquinas/noPhoto.jpg.
            string logo = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg";


            try
            {
                if (!this.IsPostBack)
                {
                    if (Request.QueryString["id"] != null)
                    {
                        // The id is parsed directly with int.Parse here, so text such as 12a
                        // throws a FormatException that lands in the catch. The gym code further
                        // down instead passes id through fc.extraerNumeros.
                        Solnotra.NorriVo.AppCode.RegistrarSesion cn_sesion = new AppCode.RegistrarSesion();
                        cn_sesion.registrarInicioSesion_Empresa(int.Parse(Request.QueryString["id"].ToString().Trim()));
                        global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                        // Reads whatever ObjSession the session holds under Empresa after the
                        // registration call; the instance created on the line above is simply
                        // replaced by the cast result, which may be null.
                        objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empresa"];

                        if (objSession != null)
                        {
                            // With a company in session, the logo path switches to that company's
                            // URLImagen under /images/Gimnasios/.
                            logo = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + objSession.URLImagen;

                        }
                    }
                    string User = "";
                    string Pwd = "";
                    int gym = 0;
                    // Autenticacion starts true, and each missing or empty parameter among iden,
                    // key, id and all clears it. Sign-in runs only when all four are present; a
                    // missing one raises no error.
                    bool Autenticacion = true;
                    if (Request.QueryString["iden"] == null || Request.QueryString["iden"] == "")
                    {
                        Autenticacion = false;
                    }
                    else
                    {
                        User = Request.QueryString["iden"].ToString();
                    }
                    if (Request.QueryString["key"] == null || Request.QueryString["key"] == "")
                    {
                        Autenticacion = false;
                    }
                    else
                    {

                        Pwd = Request.QueryString["key"].ToString();
                    }

                    // Channel is cleared on every first load, whether or not sign-in follows.
                    Session["Channel"] = null;

                    if (this.Request.QueryString["id"] == null || this.Request.QueryString["id"] == "")
                    {
                        Autenticacion = false;
                    }
                    else
                    {
                        AppCode.Funciones fc = new AppCode.Funciones();
                        String id = this.Request.QueryString["id"].ToString();
                        // The gym code is the int conversion of whatever fc.extraerNumeros returns
                        // for the raw id.
                        gym = Convert.ToInt32(fc.extraerNumeros(id));

                    }
                    /////////////INICIO EXTRAER COMBINACIÓN//////////////
                    string all = "";
                    // all carries the signature compared below.
                    if (Request.QueryString["all"] == null || Request.QueryString["all"] == "")
                    {
                        Autenticacion = false;
                    }
                    else
                    {
                       all = Request.QueryString["all"].ToString();
                    }

                    //////////////FIN EXTRAER COMBINACIÓN///////////////
                    if (Autenticacion == true)
                    {
                        CryptoMD5 crypto = new CryptoMD5();
                        DataTable Dt = new DataTable();
                        UsuariosBll UsuariosBll = new UsuariosBll();
                        global::NorriVo.Core.DAL.gim_usuarios Users = new global::NorriVo.Core.DAL.gim_usuarios();
                        // The query-string password is hashed with CryptoMD5 and looked up
                        // together with user and gym by validarUsuarioCliente. No matching row
                        // throws, and the catch shows the message.
                        string pwdmd5 = crypto.GetMD5(Pwd);
                        Dt = UsuariosBll.validarUsuarioCliente(User, pwdmd5, gym);

                        if (Dt.Rows.Count > 0)
                        {
                            // Only the stored password hash is taken from the row; it is the
                            // secret part of the signature checked below.
                            Users.usu_contrasena = Dt.Rows[0]["usu_contrasena"].ToString();
                        }
                        else
                        {
                            throw new Exception("No se encontró usuario con esta identificación");
                        }

                        string claveseguridad = Users.usu_contrasena;
                        Solnotra.NorriVo.AppCode.Pagos.Autenticacion autenticacion = new Solnotra.NorriVo.AppCode.Pagos.Autenticacion();
                        // The expected signature is SHA-1 over the user, the server's current hour
                        // as ten digits (yyyyMMddHH) and the stored hash. Because the stamp moves
                        // every hour, a value in all matches only while the server clock is in the
                        // hour it was made for. The == comparison is ordinal and case-sensitive,
                        // so the caller's hex casing must equal getSHA1's output.
                        string msj_sha1 = User + DateTime.Now.ToString("yyyyMMddHH") + claveseguridad;
                        string sha1_Parametro = autenticacion.getSHA1(msj_sha1);
                        if (sha1_Parametro == all)
                        {
                           // On a signature mismatch nothing happens: no message is shown and no
                           // session starts.
                           iniciarSession(User, Pwd.Trim(), gym);
                        }
                        

                    }
                }
            }
            catch (Exception ex)
            {
                // The message is JavaScript-string-encoded before it is placed in the script
                // literal, so quotes and line breaks in it stay inside the string.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                
            }
        }
        /// <summary>
        /// Looks up the user by trimmed name, the hash of the trimmed password and the gym, and
        /// copies the first row into a gim_usuarios. It then requires estado to equal Activo.
        /// Errors raised here are not rethrown: they become a startup script that closes the
        /// loading modal and opens the error. The object is returned in every case, and callers
        /// test usu_usuario themselves.
        /// </summary>
        private global::NorriVo.Core.DAL.gim_usuarios validarUsuario_SYLATO(string NombreUsuario, string Password, int cdgimnasio)
        {
            global::NorriVo.Core.DAL.gim_usuarios objUsuario = new global::NorriVo.Core.DAL.gim_usuarios();
            try
            {
                DataTable Dt = new DataTable();
                CryptoMD5 crypto = new CryptoMD5();
                UsuariosBll UsuariosBll = new UsuariosBll(cdgimnasio);

                Dt = UsuariosBll.validarUsuarioCliente(NombreUsuario.Trim(), crypto.GetMD5(Password.Trim()), cdgimnasio);
                if (Dt.Rows.Count > 0)
                {
                    objUsuario.email = Dt.Rows[0]["email"] == null ? "" : Dt.Rows[0]["email"].ToString();
                    objUsuario.estado = Dt.Rows[0]["estado"] == null ? "" : Dt.Rows[0]["estado"].ToString();
                    objUsuario.nombre = Dt.Rows[0]["nombre"] == null ? "" : Dt.Rows[0]["nombre"].ToString();
                    objUsuario.usu_documento = Dt.Rows[0]["usu_documento"] == null ? "" : Dt.Rows[0]["usu_documento"].ToString();
                    objUsuario.usu_perfil = Dt.Rows[0]["usu_perfil"] == null ? 2 : int.Parse(Dt.Rows[0]["usu_perfil"].ToString());
                    objUsuario.usu_usuario = Dt.Rows[0]["usu_usuario"] == null ? "" : Dt.Rows[0]["email"].ToString();
                    objUsuario.claveTemporal = Convert.ToBoolean(Dt.Rows[0]["claveTemporal"] == null ? "" : Dt.Rows[0]["claveTemporal"].ToString());

                }
                // This test relies on usu_usuario being assigned only inside the row branch above.
                if (objUsuario.usu_usuario == null)
                {

                    throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
                }
                // The status comparison is exact and case-sensitive, so activo, or Activo followed
                // by a space, does not pass.
                if (objUsuario.estado != "Activo")
                {
                    
                    throw new Exception("El usuario no se encuentra activo, por favor contacte su gimnasio,");
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:cerrarLoadingModal(); abrirError('Error','" + ex.Message + "');", true);
                
            }

            return objUsuario;
        }
        /// <summary>
        /// Used by the query-string sign-in. It validates the credentials, stores the profile,
        /// finds the client for this identification and gym, and picks the branch to sign in to.
        /// Failures, including a missing client or a failed session registration, show as an error
        /// script and leave the page as it is.
        /// </summary>
        private void iniciarSession(string User, string Pwd, int cdgimnasio)
        {
            try
            {
                global::NorriVo.Core.DAL.gim_usuarios Users = new global::NorriVo.Core.DAL.gim_usuarios();
                Users = validarUsuario_SYLATO(User, Pwd, cdgimnasio);

                // Perfil is stored before the check for a found user, and registrarSesionCliente
                // clears it again before registering the session.
                Session["Perfil"] = Users.usu_perfil;
                
                if (Users.usu_usuario != null)
                {
                    int sucursal = 0;
                    gim_clientes obj = new gim_clientes();
                    ClientesBll ClientesBll = new ClientesBll();
                    obj = ClientesBll.GetClienteByIdentificacionYGym(Users.usu_documento, cdgimnasio);
                    if (obj == null)
                    {
                        throw new Exception("El cliente no existe");
                    }
                    gim_planes_usuario plan_cliente = new gim_planes_usuario();
                    PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
                    // The branch falls through three sources: the current plan's plusu_sucursal,
                    // else the current special plan's plusu_sucursal, else the client's own
                    // cli_sucursal. For example, a client with no current plan but a special plan
                    // at branch 3 signs in to branch 3.
                    plan_cliente = PlanesUsuarioBll.GetPlanActualDelCliente(Users.usu_documento, obj.cdgimnasio);
                    if (plan_cliente == null)
                    {

                        gim_planes_usuario_especiales plan_cliente_especiales = new gim_planes_usuario_especiales();
                        PlanesUsuarioEspecialBll PlanesUsuarioEspecialBll = new PlanesUsuarioEspecialBll();
                        plan_cliente_especiales = PlanesUsuarioEspecialBll.GetPlanActualDelCliente(Users.usu_documento, obj.cdgimnasio);
                        if (plan_cliente_especiales == null)
                        {
                            sucursal = Convert.ToInt32(obj.cli_sucursal);
                        }
                        else
                        {
                            sucursal = plan_cliente_especiales.plusu_sucursal;
                        }
                    }
                    else
                    {
                        sucursal = plan_cliente.plusu_sucursal;
                    }
                    registrarSesionCliente(obj.cdgimnasio, sucursal, User);
                }
               
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);
            }
        }
        /// <summary>
        /// Starts mail-based password recovery. The user is found by the identification passed
        /// through fc.extraerNumeros, or failing that by the email used as a username. The stored
        /// email (trimmed, case-insensitive) must then match what was entered, and so must the
        /// stored document after the same fc.extraerNumeros transform. Only then is a recovery
        /// record stored with a fresh token and the mail sent. It returns the message for the page,
        /// and every failure throws.
        /// </summary>
        public string RecuperarContraseña(string User, string email, int cdgimnasio)
        {
            GimnasioBll GimBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gimnasio = GimBll.GetGymById(cdgimnasio);
            // The gym name prefixes the mail subject; a missing gym or a null name leaves it
            // empty, so the subject then starts with " - ".
            var nombreGym = "";
            if (gimnasio != null)
            {
                if (gimnasio.gim_nombre_gimnasio != null)
                {
                    nombreGym = gimnasio.gim_nombre_gimnasio.Trim();
                }
            }
            int IdEnvio = 0;
            Solnotra.NorriVo.AppCode.Funciones fc = new AppCode.Funciones();
            var documento = fc.extraerNumeros(User.Trim()).ToString();
            EnviomailBll mails = new EnviomailBll(cdgimnasio);
            // IdEnvio is the last stored envio id plus one, e.g. 41 gives 42, and it goes into the
            // mail body together with the token.
            IdEnvio = Convert.ToInt32(mails.GetLastId()) + 1;
            gim_usuarios usuario = new gim_usuarios();
            UsuariosBll users = new UsuariosBll(cdgimnasio);
            usuario = users.GetUsuarioByIdentificacion(documento);
            if (usuario == null)
            {
                usuario = users.GetUsuarioByUsuario(email.Trim());
            }
            if (usuario == null)
            {
                throw new Exception("No se encontró un usuario registrado con este documento o correo electrónico. Por favor verifique.");
            }
            // Case and surrounding spaces are ignored on both sides of the email comparison.
            if (usuario.email.Trim().ToLower() != email.Trim().ToLower())
            {
                throw new Exception("El correo ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
            }
            if (fc.extraerNumeros(usuario.usu_documento.Trim()).ToString() != documento)
            {
                throw new Exception("El documento ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
            }
            

            gim_envio_mail dt = new gim_envio_mail();
            dt.fecha_envio = DateTime.Now;
            dt.tipo_envio = "Recuperar Password";
            dt.cdgimnasio = cdgimnasio;
            dt.cdcliente = usuario.usu_documento;
            dt.activo = true;
            // The token is a new GUID written as 32 hex digits without hyphens (format N). It is
            // stored on the record and passed into the mail body.
            dt.token = Guid.NewGuid().ToString("N");
            string MyCuerpo = "";

            Solnotra.NorriVo.AppCode.EnvioMail mail = new AppCode.EnvioMail();
            MyCuerpo = mail.Cuerpo_Correo_RecuperarPassCliente(usuario.nombre, usuario.usu_documento.ToString(), IdEnvio, cdgimnasio, dt.token);

            // The record is inserted before the send. When the send reports false, the record
            // stays stored and the caller gets the exception below.
            mails.Insert(dt);
            if (mail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, usuario.email.Trim(), nombreGym + " - Restaurar clave de acceso\u200F", MyCuerpo))
            {

                String Message = "Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de restauración de la contraseña. <br/> Si no encuentra el email enviado en la bandeja de entrada, por favor revise la carpeta SPAM o Correo No deseado";
                return Message;

            }
            else
            {
                throw new Exception("Ocurrió un error enviando el correo electronico. Por favor intente más tarde.");
            }
            
        }
        /// <summary>
        /// Signs in through registrarInicioSesion_ClienteGimsoft with gym and user. On success it
        /// redirects to the customer home page, carrying the page's own id query value along. A
        /// false result does nothing, and exceptions become an error script.
        /// </summary>
        private void registrarSesion(string User, int cdgimnasio)
        {
            try
            {
                Solnotra.NorriVo.AppCode.RegistrarSesion cn_sesion = new AppCode.RegistrarSesion();
                Session["Perfil"] = null;
                if (cn_sesion.registrarInicioSesion_ClienteGimsoft(cdgimnasio, User))
                {

                    string home = "Principal.aspx";


                    if (Request.QueryString["id"] != null)
                    {
                        home = home + "?id=" + Request.QueryString["id"].ToString();
                    }

                      // Passing false to Response.Redirect keeps ASP.NET from ending the response
                      // with a ThreadAbortException, so the rest of the request still runs after
                      // the redirect is set.
                      Response.Redirect(this.ResolveUrl("~/Cliente/Principal/" + home), false);                    

                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);
            }
        }
        private void RecordarCredenciales(TextBox User, TextBox Pwd)
        {

            HttpCookie cookie = new HttpCookie("RecordarCredencial");
            DateTime now = DateTime.Now;
            now = now.AddDays(30);
            cookie.Values.Add("User", User.Text.Trim());
            cookie.Values.Add("Pwd", Pwd.Text.Trim());
            cookie.Expires = now;
            Response.Cookies.Add(cookie);
        }
        /// <summary>
        /// Applies the gym's theme through ObjSession.Asignar_Tema, then registers the client
        /// session for gym, branch and trimmed user. Unlike registrarSesion, a false result throws,
        /// and iniciarSession turns that exception into its error script.
        /// </summary>
        private void registrarSesionCliente(int cdgimnasio,int sucursal, string user)
        {
            Solnotra.NorriVo.AppCode.RegistrarSesion cn_sesion = new AppCode.RegistrarSesion();
            Session["Perfil"] = null;
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession.Asignar_Tema(cdgimnasio);

                if (cn_sesion.registrarInicioSesion_Cliente(cdgimnasio, sucursal, user.Trim()))
                {

                    string home = "Principal.aspx";


                    // Only the id value from the current query string is forwarded; for example,
                    // ?id=7 gives Principal.aspx?id=7.
                    if (Request.QueryString["id"] != null)
                    {
                        home = home + "?id=" + Request.QueryString["id"].ToString();
                    }

                   

                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/" + home), false);
                   

                }
            else
            {
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
            }
        }
        /// <summary>
        /// Returns exactly what ObjSession.terminoRegistro reports for this identification and gym.
        /// </summary>
        private bool validarRegistro(string identificacion , int cdgimnasio)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();

            if (objSession.terminoRegistro(identificacion, cdgimnasio))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// A null gim_urlRegistro comes back as an empty string, so callers only need to test for
        /// empty.
        /// </summary>
        private string getUrlRegistro(int cdgimnasio)
        {
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll GimnasioBll = new GimnasioBll();
            gimnasio = GimnasioBll.GetGymById(cdgimnasio);
            return gimnasio.gim_urlRegistro == null ? "": gimnasio.gim_urlRegistro;
        }
        /// <summary>
        /// Checks, in this order, that a gym was given, that the id is not blank, that a client
        /// exists for it in that gym, and that the client has a non-blank email accepted by
        /// fc.IsEmail. Each failure throws with the message meant for the person registering;
        /// success returns nothing.
        /// </summary>
        private void validarCreacionIdRegistro(string id , int cdgimnasio)
        {
            global::NorriVo.Core.BLL.ClientesBll ClienteBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            if (cdgimnasio == 0)
            {
                throw new Exception("Por favor Ingrese desde su gimnasio");
            }
            if (string.IsNullOrEmpty(id.Trim()))
            {
                throw new Exception("Por favor digite su identificación.");
            }
            gim_clientes cliente = new gim_clientes();

           

            cliente = ClienteBll.GetClienteByIdentificacionYGym(id.Trim().ToString(), cdgimnasio);
            if (cliente == null)
            {
                throw new Exception("No existe un cliente registrado con esta identificación.");
            }
            if (string.IsNullOrEmpty(cliente.cli_mail.Trim()))
            {
                throw new Exception("No posee una dirección de correo electrónico registrada, por favor acerquese a su gimnasio.");
            }
            AppCode.Funciones Fc = new AppCode.Funciones();
            if (!Fc.IsEmail(cliente.cli_mail))
            {
                throw new Exception("Su dirección de correo electrónico registrada es invalida, por favor acerquese a su gimnasio.");
            }
        }
        /// <summary>
        /// Checks the registration form. The id, password and confirmation must be non-blank, and
        /// the password and confirmation must match after trimming. The envio record named by
        /// registro must exist and belong to the same identification, with both sides trimmed. It
        /// returns true when everything passes and throws on the first failure.
        /// </summary>
        private bool validar(string id , string clave , string claveconf, int cdgimnasio, int registro)
        {
            
            if (string.IsNullOrEmpty(id.Trim()))
            {
                throw new Exception("Por favor ingrese su identificación.");
            }
            if (string.IsNullOrEmpty(clave.Trim()))
            {
                throw new Exception("Por favor ingrese la contraseña.");
            }
            if (string.IsNullOrEmpty(claveconf.Trim()))
            {
                throw new Exception("Por favor confirme la contraseña.");
            }
            // Both sides are trimmed, so values differing only by edge spaces count as equal; the
            // comparison is otherwise case-sensitive.
            if (!clave.Trim().Equals(claveconf.Trim()))
            {
                throw new Exception("Las contraseñas no coinciden.");
            }
            EnviomailBll MailBll = new EnviomailBll(cdgimnasio);
            gim_envio_mail mail = new gim_envio_mail();
            mail = MailBll.GetById(registro);
            if (mail == null)
            {
                throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");
            }
            if (mail.cdcliente.Trim() != id.Trim())
            {
                throw new Exception("La identificación ingresada no corresponde con la solicitud de registro.");
            }

            return true;
        }
        /// <summary>
        /// Builds the HTML body of the account-validation mail. It uses the gym's "Inicio de
        /// creación de cuenta" template when one is returned and a built-in text otherwise. Either
        /// way, the link points at IniciaSession.aspx with IdRegistro and the gym id.
        /// </summary>
        public string Cuerpo_Correo_RegistroModulo(string NombreCliente, int IdRegistro , int cdgimnasio)
        {
            FormatoCorreoBll formatoCorreoBll = new FormatoCorreoBll(cdgimnasio);
            string Mywhere = formatoCorreoBll.GetCuerpoFormato("Inicio de creación de cuenta", cdgimnasio);

            string urlLink = "";


            // The link joins the path app setting with //Cliente/... as written; e.g. IdRegistro
            // 42 and gym 7 give <path>//Cliente/Principal/IniciaSession.aspx?IdRegistro=42&id=7.
            urlLink = System.Configuration.ConfigurationManager.AppSettings["path"] + "//Cliente/Principal/IniciaSession.aspx?IdRegistro=" + IdRegistro + "&id=" + cdgimnasio;
            // Only an exactly empty template takes the built-in text below.
            if (Mywhere != "")
            {
                // Each placeholder is replaced in three spellings: as written, all lower case and
                // all upper case, e.g. ##NombreCliente##, ##nombrecliente## and ##NOMBRECLIENTE##.
                // Mixed spellings such as ##Nombrecliente## stay in the text.
                Mywhere = Mywhere.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                Mywhere = Mywhere.Replace("##Url##", "<a href='" + urlLink + "'> este enlace</a><br/>").Replace("##Url##".ToLower(), "<a href='" + urlLink + "'> este enlace</a> <br/>").Replace("##Url##".ToUpper(), "<a href='" + urlLink + "'> este enlace</a> <br/>");
            }
            else
            {
                Mywhere = "Hola " + NombreCliente.Trim() + "!!! <br/>";
                Mywhere += "Has iniciado un proceso de validación de la cuenta, por favor sigue";
                Mywhere += "<a href='" + urlLink + "'> este enlace</a> <br/>";
                Mywhere += "<b/>Para crear tu contraseña <b/> y así poder ingresar al aplicativo <br/>";
                Mywhere += "Muchas gracias.<br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/> ";
            }

            return Mywhere;
        }
        /// <summary>
        /// First step of self-registration. It validates the identification and reloads the client.
        /// It then mails the validation link built by Cuerpo_Correo_RegistroModulo, with IdEnvio as
        /// the link's IdRegistro, and stores a Registro envio record for the client. It returns the
        /// confirmation message, and validation failures throw.
        /// </summary>
        public string RegistrarIdRegistro(string id, int cdgimnasio)
        {
            validarCreacionIdRegistro(id, cdgimnasio);
            global::NorriVo.Core.BLL.ClientesBll ClienteBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            gim_clientes cliente = new gim_clientes();

            

            cliente = ClienteBll.GetClienteByIdentificacionYGym(id.Trim().ToString(), cdgimnasio);
            if (cliente == null)
            {
                throw new Exception("No existe un cliente registrado con esta identificación.");
            }
            else
            {
                string nombreGym = "";
                GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
                gim_gimnasio gim = gimBll.GetGymById(cdgimnasio);
                if (gim != null)
                {
                    if (gim.gim_nombre_gimnasio != null)
                    {
                        nombreGym = gim.gim_nombre_gimnasio.Trim();
                    }
                }
                gim_envio_mail mail = new gim_envio_mail();
                mail.activo = true;
                mail.cdcliente = cliente.cli_identifi;
                mail.cdgimnasio = cliente.cdgimnasio;
                mail.fecha_envio = DateTime.Now;
                mail.tipo_envio = "Registro";
                EnviomailBll mails = new EnviomailBll(cdgimnasio);
                // IdEnvio is the last envio id plus one. The mailed link carries it, and
                // ValidarIdRegistro and Registrar later look the record up by that number.
                int IdEnvio = Convert.ToInt32(mails.GetLastId()) + 1;
                Solnotra.NorriVo.AppCode.EnvioMail mail_model = new AppCode.EnvioMail();
                mail_model.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail.Trim(), nombreGym + " - Validación de su cuenta", Cuerpo_Correo_RegistroModulo(cliente.cli_nombres, IdEnvio, cdgimnasio));
                // The send call comes before Insert, and both use values fixed before either runs.
                mails.Insert(mail);
                return "Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de registro";

            }
        }
        /// <summary>
        /// Final step of self-registration, reached from the mailed link. After validar, it
        /// requires the client, no existing user with the client's email or identification
        /// according to fc.existeUsuario_SYLATO, the gym and the envio record. It then creates an
        /// active user whose login is the client's email, marks the record through changeEstado,
        /// records a registration step and mails a welcome message.
        /// </summary>
        public string Registrar(string id, int cdgimnasio, int registro, string contrasena, string contrasena_conf)
        {
            if (validar(id, contrasena, contrasena_conf, cdgimnasio, registro) == false)
            {
                throw new Exception("No se puede registrar...");
            }
            global::NorriVo.Core.BLL.ClientesBll ClienteBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            gim_clientes cliente = new gim_clientes();
            
            global::NorriVo.Core.BLL.PasosRegistroBll PasosRegistroBll = new global::NorriVo.Core.BLL.PasosRegistroBll(cdgimnasio);
            EnviomailBll mailBll = new EnviomailBll(cdgimnasio);
            cliente = ClienteBll.GetClienteByIdentificacionYGym(id.Trim().ToString(), cdgimnasio);
            if (cliente == null)
            {
                throw new Exception("Cliente no existe. No se puede continuar con el registro");
            }

            AppCode.Funciones Fc = new AppCode.Funciones();
            // The duplicate check uses the client's stored email and identification, not what was
            // typed, so a client whose email already belongs to any user gets this message.
            var existeUsuario = Fc.existeUsuario_SYLATO(cliente.cli_mail, cliente.cli_identifi, cdgimnasio);
            if (existeUsuario)
            {
                throw new Exception("Ya existe un usuario registrado con el correo electrónico registrado para su cuenta ("
                + cliente.cli_mail + ") o con la identificación ingresada. <br /> Si este correo le pertenece lo invitamos a iniciar sesion, de lo contrario por favor contacte su gimnasio.");
            }
            GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gim = gimBll.GetGymById(cliente.cdgimnasio);
            if (gim == null)
            {
                throw new Exception("No existe el gimnasio del cliente. No se puede continuar con el registro");
            }

            gim_envio_mail mail = new gim_envio_mail();

            mail = mailBll.GetById(registro);
            if (mail == null)
            {
                throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");
            }



            CryptoMD5 crypto = new CryptoMD5();

            gim_usuarios user = new gim_usuarios();
            user.bool_modificado_replica = true;
            user.email = cliente.cli_mail;
            user.estado = "Activo";
            user.nombre = cliente.cli_nombres;
            // The stored hash is made from the trimmed password. validarUsuario_SYLATO also trims
            // before hashing, so the two agree when the password has edge spaces.
            user.usu_contrasena = crypto.GetMD5(contrasena.Trim());
            user.usu_documento = cliente.cli_identifi;
            user.bits_replica = "111111111111111111111111111111";
            user.usu_modificado = 1;
            user.usu_perfil = 2;
            // The login name is the client's email, which is what Ingresar later receives as
            // usuario.
            user.usu_usuario = cliente.cli_mail;
            UsuariosBll usuariosBll = new UsuariosBll(cdgimnasio);
            usuariosBll.Insert(user, cdgimnasio);


            // changeEstado is applied to the record fetched by registro. ValidarIdRegistro rejects
            // a record whose activo flag is false.
            mailBll.changeEstado(mail.send_mailId);
            PasosRegistroBll.InsertarPaso1(user.usu_usuario, gim.cdgimnasio, 6, "~/Cliente/Default.aspx"); 
            

            string Nombre_Gimnasio = gim.gim_nombre_gimnasio.Trim();
            Solnotra.NorriVo.AppCode.EnvioMail mail_model = new AppCode.EnvioMail();
            string urlLink = "";


            // The login link in the welcome mail is built from the current request's authority and
            // application path. The validation link instead uses the path app setting.
            urlLink = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
              + HttpContext.Current.Request.ApplicationPath;
            
            global::NorriVo.Core.BLL.FormatoCorreoBll formatoCorreoBll = new global::NorriVo.Core.BLL.FormatoCorreoBll(cdgimnasio);
            string where = formatoCorreoBll.GetCuerpoFormato("Fin de creación de cuenta", cliente.cdgimnasio);
            // A null template takes the built-in text below. The "Fin de creación de cuenta"
            // template gets its placeholders replaced in the same three spellings as in
            // Cuerpo_Correo_RegistroModulo.
            if (where != null)
            {
                
                where = where.Replace("##Url##", "<a href='" + urlLink + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>").Replace("##Url##".ToLower(), "<a href='" + urlLink + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>").Replace("##Url##".ToUpper(), "<a href='" + urlLink + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>");
                where = where.Replace("##NombreCliente##", cliente.cli_nombres).Replace("##NombreCliente##".ToLower(), cliente.cli_nombres).Replace("##NombreCliente##".ToUpper(), cliente.cli_nombres);
            }
            else
            {
                where = "Cordial saludo, <br/> <br/>";
                where += "Su cuenta ha sido creada correctamente. A partir de este momento usted puede acceder siguiendo este link: <br/>";
                where += "<a href='" + urlLink + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>";
                where += "Recuerde guardar el link en sus favoritos. <br/> <br/>";
                where += "Muchas gracias <br/><br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/><b>NorriVo</b> ";
            }
            mail_model.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, Nombre_Gimnasio + " - ¡Bienvenido!", where);

            return "Hemos enviado un e-mail a su cuenta de correo electrónico con la confirmación de la activación en el sistema";
        }
        /// <summary>
        /// Clears five session keys by setting them to null. The session itself stays, so keys such
        /// as Perfil, Cliente and the PreguntasSeguridad entries keep their values.
        /// </summary>
        private void CerrarSession()
        {

            Session["Empleado"] = null;
            Session["EmpleadoLogin"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;

        }
        /// <summary>
        /// Password sign-in for script calls, with the same steps as iniciarSession and four
        /// differences. Exceptions thrown here reach the caller. The branch comes from
        /// plusu_intfkSucursalPlan instead of plusu_sucursal. The target url changes for temporary
        /// passwords. The result is the signed-in identification rather than a redirect.
        /// </summary>
        private string iniciarSessionRegistroExtrerno(string User, string Pwd, int cdgimnasio, string url, string root)
        {
            global::NorriVo.Core.DAL.gim_usuarios Users = new global::NorriVo.Core.DAL.gim_usuarios();
            Users = validarUsuario_SYLATO(User, Pwd, cdgimnasio);

            Session["Perfil"] = Users.usu_perfil;
            if (Users.usu_usuario != null)
            {
                string urlLink = "/Cliente/MiCuenta/CambiarContrasenia.aspx";

                // For gym 7, newUrl is
                // <root>/Cliente/MiCuenta/CambiarContrasenia.aspx?id=7&hide=1. It replaces url
                // only when claveTemporal is true.
                string newUrl = root + urlLink + "?id=" + cdgimnasio + "&hide=1";
                if (Users.claveTemporal == true)
                {
                    url = newUrl;
                }
                int sucursal = 0;
                global::NorriVo.Core.DAL.gim_clientes obj = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll ClientesBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
                obj = ClientesBll.GetClienteByIdentificacionYGym(Users.usu_documento, cdgimnasio);
                if (obj == null)
                {
                    throw new Exception("El cliente no existe");
                }
                global::NorriVo.Core.DAL.gim_planes_usuario plan_cliente = new global::NorriVo.Core.DAL.gim_planes_usuario();
                global::NorriVo.Core.BLL.PlanesUsuarioBll PlanesUsuarioBll = new global::NorriVo.Core.BLL.PlanesUsuarioBll(cdgimnasio);
                plan_cliente = PlanesUsuarioBll.GetPlanActualDelCliente(Users.usu_documento, obj.cdgimnasio);
                if (plan_cliente == null)
                {
                    global::NorriVo.Core.DAL.gim_planes_usuario_especiales plan_cliente_especiales = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();
                    global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll PlanesUsuarioEspecialBll = new global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll(cdgimnasio);
                    plan_cliente_especiales = PlanesUsuarioEspecialBll.GetPlanActualDelCliente(Users.usu_documento, obj.cdgimnasio);
                    if (plan_cliente_especiales == null)
                    {
                        sucursal = Convert.ToInt32(obj.cli_sucursal);
                    }
                    else
                    {
                        sucursal = plan_cliente_especiales.plusu_intfkSucursalPlan;
                    }
                }
                else
                {
                    // On the regular plan, plusu_intfkSucursalPlan is read through .Value, which
                    // throws InvalidOperationException when it holds no value. The special plan's
                    // field is read directly.
                    sucursal = plan_cliente.plusu_intfkSucursalPlan.Value;
                }
                return registrarSesionClienteRegistroExterno(obj.cdgimnasio, sucursal, User, url);
            }

            else
            {
                throw new Exception("Usuario y/o contraseña incorrectos.");
            }

        }
        /// <summary>
        /// Applies the gym theme and registers the client session. It then returns
        /// IdentificacionUsuario from the ObjSession found under Session["Cliente"]. A false
        /// registration result or a missing Cliente entry throws the same profile message.
        /// </summary>
        private string registrarSesionClienteRegistroExterno(int cdgimnasio, int sucursal, string user, string url)
        {
            Solnotra.NorriVo.AppCode.RegistrarSesion cn_sesion = new AppCode.RegistrarSesion();
            Session["Perfil"] = null;

            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession.Asignar_Tema(cdgimnasio);
            if (cn_sesion.registrarInicioSesion_Cliente(cdgimnasio, sucursal, user.Trim()))
            {
                global::NorriVo.Core.Session.ObjSession obj = new global::NorriVo.Core.Session.ObjSession();
                obj = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                if (obj == null)
                {
                    throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
                }

                return obj.IdentificacionUsuario;
            }
            else
            {
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
            }
        }
        /// <summary>
        /// Entry point for usuario/clave sign-in. A blank user throws before anything else.
        /// Otherwise, the trimmed values go to iniciarSessionRegistroExtrerno with a home URL built
        /// from the request root, Principal.aspx and the gym id.
        /// </summary>
        public string Ingresar(string usuario, string clave, int cdgimnasio)
        {
            string User = usuario.Trim();
            string Pwd = clave.Trim();
            // User is already trimmed, so input made only of spaces counts as blank.
            if (User.Trim() != "")
            {
                
                    string urlGym = "";
                    string root = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                  + HttpContext.Current.Request.ApplicationPath;

                    string home = "/Cliente/Principal/Principal.aspx";
                    if (HttpContext.Current.Request.QueryString["id"] != null)
                    {
                        home = home + "?id=" + Request.QueryString["id"].ToString();
                    }

                    urlGym = root + home + "?id=" + cdgimnasio.ToString();

                return iniciarSessionRegistroExtrerno(User.Trim(), Pwd.Trim(), cdgimnasio, urlGym , root);

            }
            else
            {
                throw new Exception("Recuerda ingresar el usuario");
            }
        }
        /// <summary>
        /// Page method for script calls. It creates a plain page instance, without running any page
        /// lifecycle, only to reach the instance members. Exceptions reach the calling script as a
        /// failed call carrying their message.
        /// </summary>
        [WebMethod]
        public static string ValidarUsuarioIngreso(string usuario, string clave, int cdgimnasio)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.Ingresar(usuario, clave, cdgimnasio);
        }
        /// <summary>
        /// Page method that passes through the message from RecuperarContraseña, or fails with its
        /// exception.
        /// </summary>
        [WebMethod]
        public static string RecuperarContrasena(string usuario, string email, int cdgimnasio)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.RecuperarContraseña(usuario, email, cdgimnasio);
        }
        /// <summary>
        /// Page method for the step that mails the validation link.
        /// </summary>
        [WebMethod]
        public static string ValidarRegistro(string ID, int cdgimnasio)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.RegistrarIdRegistro(ID, cdgimnasio);
        }
        /// <summary>
        /// Page method for the final registration step; registro is the envio id carried by the
        /// mailed link.
        /// </summary>
        [WebMethod]
        public static string RegistrodeCliente(string id, int cdgimnasio, int registro, string contrasena, string contrasena_conf)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.Registrar(id, cdgimnasio, registro, contrasena, contrasena_conf);
        }
        /// <summary>
        /// Checks a registration link id before the form is used. A blank value throws, and a
        /// non-numeric value throws from Convert.ToInt32. An unknown id, or a record whose activo
        /// is false, also throws. Only an existing active record returns true.
        /// </summary>
        [WebMethod]
        public static Boolean ValidarIdRegistro(string registro, int cdgimnasio)
        {
            if (!string.IsNullOrEmpty(registro))
            {
                EnviomailBll MailBll = new EnviomailBll(cdgimnasio);
                gim_envio_mail mail = new gim_envio_mail();
                mail = MailBll.GetById( Convert.ToInt32(registro));
                if (mail != null)
                {
                    if (!mail.activo)
                    {
                        throw new Exception("El vinculo ya ha sido utilizado. Si no se encuentra registrado aún, puedes iniciar nuevamente el proceso.");
                    }
                }
                else
                {
                    throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");
                }
            }
            else
            {
                throw new Exception("El usuario y/o contraseña son incorrectos.");
            }
            

            return true;
        }

        /// <summary>
        /// Page method for social-network sign-in; it delegates to ValidateUser.
        /// </summary>
        [WebMethod]
        public static string ValidateUserSocialNetwork(int gymId, int socialNetworkId, string user, string userAppId, string token)
        {
                return ValidateUser(gymId, socialNetworkId, user, userAppId);
        }
        /// <summary>
        /// Requires both user and userAppId to be non-empty. It builds the home URL the same way as
        /// Ingresar and hands over to LoginSocialNetwork on a fresh page instance; otherwise it
        /// throws the social-login failure message.
        /// </summary>
        private static string ValidateUser(int gymId, int socialNetworkId, string user, string userAppId)
        {
            string url = string.Empty;
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(userAppId))
            {
                string root = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                  + HttpContext.Current.Request.ApplicationPath;

                string home = "/Cliente/Principal/Principal.aspx";
                if (HttpContext.Current.Request.QueryString["id"] != null)
                {
                    home = home + "?id=" + HttpContext.Current.Request.QueryString["id"].ToString();
                }
                url = root + home + "?id=" + gymId.ToString() ;

                return objePagina.LoginSocialNetwork(gymId, socialNetworkId, user, userAppId, url);
            }
            else
            {
                throw new Exception("El inicio de sesión con la red social no fue exitoso.");
            }
        }
        /// <summary>
        /// Signs in a user approved by GetUserSocialNetwork. It finds the client by that user's
        /// document in this gym and picks the branch from the current plan, then the special plan,
        /// then the client record. It returns the identification from
        /// registrarSesionClienteRegistroExterno. The name registered for the session is the user
        /// argument as given, not the stored usu_usuario.
        /// </summary>
        private string LoginSocialNetwork(int gymId, int socialNetworkId, string user, string userAppId, string url)
        {
            int sucursal = 0;
            global::NorriVo.Core.DAL.gim_usuarios Users = new global::NorriVo.Core.DAL.gim_usuarios();
            global::NorriVo.Core.DAL.gim_clientes obj = new global::NorriVo.Core.DAL.gim_clientes();
            global::NorriVo.Core.BLL.ClientesBll ClientesBll = new global::NorriVo.Core.BLL.ClientesBll(gymId);
            global::NorriVo.Core.DAL.gim_planes_usuario plan_cliente = new global::NorriVo.Core.DAL.gim_planes_usuario();
            global::NorriVo.Core.BLL.PlanesUsuarioBll PlanesUsuarioBll = new global::NorriVo.Core.BLL.PlanesUsuarioBll(gymId);
            global::NorriVo.Core.DAL.gim_planes_usuario_especiales plan_cliente_especiales = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();
            global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll PlanesUsuarioEspecial = new global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll(gymId);

            Users = GetUserSocialNetwork(gymId, socialNetworkId, user, userAppId);


            Session["Perfil"] = Users.usu_perfil;
            // Unlike the password paths, an empty usu_usuario is treated the same as a null one.
            if (!string.IsNullOrEmpty(Users.usu_usuario))
            {
                obj = ClientesBll.GetClienteByIdentificacionYGym(Users.usu_documento, gymId);
                if (obj == null)
                {
                    throw new Exception("El cliente no existe");
                }
                plan_cliente = PlanesUsuarioBll.GetPlanActualDelCliente(Users.usu_documento, gymId);
                if (plan_cliente == null)
                {
                    plan_cliente_especiales = PlanesUsuarioEspecial.GetPlanActualDelCliente(Users.usu_documento, gymId);
                    if (plan_cliente_especiales == null)
                    {
                        sucursal = Convert.ToInt32(obj.cli_sucursal);
                    }
                    else
                    {
                        sucursal = plan_cliente_especiales.plusu_intfkSucursalPlan;
                    }
                }
                else
                {
                    sucursal = plan_cliente.plusu_intfkSucursalPlan.Value;
                }
                return registrarSesionClienteRegistroExterno(gymId, sucursal, user, url);
            }

            else
            {
                throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
            }
        }

        /// <summary>
        /// Runs two checks. First, ValidateUserWithGymId must accept the network, the app-side id
        /// and the user for this gym. Then GetUsuarioByUsuario must find the user by name. The
        /// first failing check picks the message, and success returns the found user.
        /// </summary>
        private static global::NorriVo.Core.DAL.gim_usuarios GetUserSocialNetwork(int gymId, int socialNetworkId , string user, string userAppId)
        {
            global::NorriVo.Core.DAL.gim_usuarios Users = new global::NorriVo.Core.DAL.gim_usuarios();
            //Declaro los business
            global::NorriVo.Core.BLL.UsuariosBll UsuariosBll = new global::NorriVo.Core.BLL.UsuariosBll(gymId);
            bool validateUser = false;
            //Obtengo el usuario
            validateUser = UsuariosBll.ValidateUserWithGymId(gymId, socialNetworkId, userAppId, user);
            if (validateUser)
            {
                Users = UsuariosBll.GetUsuarioByUsuario(user);
                if (Users != null)
                {
                    return Users;
                }
                else
                {
                    throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
                }
            }
            else
            {
                throw new Exception("Su usuario no está habilitado para iniciar sesión con esta red social.");
            }
        }
        /// <summary>
        /// Returns the list from Social_NetworksBll as it comes; no page instance is created.
        /// </summary>
        [WebMethod]
        public static List<eSocialNetwork> GetActiveSocialNetworks(int gymId)
        {
            global::NorriVo.Core.BLL.Social_NetworksBll Social_NetworkBll = new global::NorriVo.Core.BLL.Social_NetworksBll(gymId);
            List<eSocialNetwork> List = new List<eSocialNetwork>();

            List = Social_NetworkBll.GetActiveSocialNetworks(gymId);

            return List;
        }

        /// <summary>
        /// Page method that returns the result of validateUserInformation.
        /// </summary>
        [WebMethod]
        public static Boolean validateUserInformationServer(String usuario, String email , int cdgimnasio)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.validateUserInformation(usuario, email , cdgimnasio);
        }

        /// <summary>
        /// Runs the same identity checks as RecuperarContraseña: lookup by identification, then by
        /// email, then both values must match. It stores no record and sends no mail, and it
        /// returns true or throws the matching message.
        /// </summary>
        public Boolean validateUserInformation(string User, string email , int cdgimnasio)
        {
            GimnasioBll GimBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gimnasio = GimBll.GetGymById(cdgimnasio);
            var nombreGym = "";
            if (gimnasio != null)
            {
                if (gimnasio.gim_nombre_gimnasio != null)
                {
                    nombreGym = gimnasio.gim_nombre_gimnasio.Trim();
                }
            }
            int IdEnvio = 0;
            Solnotra.NorriVo.AppCode.Funciones fc = new AppCode.Funciones();
            var documento = fc.extraerNumeros(User.Trim()).ToString();
            EnviomailBll mails = new EnviomailBll(cdgimnasio);
            IdEnvio = Convert.ToInt32(mails.GetLastId()) + 1;
            gim_usuarios usuario = new gim_usuarios();
            UsuariosBll users = new UsuariosBll(cdgimnasio);
            usuario = users.GetUsuarioByIdentificacion(documento);
            if (usuario == null)
            {
                usuario = users.GetUsuarioByUsuario(email.Trim());
            }
            if (usuario == null)
            {
                throw new Exception("No se encontró un usuario registrado con este documento o correo electrónico. Por favor verifique.");
            }
            if (usuario.email.Trim().ToLower() != email.Trim().ToLower())
            {
                throw new Exception("El correo ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
            }
            if (fc.extraerNumeros(usuario.usu_documento.Trim()).ToString() != documento)
            {
                throw new Exception("El documento ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
            }
            return true;
        }

        /// <summary>
        /// Session is enabled for this page method because getUserQuestions stores the asked keys
        /// in Session.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static List<eUserQuestions.options> getUserQuestionsServer(String identifyUser, int cdgimnasio)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.getUserQuestions(identifyUser, cdgimnasio);
        }

        /// <summary>
        /// Builds the security questions for one client. Birth date (key 1) is always asked, plus
        /// two distinct random questions from keys 2 to 11 whose stored value is not empty. No
        /// answer is set on the returned options. The chosen keys are saved in Session so
        /// validateSecurityQuestions can require each one.
        /// </summary>
        public List<eUserQuestions.options> getUserQuestions(String identifyUser, int cdgimnasio)
        {
            List<eUserQuestions.options> ListOption = new List<eUserQuestions.options>();
            ListOption.Add(new eUserQuestions.options {
                key = 2,
                question = "Teléfono",
                type = "number"

            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 3,
                question = "Celular",
                type = "number"
            });
            // Select questions carry their choices from listSelectGeneric, loaded per gym; text,
            // number and date questions carry none.
            ListOption.Add(new eUserQuestions.options
            {
                key = 4,
                question = "Profesión",
                type = "select",
                listData = listSelectGeneric(4, cdgimnasio)
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 5,
                question = "Número de hijos",
                type = "number"
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 6,
                question = "Acudiente",
                type = "text"
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 7,
                question = "Barrio",
                type = "select",
                listData = listSelectGeneric(7, cdgimnasio)
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 8,
                question = "Dirección",
                type = "text"
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 9,
                question = "Nombre de persona de contacto",
                type = "text"
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 10,
                question = "Pasatiempo",
                type = "select",
                listData = listSelectGeneric(10, cdgimnasio)
            });
            ListOption.Add(new eUserQuestions.options
            {
                key = 11,
                question = "EPS",
                type = "select",
                listData = listSelectGeneric(11, cdgimnasio)
            });
            List<eUserQuestions.options> dataList = ListOption;

            ListOption = new List<eUserQuestions.options>();
            ListOption.Add(new eUserQuestions.options
            {
                key = 1,
                question = "Fecha de nacimiento",
                type = "date"
            });
            List<eUserQuestions.options> certainQuestions = ListOption;

            global::NorriVo.Core.BLL.ClientesBll ClientesBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_clientes objClient = ClientesBll.GetClienteByIdentificacion(identifyUser, cdgimnasio);
            // At least two of keys 2 to 11 must have data, since two distinct ones are drawn
            // below. For example, a client with only phone and address filled gets exactly those
            // two, and one with only a phone gets this exception. This check also lets the loop
            // below finish.
            if (dataList.Count(x => !validateDataEmpty(x, objClient)) < 2)
            {
                throw new Exception("No hay datos suficientes registrados para las preguntas de seguridad. Por favor recupere su contraseña por correo electrónico.");
            }

            // Each pass draws a random question. A pick already in the list, or one with empty
            // client data, is undone with i--, so the loop ends after two accepted picks.
            for (int i = 0; i < 2; i++)
            {
                eUserQuestions.options opt = getRandomQuestion(dataList);
                if (certainQuestions.Where(x => x.key == opt.key).FirstOrDefault() == null)
                {
                    if (!validateDataEmpty(opt, objClient))
                    {
                        certainQuestions.Add(opt);
                    }
                    else
                    {
                        i--;
                    }
                }
                else
                {
                    i--;
                }
            }

            // Keys are stored per identification, e.g. identification 123456 uses
            // PreguntasSeguridad123456. A repeated call replaces the stored set with the new draw.
            Session["PreguntasSeguridad" + identifyUser] = certainQuestions.Select(x => x.key).ToList();
            return certainQuestions;
        }

        /// <summary>
        /// Random.Next(0, n) yields 0 to n-1, so each element is equally likely. An empty list
        /// makes Next return 0, and the indexer then throws.
        /// </summary>
        public eUserQuestions.options getRandomQuestion(List<eUserQuestions.options> listQuestions)
        {

            int maxNumberQuestions = listQuestions.Count;
            Random rand = new Random();
            int selectdNumberQuestion = rand.Next(0, maxNumberQuestions);

            return listQuestions[selectdNumberQuestion];
        }

        /// <summary>
        /// Returns the choices for a select question: professions for key 4, neighbourhoods for key
        /// 7, hobbies for key 10 and EPS entries for key 11, each loaded for the gym. Every other
        /// key, including 8 and 9, gives an empty list.
        /// </summary>
        public List<eGenericEntity> listSelectGeneric(int key, int cdgimnasio)
        {
            List<eGenericEntity> listData = new List<eGenericEntity>();
            switch (key)
            {
                case 4: // Profesiones

                    global::NorriVo.Core.BLL.ProfesionesBll ProfesionesBll = new global::NorriVo.Core.BLL.ProfesionesBll(cdgimnasio);
                    listData = ProfesionesBll.getProfession(cdgimnasio);
                    break;

                case 7:// Barrios

                    global::NorriVo.Core.BLL.BarriosBll BarriosBll = new global::NorriVo.Core.BLL.BarriosBll(cdgimnasio);
                    listData = BarriosBll.getNeighborhood(cdgimnasio);
                    break;

                case 10://Pasatiempo

                    global::NorriVo.Core.BLL.HobbiesBll HobbiesBll = new global::NorriVo.Core.BLL.HobbiesBll(cdgimnasio);
                    listData = HobbiesBll.getHobbies(cdgimnasio);
                    break;

                case 11://Eps

                    global::NorriVo.Core.BLL.EPSBll EPSBll = new global::NorriVo.Core.BLL.EPSBll(cdgimnasio);
                    listData = EPSBll.getEps(cdgimnasio);
                    break;

                case 8://Dirección
                    break;

                case 9: //Nombre persona de contacto

                    break;

                default:
                    break;
            }

            return listData;
        }
        /// <summary>
        /// Returns true when the client has no usable value for the question's field, meaning the
        /// question cannot be asked. Text fields count as empty when null or blank after trimming.
        /// Profession, Barrio and hobby codes also count as empty when 0, and Acudiente and EPS
        /// when "0". Birth date and number of children count only when null, so 0 children is a
        /// valid answer. Unknown keys return false.
        /// </summary>
        public bool validateDataEmpty(eUserQuestions.options opt, global::NorriVo.Core.DAL.gim_clientes dataClient)
        {
            bool value = false;
            switch (opt.key)
            {
                case 1:  // Fecha de Nacimiento
                    value = (dataClient.cli_fecha_nacimien == null) ? true : false;
                    break;
                case 2:  // Teléfono
                    value = dataClient.cli_telefono != null ? dataClient.cli_telefono.Trim() == string.Empty ? true : false : true;
                    break;
                case 3:  // Celular
                    value = dataClient.cli_celular != null ? dataClient.cli_celular.Trim() == string.Empty  ? true : false : true;
                    break;
                case 4:  // Profesion
                    value = (dataClient.cli_profesion == null || dataClient.cli_profesion == 0) ? true : false;
                    break;
                case 5:
                    // Numero de hijos
                    value = (dataClient.cli_numero_hijos == null ) ? true : false;
                    break;
                case 6: // Acudiente
                    value = (dataClient.cli_acudiente != null && dataClient.cli_acudiente.Trim() != string.Empty && dataClient.cli_acudiente != "0") ? false : true;
                    break;
                case 7:// Barrio
                    value = (dataClient.cli_barrio == null || dataClient.cli_barrio == 0) ? true : false;
                    break;
                case 8: // Dirección
                    value = (dataClient.cli_direccio != null && dataClient.cli_direccio.Trim() != string.Empty) ? false : true;
                    break;
                case 9: // Cli - Nombre Allamar
                    value = (dataClient.cli_nombre_Allamar != null && dataClient.cli_nombre_Allamar.Trim() != string.Empty) ? false : true;
                    break;
                case 10:
                    value = (dataClient.cli_hob_codigo == null || dataClient.cli_hob_codigo == 0) ? true : false;
                    break;
                case 11:
                    value = (dataClient.cli_eps != null && dataClient.cli_eps.Trim() != string.Empty && dataClient.cli_eps.Trim() != "0") ? false : true;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Session is enabled because validateSecurityQuestions reads the keys saved by
        /// getUserQuestionsServer.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static string validateSecurityQuestionsServer(List<eUserQuestions.options> opts, String identifyUser, int cdgimnasio)
        {
            ShopIniciodeSesion objePagina = new ShopIniciodeSesion();
            return objePagina.validateSecurityQuestions(opts, identifyUser, cdgimnasio);
        }
        /// <summary>
        /// Checks answers to the questions from getUserQuestions. Every key saved in Session for
        /// this identification must appear among opts. Each submitted option must have stored data
        /// and a matching answer, and the first wrong one throws with its question text. On
        /// success, it stores an active recovery record with a fresh token and returns the recovery
        /// page URL.
        /// </summary>
        public string validateSecurityQuestions(List<eUserQuestions.options> opts, String identifyUser, int cdgimnasio)
        {
            global::NorriVo.Core.BLL.ClientesBll ClientesBll = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_clientes objClient = ClientesBll.GetClienteByIdentificacion(identifyUser, cdgimnasio);
            List<int> preguntas = (List<int>)Session["PreguntasSeguridad" + identifyUser];
            // A missing Session entry, e.g. when questions were never requested for this
            // identification in this session, fails the same way as an unanswered question.
            if (preguntas == null || preguntas.Any(key => !opts.Any(x => x.key == key)))
            {
                throw new Exception("Por favor responda todas las preguntas de seguridad.");
            }
            
            bool correctResponse = false;
            foreach (var item in opts)
            {
                // Submitted options are checked one by one, including any beyond the saved keys.
                // An extra option whose field is empty, or whose answer differs, therefore also
                // fails.
                correctResponse = !validateDataEmpty(item, objClient) && validateDataUser(item, objClient);
                if (correctResponse == false)
                {
                    throw new Exception("Respuesta incorrecta a la pregunta: " + item.question);
                }
            }

            if (correctResponse)
            {
                EnviomailBll mails = new EnviomailBll(cdgimnasio);
                int IdMail = 0;
                gim_envio_mail dt = new gim_envio_mail();
                dt.fecha_envio = DateTime.Now;
                dt.tipo_envio = "Recuperar Password";
                dt.cdgimnasio = cdgimnasio;
                dt.cdcliente = identifyUser;
                dt.activo = true;
                dt.token = Guid.NewGuid().ToString("N");
                mails.Insert(dt);
                // IdMail is read from the record after Insert, so the URL carries whatever value
                // Insert left on send_mailId.
                IdMail = dt.send_mailId;
                // Gym code 20 goes to RecuperarPasswordCliente.aspx, and every other gym to
                // RecuperaPasswordCliente.aspx. For example, identification 123456, record 42 and
                // gym 7 give
                // /Cliente/Principal/RecuperaPasswordCliente.aspx?IdUsuario=123456&IdMail=42&token=<32
                // hex>&Id=7.
                if (cdgimnasio == 20)
                {
                    return "/Cliente/Principal/RecuperarPasswordCliente.aspx?IdUsuario=" + identifyUser + "&IdMail=" + IdMail + "&token=" + dt.token + "&Id=" + cdgimnasio;
                }

                return "/Cliente/Principal/RecuperaPasswordCliente.aspx?IdUsuario=" + identifyUser + "&IdMail=" + IdMail + "&token=" + dt.token + "&Id=" + cdgimnasio;
            }

            return string.Empty;
        }

        /// <summary>
        /// Compares one answer with the client's stored value after trimming and lower-casing both
        /// sides. Coded fields compare their number as text, so a profession stored as 14 needs the
        /// answer 14. Unknown keys return false. validateSecurityQuestions calls it only after
        /// validateDataEmpty has found data in the field.
        /// </summary>
        public bool validateDataUser(eUserQuestions.options opt, global::NorriVo.Core.DAL.gim_clientes dataClient)
        {
            bool value = false;
            switch (opt.key)
            {
                case 1:  // Fecha de Nacimiento
                    // Birth date must be typed exactly as dd/MM/yyyy, e.g. 5 March 1990 as
                    // 05/03/1990. The / in the format becomes the current culture's date
                    // separator. The fallback to today applies only to a null date, which
                    // validateSecurityQuestions filters out first.
                    value = Convert.ToDateTime(dataClient.cli_fecha_nacimien == null? DateTime.Now : dataClient.cli_fecha_nacimien).ToString("dd/MM/yyyy") == opt.answer.Trim() ? true : false;
                    break;
                case 2:  // Teléfono
                    value = (dataClient.cli_telefono.ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 3:  // Celular
                    value = (dataClient.cli_celular.ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 4:  // Profesion
                    value = (dataClient.cli_profesion.ToString().ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 5:
                    // Numero de hijos
                    value = (dataClient.cli_numero_hijos.ToString().ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 6: // Acudiente
                    value = (dataClient.cli_acudiente.ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 7:// Barrio
                    value = (dataClient.cli_barrio.ToString().ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 8: // Dirección
                    value = (dataClient.cli_direccio.ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 9: // Cli - Nombre Allamar
                    value = (dataClient.cli_nombre_Allamar.ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 10:
                    value = (dataClient.cli_hob_codigo.ToString().ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
                case 11:
                    value = (dataClient.cli_eps.ToLower().Trim() == opt.answer.ToLower().Trim()) ? true : false;
                    break;
            }

            return value;
        }
    }
}
