using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Text;
using System.IO;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Terminos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession _objSession = new ObjSession();

                // A "Cliente" session entry is checked before "Plan_Seleccionado". If neither is
                // set, the new ObjSession's cdgimnasio is used, and a zero there sends the visitor
                // back to registration.
                if (Session["Cliente"] != null)
                    _objSession = (ObjSession)Session["Cliente"];
                else if (Session["Plan_Seleccionado"] != null)
                    _objSession = (ObjSession)Session["Plan_Seleccionado"];

                int cdgimnasio = _objSession.cdgimnasio;

                if (cdgimnasio != 0) 
                {
                    cargarContrato(cdgimnasio);
                }
                else
                {
                    // false keeps the thread from being aborted, and the return ends Page_Load.
                    // The incoming id is passed on to Registro.aspx.
                    Response.Redirect(this.ResolveUrl("~/Autoregistro/Registro.aspx" + "?id=" + Request["id"]), false);
                    return;
                }
            }
            catch (Exception ex)
            {

                // The exception message is shown in place of the contract text.
                lbl_Contrato.Text = ex.Message;
            }
        }

        protected void lnk_Volver_Click(object sender, EventArgs e)
        {
            // This only closes a window the browser allows scripts to close.
            ClientScript.RegisterStartupScript(typeof(Page), "closePage", "window.close();", true);
        }

        /// <summary>
        /// Muestra el texto del contrato
        /// </summary>
        private void cargarContrato(int cdgimnasio)
        {
                ContratoBll _ContratoBll = new ContratoBll(cdgimnasio);
                gim_contrato _contratoGral = new gim_contrato();

                _contratoGral = _ContratoBll.GetContratoByGym(cdgimnasio);
                if (_contratoGral == null)
                {
                    // With no contract stored for the gym, this message is shown instead.
                    _contratoGral = new gim_contrato();
                    _contratoGral.cont_texto = "No existe contrato general configurado";
                }

                //parse texto:
                lbl_Contrato.Text = parsetext(_contratoGral.cont_texto, true);
            
        }

        //parse texto util para el texto de contrato. 
        public string parsetext(string text, bool allow){
            // Each space becomes " &nbsp;", so runs of spaces still show in HTML. For example,
            // three spaces become " &nbsp; &nbsp; &nbsp;". A null text makes this builder empty,
            // and the method then returns "".
            StringBuilder builder = new StringBuilder(text);

            //keep consecutive spaces visible
            builder.Replace(" ", " &nbsp;");

            //only allow html tabs if set to true.
            if (allow != true)
            {
                // This escaping runs only when allow is false. The contract page passes true, so
                // the stored contract text goes into the label as raw HTML.
                builder.Replace("<", "&lt;");
                builder.Replace(">", "&gt;");
                builder.Replace("\"", "&quot;");
            }

            //A string reader and writer class to write line by line from a strin link
            StringReader reader = new StringReader(builder.ToString());
            StringWriter writer = new StringWriter();

            //write until string end is reached
            while (reader.Peek() > -1)
            {
                //read and store the line
                string temp = reader.ReadLine();

                //write the line out with a trailing break line
                writer.Write(temp + "<br>");
            }

            // Every line, the last one included, ends with "<br>". "a\nb" becomes "a<br>b<br>".
            return writer.GetStringBuilder().ToString();
        }
    }
}
