/*
 * Shapes a mail send request: a function name, an API key, one recipient, a subject, an HTML body,
 * mailbox and package ids, attachments, sender data, and promotional code fields. The emails
 * property holds a single emails object, not a collection.
 */
using System;
using System.Linq;

namespace NorriVo.Core.Entidades
{
    public class eSendMailMR
    {
        public string function { get; set; }
        public string apiKey { get; set; }
        public emails emails { get; set; }
        public string subject { get; set; }
        public string html { get; set; }
        public int mailboxFromId { get; set; }
        public int mailboxReplyId { get; set; }
        public int mailboxReportId { get; set; }
        public int packageId { get; set; }
        /// <summary>
        /// attachments is typed as System.Array, so any array type can be assigned and its element
        /// type is not checked at compile time.
        /// </summary>
        public Array attachments { get; set; }
        public string from { get; set; }
        public string name { get; set; }
        public string Cliente { get; set; }
        public string codigopromocional { get; set; }
        public string descuentocodigopromocional { get; set; }
        public string fechacodigoini { get; set; }
        public string fechafincodigopromocional { get; set; }
    }

    public class emails
    {
        public string name { get; set; }
        public string email { get; set; }
    }
}
