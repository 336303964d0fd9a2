using System;
using System.IO;
using System.Net.Mail;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Sends an HTML e-mail with up to two attachments through the gym's own mail server
    /// (gim_servidor_correo), as EnvioMail.Enviar_Correo_Desde_Gimnasio does for plain mails: first
    /// without SSL, then again with SSL if that fails.
    /// </summary>
    public class SendMail
    {
        /// <summary>
        /// True when the mail was sent. False when the gym has no mail server or both attempts
        /// fail. A null or empty attachment is left out.
        /// </summary>
        public bool SendMailFromGym(int cdgimnasio, string to, string subject, string body, byte[] attachment, string attachmentName, byte[] attachment2 = null, string attachmentName2 = null)
        {
            gim_servidor_correo servidor = new ServidorCorreoBll(cdgimnasio).GetServidorByIdGimnasio(cdgimnasio);
            if (servidor == null)
                return false;

            string nombreGimnasio = "Gimnasio Virtual";
            gim_gimnasio gimnasio = new GimnasioBll(cdgimnasio).GetGymById(cdgimnasio);
            if (gimnasio != null && gimnasio.gim_nombre_gimnasio != null)
                nombreGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

            foreach (bool ssl in new[] { false, true })
            {
                try
                {
                    using (MailMessage mail = new MailMessage())
                    using (SmtpClient smtp = new SmtpClient(servidor.sc_ServidorSMTP))
                    {
                        mail.From = new MailAddress(servidor.sc_Usuario, nombreGimnasio);
                        mail.To.Add(to);
                        mail.Subject = subject;
                        mail.Body = body;
                        mail.IsBodyHtml = true;
                        if (attachment != null && attachment.Length > 0)
                            mail.Attachments.Add(new Attachment(new MemoryStream(attachment), attachmentName));
                        if (attachment2 != null && attachment2.Length > 0)
                            mail.Attachments.Add(new Attachment(new MemoryStream(attachment2), attachmentName2));
                        smtp.Port = servidor.sc_Puerto;
                        smtp.EnableSsl = ssl;
                        smtp.Credentials = new System.Net.NetworkCredential(servidor.sc_Usuario, servidor.sc_Password);
                        smtp.Send(mail);
                        return true;
                    }
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the gym's message template (gim_ModCom_plantillasMsg by its code: the description as
        /// subject, the template's content as HTML body) to one address as a test, through the
        /// SendGrid v3 mail API configured on the gym's mail server (sc_ModCom_confenv_MAIL_URL and
        /// sc_ModCom_confenv_MAIL_apiKey), from the server's user. True when SendGrid accepts it;
        /// false when the gym has no mail server or the template does not exist.
        /// </summary>
        public async Task<bool> SendTestMailSendGrid(int cdgimnasio, string to, int templateId)
        {
            gim_servidor_correo servidor = new ServidorCorreoBll(cdgimnasio).GetServidorByIdGimnasio(cdgimnasio);
            if (servidor == null)
                return false;
            gim_ModCom_plantillasMsg plantilla = new ModComPlantillasMsgBll(cdgimnasio).GetById(templateId);
            if (plantilla == null)
                return false;

            var message = new
            {
                personalizations = new[] { new { to = new[] { new { email = to } } } },
                from = new { email = servidor.sc_Usuario },
                subject = plantilla.ModCom_plant_descripcion,
                content = new[] { new { type = "text/html", value = plantilla.ModCom_plant_archivo } }
            };
            using (HttpClient client = new HttpClient())
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, servidor.sc_ModCom_confenv_MAIL_URL.TrimEnd('/') + "/v3/mail/send"))
            {
                request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + servidor.sc_ModCom_confenv_MAIL_apiKey);
                request.Content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    return response.IsSuccessStatusCode;
                }
            }
        }
    }
}
