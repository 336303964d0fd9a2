/*
 * Collects a date range and a client range and passes them to vistaInformes.aspx in the query
 * string, with report code 6 and the branch and gym read from the session's employee object.
 * Page_PreInit sets the page theme from ObjSession. CargarReporte runs on any postback from
 * Page_Load, and again from the button click. It validates the inputs, builds the URL and
 * redirects. Any validation or conversion error is written to ltrlMensaje and the user stays on
 * the form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;





namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class ClientesPorfechas : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
       }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks build the report here, before the click handler runs. A successful
            // Response.Redirect with endResponse true ends the request, so the handler only runs
            // again when a check has failed.
            if (IsPostBack)
            {
                CargarReporte();
            }
        }
        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void CargarReporte()
        {
            try
            {
                // Clearing first means a message only shows when the current attempt fails.
                ltrlMensaje.Text = string.Empty;
                if (string.IsNullOrEmpty(txtFechaDesde.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe seleccionar la fecha desde");
                    return;
                }
                if (string.IsNullOrEmpty(txtFechaHasta.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe seleccionar la fecha hasta");
                    return;
                }
                ObjSession objSesion = new ObjSession();
                // If the session has no "Empleado" entry, the cast gives null and reading
                // IdSucursal below throws; the catch shows that message.
                objSesion = (ObjSession)Session["Empleado"];
                // Parsing uses the server's current culture. Text that cannot be parsed throws
                // FormatException, which the catch reports.
                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                string cliDesde = txtCliDesde.Text;
                string cliHasta = txtCliHasta.Text;
                // The dates go in with DateTime's default string form, which includes the time.
                // The free-text client bounds are URL-encoded, so "A & B" becomes "A+%26+B" and
                // cannot start a new parameter.
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&CliDesde=" + HttpUtility.UrlEncode(cliDesde) + "&CliHasta=" + HttpUtility.UrlEncode(cliHasta) + "&Sucursal=" + objSesion.IdSucursal + "&cdgimnasio="+objSesion.cdgimnasio+"&tipo= 6", true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
