/*
 * Requests report code 13 from vistaInformes.aspx for a date range and a separate time range,
 * scoped to the session's branch and gym. Page_PreInit sets the theme from ObjSession. Page_Load
 * on postback and the button click both call CargarReporte. That method requires all four fields,
 * parses them as DateTime values and redirects. Errors from parsing or a missing session are shown
 * in ltrlMensaje.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using NorriVo.Core.BLL;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using System.Data;

namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class IngresosAdicionales : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A redirect ends the request, so the click handler only reruns this after a failed
            // check.
            if (IsPostBack)
            {
                CargarReporte();
            }
        }
        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        //Eventos adicionales
        private void CargarReporte()
        {
            try
            {
                ltrlMensaje.Text = string.Empty;
                if (string.IsNullOrEmpty(txtFechaDesde.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la fecha desde");
                    return;
                }
                if (string.IsNullOrEmpty(txtFechaHasta.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la fecha hasta");
                    return;
                }


                // The times are required after the dates. The first empty field of the four sets
                // the message and returns.
                if (string.IsNullOrEmpty(txtHoraDesde.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la hora desde");
                    return;
                }
                if (string.IsNullOrEmpty(txtHoraHasta.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la hora hasta");
                    return;
                }

                ObjSession objSesion = new ObjSession();
                // A missing session entry gives null, and reading IdSucursal below throws into the
                // catch.
                objSesion = (ObjSession)Session["Empleado"];

                DataSet ds = new DataSet();
                InformeBll informeBll = new InformeBll();

                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                // Convert.ToDateTime on a time-only string such as "08:30" returns today's date at
                // that time. The HoraInicial and Horafinal parameters therefore carry a full date
                // and time.
                DateTime horaDesde = Convert.ToDateTime(txtHoraDesde.Text);
                DateTime horaHasta = Convert.ToDateTime(txtHoraHasta.Text);
                // Dates and times go in with DateTime's default string form. The time range is
                // sent as HoraInicial and Horafinal after the report code.
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&Sucursal=" + objSesion.IdSucursal + "&cdgimnasio="+objSesion.cdgimnasio+"&tipo= 13&HoraInicial=" + horaDesde + "&Horafinal=" + horaHasta, true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
