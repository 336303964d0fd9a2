/*
 * Handles employee sign-in for a gym, from the first page load through credential checks, license
 * checks, branch choice and the data the client needs once inside. Page_Load stores the gym id
 * from the query string in Session. The page method ValidarUsuarioIngreso creates a fresh page
 * instance and runs Ingresar, which validates the credentials through a remote SOAP service, loads
 * the employee locally and checks the company plan, leaving the gym, company and plan detail ids
 * in Session. The static IngresoaSucursal page method then checks the branch license dates,
 * records the employee session and returns the landing URL, permissions, configuration and lookup
 * lists in one object. Other page methods build the side-menu HTML, fill branch and city
 * drop-downs, and run password recovery and reset, so the steps depend on the Session keys earlier
 * calls leave behind.
 */
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using NorriVo.Core.MelleTiaControler;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;

namespace Solnotra.NorriVo.Empleado.Principal
{
    /// <summary>
    /// Page whose instance methods hold the login steps. The static page methods reach them by
    /// creating an instance with new, so on those instances Page_Load never runs, and their only
    /// state comes from the field initializers and from Session.
    /// </summary>
    [Serializable]
    public class Empleado_Principal_Defaultp : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load gives both images the same URL on the first request, either the gym logo or
        /// the default photo.
        /// </summary>
        protected Image imgCliente;
        protected Image imgLogoEmpresa;

        GimnasioBll gimBll = new GimnasioBll();
        /// <summary>
        /// Working copy of the employee session object. It starts as an empty ObjSession, is
        /// replaced in Page_Load from Session and in Ingresar after a valid login, and is what
        /// MostrarPaso2, IngresarConSucursal and Ingresar test and read.
        /// </summary>
        ObjSession session_Emp = new ObjSession();
        CryptoMD5 encripta_desencripta = new CryptoMD5();
        /// <summary>
        /// Encrypts the new password in changePassword before it is written to the local user
        /// record.
        /// </summary>
        EncriptaRALTERO crypt = new EncriptaRALTERO();
        DesEncriptaRALTERO decrypt = new DesEncriptaRALTERO();
        /// <summary>
        /// Records the employee session start in IngresarConSucursal and in the instance
        /// IngresoaSucursal.
        /// </summary>
        RegistrarSesion reg = new RegistrarSesion();
        UsuariosBll UserBll = new UsuariosBll();
        Funciones fun = new Funciones();
        public string listSucursal = "";
        /// <summary>
        /// Records the company session start in Page_Load when an id arrives in the query string.
        /// </summary>
        RegistrarSesion regse = new RegistrarSesion();

