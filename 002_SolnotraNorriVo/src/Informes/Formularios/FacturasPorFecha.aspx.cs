/*
 * Requests the invoices-by-date report: two dates go to vistaInformes.aspx with report code 0,
 * plus the session's branch and gym. Page_PreInit sets the ObjSession theme. Page_Load on postback
 * and the button click both call CargarReporte, which checks the dates, parses them and redirects.
 * Errors stay on the page through ltrlMensaje.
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
    public partial class FacturasPorFecha : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A redirect here ends the request, so the button handler only runs CargarReporte
            // again when validation has stopped it.
            if (IsPostBack)
            {
                CargarReporte();
            }
        }
        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        //eventos adicionales
        private void CargarReporte()
        {
            try
            {
                ltrlMensaje.Text = string.Empty;
                // The first empty date field gets its own message and stops the method, so only
                // one message shows.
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
                // A null session entry makes the IdSucursal read below throw, and the catch shows
                // that message.
                objSesion = (ObjSession)Session["Empleado"];

                // Text the server culture cannot parse throws FormatException, caught below.
                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&Sucursal=" + objSesion.IdSucursal + "&cdgimnasio="+objSesion.cdgimnasio+"&tipo= 0", true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
