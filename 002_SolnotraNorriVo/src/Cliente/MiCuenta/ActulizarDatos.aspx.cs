/*
 * Serves the client's account page. Its page methods read and update the signed-in client's data
 * and manage branch changes, all keyed by the identification and gym code held in the ObjSession
 * stored under Session["Cliente"]. Each public WebMethod first reads that session object and
 * throws if it is missing, then delegates to a private overload or a BLL class. An update runs
 * validateClient and saves through ClientesBll. Only when the mail address changed does it also
 * update the matching login user and send a welcome mail built by EnvioCorreo. Listing branches
 * and changing branch both enforce the configured maximum number of branch changes before doing
 * anything else.
 */
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using static NorriVo.Core.Entidades.modeloGimnasiosIntegracion;

using System.Security;
using System.Security.Cryptography;

namespace Solnotra.NorriVo.Cliente.MiCuenta
{
    public class Cliente_MiCuenta_ActulizarDatos : System.Web.UI.Page
    {
        /// <summary>
        /// Visitors without a client session are sent to the main page, and the incoming id query
        /// value is passed along.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Cliente"] == null)
            {
                // Passing false means the redirect does not abort the request, so the return below
                // is what stops the handler for a signed-out visitor.
                Response.Redirect(ResolveUrl("~/Principal/Principal.aspx?id=" + Request["id"]), false);
                return;
            }
            
        }        

        /// <summary>
        /// A static page method has no page instance, so it reaches the session through
        /// HttpContext.Current instead.
        /// </summary>
        [WebMethod]
        public static eDataClient getDataClient()
        {
            ObjSession objSolnotraA = new ObjSession();

            // The cast yields null when no client is signed in, and the next line turns that into
            // a "SessionFailed" exception for the calling script.
            objSolnotraA = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (objSolnotraA == null) throw new Exception("SessionFailed");

            // Identification and gym code come from the session and never from the caller, so a
            // request can only read the signed-in client's own record.
            return getDataClient(objSolnotraA.IdentificacionUsuario, objSolnotraA.cdgimnasio);
        }

        /// <summary>
        /// The incoming client's clientID and cdgimnasio are not trusted as sent; the private
        /// overload overwrites them from the session before validating and saving.
        /// </summary>
        [WebMethod]
        public static void updateDataClient(eClient client)
        {

            ObjSession objSolnotraA = new ObjSession();

            objSolnotraA = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSolnotraA == null) throw new Exception("SessionFailed");

