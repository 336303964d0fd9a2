/*
 * Takes a date range and a plan-code range for the new, renewed and continuous members report, and
 * requires all four fields. It then redirects to vistaInformes.aspx as tipo 10 with the two
 * checkboxes as chkVigenciad and chkFechaCompra, the names vistaFacturaporTurno reads for its tipo
 * 10 case. Any postback runs this check, and any failure shows its message in ltrlMensaje instead
 * of navigating.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class NuevosRenovadosContinuos : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET accepts a page theme only up to PreInit, so the session-chosen theme has to be
        /// set here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every postback triggers the report. When the inputs pass, the redirect ends the
            // response before the click event is raised, so btnConSultar_Click only repeats a call
            // that stopped on a message.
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
                ltrlMensaje.Text = string.Empty;
                if (string.IsNullOrEmpty(txtFechaDesde.Text))
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la fecha desde");
                    return;
                }

                if (string.IsNullOrEmpty(txtFechaHasta.Text))
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la fecha hasta");
                    return;
                }

                if (string.IsNullOrEmpty(txtPlanDesde.Text))
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "El campo plan inicial es requerido");
                    return;
                }

                if (string.IsNullOrEmpty(txtPlanHasta.Text))
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "El campo plan final es requerido");
                    return;
                }

                int PlanDesde;
                int PlanHasta;
                ObjSession objPerfil = new ObjSession();
                // The new instance is replaced at once by the employee held in session. With no
                // entry there the cast yields null, and reading cdgimnasio throws into the catch.
                objPerfil = (ObjSession)Session["Empleado"];
                DateTime desde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                // Text that is not a number, such as "abc", throws FormatException here, and its
                // message is what the user sees.
                PlanDesde = Convert.ToInt32(txtPlanDesde.Text);
                PlanHasta = Convert.ToInt32(txtPlanHasta.Text);

                Response.Redirect("vistaInformes.aspx?FechaDesde=" + desde + "&fechaHasta=" + fechaHasta + "&PlanDesde=" + PlanDesde + "&PlanHasta="+ PlanHasta+ "&chkVigenciad=" + chkVigencia.Checked.ToString() + "&chkFechaCompra=" + chkFechaCompra.Checked.ToString() + "&cdgimnasio=" + objPerfil.cdgimnasio + "&Sucursal=" + objPerfil.IdSucursal + "&tipo= 10", true);
            }
            catch (Exception Ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, Ex.Message);
            }
        }
    }
}
