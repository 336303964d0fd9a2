/*
 * Handles client sign-in for a portal scoped to one gym at a time. It also handles account
 * creation through an e-mailed link, password recovery by e-mail or by security questions, and
 * login through a social network. On its first load the page can sign a user in automatically from
 * query-string credentials plus an hourly SHA1 check value. The static WebMethods serve AJAX
 * calls; each builds a fresh page instance and calls an instance method that throws
 * Spanish-language exceptions on any failed rule. Every login path validates the user, finds the
 * client, and picks a branch (sucursal) from the current plan, the current special plan or the
 * client record, in that order, before calling RegistrarSesion. Security questions work in two
 * steps: getUserQuestions stores the asked keys in Session, and validateSecurityQuestions reads
 * them back, so the two calls must run in that order within one session.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core = NorriVo.Core;

namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_IniciaSessionp : System.Web.UI.Page
    {
        /// <summary>
        /// Does work only on the first request, not on postbacks. It resolves the logo image and
        /// then signs the user in, but only when all four query values id, iden, key and all are
        /// present and the check value matches. Any exception from any step, including a user that
        /// is not found, is caught at the end and shown through the client-side abrirError
        /// function.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string imagen = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg";

            try
            {
                if (!IsPostBack)
                {
                    if (Request.QueryString["id"] != null)
                    {
                        // int.Parse throws a FormatException for an id with non-digit characters;
                        // the catch below turns that into the error dialog. The later use of id
                        // goes through extraerNumeros instead.
                        RegistrarSesion registrarSesion = new RegistrarSesion();
                        registrarSesion.registrarInicioSesion_Empresa(int.Parse(Request.QueryString["id"].ToString().Trim()));
                        // The new ObjSession is replaced right away by whatever the Empresa
                        // session entry holds after the company registration call. When that entry
                        // is null, the default image stays.
                        global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
                        objsession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empresa"];

                        if (objsession != null)
                        {
                            imagen = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + objsession.URLImagen;
                        }
                    }

                    // Both image controls get the same URL: the gym image when the company session
                    // was found, otherwise noPhoto.jpg.
                    imgLogoEmpresa.ImageUrl = imagen;
                    imgCliente.ImageUrl = imagen;


                    String iden = "";
                    String key = "";
                    Int32 gimData = 0;
                    String claveTemporal = "";

                    // Starts true, and each missing or empty parameter among iden, key, id and all
                    // sets it false. Automatic sign-in therefore needs all four.
                    bool hasParams = true;

                    if ((Request.QueryString["iden"] == null) || (Request.QueryString["iden"] == ""))
                    hasParams = false;
                    else { iden = Request.QueryString["iden"].ToString(); }

                    if ((Request.QueryString["key"] == null) || (Request.QueryString["key"] == ""))
                    hasParams = false;
                    else { key = Request.QueryString["key"].ToString(); }

                    // Clears the Channel session entry on every first load, whether or not the
                    // sign-in parameters are present.
                    Session["Channel"] = null;

                    if ((Request.QueryString["id"] == null) || (Request.QueryString["id"] == "")) hasParams = false;
                    else
                    {

                        Funciones funciones = new Funciones();
                        string aux = Request.QueryString["id"].ToString();
                        // gimData is the gym code used both for the user lookup below and as the
                        // cdgimnasio passed to iniciarSession.
                        gimData = Convert.ToInt32(funciones.extraerNumeros(aux));
                    }

                    string hashData = "";

                    if ((Request.QueryString["all"] == null) || (Request.QueryString["all"] == "")) hasParams = false;
                    else
                    {
                        hashData = Request.QueryString["all"].ToString();
                    }


                    if (hasParams == true)
                    {
                        CryptoMD5 md5 = new CryptoMD5();
                        DataTable dtUsuario = new DataTable();
                        UsuariosBll BusUsuario = new UsuariosBll();
                        Core.DAL.gim_usuarios entUsuario = new Core.DAL.gim_usuarios();
                        // The user row is found by identification, by the MD5 of the plain key,
                        // and by gym. If no row comes back, the exception below ends the attempt
                        // with an error dialog.
                        string expPwd = md5.GetMD5(key);
                        dtUsuario = BusUsuario.validarUsuarioCliente(iden, expPwd, gimData);

                        if (dtUsuario.Rows.Count > 0)
                        {
                            // Only the stored password hash is kept from the row, because it is
                            // the secret part of the check value computed next.
                            entUsuario.usu_contrasena = dtUsuario.Rows[0]["usu_contrasena"].ToString();
                        }
                        else
                        {
                            throw new Exception("No se encontró usuario con esta identificación");
                        }

                        string psw = entUsuario.usu_contrasena;
                        Autenticacion aut = new Autenticacion();
                        // The check value is SHA1 over iden, then the server's local time
                        // formatted "yyyyMMddHH", then the stored hash. For iden "123" at hour 14
                        // the input is "123", the eight-digit date, "14", and the hash. A value
                        // computed at 14:59 no longer matches at 15:00.
                        string fulldata = iden + DateTime.Now.ToString("yyyyMMddHH") + psw;
                        string val = aut.getSHA1(fulldata);

                        // A mismatch is silent: no error is shown and the page simply stays on the
                        // login form.
                        if (val == hashData)
                        {
                            // The key is trimmed here and hashed again inside
                            // validarUsuario_SYLATO, so surrounding spaces in the query value do
                            // not matter.
                            iniciarSession(iden, key.Trim(), gimData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and control characters, so the message
                // fits inside the single-quoted JavaScript argument.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }
        }

        /// <summary>
        /// Returns a gim_usuarios built from the first matching row. Its own exceptions are caught
        /// here and turned into a startup script, so callers only see the returned object. When no
        /// row matched, usu_usuario stays null, and that is the value callers test.
        /// </summary>
        private Core.DAL.gim_usuarios validarUsuario_SYLATO(string NombreUsuario, string Password, int cdgimnasio)
        {
            Core.DAL.gim_usuarios objUser = new Core.DAL.gim_usuarios();
            try
            {
                DataTable dt = new DataTable();
                CryptoMD5 md5 = new CryptoMD5();
                // Both the name and the password are trimmed before hashing, so " abc " and "abc"
                // reach the lookup the same way.
                UsuariosBll BusUsuario = new UsuariosBll(cdgimnasio);
                dt = BusUsuario.validarUsuarioCliente(NombreUsuario.Trim(), md5.GetMD5(Password.Trim()), cdgimnasio);

                if (dt.Rows.Count > 0)
                {
                    // A database NULL comes back as DBNull.Value, not null, so these tests do not
                    // catch it. DBNull.ToString returns an empty string, which is what text fields
                    // receive in that case.
                    objUser.email = dt.Rows[0]["email"] == null ? "" : dt.Rows[0]["email"].ToString();
                    objUser.estado = dt.Rows[0]["estado"] == null ? "" : dt.Rows[0]["estado"].ToString();
                    objUser.nombre = dt.Rows[0]["nombre"] == null ? "" : dt.Rows[0]["nombre"].ToString();
                    objUser.usu_documento = dt.Rows[0]["usu_documento"] == null ? "" : dt.Rows[0]["usu_documento"].ToString();
                    // Profile defaults to 2 when the column is null. int.Parse needs a numeric
                    // text, so an empty value would throw and land in the catch below.
                    objUser.usu_perfil = dt.Rows[0]["usu_perfil"] == null ? 2 : int.Parse(dt.Rows[0]["usu_perfil"].ToString());
                    // usu_usuario is filled from the email column, not from usu_usuario, so the
                    // logged-in user name is the e-mail address.
                    objUser.usu_usuario = dt.Rows[0]["usu_usuario"] == null ? "" : dt.Rows[0]["email"].ToString();
                    // Convert.ToBoolean accepts "True" or "False" in any case; an empty string
                    // throws a FormatException and is reported through the catch.
                    objUser.claveTemporal = Convert.ToBoolean(dt.Rows[0]["claveTemporal"] == null ? "" : dt.Rows[0]["claveTemporal"].ToString());
                }

                // usu_usuario is still null only when the query returned no rows.
                if (objUser.usu_usuario == null)
                    throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
                // The comparison is exact and case-sensitive: only the text "Activo" passes.
                if (objUser.estado != "Activo")
                    throw new Exception("El usuario no se encuentra activo, por favor contacte su gimnasio,");
            }
            catch (Exception ex)
            {
                // cerrarLoadingModal runs before abrirError so the loading overlay is closed when
                // the error appears.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:cerrarLoadingModal(); abrirError('Error','" + ex.Message + "');", true);
            }
            return objUser;
        }

        /// <summary>
        /// Handles automatic sign-in from Page_Load. After validation it picks the branch in
        /// priority order and hands off to registrarSesionCliente, which redirects on success.
        /// Every exception, including "El cliente no existe", becomes an abrirError script.
        /// </summary>
        private void iniciarSession(string User, string Pwd, int cdgimnasio)
        {
            try
            {
                Core.DAL.gim_usuarios objUser = new Core.DAL.gim_usuarios();
                objUser = validarUsuario_SYLATO(User, Pwd, cdgimnasio);
                // Perfil is stored before the null check; registrarSesionCliente sets it back to
                // null when it runs.
                Session["Perfil"] = objUser.usu_perfil;

                // A null usu_usuario means validarUsuario_SYLATO found no row and has already
                // registered its own error script.
                if (objUser.usu_usuario != null)
                {
                    int sucursal = 0;
                    Core.DAL.gim_clientes entCliente = new Core.DAL.gim_clientes();
                    ClientesBll BusCliente = new ClientesBll();
                    // The client is matched by the document from the user record, within the gym
                    // given by the caller.
                    entCliente = BusCliente.GetClienteByIdentificacionYGym(objUser.usu_documento, cdgimnasio);
                    if (entCliente == null)
                        throw new Exception("El cliente no existe");

                    Core.DAL.gim_planes_usuario entPlansUser = new Core.DAL.gim_planes_usuario();
                    PlanesUsuarioBll BusPlanUser = new PlanesUsuarioBll();
                    // Plan lookups use the client's own cdgimnasio, which came back from the
                    // lookup above.
                    entPlansUser = BusPlanUser.GetPlanActualDelCliente(objUser.usu_documento, entCliente.cdgimnasio);

                    if (entPlansUser == null)
                    {
                        Core.DAL.gim_planes_usuario_especiales entPlansEspecialUser = new Core.DAL.gim_planes_usuario_especiales();
                        PlanesUsuarioEspecialBll BusPlanEspecialUser = new PlanesUsuarioEspecialBll();
                        entPlansEspecialUser = BusPlanEspecialUser.GetPlanActualDelCliente(objUser.usu_documento, entCliente.cdgimnasio);

                        if (entPlansEspecialUser == null)
                            sucursal = Convert.ToInt32(entCliente.cli_sucursal);
                        else
                            sucursal = entPlansEspecialUser.plusu_sucursal;
                    }
                    else
                        sucursal = entPlansUser.plusu_sucursal;

                    // The User argument (the identification from the query string) is what gets
                    // registered as the session user.
                    registrarSesionCliente(entCliente.cdgimnasio, sucursal, User);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);
            }
        }

        /// <summary>
        /// Recovery by e-mail. The account is looked up first by the document as transformed by
        /// extraerNumeros, then by the e-mail as user name. Both the e-mail (trimmed,
        /// case-insensitive) and the transformed document must then match the account. Only after
        /// that is a recovery record with a new token inserted and the message sent. It returns the
        /// success text or throws.
        /// </summary>
        public string RecuperarContraseña(string User, string email, int cdgimnasio)
        {
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            Core.DAL.gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);
            string NombreGimnasio = "";

            if (gimnasio != null)
                if (gimnasio.gim_nombre_gimnasio != null)
                    NombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

            EnviomailBll sendMailBll = new EnviomailBll(cdgimnasio);

            int lastMail = 0;
            Funciones funciones = new Funciones();
            // aux is the typed document after extraerNumeros. The stored document goes through the
            // same call below, so both sides are compared in one form.
            string aux = funciones.extraerNumeros(User.Trim()).ToString();
            // lastMail is the last mail record id plus one, the id expected for the record
            // inserted below. It is placed into the e-mail body before that insert happens.
            lastMail = sendMailBll.GetLastId() + 1;

            UsuariosBll usuarioBLL = new UsuariosBll(cdgimnasio);
            Core.DAL.gim_usuarios usuario = new Core.DAL.gim_usuarios();
            usuario = usuarioBLL.GetUsuarioByIdentificacion(aux);

            if (usuario == null)
                usuario = usuarioBLL.GetUsuarioByUsuario(email.Trim());

            if (usuario == null)
            {
                throw new Exception("No se encontró un usuario registrado con este documento o correo electrónico. Por favor verifique.");
            }
            else
            {
                // A user found by either key still fails here unless its stored e-mail equals the
                // typed one. For example, a document match with a different e-mail is rejected.
                if (usuario.email.Trim().ToLower() != email.Trim().ToLower())
                {
                    throw new Exception("El correo ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }
                if (funciones.extraerNumeros(usuario.usu_documento.Trim()).ToString() != aux)
                {
                    throw new Exception("El documento ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }
                else
                {
                    Core.DAL.gim_envio_mail mail = new Core.DAL.gim_envio_mail();
                    mail.fecha_envio = DateTime.Now;
                    mail.tipo_envio = "Recuperar Password";
                    mail.cdgimnasio = cdgimnasio;
                    mail.cdcliente = usuario.usu_documento;
                    mail.activo = true;
                    // Format "N" gives 32 hexadecimal digits with no hyphens. The same token goes
                    // into both the body and the stored record.
                    mail.token = Guid.NewGuid().ToString("N");

                    string msg = "";
                    EnvioMail mailSend = new EnvioMail();
                    msg = mailSend.Cuerpo_Correo_RecuperarPassCliente(usuario.nombre, usuario.usu_documento.ToString(), lastMail, cdgimnasio, mail.token);
                    // The record is inserted before sending, so it exists even when the send below
                    // fails and the method throws.
                    sendMailBll.Insert(mail);

                    // The subject ends with U+200F, the Unicode right-to-left mark. A false return
                    // from the send raises the exception in the else branch.
                    if (mailSend.Enviar_Correo_Desde_Gimnasio(cdgimnasio, usuario.email.Trim(), NombreGimnasio + " - Restaurar clave de acceso\u200F", msg))
                    {
                        string respuesta = "Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de restauración de la contraseña. <br/> Si no encuentra el email enviado en la bandeja de entrada, por favor revise la carpeta SPAM o Correo No deseado";
                        return respuesta;
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error enviando el correo electronico. Por favor intente más tarde.");
                    }
                }
            }
        }

        #region Funciones

        /// <summary>
        /// Alternative sign-in through registrarInicioSesion_ClienteGimsoft. On success it
        /// redirects to Principal.aspx and carries over the incoming id query value; errors become
        /// an abrirError script.
        /// </summary>
        private void registrarSesion(string User, int cdgimnasio)
        {
            try
            {
                RegistrarSesion RegSesion = new RegistrarSesion();
                Session["Perfil"] = null;
                if (RegSesion.registrarInicioSesion_ClienteGimsoft(cdgimnasio, User))
                {
                    string paginasiguiente = "Principal.aspx";
                    if (Request.QueryString["id"] != null)
                    {
                        paginasiguiente = paginasiguiente + "?id=" + Request.QueryString["id"].ToString();
                    }
                    // Passing false to Redirect skips Response.End, so no ThreadAbortException
                    // reaches the catch. The rest of the request still runs after this call.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/" + paginasiguiente), false);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);
            }
        }
        /// <summary>
        /// Writes a cookie named RecordarCredencial holding the trimmed user and password texts. It
        /// expires 30 days after the current server time.
        /// </summary>
        private void RecordarCredenciales(TextBox User, TextBox Pwd)
        {
            //Crea un cookie que va a durar hasta que expire
            HttpCookie miCookie = new HttpCookie("RecordarCredencial");
            DateTime Tiempo = DateTime.Now;
            Tiempo = Tiempo.AddDays(30);

            miCookie.Values.Add("User", User.Text.Trim());
            miCookie.Values.Add("Pwd", Pwd.Text.Trim());
            miCookie.Expires = Tiempo;
            //Guarda el cookie
            Response.Cookies.Add(miCookie);
        }
        /// <summary>
        /// Sets the gym theme, then registers the client session for the given branch. Success
        /// redirects to Principal.aspx, keeping the id query value. Failure throws, so the caller's
        /// catch shows the message.
        /// </summary>
        private void registrarSesionCliente(int cdgimnasio, int sucursal, string user)
        {
            RegistrarSesion RegSesion = new RegistrarSesion();

            Session["Perfil"] = null;
            global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            // The theme is assigned before the session registration call; the next page reads the
            // session that call creates.
            objsession.Asignar_Tema(cdgimnasio);

            if (RegSesion.registrarInicioSesion_Cliente(cdgimnasio, sucursal, user.Trim()))
            {
                string paginasiguiente = "Principal.aspx";
                if (Request.QueryString["id"] != null)
                {
                    paginasiguiente = paginasiguiente + "?id=" + Request.QueryString["id"].ToString();
                }
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/" + paginasiguiente), false);
            }
            else
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
        }
        /// <summary>
        /// Returns what ObjSession.terminoRegistro reports for this identification and gym.
        /// </summary>
        private bool validarRegistro(string identificacion, int cdgimnasio)
        {
            global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            return objsession.terminoRegistro(identificacion, cdgimnasio);
        }

        /// <summary>
        /// Returns the gym's registration URL, or an empty string when that field is null. The gym
        /// object from GetGymById is used without a null check.
        /// </summary>
        private string getUrlRegistro(int cdgimnasio)
        {
            Core.DAL.gim_gimnasio objGimnasio = new Core.DAL.gim_gimnasio();
            GimnasioBll objGimnasioBLL = new GimnasioBll();
            objGimnasio = objGimnasioBLL.GetGymById(cdgimnasio);

            return objGimnasio.gim_urlRegistro == null ? "" : objGimnasio.gim_urlRegistro;
        }
        /// <summary>
        /// Preconditions for sending a registration link, checked in this order: a nonzero gym, a
        /// non-blank identification, an existing client, a non-blank client e-mail, and an e-mail
        /// that Funciones.IsEmail accepts. The first rule that fails throws its message.
        /// </summary>
        private void validarCreacionIdRegistro(string id, int cdgimnasio)
        {
            ClientesBll BusCliente = new ClientesBll(cdgimnasio);

            if (cdgimnasio == 0)
            {
                // A gym code of 0 is rejected first, before any identification or client check.
                throw new Exception("Por favor Ingrese desde su gimnasio");
            }
            else
            {
                if (string.IsNullOrEmpty(id.Trim()))
                {
                    throw new Exception("Por favor digite su identificación.");
                }
                else
                {
                    Core.DAL.gim_clientes entCliente = new Core.DAL.gim_clientes();
                    entCliente = BusCliente.GetClienteByIdentificacionYGym(id.Trim(), cdgimnasio);

                    if (entCliente == null)
                    {
                        throw new Exception("No existe un cliente registrado con esta identificación.");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(entCliente.cli_mail.Trim()))
                            throw new Exception("No posee una dirección de correo electrónico registrada, por favor acerquese a su gimnasio.");

                        Funciones Funciones = new Funciones();
                        if (!Funciones.IsEmail(entCliente.cli_mail))
                            throw new Exception("Su dirección de correo electrónico registrada es invalida, por favor acerquese a su gimnasio.");
                    }
                }
            }
        }

        /// <summary>
        /// Checks the form for completing registration. The identification, password and
        /// confirmation must be non-blank, the trimmed passwords must be equal, the link record
        /// must exist, and its cdcliente must equal the identification. The method returns true or
        /// throws, never false.
        /// </summary>
        private bool validar(string id, string clave, string claveconf, int cdgimnasio, int registro)
        {

            if (string.IsNullOrEmpty(id.Trim()))
            {
                throw new Exception("Por favor ingrese su identificación.");
            }
            else
            {
                if (string.IsNullOrEmpty(clave.Trim()))
                {
                    throw new Exception("Por favor ingrese la contraseña.");
                }
                else
                {
                    if (string.IsNullOrEmpty(claveconf.Trim()))
                    {
                        throw new Exception("Por favor confirme la contraseña.");
                    }
                    else
                    {
                        if (!clave.Trim().Equals(claveconf.Trim()))
                        {
                            throw new Exception("Las contraseñas no coinciden.");
                        }
                        else
                        {

                            EnviomailBll BusMail = new EnviomailBll(cdgimnasio);
                            Core.DAL.gim_envio_mail entMail = new Core.DAL.gim_envio_mail();
                            // registro is the send_mailId of the record created by
                            // RegistrarIdRegistro; its id reached the user as IdRegistro in the
                            // link.
                            entMail = BusMail.GetById(registro);

                            if (entMail == null)
                                throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");

                            // Both sides are trimmed, so "123 " and "123" count as the same
                            // identification.
                            if (entMail.cdcliente.Trim() != id.Trim())
                            {
                                throw new Exception("La identificación ingresada no corresponde con la solicitud de registro.");
                            }
                            else
                                return true;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the body of the registration e-mail from the gym's "Inicio de creación de cuenta"
        /// template. The placeholders ##NombreCliente## and ##Url## are replaced in three
        /// spellings: as written, all lower case (for example ##nombrecliente##) and all upper
        /// case. An empty template falls back to fixed HTML with the same link.
        /// </summary>
        public string Cuerpo_Correo_RegistroModulo(string NombreCliente, int IdRegistro, int cdgimnasio)
        {
            FormatoCorreoBll formatoBll = new FormatoCorreoBll(cdgimnasio);
            string cuerpo = formatoBll.GetCuerpoFormato("Inicio de creación de cuenta", cdgimnasio);
            string url = "";
            // The link leads to IniciaSession.aspx with IdRegistro set to the mail record id and
            // id set to the gym. Its base comes from the "path" app setting.
            url = System.Configuration.ConfigurationManager.AppSettings["path"] + "//Cliente/Principal/IniciaSession.aspx?IdRegistro=" + IdRegistro + "&id=" + cdgimnasio;

            if (cuerpo != "")
            {
                cuerpo = cuerpo.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                cuerpo = cuerpo.Replace("##Url##", "<a href='" + url + "'> este enlace</a><br/>").Replace("##Url##".ToLower(), "<a href='" + url + "'> este enlace</a> <br/>").Replace("##Url##".ToUpper(), "<a href='" + url + "'> este enlace</a> <br/>");
            }
            else
            {
                cuerpo = "Hola " + NombreCliente.Trim() + "!!! <br/>";
                cuerpo += "Has iniciado un proceso de validación de la cuenta, por favor sigue";
                cuerpo = cuerpo + "<a href='" + url + "'> este enlace</a> <br/>";
                cuerpo += "<b/>Para crear tu contraseña <b/> y así poder ingresar al aplicativo <br/>";
                cuerpo += "Muchas gracias.<br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/> ";
            }
            return cuerpo;
        }

        /// <summary>
        /// Starts registration. It applies validarCreacionIdRegistro, reloads the client, and
        /// e-mails a link whose IdRegistro is the next mail id. It then inserts the mail record
        /// with activo true and tipo_envio "Registro", which validar and ValidarIdRegistro later
        /// look up.
        /// </summary>
        public string RegistrarIdRegistro(string id, int cdgimnasio)
        {
            validarCreacionIdRegistro(id, cdgimnasio);

            ClientesBll BusCliente = new ClientesBll(cdgimnasio);
            Core.DAL.gim_clientes entCliente = new Core.DAL.gim_clientes();
            entCliente = BusCliente.GetClienteByIdentificacionYGym(id.Trim(), cdgimnasio);

            if (entCliente == null)
            {
                throw new Exception("No existe un cliente registrado con esta identificación.");
            }

            string NombreGimnasio = "";
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            Core.DAL.gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);

            if (gimnasio != null)
                if (gimnasio.gim_nombre_gimnasio != null)
                    NombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

            Core.DAL.gim_envio_mail mail = new Core.DAL.gim_envio_mail();
            mail.activo = true;
            mail.cdcliente = entCliente.cli_identifi;
            mail.cdgimnasio = entCliente.cdgimnasio;
            mail.fecha_envio = DateTime.Now;
            mail.tipo_envio = "Registro";

            EnviomailBll sendMailBll = new EnviomailBll(cdgimnasio);
            // The link carries this predicted id, so it refers to the record inserted a few lines
            // below.
            int lastMail = sendMailBll.GetLastId() + 1;

            EnvioMail mailSend = new EnvioMail();
            // The send result is not checked, and the record is inserted after sending.
            mailSend.Enviar_Correo_Desde_Gimnasio(entCliente.cdgimnasio, entCliente.cli_mail.Trim(), NombreGimnasio + " - Validación de su cuenta", Cuerpo_Correo_RegistroModulo(entCliente.cli_nombres, lastMail, cdgimnasio));
            sendMailBll.Insert(mail);

            return "Hemos enviado un e-mail a su cuenta de correo electrónico con los pasos para completar el proceso de registro";
        }

        /// <summary>
        /// Completes registration. It validates the form and link, confirms that the client and gym
        /// exist and that no user has the client's e-mail or identification, then creates an active
        /// profile-2 user named by the e-mail. It marks the link record, records the first
        /// registration step, and sends a welcome e-mail.
        /// </summary>
        public string Registrar(string id, int cdgimnasio, int registro, string contrasena, string contrasena_conf)
        {
            if (!validar(id, contrasena, contrasena_conf, cdgimnasio, registro))
            {
                throw new Exception("No se puede registrar...");
            }

            ClientesBll BusCliente = new ClientesBll(cdgimnasio);
            Core.DAL.gim_clientes entCliente = new Core.DAL.gim_clientes();
            PasosRegistroBll BusPasos = new PasosRegistroBll(cdgimnasio);
            EnviomailBll BusMail = new EnviomailBll(cdgimnasio);

            entCliente = BusCliente.GetClienteByIdentificacionYGym(id.Trim(), cdgimnasio);
            if (entCliente == null)
                throw new Exception("Cliente no existe. No se puede continuar con el registro");

            Funciones funciones = new Funciones();
            // existeUsuario_SYLATO is asked about both the client's stored e-mail and
            // identification; either being taken blocks registration.
            if (funciones.existeUsuario_SYLATO(entCliente.cli_mail, entCliente.cli_identifi, cdgimnasio))
                throw new Exception("Ya existe un usuario registrado con el correo electrónico registrado para su cuenta (" + entCliente.cli_mail + ") o con la identificación ingresada. <br /> Si este correo le pertenece lo invitamos a iniciar sesion, de lo contrario por favor contacte su gimnasio.");

            GimnasioBll BusGimnasio = new GimnasioBll(cdgimnasio);
            Core.DAL.gim_gimnasio entGimnasio = new Core.DAL.gim_gimnasio();
            entGimnasio = BusGimnasio.GetGymById(entCliente.cdgimnasio);
            if (entGimnasio == null)
                throw new Exception("No existe el gimnasio del cliente. No se puede continuar con el registro");

            Core.DAL.gim_envio_mail entMail = new Core.DAL.gim_envio_mail();
            // Fetched again here, after validar, because its send_mailId is needed for
            // changeEstado below.
            entMail = BusMail.GetById(registro);
            if (entMail == null)
                throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");

            CryptoMD5 md5 = new CryptoMD5();
            Core.DAL.gim_usuarios entUsuario = new Core.DAL.gim_usuarios();
            entUsuario.bool_modificado_replica = true;
            entUsuario.email = entCliente.cli_mail;
            entUsuario.estado = "Activo";
            entUsuario.nombre = entCliente.cli_nombres;
            // The password is trimmed and then MD5-hashed, the same form validarUsuario_SYLATO
            // produces when checking a login.
            entUsuario.usu_contrasena = md5.GetMD5(contrasena.Trim());
            entUsuario.usu_documento = entCliente.cli_identifi;
            // Every user created here gets these same fixed replica values together with
            // usu_modificado 1.
            entUsuario.bits_replica = "111111111111111111111111111111";
            entUsuario.usu_modificado = 1;
            // Profile 2 is also the default validarUsuario_SYLATO assigns when the column is
            // empty.
            entUsuario.usu_perfil = 2;
            // The user name is the client's e-mail, which is why login and recovery also look
            // users up by e-mail.
            entUsuario.usu_usuario = entCliente.cli_mail;

            UsuariosBll BusUsuario = new UsuariosBll(cdgimnasio);
            BusUsuario.Insert(entUsuario, cdgimnasio);
            // changeEstado is applied to the link record once the user exists. ValidarIdRegistro
            // rejects link records whose activo flag is false.
            BusMail.changeEstado(entMail.send_mailId);
            // Records the first registration step for the new user name and gym, with step value 6
            // and the target page "~/Cliente/Default.aspx".
            BusPasos.InsertarPaso1(entUsuario.usu_usuario, entGimnasio.cdgimnasio, 6, "~/Cliente/Default.aspx");

            string NombreGimnasio = entGimnasio.gim_nombre_gimnasio.Trim();
            EnvioMail mailSend = new EnvioMail();
            string root = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;
            FormatoCorreoBll formatoBll = new FormatoCorreoBll(cdgimnasio);
            string cuerpo = formatoBll.GetCuerpoFormato("Fin de creación de cuenta", entCliente.cdgimnasio);

            // Here the fallback body is used when the template is null, whereas
            // Cuerpo_Correo_RegistroModulo tests for an empty string.
            if (cuerpo != null)
            {
                // Each casing of ##Url## becomes the same login link: the application root plus
                // IniciaSession.aspx?id= and the gym code.
                cuerpo = cuerpo.Replace("##Url##", "<a href='" + root + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>").Replace("##Url##".ToLower(), "<a href='" + root + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>").Replace("##Url##".ToUpper(), "<a href='" + root + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>");
                cuerpo = cuerpo.Replace("##NombreCliente##", entCliente.cli_nombres).Replace("##NombreCliente##".ToLower(), entCliente.cli_nombres).Replace("##NombreCliente##".ToUpper(), entCliente.cli_nombres);
            }
            else
            {
                cuerpo = "Cordial saludo, <br/> <br/>";
                cuerpo += "Su cuenta ha sido creada correctamente. A partir de este momento usted puede acceder siguiendo este link: <br/>";
                cuerpo = cuerpo + "<a href='" + root + "/Cliente/Principal/IniciaSession.aspx?id=" + cdgimnasio.ToString() + "'>Login SYLATO</a> <br/><br/>";
                cuerpo += "Recuerde guardar el link en sus favoritos. <br/> <br/>";
                cuerpo += "Muchas gracias <br/><br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/><b>NorriVo</b> ";
            }

            // The welcome e-mail's send result is not checked; the success text is returned once
            // the user is inserted.
            mailSend.Enviar_Correo_Desde_Gimnasio(entCliente.cdgimnasio, entCliente.cli_mail, NombreGimnasio + " - ¡Bienvenido!", cuerpo);
            return "Hemos enviado un e-mail a su cuenta de correo electrónico con la confirmación de la activación en el sistema";
        }

        /// <summary>
        /// Clears five session entries: Empleado, EmpleadoLogin, Empresa, Codigos and
        /// Plan_Seleccionado. Perfil and the client session are left as they are.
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
        /// Login for AJAX callers that returns a URL to navigate to instead of redirecting. A
        /// temporary password swaps that URL for the change-password page. The branch is chosen in
        /// the same priority as iniciarSession but read from plusu_intfkSucursalPlan. Exceptions
        /// are not caught here and go back to the WebMethod caller.
        /// </summary>
        private string iniciarSessionRegistroExtrerno(string User, string Pwd, int cdgimnasio, string url, string root)
        {
            Core.DAL.gim_usuarios objUser = new Core.DAL.gim_usuarios();
            objUser = validarUsuario_SYLATO(User, Pwd, cdgimnasio);
            Session["Perfil"] = objUser.usu_perfil;

            if (objUser.usu_usuario != null)
            {
                string paginaCambioClave = "/Cliente/MiCuenta/CambiarContrasenia.aspx";
                string urlCambioClave = root + paginaCambioClave + "?id=" + cdgimnasio.ToString() + "&hide=1";

                // claveTemporal is nullable; only an explicit true sends the user to the
                // change-password page.
                if (objUser.claveTemporal.HasValue && objUser.claveTemporal.Value)
                {
                    url = urlCambioClave;
                }

                int sucursal = 0;
                Core.DAL.gim_clientes entCliente = new Core.DAL.gim_clientes();
                ClientesBll BusCliente = new ClientesBll(cdgimnasio);
                entCliente = BusCliente.GetClienteByIdentificacionYGym(objUser.usu_documento, cdgimnasio);
                if (entCliente == null)
                    throw new Exception("El cliente no existe");

                Core.DAL.gim_planes_usuario entPlansUser = new Core.DAL.gim_planes_usuario();
                PlanesUsuarioBll BusPlanUser = new PlanesUsuarioBll(cdgimnasio);
                entPlansUser = BusPlanUser.GetPlanActualDelCliente(objUser.usu_documento, entCliente.cdgimnasio);

                if (entPlansUser == null)
                {
                    Core.DAL.gim_planes_usuario_especiales entPlansEspecialUser = new Core.DAL.gim_planes_usuario_especiales();
                    PlanesUsuarioEspecialBll BusPlanEspecialUser = new PlanesUsuarioEspecialBll(cdgimnasio);
                    entPlansEspecialUser = BusPlanEspecialUser.GetPlanActualDelCliente(objUser.usu_documento, entCliente.cdgimnasio);

                    if (entPlansEspecialUser == null)
                        sucursal = Convert.ToInt32(entCliente.cli_sucursal);
                    else
                        sucursal = entPlansEspecialUser.plusu_intfkSucursalPlan;
                }
                else
                    sucursal = entPlansUser.plusu_intfkSucursalPlan.Value;

                return registrarSesionClienteRegistroExterno(entCliente.cdgimnasio, sucursal, User, url);
            }
            else
            {
                // Reached when validarUsuario_SYLATO found no row. Its own error script is also
                // registered, but this exception is what the AJAX caller receives.
                throw new Exception("Usuario y/o contraseña incorrectos.");
            }
        }

        /// <summary>
        /// Like registrarSesionCliente, but it returns the URL for the client to follow instead of
        /// redirecting. After a successful registration it clears the five entries listed in
        /// CerrarSession.
        /// </summary>
        private string registrarSesionClienteRegistroExterno(int cdgimnasio, int sucursal, string user, string url)
        {
            RegistrarSesion RegSesion = new RegistrarSesion();

            Session["Perfil"] = null;
            global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            objsession.Asignar_Tema(cdgimnasio);

            if (RegSesion.registrarInicioSesion_Cliente(cdgimnasio, sucursal, user.Trim()))
            {
                CerrarSession();
                return url;
            }
            else
                throw new Exception("No se pudo reconocer el perfil del usuario. Por favor intente nuevamente o contacte su gimnasio.");
        }

        public string Ingresar(string usuario, string clave, int cdgimnasio)
        {
            string user = usuario.Trim();
            string pwd = clave.Trim();

            // Only the user name must be non-blank; an empty password reaches the hash lookup and
            // fails there.
            if (user.Trim() != "")
            {
                string serverDirection = "";
                String root = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;
                string paginasiguiente = "/Cliente/Principal/Principal.aspx";
                if (HttpContext.Current.Request.QueryString["id"] != null)
                {
                    paginasiguiente = paginasiguiente + "?id=" + HttpContext.Current.Request.QueryString["id"].ToString();
                }

                serverDirection = root + paginasiguiente + "?id=" + cdgimnasio.ToString();

                return iniciarSessionRegistroExtrerno(user.Trim(), pwd.Trim(), cdgimnasio, serverDirection, root);
            }
            else
            {
                throw new Exception("Recuerda ingresar el usuario");
            }
        }

        /// <summary>
        /// Page method for AJAX login. Because it is static, it creates a new page instance to
        /// reach the instance methods and returns the URL the client should open.
        /// </summary>
        [WebMethod]
        public static string ValidarUsuarioIngreso(string usuario, string clave, int cdgimnasio)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.Ingresar(usuario, clave, cdgimnasio);
        }

        /// <summary>
        /// Page method for recovery by e-mail; it returns the success message or fails with the
        /// exception text.
        /// </summary>
        [WebMethod]
        public static string RecuperarContrasena(string usuario, string email, int cdgimnasio)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.RecuperarContraseña(usuario, email, cdgimnasio);
        }

        /// <summary>
        /// Page method that starts registration by e-mailing a link for the given identification.
        /// </summary>
        [WebMethod]
        public static string ValidarRegistro(string ID, int cdgimnasio)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.RegistrarIdRegistro(ID, cdgimnasio);
        }

        /// <summary>
        /// Page method that completes registration from the e-mailed link, given the link id and
        /// the chosen password twice.
        /// </summary>
        [WebMethod]
        public static string RegistrodeCliente(string id, int cdgimnasio, int registro, string contrasena, string contrasena_conf)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.Registrar(id, cdgimnasio, registro, contrasena, contrasena_conf);
        }

        /// <summary>
        /// Checks a registration link id before the form is shown. It must be non-empty, a record
        /// must exist for it, and that record's activo flag must be true. Convert.ToInt32 throws a
        /// FormatException for non-numeric text. An empty id gets the incorrect-credentials
        /// message.
        /// </summary>
        [WebMethod]
        public static bool ValidarIdRegistro(string registro, int cdgimnasio)
        {
            if (!string.IsNullOrEmpty(registro))

            {
                EnviomailBll BusMail = new EnviomailBll(cdgimnasio);
                Core.DAL.gim_envio_mail entMail = new Core.DAL.gim_envio_mail();
                entMail = BusMail.GetById(Convert.ToInt32(registro));

                if (entMail != null)
                {
                    if (!entMail.activo)
                        throw new Exception("El vinculo ya ha sido utilizado. Si no se encuentra registrado aún, puedes iniciar nuevamente el proceso.");
                }
                else
                    throw new Exception("El vinculo utilizado para el registro no existe. Por favor intente iniciar nuevamente su proceso de registro");
            }
            else
            {
                throw new Exception("El usuario y/o contraseña son incorrectos.");
            }
            return true;
        }

        /// <summary>
        /// Forwards the gym, network, user and app user id to ValidateUser; the token argument is
        /// not passed on.
        /// </summary>
        [WebMethod]
        public static string ValidateUserSocialNetwork(int gymId, int socialNetworkId, string user, string userAppId, string token)
        {
            return ValidateUser(gymId, socialNetworkId, user, userAppId);
        }

        /// <summary>
        /// Requires both a user and an app user id. It builds the destination URL in the same way
        /// as Ingresar and returns what LoginSocialNetwork produces.
        /// </summary>
        private static string ValidateUser(int gymId, int socialNetworkId, string user, string userAppId)
        {
            string serverDirection = string.Empty;
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(userAppId))
            {
                String root = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;
                string paginasiguiente = "/Cliente/Principal/Principal.aspx";
                if (HttpContext.Current.Request.QueryString["id"] != null)
                {
                    paginasiguiente = paginasiguiente + "?id=" + HttpContext.Current.Request.QueryString["id"].ToString();
                }

                serverDirection = root + paginasiguiente + "?id=" + gymId.ToString();

                return page.LoginSocialNetwork(gymId, socialNetworkId, user, userAppId, serverDirection);
            }
            else
            {
                throw new Exception("El inicio de sesión con la red social no fue exitoso.");
            }
        }

        /// <summary>
        /// Social network login. GetUserSocialNetwork either returns the user or throws. The client
        /// and the branch are then resolved within gymId, in the same priority as the password
        /// login, and the registered session yields the URL.
        /// </summary>
        private string LoginSocialNetwork(int gymId, int socialNetworkId, string user, string userAppId, string url)
        {
            int sucursal = 0;
            Core.DAL.gim_usuarios entUsuario = new Core.DAL.gim_usuarios();
            Core.DAL.gim_clientes entCliente = new Core.DAL.gim_clientes();
            ClientesBll BusCliente = new ClientesBll(gymId);
            Core.DAL.gim_planes_usuario entPlansUser = new Core.DAL.gim_planes_usuario();
            PlanesUsuarioBll BusPlanUser = new PlanesUsuarioBll(gymId);
            Core.DAL.gim_planes_usuario_especiales entPlansEspecialUser = new Core.DAL.gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll BusPlanEspecialUser = new PlanesUsuarioEspecialBll(gymId);

            entUsuario = GetUserSocialNetwork(gymId, socialNetworkId, user, userAppId);
            // Perfil is stored here; registrarSesionClienteRegistroExterno sets it to null on its
            // success path.
            Session["Perfil"] = entUsuario.usu_perfil;

            // string.IsNullOrEmpty also rejects an empty user name, not only a null one.
            if (!string.IsNullOrEmpty(entUsuario.usu_usuario))
            {
                entCliente = BusCliente.GetClienteByIdentificacionYGym(entUsuario.usu_documento, gymId);

                if (entCliente == null)
                {
                    throw new Exception("El cliente no existe");
                }

                entPlansUser = BusPlanUser.GetPlanActualDelCliente(entUsuario.usu_documento, gymId);

                if (entPlansUser == null)
                {
                    entPlansEspecialUser = BusPlanEspecialUser.GetPlanActualDelCliente(entUsuario.usu_documento, gymId);
                    if (entPlansEspecialUser == null)
                    {
                        sucursal = Convert.ToInt32(entCliente.cli_sucursal);
                    }
                    else
                    {
                        sucursal = entPlansEspecialUser.plusu_intfkSucursalPlan;
                    }
                }
                else
                {
                    sucursal = entPlansUser.plusu_intfkSucursalPlan.Value;
                }

                // The user name passed to the network login is registered as the session user, not
                // the document.
                return registrarSesionClienteRegistroExterno(gymId, sucursal, user, url);
            }
            else
            {
                throw new Exception("Usuario y/o contraseña incorrectos. Por favor verifique.");
            }
        }

        /// <summary>
        /// The user must first be authorized by ValidateUserWithGymId for this gym, network and app
        /// user id. Only then is it loaded by user name. Either step failing throws its own
        /// message.
        /// </summary>
        private static Core.DAL.gim_usuarios GetUserSocialNetwork(int gymId, int socialNetworkId, string user, string userAppId)
        {
            Core.DAL.gim_usuarios entUsuario = new Core.DAL.gim_usuarios();
            UsuariosBll BusUsuario = new UsuariosBll(gymId);
            bool usuaAutorizado = false;
            usuaAutorizado = BusUsuario.ValidateUserWithGymId(gymId, socialNetworkId, userAppId, user);

            if (usuaAutorizado)
            {
                entUsuario = BusUsuario.GetUsuarioByUsuario(user);
                if (entUsuario != null)
                {
                    return entUsuario;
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
        /// Returns the gym's active social networks straight from Social_NetworksBll.
        /// </summary>
        [WebMethod]
        public static List<eSocialNetwork> GetActiveSocialNetworks(int gymId)
        {
            Social_NetworksBll BusSocialNetworksBLL = new Social_NetworksBll(gymId);
            List<eSocialNetwork> socialNetworks = new List<eSocialNetwork>();
            return BusSocialNetworksBLL.GetActiveSocialNetworks(gymId);
        }

        /// <summary>
        /// Page method that only checks that a document and e-mail belong to one account, without
        /// sending anything.
        /// </summary>
        [WebMethod]
        public static bool validateUserInformationServer(string usuario, string email, int cdgimnasio)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.validateUserInformation(usuario, email, cdgimnasio);
        }

        /// <summary>
        /// Applies the same lookups and matching rules as RecuperarContraseña: transformed document
        /// first, e-mail as user name as fallback, then an e-mail and document match. It returns
        /// true instead of inserting a record and sending mail.
        /// </summary>
        public bool validateUserInformation(string User, string email, int cdgimnasio)
        {
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            Core.DAL.gim_gimnasio gimnasio = gimnasioBll.GetGymById(cdgimnasio);
            string NombreGimnasio = "";

            if (gimnasio != null)
                if (gimnasio.gim_nombre_gimnasio != null)
                    NombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

            EnviomailBll sendMailBll = new EnviomailBll(cdgimnasio);

            int lastMail = 0;
            Funciones funciones = new Funciones();
            string aux = funciones.extraerNumeros(User.Trim()).ToString();
            lastMail = sendMailBll.GetLastId() + 1;

            UsuariosBll usuarioBLL = new UsuariosBll(cdgimnasio);
            Core.DAL.gim_usuarios usuario = new Core.DAL.gim_usuarios();
            usuario = usuarioBLL.GetUsuarioByIdentificacion(aux);

            if (usuario == null)
                usuario = usuarioBLL.GetUsuarioByUsuario(email.Trim());

            if (usuario == null)
            {
                throw new Exception("No se encontró un usuario registrado con este documento o correo electrónico. Por favor verifique.");
            }
            else
            {
                if (usuario.email.Trim().ToLower() != email.Trim().ToLower())
                {
                    throw new Exception("El correo ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }
                else if (funciones.extraerNumeros(usuario.usu_documento.Trim()).ToString() != aux)
                {
                    throw new Exception("El documento ingresado no coincide con el registrado en la cuenta. Por favor verifique.");
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// EnableSession is needed because getUserQuestions stores the chosen question keys in
        /// Session.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static List<eUserQuestions.options> getUserQuestionsServer(string identifyUser, int cdgimnasio)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.getUserQuestions(identifyUser, cdgimnasio);
        }

        /// <summary>
        /// Builds three security questions. Birth date (key 1) always comes first. Two distinct
        /// questions follow, drawn at random from keys 2 to 11 among those the client has data for.
        /// The chosen keys go into Session under "PreguntasSeguridad" plus the identification,
        /// which is where validateSecurityQuestions looks for them.
        /// </summary>
        public List<eUserQuestions.options> getUserQuestions(string identifyUser, int cdgimnasio)
        {
            List<eUserQuestions.options> listAll, listAux;
            ClientesBll Cliente = new ClientesBll(cdgimnasio);
            Core.DAL.gim_clientes dataClient;

            // The four select questions (keys 4, 7, 10, 11) carry their option lists, loaded by
            // listSelectGeneric every time the list is built.
            listAux = new List<eUserQuestions.options> { new eUserQuestions.options { key = 2, question = "Teléfono",
                type = "number", }, new eUserQuestions.options { key = 3, question = "Celular",
                type="number" }, new eUserQuestions.options { key = 4, question= "Profesión",
                type="select", listData = listSelectGeneric (Convert.ToInt32(4), cdgimnasio) }, new eUserQuestions.options { key = 5,
                question= "Número de hijos", type = "number", }, new eUserQuestions.options { key= 6, question = "Acudiente",
                type = "text" }, new eUserQuestions.options { key= 7, question = "Barrio", type= "select",
                listData = listSelectGeneric (Convert.ToInt32(7), cdgimnasio) }, new eUserQuestions.options { key = 8, question = "Dirección",
                type = "text" }, new eUserQuestions.options { key = 9, question = "Nombre de persona de contacto", type = "text" },
                new eUserQuestions.options { key = 10, question = "Pasatiempo", type= "select", listData = listSelectGeneric (Convert.ToInt32(10),
                cdgimnasio) }, new eUserQuestions.options { key = 11, question = "EPS", type = "select", listData =
                listSelectGeneric (Convert.ToInt32(11), cdgimnasio) }, };

            // Key 1 is added without the empty-data test applied to the drawn questions.
            listAll = new List<eUserQuestions.options> { new eUserQuestions.options { key = 1, question = "Fecha de nacimiento",
                    type = "date", }, };

            dataClient = Cliente.GetClienteByIdentificacion(identifyUser, cdgimnasio);
            // At least two of the ten candidates must hold data, or the loop below could not find
            // two. For example, a client with only phone and address filled passes; one with only
            // phone gets this error.
            if (listAux.Count(x => !validateDataEmpty(x, dataClient)) < 2)
                throw new Exception("No hay datos suficientes registrados para las preguntas de seguridad. Por favor recupere su contraseña por correo electrónico.");

            // i-- repeats a draw that hit an already chosen key or a field with no data. With
            // exactly two eligible keys, drawing continues until both have come up.
            for (int i = 0; i < 2; i++)
            {
                eUserQuestions.options option = getRandomQuestion(listAux);

                if (listAll.Where(x => x.key == option.key).FirstOrDefault() == null)
                {
                    if (validateDataEmpty(option, dataClient) == false)
                        listAll.Add(option);
                    else
                        i--;
                }
                else
                    i--;
            }

            // Only the keys are kept; validation reloads the client record and compares against
            // it.
            Session["PreguntasSeguridad" + identifyUser] = listAll.Select(x => x.key).ToList();
            return listAll;
        }

        /// <summary>
        /// Picks a uniform index in [0, count) using a newly seeded Random on each call. An empty
        /// list would make Next(0, 0) return 0 and the indexer throw.
        /// </summary>
        public eUserQuestions.options getRandomQuestion(List<eUserQuestions.options> listQuestions)
        {
            int count = listQuestions.Count;

            Random random = new Random();
            int value = random.Next(0, count);

            return listQuestions[value];
        }

        /// <summary>
        /// Maps a select question key to its gym catalog: 4 professions, 7 neighborhoods, 10
        /// hobbies and 11 EPS. Any other key returns an empty list.
        /// </summary>
        public List<eGenericEntity> listSelectGeneric(int key, int cdgimnasio)
        {
            List<eGenericEntity> listItems = new List<eGenericEntity>();
            switch (key)
            {
                case 4:
                    ProfesionesBll profesion = new ProfesionesBll(cdgimnasio);
                    listItems = profesion.getProfession(cdgimnasio);
                    break;
                case 7:
                    BarriosBll barrio = new BarriosBll(cdgimnasio);
                    listItems = barrio.getNeighborhood(cdgimnasio);
                    break;
                case 10:
                    HobbiesBll hobbies = new HobbiesBll(cdgimnasio);
                    listItems = hobbies.getHobbies(cdgimnasio);
                    break;
                case 11:
                    EPSBll eps = new EPSBll(cdgimnasio);
                    listItems = eps.getEps(cdgimnasio);
                    break;
            }
            return listItems;
        }

        /// <summary>
        /// True when the client field for the question's key holds no usable value. Text fields
        /// count as empty when null or blank. Catalog codes 4, 7 and 10 also count 0 as empty, and
        /// acudiente and EPS also count the text "0" as empty. An unknown key gives false.
        /// </summary>
        public bool validateDataEmpty(eUserQuestions.options opt, Core.DAL.gim_clientes dataClient)
        {
            bool retorno = false;
            switch (opt.key)
            {
                case 1:
                    retorno = (dataClient.cli_fecha_nacimien == null) ? true : false;
                    break;
                case 2:
                    retorno = (dataClient.cli_telefono == null || dataClient.cli_telefono.Trim() == String.Empty) ? true : false;
                    break;
                case 3:
                    retorno = (dataClient.cli_celular == null || dataClient.cli_celular.Trim() == String.Empty) ? true : false;
                    break;
                case 4:
                    retorno = (dataClient.cli_profesion == null || dataClient.cli_profesion == 0) ? true : false;
                    break;
                case 5:
                    retorno = (dataClient.cli_numero_hijos == null) ? true : false;
                    break;
                case 6:
                    retorno = (dataClient.cli_acudiente == null || dataClient.cli_acudiente.Trim() == String.Empty || dataClient.cli_acudiente == "0") ? true : false;
                    break;
                case 7:
                    retorno = (dataClient.cli_barrio == null || dataClient.cli_barrio == 0) ? true : false;
                    break;
                case 8:
                    retorno = (dataClient.cli_direccio == null || dataClient.cli_direccio.Trim() == String.Empty) ? true : false;
                    break;
                case 9:
                    retorno = (dataClient.cli_nombre_Allamar == null || dataClient.cli_nombre_Allamar.Trim() == String.Empty) ? true : false;
                    break;
                case 10:
                    retorno = (dataClient.cli_hob_codigo == null || dataClient.cli_hob_codigo == 0) ? true : false;
                    break;
                case 11:
                    retorno = (dataClient.cli_eps == null || dataClient.cli_eps.Trim() == String.Empty || dataClient.cli_eps.Trim() == "0") ? true : false;
                    break;
            }

            return retorno;
        }

        /// <summary>
        /// Session must be enabled so the question keys stored by getUserQuestionsServer can be
        /// read back.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static string validateSecurityQuestionsServer(List<eUserQuestions.options> opts, string identifyUser, int cdgimnasio)
        {
            Cliente_Principal_IniciaSessionp page = new Cliente_Principal_IniciaSessionp();
            return page.validateSecurityQuestions(opts, identifyUser, cdgimnasio);
        }
        /// <summary>
        /// Checks the answers. Every key stored in Session for this identification must appear
        /// among the answered options, and each answered option must have client data and a
        /// matching value. The first wrong answer throws its question text. On success a recovery
        /// record with a new token is inserted, and the relative URL of the reset page is returned.
        /// </summary>
        public string validateSecurityQuestions(List<eUserQuestions.options> opts, string identifyUser, int cdgimnasio)
        {
            ClientesBll Cliente = new ClientesBll(cdgimnasio);
            Core.DAL.gim_clientes dataClient = Cliente.GetClienteByIdentificacion(identifyUser, cdgimnasio);
            List<int> preguntas = (List<int>)Session["PreguntasSeguridad" + identifyUser];
            // Example: stored keys [1, 3, 8] with answers for keys 1 and 3 fails because key 8 is
            // missing. A null list means getUserQuestions was not called in this session for this
            // identification.
            if (preguntas == null || preguntas.Any(key => !opts.Any(x => x.key == key)))
                throw new Exception("Por favor responda todas las preguntas de seguridad.");
            bool retorno = false;
            foreach (var opt in opts)
            {
                // Both tests must hold: the field has data and validateDataUser finds the answer
                // equal to it.
                retorno = !validateDataEmpty(opt, dataClient) && validateDataUser(opt, dataClient);
                if (!retorno)
                {
                    throw new Exception("Respuesta incorrecta a la pregunta: " + opt.question);
                }
            }

            // With keys stored by getUserQuestions, opts holds at least one entry here, so the
            // loop has set retorno to true whenever it finished without throwing.
            if (retorno)
            {
                EnviomailBll sendMailBll = new EnviomailBll(cdgimnasio);
                int send_mailId = 0;
                Core.DAL.gim_envio_mail mailEnvio = new Core.DAL.gim_envio_mail();
                mailEnvio.fecha_envio = DateTime.Now;
                mailEnvio.tipo_envio = "Recuperar Password";
                mailEnvio.cdgimnasio = cdgimnasio;
                mailEnvio.cdcliente = identifyUser;
                mailEnvio.activo = true;
                mailEnvio.token = Guid.NewGuid().ToString("N");
                sendMailBll.Insert(mailEnvio);
                // The id is taken from the entity after Insert and placed in the returned URL
                // beside the token.
                send_mailId = mailEnvio.send_mailId;

                // Gym code 20 gets the page RecuperarPasswordCliente.aspx; every other gym gets
                // RecuperaPasswordCliente.aspx, with the same query values.
                if (cdgimnasio == 20)
                {
                    return "/Cliente/Principal/RecuperarPasswordCliente.aspx?IdUsuario=" + identifyUser + "&IdMail=" + send_mailId + "&token=" + mailEnvio.token + "&Id=" + cdgimnasio;
                }
                else
                {
                    return "/Cliente/Principal/RecuperaPasswordCliente.aspx?IdUsuario=" + identifyUser + "&IdMail=" + send_mailId + "&token=" + mailEnvio.token + "&Id=" + cdgimnasio;
                }
            }
            else return string.Empty;
        }

        /// <summary>
        /// Compares an answer with the stored client value after trimming and lower-casing both.
        /// Catalog questions (4, 7, 10) compare the stored numeric code as text, so a neighborhood
        /// code of 12 needs the answer "12". An unknown key gives false.
        /// </summary>
        public bool validateDataUser(eUserQuestions.options opt, Core.DAL.gim_clientes dataClient)
        {
            bool retorno = false;
            switch (opt.key)
            {
                case 1:
                    // The birth date is formatted "dd/MM/yyyy", where "/" becomes the current
                    // culture's date separator. Day 5 of month 3 starts "05/03/", so the answer
                    // must use two-digit day and month. When the date is null the current date is
                    // formatted instead.
                    retorno = Convert.ToDateTime(dataClient.cli_fecha_nacimien ?? DateTime.Now).ToString("dd/MM/yyyy") == opt.answer.Trim() ? true : false;
                    break;
                case 2:
                    retorno = (String.Equals(dataClient.cli_telefono.ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 3:
                    retorno = (String.Equals(dataClient.cli_celular.ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 4:
                    retorno = (String.Equals(dataClient.cli_profesion.ToString().ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 5:
                    retorno = (String.Equals(dataClient.cli_numero_hijos.ToString().ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 6:
                    retorno = (String.Equals(dataClient.cli_acudiente.ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 7:
                    retorno = (String.Equals(dataClient.cli_barrio.ToString().ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 8:
                    retorno = (String.Equals(dataClient.cli_direccio.ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 9:
                    retorno = (String.Equals(dataClient.cli_nombre_Allamar.ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 10:
                    retorno = (String.Equals(dataClient.cli_hob_codigo.ToString().ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
                case 11:
                    retorno = (String.Equals(dataClient.cli_eps.ToLower().Trim(), opt.answer.ToLower().Trim())) ? true : false;
                    break;
            }
            return retorno;
        }
    }
}
