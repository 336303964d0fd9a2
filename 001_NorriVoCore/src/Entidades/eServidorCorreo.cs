/*
 * Holds a gym's mail and messaging settings as plain auto-properties with no logic or validation;
 * other code fills and reads them.
 */
namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// A gym's mail server settings (SMTP, SMS and mailing service), as stored in
    /// gim_servidor_correo.
    /// </summary>
    public class eServidorCorreo
    {
        /// <summary>
        /// Every int and bool member reads 0 or false until assigned, so an unset sc_Puerto or
        /// sc_intLimiteEnvioMasivo can't be told apart from an explicit zero.
        /// </summary>
        public int cdgimnasio { get; set; }
        public string sc_ServidorSMTP { get; set; }
        public int sc_Puerto { get; set; }
        public string sc_Usuario { get; set; }
        public string sc_Password { get; set; }
        public bool sc_bool_modificado { get; set; }
        public string sc_ModCom_confenv_SMS_login { get; set; }
        public string sc_ModCom_confenv_SMS_pwd { get; set; }
        /// <summary>
        /// The Nullable&lt;int&gt; members, here and below, can hold null; reading Value while one
        /// is null throws InvalidOperationException, so callers should check HasValue first.
        /// </summary>
        public System.Nullable<int> sc_ModCom_confenv_SMS_codigopais { get; set; }
        public string sc_ModCom_confenv_MAIL_login { get; set; }
        public string sc_ModCom_confenv_MAIL_pwd { get; set; }
        public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxFromId { get; set; }
        public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxReplyId { get; set; }
        public System.Nullable<int> sc_ModCom_confenv_MAIL_mailboxReportId { get; set; }
        public System.Nullable<int> sc_ModCom_confenv_MAIL_packageId { get; set; }
        public string sc_ModCom_confenv_MAIL_apiKey { get; set; }
        public string sc_ModCom_confenv_MAIL_URL { get; set; }
        public string sc_txtRemitente { get; set; }
        public string bits_replica { get; set; }
        public bool sc_bitInactivo { get; set; }
        public int sc_intPriority { get; set; }
        public int sc_intContEnvios { get; set; }
        public int sc_intLimiteEnvioMasivo { get; set; }
        public System.Nullable<int> int_codigoPFM { get; set; }
    }
}
