using System;
using System.Linq;
using System.Text;
using System.Web;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Contract texts for the signed-contract pages: the text as HTML, and the signed contracts sent
    /// to the client by mail.
    /// </summary>
    public class ConvertText
    {
        /// <summary>
        /// The contract text as HTML. With encode, the text is plain text: it is HTML-encoded first.
        /// Line breaks (\r\n, \n, \r) become &lt;br /&gt;. Null gives "".
        /// </summary>
        public string ConvertTextToHTML(string text, bool encode)
        {
            if (text == null)
                return "";
            string html = encode ? HttpUtility.HtmlEncode(text) : text;
            return html.Replace("\r\n", "<br />").Replace("\n", "<br />").Replace("\r", "<br />");
        }

        /// <summary>
        /// Sends the signed contracts to the client from the gym's mail (EnvioMail.Enviar_Correo_Desde_Gimnasio),
        /// one mail holding every contract of data.contractList under the company heading. emails holds
        /// one or more addresses separated by ';' or ','. Returns false when there is no address or no
        /// contract, or when the mail is not sent.
        /// </summary>
        public bool SendContracts(int cdgimnasio, eDataGeneralContractsToSend data, string emails, string identification)
        {
            string[] addresses = (emails ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
            if (addresses.Length == 0 || data == null || data.contractList == null || data.contractList.Count == 0)
                return false;

            eCompanyDataToReport company = data.companyData ?? new eCompanyDataToReport();
            StringBuilder body = new StringBuilder();
            body.Append("<div>");
            body.Append("<h2>").Append(HttpUtility.HtmlEncode(company.EMPRESA ?? "")).Append("</h2>");
            if (!string.IsNullOrEmpty(company.NIT))
                body.Append("<p>NIT: ").Append(HttpUtility.HtmlEncode(company.NIT)).Append("</p>");
            foreach (eDataToFillContractReports contract in data.contractList)
            {
                body.Append("<hr /><h3>").Append(HttpUtility.HtmlEncode(contract.Title ?? contract.CONTRATO ?? "")).Append("</h3>");
                body.Append("<p>").Append(HttpUtility.HtmlEncode(contract.NOMBRE ?? "")).Append(" - ")
                    .Append(HttpUtility.HtmlEncode(contract.ID ?? identification ?? "")).Append(" - ")
                    .Append(HttpUtility.HtmlEncode(contract.FECHA ?? "")).Append("</p>");
                body.Append("<div>").Append(contract.TEXTO_CONTRATO ?? "").Append("</div>");
            }
            body.Append("</div>");

            string subject = (company.EMPRESA ?? "").Trim() + " - Contratos firmados " + (identification ?? "").Trim();
            return new EnvioMail().Enviar_Correo_Desde_Gimnasio(cdgimnasio, string.Join(",", addresses), subject, body.ToString());
        }
    }
}
