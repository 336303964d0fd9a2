/*
 * Returns a gym's informed consent text as HTML for the client page. GetInformedConsent checks
 * that the gym exists, loads its consent contract, and throws when the gym, the contract or its
 * text is missing. Otherwise it runs the text through ParseText with markup allowed, which keeps
 * the stored tags, adds non-breaking spaces and ends each line with a br tag.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Text;
using System.IO;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public class Cliente_HistoriaClinica_ConsentimientoInformado : System.Web.UI.Page
    {
        #region --Initialization
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region --Methods

        /// <summary>
        /// Obtiene el consentimiento informado del gimnasio en texto para poder visualizarlo totalmente en la sección
        /// de cliente
        /// </summary>
        /// <param name="gymId"></param>
        /// <returns></returns>
        [WebMethod]
        public static string GetInformedConsent(int gymId)
        {
            GimnasioBll gymBll = new GimnasioBll();
            ContratoBll contractBll = new ContratoBll();
            gim_contrato contractGym = new gim_contrato();

            if (gymBll.ValidateGym(gymId))
            {
                contractGym = contractBll.GetContratoByGymConsentimiento(gymId);
                // A null contract and an empty text are treated alike, so ParseText always
                // receives non-empty text.
                if (contractGym == null || String.IsNullOrEmpty(contractGym.cont_texto))
                {
                    throw new Exception("El Consentimiento Informado no se encontró.");
                }
                return ParseText(contractGym.cont_texto, true);
            }
            else
            {
                throw new Exception("El gimnasio no se encontró.");
            }

        }

        /// <summary>
        /// Each space becomes a space followed by &amp;nbsp;, so runs of spaces survive HTML
        /// whitespace collapsing. Every line, including the last, then gets a br tag. Example: "a
        /// b\nc" becomes "a &amp;nbsp;b&lt;br&gt;c&lt;br&gt;". With allow false, angle brackets and
        /// double quotes are also escaped.
        /// </summary>
        private static string ParseText(string text, Boolean allow)
        {
            StringBuilder sb = new StringBuilder(text);
            sb.Replace(" ", " &nbsp;");
            if (!allow)
            {
                sb.Replace("<", "&lt;");
                sb.Replace(">", "&gt;");
                sb.Replace("\"", "&quot;");
            }
            StringReader reader = new StringReader(sb.ToString());
            StringWriter writer = new StringWriter();
            // Peek returns -1 once no text is left. ReadLine splits on \n, \r or \r\n, so each
            // line ending style gives one br tag.
            while (reader.Peek() > -1)
            {
                string s = reader.ReadLine();
                writer.Write(s + "<br>");
            }

            return writer.GetStringBuilder().ToString();
        }
        #endregion
    }
}
