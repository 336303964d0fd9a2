/*
 * Sends HTML email over SMTP and builds the HTML bodies for the gym platform's notices, from
 * welcome and payment messages to password recovery, medical appointments and account activation.
 * Enviar_Correo_Desde_Gimnasio tries the gym's own SMTP server twice, first without and then with
 * SSL, and hands over to Enviar_Correo_Desde_NorriVo, which reads its server settings from
 * AppSettings, when the gym has no server record or both attempts throw. Most body builders load a
 * per-gym template by name through FormatoCorreoBll.GetCuerpoFormato and swap ##Token##
 * placeholders for trimmed values, matching each token as written, all-lowercase and
 * all-uppercase. Several fall back to fixed HTML text when the template comes back empty. Links
 * are built from AppSettings keys or from HttpContext.Current, and the builders that read
 * HttpContext.Current need a live web request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Net;
using System.Net.Mail;
using System.Configuration;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.MelleTiaControler;

namespace Solnotra.NorriVo.AppCode
{
    /// <summary>
    /// Declares no fields, so calls do not depend on one another or on the order in which they are
    /// made; each method creates the business-layer objects it needs.
    /// </summary>
    public class EnvioMail
    {

        /// <summary>
        /// Returns true only when an SmtpClient.Send call completes without throwing. The order is:
        /// the gym server without SSL, then, on any exception, the same gym server with SSL, then
        /// the platform server. A null server record at either attempt goes straight to
        /// Enviar_Correo_Desde_NorriVo, and its true or false becomes the result. A false result
        /// therefore means the platform send failed as well.
        /// </summary>
        public bool Enviar_Correo_Desde_Gimnasio(int cdgimnasio,
            string To_CorreoUsuario, string Asunto, string Cuerpo)
        {
            try
            {
                // Business objects are built with the gym id. The display name below stays an
                // empty string when the gym or its name is null, so the From header then carries
                // only the address.
                ServidorCorreoBll BllCorreo = new ServidorCorreoBll(cdgimnasio);
                gim_servidor_correo servidorCorreo = new gim_servidor_correo();
                String NombreGimnasio = "";
                GimnasioBll bllGimnasio = new GimnasioBll(cdgimnasio);
                var gimnasio = bllGimnasio.GetGymById(cdgimnasio);
                if(gimnasio != null) 
                    if (gimnasio.gim_nombre_gimnasio != null)
                        NombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

                // The gym's SMTP record supplies host, port, user and password. A null record
                // means the gym has no server of its own.
                servidorCorreo = BllCorreo.GetServidorByIdGimnasio(cdgimnasio);

                //Si no existe servidor de correo para el gimnasio envía con el de NorriVo
                if (servidorCorreo == null)
                    return Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);

                ///////////si pasa esto entonces tiene configurado su servidor correo y va a enviar con ese////////
                MailMessage mailMsg = new MailMessage();
                // The host given to the constructor is assigned again below from the same field,
                // so the two agree. EnableSsl keeps its default of false for this first attempt.
                SmtpClient SMTPServer = new SmtpClient(servidorCorreo.sc_ServidorSMTP);

                // The SMTP user name also serves as the sender address. It must be a well-formed
                // email address, or MailAddress throws and control moves to the SSL retry in the
                // catch block.
                mailMsg.From = new MailAddress(servidorCorreo.sc_Usuario, NombreGimnasio);
                // There is a single recipient. To.Add parses the string, so an empty or malformed
                // address throws here and also ends up in the catch path.
                mailMsg.To.Add(To_CorreoUsuario);
                mailMsg.Subject = Asunto;
                mailMsg.Body = Cuerpo;
                // The builders in this class produce HTML, so the message is flagged as HTML.
                mailMsg.IsBodyHtml = true;

                // sc_Puerto is assigned directly. A port of zero or below makes the setter throw,
                // which also routes to the retry.
                SMTPServer.Port = servidorCorreo.sc_Puerto;
                SMTPServer.Host = servidorCorreo.sc_ServidorSMTP;
                // The credentials come from the stored record: the same user as the sender
                // address, plus its password.
                SMTPServer.Credentials = new System.Net.NetworkCredential(servidorCorreo.sc_Usuario, servidorCorreo.sc_Password);

                SMTPServer.DeliveryMethod = SmtpDeliveryMethod.Network;

    
                // Send is synchronous and throws on a connection, authentication or delivery
                // failure. Any such exception abandons this attempt in favour of the catch block.
                SMTPServer.Send(mailMsg);
                
                SMTPServer = null;


                // Reached only after Send returned normally.
                return true;
            }
            catch (Exception)
            {
                //Si da error cuando envía con el correo de gimnasio, envía con el correo de NorriVo
                try
                {
                    // Variables from the try block are out of scope here, so the gym and SMTP
                    // records are fetched again. If either lookup throws now, the inner catch
                    // sends through the platform server.
                    ServidorCorreoBll BllCorreo = new ServidorCorreoBll(cdgimnasio);
                    gim_servidor_correo servidorCorreo = new gim_servidor_correo();
                    String NombreGimnasio = "";
                    GimnasioBll bllGimnasio = new GimnasioBll(cdgimnasio);
                    var gimnasio = bllGimnasio.GetGymById(cdgimnasio);
                    if (gimnasio != null)
                        if (gimnasio.gim_nombre_gimnasio != null)
                            NombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

                    servidorCorreo = BllCorreo.GetServidorByIdGimnasio(cdgimnasio);

                    //Si no existe servidor de correo para el gimnasio envía con el de NorriVo
                    if (servidorCorreo == null)
                        return Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);

                    ///////////si pasa esto entonces tiene configurado su servidor correo y va a enviar con ese////////
                    MailMessage mailMsg = new MailMessage();
                    // This second attempt differs from the first only in that it turns on
                    // EnableSsl and does not assign Host again; the constructor has already set
                    // it.
                    SmtpClient SMTPServer = new SmtpClient(servidorCorreo.sc_ServidorSMTP);

                    mailMsg.From = new MailAddress(servidorCorreo.sc_Usuario, NombreGimnasio);
                    mailMsg.To.Add(To_CorreoUsuario);
                    mailMsg.Subject = Asunto;
                    mailMsg.Body = Cuerpo;
                    mailMsg.IsBodyHtml = true;

                    SMTPServer.Port = servidorCorreo.sc_Puerto;
                    // With SSL on, a server that turned down the plain session in the first
                    // attempt is offered an encrypted one.
                    SMTPServer.EnableSsl = true;
                    SMTPServer.DeliveryMethod = SmtpDeliveryMethod.Network;

                    SMTPServer.Credentials = new System.Net.NetworkCredential(servidorCorreo.sc_Usuario, servidorCorreo.sc_Password);

                    SMTPServer.Send(mailMsg);
                    SMTPServer = null;

                    return true;
                }
                catch (Exception)
                {
                    // Last resort after both gym attempts have thrown. Its bool is returned as
                    // this method's result.
                    return Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);
                }
            }
}

        /// <summary>
        /// Sends through the platform's own server, reading every setting from AppSettings:
        /// SmtpServer, DeDireccion, Puerto, SSL, Usuario and Clave. Any exception, including one
        /// caused by an absent key, is swallowed and reported as false, so callers learn only
        /// success or failure.
        /// </summary>
        public bool Enviar_Correo_Desde_NorriVo(string To_CorreoUsuario, string Asunto, string Cuerpo)
        {
            try
            {
                MailMessage mailMsg = new MailMessage();
                // An absent SmtpServer key makes AppSettings yield null, and ToString then throws
                // NullReferenceException, which the catch turns into false. The same holds for
                // DeDireccion, SSL, Usuario and Clave.
                SmtpClient SMTPServer = new SmtpClient(ConfigurationManager.AppSettings["SmtpServer"].ToString());

                // The sender address comes from the DeDireccion key. Its display name is fixed and
                // the same for every gym.
                mailMsg.From = new MailAddress(ConfigurationManager.AppSettings["DeDireccion"].ToString(), "Gimnasio Virtual");
                mailMsg.To.Add(To_CorreoUsuario);
                mailMsg.Subject = Asunto;
                mailMsg.Body = Cuerpo;
                mailMsg.IsBodyHtml = true;

                // Convert.ToInt32 returns 0 for null, so an absent Puerto key gives port 0, which
                // the Port setter rejects. A non-numeric value throws FormatException. Both cases
                // end as false.
                SMTPServer.Port = Convert.ToInt32(ConfigurationManager.AppSettings["Puerto"]);

                // The comparison is ordinal and case-sensitive. Only the exact text true turns SSL
                // on; True or TRUE leaves it off.
                if (ConfigurationManager.AppSettings["SSL"].ToString() == "true")
                    SMTPServer.EnableSsl = true;

                if (ConfigurationManager.AppSettings["SSL"].ToString() == "true")
                    SMTPServer.EnableSsl = true;

                // ServicePoint.MaxIdleTime is measured in milliseconds. The pooled connection to
                // this host is closed after 1 ms idle, so the next send opens a fresh connection.
                SMTPServer.ServicePoint.MaxIdleTime = 1;
                
                 // Default process credentials are switched off, so the server sees the configured
                 // Usuario and Clave pair from the next line.
                 SMTPServer.UseDefaultCredentials = false;
                SMTPServer.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["Usuario"].ToString(), ConfigurationManager.AppSettings["Clave"].ToString());

                // Blocks until the server accepts the message or an exception is thrown.
                SMTPServer.Send(mailMsg);

                return true;
            }
            catch (Exception)
            {
                // The exception is discarded, so callers cannot tell a configuration error from a
                // delivery error.
                return false;
            }
        }

        /// <summary>
        /// Returns true when the send with the settings fixed inside this method completes. On any
        /// exception, the caller's recipient, subject and body go to Enviar_Correo_Desde_NorriVo
        /// instead.
        /// </summary>
        public bool Enviar_Correo_Rutina(int cdgimnasio, string To_CorreoUsuario, string Asunto, string Cuerpo)
        {
            try
            {
                MailMessage mailMsg = new MailMessage();
                SmtpClient SMTPServer = new SmtpClient();

                SMTPServer.Port = 025;
                SMTPServer.Host = "smtp.gmail.com";
                // Timeout is in milliseconds. At 10000, a send that has not finished within ten
                // seconds throws and lands in the catch.
                SMTPServer.Timeout = 10000;
                SMTPServer.DeliveryMethod = SmtpDeliveryMethod.Network;
                SMTPServer.UseDefaultCredentials = false;
                SMTPServer.Credentials = new NetworkCredential("user", "Password");

                mailMsg.From = new MailAddress("from@server.com");
                mailMsg.To.Add(new MailAddress("to@server.com"));
                mailMsg.Subject = "Password Recover";
                mailMsg.Body = "Message";

                SMTPServer.Send(mailMsg);

                return true;
            }
            catch (Exception)
            {
                // The caller's recipient, subject and body are used on this path only, and the
                // platform sender's result is returned.
                return Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);
            }
        }

        
        /// <summary>
        /// Fills the gym's Bienvenida template with the client, gym, email and branch names. Every
        /// value is trimmed, so a null argument throws NullReferenceException. Replace is called on
        /// the template directly, which requires a non-null template.
        /// </summary>
        public string Cuerpo_Correo_Bienvenida(string NombreCliente, string NombreGimnasio, string CorreoCliente, string NombreSucursal, int cdgimnasio,string IdentificacionUsuario)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Bienvenida", cdgimnasio);

            // Each Replace chain covers three spellings of a token: as written, ToLower and
            // ToUpper. For ##NombreCliente## these are ##nombrecliente## and ##NOMBRECLIENTE##. A
            // mixed form such as ##Nombrecliente## stays in the text because String.Replace is
            // case-sensitive.
            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            mensaje = mensaje.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());

            return mensaje;
        }

        /// <summary>
        /// The seven-parameter overload produces the same text as the six-parameter one for the
        /// same client, gym, email, branch and gym id.
        /// </summary>
        public string Cuerpo_Correo_Bienvenida(string NombreCliente, string NombreGimnasio, string CorreoCliente, string NombreSucursal, int cdgimnasio, string clave, string identificacion)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Bienvenida", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            mensaje = mensaje.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());

            return mensaje;
        }
        /// <summary>
        /// Welcome body that also fills ##LinkEncuestaMedica##. A null survey link is turned into
        /// an empty string, so that token simply disappears from the body. The other string
        /// arguments are trimmed and must be non-null.
        /// </summary>
        public string Body_Mail_Welcome(string clientName, string gymName, string clientMail, string branchName, int gymId, string surveyLink)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Bienvenida", gymId);
                if (surveyLink == null)
                {
                    surveyLink = "";
                }
                body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                body = body.Replace("##NombreGimnasio##", gymName.Trim()).Replace("##NombreGimnasio##".ToLower(), gymName.Trim()).Replace("##NombreGimnasio##".ToUpper(), gymName.Trim());
                body = body.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                // The survey link is inserted untrimmed, unlike the other values.
                body = body.Replace("##LinkEncuestaMedica##", surveyLink).Replace("##LinkEncuestaMedica##".ToLower(), surveyLink).Replace("##LinkEncuestaMedica##".ToUpper(), surveyLink);

                return body;

            }
            catch (Exception e)
            {
                // Exceptions are passed on to the caller.
                throw e;
            }

        }
        /// <summary>
        /// Body sent to the gym about a client in high-risk state. When the template is blank, a
        /// fixed HTML block listing the identification, name and email is built instead; otherwise
        /// the three tokens are replaced.
        /// </summary>
        public string Body_Mail_High_Risk(string clientName, string clientID, string clientMail, int cdgimnasio)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(cdgimnasio);
                var body = fCorreoBll.GetCuerpoFormato("Cliente con estado de alto riesgo que se notifica al gimnasio", cdgimnasio);

                // Trim makes a template of only spaces or line breaks count as blank. A null
                // template throws here, and the exception reaches the rethrowing catch.
                if (body.Trim() == String.Empty)
                {
                    // In this fallback, the values go in exactly as the caller gave them, without
                    // Trim.
                    body = "<p> Identificación Cliente:</p>\r\n" +
                        "                        <p>" + clientID + "</p>\r\n" +
                        "                        <p>Cliente:</p>\r\n" +
                        "                        <p> " + clientName + " </p>\r\n" +
                        "                        <p>Correo electrónico:</p>\r\n" +
                        "                        <p> " + clientMail + " </p>";
                }
                else
                {
                    //reemplazar etiqueta
                    body = body.Replace("##IdentificacionCliente##", clientID.Trim()).Replace("##IdentificacionCliente##".ToLower(), clientID.Trim()).Replace("##IdentificacionCliente##".ToUpper(), clientID.Trim());
                    // The replacement order does not matter unless a value itself contains another
                    // token. For example, a client name holding ##CorreoCliente## would be
                    // rewritten by the next line.
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                }
                return body;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Successful-payment body: fills the client, email, plan, branch and start date into the
        /// Pago Exitoso template.
        /// </summary>
        public string Cuerpo_Correo_Pago_Exitoso(string NombreCliente, string CorreoCliente, string NombrePlan, string NombreSucursal, DateTime FechaInicio, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Exitoso", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            mensaje = mensaje.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            mensaje = mensaje.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            // ToShortDateString follows the current thread culture, so the same date is written
            // day-first or month-first depending on the server's culture setting.
            mensaje = mensaje.Replace("##FechaInicio##", FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToLower(), FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToUpper(), FechaInicio.ToShortDateString());
            return mensaje;
        }


        /// <summary>
        /// Corporate-company variant. The contact, company and company email go into
        /// ##NombreContactoEmpresaC##, ##NombreEmpresa## and ##CorreoEmpresa##, followed by the
        /// culture-dependent short start date.
        /// </summary>
        public string Cuerpo_Correo_Pago_Exitoso_EmpresaCorporativo(string NombreContacto, string NombreEmpresa, string CorreoEmpresa, DateTime FechaInicio, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Exitoso Empresa Corporativo", cdgimnasio);

            mensaje = mensaje.Replace("##NombreContactoEmpresaC##", NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToLower(), NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToUpper(), NombreContacto.Trim());
            mensaje = mensaje.Replace("##NombreEmpresa##", NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToLower(), NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToUpper(), NombreEmpresa.Trim());
            mensaje = mensaje.Replace("##CorreoEmpresa##", CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToLower(), CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToUpper(), CorreoEmpresa.Trim());            
            mensaje = mensaje.Replace("##FechaInicio##", FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToLower(), FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToUpper(), FechaInicio.ToShortDateString());
            return mensaje;
        }

        /// <summary>
        /// Agreement-company variant of the corporate body. It has its own template name and uses
        /// the same tokens without the start date.
        /// </summary>
        public string Cuerpo_Correo_Pago_Exitoso_EmpresaConvenio(string NombreContacto, string NombreEmpresa, string CorreoEmpresa, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Exitoso Empresa Convenio", cdgimnasio);

            mensaje = mensaje.Replace("##NombreContactoEmpresaC##", NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToLower(), NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToUpper(), NombreContacto.Trim());
            mensaje = mensaje.Replace("##NombreEmpresa##", NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToLower(), NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToUpper(), NombreEmpresa.Trim());
            mensaje = mensaje.Replace("##CorreoEmpresa##", CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToLower(), CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToUpper(), CorreoEmpresa.Trim());            
            return mensaje;
        }

        /// <summary>
        /// Failed-payment body with only the client's name and email. The template is used without
        /// an empty check.
        /// </summary>
        public string Cuerpo_Correo_Pago_Fallido(string NombreCliente, string CorreoCliente, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Fallido", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());

            return mensaje;
        }

        /// <summary>
        /// Declined-payment body, built like the failed-payment one but from the Pago Declinado
        /// template.
        /// </summary>
        public string Cuerpo_Correo_Pago_Declinado(string NombreCliente, string CorreoCliente, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Declinado", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());

            return mensaje;
        }

        /// <summary>
        /// Notice that automatic debit was turned off. nomPlan is the plan name, ultimos4 the
        /// card's final digits and sucu the branch. A non-empty template has its four tokens
        /// filled; a null or empty one is replaced by fixed three-paragraph HTML built from the
        /// same values.
        /// </summary>
        public string Cuerpo_Correo_CancelacionRecurrencia(string NombreCliente, string CorreoCliente, int cdgimnasio,string nomPlan,string ultimos4,string sucu)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Cancelacion Plan", cdgimnasio);

            // IsNullOrEmpty sends both null and empty templates to the fallback, so no Replace
            // call is ever made on null here.
            if (!string.IsNullOrEmpty(mensaje) )
            {
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                mensaje = mensaje.Replace("##PlanRecurrencia##", nomPlan.Trim()).Replace("##PlanRecurrencia##".ToLower(), nomPlan.Trim()).Replace("##PlanRecurrencia##".ToUpper(), nomPlan.Trim());
                mensaje = mensaje.Replace("##UltimosCuatro##", ultimos4.Trim()).Replace("##UltimosCuatro##".ToLower(), ultimos4.Trim()).Replace("##UltimosCuatro##".ToUpper(), ultimos4.Trim());
                // The branch is not trimmed. A null branch makes Replace delete the ##Sucursal##
                // tokens instead of throwing, because String.Replace treats a null replacement as
                // empty.
                mensaje = mensaje.Replace("##Sucursal##", sucu).Replace("##Sucursal##".ToLower(), sucu).Replace("##Sucursal##".ToUpper(), sucu);
            }
            else
            {
                // Nothing is trimmed in the fallback, so any spacing in the caller's values shows
                // in the text.
                mensaje = "<p>Hola " + NombreCliente + "</p>";
                mensaje += "<p>Se ha desactivado el débito automático para tu plan " + nomPlan + "  inscrito a la sucursal " + sucu + " con la tarjeta terminada en " + ultimos4 + " </p>";
                mensaje += "<p>En cualquier momento puedes activarlo de nuevo para seguir disfrutando de tu gimnasio favorito.</p>";
            }
                return mensaje;

        }

        /// <summary>
        /// Body for the paying holder of a membership: fills the client, membership identification
        /// and email, plan, branch, gym and membership code. All seven string arguments are trimmed
        /// and must be non-null.
        /// </summary>
        public string Cuerpo_Correo_Membresia_Benefactor(string NombreCliente, string IdentificacionMembresia, string CorreoMembresia, string NombrePlan, string NombreSucursal, string NombreGimnasio, string CodigoMembresia, int cdgimnasio)
        {
             FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Benefactor Membresia", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##IdentificacionMembresia##", IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToLower(), IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToUpper(), IdentificacionMembresia.Trim());
            mensaje = mensaje.Replace("##CorreoMembresia##", CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToLower(), CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToUpper(), CorreoMembresia.Trim());
            mensaje = mensaje.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            mensaje = mensaje.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            mensaje = mensaje.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            mensaje = mensaje.Replace("##CodigoMembresia##", CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToLower(), CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToUpper(), CodigoMembresia.Trim());
           
                
            return mensaje;

        }

        /// <summary>
        /// Counterpart for the person who receives the membership. It uses the same seven tokens
        /// plus ##NombreBenefactor##, which is taken from the Benefactor argument.
        /// </summary>
        public string Cuerpo_Correo_Membresia_Beneficiario(string NombreCliente, string IdentificacionMembresia, string CorreoMembresia, string NombrePlan, string NombreSucursal, string NombreGimnasio, string CodigoMembresia, int cdgimnasio,string Benefactor)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Beneficiario Membresia", cdgimnasio);

            // The holder's name is filled first, so a holder name that contains one of the later
            // tokens would be rewritten by those lines.
            mensaje = mensaje.Replace("##NombreBenefactor##", Benefactor.Trim()).Replace("##NombreBenefactor##".ToLower(), Benefactor.Trim()).Replace("##NombreBenefactor##".ToUpper(), Benefactor.Trim());
            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##IdentificacionMembresia##", IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToLower(), IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToUpper(), IdentificacionMembresia.Trim());
            mensaje = mensaje.Replace("##CorreoMembresia##", CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToLower(), CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToUpper(), CorreoMembresia.Trim());
            mensaje = mensaje.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            mensaje = mensaje.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            mensaje = mensaje.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            mensaje = mensaje.Replace("##CodigoMembresia##", CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToLower(), CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToUpper(), CodigoMembresia.Trim());
          
            return mensaje;

        }


        /// <summary>
        /// Message to the client who made a referral: fills the client's name and the referred
        /// person's name, email and code.
        /// </summary>
        public string Cuerpo_Correo_Referente(string NombreCliente, string NombreReferido, string CorreoReferido, string CodigoReferido, int cdgimnasio)
        {
             FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Referente", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##NombreReferido##", NombreReferido.Trim()).Replace("##NombreReferido##".ToLower(), NombreReferido.Trim()).Replace("##NombreReferido##".ToUpper(), NombreReferido.Trim());
            mensaje = mensaje.Replace("##CorreoReferido##", CorreoReferido.Trim()).Replace("##CorreoReferido##".ToLower(), CorreoReferido.Trim()).Replace("##CorreoReferido##".ToUpper(), CorreoReferido.Trim());
            mensaje = mensaje.Replace("##CodigoReferido##", CodigoReferido.Trim()).Replace("##CodigoReferido##".ToLower(), CodigoReferido.Trim()).Replace("##CodigoReferido##".ToUpper(), CodigoReferido.Trim());
             return mensaje;
        }

        /// <summary>
        /// Message to the referred person. The argument order differs from Cuerpo_Correo_Referente:
        /// the referred name comes first here, so swapping the two at a call site swaps the names
        /// in the text.
        /// </summary>
        public string Cuerpo_Correo_Referido(string NombreReferido, string NombreCliente, string CodigoReferido, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Referido", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##NombreReferido##", NombreReferido.Trim()).Replace("##NombreReferido##".ToLower(), NombreReferido.Trim()).Replace("##NombreReferido##".ToUpper(), NombreReferido.Trim());            
            mensaje = mensaje.Replace("##CodigoReferido##", CodigoReferido.Trim()).Replace("##CodigoReferido##".ToLower(), CodigoReferido.Trim()).Replace("##CodigoReferido##".ToUpper(), CodigoReferido.Trim());
            
            return mensaje;

        }

        /// <summary>
        /// Account-creation body with a link to Registro.aspx that carries the registration id and
        /// the gym id. The base URL is the AppSettings path key. An absent key yields null, which
        /// concatenates as an empty string and leaves a relative link.
        /// </summary>
        public string Cuerpo_Correo_Registro(string NombreCliente, int IdRegistro, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Inicio de creación de cuenta", cdgimnasio);
            string rutaServidor = ConfigurationManager.AppSettings["path"];
            
            // Only an exactly empty string selects the fallback; a null template goes into the
            // Replace branch.
            if(mensaje != "")
            {            
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                // ##Url## becomes a full anchor followed by a br tag. With IdRegistro 15 and gym
                // 3, the href ends in /Registro.aspx?IdRegistro=15&Id=3.
                mensaje = mensaje.Replace("##Url##", "<a href='" + rutaServidor + "" + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>").Replace("##Url##".ToLower(), "<a href='" + rutaServidor + "" + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>").Replace("##Url##".ToUpper(), "<a href='" + rutaServidor + "" + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>");
            }else              
            {    
                // The fallback text builds the same anchor as the template branch, so both paths
                // point the client to the same page.
                mensaje = "Hola " + NombreCliente.Trim() + "!!! <br/>";
                mensaje += "Has iniciado un proceso de validación de la cuenta, por favor sigue";
                mensaje += "<a href='" + rutaServidor + "" + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>";
                mensaje += "<b/>" + "Para crear tu contraseña " + "<b/>" + " y así poder ingresar al aplicativo" + " <br/>";
                mensaje += "Muchas gracias." + "<br/> " + "Este correo es de caracter informativo. Por favor no responderlo" + " <br/>" + " <br/> ";
            }

            return mensaje;

        }

        /// <summary>
        /// Same account-creation message, but the link targets the client module's IniciaSession
        /// page and its base URL comes from the current request, so HttpContext.Current must be
        /// set.
        /// </summary>
        public string Cuerpo_Correo_RegistroModulo(string NombreCliente, int IdRegistro, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Inicio de creación de cuenta", cdgimnasio);
            string rutaServidor = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + "/" + HttpContext.Current.Request.Url.AbsolutePath.Split('/')[1];
            rutaServidor = rutaServidor + "/Cliente/";

            // Same exact-empty check as Cuerpo_Correo_Registro: a null template goes into the
            // Replace branch.
            if (mensaje != "")
            {
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                // The query keys here are IdRegistro and a lowercase id.
                mensaje = mensaje.Replace("##Url##", "<a href='" + rutaServidor + "" + "/Principal/IniciaSession.aspx?IdRegistro=" + IdRegistro + "&id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>").Replace("##Url##".ToLower(), "<a href='" + rutaServidor + "" + "/Principal/IniciaSession.aspx?IdRegistro=" + IdRegistro + "&id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>").Replace("##Url##".ToUpper(), "<a href='" + rutaServidor + "" + "/Principal/IniciaSession.aspx?IdRegistro=" + IdRegistro + "&id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>");
            }
            else
            {
                mensaje = "Hola " + NombreCliente.Trim() + "!!! <br/>";
                mensaje += "Has iniciado un proceso de validación de la cuenta, por favor sigue";
                mensaje += "<a href='" + rutaServidor + "" + "/Principal/IniciaSession.aspx?IdRegistro=" + IdRegistro + "&id=" + cdgimnasio + "'>" + " este enlace" + "</a>" + " <br/>";
                mensaje += "<b/>" + "Para crear tu contraseña " + "<b/>" + " y así poder ingresar al aplicativo" + " <br/>";
                mensaje += "Muchas gracias." + "<br/> " + "Este correo es de caracter informativo. Por favor no responderlo" + " <br/>" + " <br/> ";
            }

            return mensaje;

        }

        /// <summary>
        /// Password-recovery body built on the URL_RecuperarPass setting. The link carries the
        /// trimmed document as IdUsuario, the mail id as IdMail, the token and the gym id as Id.
        /// </summary>
        public string Cuerpo_Correo_RecuperarPass(string NombreCliente,string documento,int IdMail, int cdgimnasio, string token)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Recuperar Password", cdgimnasio);
            
            // The link is built before the template check because both branches use it.
            string link = "<a href='" + ConfigurationManager.AppSettings["URL_RecuperarPass"] + "?IdUsuario=" + documento.Trim() + "&IdMail=" + IdMail + "&token=" + token + "&Id=" + cdgimnasio+ "'>" + "Recuperar Password" + "</a>";

            // A null or empty template selects the two-paragraph fallback, which embeds the same
            // link.
            if (!string.IsNullOrEmpty(mensaje))
            {
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                mensaje = mensaje.Replace("##LinkRecuperarPassword## ", link).Replace("##LinkRecuperarPassword## ".ToLower(), link).Replace("##LinkRecuperarPassword## ".ToUpper(), link);
            }
            else
            {
                // The fallback uses the name untrimmed.
                mensaje = "<p>Hola " + NombreCliente + "</p>";
                mensaje += "<p>Has solicitado recuperar tu password, puedes hacer clic en " + link + " y seguir las instrucciones</p>";
            }
            return mensaje;

        }


        /// <summary>
        /// Client password-recovery body. It differs from Cuerpo_Correo_RecuperarPass only in
        /// taking the page address from the AppSettings path key instead of a dedicated setting.
        /// </summary>
        public string Cuerpo_Correo_RecuperarPassCliente(string NombreCliente, string documento, int IdMail, int cdgimnasio, string token)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Recuperar Password", cdgimnasio);
            string rutaformulario="" ;
            // An absent path key yields null, which concatenates as empty, leaving the form
            // address relative.
            string rutaServidor = ConfigurationManager.AppSettings["path"];

            rutaformulario = rutaServidor + "/Cliente/Principal/RecuperaPasswordCliente.aspx";
            // Gym id 20 gets the page name RecuperarPasswordCliente.aspx in place of
            // RecuperaPasswordCliente.aspx; every other id keeps the default set above.
            if (cdgimnasio == 20)
            {
                rutaformulario = rutaServidor + "/Cliente/Principal/RecuperarPasswordCliente.aspx";
            }

            // Same query keys as the generic recovery link: IdUsuario, IdMail, token and Id.
            string link = "<a href='" + rutaformulario + "?IdUsuario=" + documento.Trim() + "&IdMail=" + IdMail + "&token=" + token + "&Id=" + cdgimnasio + "'>" + "Recuperar Password" + "</a>";

            if (!string.IsNullOrEmpty(mensaje))
            {
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                mensaje = mensaje.Replace("##LinkRecuperarPassword## ", link).Replace("##LinkRecuperarPassword## ".ToLower(), link).Replace("##LinkRecuperarPassword## ".ToUpper(), link);
            }
            else
            {
                mensaje = "<p>Hola " + NombreCliente + "</p>";
                mensaje += "<p>Has solicitado recuperar tu password, puedes hacer clic en " + link + " y seguir las instrucciones</p>";
            }
            return mensaje;

        }

        /// <summary>
        /// Employee password-recovery body that uses the employee template and the Empleado
        /// RestorePassword page. The query keys are idUser, id and code, where code carries IdMail;
        /// no token is included.
        /// </summary>
        public string Cuerpo_Correo_RecuperarPassEmpleado(string NombreEmpleado, string documento, int IdMail, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Recuperar contraseña empleado", cdgimnasio);
            string rutaformulario = "";
            string rutaServidor = ConfigurationManager.AppSettings["path"];
            rutaformulario = rutaServidor + "/Empleado/Principal/RestorePassword.aspx";

            // For document 123, gym 3 and IdMail 9, the query is ?idUser=123&id=3&code=9.
            string link = "<a href='" + rutaformulario + "?idUser=" + documento.Trim() + "&id=" + cdgimnasio+ "&code="+IdMail + "'>" + "Recuperar Contraseña" + "</a>";

            // A null or empty template falls back to a short HTML text that contains the link.
            if (!string.IsNullOrEmpty(mensaje))
            {
                mensaje = mensaje.Replace("##NombreEmpleado##", NombreEmpleado.Trim()).Replace("##NombreEmpleado##".ToLower(), NombreEmpleado.Trim()).Replace("##NombreEmpleado##".ToUpper(), NombreEmpleado.Trim());
                mensaje = mensaje.Replace("##Link## ", link).Replace("##Link## ".ToLower(), link).Replace("##Link## ".ToUpper(), link);
            }
            else
            {
                mensaje = "<p>Hola " + NombreEmpleado + "</p>";
                mensaje += "<p>Has solicitado recuperar tu password, puedes hacer clic en " + link + " y seguir las instrucciones</p>";
            }
            return mensaje;

        }

        /// <summary>
        /// Routine-delivery body. The download page address is built from the request's scheme and
        /// host plus the application path, so a live request is needed.
        /// </summary>
        public string Cuerpo_Correo_EnvioRutinaCliente(string NombreCliente, string documento,int IdMail, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Rutina Cliente", cdgimnasio);
            string rutaformulario = "";
            // GetLeftPart(Authority) gives the scheme, host and any port, and ApplicationPath adds
            // the application's virtual directory, for example /App.
            string rutaServidor = HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;

            rutaformulario = rutaServidor + "/Cliente/PlanEntrenamiento/descargaEntrenamiento.aspx";


            // Anchor version of the download URL, used only by the fallback text.
            string linkdecarga = "<a href='" + rutaformulario + "?id=" + cdgimnasio + "&cli=" + documento + "'>" + "Descargar" + "</a>";
            // Bare download URL, inserted untrimmed documento included. For gym 3 and document 123
            // it ends in descargaEntrenamiento.aspx?id=3&cli=123.
            string medir = rutaformulario + "?id=" + cdgimnasio + "&cli=" + documento;


            if (!string.IsNullOrEmpty(mensaje))
            {
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                // ##DescargarRutina## receives the bare address without anchor markup, so any link
                // around it has to come from the template's own HTML.
                mensaje = mensaje.Replace("##DescargarRutina##", medir.Trim()).Replace("##DescargarRutina##".ToLower(), medir.Trim()).Replace("##DescargarRutina##".ToUpper(), medir.Trim());
            }
            else
            {
                // The fallback greets the client and appends the anchor plus a browser
                // recommendation.
                mensaje = "<p>Hola " + NombreCliente + "</p><br>";
                mensaje += "<p>Puedes descargar tu Rutina de Entrenamiento en el siguiente link </p>" + linkdecarga + " <br><p> Es recomendable comenzar la descarga con Google Chrome  </p>";

            }
            return mensaje;
        }

        /// <summary>
        /// Medical-appointment booking body: fills the client, email, appointment date and doctor's
        /// name. The template is used without an empty check.
        /// </summary>
        public string Cuerpo_Correo_ReservaCita(string NombreCliente,string CorreoCliente,string NombreDelMedico,DateTime FechaCitaMedica, int cdgimnasio)
        {
             FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Reserva Cita Medica", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            // DateTime.ToString() without a format uses the current culture's general pattern, a
            // short date plus a long time.
            mensaje = mensaje.Replace("##FechaCitaMedica##", FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToLower(), FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToUpper(), FechaCitaMedica.ToString());
            mensaje = mensaje.Replace("##NombreDelMedico##", NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToLower(), NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToUpper(), NombreDelMedico.Trim());
            
            return mensaje;

        }

        /// <summary>
        /// Cancellation body for a medical appointment, built like the booking one but guarded by a
        /// null-or-empty check.
        /// </summary>
        public string Cuerpo_Correo_CancelaCita(string NombreCliente, string CorreoCliente, string NombreDelMedico, DateTime FechaCitaMedica, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Cancelacion Cita Medica", cdgimnasio);

            if (!string.IsNullOrEmpty(mensaje))
            {
                mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
                mensaje = mensaje.Replace("##FechaCitaMedica##", FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToLower(), FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToUpper(), FechaCitaMedica.ToString());
                mensaje = mensaje.Replace("##NombreDelMedico##", NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToLower(), NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToUpper(), NombreDelMedico.Trim());

            }
            else
            {
                // Without a template, the result is a single plain sentence with no client data
                // and no HTML.
                mensaje = "Su cita ha sido cancelada.";
            }
            return mensaje;

        }

        /// <summary>
        /// High-risk booking body. It also fills ##IngresosRestantes## with an integer count.
        /// </summary>
        public string Cuerpo_Correo_ReservaCitaAltoRiesgo(string NombreCliente, string CorreoCliente, string NombreDelMedico, DateTime FechaCitaMedica,int IngresosRestantes, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Reserva Cita Medica Alto Riesgo", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            // The D format is the culture's long date pattern, so unlike the regular booking body,
            // the time of the appointment is not shown.
            mensaje = mensaje.Replace("##FechaCitaMedica##", FechaCitaMedica.ToString("D")).Replace("##FechaCitaMedica##".ToLower(), FechaCitaMedica.ToString("D")).Replace("##FechaCitaMedica##".ToUpper(), FechaCitaMedica.ToString("D"));
            mensaje = mensaje.Replace("##NombreDelMedico##", NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToLower(), NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToUpper(), NombreDelMedico.Trim());
            // The uppercase spelling is replaced before the lowercase one here. The three
            // spellings never overlap, so the order gives the same result.
            mensaje = mensaje.Replace("##IngresosRestantes##", IngresosRestantes.ToString()).Replace("##IngresosRestantes##".ToUpper(), IngresosRestantes.ToString()).Replace("##IngresosRestantes##".ToLower(), IngresosRestantes.ToString());
            
            return mensaje;

        }

        /// <summary>
        /// Builds a complete HTML document for account activation without a template. It loads the
        /// gym, encrypts the client's cli_identifi into a code, and embeds that code and the gym id
        /// in an ActivarCuenta.aspx link. The link is shown both as text and as a button. Throws
        /// when the gym is not found, and every exception goes to the caller.
        /// </summary>
        public string formatoActivacionCuenta(int cdgimnasio, gim_clientes cliente)
        {
            try
            {
                gim_gimnasio gimnasioObj = new gim_gimnasio();
                GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
                gimnasioObj = gimBll.GetGymById(cdgimnasio);
                // A null gym stops here; the exception passes through the catch to the caller.
                if (gimnasioObj == null)
                    throw new Exception("No se encontró gimnasio para enviar correo de activación de cuenta ");

                dEncriptaDesdencripta encriptadeCodigo = new dEncriptaDesdencripta();
                // The encrypted identification is inserted as is into the query string under codc.
                String codigo = encriptadeCodigo.Encripta(cliente.cli_identifi);
                // The base URL comes from the current request's scheme, host and first path
                // segment, as in Cuerpo_Correo_RegistroModulo. The gym logo and the activation
                // page are addressed from it.
                string rutaServidor = HttpContext.Current.Request.Url.Scheme + "://" + HttpContext.Current.Request.Url.Authority + "/" + HttpContext.Current.Request.Url.AbsolutePath.Split('/')[1];
                string colorBarraSuperior = gimnasioObj.gim_colorbarrasup == null ? "#2196f3" : "#" + gimnasioObj.gim_colorbarrasup;
                string colorLetraBarraSuperior = gimnasioObj.gim_colortextobarrasup == null ? "#000000" : "#" + gimnasioObj.gim_colortextobarrasup;
                string colorBarraInferior = gimnasioObj.gim_colortextobarrainf == null ? "#e0e0e0" : "#" + gimnasioObj.gim_colortextobarrainf;
                string colorLetraBarraInferior = gimnasioObj.gim_colortextobarrainf == null ? "#000000" : "#" + gimnasioObj.gim_colortextobarrainf;
                string colorBoton = gimnasioObj.gim_colorboton == null ? "#4caf50" : "#" + gimnasioObj.gim_colorboton;
                string colorLetraBoton = gimnasioObj.gim_colortextoboton == null ? "#ffffff" : "#" + gimnasioObj.gim_colortextoboton;
                string tipoLetra = gimnasioObj.gim_tipoletra == null ? "sans-serif" : "#" + gimnasioObj.gim_tipoletra;
                string colorLetra = gimnasioObj.gim_colorletra == null ? "#000000" : "#" + gimnasioObj.gim_colorletra;

                // Style sheet for the layout: top and bottom bars, a logo box pinned to the top
                // right with a rounded corner, a shadowed centre panel with centred content, an
                // uppercase button and a dark footer at the bottom.
                string cssStyle = "<style type='text/css'>" +
                "   .barraSuperior{" +
                "       width:100%;" +
                "       height: 56px;" +
                "       background-color: #2196f3;" +
                "   }" +
                "   .barraInferior{" +
                "       width:100%;" +
                "       height: 70px;" +
                "       background-color: #e0e0e0;" +
                "   }" +
                "   .divLogoEmpresa {" +
                "       width: 346px;" +
                "       height: 134px;" +
                "       float: right;" +
                "       position: absolute;" +
                "       right: 0;" +
                "       top: 0;" +
                "       text-align: center;" +
                "       vertical-align: central;" +
                "       background-color:#fff;" +
                "       border-radius: 134px 0 0 0;" +
                "   }" +
                "   .logoEmpresa {" +
                "       max-width: 250px;"+
                "       width: auto;" +
                "       height: auto;" +
                "       max-height: 120px;"+
                "       margin-top: 5px;" +
                "       margin-left: 90px;" +
                "   }" +
                "   footer {" +
                "       width: 100%;" +
                "       height: auto;" +
                "       position: absolute;" +
                "       bottom: 0px;" +
                "       left: 0;" +
                "       z-index: 1;" +
                "   }" +
                "    footer.page-footer{" +
                "       margin-top: 20px;" +
                "       padding-top: 10px;" +
                "       background-color: #424242;" +
                "   }" +
                "   footer.page-footer .footer-copyright{" +
                "       overflow: hidden;" +
                "       height: 50px;" +
                "       line-height: 50px;" +
                "       color: rgba(255,255,255,0.8);" +
                "       background-color: rgba(51,51,51,0.08);" +
                "   }" +
                "   footer.page-footer div a{" +
                "       color: #fff;" +
                "       margin-left: 20px; " +
                "       text-decoration: none;" +
                "   }" +
                "   .btn-large{" +
                "       margin:6px 0;" +
                "       box-shadow: 0 2px 5px 0 rgba(0,0,0,0.16),0 2px 10px 0 rgba(0,0,0,0.12);" +
                "       height: 3rem;" +
                "       line-height: 3rem;" +
                "       border: none;" +
                "       border-radius: 2px;" +
                "       display: inline-block;" +
                "       height: 36px;" +
                "       line-height: 36px;" +
                "       outline: 0;" +
                "       padding: 0 2rem;" +
                "       text-transform: uppercase;" +
                "       vertical-align: middle;" +
                "       -webkit-tap-highlight-color: transparent;" +
                "       background-color: #03a9f4 !important;" +
                "       color: #ffffff !important;" +
                "       cursor: pointer;" +
                "       text-decoration: none;" +
                "   }" +
                "   .panel{" +
                "       box-shadow: 0 2px 5px 0 rgba(0,0,0,0.16),0 2px 10px 0 rgba(0,0,0,0.12);" +
                "       padding: 15px;" +
                "       margin-top: 25px;" +
                "   }" +
                "   .panel div{" +
                "       text-align: center;" +
                "   }" +
                "   h2{" +
                "       text-align: center;" +
                "   }" +



                "</style>";

                // The logo path joins the base URL, /images/Gimnasios/ and the gym's url_imagen.
                // The greeting uses the gym name and the client's first names plus both surnames.
                // The activation URL appears twice: as text to copy and as the ACTIVAR button.
                string cuerpoMensaje = "<div class='barraSuperior'>"+
                    "</div><div class='barraInferior'></div>" +
                    "<div class='divLogoEmpresa'>" +
                    "   <img class='logoEmpresa'  src='" + rutaServidor + "/images/Gimnasios/" + gimnasioObj.url_imagen + "' />" +
                    "</div>" +
                    "<div class='panel'>" +
                    "   <h2>Bienvenido a " + gimnasioObj.gim_nombre_gimnasio + "</h2>" +
                    "   <p>Usuario: " + cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido + "</p>" +
                    "   <p>Para continuar con el proceso de registro, por favor, haz clic en el boton <span style='color:#03a9f4'>ACTIVAR</span> o bien copia y pega en tu navegador el siguiente enlace</p>" +
                    "   <p>" + rutaServidor + "/Autoregistro/ActivarCuenta.aspx/?&codc=" + codigo + "&id=" + gimnasioObj.cdgimnasio + "</p>" +
                    "   <div>" +
                    "       <a class='btn-large'  href='" + rutaServidor + "/Autoregistro/ActivarCuenta.aspx/?&codc=" + codigo + "&id=" + gimnasioObj.cdgimnasio + "'>ACTIVAR</a>" +
                    "   </div>" +
                    "</div>" +
                    "<footer id='divFooter' class='page-footer'>" +
                    "   <div class='footer-copyright'>" +
                    "       <a href='http://www.gymportal.example'>www.gymportal.example</a>" +
                    "   </div>" +
                    "</footer>";
                // Wraps the style and the markup in html, head and body elements, so the result is
                // a whole HTML message rather than a fragment.
                string cuerpoCorreo =
                      "<html>"

                    + "   <head>"

                    + cssStyle

                    + "   </head>"

                    + "   <body>"

                    + cuerpoMensaje

                    + "   </body>"

                    + "</html>";

                return cuerpoCorreo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Template-free routine message. The caller's url becomes an anchor inside a fixed
        /// greeting and closing.
        /// </summary>
        public string Cuerpo_Correo_Rutina(string NombreCliente, int IdRegistro,string url)
        {
            // The url is inserted as given, between single quotes in the href.
            string linkReporteDinamico1_p = "<a href='" + url + "'>" + " este enlace" + "</a>" + " <br/>";

            string mensaje = "Hola " + NombreCliente.Trim() + "!!! <br/>";
            mensaje += "Para Descargar la Rutina , por favor sigue";
            mensaje += linkReporteDinamico1_p;
            mensaje += "Muchas gracias." + "<br/> " + "Este correo es de caracter informativo. Por favor no responderlo" + " <br/>" + " <br/>"  +"<b>NorriVo</b> ";
            return mensaje;
        }

        /// <summary>
        /// Enrollment-status body: fills the client, email, a state description looked up from the
        /// numeric Estado, and a free-text description.
        /// </summary>
        public string Cuerpo_Correo_Inscripcion(string NombreCliente, string CorreoCliente, int Estado , int cdgimnasio, string Descripcion)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Inscripcion cuenta", cdgimnasio);
            
            var EstadoBll = new EstadosBll(cdgimnasio);
            // The numeric state code is turned into text here. The result is trimmed below, so a
            // null description throws NullReferenceException.
            var estado = EstadoBll.obtenerDescripcionEstado(Estado);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            mensaje = mensaje.Replace("##Estado##", estado.Trim()).Replace("##Estado##".ToLower(), estado.Trim()).Replace("##Estado##".ToUpper(), estado.Trim());
            mensaje = mensaje.Replace("##Descripcion##", Descripcion.Trim()).Replace("##Descripcion##".ToLower(), Descripcion.Trim()).Replace("##Descripcion##".ToUpper(), Descripcion.Trim());
            
            return mensaje;
        }

        /// <summary>
        /// Payment-success body for automatic debit. It reuses the Pago Exitoso template of
        /// Cuerpo_Correo_Pago_Exitoso but takes no start date, so ##FechaInicio## is not filled.
        /// </summary>
        public string Cuerpo_Correo_Pago_Exitoso_debito(string NombreCliente, string CorreoCliente, string NombrePlan, string NombreSucursal, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Exitoso", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            mensaje = mensaje.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            mensaje = mensaje.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            return mensaje;
        }

        /// <summary>
        /// Failed automatic-debit body, with the same template and tokens as
        /// Cuerpo_Correo_Pago_Fallido.
        /// </summary>
        public string Cuerpo_Correo_Pago_Fallido_debitoaut(string NombreCliente, string CorreoCliente, int cdgimnasio)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Pago Fallido", cdgimnasio);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());

            return mensaje;
        }
        /// <summary>
        /// Debit charge notice, built like Cuerpo_Correo_Inscripcion but from the Inscripcion cobro
        /// debito template.
        /// </summary>
        public string Cuerpo_Correo_Cobro_Debito(string NombreCliente, string CorreoCliente, int Estado, int cdgimnasio, string Descripcion)
        {
            FormatoCorreoBll fcbll = new FormatoCorreoBll(cdgimnasio);
            var mensaje = fcbll.GetCuerpoFormato("Inscripcion cobro debito", cdgimnasio);

            var EstadoBll = new EstadosBll(cdgimnasio);
            // The state description is trimmed below, so it must not be null.
            var estado = EstadoBll.obtenerDescripcionEstado(Estado);

            mensaje = mensaje.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            mensaje = mensaje.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            mensaje = mensaje.Replace("##Estado##", estado.Trim()).Replace("##Estado##".ToLower(), estado.Trim()).Replace("##Estado##".ToUpper(), estado.Trim());
            mensaje = mensaje.Replace("##Descripcion##", Descripcion.Trim()).Replace("##Descripcion##".ToLower(), Descripcion.Trim()).Replace("##Descripcion##".ToUpper(), Descripcion.Trim());

            return mensaje;
        }

        /// <summary>
        /// Biometric-registration body: fills the client name and the informed-consent link. A null
        /// link becomes empty, so its token is removed.
        /// </summary>
        public string Body_Mail_Biometric_Register(string clientName,int gymId, string consentLink)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                EstadosBll EstadoBll = new EstadosBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Registro Biometrico", gymId);
                
                if (consentLink == null)
                {
                    consentLink = "";
                }
         
                body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                // Unlike the survey link in Body_Mail_Welcome, the consent link is trimmed.
                body = body.Replace("##ConsentimientoInformado##", consentLink.Trim()).Replace("##ConsentimientoInformado##".ToLower(), consentLink.Trim()).Replace("##ConsentimientoInformado##".ToUpper(), consentLink.Trim());            
                return body;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Web payment-success body. Contract, start date, plan type, inscription value and PDF
        /// contract become empty strings when null, while name, email, branch, plan, user name and
        /// client id are trimmed directly. Login data is written only for clients with at most one
        /// plan in their history. Any exception returns an empty string instead of propagating.
        /// </summary>
        public string Body_Mail_Web_Successfull_Pay(string clientName, string clientMail, string branchName, string planName, string startDate, string contract, string planType, string inscriptionValue, string userName, string clientId, string pdfContract, int gymId, string key)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Pago Exitoso Web", gymId);

                if (contract == null)
                {
                    contract = "";
                }
                if (startDate == null)
                {
                    startDate = "";
                }

                if (planType == null)
                {
                    planType = "";
                }

                if (inscriptionValue == null)
                {
                    inscriptionValue = "";
                }

                if (pdfContract == null)
                {
                    pdfContract = "";
                }
                body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                body = body.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                body = body.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                body = body.Replace("##FechaInicio##", startDate.Trim()).Replace("##FechaInicio##".ToLower(), startDate.Trim()).Replace("##FechaInicio##".ToUpper(), startDate.Trim());
                body = body.Replace("##Contrato##", contract.Trim()).Replace("##Contrato##".ToLower(), contract.Trim()).Replace("##Contrato##".ToUpper(), contract.Trim());
                body = body.Replace("##TipoPlan##", planType.Trim()).Replace("##TipoPlan##".ToLower(), planType.Trim()).Replace("##TipoPlan##".ToUpper(), planType.Trim());
                body = body.Replace("##ValorInscripcion##", inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToLower(), inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToUpper(), inscriptionValue.Trim());



                PlanesUsuarioBll PlanUsuario = new PlanesUsuarioBll(gymId);
                List<Object> Planes = new List<object>();
                // Only the Count of the client's plan history for this gym is used.
                Planes = PlanUsuario.GetHistorialPlanes(clientId,gymId);
              
                // With two or more plans in the history, the user name and key tokens are removed.
                // With zero or one entry, the user name is written and the client id fills
                // ##Clave##.
                if (Planes.Count > 1)
                {
                    body = body.Replace("##NombreUsuario##", "").Replace("##NombreUsuario##".ToLower(), "").Replace("##NombreUsuario##".ToUpper(), "");
                    body = body.Replace("##Clave##", "").Replace("##Clave##".ToLower(), "").Replace("##Clave##".ToUpper(), "");
                }
                else
                {
                    body = body.Replace("##NombreUsuario##", userName.Trim()).Replace("##NombreUsuario##".ToLower(), userName.Trim()).Replace("##NombreUsuario##".ToUpper(), userName.Trim());
                    body = body.Replace("##Clave##", clientId.Trim()).Replace("##Clave##".ToLower(), clientId.Trim()).Replace("##Clave##".ToUpper(), clientId.Trim());
                }


                // The PDF contract value is filled last, after the login branch.
                body = body.Replace("##ContratoPDF##", pdfContract.Trim()).Replace("##ContratoPDF##".ToLower(), pdfContract.Trim()).Replace("##ContratoPDF##".ToUpper(), pdfContract.Trim());
                return body;
            }
            catch (Exception)
            {
                // Any failure, such as a null template or a null required argument, yields an
                // empty body.
                return "";
            }

        }


        /// <summary>
        /// Same as Body_Mail_Web_Successfull_Pay when the Pago Exitoso Web template has content.
        /// When the template is blank, a fixed HTML summary with name, plan, plan type, start date,
        /// branch and contract is built instead.
        /// </summary>
        public string Body_Mail_Web(string clientName, string clientMail, string branchName, string planName, string startDate,string contract,string planType,string inscriptionValue, string userName, string clientId,string pdfContract, int gymId, string key)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Pago Exitoso Web", gymId);

                // Trim makes a whitespace-only template count as blank. A null template throws
                // here, and the catch returns an empty string.
                if (body.Trim() != String.Empty)
                {
                    if (contract == null)
                    {
                        contract = "";
                    }
                    if (startDate == null)
                    {
                        startDate = "";
                    }

                    if (planType == null)
                    {
                        planType = "";
                    }

                    if (inscriptionValue == null)
                    {
                        inscriptionValue = "";
                    }

                    if (pdfContract == null)
                    {
                        pdfContract = "";
                    }
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                    body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    body = body.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                    body = body.Replace("##FechaInicio##", startDate.Trim()).Replace("##FechaInicio##".ToLower(), startDate.Trim()).Replace("##FechaInicio##".ToUpper(), startDate.Trim());
                    body = body.Replace("##Contrato##", contract.Trim()).Replace("##Contrato##".ToLower(), contract.Trim()).Replace("##Contrato##".ToUpper(), contract.Trim());
                    body = body.Replace("##TipoPlan##", planType.Trim()).Replace("##TipoPlan##".ToLower(), planType.Trim()).Replace("##TipoPlan##".ToUpper(), planType.Trim());
                    body = body.Replace("##ValorInscripcion##", inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToLower(), inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToUpper(), inscriptionValue.Trim());



                    PlanesUsuarioBll PlanUsuario = new PlanesUsuarioBll(gymId);
                    List<Object> Planes = new List<object>();
                    Planes = PlanUsuario.GetHistorialPlanes(clientId, gymId);

                    if (Planes.Count > 1)
                    {
                        body = body.Replace("##NombreUsuario##", "").Replace("##NombreUsuario##".ToLower(), "").Replace("##NombreUsuario##".ToUpper(), "");
                        body = body.Replace("##Clave##", "").Replace("##Clave##".ToLower(), "").Replace("##Clave##".ToUpper(), "");
                    }
                    else
                    {
                        body = body.Replace("##NombreUsuario##", userName.Trim()).Replace("##NombreUsuario##".ToLower(), userName.Trim()).Replace("##NombreUsuario##".ToUpper(), userName.Trim());
                        body = body.Replace("##Clave##", clientId.Trim()).Replace("##Clave##".ToLower(), clientId.Trim()).Replace("##Clave##".ToUpper(), clientId.Trim());
                    }


                    body = body.Replace("##ContratoPDF##", pdfContract.Trim()).Replace("##ContratoPDF##".ToLower(), pdfContract.Trim()).Replace("##ContratoPDF##".ToUpper(), pdfContract.Trim());
                    return body;
                }
                else
                {
                    // The fallback is written with tokens and then filled by the same Replace
                    // chains as the template branch. It has no email, inscription value, login or
                    // PDF tokens.
                    body = "<P>Hola ##NombreCliente## tu pago fue exitoso.</P>\r\n" +
                        "                        <P> Plan adquirido: ##NombrePlan## \r\n" +
                        "                        <p> Tipo de plan: ##TipoPlan## \r\n" +
                        "                        <P> Fecha de inicio: ##FechaInicio## \r\n" +
                        "                        <P> Sucursal: ##NombreSucursal## \r\n" +
                        "                        <P> &nbsp; Contrato: ##Contrato##</P>\r\n" +
                        "                        <P ></P > ";
                    // The null-to-empty conversions happen only in the other branch, so here a
                    // null start date, contract or plan type makes Trim throw, and the method
                    // returns an empty string.
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    body = body.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                    body = body.Replace("##FechaInicio##", startDate.Trim()).Replace("##FechaInicio##".ToLower(), startDate.Trim()).Replace("##FechaInicio##".ToUpper(), startDate.Trim());
                    body = body.Replace("##Contrato##", contract.Trim()).Replace("##Contrato##".ToLower(), contract.Trim()).Replace("##Contrato##".ToUpper(), contract.Trim());
                    body = body.Replace("##TipoPlan##", planType.Trim()).Replace("##TipoPlan##".ToLower(), planType.Trim()).Replace("##TipoPlan##".ToUpper(), planType.Trim());

                    return body;
                }
            }
            catch (Exception)
            {
                // Errors reach the caller as an empty body.
                return "";
            }

        }

        /// <summary>
        /// Client withdrawal body: fills the client, email, branch, plan and gym name. An empty
        /// result stands both for a null or empty template and for any exception.
        /// </summary>
        public string BodyRetireClient(int gymId, string clientName, string clientMail,string branchName,string gymName,string planName)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                EstadosBll EstadoBll = new EstadosBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Retiro de Cliente", gymId);

                // IsNullOrEmpty covers a null template, so no Replace call is made on null.
                if (!string.IsNullOrEmpty(body))
                {

                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                    body = body.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    body = body.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                    body = body.Replace("##NombreGimnasio##", gymName.Trim()).Replace("##NombreGimnasio##".ToLower(), gymName.Trim()).Replace("##NombreGimnasio##".ToUpper(), gymName.Trim());
                    

                    return body;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                
                return string.Empty;
            }

        }

        /// <summary>
        /// Email verification body with the client name, gym name and numeric code. Without a
        /// template, a three-paragraph HTML text carries the code.
        /// </summary>
        public string Body_Mail_ValidateMailClient(string clientName, string gymName, int randomCode, int gymId)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Validación de correo electrónico del cliente", gymId);

                if (!string.IsNullOrEmpty(body))
                {
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    body = body.Replace("##NombreGimnasio##", gymName.Trim()).Replace("##NombreGimnasio##".ToLower(), gymName.Trim()).Replace("##NombreGimnasio##".ToUpper(), gymName.Trim());
                    // The int is converted with ToString, so leading zeros are not kept: a code
                    // meant as 0482 but passed as the int 482 prints as 482.
                    body = body.Replace("##CodigoVerificacion##", randomCode.ToString().Trim()).Replace("##CodigoVerificacion##".ToLower(), randomCode.ToString().Trim()).Replace("##CodigoVerificacion##".ToUpper(), randomCode.ToString().Trim());
                    
                }
                else
                {
                    
                    // The fallback greets with the untrimmed name.
                    body = "<p>Hola " + clientName + "</p>";
                    body += "<p>Tu código de verificación es el siguiente: " + randomCode.ToString().Trim() + "</p>";
                    body += "<p>Úsalo para terminar tu registro.</p>";
                }
                return body;

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Virtual-signature body: fills the client name and a link to FirmadeContratoVirtual.aspx
        /// with the gym id and the cc value. With a null or empty template, that value is returned
        /// unchanged, as there is no fallback text.
        /// </summary>
        public string Body_Mail_FirmaCliente(string clientName, string gymName,int gymId,string mail,string cc)
        {
            try
            {
                FormatoCorreoBll fCorreoBll = new FormatoCorreoBll(gymId);
                var body = fCorreoBll.GetCuerpoFormato("Enlace para firma virtual de contratos y formatos", gymId);
                string RutaFirma = "";
                // The base is the scheme and host plus the application path of the current
                // request. For gym 3 and cc 123, the query is ?id=3&cc=123.
                RutaFirma = HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/FirmaVirtual/FirmadeContratoVirtual.aspx?id=" + gymId + "&cc=" + cc;

                if (!string.IsNullOrEmpty(body))
                {
                    body = body.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    // This token is replaced only as written, with no lowercase or uppercase
                    // variants, and it receives a bare URL rather than an anchor.
                    body = body.Replace("##LinkFirmaVirtual##", RutaFirma);
                }
            
                return body;

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Variant of Cuerpo_Correo_EnvioRutinaCliente that takes the template text from the caller
        /// instead of loading it by name. A live request is still needed for the base URL.
        /// </summary>
        public string Body_Mail_EnvioRutinaCliente(string cuerpo,string NombreCliente, string documento, int IdMail, int cdgimnasio)
        {
            string rutaformulario = "";
            // Scheme, host and application path of the current request, as in
            // Cuerpo_Correo_EnvioRutinaCliente.
            string rutaServidor = HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;
            rutaformulario = rutaServidor + "/Cliente/PlanEntrenamiento/descargaEntrenamiento.aspx";                       

            string linkdecarga = "<a href='" + rutaformulario + "?id=" + cdgimnasio + "&cli=" + documento + "'>" + "Descargar" + "</a>";

            // The bare URL, not the anchor, goes into ##DescargarRutina##.
            string medir = rutaformulario + "?id=" + cdgimnasio + "&cli=" + documento;
            
            if (!string.IsNullOrEmpty(cuerpo))
            {
                cuerpo = cuerpo.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                cuerpo = cuerpo.Replace("##DescargarRutina##", medir.Trim()).Replace("##DescargarRutina##".ToLower(), medir.Trim()).Replace("##DescargarRutina##".ToUpper(), medir.Trim());
            }
            else
            {
                // This fallback holds only the greeting, without the download link.
                cuerpo = "<p>Hola " + NombreCliente + "</p><br>";

            }
            return cuerpo;
        }




    }




}
