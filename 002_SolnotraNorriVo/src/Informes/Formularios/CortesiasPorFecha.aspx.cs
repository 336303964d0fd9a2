/*
 * Builds a courtesy report request: a date range and a numeric plan range go to vistaInformes.aspx
 * with report code 5, plus the branch and gym from the session. Page_PreInit applies the
 * ObjSession theme. Page_Load on postback and the button click both reach CargarReporte. That
 * method validates the dates, converts every field and redirects. Failures are shown in
 * ltrlMensaje.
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
    public partial class CortesiasPorFecha : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A successful redirect ends the request, so the click handler only repeats this call
            // after a failed check.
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
                // Only the date boxes are checked for emptiness. An empty plan box reaches
                // Convert.ToInt32 and throws FormatException, whose message the catch displays.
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
                // A missing session entry gives null here, and the exception from reading
                // IdSucursal is reported below.
                objSesion = (ObjSession)Session["Empleado"];

                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                int planDesde = Convert.ToInt32 (txtPlanDesde.Text);
                int planHasta = Convert.ToInt32(txtPlanHasta.Text);
                // Plans 10 and 20 append "&PlanDesde=10&PlanHasta=20" after the report code. The
                // dates use DateTime's default string form.
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&Sucursal=" + objSesion.IdSucursal + "&cdgimnasio="+objSesion.cdgimnasio+"&tipo= 5&PlanDesde="+planDesde+"&PlanHasta="+planHasta, true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
