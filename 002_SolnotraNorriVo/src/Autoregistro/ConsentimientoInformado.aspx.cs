/*
 * Shows a gym's consent contract on the page. Page_Load takes the gym code from the "Cliente"
 * session object, or else from "Plan_Seleccionado", and sends the visitor back to registration
 * when that code is 0. Otherwise cargarContrato fetches the contract text and runs it through
 * parsetext, which keeps spacing and line breaks visible in HTML, before it goes into
 * lbl_Contrato. Any exception's message is shown in that label instead.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro
{
    public class ConsentimientoInformado : System.Web.UI.Page
    {
        protected Label lbl_Contrato;
        protected LinkButton lnk_Volver;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession _Ses = new ObjSession();
                if (Session["Cliente"] != null)
                    _Ses = (ObjSession)Session["Cliente"];
                else if (Session["Plan_Seleccionado"] != null)
                    _Ses = (ObjSession)Session["Plan_Seleccionado"];

                int cdgimnasio = _Ses.cdgimnasio;

                if (cdgimnasio != 0)
                {
                    cargarContrato(cdgimnasio);
                }
                else
                {
                    // Redirect is called with false, so the response is not ended here and the
                    // return is what stops the method; the incoming id query value is passed back
                    // to registration.
                    Response.Redirect(this.ResolveUrl("~/Autoregistro/Registro.aspx?id=" + Request["id"]), false);
                    return;
                }

            }
            catch (Exception ex)
            {
                lbl_Contrato.Text = ex.Message;
            }
        }

        protected void lnk_Volver_Click(object sender, EventArgs e)
        {
            // Runs on postback and emits a startup script that asks the browser to close the
            // window.
            ClientScript.RegisterStartupScript(typeof(Page), "closePage", "window.close();", true);
        }
        private void cargarContrato(int cdgimnasio)
        {
            ContratoBll objetobll = new ContratoBll(cdgimnasio);
            gim_contrato objeto = new gim_contrato();
            objeto = objetobll.GetContratoByGymConsentimiento(cdgimnasio);
            if (objeto == null)
            {
                // When no contract is configured, a placeholder message is shown instead of
                // failing on a null object.
                objeto = new gim_contrato();
                objeto.cont_texto = "No existe contrato consentimiento configurado";

            }
            lbl_Contrato.Text = parsetext(objeto.cont_texto, true);
        }
        public string parsetext(string text, bool allow)
        {
            StringBuilder myBuilder = new StringBuilder(text);
            // Each space (outside markup tags when allow is true) becomes " &nbsp;" so runs of spaces
            // survive HTML whitespace collapsing; "a  b" becomes "a &nbsp; &nbsp;b".
            if (allow)
                myBuilder = new StringBuilder(espaciosFueraDeEtiquetas(myBuilder.ToString()));
            else
                myBuilder.Replace(" ", " &nbsp;");

            // Escaping runs after the space step, and " &nbsp;" contains no angle brackets or
            // quotes, so the entities it added stay intact.
            if (allow == false)
            {
                myBuilder.Replace("<", "&lt;");
                myBuilder.Replace(">", "&gt;");
                myBuilder.Replace("\"", "&quot;");
            }
            StringReader reader = new StringReader(myBuilder.ToString());
            StringWriter writer = new StringWriter();
            // Every line, the last one included, gets "<br>" appended, so "a\nb" becomes
            // "a<br>b<br>"; empty text gives an empty result.
            while (reader.Peek() > -1)
            {
                string s = reader.ReadLine();
                writer.Write(s + "<br>");
            }
            return writer.GetStringBuilder().ToString();
        }
        private static string espaciosFueraDeEtiquetas(string text)
        {
            StringBuilder sb = new StringBuilder();
            bool enEtiqueta = false;
            // Spaces between '<' and the next '>' are kept as they are, so tag attributes stay
            // intact: "<b id=x> y" becomes "<b id=x> &nbsp;y".
            foreach (char c in text)
            {
                if (c == '<') enEtiqueta = true;
                else if (c == '>') enEtiqueta = false;
                sb.Append(c == ' ' && !enEtiqueta ? " &nbsp;" : c.ToString());
            }
            return sb.ToString();
        }
    }
}