        /// <summary>
        /// Gym id kept in Session, so static page methods and instances made with new see the value
        /// set in Page_Load. A missing entry reads as 0 because the null is replaced by 0 before
        /// int.Parse, and a non-numeric entry makes int.Parse throw. Methods with their own
        /// cdgimnasio parameter hide this property; the instance IngresoaSucursal has none and
        /// reads it here.
        /// </summary>
        private static int cdgimnasio
        {
            get { return int.Parse((HttpContext.Current.Session["cdgimnasio"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["cdgimnasio"] = value; }
        }

        /// <summary>
        /// Reads and writes the same session key as idDtPl, so it returns the plan detail id as
        /// text, or an empty string when nothing is stored.
        /// </summary>
        private static string Identificacion
        {
            get { return (HttpContext.Current.Session["idDtPl"] ?? "").ToString(); }
            set { HttpContext.Current.Session["idDtPl"] = value; }
        }

        /// <summary>
        /// Plan detail id that ConcurrencuaUsuarios writes from the IdDetallePlan_DP column and
        /// that IngresoaSucursal passes to the payment query. Reads as 0 when absent.
        /// </summary>
        private static int idDtPl
        {
            get { return int.Parse((HttpContext.Current.Session["idDtPl"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["idDtPl"] = value; }
        }

        /// <summary>
        /// Company id taken from the gym's IdMelleTia value. ConcurrencuaUsuarios stores it, and
        /// IngresoaSucursal passes it to ConsultadePagoPlan as the company parameter.
        /// </summary>
        private static int intEmpresa
        {
            get { return int.Parse((HttpContext.Current.Session["intEmpresa"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["intEmpresa"] = value; }
        }

        /// <summary>
        /// Runs on every request to the page itself. The outer catch discards any exception, so a
        /// bad query string leaves the page with whatever it had set up before the failure, and
        /// shows no error.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Prefers the signed-in employee and falls back to the pending login stored under
                // EmpleadoLogin. It stays null when neither exists, because casting a missing
                // Session entry gives null.
                session_Emp = (ObjSession)Session["Empleado"];
                if (session_Emp == null)
                {
                    session_Emp = (ObjSession)Session["EmpleadoLogin"];
                }

                // Clears the Channel key on every load, postbacks included.
                Session["Channel"] = null;

                // Obtener la dirección del gimnasio
                string strImgCliente = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg";

                try
                {
                    // Gym setup and logo assignment run only on the first GET, not on postbacks.
                    if (!IsPostBack)
                    {
                        // Example: Default.aspx?id=12 registers a company session for 12 and
                        // stores 12 as cdgimnasio. The id is parsed twice, once for the
                        // registration and once for the property. A non-numeric id makes int.Parse
                        // throw; the inner catch rethrows and the outer catch swallows it, so
                        // neither image gets its URL.
                        if (Request.QueryString["id"] != null)
                        {
                            // Registrar inicio de sesión empresa
                            regse.registrarInicioSesion_Empresa(int.Parse(Request.QueryString["id"].ToString().Trim()));

                            cdgimnasio = int.Parse(Request.QueryString["id"].ToString().Trim());

                            // Replaces the employee object with whatever Session["Empresa"] holds
                            // after the company registration. When present, its URLImagen names
                            // the gym logo file under /images/Gimnasios/.
                            session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];

                            if (session_Emp != null)
                            {
                                // Obtener la dirección del gimnasio
                                strImgCliente = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + session_Emp.URLImagen;
                            }
                        }

                        // Both images show the gym logo when an Empresa session object exists;
                        // otherwise they show noPhoto.jpg under /images/Maquinas/. The base is the
                        // request authority plus the application path.
                        imgLogoEmpresa.ImageUrl = strImgCliente;
                        imgCliente.ImageUrl = strImgCliente;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                string mensaje = Request["err"];
                if (mensaje!=null)
                {
                    if (mensaje=="1")
                    {
                    }
                }
                
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Second login step. With true and a known employee, it looks up the employee's branches
        /// and enters directly when exactly one is found. With several branches,
        /// consultarSucursales only registers the script that fills the branch list and returns 0,
        /// so nothing more happens here. With false it takes the empty branch.
        /// </summary>
        protected void MostrarPaso2(bool mostrar)
        {
            if (mostrar && session_Emp != null)
            {
                int sucursal = consultarSucursales(session_Emp.cdgimnasio, session_Emp.IdentificacionUsuario);
                if (sucursal > 0)
                {
                    IngresarConSucursal(sucursal);
                }
            }
            else
            {
            }
        }
        /// <summary>
        /// Checks the credentials against the remote service for the gym's company id, then loads
        /// the employee from the local database. The service answers with a table whose first row
        /// holds a validity flag in column 0 and a login name in column 1. Every failure, including
        /// a service error, ends as an Exception carrying a user-facing message.
        /// </summary>
        protected gim_empleados ValidarUsuario(string identificacion, string password, int cdgimnasio)
        {
            string message = null;

            try
            {
                // A new service client is created on each call.
                wsMelleTiaSoapClient servSolnotra = new wsMelleTiaSoapClient();
                gim_gimnasio gim = new gim_gimnasio();
                GimnasioBll gimB = new GimnasioBll(cdgimnasio);
                // The gym's IdMelleTia is the company id the service expects, and Convert.ToInt32
                // turns a null value into 0. A missing gym makes this dereference throw, which the
                // catch maps to the connection message.
                gim = gimB.GetGymById(cdgimnasio);

                DataTable dt = servSolnotra.ValidarLogueoUsuarioPorEmpresa(identificacion, password, Convert.ToInt32(gim.IdMelleTia));

                // An empty table and a false flag produce the same message, so the caller cannot
                // tell a missing user from a wrong password.
                if (dt.Rows.Count == 0)
                {
                    message = "Usuario inexistente o contraseña incorrecta";
                }
                else
                {
                    // A DBNull or non-boolean flag makes Convert.ToBoolean throw, which also ends
                    // in the connection message.
                    bool isValid = Convert.ToBoolean(dt.Rows[0][0]);
                    if (!isValid)
                    {
                        message = "Usuario inexistente o contraseña incorrecta";
                    }
                    else
                    {
                        // When column 1 holds text such as X/Y, the part after the first slash (Y)
                        // replaces the identification used for the local lookup. Text without a
                        // slash keeps what the user typed. Only arr[1] is used, so X/Y/Z gives Y.
                        string[] arr = dt.Rows[0][1].ToString().Split('/');
                        if (arr.Length > 1)
                        {
                            identificacion = arr[1];
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the block above, such as a failed call, a null table or a
                // missing gym, is mapped to this one connection message.
                message = "Ocurrió un problema tratando de conectarse con el servicio";
            }

            if (!String.IsNullOrEmpty(message))
            {
                // The message is thrown after the try block, so the wording chosen above reaches
                // the caller instead of being replaced by the catch.
                throw new Exception(message);
            }

            // Ingresar treats a null result from this lookup as an unknown user.
            EmpleadosBll BLL = new EmpleadosBll(cdgimnasio);
            return BLL.GetEmpleadoByIdentificacion(identificacion, cdgimnasio);
        }
        /// <summary>
        /// Finishes a login for a chosen branch inside a normal page request. It records the
        /// employee session with an empty notice, clears the pending login, picks the manager or
        /// employee dashboard and redirects there.
        /// </summary>
        protected void IngresarConSucursal(int sucursal)
        {
            #region Registro de la sesion

            // The empty string is the notice text. The instance IngresoaSucursal passes its
            // license message in the same position.
            reg.registrarInicioSesion_Empleado(session_Emp.cdgimnasio, sucursal, session_Emp.IdentificacionUsuario, "");
            Session["EmpleadoLogin"] = null;

            #endregion
            // Created without a gym id, unlike the EmpleadosBll instances in ValidarUsuario and
            // IngresoaSucursal.
            EmpleadosBll EmpBll = new EmpleadosBll();

            string strPagina;
            // Managers land on GraficasGerente and everyone else on GraficasEmpleado, each with
            // the gym id as the id query value.
            if (EmpBll.EsGerente(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio))
            {
                strPagina = "GraficasGerente";
            }
            else
            {
                strPagina = "GraficasEmpleado";
            }

            // Remitir a módulo de bienvenida
            string url = "~/Empleado/Principal/" + strPagina + ".aspx?id=" + session_Emp.cdgimnasio;

            // Si lo encuentra, crear la URL a partir de la URL en base64
            string urlEntrante = Request["url"];
            // An incoming url parameter holds a Base64-encoded UTF-8 path. When it decodes, that
            // path plus ?id=<gym> becomes the target. Example: a url carrying the Base64 of
            // ~/Empleado/Caja.aspx with gym 12 gives ~/Empleado/Caja.aspx?id=12. Text that is not
            // valid Base64 makes FromBase64String throw, and the empty catch keeps the dashboard
            // URL.
            if (!string.IsNullOrEmpty(urlEntrante))
            {
                try
                {
                    byte[] encodedDataAsBytes = System.Convert.FromBase64String(urlEntrante);
                    url = System.Text.Encoding.UTF8.GetString(encodedDataAsBytes) + "?id=" + session_Emp.cdgimnasio;
                }
                catch { }
            }

            // Session keys are cleared before the redirect, because Response.Redirect ends the
            // request and nothing after it would run.
            CerrarSession();
            Response.Redirect(ResolveUrl(url));
        }
        /// <summary>
        /// Returns true when the plan check passes. ConcurrencuaUsuarios either returns true or
        /// throws, so any failure reaches the caller as that exception with its message intact.
        /// </summary>
        public bool validarDatosAcceso(int cdgimnasio)
        {
            bool Ingresar = false;
            try
            {
                if (ConcurrencuaUsuarios(cdgimnasio))
                {
                    Ingresar = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Ingresar;
        }
        /// <summary>
        /// Checks through the service's PlanEmpresa call that the gym's company has a current plan,
        /// and stores the company and plan detail ids in Session for IngresoaSucursal. It returns
        /// true or throws. A missing row, or a plan whose intfkEstado is 6, clears the whole
        /// Session first, which also drops cdgimnasio and the pending login.
        /// </summary>
        public bool ConcurrencuaUsuarios(int cdgimnasio)
        {
            bool bitVigente = false;
            DataTable dt = new DataTable("XD");
            wsMelleTiaSoapClient servMelleTia = new wsMelleTiaSoapClient();
            gim_gimnasio gimList = new gim_gimnasio();
            GimnasioBll GimBll = new GimnasioBll();
            gimList = GimBll.GetGymById(cdgimnasio);
            // The first argument is an empty string. The company id is the gym's IdMelleTia
            // converted to int, with null becoming 0.
            dt = servMelleTia.PlanEmpresa("", Convert.ToInt32(gimList.IdMelleTia));
            // intEmpresa is written before the row checks, but a failing check clears Session and
            // removes it again.
            intEmpresa = Convert.ToInt32(gimList.IdMelleTia);

            if (dt.Rows.Count == 0)
            {
                // Session.Clear removes every key, not only those of this login, before the
                // license message is thrown.
                Session.Clear();
                throw new Exception("No se encontro el pago de la licencia por favor realice el pago para poder ingresar al sistema. Una vez realizado el pago por favor enviar el soporte al número 3000000000 y será activado el servicio en las próximas 24 horas hábiles.");
            }
            else
            {
                // Only the first row is examined. Its state is compared as text against 6, and any
                // other value counts as current.
                if (dt.Rows[0]["intfkEstado"].ToString() == "6")
                {
                    Session.Clear();
                    throw new Exception("¡El plan no se encuentra activo!");
                }
                else
                {

                    // Stores the first row's IdDetallePlan_DP as the plan detail id. An empty or
                    // non-numeric value makes Convert.ToInt32 throw, after intEmpresa has already
                    // been stored.
                    idDtPl = Convert.ToInt32(dt.Rows[0]["IdDetallePlan_DP"].ToString());
                    bitVigente = true;
                }
            }

            return bitVigente;
        }
        /// <summary>
        /// Removes the pending login and the client, code and selected-plan keys. Empleado and the
        /// ids kept in Session are left in place.
        /// </summary>
        private void CerrarSession()
        {
            try
            {
                #region "Borrar session"
                Session["Cliente"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;
                Session["EmpleadoLogin"] = null;
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Starts password recovery. It checks that the identification belongs to an employee of
        /// the gym whose stored email matches the one typed, records a send-mail row with a fresh
        /// token, and emails a reset message built from that row's id and token. It returns true
        /// only when the mail is sent. Each failed check throws with its own message, which the
        /// outer catch rethrows unchanged.
        /// </summary>
        private bool restorePassword(credentials credentials)
        {
            try
            {
                //Validar que la cédula pertenezca al correo que se está ingresando                
                EmpleadosBll BLL = new EmpleadosBll();
                // The employee is looked up by identification within credentials.cdgimnasio, so
                // the same identification at another gym is not found.
                gim_empleados empleado = BLL.GetEmpleadoByIdentificacion(credentials.identificacion, credentials.cdgimnasio);

                if (empleado != null)
                {
                    string email = empleado.emp_mail;

                    // Both sides are trimmed but compared case-sensitively, so emails that differ
                    // only in letter case do not match. A null stored email throws here, and the
                    // user gets the exception text instead of the mismatch message.
                    if (email.Trim() == credentials.email.Trim())
                    {
                        // Full name for the mail body: first name, first surname and second
                        // surname, separated by spaces.
                        string usuario = empleado.emp_nombre + " " + empleado.emp_primer_apellido + " " + empleado.emp_segundo_apellido;

                        // Enviar correo
                        EnviomailBll bllMail = new EnviomailBll();
                        gim_envio_mail gmail = new gim_envio_mail();

                        // The row ties the reset to this gym and identification and starts active.
                        // changePassword later requires the same gym, identification and token,
                        // and then switches the row off.
                        gmail.fecha_envio = DateTime.Now;
                        gmail.tipo_envio = "Recuperar Password Empleado";
                        gmail.cdgimnasio = credentials.cdgimnasio;
                        gmail.cdcliente = credentials.identificacion;
                        gmail.activo = true;
                        // Format N gives 32 hex digits with no hyphens. The mail carries this
                        // token, and changePassword compares it exactly.
                        gmail.token = Guid.NewGuid().ToString("N");
                        bllMail.Insert(gmail);

                        int lastId = 0;
                        // The id is read from the same object after Insert and goes into the mail
                        // as the code that changePassword looks up.
                        lastId = gmail.send_mailId;

                        EnvioMail Email = new EnvioMail();
                        string Cuerpo_Correo = "";

                        Cuerpo_Correo = Email.Cuerpo_Correo_RecuperarPassEmpleado(usuario, credentials.identificacion, lastId, credentials.cdgimnasio, gmail.token);

                        string titulo = "";
                        GimnasioBll Gimnas = new GimnasioBll();
                        // The trimmed gym name prefixes the subject. A missing gym or name leaves
                        // it empty, so the subject then starts with " - ".
                        gim_gimnasio gim = Gimnas.GetGymById(credentials.cdgimnasio);
                        if (gim != null)
                        {
                            if (gim.gim_nombre_gimnasio != null)
                            {
                                titulo = gim.gim_nombre_gimnasio.Trim();
                            }
                        }


                        if (true == Email.Enviar_Correo_Desde_Gimnasio(credentials.cdgimnasio, credentials.email.Trim(), titulo + " - Restaurar clave de acceso\u200F", Cuerpo_Correo))
                        {
                            return true;
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error enviando el correo electronico. Por favor intente más tarde.");
                        }

                    }
                    else
                    {
                        throw new Exception("El correo electrónico ingresado no coincide con la identificación del usuario registrado.");
                    }

                }
                else
                {
                    // Reached when no employee of this gym has the identification typed.
                    throw new Exception("La identificación ingresada no pertenece a ningún usuario.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Completes a reset from the emailed link. It checks that the two new passwords match,
        /// loads the send-mail row by credentials.code, and requires it to be active and to match
        /// the token, gym and identification. It then switches the row off and changes the password
        /// through the remote service. Only if that succeeds does it store the encrypted password
        /// in the local user record, creating the record when missing.
        /// </summary>
        private bool changePassword(credentials credentials)
        {
            try
            {

                //Validar que las password coincidan
                if (credentials.newPwd != credentials.newPwdConfirm)
                {
                    // Checked before any database access, so a typing mistake does not use up the
                    // link.
                    throw new Exception("Las contraseñas no coinciden");
                }

                // Consultar en la base de datos el código de confirmación para conocer el estado del mail
                gim_envio_mail envioMail = new gim_envio_mail();
                EnviomailBll BLL = new EnviomailBll();

                // credentials.code is the send-mail row id that restorePassword put into the mail.
                envioMail = BLL.GetById(credentials.code);

                if (envioMail != null)
                {
                    // A row that is inactive, has no token, or differs in token or gym gives the
                    // same "link already used" message. A different identification has its own
                    // message and is checked second.
                    if (envioMail.activo == false || envioMail.token == null || credentials.token != envioMail.token || envioMail.cdgimnasio != credentials.cdgimnasio) throw new Exception("Este link ya ha sido utilizado. Por favor inicia el proceso de recuperar tu password nuevamente desde el comienzo.");
                    if (credentials.identificacion != envioMail.cdcliente) throw new Exception("El documento no corresponde al documento del usuario que realizo la solicitud.");

                    // Cambiar estado a false
                    BLL.changeEstado(envioMail.send_mailId);

                    //Cambiar las password del usuario
                    GimnasiosBll BLLGy = new GimnasiosBll();
                    // The send-mail row is switched off just above, before this lookup and the
                    // remote change. A missing gym, a failed service call or a false result
                    // therefore still leaves the link used up, and the user must start again.
                    gim_gimnasio gimnasio = BLLGy.consultarGimnasioId(credentials.cdgimnasio);

                    if (gimnasio != null)
                    {
                        // Hacer Web service 
                        wsMelleTiaSoapClient service = new wsMelleTiaSoapClient();
                        // IdMelleTia.Value throws InvalidOperationException when the gym has no
                        // remote id. The plain new password goes to the service; only the local
                        // copy is encrypted.
                        bool passwordUpdated = service.ChangePasswordEmployee(gimnasio.IdMelleTia.Value, credentials.identificacion, credentials.newPwd);

                        if (passwordUpdated)
                        {
                            // Guardar nueva contraseña
                            UsuariosNetBll UserBll = new UsuariosNetBll();
                            // The local record is looked up by identification only, not by gym.
                            gim_usuarios_net usuarioGWNet = UserBll.GetUsuarioByIdentificacion(credentials.identificacion);
                            if (usuarioGWNet == null)
                            {
                                // New local records get the identification, gym, encrypted
                                // password and change date.
                                usuarioGWNet = new gim_usuarios_net();
                                usuarioGWNet.usu_documento = credentials.identificacion;
                                usuarioGWNet.cdgimnasio = credentials.cdgimnasio;
                                usuarioGWNet.usu_contrasena = crypt.Encriptar(credentials.newPwd);
                                usuarioGWNet.usu_fecha_cambio = DateTime.Now;
                                UserBll.Insert(usuarioGWNet);
                            }
                            else
                            {
                                // Existing records get only the new encrypted password;
                                // usu_fecha_cambio is left as it was.
                                usuarioGWNet.usu_contrasena = crypt.Encriptar(credentials.newPwd);
                                UserBll.Update(usuarioGWNet);
                            }

                            return true;
                        }
                        else
                        {
                            // The service reported no change. false reaches the client as a normal
                            // result, not an error, and the link is already spent.
                            return false;
                        }
                    }
                    else throw new Exception("El gimnasio no existe en MelleTia.");

                }
                else
                {
                    throw new Exception("Error en el código de acceso.");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the side-menu HTML: a fixed Home entry, then one entry per top-level module from
        /// the service's module table, then fixed Change Branch and Exit entries that call
        /// llamarServidor. Sorting the view by intfkIdPadre makes Find search parent ids, which is
        /// how a module with children is told apart from a leaf. llenarMenusAdicionales relies on
        /// the same sort when it recurses.
        /// </summary>
        private static string generarMenus1(ObjSession session_Emp)
        {
            try
            {
                // A missing app setting makes ToString throw NullReferenceException before any
                // menu is built.
                string strURLImg = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

                //-------------------------------------------
                //Menú inicio
                //-------------------------------------------
                string menus = "<li class='no-padding'><ul class='collapsible'><li>"
                               + "<a class='collapsible.header waves-effect waves-orange colorTextoMenu' href='"
                               + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx?id=" + session_Emp.cdgimnasio
                               + "'>"
                               + "<div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='ion-ios-home-outline colorIconosMenu'></div>"
                               + "<div style='display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu chkCursor notranslate menu-translatable' >Inicio</label></div></a> "
                               + "</li></ul></li>";

                wsMelleTiaSoapClient pawWS = new wsMelleTiaSoapClient();
                // Modules are requested by cdgimnasio_MSW, not cdgimnasio.
                DataTable dt = pawWS.ConsultarMenusEmpleados(session_Emp.cdgimnasio_MSW);

                // Required before Find: DataView.Find searches the sort column and throws when the
                // view has no sort. It also makes the loop visit top-level rows (parent 0) first.
                dt.DefaultView.Sort = "intfkIdPadre";

                foreach (DataRowView drv in dt.DefaultView)
                {
                    string strImgTxtIni = "";
                    string strImgTxtFin = "";

                    // The row's CSS class picks the icon font glyph shown before the label.
                    string iconoCollection = drv["ClaseCss"].ToString();

                    strImgTxtIni = "<div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='" + iconoCollection + " colorIconosMenu'></span> </div>"
                                   + "<div style='display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu chkCursor notranslate menu-translatable'>";

                    strImgTxtFin = "</label></div>";

                    string htmlMenu = "";

                    // Find looks for this module's id among the parent ids. Example: module 12 has
                    // parent 0. If any row has intfkIdPadre 12, pos is at least 0 and 12 becomes a
                    // collapsible entry holding its children; otherwise it is treated as a leaf.
                    int pos = dt.DefaultView.Find(drv["intpkIdModulo"]);

                    if (pos >= 0)
                    {
                        // Only top-level modules (parent 0) are emitted here; deeper rows appear
                        // through llenarMenusAdicionales. A parent whose Seleccion is false is
                        // left out together with its whole subtree.
                        if (int.Parse(drv["intfkIdPadre"].ToString()) == 0)
                        {
                            if (bool.Parse(drv["Seleccion"].ToString()))
                            {
                                // The parent header has no link. Its body is the HTML returned for
                                // its children, wrapped in a collapsible list.
                                htmlMenu = "<li class='no-padding'><ul class='collapsible'><li>"
                                         + "<a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-parent'>"
                                         + "<span>" + strImgTxtIni + drv["NombreMenu"].ToString() + strImgTxtFin + "</span></a>"
                                         + "<div class='collapsible-body collapsibleMenu backgroundColorMenu'><ul>"
                                         + llenarMenusAdicionales(int.Parse(drv["intpkIdModulo"].ToString()), dt, session_Emp) + "</ul></div></li></ul></li>";
                            }
                        }
                    }
                    else
                    {
                        //Si es el menú principal
                        if (int.Parse(drv["intfkIdPadre"].ToString()) == 0)
                        {
                            // A selected top-level leaf with a form links to that form with
                            // ?id=<gym> appended. An unselected one shows an entry that calls
                            // abrirErroUsuarioSinPermiso. A leaf without a form becomes an empty
                            // collapsible when selected and is dropped when not.
                            if (drv["NombreFormulario"].ToString() != "")
                            {
                                if (bool.Parse(drv["Seleccion"].ToString()))
                                {
                                    htmlMenu = "<li class='no-padding'><ul class='collapsible'><li>"
                                              + "<a class='collapsible.header waves-effect waves-orange colorTextoMenu notranslate menu-translatable' href='"
                                              + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drv["NombreFormulario"].ToString()
                                              + "?id=" + session_Emp.cdgimnasio + "'><span>"
                                              + strImgTxtIni + drv["NombreMenu"].ToString() + strImgTxtFin + "</span></a></li></ul></li>";
                                }
                                else
                                {
                                    htmlMenu = "<li class='no-padding notranslate menu-translatable'><ul class='collapsible'><li>"
                                              + "<a class='collapsible.header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-child' onclick='abrirErroUsuarioSinPermiso();'>"
                                              + "<span>" + strImgTxtIni + drv["NombreMenu"].ToString() + strImgTxtFin + "</span></a></li></ul></li>";
                                }

                            }
                            else
                            {
                                if (bool.Parse(drv["Seleccion"].ToString()))
                                {
                                    htmlMenu = "<li class='no-padding'><ul class='collapsible'><li>"
                                              + "<a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-parent'>"
                                              + strImgTxtIni + drv["NombreMenu"].ToString() + strImgTxtFin + "</a>"
                                              + "<div class='collapsible-body collapsibleMenu backgroundColorMenu'><ul>" + "</ul></div></li></ul></li>";
                                }
                            }
                        }
                    }
                    // Rows that fit no branch above, such as children handled by the recursion,
                    // add an empty string.
                    menus = menus + htmlMenu;
                }

                // The Change Branch and Exit entries come after all module entries and call
                // llamarServidor with CambiarSede and CerrarSession.
                string menus3 = "<li class='no-padding'><ul class='collapsible'><li>"
                               + "<div id ='btnCambiarSede' onclick='llamarServidor(\"CambiarSede\");'>"
                               + "<a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-parent' id='lnk_Cambiar_Sede'>"
                               + "<div style = 'display:inline;height:40px;vertical-align:middle;font-size:24px' ><span class='ion-arrow-swap colorIconosMenu'></div>"
                               + "<div style = 'display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu  notranslate menu-translatable chkCursor'>Cambiar Sede</label></div></a></div> </li> </ul> </li>"

                               + "<li class='no-padding'><ul class='collapsible'><li>"
                               + "<div id='btnSalir'  onclick='llamarServidor(\"CerrarSession\");'>"
                               + "<a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-parent' id='lnk_Cerrar_Sesion'>"
                               + "<div style = 'display:inline;height:40px;vertical-align:middle;font-size:24px' ><span class='ion-ios-close-empty colorIconosMenu'></div>"
                               + "<div style = 'display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu notranslate menu-translatable chkCursor'>Salir</label></div></a></div></li></ul></li>";

                return menus + menus3;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the HTML for the children of idPadre, recursing into children that have children
        /// of their own. The filter is applied to a copy, so the sorted view of dtMenus that Find
        /// uses is left untouched.
        /// </summary>
        private static string llenarMenusAdicionales(int idPadre, DataTable dtMenus, ObjSession session_Emp)
        {
            #region "Descomponer submenus"
            try
            {

                string strURLImg = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                string strmenu = "";

                // The copy's view gets the filter, while dtMenus.DefaultView keeps its
                // intfkIdPadre sort and no filter, which both Find and the recursive calls need.
                // Example: idPadre 12 gives the filter intfkIdPadre = 12.
                DataTable dttmp = dtMenus.Copy();
                dttmp.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;

                foreach (DataRowView drv in dttmp.DefaultView)
                {
                    string strimgmenu = "";
                    //Si la imagen existe, creo el tag HTML
                    string img = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();

                    if (File.Exists(img + drv["NombreMenu"].ToString() + ".jpg"))
                        strimgmenu = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + strURLImg + drv["NombreMenu"].ToString() + ".jpg'" + " width='30px' style='vertical-align:middle' /></div> &nbsp ";
                    else
                    {
                        if (File.Exists(img + drv["NombreMenu"].ToString() + ".png"))
                            strimgmenu = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + strURLImg + drv["NombreMenu"].ToString() + ".png'" + " width='30px' style='vertical-align:middle' /></div> &nbsp ";
                        else
                        {
                            if (File.Exists(img + drv["NombreMenu"].ToString() + ".jpeg"))
                                strimgmenu = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + strURLImg + drv["NombreMenu"].ToString() + ".jpeg'" + " width='30px' style='vertical-align:middle' /></div> &nbsp ";
                            else
                            {
                                if (File.Exists(img + drv["NombreMenu"].ToString() + ".gif")) strimgmenu = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + strURLImg + drv["NombreMenu"].ToString() + ".gif'" + " width='30px' style='vertical-align:middle' /></div> &nbsp ";
                            }
                        }
                    }

                    string htmlMenu = "";

                    // Same parent-id search as in generarMenus1. It works only because that method
                    // sorted dtMenus.DefaultView by intfkIdPadre before calling here.
                    int pos = dtMenus.DefaultView.Find(drv["intpkIdModulo"]);

                    if (pos >= 0)
                    {
                        // A selected child that has children becomes a nested collapsible. An
                        // unselected one is dropped together with its subtree.
                        if (bool.Parse(drv["Seleccion"].ToString()))
                        {
                            htmlMenu = "<li class='no-padding'><ul class='collapsible'><li>"
                                       + "<a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-parent'><span>" + strimgmenu + drv["NombreMenu"].ToString() + "</span></a>"
                                       + "<div class='collapsible-body collapsibleMenu backgroundColorMenu'><ul>" + llenarMenusAdicionales(int.Parse(drv["intpkIdModulo"].ToString()), dtMenus, session_Emp) + "</ul></div></li></ul></li>";
                        }
                    }
                    else
                    {
                        // Leaves need a form name. Every leaf with one gets either a link or a
                        // forbidden entry, depending on Seleccion and the permission check.
                        if (drv["NombreFormulario"].ToString() != "")
                        {
                            if (bool.Parse(drv["Seleccion"].ToString()))
                            {
                                string[] arrNombre = drv["NombreFormulario"].ToString().Split(char.Parse("/"));
                                if (arrNombre != null && arrNombre.Length > 0)
                                {
                                    var nombreToSearch = arrNombre[arrNombre.Length - 1];
                                    // The filter is set on the permission table held in the
                                    // session object and is left in place after the call, so later
                                    // readers of that view see the last filter set here.
                                    session_Emp.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*/" + nombreToSearch + "*'";
                                    // No matching permission row, or a first match whose
                                    // bitIngresar is false, renders the item as forbidden with the
                                    // no-permission handler.
                                    if (session_Emp.dtFormPermisos.Tables[0].DefaultView.Count == 0 || !bool.Parse(session_Emp.dtFormPermisos.Tables[0].DefaultView[0]["bitIngresar"].ToString()))
                                    {
                                        htmlMenu = "<li><a class='colorTextoMenu notranslate menu-translatable item-menu-child forbidden' onclick='abrirErroUsuarioSinPermiso();''>"
                                                   + "<span>" + strimgmenu + drv["NombreMenu"].ToString() + "</span></a></li>";
                                    }
                                    else
                                    {
                                        // In the lite version the listed module ids show a link
                                        // that calls AbrirMensajeLite instead of opening the form.
                                        // Every other id links to the form with ?id=<gym>, as in
                                        // the full version.
                                        if (session_Emp.bitVersionLite)
                                        {
                                            switch (Convert.ToInt32(drv["intpkIdModulo"].ToString()))
                                            {
                                                case 329://create membership contrato
                                                case 158://create membership
                                                case 343://convert trial 
                                                case 344://convert prospect
                                                case 326://Complementary session create
                                                case 83://point of sale
                                                case 325://package *
                                                case 337://Quick Sale
                                                case 36://client creation
                                                case 37://search client button
                                                case 39://search client
                                                case 45://information check
                                                case 321://quierere biometrics
                                                case 131://biometric query
                                                case 322://Quiere to confirm service
                                                case 49://inventory
                                                case 103://Modify Plan
                                                case 180://backup
                                                case 331://Backup
                                                case 51://cash program
                                                case 123://Porcel Balance
                                                case 52://movements
                                                case 89://renovation app
                                                case 130://Access Tablet App
                                                case 330://Massive Messages
                                                case 138://Movement
                                                case 135://attendance
                                                case 117://package (weight) *
                                                case 133://Chat
                                                case 181://Load keys
                                                case 108://Register client
                                                case 90://walking
                                                case 119://anniversaries
                                                case 104://Tablet Application
                                                case 124://balance influencer
                                                case 105://CRM
                                                case 118://birthdays
                                                case 48://Chat
                                                case 185://Combo Cash Balance
                                                case 353://Combo business rule
                                                case 332://Massive control sessions
                                                    htmlMenu = "<li><a href='#' onclick='AbrirMensajeLite();'>" + strimgmenu + drv["NombreMenu"].ToString() + "</a></li>";
                                                    break;

                                                default:
                                                    htmlMenu = "<li><a class='colorTextoMenu notranslate menu-translatable item-menu-child' href='"
                                                             + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drv["NombreFormulario"].ToString()
                                                             + "?id=" + session_Emp.cdgimnasio + "'>" + strimgmenu + drv["NombreMenu"].ToString() + "</a></li>";
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            htmlMenu = "<li><a class='colorTextoMenu notranslate menu-translatable item-menu-child' href='"
                                                     + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drv["NombreFormulario"].ToString()
                                                     + "?id=" + session_Emp.cdgimnasio + "'>" + strimgmenu + drv["NombreMenu"].ToString() + "</a></li>";
                                        }
                                    }
                                }
                                else
                                {
                                    htmlMenu = "<li><a class='colorTextoMenu notranslate menu-translatable item-menu-child forbidden' onclick='abrirErroUsuarioSinPermiso();''>"
                                                   + "<span>" + strimgmenu + drv["NombreMenu"].ToString() + "</span></a></li>";
                                }
                            }
                            else
                            {
                                // An unselected child with a form is shown but blocked through the
                                // no-permission handler, rather than hidden.
                                htmlMenu = "<li><a class='colorTextoMenu notranslate menu-translatable item-menu-child forbidden' onclick='abrirErroUsuarioSinPermiso();''>"
                                                   + "<span>" + strimgmenu + drv["NombreMenu"].ToString() + "</span></a></li>";
                            }
                        }
                        else
                        {
                            if (int.Parse(drv["intfkIdPadre"].ToString()) == 0)
                            {
                                if (bool.Parse(drv["Seleccion"].ToString()))
                                {
                                    htmlMenu = "<li class='no-padding'><ul class='collapsible'><li>"
                                              + "<a class='collapsible-header waves-effect waves-orange colorTextoMenu notranslate menu-translatable item-menu-parent'><span>"
                                              + strimgmenu + drv["NombreMenu"].ToString() + "</span></a><div class='collapsible-body collapsibleMenu backgroundColorMenu'><ul>" + "</ul></div></li></ul></li>";
                                }
                            }
                        }
                    }

                    strmenu += htmlMenu;
                }
                // Children keep the order of the filtered view of the copy.
                return strmenu;
            }
            catch
            {
                throw;
            }
            #endregion
        }
        /// <summary>
        /// Returns the branch code to enter with when the employee has exactly one branch, and 0
        /// otherwise. With more than one branch it also registers a startup script that passes an
        /// array to llenarSucursales, headed by a -1 placeholder. With no branches it returns 0 and
        /// registers nothing.
        /// </summary>
        public int consultarSucursales(int cdgimnasio, string Identificacion)
        {
            try
            {
                DataTable dtSucursales = new DataTable();
                EmpleadosBll EmpBll = new EmpleadosBll();
                dtSucursales = EmpBll.consultarSucursales(cdgimnasio, Identificacion);
                int sucursal = 0;

                if (dtSucursales.Rows.Count > 1)
                {
                    // Example: branches (5, Norte) and (7, Sur) give
                    // llenarSucursales([[-1,"Sucursales"],[5,"Norte"],[7,"Sur"]]);. Ingresar
                    // treats -1 as no choice made.
                    string strSucursales = "[[-1,\"Sucursales\"]";
                    foreach (DataRow row in dtSucursales.Rows)
                    {
                        strSucursales = strSucursales + ",[" + row["suc_intpkIdentificacion"].ToString() + ",\"" + row["suc_strNombre"].ToString() + "\"]";
                    }
                    strSucursales += "]";
                    strSucursales = "llenarSucursales(" + strSucursales + ");";
                    // The script runs when the page reaches the browser. The key Sucursales makes
                    // a second registration under the same key in one request have no effect.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Sucursales", strSucursales, true);
                }
                else if (dtSucursales.Rows.Count > 0)
                {
                    // The single-branch case returns suc_strCodigo converted to int, while the
                    // list uses suc_intpkIdentificacion as the value. A non-numeric code makes
                    // Convert.ToInt32 throw.
                    sucursal = Convert.ToInt32(dtSucursales.Rows[0]["suc_strCodigo"]);
                }

                return sucursal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Page method through which the client fetches the menu HTML. It requires a completed
        /// login in Session["Empleado"] and throws with the message SessionFailed otherwise.
        /// </summary>
        [WebMethod]
        public static string GetMenu()
        {
            try
            {
                ObjSession session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                {
                    throw new Exception("SessionFailed");
                }

                return generarMenus1(session_Emp);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Runs restorePassword on a page instance made with new. The gym comes from the
        /// credentials, and exceptions reach the client with their message.
        /// </summary>
        [WebMethod]
        public static bool restorePwdServer(credentials credentials)
        {
            try
            {
                Empleado_Principal_Defaultp loginU = new Empleado_Principal_Defaultp();
                int cdgmiansio = credentials.cdgimnasio;
                return loginU.restorePassword(credentials);

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Runs changePassword on a new page instance. The gym compared with the send-mail row is
        /// credentials.cdgimnasio.
        /// </summary>
        [WebMethod]
        public static bool changePasswordServer(credentials credentials)
        {
            try
            {

                Empleado_Principal_Defaultp login = new Empleado_Principal_Defaultp();
                int cdgmiansio = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"]);
                return login.changePassword(credentials);

            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Page method for the login form's branch and city lists, scoped by the pending login in
        /// Session["EmpleadoLogin"]. Any other ddlName returns an empty list. A missing pending
        /// login makes the session dereference throw.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName, int cdgimnasio)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["EmpleadoLogin"];

                List<DropDownInfoEntityString> DropDownInformationList = new List<DropDownInfoEntityString>();
                switch (ddlName)
                {
                    case "BranchOffices":
                        DropDownInformationList = GetlistBranchOffices(cdgimnasio, session_Emp.IdentificacionUsuario, session_Emp.intSucursal_Permitida);
                        break;
                    case "Cities":
                        DropDownInformationList = getListCities(cdgimnasio, session_Emp.IdentificacionUsuario, session_Emp.intSucursal_Permitida);
                        break;
                }
                return DropDownInformationList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the branches of one city sorted by description, or null when no login is
        /// pending. cityValue is the city id and department id joined by a hyphen: 11-5 gives city
        /// 11 and department 5. A value without a hyphen makes arr[1] throw, and non-numeric parts
        /// make Convert.ToInt32 throw.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getBranchByCity(string cityValue, int cdgimnasio)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["EmpleadoLogin"];

            if (session_Emp == null)
            {
                return null;
            }

            string[] arrCity = cityValue.Split('-');
            int idCiudad = Convert.ToInt32(arrCity[0]);
            int idDepartamento = Convert.ToInt32(arrCity[1]);

            var dt = new DataTable("dtSuc");
            var listOrderByDescri = new List<DropDownInfoEntityString>();
            var branchOfficesList = new List<DropDownInfoEntityString>();
            int intBranch = session_Emp.intSucursal_Permitida;
            string idUsuario = session_Emp.IdentificacionUsuario;
            var restringirSucursalIng = false;
            var beUser = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listUser_Branches_Entry = new List<User_Branches_Entry>();

            // The restriction applies only when the user's allowed branch is above 0 and at least
            // one explicit branch-entry row exists. Otherwise every branch of the city is listed.
            if (intBranch > 0)
            {
                listUser_Branches_Entry = beUser.List_User_Branches_Entry(cdgimnasio, idUsuario);
                if (listUser_Branches_Entry.Count > 0)
                {
                    restringirSucursalIng = true;
                }
            }

            if (restringirSucursalIng)
            {
                // The restricted rows come from the CiudadesSucursalesSeleccion operation,
                // filtered by city and department, and carry ID and DESCRIPCION columns. A null or
                // empty table gives an empty list.
                dt = beUser.TablaSucursalIngresoUsuario(cdgimnasio, idUsuario, "CiudadesSucursalesSeleccion", "", 0, false, idCiudad, idDepartamento);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString eBranchOffices = new DropDownInfoEntityString();
                        eBranchOffices.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        eBranchOffices.Value = dt.Rows[i]["ID"].ToString();
                        branchOfficesList.Add(eBranchOffices);
                    }
                }
                // Both paths sort by Description with the default string comparer, so the client
                // always gets an alphabetical list.
                listOrderByDescri = (from o in branchOfficesList orderby o.Description select o).ToList();
            }
            else
            {
                var bBranchOffices = new SucursalesBll(cdgimnasio);
                branchOfficesList = bBranchOffices.getDdlByCity(cdgimnasio, idCiudad, idDepartamento);
                listOrderByDescri = (from o in branchOfficesList orderby o.Description select o).ToList();
            }

            return listOrderByDescri;
        }
        /// <summary>
        /// Applies the same restriction rule as getBranchByCity without a city filter. Restricted
        /// users get only the rows from the SucursalesIngreso operation; others get every branch of
        /// the gym. Both lists are sorted by description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio, string idUsuario, int intBranch)
        {
            try
            {
                var fun = new Funciones();
                var branchOfficesList = new List<DropDownInfoEntityString>();
                var listOrderByDescri = new List<DropDownInfoEntityString>();
                var dt = new DataTable("dtSuc");
                var restringirSucursalIng = false;
                var beUser = new SucursalesIngresoUsrBll(cdgimnasio);
                List<User_Branches_Entry> listUser_Branches_Entry = new List<User_Branches_Entry>();
                if (intBranch > 0)
                {
                    listUser_Branches_Entry = beUser.List_User_Branches_Entry(cdgimnasio, idUsuario);
                    if (listUser_Branches_Entry.Count > 0)
                    {
                        restringirSucursalIng = true;
                    }
                }

                if (restringirSucursalIng)
                {
                    // The trailing zeros are the city and department arguments, unused for this
                    // operation in the sense that no city filter is passed.
                    dt = beUser.TablaSucursalIngresoUsuario(cdgimnasio, idUsuario, "SucursalesIngreso", "", 0, false, 0, 0);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DropDownInfoEntityString eBranchOffices = new DropDownInfoEntityString();
                            eBranchOffices.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                            eBranchOffices.Value = dt.Rows[i]["ID"].ToString();
                            branchOfficesList.Add(eBranchOffices);
                        }
                    }
                    listOrderByDescri = (from o in branchOfficesList orderby o.Description select o).ToList();
                }
                else
                {
                    var bBranchOffices = new SucursalesBll(cdgimnasio);
                    branchOfficesList = bBranchOffices.GetDropDownListInfo(cdgimnasio);
                    listOrderByDescri = (from o in branchOfficesList orderby o.Description select o).ToList();
                }

                return listOrderByDescri;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the city list with the same restriction rule. Restricted values come from the
        /// CIUDEP column of the CiudadesSucursales operation; unrestricted values come from
        /// CiudadesBll. Both lists are sorted by description.
        /// </summary>
        public static List<DropDownInfoEntityString> getListCities(int cdgimnasio, string idUsuario, int intBranch)
        {
            var fun = new Funciones();
            var citiesList = new List<DropDownInfoEntityString>();
            var listOrderByDescri = new List<DropDownInfoEntityString>();
            var dt = new DataTable("dtSuc");
            var restringirSucursalIng = false;
            var beUserBranch = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listUser_Branches_Entry = new List<User_Branches_Entry>();

            if (intBranch > 0)
            {
                listUser_Branches_Entry = beUserBranch.List_User_Branches_Entry(cdgimnasio, idUsuario);
                if (listUser_Branches_Entry.Count > 0)
                {
                    restringirSucursalIng = true;
                }
            }

            if (restringirSucursalIng)
            {
                dt = beUserBranch.TablaSucursalIngresoUsuario(cdgimnasio, idUsuario, "CiudadesSucursales", "", 0, false, 0, 0);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString eCities = new DropDownInfoEntityString();
                        eCities.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        eCities.Value = dt.Rows[i]["CIUDEP"].ToString();
                        citiesList.Add(eCities);
                    }
                }
                listOrderByDescri = (from o in citiesList orderby o.Description select o).ToList();
            }
            else
            {
                var bCities = new CiudadesBll(cdgimnasio);
                citiesList = bCities.GetDropDownListInfo(cdgimnasio);
                listOrderByDescri = (from o in citiesList orderby o.Description select o).ToList();
            }
            return listOrderByDescri;
        }
        /// <summary>
        /// Main login step. With no employee known yet, it validates the user and password, builds
        /// the session object with identification, employee code, gym and allowed branch, stores it
        /// as EmpleadoLogin and runs the plan check, returning true on success. With an employee
        /// already present, it enters with the branch chosen in cbSucursales and returns false.
        /// Every exception clears Empleado and EmpleadoLogin before it is rethrown.
        /// </summary>
        public Boolean Ingresar(string usuarios, string clave, int cdgimnasio, bool recordar)
        {

            string message = string.Empty;

            try
            {
                // Trim throws NullReferenceException for a null user or password. The catch then
                // clears the login keys, as for any other failure.
                string usuario = usuarios.Trim();
                string password = clave.Trim();
                // A gym id of 0 means no gym id reached the call, for example when the page was
                // opened without ?id=.
                if (cdgimnasio == 0)
                {
                    throw new Exception("Por favor ingrese desde su gimnasio");
                }

                // On an instance made with new, Page_Load has not run, so session_Emp is the
                // object from the field initializer and this test depends on its
                // IdentificacionUsuario.
                if (session_Emp == null || session_Emp.IdentificacionUsuario == null)
                {
                    if (!String.IsNullOrEmpty(usuario))
                    {
                        if (!String.IsNullOrEmpty(password))
                        {
                            // Throws with the service message for bad credentials; returns null
                            // when the local employee is missing.
                            gim_empleados empleado = ValidarUsuario(usuario, password, cdgimnasio);

                            if (empleado != null)
                            {
                                session_Emp = new ObjSession();
                                session_Emp.IdentificacionUsuario = empleado.emp_identifi;
                                session_Emp.codigoEmpleado = empleado.cdempleado;
                                session_Emp.cdgimnasio = cdgimnasio;

                                dMelleTia dS = new dMelleTia();
                                gim_gimnasio gimList = new gim_gimnasio();
                                GimnasioBll GimBll = new GimnasioBll(cdgimnasio);
                                gimList = GimBll.GetGymById(cdgimnasio);

                                // Looks up the service user by the employee's identification and
                                // the gym's company id. The first row's intFkSucursal, with empty
                                // read as 0, becomes the allowed branch that scopes the branch and
                                // city lists.
                                var dtUsuarios = dS.listarUsuariosPorCedulaYEmpresa(empleado.emp_identifi, Convert.ToInt32(gimList.IdMelleTia));

                                if (dtUsuarios.Rows.Count > 0)
                                {
                                    session_Emp.intSucursal_Permitida = Convert.ToInt32((dtUsuarios.Rows[0]["intFkSucursal"].ToString() == "" ? "0" : dtUsuarios.Rows[0]["intFkSucursal"].ToString()));
                                }

                                // Stored before the plan check so GetDropDownInformation can read
                                // it. A failed check clears the whole Session anyway.
                                Session["EmpleadoLogin"] = session_Emp;

                                // ConcurrencuaUsuarios also stores intEmpresa and idDtPl, which
                                // the branch step reads next.
                                if (validarDatosAcceso(cdgimnasio))
                                {
                                    return true;
                                }
                                else
                                {
                                    Session["Empleado"] = null;
                                    Session["EmpleadoLogin"] = null;
                                    throw new Exception("No puede ingresar en este momento");
                                }
                            }
                            else
                            {
                                throw new Exception("El usuario no existe");
                            }
                        }
                        else
                        {
                            throw new Exception("Por favor ingresa la contraseña");
                        }
                    }
                    else
                    {
                        throw new Exception("Por favor ingresa usuario o correo electrónico valido");
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(session_Emp.IdentificacionUsuario))
                    {
                        MostrarPaso2(false);
                    }
                    else
                    {
                        // cbSucursales carries the branch picked in the list that llenarSucursales
                        // fills. An empty value and the -1 placeholder both ask the user to
                        // choose.
                        string sucursal = Request["cbSucursales"];

                        if (!string.IsNullOrEmpty(sucursal) && sucursal != "-1")
                        {
                            int intIdSucursal = Convert.ToInt32(sucursal);
                            IngresarConSucursal(intIdSucursal);
                        }
                        else
                        {
                            throw new Exception("Por favor seleccione la sucursal");
                        }
                    }

                    // This path returns false even after IngresarConSucursal, so only a fresh
                    // credential check returns true.
                    return false;
                }
            }
            catch (Exception exc)
            {
                Session["Empleado"] = null;
                Session["EmpleadoLogin"] = null;
                throw exc;
            }
        }
        /// <summary>
        /// Page method for the login button. It calls Ingresar on a new page instance, and
        /// exceptions reach the client with their message after Ingresar has cleared the login
        /// keys.
        /// </summary>
        [WebMethod]
        public static Boolean ValidarUsuarioIngreso(string usuario, string clave, int cdgimnasio)
        {
            try
            {
                Empleado_Principal_Defaultp IUsu = new Empleado_Principal_Defaultp();
                return IUsu.Ingresar(usuario, clave, cdgimnasio, true);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Completes a login for the chosen branch. It checks the license payment for the company,
        /// plan detail and branch stored earlier, builds a notice about an upcoming or past end
        /// date, records the employee session with that notice, and returns the landing URL and the
        /// service user ids. It reads intEmpresa, idDtPl and cdgimnasio from Session and
        /// session_Emp from EmpleadoLogin, so Ingresar must have succeeded earlier in the same
        /// session.
        /// </summary>
        public EntidadPerfilesUsuario IngresoaSucursal(int sucursal)
        {
            DataTable dtPruebasGracias = new DataTable();
            EntidadPerfilesUsuario entidadper = new EntidadPerfilesUsuario();
            int dias = 0;
            // ConsultarDiasdeGracias never returns null. The grace period is read from the
            // Dias_De_Gracia_SYLATO column of its first row, and that row is read without a count
            // check.
            dtPruebasGracias = ConsultarDiasdeGracias();
            if (dtPruebasGracias != null)
            {
                dias = Convert.ToInt32(dtPruebasGracias.Rows[0]["Dias_De_Gracia_SYLATO"].ToString());
            }
            DataTable dt = new DataTable();
            dt = ConsultadePagoPlan(intEmpresa, idDtPl, sucursal);

            string mensaje = string.Empty;
            // No payment row for the company, plan detail and branch stops the login with the
            // license message.
            if (dt.Rows.Count == 0)
            {
                throw new Exception("No se encontró el pago de la licencia, por favor comuníquese con SOLNOTRA Avance para validar el pago y así poder ingresar al sistema. Una vez realizado el pago por favor enviar el soporte al número 3000000000 y será activado el servicio en las próximas 24 horas hábiles.");
            }

            else
            {
                DateTime fecha = DateTime.Now.Date;
                // The first row's FechaFin is the license end date and overwrites the initial
                // value of today.
                fecha = Convert.ToDateTime(dt.Rows[0]["FechaFin"].ToString());
                DateTime hoy = DateTime.Now;
                // The warning window starts five days before the end date.
                DateTime fechaSimil = fecha.AddDays(-5);

                // Notice for the last days before the end date. Example with the end date on the
                // 20th: on the 20th the due-today text is used. On the 17th, 17 minus 15 is 2
                // days, so 5 - 2 = 3 days remain. On the 15th or earlier no notice is set. After
                // the 20th this chain still sets a text, which the block below replaces.
                if (DateTime.Now.Date == fecha.Date)
                {
                    mensaje = "Estimado(a) usuario(a), En el día de hoy se vence el pago del licenciamiento de la sede en el software.Si no se encuentra un nuevo pago, el sistema de forma automática bloqueará el acceso a partir del día de mañana.Le invitamos a renovar su licencia lo antes posible";
                }
                else if (hoy.Date > fechaSimil.Date)
                {
                    TimeSpan resultado = DateTime.Now.Date - fechaSimil.Date;
                    double diasAntes = 0;
                    diasAntes = resultado.Days;
                    double diasRestantes = 0;
                    diasRestantes = 5 - diasAntes;
                    mensaje = "Faltan " + diasRestantes + " día(s) para el vencimiento del pago de la licencia de Gymsoft. Por favor tenga presenta registrar el pago a tiempo, de lo contrario no se le permitirá el ingreso al sistema.";
                }
                else
                {
                    mensaje = "";
                }

                // After the end date the grace period decides. Past the end date plus dias, the
                // login is refused; inside it, the notice counts days overdue. Example with the
                // end date on the 20th, 10 grace days and now the 23rd at 10:00: the limit is the
                // 30th at 00:00, the gap is 6 days 14 hours, Days gives 6, and 10 - 6 = 4 days
                // overdue is shown.
                if (DateTime.Now.Date > fecha.Date)
                {
                    if (DateTime.Now.Date > fecha.Date.AddDays(dias))
                    {
                        // Refusal starts on the first day whose date is later than the end date
                        // plus dias; with the example above, that is the 31st.
                        throw new Exception("La licencia ya vencio por favor realice el pago para poder ingresar al sistema. Una vez realizado el pago por favor enviar el soporte al número 3000000000 y será activado el servicio en las próximas 24 horas hábiles");
                    }
                    else
                    {
                        TimeSpan resultado;
                        DateTime dtActual = DateTime.Now;
                        DateTime dtFecha = fecha.Date.AddDays(dias);
                        resultado = dtFecha - dtActual;
                        double diasAntes = 0;
                        diasAntes = resultado.Days;
                        double diasRestantes = 0;
                        diasRestantes = dias - diasAntes;
                        // Negative counts are shown as 0. The notice text carries notranslate
                        // markup because it is shown as HTML.
                        mensaje = " <t class='notranslate'>La licencia ya venció. Lleva</t> "
                                    + (diasRestantes < 0 ? 0 : diasRestantes) +
                                  " <t class='notranslate'>días de vencido.</t> </br>" +
                                  " <t class='notranslate'>Pasados los " + dias + " días no podrá ingresar más al sistema.</t> </br>" +
                                  "<t class='notranslate'>Por favor realice el pago de su licencia.</t>";
                    }
                }
            }

            // session_Emp is reloaded from EmpleadoLogin, which Ingresar stored. A missing entry
            // makes the next line throw.
            session_Emp = (ObjSession)Session["EmpleadoLogin"];
            // Passes the license notice together with the gym, branch and identification when
            // recording the session.
            reg.registrarInicioSesion_Empleado(session_Emp.cdgimnasio, sucursal, session_Emp.IdentificacionUsuario, mensaje);
            gim_gimnasio gimList = new gim_gimnasio();
            GimnasioBll GimBll = new GimnasioBll(cdgimnasio);
            gimList = GimBll.GetGymById(cdgimnasio);

            dMelleTia dS = new dMelleTia();
            // Service user rows for this employee and company, used below for the ids returned to
            // the client.
            var dtUsuarios = dS.listarUsuariosPorCedulaYEmpresa(session_Emp.IdentificacionUsuario, Convert.ToInt32(gimList.IdMelleTia));
            // The pending login is cleared once its values have been read.
            Session["EmpleadoLogin"] = null;
            EmpleadosBll EmpBll = new EmpleadosBll(cdgimnasio);

            string strPagina;
            // Managers land on GraficasGerente and everyone else on GraficasEmpleado, as in
            // IngresarConSucursal.
            if (EmpBll.EsGerente(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio))
            {
                strPagina = "GraficasGerente";
            }
            else
            {
                strPagina = "GraficasEmpleado";
            }

            // Remitir a módulo de bienvenida
            string url = "/Empleado/Principal/" + strPagina + ".aspx?id=" + session_Emp.cdgimnasio;

            // Si lo encuentra, crear la URL a partir de la URL en base64
            string urlEntrante = HttpContext.Current.Request["url"];
            // Same Base64 url override as IngresarConSucursal, but the URL is returned in inicio
            // instead of causing a redirect, and the default path starts with / rather than ~/.
            if (!string.IsNullOrEmpty(urlEntrante))
            {
                try
                {
                    byte[] encodedDataAsBytes = System.Convert.FromBase64String(urlEntrante);
                    url = System.Text.Encoding.UTF8.GetString(encodedDataAsBytes) + "?id=" + session_Emp.cdgimnasio;
                }
                catch { }
            }

            // Clears the client, code, selected-plan and pending-login keys before the result is
            // assembled.
            CerrarSession();

            EntidadIDPerfilesUsuario entidadID = new EntidadIDPerfilesUsuario();
            if (dtUsuarios != null && dtUsuarios.Rows.Count > 0)
            {
                // Each row overwrites the same object, so with several rows the last one supplies
                // the ids. With no rows every id stays null.
                foreach (DataRow item in dtUsuarios.Rows)
                {
                    entidadID.intpkIdUsuario = item["intpkIdUsuario"].ToString();
                    entidadID.strCedula = item["strCedula"].ToString();
                    entidadID.intfkIdAplicacion = item["intfkIdAplicacion"].ToString();
                    entidadID.intpkIdEmpresa = item["intpkIdEmpresa"].ToString();
                    entidadID.intfkIdEmpresa = item["intfkIdEmpresa"].ToString();
                    entidadID.intfkIdRol = item["intfkIdRol"].ToString();
                }
            }

            entidadper.inicio = url;

            if (entidadID != null)
            {
                entidadper.entidadIDS = entidadID;
            }

            return entidadper;
        }
        /// <summary>
        /// Runs the ValidarPagoPlan operation of the stored procedure UspTransaccionestblEmpresas
        /// for a company, plan detail and branch, and returns the result table. IngresoaSucursal
        /// reads FechaFin from its first row and treats an empty table as no payment.
        /// </summary>
        public DataTable ConsultadePagoPlan(int cdgimnasio, int? iddetalleplan, int? idsucursal)
        {
            try
            {

                dConexion con = new dConexion();
                SqlCommand command = new SqlCommand();
                // The connection comes from dConexion and is handed back to it through
                // DescargarConexion after the fill.
                command.Connection = con.ObtenerConexionSP();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "UspTransaccionestblEmpresas";
                command.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ValidarPagoPlan";
                command.Parameters.Add("@intpkIdEmpresa", SqlDbType.Int).Value = cdgimnasio;
                command.Parameters.Add("@iddetalleplan", SqlDbType.Int).Value = iddetalleplan;
                command.Parameters.Add("@idsucursal", SqlDbType.Int).Value = idsucursal;

                //asigno al dataadapter el commando creado
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataTable dt = new DataTable();
                //lleno el data table
                adapter.Fill(dt);
                //limpio y cierro la conexion
                adapter.Dispose();
                con.DescargarConexion();

                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the general configuration procedure over the admin connection string and returns
        /// its first result set. The returned table is never null.
        /// </summary>
        public DataTable ConsultarDiasdeGracias()
        {
            try
            {
                string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                
                using (SqlConnection con = new SqlConnection(strConexion))
                {
                    con.Open();

                    using (SqlCommand cmd = new SqlCommand("[spConfiguracionesGenerales]", con))
                    {

                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets the procedure run without a time limit.
                        cmd.CommandTimeout = 0;
                        DataTable dt = new DataTable("XD");
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dt);
                        con.Close();
                        cmd.Dispose();
                        con.Dispose();
                        if (dt != null)
                        {
                            return dt;
                        }
                        else
                        {
                            return new DataTable();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the bitIngresar flag of the form whose intpkIdFormulario equals idurlPantalla in
        /// the role's permission list from the service, or false when the form is not listed. It
        /// requires a signed-in employee and throws DeadSession otherwise. idRoll must be numeric,
        /// and idurlPantalla is inserted into the row filter as a number.
        /// </summary>
        public static bool ConsultarPermisodePantalla(string idRoll, string idurlPantalla)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];


            if (session_Emp == null)
            {
                throw new Exception("DeadSession");
            }

            DataTable dt = new DataTable("tblFormulario");
            wsMelleTiaSoapClient servMelleTia = new wsMelleTiaSoapClient();
            // A null or non-numeric-free role text converts as Convert.ToInt32 allows: null gives
            // 0, and other non-numeric text throws.
            dt = servMelleTia.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            // Example: idurlPantalla 258 gives the filter intpkIdFormulario = 258.
            dt.DefaultView.RowFilter = "intpkIdFormulario = " + idurlPantalla;

            if (dt.DefaultView.Count > 0 && dt != null)
            {
                string intpkRolFormPermisoRol = dt.DefaultView[0]["intpkIdFormulario"].ToString();
                string intfkIdRol = dt.DefaultView[0]["strDescripcion"].ToString();
                string intfkIdFormulario = dt.DefaultView[0]["strNombre"].ToString();
                var bitIngresar = Convert.ToBoolean(dt.DefaultView[0]["bitIngresar"].ToString());
                return bitIngresar;
            }
            else return false;
        }
        /// <summary>
        /// Returns the permission rows for an identification from the service, read by column
        /// position as detail id, role, permission and active flag. It appends one extra entry: ids
        /// 999 when the employee lacks bitTieneNet and the first row of
        /// listarUsuariosPorCedulaYEmpresaBitCC is active, ids 998 when bitTieneNet is set. Returns
        /// null without a signed-in employee.
        /// </summary>
        public static List<PermissionDetail> GetPermissionByIdemtification(string id)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
            {
                return null;
            }
            List<PermissionDetail> listFormatConcept = new List<PermissionDetail>();
            using (wsMelleTiaSoapClient objPawWS = new wsMelleTiaSoapClient())
            {
                // The service is queried with the session's cdgimnasio_MSW, and the client is
                // disposed when the using block ends.
                DataTable dt = objPawWS.ConsultarPermisos(0, "ListarPorIdentification", id, session_Emp.cdgimnasio_MSW);
                foreach (DataRow dr in dt.Rows)
                {
                    PermissionDetail pd = new PermissionDetail();
                    pd.idPermissionDetail = Convert.ToInt32(dr[0].ToString());
                    pd.idRoll = Convert.ToInt32(dr[1].ToString());
                    pd.idPermission = Convert.ToInt32(dr[2].ToString());
                    pd.activo = Convert.ToBoolean(dr[3].ToString());
                    listFormatConcept.Add(pd);
                }

                if (!session_Emp.bitTieneNet)
                {
                    dMelleTia dS = new dMelleTia();
                    DataTable dtUsuarios = new DataTable();
                    dtUsuarios = dS.listarUsuariosPorCedulaYEmpresaBitCC(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio_MSW);
                    if (dtUsuarios.Rows.Count > 0)
                    {
                        // An empty column 1 or the text False gives 0, and any other text gives 1,
                        // so Convert.ToBoolean yields false or true respectively.
                        var activo = Convert.ToBoolean((dtUsuarios.Rows[0][1].ToString() == "" ? 0 : dtUsuarios.Rows[0][1].ToString() == "False" ? 0 : 1));
                        if (activo)
                        {
                            PermissionDetail pd2 = new PermissionDetail();
                            pd2.idPermissionDetail = 999;
                            pd2.idRoll = 999;
                            pd2.idPermission = 999;
                            pd2.activo = true;
                            listFormatConcept.Add(pd2);
                        }
                    }
                }
                else
                {
                    PermissionDetail pd2 = new PermissionDetail();
                    pd2.idPermissionDetail = 998;
                    pd2.idRoll = 998;
                    pd2.idPermission = 998;
                    pd2.activo = true;
                    listFormatConcept.Add(pd2);
                }
                return listFormatConcept;
            }

        }
        /// <summary>
        /// Loads the gym configuration for the signed-in employee and throws DeadSession without
        /// one.
        /// </summary>
        public static tblConfiguracion ConsultartblConfiguracion()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll ConfBll = new ConfiguracionBll(session_Emp.cdgimnasio);
            tblConfiguracion listConfig = new tblConfiguracion();
            listConfig = ConfBll.GetConfiguration(session_Emp.cdgimnasio);
            return listConfig;
        }
        /// <summary>
        /// Default values for client forms, taken from the employee's current branch. Country,
        /// department and city become 0 when unset, and the branch's three custom field
        /// descriptions are copied. Without a branch record only the branch id and the two fixed
        /// codes are filled.
        /// </summary>
        public static eDatosPorDefecto DatosPorDefecto()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                {
                    throw new Exception("DeadSession");
                }
                eDatosPorDefecto eDP = new eDatosPorDefecto();

                SucursalesBll SucBll = new SucursalesBll(session_Emp.cdgimnasio);
                gim_sucursales gymSucursal = new gim_sucursales();

                // The branch is the session's IdSucursal within the session gym.
                gymSucursal = SucBll.GetBranchById(session_Emp.IdSucursal, session_Emp.cdgimnasio);

                eDP.sucursal = session_Emp.IdSucursal.ToString();

                if (gymSucursal != null)
                {
                    // Nullable values become their number as text, or 0 when they have no value.
                    eDP.departamento = (!gymSucursal.suc_Departamento.HasValue) ? "0" :  gymSucursal.suc_Departamento.ToString();
                    eDP.pais = (!gymSucursal.suc_Pais.HasValue) ? "0" : gymSucursal.suc_Pais.ToString();
                    eDP.ciudad = (!gymSucursal.suc_Ciudad.HasValue) ? "0" : gymSucursal.suc_Ciudad.ToString();
                    eDP.Field1 = gymSucursal.suc_strDescripcionCampo1;
                    eDP.Field2 = gymSucursal.suc_strDescripcionCampo2;
                    eDP.Field3 = gymSucursal.suc_strDescripcionCampo3;
                }
                // Fixed codes for tax regime and person type, used whatever the branch.
                eDP.regimencontributario = "1";
                eDP.tipopersona = "2";
                return eDP;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Page method the client calls after choosing a branch. It runs the instance
        /// IngresoaSucursal on a new page instance, then adds the invoice-screen permission for the
        /// user's role, the gym configuration, the permission list, default values and each lookup
        /// list. The helpers after the first call read Session["Empleado"] and throw DeadSession
        /// when it is absent.
        /// </summary>
        [WebMethod]
        public static EntidadPerfilesUsuario IngresoaSucursal(string usuario, string clave, int sucursal, int cdgimnasio)
        {
            try
            {
                Empleado_Principal_Defaultp control = new Empleado_Principal_Defaultp();
                EntidadPerfilesUsuario data = control.IngresoaSucursal(sucursal);

                // intfkIdRol and strCedula come from the last service user row. With no rows both
                // are null, and Convert.ToInt32 of a null string gives role 0.
                data.bitPermisoIngresoPantallaFacturas = ConsultarPermisodePantalla(data.entidadIDS.intfkIdRol, "258");//pantalla mandar a imprimir factura por medio de web services
                data.eConfiguraciongym = ConsultartblConfiguracion();
                data.GetListPermisosPerfil = GetPermissionByIdemtification(data.entidadIDS.strCedula);
                data.eDatosPorDefecto = DatosPorDefecto();
                // Each list is a separate query, ordered by description except
                // ObjetivoEntrenamiento. The names must match the cases in
                // GetDropDownInformationMaestro; an unknown name yields an empty list.
                data.GetListMaestroProfesions = GetDropDownInformationMaestro("Profesions");
                data.GetListMaestroGroups = GetDropDownInformationMaestro("Groups");
                data.GetListMaestroHowdidyouKnow = GetDropDownInformationMaestro("HowdidyouKnow");
                data.GetListMaestroEPS = GetDropDownInformationMaestro("EPS");
                data.GetListMaestroObjetivoEntrenamiento = GetDropDownInformationMaestro("ObjetivoEntrenamiento");
                data.GetListMaestroCompanies = GetDropDownInformationMaestro("Companies");
                data.GetListMaestroHobbies = GetDropDownInformationMaestro("Hobbies");
                data.GetListMaestroTransportWays = GetDropDownInformationMaestro("TransportWays");
                data.GetListMaestroEstratos = GetDropDownInformationMaestro("Estratos");
                data.GetListMaestroPrograms = GetDropDownInformationMaestro("Programs");
                data.GetListMaestroDocumentType = GetDropDownInformationMaestro("DocumentType");
                data.GetListMaestroNeighbourhood = GetDropDownInformationMaestro("Neighbourhood");
                data.GetListMaestroBranchOffices = GetDropDownInformationMaestro("BranchOffices");
                data.GetListMaestroPlan = GetDropDownInformationMaestro("Plan");
                data.GetListMaestroMachine = GetDropDownInformationMaestro("Machine");
                data.GetListMaestroDeposit = GetDropDownInformationMaestro("Deposit");
                data.GetListMaestroEmpleado = GetDropDownInformationMaestro("Seller");
                data.GetListMaestroPais = GetDropDownInformationMaestro("Pais");
                data.GetListMaestroGenero = GetDropDownInformationMaestro("Genre");
                data.GetListMaestroMotivosDeCancelacion = GetDropDownInformationMaestro("MotivosDeCancelacion");
                data.GetListMaestroTypePerson = GetDropDownInformationMaestro("TypePerson");
                data.GetListMaestroTaxSystem = GetDropDownInformationMaestro("TaxSystem");
                data.GetListMaestroMotivosctAdmin = GetDropDownInformationMaestro("MotivosctAdmin");
                data.GetListMaestroUserTypeHealthSector = GetDropDownInformationMaestro("UserTypeHealthSector");
                data.GetListMaestroTypeResidenceArea = GetDropDownInformationMaestro("TypeResidenceArea");
                data.GetListMaestroFormaPago = GetDropDownInformationMaestro("FormaPago");
                data.GetListMaestroMonedas = GetDropDownInformationMaestro("Monedas");
                data.GetListMaestroLocalidades = GetDropDownInformationMaestro("Localidades");
                data.GetListMaestroCondicionesdePago = GetDropDownInformationMaestro("CondicionesdePago");
                data.GetListMaestroImpuestos = GetDropDownInformationMaestro("Impuestos");
                data.GetListMaestroCuentasLibroMayor = GetDropDownInformationMaestro("CuentasLibroMayor");
                data.GetListMaestroUsodeComprobantes = GetDropDownInformationMaestro("UsodeComprobantes");
                data.GetListMaestroBancos = GetDropDownInformationMaestro("Banco");
                return data;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Returns true only when the gym has a configuration with bitSelectCityBeforeBranch set
        /// and countCitiesByBranch gives more than one. Any other case returns false, including a
        /// missing configuration. It reads no Session, so it works before login.
        /// </summary>
        [WebMethod]
        public static bool checkConfiguration(int cdgimnasio)
        {
            tblConfiguracion td = new tblConfiguracion();
            ConfiguracionBll cB = new ConfiguracionBll(cdgimnasio);
            td = cB.GetConfiguration(cdgimnasio);

            if (td != null)
            {
                if (td.bitSelectCityBeforeBranch)
                {
                    var sB = new SucursalesBll(cdgimnasio);
                    if ((sB.countCitiesByBranch(cdgimnasio)) > 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reloads the configuration, defaults and lookup lists for a signed-in employee, without
        /// the landing URL, ids or permissions. Throws DeadSession when Session["Empleado"] is
        /// missing.
        /// </summary>
        [WebMethod]
        public static EntidadPerfilesUsuario MaestrosLocalStorage()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                {
                    throw new Exception("DeadSession");
                }
                EntidadPerfilesUsuario data = new EntidadPerfilesUsuario();

                data.eConfiguraciongym = ConsultartblConfiguracion();
                data.eDatosPorDefecto = DatosPorDefecto();

                data.GetListMaestroProfesions = GetDropDownInformationMaestro("Profesions");
                data.GetListMaestroGroups = GetDropDownInformationMaestro("Groups");
                data.GetListMaestroHowdidyouKnow = GetDropDownInformationMaestro("HowdidyouKnow");
                data.GetListMaestroEPS = GetDropDownInformationMaestro("EPS");
                data.GetListMaestroObjetivoEntrenamiento = GetDropDownInformationMaestro("ObjetivoEntrenamiento");
                data.GetListMaestroCompanies = GetDropDownInformationMaestro("Companies");
                data.GetListMaestroHobbies = GetDropDownInformationMaestro("Hobbies");
                data.GetListMaestroTransportWays = GetDropDownInformationMaestro("TransportWays");
                data.GetListMaestroEstratos = GetDropDownInformationMaestro("Estratos");
                data.GetListMaestroPrograms = GetDropDownInformationMaestro("Programs");
                data.GetListMaestroDocumentType = GetDropDownInformationMaestro("DocumentType");
                data.GetListMaestroNeighbourhood = GetDropDownInformationMaestro("Neighbourhood");
                data.GetListMaestroBranchOffices = GetDropDownInformationMaestro("BranchOffices");
                data.GetListMaestroPlan = GetDropDownInformationMaestro("Plan");
                data.GetListMaestroMachine = GetDropDownInformationMaestro("Machine");
                data.GetListMaestroDeposit = GetDropDownInformationMaestro("Deposit");
                data.GetListMaestroEmpleado = GetDropDownInformationMaestro("Seller");
                data.GetListMaestroPais = GetDropDownInformationMaestro("Pais");
                data.GetListMaestroGenero = GetDropDownInformationMaestro("Genre");
                data.GetListMaestroMotivosDeCancelacion = GetDropDownInformationMaestro("MotivosDeCancelacion");
                data.GetListMaestroTypePerson = GetDropDownInformationMaestro("TypePerson");
                data.GetListMaestroTaxSystem = GetDropDownInformationMaestro("TaxSystem");
                data.GetListMaestroMotivosctAdmin = GetDropDownInformationMaestro("MotivosctAdmin");
                data.GetListMaestroUserTypeHealthSector = GetDropDownInformationMaestro("UserTypeHealthSector");
                data.GetListMaestroTypeResidenceArea = GetDropDownInformationMaestro("TypeResidenceArea");
                data.GetListMaestroFormaPago = GetDropDownInformationMaestro("FormaPago");
                data.GetListMaestroMonedas = GetDropDownInformationMaestro("Monedas");
                data.GetListMaestroLocalidades = GetDropDownInformationMaestro("Localidades");
                data.GetListMaestroCondicionesdePago = GetDropDownInformationMaestro("CondicionesdePago");
                data.GetListMaestroImpuestos = GetDropDownInformationMaestro("Impuestos");
                data.GetListMaestroCuentasLibroMayor = GetDropDownInformationMaestro("CuentasLibroMayor");
                data.GetListMaestroUsodeComprobantes = GetDropDownInformationMaestro("UsodeComprobantes");
                data.GetListMaestroBancos = GetDropDownInformationMaestro("Banco");
                return data;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// Builds one lookup list for the signed-in employee's gym, chosen by ddlName, through the
        /// matching business-layer class. Lists are ordered by Description, except
        /// ObjetivoEntrenamiento, which keeps the order from objetivosRest2. An unknown name
        /// returns an empty list, and a missing session throws DeadSession.
        /// </summary>
        public static List<DropDownInfoEntityString> GetDropDownInformationMaestro(string ddlName)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("DeadSession");
            }
            Funciones FunBLL = new Funciones();
            List<DropDownInfoEntityString> DropDownInformationStringList = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> DropDownInformationListOrder = new List<DropDownInfoEntityString>();
            int cdgimnasio = session_Emp.cdgimnasio;
            switch (ddlName)
            {
                case "Profesions":
                    ProfesionesBll ProfesionBLL = new ProfesionesBll(cdgimnasio);
                    DropDownInformationStringList = ProfesionBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Groups":
                    GruposBll GruposBLL = new GruposBll(cdgimnasio);
                    DropDownInformationStringList = GruposBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "HowdidyouKnow":
                    ComoSupoBll ComoSupoBLL = new ComoSupoBll(cdgimnasio);
                    DropDownInformationStringList = ComoSupoBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "EPS":
                    EPSBll EPSBLL = new EPSBll(cdgimnasio);
                    DropDownInformationStringList = EPSBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "ObjetivoEntrenamiento":
                    ObjetivosBll ObjetivosBLL = new ObjetivosBll(cdgimnasio);
                    // This case returns the list as objetivosRest2 gives it, without sorting.
                    DropDownInformationStringList = ObjetivosBLL.objetivosRest2(cdgimnasio);
                    return DropDownInformationStringList;
                case "Hobbies":
                    HobbiesBll HobbiesBLL = new HobbiesBll(cdgimnasio);
                    DropDownInformationStringList = HobbiesBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "TransportWays":
                    MedioTransporteBll MedioTransporteBLL = new MedioTransporteBll(cdgimnasio);
                    DropDownInformationStringList = MedioTransporteBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Estratos":
                    EstratosBll EstratosBLL = new EstratosBll(cdgimnasio);
                    DropDownInformationStringList = EstratosBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Programs":
                    ProgramasBll ProgramasBLL = new ProgramasBll();
                    DropDownInformationStringList = ProgramasBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "DocumentType":
                    TipoIdentificacionBll TipoIdentificacionBLL = new TipoIdentificacionBll(cdgimnasio);
                    DropDownInformationStringList = TipoIdentificacionBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Plan":
                    PlanesBll PlanBLL = new PlanesBll(cdgimnasio);
                    DropDownInformationStringList = PlanBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "BranchOffices":
                    SucursalesBll sucursalesBLL = new SucursalesBll(cdgimnasio);
                    DropDownInformationStringList = sucursalesBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Neighbourhood":
                    BarriosBll BarriosBLL = new BarriosBll(cdgimnasio);
                    DropDownInformationStringList = BarriosBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                // The Machine key is served by MedicinaPrepagadaBll.
                case "Machine":
                    MedicinaPrepagadaBll maquinasBo = new MedicinaPrepagadaBll(cdgimnasio);
                    DropDownInformationStringList = maquinasBo.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                // The Deposit key is served by NivelIngresosBll, built without a gym id.
                case "Deposit":
                    NivelIngresosBll NivelIngresosBLL = new NivelIngresosBll();
                    DropDownInformationStringList = NivelIngresosBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Seller":
                    EmpleadosBll EmpleadosBLL = new EmpleadosBll(cdgimnasio);
                    DropDownInformationStringList = EmpleadosBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Pais":
                    PaisesBll paisesBLL = new PaisesBll();
                    DropDownInformationStringList = paisesBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Companies":
                    EmpresasClientesBll EmpresasClientesBLL = new EmpresasClientesBll(cdgimnasio);
                    DropDownInformationStringList = EmpresasClientesBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Genre":
                    SexosBll SexosBLL = new SexosBll(cdgimnasio);
                    DropDownInformationStringList = SexosBLL.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "TypePerson":
                    TypePersonBll TypePersonB = new TypePersonBll(session_Emp.cdgimnasio);
                    DropDownInformationStringList = TypePersonB.GetDropDownListInfo();
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "TaxSystem":
                    TaxSystemBLL TaxSystemB = new TaxSystemBLL(session_Emp.cdgimnasio);
                    DropDownInformationStringList = TaxSystemB.GetDropDownListInfo();
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "MotivosDeCancelacion":
                    MotivosCancelacionBll beMot = new MotivosCancelacionBll();
                    DropDownInformationStringList = beMot.GetDropDownListInfo(session_Emp.cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "MotivosctAdmin":
                    MotivosBLL beMotAdmin = new MotivosBLL();
                    DropDownInformationStringList = beMotAdmin.GetDropDownListInfoClient(session_Emp.cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "UserTypeHealthSector":
                    UserTypeHealthSectorBll beMotUserTypeHealthSector = new UserTypeHealthSectorBll();
                    DropDownInformationStringList = beMotUserTypeHealthSector.GetDropDownListInfoClient(session_Emp.cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "FormaPago":
                    FormasPagoBll beMotFormaPago = new FormasPagoBll(session_Emp.cdgimnasio);
                    DropDownInformationStringList = beMotFormaPago.GetDropDownListInfo(session_Emp.cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "TypeResidenceArea":
                    TypeResidenceAreaBll beMotTypeResidenceArea = new TypeResidenceAreaBll();
                    DropDownInformationStringList = beMotTypeResidenceArea.GetDropDownListInfo(session_Emp.cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Monedas":
                    MonedasBll beMotAdminMonedas = new MonedasBll(session_Emp.cdgimnasio);
                    DropDownInformationStringList = beMotAdminMonedas.GetDropDownListInfo(session_Emp.cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Localidades":
                    LocalidadesBll LocalidadesB = new LocalidadesBll(cdgimnasio);
                    DropDownInformationStringList = LocalidadesB.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "CondicionesdePago":
                    CondicionesdePagoBll CondicionesB = new CondicionesdePagoBll(cdgimnasio);
                    DropDownInformationStringList = CondicionesB.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Impuestos":
                    ImpuestosBll ImpuestosB = new ImpuestosBll(cdgimnasio);
                    DropDownInformationStringList = ImpuestosB.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "CuentasLibroMayor":
                    CuentasLibroMayorBll CuentasLibroMayorB = new CuentasLibroMayorBll(cdgimnasio);
                    DropDownInformationStringList = CuentasLibroMayorB.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "UsodeComprobantes":
                    UsodeComprobantesBll UsodeComprobantesB = new UsodeComprobantesBll(cdgimnasio);
                    DropDownInformationStringList = UsodeComprobantesB.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
                case "Banco":
                    BankBll BanksB = new BankBll();
                    DropDownInformationStringList = BanksB.GetDropDownListInfo(cdgimnasio);
                    DropDownInformationListOrder = (from o in DropDownInformationStringList orderby o.Description select o).ToList();
                    return DropDownInformationListOrder;
            }


            return DropDownInformationListOrder;
        }


        #region "Definición de las clases a usar en la llamada a server"
        /// <summary>
        /// Request body of the password recovery and reset page methods. Recovery uses
        /// identificacion, email and cdgimnasio. Reset also uses newPwd, newPwdConfirm, code (the
        /// send-mail row id) and token.
        /// </summary>
        public class credentials
        {
            public string identificacion { set; get; }
            public string email { set; get; }
            public int cdgimnasio { set; get; }
            public string newPwd { set; get; }
            public string newPwdConfirm { set; get; }
            public int code { set; get; }
            public string token { set; get; }
        }

        /// <summary>
        /// Result of the branch login and of MaestrosLocalStorage. inicio holds the landing URL and
        /// entidadIDS the service user ids, followed by the gym configuration, default values,
        /// permissions and one list per lookup. MaestrosLocalStorage leaves inicio, entidadIDS and
        /// the permission fields unset.
        /// </summary>
        public class EntidadPerfilesUsuario
        {
            public string inicio { set; get; }
            public EntidadIDPerfilesUsuario entidadIDS { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroProfesions { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroGroups { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroHowdidyouKnow { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroEPS { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroObjetivoEntrenamiento { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroCompanies { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroHobbies { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroTransportWays { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroEstratos { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroPrograms { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroDocumentType { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroNeighbourhood { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroBranchOffices { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroPlan { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroMachine { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroDeposit { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroEmpleado { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroPais { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroGenero { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroMotivosDeCancelacion { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroTypePerson { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroTaxSystem { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroMotivosctAdmin { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroUserTypeHealthSector { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroTypeResidenceArea { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroFormaPago { set; get; }
            public List<PermissionDetail> GetListPermisosPerfil { set; get; }

            public List<DropDownInfoEntityString> GetListMaestroMonedas { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroLocalidades { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroCondicionesdePago { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroImpuestos { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroCuentasLibroMayor { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroUsodeComprobantes { set; get; }
            public List<DropDownInfoEntityString> GetListMaestroBancos { set; get; }
            private List<DropDownInfoEntityString> GetListMaestro { set; get; }
            public bool bitPermisoIngresoPantallaFacturas { set; get; }
            public tblConfiguracion eConfiguraciongym { set; get; }
            public eDatosPorDefecto eDatosPorDefecto { set; get; }
        }

        /// <summary>
        /// Service user ids copied as text from a row of listarUsuariosPorCedulaYEmpresa in
        /// IngresoaSucursal.
        /// </summary>
        public class EntidadIDPerfilesUsuario
        {
            public string intpkIdUsuario { set; get; }
            public string strCedula { set; get; }
            public string intfkIdAplicacion { set; get; }
            public string intpkIdEmpresa { set; get; }
            public string intfkIdEmpresa { set; get; }
            public string intfkIdRol { set; get; }
        }

        /// <summary>
        /// Default form values from DatosPorDefecto, all as text, with 0 for an unset country,
        /// department or city.
        /// </summary>
        public class eDatosPorDefecto
        {
            public string pais { set; get; }
            public string departamento { set; get; }
            public string ciudad { set; get; }
            public string tipopersona { set; get; }
            public string regimencontributario { set; get; }
            public string sucursal { set; get; }
            public string Field1 { set; get; }
            public string Field2 { set; get; }
            public string Field3 { set; get; }
        }

        #endregion
    }


}
