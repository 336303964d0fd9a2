/*
 * Builds HTML e-mail bodies for the gym platform's notifications and sends mail over SMTP, either
 * through a gym's own mail server or through a platform account read from the application config.
 * Most body builders HTML-encode the caller's values, load a named template for the gym through
 * FormatoCorreoBll, and replace ##Placeholder## tokens in three casings. Some builders fall back
 * to built-in Spanish HTML when the template comes back empty. Sending runs in a chain: a plain
 * attempt on the gym server, a retry with SSL, then the platform sender, which turns every failure
 * into false. Several builders read HttpContext.Current to work out the application's base URL, so
 * they only work while an ASP.NET request is being handled.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Configuration;
using System.Data.SqlClient;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Each public method stands on its own; the only instance state is the two business-object
    /// fields, which the methods that use them assign at their start and read right away. Two
    /// threads sharing one instance could still overwrite each other's field between assignment and
    /// use, because the fields are per instance and not per call.
    /// </summary>
    public class EnvioMail
    {
        /// <summary>
        /// Template accessor, replaced with a new FormatoCorreoBll bound to the gym id at the start
        /// of each method that reads a template, and then used for GetCuerpoFormato with the same
        /// id; no method reads a value left in it by an earlier call.
        /// </summary>
        FormatoCorreoBll fcBll;
        /// <summary>
        /// Status-description lookup, assigned and used only by Cuerpo_Correo_Inscripcion and
        /// Cuerpo_Correo_Cobro_Debito, each of which creates it for the gym just before turning a
        /// numeric status into text.
        /// </summary>
        NorriVo.Core.BLL.EstadosBll EstBll;

        /// <summary>
        /// Envio de mail dependiendo del gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Variable cdgimnasio int</param>
        /// <param name="To_CorreoUsuario">Coreo electronico al que se le desea enviar el mail string</param>
        /// <param name="Asunto">Asunto del mail string</param>
        /// <param name="Cuerpo">Cuerpo del mail string html</param>
        /// <returns></returns>
        public bool Enviar_Correo_Desde_Gimnasio(int cdgimnasio, string To_CorreoUsuario, string Asunto, string Cuerpo)
        {
            // First attempt: it reads the gym's name and SMTP record, then sends with SmtpClient's
            // default EnableSsl of false. Any exception thrown anywhere in this block, including
            // from the gym or server lookups, goes to the catch, which repeats the whole attempt
            // with SSL turned on.
            try           
            {
                fcBll = new FormatoCorreoBll(cdgimnasio);
                var Control = new ServidorCorreoBll(cdgimnasio);
                gim_servidor_correo ServidorPorGimnasio = new gim_servidor_correo();
                // Sender display name used when the gym record or its name is missing; otherwise
                // the trimmed gym name replaces it.
                string Nombre_Gimnasio = "Gimnasio Virtual";

                var GimBll = new GimnasioBll(cdgimnasio);
                var Gim = GimBll.GetGymById(cdgimnasio);
                // Both the record and its name are checked before Trim, so a gym row with a null
                // name keeps the default display name instead of throwing.
                if (Gim != null)
                    if (Gim.gim_nombre_gimnasio != null)
                        Nombre_Gimnasio = Gim.gim_nombre_gimnasio.Trim();

                // A gym without its own SMTP record never tries SMTP here: the message goes
                // straight to the platform sender and that call's bool result is returned
                // unchanged.
                ServidorPorGimnasio = Control.GetServidorByIdGimnasio(cdgimnasio);
                if (ServidorPorGimnasio == null)
                    return this.Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);

                MailMessage mail = new MailMessage();
                SmtpClient SmtpServer = new SmtpClient(ServidorPorGimnasio.sc_ServidorSMTP);

                // The From address is the gym account's SMTP login, so the address shown to the
                // server matches the credentials set below; only the display name carries the gym
                // name.
                mail.From = new MailAddress(ServidorPorGimnasio.sc_Usuario, Nombre_Gimnasio.Trim());
                mail.To.Add(To_CorreoUsuario);
                mail.Subject = Asunto;
                mail.Body = Cuerpo;
                // Bodies built by the methods below are HTML fragments, so the message is marked
                // as HTML; without it clients would show the tags as text.
                mail.IsBodyHtml = true;
                SmtpServer.Port = ServidorPorGimnasio.sc_Puerto;
                SmtpServer.Host = ServidorPorGimnasio.sc_ServidorSMTP;
                SmtpServer.Credentials = new System.Net.NetworkCredential(ServidorPorGimnasio.sc_Usuario, ServidorPorGimnasio.sc_Password);
                // Send is synchronous and throws on refusal, rejected login or a network error;
                // reaching the return means the server accepted the message.
                SmtpServer.Send(mail);
                SmtpServer = null;
                return true;
            }
            catch (Exception)
            {
                // Retry: the locals of the first attempt are out of scope in the catch, so all
                // lookups run again from scratch. Apart from turning on SSL and not reassigning
                // Host, which the constructor already set, the message is built exactly as before.
                try
                {
                    var Control = new ServidorCorreoBll(cdgimnasio);
                    gim_servidor_correo ServidorPorGimnasio = new gim_servidor_correo();
                    string Nombre_Gimnasio = "Gimnasio Virtual";

                    var GimBll = new GimnasioBll(cdgimnasio);
                    var Gim = GimBll.GetGymById(cdgimnasio);
                    if (Gim != null)
                        if (Gim.gim_nombre_gimnasio != null)
                            Nombre_Gimnasio = Gim.gim_nombre_gimnasio.Trim();

                    ServidorPorGimnasio = Control.GetServidorByIdGimnasio(cdgimnasio);
                    if (ServidorPorGimnasio == null)
                        return this.Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);

                    MailMessage mail = new MailMessage();
                    SmtpClient SmtpServer = new SmtpClient(ServidorPorGimnasio.sc_ServidorSMTP);

                    mail.From = new MailAddress(ServidorPorGimnasio.sc_Usuario, Nombre_Gimnasio.Trim());
                    mail.To.Add(To_CorreoUsuario);
                    mail.Subject = Asunto;
                    mail.Body = Cuerpo;
                    mail.IsBodyHtml = true;
                    SmtpServer.Port = ServidorPorGimnasio.sc_Puerto;
                    // The one setting that separates the retry from the first attempt, for gym
                    // servers that refuse the unencrypted session of the first try.
                    SmtpServer.EnableSsl = true;
                    SmtpServer.Credentials = new System.Net.NetworkCredential(ServidorPorGimnasio.sc_Usuario, ServidorPorGimnasio.sc_Password);
                    SmtpServer.Send(mail);
                    SmtpServer = null;
                    return true;
                }
                catch (Exception)
                {
                    // Last resort after both gym-server attempts fail. Because this call and every
                    // path above either return a bool or land here, the method never throws and
                    // returns false only when the platform sender also fails.
                    return this.Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);
                }
            }
        }
        
        /// <summary>
        /// Envio de correo directamente desde NorriVo
        /// </summary>
        /// <param name="To_CorreoUsuario"></param>
        /// <param name="Asunto"></param>
        /// <param name="Cuerpo"></param>
        /// <returns></returns>
        public bool Enviar_Correo_Desde_NorriVo(string To_CorreoUsuario, string Asunto, string Cuerpo)
        {
            // Sends through the platform-wide account whose settings come from the AppSettings
            // keys SmtpServer, DeDireccion, Puerto, SSL, Usuario and Clave. A missing key read
            // with ToString throws a NullReferenceException, a bad port throws as well, and the
            // catch turns every failure into false, so this method never throws.
            try
            {
                MailMessage mail = new MailMessage();
                
                // The SmtpServer setting is the host name; if the key is missing the ToString call
                // throws before any message is sent.
                SmtpClient SmtpServer = new SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpServer"].ToString());

                // The platform sender always shows the fixed display name "Gimnasio Virtual",
                // whichever gym the mail concerns, with the address taken from DeDireccion.
                mail.From = new MailAddress(System.Configuration.ConfigurationManager.AppSettings["DeDireccion"].ToString(), "Gimnasio Virtual");
                mail.To.Add(To_CorreoUsuario);
                mail.Subject = Asunto;
                mail.Body = Cuerpo;
                mail.IsBodyHtml = true;
                // Convert.ToInt32 turns a missing Puerto key into 0, which SmtpClient.Port rejects
                // with an exception, and text that is not a number throws FormatException; both
                // end as false.
                SmtpServer.Port = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["Puerto"]);
                // The comparison is exact and case-sensitive: only the text "true" enables SSL, so
                // a setting of "True" or "1" leaves the connection unencrypted.
                if (System.Configuration.ConfigurationManager.AppSettings["SSL"].ToString() == "true")
                    SmtpServer.EnableSsl = true;
                

                if (System.Configuration.ConfigurationManager.AppSettings["SSL"].ToString() == "true")
                    SmtpServer.EnableSsl = true;

                

                // With a maximum idle time of 1 millisecond the pooled connection to the server is
                // dropped almost at once, so connections are not kept open for reuse between
                // sends.
                SmtpServer.ServicePoint.MaxIdleTime = 1;

                // Default credentials are turned off so that the configured Usuario and Clave are
                // sent, not the identity the process runs under.
                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["Usuario"].ToString(), System.Configuration.ConfigurationManager.AppSettings["Clave"].ToString());

                SmtpServer.Send(mail);
                
                return true;
            }
            catch (Exception)
            {
                // Every exception, from configuration, network or the server, gives the same false
                // result; the caller cannot tell the causes apart.
                return false;
            }
        }

        /// <summary>
        /// Envio de rutinas de entrenamiento a clientes
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="To_CorreoUsuario"></param>
        /// <param name="Asunto"></param>
        /// <param name="Cuerpo"></param>
        /// <returns></returns>
        public bool Enviar_Correo_Rutina(int cdgimnasio, string To_CorreoUsuario, string Asunto, string Cuerpo)
        {
            try
            {
                System.Net.Mail.MailMessage msg1 = new System.Net.Mail.MailMessage();
                SmtpClient SmtpServer = new SmtpClient();
                SmtpServer.Port = 25; //puerto de gmail
                SmtpServer.Host = "smtp.gmail.com";
                SmtpServer.Timeout = 10000; // 10 secs timeout for the sake of instant response in your webapp
                SmtpServer.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                SmtpServer.UseDefaultCredentials = false;
                SmtpServer.Credentials = new System.Net.NetworkCredential("user", "Password");
                msg1.From = new MailAddress("from@server.com");
                msg1.To.Add(new MailAddress("to@server.com"));
                msg1.Subject = "Password Recover";
                msg1.Body = "Message";
                SmtpServer.Send(msg1);
                return true;
            }
            catch (Exception)
            {
                // When the send above throws, the caller's recipient, subject and body go to the
                // platform sender and its bool result is returned.
                return Enviar_Correo_Desde_NorriVo(To_CorreoUsuario, Asunto, Cuerpo);
            }
        }

        /// <summary>
        /// Envio de mail de bienvenida
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="NombreGimnasio"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombreSucursal"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Bienvenida(string NombreCliente, string NombreGimnasio, string CorreoCliente, string NombreSucursal, int cdgimnasio, string IdentificacionUsuario)
        {
            // Caller values are HTML-encoded before they are inserted into the HTML template, so a
            // name such as "A & B" arrives as "A &amp; B" and characters like < cannot open tags.
            // The '#' character is not encoded.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            NombreGimnasio = System.Web.HttpUtility.HtmlEncode(NombreGimnasio);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            NombreSucursal = System.Web.HttpUtility.HtmlEncode(NombreSucursal);
            fcBll = new FormatoCorreoBll(cdgimnasio);

            // Template named "Bienvenida" for this gym. There is no fallback text: an empty
            // template gives an empty body, and a null one throws when Replace is called on it.
            var CuerpoString = fcBll.GetCuerpoFormato("Bienvenida", cdgimnasio);
            // Each placeholder is replaced in three spellings: as written, all lowercase and all
            // uppercase. For ##NombreCliente## that covers "##NombreCliente##",
            // "##nombrecliente##" and "##NOMBRECLIENTE##"; a mixed spelling such as
            // "##nombreCliente##" stays in the text unchanged.
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de bienvenida
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="NombreGimnasio"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombreSucursal"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Bienvenida(string NombreCliente, string NombreGimnasio, string CorreoCliente, string NombreSucursal, int cdgimnasio, string clave, string identificacion)
        {
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            NombreGimnasio = System.Web.HttpUtility.HtmlEncode(NombreGimnasio);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            NombreSucursal = System.Web.HttpUtility.HtmlEncode(NombreSucursal);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            // Same template and the same four placeholders as the other overload, so both return
            // the same text for the same names and gym.
            var CuerpoString = fcBll.GetCuerpoFormato("Bienvenida", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de bienvenida con encuesta médica
        /// </summary>
        /// <param name="clientName"></param>
        /// <param name="gymName"></param>
        /// <param name="clientMail"></param>
        /// <param name="branchName"></param>
        /// <param name="gymId"></param>
        /// <param name="surveyLink"></param>
        public string Body_Mail_Welcome(string clientName, string gymName, string clientMail, string branchName, 
            int gymId, string surveyLink)
        {
            // Welcome body that also carries a medical-survey link. The template is read before
            // the values are encoded; the order does not matter because the template itself is
            // never encoded.
            try
            {
                fcBll = new FormatoCorreoBll(gymId);

                var bodyString = fcBll.GetCuerpoFormato("Bienvenida", gymId);
                clientName = System.Web.HttpUtility.HtmlEncode(clientName);
                gymName = System.Web.HttpUtility.HtmlEncode(gymName);
                clientMail = System.Web.HttpUtility.HtmlEncode(clientMail);
                branchName = System.Web.HttpUtility.HtmlEncode(branchName);

                // A null link becomes empty text, so the survey placeholder disappears from the
                // body instead of staying as "##LinkEncuestaMedica##".
                if (surveyLink == null)
                {
                    surveyLink = "";
                }

                bodyString = bodyString.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                bodyString = bodyString.Replace("##NombreGimnasio##", gymName.Trim()).Replace("##NombreGimnasio##".ToLower(), gymName.Trim()).Replace("##NombreGimnasio##".ToUpper(), gymName.Trim());
                bodyString = bodyString.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                bodyString = bodyString.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                // The link is inserted without HTML encoding, so a URL with '&' query separators
                // reaches the body as given; only the name, gym, e-mail and branch values are
                // encoded.
                bodyString = bodyString.Replace("##LinkEncuestaMedica##", surveyLink).Replace("##LinkEncuestaMedica##".ToLower(), surveyLink).Replace("##LinkEncuestaMedica##".ToUpper(), surveyLink);
                return bodyString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Envío del mail de notificación de riesgo con encuesta médica a gimnasio
        /// </summary>
        /// <param name="clientName"></param>
        /// <param name="clientID"></param>
        /// <param name="clientMail"></param>
        /// <param name="cdgimnasio"></param>
        public string Body_Mail_High_Risk(string clientName, string clientID, string clientMail, int cdgimnasio)
        {
            // Notice to the gym about a client in high-risk status. The template is looked up by
            // its full descriptive name, so the name stored for the gym must match this text
            // exactly.
            try
            {
                fcBll = new FormatoCorreoBll(cdgimnasio);
                var bodyString = fcBll.GetCuerpoFormato("Cliente con estado de alto riesgo que se notifica al gimnasio", cdgimnasio);
                clientName = System.Web.HttpUtility.HtmlEncode(clientName);
                clientID = System.Web.HttpUtility.HtmlEncode(clientID);
                clientMail = System.Web.HttpUtility.HtmlEncode(clientMail);
                // Trim makes a template of only spaces or line breaks count as empty too; a null
                // template throws here and the exception goes back to the caller.
                if (bodyString.Trim() == string.Empty)
                {
                    // Built-in body used when the gym has no template: three label and value pairs
                    // with the encoded values, which are not trimmed in this branch.
                    bodyString = "<p> Identificación Cliente:</p>\r\n                        " +
                        "<p>" + clientID + "</p>\r\n                        " +
                        "<p>" + "Cliente:" + "</p>\r\n                        " +
                        "<p> " + clientName + " </p>\r\n                        " +
                        "<p>" + "Correo electrónico:" + "</p>\r\n                        " +
                        "<p> " + clientMail + " </p>";
                }
                else
                {
                    // With a template, the identification, name and e-mail placeholders are filled
                    // with trimmed, encoded values, each in its three casings.
                    bodyString = bodyString.Replace("##IdentificacionCliente##", clientID.Trim()).Replace("##IdentificacionCliente##".ToLower(), clientID.Trim()).Replace("##IdentificacionCliente##".ToUpper(), clientID.Trim());
                    bodyString = bodyString.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    bodyString = bodyString.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                }
                return bodyString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Envio de mail de pago exitoso
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombrePlan"></param>
        /// <param name="NombreSucursal"></param>
        /// <param name="FechaInicio"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Pago_Exitoso(string NombreCliente, string CorreoCliente, string NombrePlan, string NombreSucursal, DateTime FechaInicio, int cdgimnasio)
        {                   
                // Payment-success body from the "Pago Exitoso" template. Like most builders here
                // it has no fallback text, and a null template throws when Replace runs.
                fcBll = new FormatoCorreoBll(cdgimnasio);
                var CuerpoString = fcBll.GetCuerpoFormato("Pago Exitoso", cdgimnasio);
                NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
                CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
                NombrePlan = System.Web.HttpUtility.HtmlEncode(NombrePlan);
                NombreSucursal = System.Web.HttpUtility.HtmlEncode(NombreSucursal);
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
                CuerpoString = CuerpoString.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
                CuerpoString = CuerpoString.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                // The start date is written with ToShortDateString, whose pattern follows the
                // current thread culture, so the same date reads differently on servers with
                // different regional settings.
                CuerpoString = CuerpoString.Replace("##FechaInicio##", FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToLower(), FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToUpper(), FechaInicio.ToShortDateString());
                return CuerpoString;

        }
        /// <summary>
        /// Payment-success body for a corporate company account, from the "Pago Exitoso Empresa
        /// Corporativo" template, filling the contact name, company name, company e-mail and a
        /// culture-dependent short start date.
        /// </summary>
        public string Cuerpo_Correo_Pago_Exitoso_EmpresaCorporativo(string NombreContacto, string NombreEmpresa, string CorreoEmpresa, DateTime FechaInicio, int cdgimnasio)
        {
            NombreContacto = System.Web.HttpUtility.HtmlEncode(NombreContacto);
            NombreEmpresa = System.Web.HttpUtility.HtmlEncode(NombreEmpresa);
            CorreoEmpresa = System.Web.HttpUtility.HtmlEncode(CorreoEmpresa);

            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Pago Exitoso Empresa Corporativo", cdgimnasio);
            // The contact placeholder is ##NombreContactoEmpresaC##, shared with the
            // agreement-company variant below, so one template wording works for both company
            // kinds.
            CuerpoString = CuerpoString.Replace("##NombreContactoEmpresaC##", NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToLower(), NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToUpper(), NombreContacto.Trim());
            CuerpoString = CuerpoString.Replace("##NombreEmpresa##", NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToLower(), NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToUpper(), NombreEmpresa.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoEmpresa##", CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToLower(), CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToUpper(), CorreoEmpresa.Trim());
            CuerpoString = CuerpoString.Replace("##FechaInicio##", FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToLower(), FechaInicio.ToShortDateString()).Replace("##FechaInicio##".ToUpper(), FechaInicio.ToShortDateString());
            

            return CuerpoString;

        }

        /// <summary>
        /// Agreement-company variant: the same contact, company and e-mail placeholders as the
        /// corporate one, but no date is taken, so a ##FechaInicio## token in the "Pago Exitoso
        /// Empresa Convenio" template stays in the output as written.
        /// </summary>
        public string Cuerpo_Correo_Pago_Exitoso_EmpresaConvenio(string NombreContacto, string NombreEmpresa, string CorreoEmpresa, int cdgimnasio)
        {
            NombreContacto = System.Web.HttpUtility.HtmlEncode(NombreContacto);
            NombreEmpresa = System.Web.HttpUtility.HtmlEncode(NombreEmpresa);
            CorreoEmpresa = System.Web.HttpUtility.HtmlEncode(CorreoEmpresa);

            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Pago Exitoso Empresa Convenio", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreContactoEmpresaC##", NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToLower(), NombreContacto.Trim()).Replace("##NombreContactoEmpresaC##".ToUpper(), NombreContacto.Trim());
            CuerpoString = CuerpoString.Replace("##NombreEmpresa##", NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToLower(), NombreEmpresa.Trim()).Replace("##NombreEmpresa##".ToUpper(), NombreEmpresa.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoEmpresa##", CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToLower(), CorreoEmpresa.Trim()).Replace("##CorreoEmpresa##".ToUpper(), CorreoEmpresa.Trim());
            
            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de pago fallido
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Pago_Fallido(string NombreCliente, string CorreoCliente, int cdgimnasio)
        {
            // Failed-payment body from the "Pago Fallido" template with only the client name and
            // e-mail; an empty template gives an empty body.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Pago Fallido", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            return CuerpoString;
        }

        /// <summary>
        /// Declined-payment body, identical in form to the failed-payment one but reading the "Pago
        /// Declinado" template.
        /// </summary>
        public string Cuerpo_Correo_Pago_Declinado(string NombreCliente, string CorreoCliente, int cdgimnasio)
        {
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Pago Declinado", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            return CuerpoString;
        }
        /// <summary>
        /// Envio de mail correo de cancelacion de recurrencia
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_CancelacionRecurrencia(string NombreCliente, string CorreoCliente, int cdgimnasio, string nomPlan, string ultimos4, string sucu)
        {
            // Notice that automatic debit was switched off. The plan name, card last four digits
            // and branch are encoded along with the client name because all of them can reach the
            // HTML body.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            nomPlan = System.Web.HttpUtility.HtmlEncode(nomPlan);
            ultimos4 = System.Web.HttpUtility.HtmlEncode(ultimos4);
            sucu = System.Web.HttpUtility.HtmlEncode(sucu);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Cancelacion Plan", cdgimnasio);
            // IsNullOrEmpty sends both a missing and an empty template to the built-in text, so
            // this method does not throw on a null template.
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##PlanRecurrencia##", nomPlan.Trim()).Replace("##PlanRecurrencia##".ToLower(), nomPlan.Trim()).Replace("##PlanRecurrencia##".ToUpper(), nomPlan.Trim());
                CuerpoString = CuerpoString.Replace("##UltimosCuatro##", ultimos4.Trim()).Replace("##UltimosCuatro##".ToLower(), ultimos4.Trim()).Replace("##UltimosCuatro##".ToUpper(), ultimos4.Trim());
                // The branch value is inserted without Trim, unlike the other values, so any
                // spaces around it stay in the body.
                CuerpoString = CuerpoString.Replace("##Sucursal##", sucu).Replace("##Sucursal##".ToLower(), sucu).Replace("##Sucursal##".ToUpper(), sucu);
            }
            else
            {
                // Built-in Spanish text naming the plan, branch and card ending, using the encoded
                // values as they are, untrimmed.
                CuerpoString = "<p>Hola " + NombreCliente + "</p>";
                CuerpoString += "<p>Se ha desactivado el débito automático para tu plan " + nomPlan +
                    "  inscrito a la sucursal " + sucu + " con la tarjeta terminada en " + ultimos4 + " </p>";
                CuerpoString += "<p>En cualquier momento puedes activarlo de nuevo para seguir disfrutando de tu gimnasio favorito.</p>";
            }
            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de Membresia Pago titular de la membresia
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Membresia_Benefactor(string NombreCliente, string IdentificacionMembresia, string CorreoMembresia, string NombrePlan, string NombreSucursal, string NombreGimnasio, string CodigoMembresia,int cdgimnasio)
        {
            // Body for the member who pays a shared membership, from the "Benefactor Membresia"
            // template, with seven encoded and trimmed values covering client, membership id and
            // e-mail, plan, branch, gym and membership code.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            IdentificacionMembresia = System.Web.HttpUtility.HtmlEncode(IdentificacionMembresia);
            CorreoMembresia = System.Web.HttpUtility.HtmlEncode(CorreoMembresia);
            NombrePlan = System.Web.HttpUtility.HtmlEncode(NombrePlan);
            NombreSucursal = System.Web.HttpUtility.HtmlEncode(NombreSucursal);
            NombreGimnasio = System.Web.HttpUtility.HtmlEncode(NombreGimnasio);
            CodigoMembresia = System.Web.HttpUtility.HtmlEncode(CodigoMembresia);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Benefactor Membresia", cdgimnasio);

            // Substitutions run one after another over the growing result, so a value that itself
            // contains a later placeholder text, such as "##NombrePlan##", would be replaced by
            // the later step.
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##IdentificacionMembresia##", IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToLower(), IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToUpper(), IdentificacionMembresia.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoMembresia##", CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToLower(), CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToUpper(), CorreoMembresia.Trim());
            CuerpoString = CuerpoString.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            CuerpoString = CuerpoString.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            CuerpoString = CuerpoString.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            CuerpoString = CuerpoString.Replace("##CodigoMembresia##", CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToLower(), CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToUpper(), CodigoMembresia.Trim());

            return CuerpoString;
        }

        
        /// <summary>
        /// Envio de mail de Membresia Pago del beneficiario
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Membresia_Beneficiario(string NombreCliente, string IdentificacionMembresia, string CorreoMembresia, string NombrePlan, string NombreSucursal, string NombreGimnasio, string CodigoMembresia, int cdgimnasio, string Benefactor)
        {
            // Body for a beneficiary of someone else's membership: the same seven values as the
            // payer version plus the payer's name, read from the "Beneficiario Membresia"
            // template.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            IdentificacionMembresia = System.Web.HttpUtility.HtmlEncode(IdentificacionMembresia);
            CorreoMembresia = System.Web.HttpUtility.HtmlEncode(CorreoMembresia);
            NombrePlan = System.Web.HttpUtility.HtmlEncode(NombrePlan);
            NombreSucursal = System.Web.HttpUtility.HtmlEncode(NombreSucursal);
            NombreGimnasio = System.Web.HttpUtility.HtmlEncode(NombreGimnasio);
            CodigoMembresia = System.Web.HttpUtility.HtmlEncode(CodigoMembresia);
            Benefactor = System.Web.HttpUtility.HtmlEncode(Benefactor);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Beneficiario Membresia", cdgimnasio);
            // The payer name placeholder is filled first; since every placeholder name is
            // different, the order only matters for values that themselves contain placeholder
            // text.
            CuerpoString = CuerpoString.Replace("##NombreBenefactor##", Benefactor.Trim()).Replace("##NombreBenefactor##".ToLower(), Benefactor.Trim()).Replace("##NombreBenefactor##".ToUpper(), Benefactor.Trim());
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##IdentificacionMembresia##", IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToLower(), IdentificacionMembresia.Trim()).Replace("##IdentificacionMembresia##".ToUpper(), IdentificacionMembresia.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoMembresia##", CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToLower(), CorreoMembresia.Trim()).Replace("##CorreoMembresia##".ToUpper(), CorreoMembresia.Trim());
            CuerpoString = CuerpoString.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            CuerpoString = CuerpoString.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
            CuerpoString = CuerpoString.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
            CuerpoString = CuerpoString.Replace("##CodigoMembresia##", CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToLower(), CodigoMembresia.Trim()).Replace("##CodigoMembresia##".ToUpper(), CodigoMembresia.Trim());

            return CuerpoString;
        }

        /// <summary>
        /// Cuerpo de correo para referente
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="NombreReferido"></param>
        /// <param name="CorreoReferido"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_Referente(string NombreCliente, string NombreReferido, string CorreoReferido, string CodigoReferido, int cdgimnasio)
        {
            // Body for the client who referred someone, from the "Referente" template, naming the
            // referred person, their e-mail and the referral code.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            NombreReferido = System.Web.HttpUtility.HtmlEncode(NombreReferido);
            CorreoReferido = System.Web.HttpUtility.HtmlEncode(CorreoReferido);
            CodigoReferido = System.Web.HttpUtility.HtmlEncode(CodigoReferido);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Referente", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombreReferido##", NombreReferido.Trim()).Replace("##NombreReferido##".ToLower(), NombreReferido.Trim()).Replace("##NombreReferido##".ToUpper(), NombreReferido.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoReferido##", CorreoReferido.Trim()).Replace("##CorreoReferido##".ToLower(), CorreoReferido.Trim()).Replace("##CorreoReferido##".ToUpper(), CorreoReferido.Trim());
            CuerpoString = CuerpoString.Replace("##CodigoReferido##", CodigoReferido.Trim()).Replace("##CodigoReferido##".ToLower(), CodigoReferido.Trim()).Replace("##CodigoReferido##".ToUpper(), CodigoReferido.Trim());
            return CuerpoString;
        }
        /// <summary>
        ///     Método que permite conformar el cuerpo del correo electrónico que recibirá el referido
        /// </summary>
        /// <param name="NombreReferido">Nombre del referido</param>
        /// <param name="NombreCliente">Nombre del cliente</param>
        /// <param name="CodigoReferido">Codigo de referido generado</param>
        /// <returns>String que contiene la orden html</returns>
        public string Cuerpo_Correo_Referido(string NombreReferido, string NombreCliente, string CodigoReferido, int cdgimnasio)
        {
            // Body for the person who was referred, from the "Referido" template, with the
            // referrer's name, the referred person's name and the referral code.
            NombreReferido = System.Web.HttpUtility.HtmlEncode(NombreReferido);
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CodigoReferido = System.Web.HttpUtility.HtmlEncode(CodigoReferido);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Referido", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombreReferido##", NombreReferido.Trim()).Replace("##NombreReferido##".ToLower(), NombreReferido.Trim()).Replace("##NombreReferido##".ToUpper(), NombreReferido.Trim());
            CuerpoString = CuerpoString.Replace("##CodigoReferido##", CodigoReferido.Trim()).Replace("##CodigoReferido##".ToLower(), CodigoReferido.Trim()).Replace("##CodigoReferido##".ToUpper(), CodigoReferido.Trim());
            return CuerpoString;
        }

        /// <summary>
        /// Cuerpo de correo para registro y activacion de cuenta.
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_Registro(string NombreCliente, int IdRegistro, int cdgimnasio)
        {
            // Account-registration body with a link that carries the registration id and the gym
            // id.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Inicio de creación de cuenta", cdgimnasio);
            // Base URL of the running application: scheme and host from the current request plus
            // the first path segment. For a request path of "/App/Pages/X.aspx", Split('/') gives
            // "", "App", "Pages", "X.aspx", so index 1 picks "App". A request at the site root
            // with no segment after it throws IndexOutOfRangeException.
            string url = System.Web.HttpContext.Current.Request.Url.Scheme + "://" + System.Web.HttpContext.Current.Request.Url.Authority + "/"
                + System.Web.HttpContext.Current.Request.Url.AbsolutePath.Split('/')[1];
            // Only an exact empty string selects the built-in text; a null template takes the
            // first branch and throws when Replace is called.
            if (CuerpoString != "")
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                // The same anchor is built three times, once for each casing of ##Url##; the link
                // text and the trailing line break are part of the replacement, so the template
                // only needs the bare token.
                CuerpoString = CuerpoString.Replace("##Url##", "<a href='" + url + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'> este enlace</a> <br/>").Replace("##Url##".ToLower(), "<a href='" + url + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'> este enlace</a> <br/>").Replace("##Url##".ToUpper(), "<a href='" + url + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'> este enlace</a> <br/>");
            }
            else
            {
                // Built-in Spanish text with the same registration link, used when the gym has no
                // template.
                CuerpoString = "Hola " + NombreCliente.Trim() + "!!! <br/>";
                CuerpoString = CuerpoString + "Has iniciado un proceso de validación de la cuenta, por favor sigue";
                CuerpoString = CuerpoString + "<a href='" + url + "/Registro.aspx?IdRegistro=" + IdRegistro + "&Id=" + cdgimnasio + "'> este enlace</a> <br/>";
                CuerpoString = CuerpoString + "<b/>Para crear tu contraseña <b/> y así poder ingresar al aplicativo <br/>";
                CuerpoString = CuerpoString + "Muchas gracias.<br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/> ";
            }
            
            return CuerpoString;
        }

        /// <summary>
        /// Cuerpo para recuperación de contraseña
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_RecuperarPass(string NombreCliente, string documento, int IdMail, int cdgimnasio, string codigoAleatorio)
        {
            // Password-recovery body that carries a verification code for the mobile app, from the
            // "Recuperar Password" template.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Recuperar Password", cdgimnasio);

            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                // The verification code goes in as given, neither encoded nor trimmed, so it must
                // already be plain text safe to show in HTML.
                CuerpoString = CuerpoString.Replace("##CodigoVerificacion##", codigoAleatorio).Replace("##CodigoVerificacion##".ToLower(), codigoAleatorio).Replace("##CodigoVerificacion##".ToUpper(), codigoAleatorio);
            }
            else
            {
                // Built-in text with the name and code, used for a null or empty template.
                CuerpoString = "<p>Hola " + NombreCliente + "</p>";
                CuerpoString = CuerpoString + "<p>Has solicitado recuperar tu contraseña, con el siguiente codigo " + codigoAleatorio + " puedes seguir las instrucciones en la app movil.</p>";
            }
            return CuerpoString;
        }


        /// <summary>
        /// Cuerpo para recuperación de contraseña cliente
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_RecuperarPassCliente(string NombreCliente, string documento, int IdMail, int cdgimnasio)
        {
            // Password-recovery body for clients, with a link to the web reset page that carries
            // the client's document, the mail id and the gym id.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Recuperar Password", cdgimnasio);
            string link = "";
            // Base URL comes from the "path" AppSettings key, not from the current request, so
            // this method also works outside an ASP.NET request.
            string url = ConfigurationManager.AppSettings["path"];
            link = url + "/Cliente/Principal/RecuperaPasswordCliente.aspx";
            // Gym id 20 gets a page whose name differs from the one used for every other gym.
            if (cdgimnasio == 20)
            {
                link = url + "/Cliente/Principal/RecuperarPasswordCliente.aspx";
            }
            // The document is trimmed but not URL-encoded before it goes into the query string,
            // and the mail id and gym id are written as numbers.
            string aHref = "<a href='" + link + "?IdUsuario=" + documento.Trim() + "&IdMail=" + IdMail + "&Id=" + cdgimnasio + "'>Recuperar Password</a>";
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                // The token searched for is "##LinkRecuperarPassword## " with a trailing space, so
                // only occurrences followed by a space are replaced, and that space is consumed
                // with them; a token right before a tag or at the end stays as written.
                CuerpoString = CuerpoString.Replace("##LinkRecuperarPassword## ", aHref).Replace("##LinkRecuperarPassword## ".ToLower(), aHref).Replace("##LinkRecuperarPassword## ".ToUpper(), aHref);

            }
            else
            {
                CuerpoString = "<p>Hola " + NombreCliente + "</p>";
                CuerpoString += "<p>Has solicitado recuperar tu password, puedes hacer clic en " + aHref + " y seguir las instrucciones</p>";
            }
            return CuerpoString;
        }


        /// <summary>
        /// Cuerpo para recuperación de contraseña de empleado
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_RecuperarPassEmpleado(string NombreEmpleado, string documento, int IdMail, int cdgimnasio, string token)
        {
            // Password-recovery body for employees, from the "Recuperar contraseña empleado"
            // template, linking to the employee reset page.
            NombreEmpleado = System.Web.HttpUtility.HtmlEncode(NombreEmpleado);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Recuperar contraseña empleado", cdgimnasio);
            string link = "";
            string url = ConfigurationManager.AppSettings["path"];
            link = url + "/Empleado/Principal/RestorePassword.aspx";
            // The link carries the document as idUser, the gym id, the mail id as code and the
            // caller's token, none of them URL-encoded.
            string aHref = "<a href='" + link + "?idUser=" + documento.Trim() + "&id=" + cdgimnasio + "&code=" + IdMail + "&token=" + token + "'>Recuperar Contraseña</a>";
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreEmpleado##", NombreEmpleado.Trim()).Replace("##NombreEmpleado##".ToLower(), NombreEmpleado.Trim()).Replace("##NombreEmpleado##".ToUpper(), NombreEmpleado.Trim());
                // As in the client version, the searched token ends with a space, so "##Link##" is
                // only replaced where a space follows it.
                CuerpoString = CuerpoString.Replace("##Link## ", aHref).Replace("##Link## ".ToLower(), aHref).Replace("##Link## ".ToUpper(), aHref);

            }
            else
            {
                CuerpoString = "<p>Hola " + NombreEmpleado + "</p>";
                CuerpoString += "<p>Has solicitado recuperar tu password, puedes hacer clic en " + aHref + " y seguir las instrucciones</p>";
            }
            return CuerpoString;
        }

        /// <summary>
        /// Cuerpo para enviar cliente
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_EnvioRutinaCliente(string NombreCliente, string documento, int IdMail, int cdgimnasio)
        {
            // Body that gives a client a download link for their training routine, from the
            // "Rutina Cliente" template.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Rutina Cliente", cdgimnasio);
            string link = "";
            // Same request-based base URL as in Cuerpo_Correo_Registro, so this method also needs
            // a current HTTP request whose path has at least one segment.
            string url = System.Web.HttpContext.Current.Request.Url.Scheme + "://" + System.Web.HttpContext.Current.Request.Url.Authority + "/"
                       + System.Web.HttpContext.Current.Request.Url.AbsolutePath.Split('/')[1];
            link = url + "/Cliente/PlanEntrenamiento/descargaEntrenamiento.aspx";

            // Two forms of the same link: the full anchor is used by the built-in text, and the
            // bare URL is what replaces ##DescargarRutina## in a template.
            string aHref = "<a href='" + link + "?id=" + cdgimnasio + "&cli=" + documento + "'>Descargar</a>";
            string aHref1 = link + "?id=" + cdgimnasio + "&cli=" + documento;
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##DescargarRutina##", aHref1.Trim()).Replace("##DescargarRutina##".ToLower(), aHref1.Trim()).Replace("##DescargarRutina##".ToUpper(), aHref1.Trim());

            }
            else
            {
                // Built-in text with the anchor, used when the template is null or empty.
                CuerpoString = "<p>Hola " + NombreCliente + "</p><br>";
                CuerpoString += "<p>Puedes descargar tu Rutina de Entrenamiento en el siguiente link </p>" + aHref + " <br><p> Es recomendable comenzar la descarga con Google Chrome  </p>";
            }
            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de reserva de cita medica
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombreDelMedico"></param>
        /// <param name="FechaCitaMedica"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_ReservaCita(string NombreCliente, string CorreoCliente, string NombreDelMedico, DateTime FechaCitaMedica, int cdgimnasio)
        {
            // Medical-appointment booking body from the "Reserva Cita Medica" template, filling
            // client, e-mail, doctor and appointment time.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            NombreDelMedico = System.Web.HttpUtility.HtmlEncode(NombreDelMedico);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Reserva Cita Medica", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            // DateTime.ToString() with no format uses the current culture's general pattern, which
            // includes the time of day, so the appointment's hour appears in the body.
            CuerpoString = CuerpoString.Replace("##FechaCitaMedica##", FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToLower(), FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToUpper(), FechaCitaMedica.ToString());
            CuerpoString = CuerpoString.Replace("##NombreDelMedico##", NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToLower(), NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToUpper(), NombreDelMedico.Trim());

            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de reserva de cita medica de alto riesgo
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombreDelMedico"></param>
        /// <param name="FechaCitaMedica"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_ReservaCitaAltoRiesgo(string NombreCliente, string CorreoCliente, string NombreDelMedico, DateTime FechaCitaMedica, int IngresosRestantes, int cdgimnasio)
        {
            // High-risk appointment booking body; it also reports how many entries the client has
            // left.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            NombreDelMedico = System.Web.HttpUtility.HtmlEncode(NombreDelMedico);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Reserva Cita Medica Alto Riesgo", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            // Format "D" is the culture's long date pattern with no time, unlike the plain
            // ToString in the normal booking body.
            CuerpoString = CuerpoString.Replace("##FechaCitaMedica##", FechaCitaMedica.ToString("D")).Replace("##FechaCitaMedica##".ToLower(), FechaCitaMedica.ToString("D")).Replace("##FechaCitaMedica##".ToUpper(), FechaCitaMedica.ToString("D"));
            CuerpoString = CuerpoString.Replace("##NombreDelMedico##", NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToLower(), NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToUpper(), NombreDelMedico.Trim());
            // The count is written with int.ToString in the current culture; the casings are
            // applied in a different order than elsewhere, which does not change the result.
            CuerpoString = CuerpoString.Replace("##IngresosRestantes##", IngresosRestantes.ToString()).Replace("##IngresosRestantes##".ToUpper(), IngresosRestantes.ToString()).Replace("##IngresosRestantes##".ToLower(), IngresosRestantes.ToString());

            return CuerpoString;
        }
        /// <summary>
        /// Builds a whole HTML page for account activation without using a template: embedded CSS,
        /// the gym logo, a greeting and an activation link. It throws when the gym is missing and
        /// needs a current HTTP request for its base URL.
        /// </summary>
        public string formatoActivacionCuenta(int cdgimnasio, gim_clientes cliente)
        {
            try
            {
                NorriVo.Core.DAL.gim_gimnasio gimActual = new gim_gimnasio();
                var GimBll = new GimnasioBll(cdgimnasio);

               
                gimActual = GimBll.GetGymById(cdgimnasio);
                // A missing gym record stops here with an exception, so no activation page is
                // built without a gym name and id.
                if (gimActual == null)
                    throw new Exception("No se encontró gimnasio para enviar correo de activación de cuenta ");

                MelleTiaControler.dEncriptaDesdencripta encd = new MelleTiaControler.dEncriptaDesdencripta();
                // The client's identification is passed through Encripta, and its result goes into
                // the codc parameter of the activation link.
                string codigoEncriptado = encd.Encripta(cliente.cli_identifi);

                // Same request-based base URL as in the other link builders; it is reused for the
                // logo image and both copies of the link.
                string serverUrl = System.Web.HttpContext.Current.Request.Url.Scheme + "://" + System.Web.HttpContext.Current.Request.Url.Authority + "/"
                        + System.Web.HttpContext.Current.Request.Url.AbsolutePath.Split('/')[1];

                // Each style value falls back to a fixed default when the gym field is null;
                // otherwise "#" is put before the stored value.
                string colorBarraSuperior = (gimActual.gim_colorbarrasup == null) ? "#2196f3" : "#" + gimActual.gim_colorbarrasup;
                string colorTextoBarraSuperior = (gimActual.gim_colortextobarrasup == null) ? "#000000" : "#" + gimActual.gim_colortextobarrasup;
                string colorBarraInferior = (gimActual.gim_colortextobarrainf == null) ? "#e0e0e0" : "#" + gimActual.gim_colortextobarrainf;
                string colorTextoBarraInferior = (gimActual.gim_colortextobarrainf == null) ? "#000000" : "#" + gimActual.gim_colortextobarrainf;
                string colorBoton = (gimActual.gim_colorboton == null) ? "#4caf50" : "#" + gimActual.gim_colorboton;
                string colorTextoBoton = (gimActual.gim_colortextoboton == null) ? "#ffffff" : "#" + gimActual.gim_colortextoboton;
                string fontGim = (gimActual.gim_tipoletra == null) ? "sans-serif" : "#" + gimActual.gim_tipoletra;
                string colorFontGim = (gimActual.gim_colorletra == null) ? "#000000" : "#" + gimActual.gim_colorletra;

                // Styles are embedded in a style block in the page head, and the class names
                // defined here (barraSuperior, divLogoEmpresa, panel, btn-large) are the ones used
                // by the body markup below.
                string cssActivacion = "<style type='text/css'>" +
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
                "       max-width: 250px;" +
                "       width: auto;" +
                "       height: auto;" +
                "       max-height: 120px;" +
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

                // Page body: top and bottom bars, the gym logo, a panel with the encoded gym and
                // client names, the activation link as text and as a button, and a footer.
                string cuerpoHtml = "<div class='barraSuperior'></div>" + 
                    "<div class='barraInferior'></div>" + 
                    "<div class='divLogoEmpresa'>" + 
                    "   <img class='logoEmpresa'  src='"+serverUrl + "/images/Gimnasios/" + gimActual.url_imagen + "' /></div>" + 
                    "<div class='panel'>" + 
                    "   <h2>Bienvenido a " + System.Web.HttpUtility.HtmlEncode(gimActual.gim_nombre_gimnasio) + "</h2>" + 
                    "   <p>Usuario: " + System.Web.HttpUtility.HtmlEncode(cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido) + "</p>" + 
                    "   <p>Para continuar con el proceso de registro, por favor, haz clic en el boton <span style='color:#03a9f4'>ACTIVAR</span> o bien copia y pega en tu navegador el siguiente enlace</p>" + 
                    "   <p>"+serverUrl + "/Autoregistro/ActivarCuenta.aspx/?&codc=" + codigoEncriptado+"&id="+gimActual.cdgimnasio+"</p>" + 
                    "   <div>" + 
                    "       <a class='btn-large'  href='"+serverUrl +"/Autoregistro/ActivarCuenta.aspx/?&codc=" + codigoEncriptado+"&id="+gimActual.cdgimnasio+ "'>ACTIVAR</a>" + 
                    "   </div>"+
                    "</div>" + 
                    "<footer id='divFooter' class='page-footer'>" +
                    "   <div class='footer-copyright'>" +
                    "       <a href='http://www.vendor.example'>www.vendor.example</a>" +
                    "   </div>" +
                    "</footer>";


                // The style block and body are wrapped in a complete html document, unlike the
                // fragments returned by the template-based builders.
                string resultado = "<html>" +
                    "   <head>" + cssActivacion + "   </head>" +
                    "   <body>" + cuerpoHtml + "   </body>" +
                    "</html>";

                return resultado;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Short routine-download body with no template: the encoded, trimmed name and a link to
        /// the URL the caller passes, inserted into the href as given.
        /// </summary>
        public string Cuerpo_Correo_Rutina(string NombreCliente, int IdRegistro, string url)
        {
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);

            string CuerpoString = "Hola " + NombreCliente.Trim() + "!!! <br/>";
                CuerpoString = CuerpoString + "Para Descargar la Rutina , por favor sigue";
                CuerpoString = CuerpoString + "<a href='" + url + "'> este enlace</a> <br/>";
                CuerpoString = CuerpoString + "Muchas gracias.<br/> Este correo es de caracter informativo. Por favor no responderlo <br/> <br/><b>NorriVo</b> ";
            return CuerpoString;
        }
        /// <summary>
        /// Cuerpo de correo para registro y activacion de cuenta.
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_Inscripcion(string NombreCliente, string CorreoCliente, int Estado, int cdgimnasio, string Descripcion)
        {
            // Enrollment body from the "Inscripcion cuenta" template, including a status
            // description and free text.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            Descripcion = System.Web.HttpUtility.HtmlEncode(Descripcion);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Inscripcion cuenta", cdgimnasio);
            EstBll = new EstadosBll(cdgimnasio);
            // The numeric status is turned into text through EstadosBll; that text is trimmed but
            // not HTML-encoded, unlike the caller's values.
            var Estados = EstBll.obtenerDescripcionEstado(Estado);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            // The description from the status lookup is trimmed before insertion, so a null result
            // would throw here.
            CuerpoString = CuerpoString.Replace("##Estado##", Estados.Trim()).Replace("##Estado##".ToLower(), Estados.Trim()).Replace("##Estado##".ToUpper(), Estados.Trim());
            CuerpoString = CuerpoString.Replace("##Descripcion##", Descripcion.Trim()).Replace("##Descripcion##".ToLower(), Descripcion.Trim()).Replace("##Descripcion##".ToUpper(), Descripcion.Trim());
            return CuerpoString;
        }


        /// <summary>
        /// Envio de mail de pago exitoso, debito automatico
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombrePlan"></param>
        /// <param name="NombreSucursal"></param>
        /// <param name="FechaInicio"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Pago_Exitoso_debito(string NombreCliente, string CorreoCliente, string NombrePlan, string NombreSucursal, int cdgimnasio)
        {
            // Automatic-debit payment-success body. It reads the same "Pago Exitoso" template as
            // Cuerpo_Correo_Pago_Exitoso but takes no date, so a ##FechaInicio## token in that
            // template stays in the output.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            NombrePlan = System.Web.HttpUtility.HtmlEncode(NombrePlan);
            NombreSucursal = System.Web.HttpUtility.HtmlEncode(NombreSucursal);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Pago Exitoso", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            CuerpoString = CuerpoString.Replace("##NombrePlan##", NombrePlan.Trim()).Replace("##NombrePlan##".ToLower(), NombrePlan.Trim()).Replace("##NombrePlan##".ToUpper(), NombrePlan.Trim());
            CuerpoString = CuerpoString.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());           
            return CuerpoString;
        }

        /// <summary>
        /// Envio de mail de pago fallido, debito autoamtico
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Pago_Fallido_debitoaut(string NombreCliente, string CorreoCliente, int cdgimnasio)
        {
            // Automatic-debit failed-payment body: the same template and placeholders as
            // Cuerpo_Correo_Pago_Fallido, so both give the same text.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Pago Fallido", cdgimnasio);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            return CuerpoString;
        }


        /// <summary>
        /// Envio de mail de cobro debito automatico
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_Cobro_Debito(string NombreCliente, string CorreoCliente, int Estado, int cdgimnasio, string Descripcion)
        {
            // Automatic-debit charge body from the "Inscripcion cobro debito" template, with the
            // same four placeholders as the enrollment body, including the status text from
            // EstadosBll.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            Descripcion = System.Web.HttpUtility.HtmlEncode(Descripcion);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Inscripcion cobro debito", cdgimnasio);
            EstBll = new EstadosBll(cdgimnasio);
            var Estados = EstBll.obtenerDescripcionEstado(Estado);
            CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
            CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
            CuerpoString = CuerpoString.Replace("##Estado##", Estados.Trim()).Replace("##Estado##".ToLower(), Estados.Trim()).Replace("##Estado##".ToUpper(), Estados.Trim());
            CuerpoString = CuerpoString.Replace("##Descripcion##", Descripcion.Trim()).Replace("##Descripcion##".ToLower(), Descripcion.Trim()).Replace("##Descripcion##".ToUpper(), Descripcion.Trim());
            return CuerpoString;
        }

        /// <summary>
        /// Envio de correo electronico al cliente para realizar su consetimiento en el registro biometrico
        /// </summary>
        /// <param name="clientName">Nombre del cliente a quien se le avisa el registro biometrico exitoso</param>
        /// <param name="gymId">Id del gimnasio</param>
        /// <param name="consentLink">Link del consentimiento medico a diligenciar por el cliente</param>
        /// <returns>Mensaje de envio de correo electronico en una cadena</returns>
        public string Body_Mail_Biometric_Register(string clientName, int gymId, string consentLink) 
        {
            // Body asking a client to give consent after biometric registration, from the
            // "Registro Biometrico" template.
            try
            {
                fcBll = new FormatoCorreoBll(gymId);
                var bodyString = fcBll.GetCuerpoFormato("Registro Biometrico", gymId);
                clientName = System.Web.HttpUtility.HtmlEncode(clientName);

                // The null check matters here because the link is trimmed below; without it a
                // missing link would throw instead of leaving the placeholder empty.
                if (consentLink == null)
                {
                    consentLink = "";
                }

                bodyString = bodyString.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                bodyString = bodyString.Replace("##ConsentimientoInformado##", consentLink.Trim()).Replace("##ConsentimientoInformado##".ToLower(), consentLink.Trim()).Replace("##ConsentimientoInformado##".ToUpper(), consentLink.Trim());

                return bodyString;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Envio de mail de pago exitoso web
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombrePlan"></param>
        /// <param name="NombreSucursal"></param>
        /// <param name="FechaInicio"></param>
        /// <param name="cdgimnasio"></param>
        public string Body_Mail_Web_Successfull_Pay(string clientName, string clientMail, string branchName, string planName, string startDate,
            string contract, string planType, string inscriptionValue, string userName, string clientId, string pdfContract, int gymId, string key)
        {
            // Web payment-success body with plan, contract and login details. Any exception,
            // including a null template or a null value that is trimmed, makes it return an empty
            // string instead of throwing.
            try
            {
                fcBll = new FormatoCorreoBll(gymId);
                var bodyString = fcBll.GetCuerpoFormato("Pago Exitoso Web", gymId);
                clientName = System.Web.HttpUtility.HtmlEncode(clientName);
                clientMail = System.Web.HttpUtility.HtmlEncode(clientMail);
                branchName = System.Web.HttpUtility.HtmlEncode(branchName);
                planName = System.Web.HttpUtility.HtmlEncode(planName);
                startDate = System.Web.HttpUtility.HtmlEncode(startDate);
                contract = System.Web.HttpUtility.HtmlEncode(contract);
                planType = System.Web.HttpUtility.HtmlEncode(planType);
                inscriptionValue = System.Web.HttpUtility.HtmlEncode(inscriptionValue);
                userName = System.Web.HttpUtility.HtmlEncode(userName);
                // Only the optional values get null replaced by empty text; client name, e-mail,
                // branch, plan, user name and client id are trimmed without a check, so a null
                // among them ends in the catch.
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
                bodyString = bodyString.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                bodyString = bodyString.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                bodyString = bodyString.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                bodyString = bodyString.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                bodyString = bodyString.Replace("##FechaInicio##", startDate.Trim()).Replace("##FechaInicio##".ToLower(), startDate.Trim()).Replace("##FechaInicio##".ToUpper(), startDate.Trim());
                bodyString = bodyString.Replace("##Contrato##", contract.Trim()).Replace("##Contrato##".ToLower(), contract.Trim()).Replace("##Contrato##".ToUpper(), contract.Trim());
                bodyString = bodyString.Replace("##TipoPlan##", planType.Trim()).Replace("##TipoPlan##".ToLower(), planType.Trim()).Replace("##TipoPlan##".ToUpper(), planType.Trim());
                bodyString = bodyString.Replace("##ValorInscripcion##", inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToLower(), inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToUpper(), inscriptionValue.Trim());
                // The client's plan history decides whether login details are shown; the history
                // is read for the same client id that may also be written into the ##Clave##
                // placeholder.
                PlanesUsuarioBll usrPlanesB = new PlanesUsuarioBll(gymId);
                List<object> planesLst = new List<object>();
                planesLst = usrPlanesB.GetHistorialPlanes(clientId, gymId);
                // More than one plan record means the client already has an account, so the user
                // name and key placeholders are blanked. With exactly one record, or none, they
                // get the user name and the client id.
                if (planesLst.Count > 1)
                {
                    bodyString = bodyString.Replace("##NombreUsuario##", "").Replace("##NombreUsuario##".ToLower(), "").Replace("##NombreUsuario##".ToUpper(), "");
                    bodyString = bodyString.Replace("##Clave##", "").Replace("##Clave##".ToLower(), "").Replace("##Clave##".ToUpper(), "");
                }
                else
                {
                    bodyString = bodyString.Replace("##NombreUsuario##", userName.Trim()).Replace("##NombreUsuario##".ToLower(), userName.Trim()).Replace("##NombreUsuario##".ToUpper(), userName.Trim());
                    bodyString = bodyString.Replace("##Clave##", clientId.Trim()).Replace("##Clave##".ToLower(), clientId.Trim()).Replace("##Clave##".ToUpper(), clientId.Trim());
                }
                // The PDF contract value is inserted without HTML encoding, so it can carry markup
                // such as a link as given.
                bodyString = bodyString.Replace("##ContratoPDF##", pdfContract.Trim()).Replace("##ContratoPDF##".ToLower(), pdfContract.Trim()).Replace("##ContratoPDF##".ToUpper(), pdfContract.Trim());
                return bodyString;
            }
            catch (Exception)
            {
                // Every failure gives an empty body, so callers must treat empty text as "not
                // built" rather than as a valid message.
                return "";
            }
        }

        /// <summary>
        /// Envio de mail de pago exitoso web
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombrePlan"></param>
        /// <param name="NombreSucursal"></param>
        /// <param name="FechaInicio"></param>
        /// <param name="cdgimnasio"></param>
        public string Body_Mail_Web(string clientName, string clientMail, string branchName, string planName, string startDate, 
            string contract, string planType, string inscriptionValue, string userName, string clientId, string pdfContract, int gymId, string key)
        {
            // Web payment body like Body_Mail_Web_Successfull_Pay, but it falls back to built-in
            // HTML when the gym template is empty or only whitespace.
            try
            {
                fcBll = new FormatoCorreoBll(gymId);
                var bodyString = fcBll.GetCuerpoFormato("Pago Exitoso Web", gymId);
                clientName = System.Web.HttpUtility.HtmlEncode(clientName);
                clientMail = System.Web.HttpUtility.HtmlEncode(clientMail);
                branchName = System.Web.HttpUtility.HtmlEncode(branchName);
                planName = System.Web.HttpUtility.HtmlEncode(planName);
                startDate = System.Web.HttpUtility.HtmlEncode(startDate);
                contract = System.Web.HttpUtility.HtmlEncode(contract);
                planType = System.Web.HttpUtility.HtmlEncode(planType);
                inscriptionValue = System.Web.HttpUtility.HtmlEncode(inscriptionValue);
                userName = System.Web.HttpUtility.HtmlEncode(userName);
                // The null-coalescing runs after encoding, so these three values are empty text
                // whenever they are null at this point, which both branches below need because
                // they trim them.
                contract = contract ?? "";
                startDate = startDate ?? "";
                planType = planType ?? "";
                // A null template throws on Trim and ends in the catch with an empty result; only
                // a whitespace-only or empty template reaches the built-in branch.
                if (bodyString.Trim() != string.Empty)
                {
                    if (inscriptionValue == null)
                    {
                        inscriptionValue = "";
                    }
                    if (pdfContract == null)
                    {
                        pdfContract = "";
                    }
                    bodyString = bodyString.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    bodyString = bodyString.Replace("##CorreoCliente##", clientMail.Trim()).Replace("##CorreoCliente##".ToLower(), clientMail.Trim()).Replace("##CorreoCliente##".ToUpper(), clientMail.Trim());
                    bodyString = bodyString.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    bodyString = bodyString.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                    bodyString = bodyString.Replace("##FechaInicio##", startDate.Trim()).Replace("##FechaInicio##".ToLower(), startDate.Trim()).Replace("##FechaInicio##".ToUpper(), startDate.Trim());
                    bodyString = bodyString.Replace("##Contrato##", contract.Trim()).Replace("##Contrato##".ToLower(), contract.Trim()).Replace("##Contrato##".ToUpper(), contract.Trim());
                    bodyString = bodyString.Replace("##TipoPlan##", planType.Trim()).Replace("##TipoPlan##".ToLower(), planType.Trim()).Replace("##TipoPlan##".ToUpper(), planType.Trim());
                    bodyString = bodyString.Replace("##ValorInscripcion##", inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToLower(), inscriptionValue.Trim()).Replace("##ValorInscripcion##".ToUpper(), inscriptionValue.Trim());
                    PlanesUsuarioBll usrPlanesB = new PlanesUsuarioBll(gymId);
                    List<object> planesLst = new List<object>();
                    planesLst = usrPlanesB.GetHistorialPlanes(clientId, gymId);
                    if (planesLst.Count > 1)
                    {
                        bodyString = bodyString.Replace("##NombreUsuario##", "").Replace("##NombreUsuario##".ToLower(), "").Replace("##NombreUsuario##".ToUpper(), "");
                        bodyString = bodyString.Replace("##Clave##", "").Replace("##Clave##".ToLower(), "").Replace("##Clave##".ToUpper(), "");
                    }
                    else
                    {
                        bodyString = bodyString.Replace("##NombreUsuario##", userName.Trim()).Replace("##NombreUsuario##".ToLower(), userName.Trim()).Replace("##NombreUsuario##".ToUpper(), userName.Trim());
                        bodyString = bodyString.Replace("##Clave##", clientId.Trim()).Replace("##Clave##".ToLower(), clientId.Trim()).Replace("##Clave##".ToUpper(), clientId.Trim());
                    }
                    bodyString = bodyString.Replace("##ContratoPDF##", pdfContract.Trim()).Replace("##ContratoPDF##".ToLower(), pdfContract.Trim()).Replace("##ContratoPDF##".ToUpper(), pdfContract.Trim());
                    return bodyString;
                }
                else
                {
                    // Built-in body with its own placeholders; it lists plan, plan type, start
                    // date, branch and contract, but has no e-mail, fee, login or PDF fields and
                    // reads no plan history.
                    bodyString = "<P>Hola ##NombreCliente## tu pago fue exitoso.</P>\r\n                        " +
                        "<P> Plan adquirido: ##NombrePlan## \r\n                        " +
                        "<p> Tipo de plan: ##TipoPlan## \r\n                        " +
                        "<P> Fecha de inicio: ##FechaInicio## \r\n                        " +
                        "<P> Sucursal: ##NombreSucursal## \r\n                        " +
                        "<P> &nbsp; Contrato: ##Contrato##</P>" + "<IMG alt='' src='https://app.vendor.example/NorriVo/images/ModuloComercial/136/logo.png' width=255 height=127>\r\n                        " +
                        "<P ></P > ";
                    // The built-in text is filled with the same three-casing replacement as
                    // templates, so only the six placeholders it contains get values.
                    bodyString = bodyString.Replace("##NombreCliente##", clientName.Trim()).Replace("##NombreCliente##".ToLower(), clientName.Trim()).Replace("##NombreCliente##".ToUpper(), clientName.Trim());
                    bodyString = bodyString.Replace("##NombreSucursal##", branchName.Trim()).Replace("##NombreSucursal##".ToLower(), branchName.Trim()).Replace("##NombreSucursal##".ToUpper(), branchName.Trim());
                    bodyString = bodyString.Replace("##NombrePlan##", planName.Trim()).Replace("##NombrePlan##".ToLower(), planName.Trim()).Replace("##NombrePlan##".ToUpper(), planName.Trim());
                    bodyString = bodyString.Replace("##FechaInicio##", startDate.Trim()).Replace("##FechaInicio##".ToLower(), startDate.Trim()).Replace("##FechaInicio##".ToUpper(), startDate.Trim());
                    bodyString = bodyString.Replace("##Contrato##", contract.Trim()).Replace("##Contrato##".ToLower(), contract.Trim()).Replace("##Contrato##".ToUpper(), contract.Trim());
                    bodyString = bodyString.Replace("##TipoPlan##", planType.Trim()).Replace("##TipoPlan##".ToLower(), planType.Trim()).Replace("##TipoPlan##".ToUpper(), planType.Trim());
                    return bodyString;
                }
                
            }
            catch (Exception)
            {
                // As in the other web variant, any exception produces an empty body instead of
                // reaching the caller.
                return "";
            }
        }    


        /// <summary>
        /// Envio de mail de cancelacion de cita medica
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="NombreDelMedico"></param>
        /// <param name="FechaCitaMedica"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_CancelaCita(string NombreCliente, string CorreoCliente, string NombreDelMedico, DateTime FechaCitaMedica, int cdgimnasio)
        {
            // Appointment-cancellation body from the "Cancelacion Cita Medica" template, with a
            // one-sentence built-in text when the template is null or empty.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            CorreoCliente = System.Web.HttpUtility.HtmlEncode(CorreoCliente);
            NombreDelMedico = System.Web.HttpUtility.HtmlEncode(NombreDelMedico);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Cancelacion Cita Medica", cdgimnasio);
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##CorreoCliente##", CorreoCliente.Trim()).Replace("##CorreoCliente##".ToLower(), CorreoCliente.Trim()).Replace("##CorreoCliente##".ToUpper(), CorreoCliente.Trim());
                // Like the booking body, the appointment time uses the culture's general DateTime
                // format, which includes the hour.
                CuerpoString = CuerpoString.Replace("##FechaCitaMedica##", FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToLower(), FechaCitaMedica.ToString()).Replace("##FechaCitaMedica##".ToUpper(), FechaCitaMedica.ToString());
                CuerpoString = CuerpoString.Replace("##NombreDelMedico##", NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToLower(), NombreDelMedico.Trim()).Replace("##NombreDelMedico##".ToUpper(), NombreDelMedico.Trim());
            }
            else
            {
                CuerpoString = "Su cita ha sido cancelada.";
            }

            return CuerpoString;
        }



        /// <summary>
        /// Envio de mail de reserva de clase
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="CorreoCliente"></param>
        /// <param name="cdgimnasio"></param>
        public string Cuerpo_Correo_ReservaClase(string NombreCliente, string CorreoCliente, DateTime FechaReserva, string nombreClase, string HoraInicio, string HoraFin, int cdgimnasio, string instructor, string sede)
        {
            // Class-booking body from the "Reserva Clase" template, with class, date, times,
            // instructor and branch.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            nombreClase = System.Web.HttpUtility.HtmlEncode(nombreClase);
            instructor = System.Web.HttpUtility.HtmlEncode(instructor);
            sede = System.Web.HttpUtility.HtmlEncode(sede);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Reserva Clase", cdgimnasio);
            // The start and end values must contain a 'T' and everything after it is kept: a value
            // whose part after 'T' is 08:00:00 gives "08:00:00". A value without 'T' throws
            // IndexOutOfRangeException.
            HoraInicio = HoraInicio.Trim().Split('T')[1];
            HoraFin = HoraFin.Trim().Split('T')[1];
            // Only a null template selects the built-in text; an empty one goes through the
            // replacements and stays empty.
            if (CuerpoString != null)
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##NombreClase##", nombreClase.Trim()).Replace("##NombreClase##".ToLower(), nombreClase.Trim()).Replace("##NombreClase##".ToUpper(), nombreClase.Trim());
                CuerpoString = CuerpoString.Replace("##FechaClase##", FechaReserva.ToShortDateString().Trim()).Replace("##FechaClase##".ToLower(), FechaReserva.ToShortDateString().Trim()).Replace("##FechaClase##".ToUpper(), FechaReserva.ToShortDateString().Trim());
                CuerpoString = CuerpoString.Replace("##HoraInicio##", HoraInicio.Trim()).Replace("##HoraInicio##".ToLower(), HoraInicio.Trim()).Replace("##HoraInicio##".ToUpper(), HoraInicio.Trim());
                CuerpoString = CuerpoString.Replace("##HoraFin##", HoraFin.Trim()).Replace("##HoraFin##".ToLower(), HoraFin.Trim()).Replace("##HoraFin##".ToUpper(), HoraFin.Trim());
                CuerpoString = CuerpoString.Replace("##Instructor##", instructor.Trim()).Replace("##Instructor##".ToLower(), instructor.Trim()).Replace("##Instructor##".ToUpper(), instructor.Trim());
                CuerpoString = CuerpoString.Replace("##Sede##", sede.Trim()).Replace("##Sede##".ToLower(), sede.Trim()).Replace("##Sede##".ToUpper(), sede.Trim());
            }
            else
            {
                // Built-in Spanish text with class, date, times and branch; the instructor is not
                // included in this branch.
                CuerpoString = "Cordial saludo, <br/> <br/> Ha realizado una reserva para la clase: <b>" + nombreClase + "</b><br/> <b>Fecha: </b> " + FechaReserva.ToShortDateString() + "<br/> <b>Hora inicio:</b> " + HoraInicio + "<br/> <b>Hora Fin:</b> " + HoraFin + "<br/> <b>Sede:</b> " + sede + "<br/> Por favor no responder este email, es informativo.";
            }

            return CuerpoString;
        }

        /// <summary>
        /// Cuerpo para doble factor de autenticación en la aplicación móvil
        /// </summary>
        /// <param name="NombreCliente"></param>
        /// <param name="IdRegistro"></param>
        /// <returns></returns>
        public string Cuerpo_Correo_DobleFactorAutenticacion(string NombreCliente, string documento, int IdMail, int cdgimnasio, string codigoAleatorio)
        {
            // Body carrying a two-factor code for the mobile app, built the same way as the
            // password-recovery body, with the code inserted without encoding.
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Doble factor de autenticación en la aplicación móvil", cdgimnasio);
           
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##CodigoVerificacion##", codigoAleatorio).Replace("##CodigoVerificacion##".ToLower(), codigoAleatorio).Replace("##CodigoVerificacion##".ToUpper(), codigoAleatorio);
            }
            else
            {
                CuerpoString = "<p>Hola " + NombreCliente + "</p>";
                CuerpoString = CuerpoString + "<p>Has solicitado un código de doble factor de autenticación, con este código " + codigoAleatorio + " puedes ingresar en la app movil.</p>";
            }
            return CuerpoString;
        }

        /// <summary>
        /// Builds a freeze-request notice for the client and returns a two-item array: index 0 is
        /// the HTML body and index 1 the subject line.
        /// </summary>
        public string[] Cuerpo_Correo_CongelacionCliente(string NombreCliente, string nombrePlan, string fechaInicio,
            string fechaFinal, string motivoUsuario, string nombreDocumento, string nombreGimnasio, int IdMail, int cdgimnasio)
        {
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Solicitud de congelación de plan en la app móvil para el cliente", cdgimnasio);
            // Both items start empty, and both branches below overwrite them, so the caller always
            // gets a body and a subject.
            string[] arregloCongelacion = new string[2]{ "", ""};
            // The subject is built before the values are encoded, so it holds the plain client and
            // gym names; moving this line below the encoding would put entities such as "&amp;"
            // into the subject.
            string asunto = "Nueva solicitud de congelación #" + IdMail + " - " + NombreCliente + " - " + nombreGimnasio ;
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            nombrePlan = System.Web.HttpUtility.HtmlEncode(nombrePlan);
            fechaInicio = System.Web.HttpUtility.HtmlEncode(fechaInicio);
            fechaFinal = System.Web.HttpUtility.HtmlEncode(fechaFinal);
            motivoUsuario = System.Web.HttpUtility.HtmlEncode(motivoUsuario);
            nombreDocumento = System.Web.HttpUtility.HtmlEncode(nombreDocumento);
            nombreGimnasio = System.Web.HttpUtility.HtmlEncode(nombreGimnasio);
            // Apart from the client name, these values are inserted without Trim, so any
            // surrounding spaces stay in the body.
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##NombrePlan##", nombrePlan).Replace("##NombrePlan##".ToLower(), nombrePlan).Replace("##NombrePlan##".ToUpper(), nombrePlan);
                CuerpoString = CuerpoString.Replace("##FechaInicio##", fechaInicio).Replace("##FechaInicio##".ToLower(), fechaInicio).Replace("##FechaInicio##".ToUpper(), fechaInicio);
                CuerpoString = CuerpoString.Replace("##FechaFin##", fechaFinal).Replace("##FechaFin##".ToLower(), fechaFinal).Replace("##FechaFin##".ToUpper(), fechaFinal);
                CuerpoString = CuerpoString.Replace("##MotivoUsuario##", motivoUsuario).Replace("##MotivoUsuario##".ToLower(), motivoUsuario).Replace("##MotivoUsuario##".ToUpper(), motivoUsuario);
                CuerpoString = CuerpoString.Replace("##NombreDocumento##", nombreDocumento).Replace("##NombreDocumento##".ToLower(), nombreDocumento).Replace("##NombreDocumento##".ToUpper(), nombreDocumento);
                CuerpoString = CuerpoString.Replace("##NombreGimnasio##", nombreGimnasio).Replace("##NombreGimnasio##".ToLower(), nombreGimnasio).Replace("##NombreGimnasio##".ToUpper(), nombreGimnasio);
                arregloCongelacion[0] = CuerpoString;
                arregloCongelacion[1] = asunto;
            }
            else
            {
                // Built-in body: a heading line with the mail id, client and gym, then one
                // paragraph per placeholder, filled by the same replacements used for a template.
                CuerpoString = CuerpoString + "<p>Nueva solicitud de congelación # " + IdMail + " - " + NombreCliente + " - " + nombreGimnasio + ".</p>";
                CuerpoString += "<p>##NombrePlan##</p>";
                CuerpoString += "<p>##FechaInicio##</p>";
                CuerpoString += "<p>##FechaFin##</p>";
                CuerpoString += "<p>##MotivoUsuario##</p>";
                CuerpoString += "<p>##NombreDocumento##</p>";
                CuerpoString += "<p>##NombreGimnasio##</p>";
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##NombrePlan##", nombrePlan).Replace("##NombrePlan##".ToLower(), nombrePlan).Replace("##NombrePlan##".ToUpper(), nombrePlan);
                CuerpoString = CuerpoString.Replace("##FechaInicio##", fechaInicio).Replace("##FechaInicio##".ToLower(), fechaInicio).Replace("##FechaInicio##".ToUpper(), fechaInicio);
                CuerpoString = CuerpoString.Replace("##FechaFin##", fechaFinal).Replace("##FechaFin##".ToLower(), fechaFinal).Replace("##FechaFin##".ToUpper(), fechaFinal);
                CuerpoString = CuerpoString.Replace("##MotivoUsuario##", motivoUsuario).Replace("##MotivoUsuario##".ToLower(), motivoUsuario).Replace("##MotivoUsuario##".ToUpper(), motivoUsuario);
                CuerpoString = CuerpoString.Replace("##NombreDocumento##", nombreDocumento).Replace("##NombreDocumento##".ToLower(), nombreDocumento).Replace("##NombreDocumento##".ToUpper(), nombreDocumento);
                CuerpoString = CuerpoString.Replace("##NombreGimnasio##", nombreGimnasio).Replace("##NombreGimnasio##".ToLower(), nombreGimnasio).Replace("##NombreGimnasio##".ToUpper(), nombreGimnasio);
                arregloCongelacion[0] = CuerpoString;
                arregloCongelacion[1] = asunto;
            }
            // Index 0 holds the body and index 1 the subject, the order the caller must read them
            // in.
            return arregloCongelacion;
        }

        /// <summary>
        /// Employee-facing variant of the freeze notice, from its own template; it also takes the
        /// employee's name, which only the built-in body uses.
        /// </summary>
        public string[] Cuerpo_Correo_CongelacionEmpleado(string NombreCliente, string nombrePlan, string fechaInicio,
            string fechaFinal, string motivoUsuario, string nombreDocumento, string nombreGimnasio, int IdMail, int cdgimnasio, string empleado)
        {
            fcBll = new FormatoCorreoBll(cdgimnasio);
            var CuerpoString = fcBll.GetCuerpoFormato("Solicitud de congelación de plan en la app móvil para el empleado", cdgimnasio);
            string[] arregloCongelacion = new string[2] { "", "" };
            // As in the client variant, the subject is built from unencoded names and names the
            // client, not the employee.
            string asunto = "Nueva solicitud de congelación #" + IdMail + " - " + NombreCliente + " - " + nombreGimnasio;
            NombreCliente = System.Web.HttpUtility.HtmlEncode(NombreCliente);
            nombrePlan = System.Web.HttpUtility.HtmlEncode(nombrePlan);
            fechaInicio = System.Web.HttpUtility.HtmlEncode(fechaInicio);
            fechaFinal = System.Web.HttpUtility.HtmlEncode(fechaFinal);
            motivoUsuario = System.Web.HttpUtility.HtmlEncode(motivoUsuario);
            nombreDocumento = System.Web.HttpUtility.HtmlEncode(nombreDocumento);
            nombreGimnasio = System.Web.HttpUtility.HtmlEncode(nombreGimnasio);
            empleado = System.Web.HttpUtility.HtmlEncode(empleado);
            if (!string.IsNullOrEmpty(CuerpoString))
            {
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##NombrePlan##", nombrePlan).Replace("##NombrePlan##".ToLower(), nombrePlan).Replace("##NombrePlan##".ToUpper(), nombrePlan);
                CuerpoString = CuerpoString.Replace("##FechaInicio##", fechaInicio).Replace("##FechaInicio##".ToLower(), fechaInicio).Replace("##FechaInicio##".ToUpper(), fechaInicio);
                CuerpoString = CuerpoString.Replace("##FechaFin##", fechaFinal).Replace("##FechaFin##".ToLower(), fechaFinal).Replace("##FechaFin##".ToUpper(), fechaFinal);
                CuerpoString = CuerpoString.Replace("##MotivoUsuario##", motivoUsuario).Replace("##MotivoUsuario##".ToLower(), motivoUsuario).Replace("##MotivoUsuario##".ToUpper(), motivoUsuario);
                CuerpoString = CuerpoString.Replace("##NombreDocumento##", nombreDocumento).Replace("##NombreDocumento##".ToLower(), nombreDocumento).Replace("##NombreDocumento##".ToUpper(), nombreDocumento);
                CuerpoString = CuerpoString.Replace("##NombreGimnasio##", nombreGimnasio).Replace("##NombreGimnasio##".ToLower(), nombreGimnasio).Replace("##NombreGimnasio##".ToUpper(), nombreGimnasio);
                arregloCongelacion[0] = CuerpoString;
                arregloCongelacion[1] = asunto;
            }
            else
            {
                // The built-in heading names the employee where the client variant names the
                // client; the paragraphs that follow are the same.
                CuerpoString = CuerpoString + "<p>Nueva solicitud de congelación # " + IdMail + " - " + empleado + " - " + nombreGimnasio + ".</p>";
                CuerpoString += "<p>##NombrePlan##</p>";
                CuerpoString += "<p>##FechaInicio##</p>";
                CuerpoString += "<p>##FechaFin##</p>";
                CuerpoString += "<p>##MotivoUsuario##</p>";
                CuerpoString += "<p>##NombreDocumento##</p>";
                CuerpoString += "<p>##NombreGimnasio##</p>";
                CuerpoString = CuerpoString.Replace("##NombreCliente##", NombreCliente.Trim()).Replace("##NombreCliente##".ToLower(), NombreCliente.Trim()).Replace("##NombreCliente##".ToUpper(), NombreCliente.Trim());
                CuerpoString = CuerpoString.Replace("##NombrePlan##", nombrePlan).Replace("##NombrePlan##".ToLower(), nombrePlan).Replace("##NombrePlan##".ToUpper(), nombrePlan);
                CuerpoString = CuerpoString.Replace("##FechaInicio##", fechaInicio).Replace("##FechaInicio##".ToLower(), fechaInicio).Replace("##FechaInicio##".ToUpper(), fechaInicio);
                CuerpoString = CuerpoString.Replace("##FechaFin##", fechaFinal).Replace("##FechaFin##".ToLower(), fechaFinal).Replace("##FechaFin##".ToUpper(), fechaFinal);
                CuerpoString = CuerpoString.Replace("##MotivoUsuario##", motivoUsuario).Replace("##MotivoUsuario##".ToLower(), motivoUsuario).Replace("##MotivoUsuario##".ToUpper(), motivoUsuario);
                CuerpoString = CuerpoString.Replace("##NombreDocumento##", nombreDocumento).Replace("##NombreDocumento##".ToLower(), nombreDocumento).Replace("##NombreDocumento##".ToUpper(), nombreDocumento);
                CuerpoString = CuerpoString.Replace("##NombreGimnasio##", nombreGimnasio).Replace("##NombreGimnasio##".ToLower(), nombreGimnasio).Replace("##NombreGimnasio##".ToUpper(), nombreGimnasio);
                arregloCongelacion[0] = CuerpoString;
                arregloCongelacion[1] = asunto;
            }
            return arregloCongelacion;
        }
    }
}