            // Branch id and name also come from the session and are only used for the welcome mail
            // sent when the address changes.
            updateDataClient(client, objSolnotraA.IdentificacionUsuario, objSolnotraA.cdgimnasio, objSolnotraA.IdSucursal, objSolnotraA.NombreSucursal);
        }


        /// <summary>
        /// Builds and sends the welcome mail, returning true once it is handed to the mailer and
        /// false on any exception. When the client record is found, its stored cli_mail fills the
        /// placeholders and receives the mail; otherwise the correo argument is used. The body is
        /// the gym's "Bienvenida" template, or a built-in text with the same placeholders when no
        /// template exists.
        /// </summary>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string NombreSucursal, int idsucursal)
        {

            bool Envio = false;

            try
            {
                ObjSession objSolnotraA = new ObjSession();

                // The session object is dereferenced below for the gym name without a null check;
                // if there is no session, that throws and the catch returns false.
                objSolnotraA = (ObjSession)HttpContext.Current.Session["Cliente"];

                global::NorriVo.Core.DAL.gim_clientes cliente = new global::NorriVo.Core.DAL.gim_clientes();
                global::NorriVo.Core.BLL.ClientesBll InterfaseCliente = new global::NorriVo.Core.BLL.ClientesBll();

                // The record is read here after the caller has saved the update, so the found
                // branch works with the data as now stored.
                cliente = InterfaseCliente.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);

                string variablelink = "";
                string nombregimnasio = "";                
                nombregimnasio = objSolnotraA.NombreGimnasio;
                // Scheme, host and port plus the application's virtual path, so the survey link
                // also works when the site runs under a subdirectory.
                string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
                // The survey link carries the gym code, branch id and client identification as
                // query values.
                string strUrl = url + "/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + cdgimnasio + "&idBranch=" + idsucursal + "&idClient=" + IdentificacionUsuario + "";
                variablelink = "<a href=\"" + strUrl.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";

                if (cliente != null)
                {
                    AppCode.EnvioMail em = new AppCode.EnvioMail();
                    global::NorriVo.Core.BLL.FormatoCorreoBll _fc = new global::NorriVo.Core.BLL.FormatoCorreoBll(cdgimnasio);

                    string htmlBody = _fc.GetCuerpoFormato("Bienvenida", cliente.cdgimnasio);
                    // A null or empty template falls through to the built-in body in the else
                    // branch.
                    if (htmlBody != null && htmlBody != string.Empty)
                    {
                        // Each placeholder is replaced in its exact, all-lowercase and
                        // all-uppercase spellings, for example ##NombreCliente##,
                        // ##nombrecliente## and ##NOMBRECLIENTE##; any other casing is left in the
                        // text.
                        htmlBody = htmlBody.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        htmlBody = htmlBody.Replace("##CorreoCliente##", cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), cliente.cli_mail.Trim());
                        htmlBody = htmlBody.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        htmlBody = htmlBody.Replace("##NombreGimnasio##", nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), nombregimnasio.Trim());
                        htmlBody = htmlBody.Replace("##LinkEncuestaMedica##", variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), variablelink.Trim());
                    }
                    else
                    {
                        htmlBody = "Cordial saludo, <br/> <br/> Se ha realizo la actualización del cliente:<br/> \r\n" +
                                "                                ##NombreCliente##, ##CorreoCliente##,\r\n" +
                                "                                <br/>Sucursal: ##NombreSucursal##,\r\n" +
                               "                               <br/> Gymnasio: ##NombreGimnasio##,\r\n" +
                               "                               <br/> ##LinkEncuestaMedica##\r\n" +
                               "                               <br/>Por favor no responder este email, es informativo.";

                        // In this fallback, the name argument is replaced by names and both
                        // surnames read from the stored record.
                        nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;

                        htmlBody = htmlBody.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        htmlBody = htmlBody.Replace("##CorreoCliente##", cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), cliente.cli_mail.Trim());
                        htmlBody = htmlBody.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        htmlBody = htmlBody.Replace("##NombreGimnasio##", nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), nombregimnasio.Trim());
                        htmlBody = htmlBody.Replace("##LinkEncuestaMedica##", variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), variablelink.Trim());
                    }


                    // The subject is the session's gym name followed by " - Bienvenida".
                    em.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, objSolnotraA.NombreGimnasio + " - Bienvenida", htmlBody);
                    Envio = true;
                }
                else
                {
                    // No stored client was found, so the same template logic runs, but the passed
                    // name and correo fill the placeholders and correo receives the mail.
                    AppCode.EnvioMail em = new AppCode.EnvioMail();
                    global::NorriVo.Core.BLL.FormatoCorreoBll _fc = new global::NorriVo.Core.BLL.FormatoCorreoBll(cdgimnasio);

                    string htmlBody = _fc.GetCuerpoFormato("Bienvenida", cdgimnasio);
                    if (htmlBody != null && htmlBody != string.Empty)
                    {
                        htmlBody = htmlBody.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        htmlBody = htmlBody.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        htmlBody = htmlBody.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        htmlBody = htmlBody.Replace("##NombreGimnasio##", nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), nombregimnasio.Trim());
                        htmlBody = htmlBody.Replace("##LinkEncuestaMedica##", variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), variablelink.Trim());
                    }
                    else
                    {
                        htmlBody = "Cordial saludo, <br/> <br/> Se ha realizo la actualización del cliente:<br/> \r\n" +
                                "                                ##NombreCliente##, ##CorreoCliente##,\r\n" +
                                "                                <br/>Sucursal: ##NombreSucursal##,\r\n" +
                               "                               <br/> Gymnasio: ##NombreGimnasio##,\r\n" +
                               "                               <br/> ##LinkEncuestaMedica##\r\n" +
                               "                               <br/>Por favor no responder este email, es informativo.";

                        htmlBody = htmlBody.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        htmlBody = htmlBody.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        htmlBody = htmlBody.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        htmlBody = htmlBody.Replace("##NombreGimnasio##", nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), nombregimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), nombregimnasio.Trim());
                        htmlBody = htmlBody.Replace("##LinkEncuestaMedica##", variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), variablelink.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), variablelink.Trim());
                    }

                    em.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, objSolnotraA.NombreGimnasio + " - Bienvenida", htmlBody);
                    Envio = true;

                }
                return Envio;


            }
            catch (Exception)
            {


                // Every failure, including a missing session or a mailer error, is reported as
                // false instead of being thrown.
                return false;
            }


        }



        /// <summary>
        /// Loads the stored client first to capture the old address, then stamps the session
        /// identity onto the incoming data, validates it and saves it. Only when the address
        /// changed does it update the login user and send the welcome mail.
        /// </summary>
        private static void updateDataClient(eClient client, string clientID, int cdgimnasio, int sucursal, string suc_strNombre)
        {

            global::NorriVo.Core.BLL.ClientesBll interfase = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_clientes cliente = new global::NorriVo.Core.DAL.gim_clientes();
            cliente = interfase.GetClienteByIdentificacion(clientID, cdgimnasio);

            // The old address is trimmed here and the new one is trimmed in the comparison below,
            // so a change in surrounding spaces alone does not count as a change.
            string mailAntiguo = cliente.cli_mail.Trim();
            string mailnuevo = client.mail;

            // These must be set before validation, because ValidateValidEmail receives clientID
            // and gym code and every catalog check uses the gym code.
            client.clientID = clientID;
            client.cdgimnasio = cdgimnasio;

            // Throws at the first invalid field, so invalid input is never saved.
            client = validateClient(client);

            global::NorriVo.Core.BLL.ClientesBll Clientes = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
            Clientes.updateDataClient(client);

            // Name and correo come from the record loaded before the save, so correo holds the old
            // address.
            string nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;
            string correo = cliente.cli_mail.ToString();

            if (cliente != null && mailnuevo.Trim() != mailAntiguo)
            {
                global::NorriVo.Core.DAL.gim_usuarios usuario = new global::NorriVo.Core.DAL.gim_usuarios();
                global::NorriVo.Core.BLL.UsuariosBll interfaseUsuarios = new global::NorriVo.Core.BLL.UsuariosBll(cdgimnasio);
                // Finds the login user by the same identification. Its email and usu_usuario both
                // become the new address, and its nombre becomes the stored full name.
                usuario = interfaseUsuarios.GetUsuarioIdentificacion(clientID);

                // An exception while saving the user is discarded, so the welcome mail below is
                // still attempted.
                try
                {
                    if (usuario != null)
                    {
                        usuario.email = mailnuevo;
                        usuario.nombre = nombre;
                        usuario.usu_usuario = mailnuevo;
                        interfaseUsuarios.UpdateUsuario(usuario);
                    }

                }
                catch (Exception)
                {

                }

                // The boolean result is not checked, so a mailing failure does not affect the
                // saved update.
                EnvioCorreo(clientID, nombre, correo, cdgimnasio, suc_strNombre, sucursal);
            }


        }

        /// <summary>
        /// Mails the client a medical-survey message. The survey link is included only when the
        /// MelleTia service reports an existing menu for the "Salud" category and the gym
        /// configuration requires the survey; otherwise the body holds just the greeting and the
        /// name.
        /// </summary>
        private static void enviarPlantillaEncuestaMedica(eClient datosRegistro, global::NorriVo.Core.DAL.gim_gimnasio gym, int idBranch, string suc_strNombre)
        {
            //--enviar plantilla
            AppCode.EnvioMail _envioMail = new AppCode.EnvioMail();

            wsMelleTia.wsMelleTiaSoapClient _wsMelleTia = new wsMelleTia.wsMelleTiaSoapClient();

            String linkProductsSurvey = string.Empty;
            string variablelink = string.Empty;
            Boolean menu = false;
            string category = "Salud";

            menu = _wsMelleTia.ConsultExistingMenu(Convert.ToInt32(gym.IdMelleTia), category);

            global::NorriVo.Core.BLL.GimnasiosBll _bllGimnasio = new global::NorriVo.Core.BLL.GimnasiosBll(datosRegistro.cdgimnasio);
            bool RequiredSurvey = _bllGimnasio.GetConfigurationRequiredSurvey(datosRegistro.cdgimnasio);

            if (menu && RequiredSurvey)
            {
                var url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() +
                HttpContext.Current.Request.ApplicationPath.ToString();
                string strUrl = url + "/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + datosRegistro.cdgimnasio + "&idBranch=" + idBranch + "&idClient=" + datosRegistro.clientID + "";
                variablelink = "<a href=\"" + strUrl.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";
            }
            else
            {
                variablelink = string.Empty;
            }


            // The name shown comes from the submitted data, not from a stored record.
            string htmlBody = "Cordial saludo, <br/> <br/> <b>" + datosRegistro.name + " " + datosRegistro.lastName + "</b><br/> " + variablelink;
            _envioMail.Enviar_Correo_Desde_Gimnasio(datosRegistro.cdgimnasio, datosRegistro.mail, gym.gim_nombre_gimnasio + " - " + "Encuesta médica", htmlBody);



        }

        /// <summary>
        /// ClientesBll.getDataClient takes the gym code first and the identification second, the
        /// reverse of this method's parameters.
        /// </summary>
        private static eDataClient getDataClient(string clientID, int cdgimnasio)
        {
            ClientesBll Clientes = new ClientesBll();
            eDataClient dataClient = new eDataClient();
            dataClient = Clientes.getDataClient(cdgimnasio, clientID);
            return dataClient;
        }

        /// <summary>
        /// Checks fields in a fixed order and throws at the first failure, with a Spanish message
        /// meant for the user. It returns the same object, possibly with some optional phone fields
        /// set to null.
        /// </summary>
        private static eClient validateClient(eClient client)
        {
            AppCode.Funciones functions = new AppCode.Funciones();

            if (!functions.ValidateNoEmpty(client.name))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }

            if (!functions.SoloLetrasYNumerosYEspacio(client.name))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
            }

            if (!functions.ValidateNoEmpty(client.lastName))
            {
                throw new Exception("Por favor ingrese el apellido.");
            }

            if (!functions.SoloLetrasYNumerosYEspacio(client.lastName))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            }

            // The address is not required to be non-empty here; it only has to pass
            // ValidateValidAddres.
            if (!functions.ValidateValidAddres(client.address))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
            }

            // Phone is optional: a blank value is stored as null, and a non-blank value must pass
            // IsNumeric.
            if (!functions.ValidateNoEmpty(client.phone))
            {
                client.phone = null;
            }
            else
            {
                if (!functions.IsNumeric(client.phone))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
                }
            }

            if (!functions.ValidateNoEmpty(client.cellPhone))
            {
                client.cellPhone = null;
            }
            else
            {
                if (!functions.IsNumeric(client.cellPhone))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo celular.");
                }
            }

            if (!functions.ValidateNoEmpty(client.mail))
            {
                throw new Exception("Por favor ingrese el correo electrónico.");
            }

            // The email check also receives the identification and gym code that the caller set
            // before this runs.
            if (!functions.ValidateValidEmail(client.mail, client.clientID, client.cdgimnasio))
            {
                throw new Exception("Formato de correo electrónico inválido.");
            }

            // An id of 0 means nothing was selected and skips the catalog lookup; any other id
            // must be accepted for the gym.
            if (client.genderID != 0)
                if (!functions.ValidateGender(client.genderID, client.cdgimnasio)) throw new Exception("El genero enviado no es valido.");

            if (client.professionID != 0)
                if (!functions.ValidateProfession(client.professionID, client.cdgimnasio)) throw new Exception("La profesión enviada no es valida.");

            if (client.neighborhoodID != 0)
                if (!functions.ValidateNeighborhood(client.neighborhoodID, client.cdgimnasio)) throw new Exception("El Barrio enviado no es valido.");

            if (client.stratumID != 0)
                if (!functions.ValidateStratum(client.stratumID, client.cdgimnasio)) throw new Exception("El como supo enviado no es valido.");

            if (!functions.SoloLetrasYNumerosYEspacio(client.contactName))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo contacto.");
            }

            // Unlike the other phones, a contact phone that fails IsNumeric2 is cleared to null
            // instead of causing an exception.
            if (!functions.IsNumeric2(client.contactPhone))
            {
                client.contactPhone = null;
            }

            if (client.conveyanceID != 0)
                if (!functions.ValidateConveyance(client.conveyanceID, client.cdgimnasio)) throw new Exception("El medio de transporte enviado no es valido.");

            if (client.prepaidHealthID != 0)
                if (!functions.ValidatePrepaidHealth(client.prepaidHealthID, client.cdgimnasio)) throw new Exception("La medicina prepagada enviada no es valida.");

            if (client.epsID != 0)
                if (!functions.ValidateEPS(client.epsID, client.cdgimnasio)) throw new Exception("La EPS enviada no es valida.");

            return client;
        }

        /// <summary>
        /// Tells the page whether branch changes are allowed for the session's gym. A missing flag
        /// means false, and a missing configuration row throws.
        /// </summary>
        [WebMethod]
        public static bool ValidarCambiodesucursal()
        {
            ObjSession objSolnotraA = new ObjSession();

            objSolnotraA = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSolnotraA == null) throw new Exception("DeadSession");


            global::NorriVo.Core.DAL.tblConfiguracion configuracion = new global::NorriVo.Core.DAL.tblConfiguracion();
            global::NorriVo.Core.BLL.ConfiguracionBll interfase = new global::NorriVo.Core.BLL.ConfiguracionBll();
            configuracion = interfase.GetConfiguration(objSolnotraA.cdgimnasio);

            if (configuracion != null)
            {
                if (configuracion.allowChangeBranch.HasValue)
                {
                    return configuracion.allowChangeBranch.Value;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                throw new Exception("No se encontró configuraciones.");
            }
        }

        /// <summary>
        /// Returns the branches offered to the client after enforcing the change limit, using the
        /// session's identification and gym code.
        /// </summary>
        [WebMethod]
        public static List<Branch> SucursalesIngreso(string identificacion)
        {

            ObjSession objSolnotraA = new ObjSession();

            objSolnotraA = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSolnotraA == null) throw new Exception("DeadSession");

            global::NorriVo.Core.DAL.tblConfiguracion configuracion = new global::NorriVo.Core.DAL.tblConfiguracion();
            global::NorriVo.Core.BLL.ConfiguracionBll interfase = new global::NorriVo.Core.BLL.ConfiguracionBll();
            configuracion = interfase.GetConfiguration(objSolnotraA.cdgimnasio);
            // A missing numberOfAllowedChanges leaves the limit at 0.
            int CantidadCambios = 0;
            if (configuracion != null)
            {
                if (configuracion.numberOfAllowedChanges.HasValue)
                {
                    CantidadCambios = configuracion.numberOfAllowedChanges.Value;
                }
                else
                {
                    CantidadCambios = 0;
                }
            }
            else
            {
                throw new Exception("No se encontró configuraciones.");
            }
            #region Validar cantidad de cambios
            global::NorriVo.Core.BLL.CambioSucursalBll cambioSucursalBll = new global::NorriVo.Core.BLL.CambioSucursalBll(objSolnotraA.cdgimnasio);
            List<global::NorriVo.Core.DAL.gim_cambio_sucursal> ListaCambios = new List<global::NorriVo.Core.DAL.gim_cambio_sucursal>();
            ListaCambios = cambioSucursalBll.listchangebranch(objSolnotraA.cdgimnasio, objSolnotraA.IdentificacionUsuario);


            // Throws once the recorded changes reach the limit. With a limit of 2, one past change
            // passes and two throw; with a limit of 0, every call throws, even with no history.
            if (ListaCambios.Count >= CantidadCambios)
            {
                throw new Exception("El cliente ya superó el número de veces permitido para realizar cambio de sucursal.");

            }

            #endregion
            global::NorriVo.Core.BLL.SucursalesBll sucursalesbll = new global::NorriVo.Core.BLL.SucursalesBll();
            List<Branch> listabranch = new List<Branch>();
            // Branches come from BranchByPlanClientActive2 using the trimmed session
            // identification and the gym code.
            listabranch = sucursalesbll.BranchByPlanClientActive2(objSolnotraA.IdentificacionUsuario.Trim(), objSolnotraA.cdgimnasio);

            return listabranch;
        }
        /// <summary>
        /// Repeats the same configuration and limit checks before changing the plan's branch, so
        /// the limit holds even when this is called without the listing step. Returns the BLL
        /// result.
        /// </summary>
        [WebMethod]
        public static bool changeplanbranch(string identificacion,int idsucursal)
        {
            ObjSession objSolnotraA = new ObjSession();

            objSolnotraA = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (objSolnotraA == null) throw new Exception("DeadSession");

            global::NorriVo.Core.DAL.tblConfiguracion configuracion = new global::NorriVo.Core.DAL.tblConfiguracion();
            global::NorriVo.Core.BLL.ConfiguracionBll interfase = new global::NorriVo.Core.BLL.ConfiguracionBll();
            configuracion = interfase.GetConfiguration(objSolnotraA.cdgimnasio);

            int CantidadCambios = 0;
            if (configuracion != null)
            {
                if (configuracion.numberOfAllowedChanges.HasValue)
                {
                    CantidadCambios = configuracion.numberOfAllowedChanges.Value;
                }
                else
                {
                    CantidadCambios = 0;
                }
            }
            else
            {
                throw new Exception("No se encontró configuraciones.");
            }

            #region Validar cantidad de cambios
            global::NorriVo.Core.BLL.CambioSucursalBll cambioSucursalBll = new global::NorriVo.Core.BLL.CambioSucursalBll(objSolnotraA.cdgimnasio);
            List<global::NorriVo.Core.DAL.gim_cambio_sucursal> ListaCambios = new List<global::NorriVo.Core.DAL.gim_cambio_sucursal>();
            ListaCambios = cambioSucursalBll.listchangebranch(objSolnotraA.cdgimnasio, objSolnotraA.IdentificacionUsuario);


            if (ListaCambios.Count >= CantidadCambios)
            {
                throw new Exception("El cliente ya superó el número de veces permitido para realizar cambio de sucursal.");

            }

            #endregion
            global::NorriVo.Core.BLL.PlanesUsuarioBll planusuario = new global::NorriVo.Core.BLL.PlanesUsuarioBll();

            return planusuario.changeplanbranch(objSolnotraA.IdentificacionUsuario, objSolnotraA.cdgimnasio, idsucursal);
        }

    }
}
