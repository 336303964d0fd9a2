/*
 * Requests report code 2 from vistaInformes.aspx for a date range and a numeric plan range. Two
 * flags limit the report to new or renewed items, and the branch and gym come from the session.
 * Page_PreInit sets the theme. CargarReporte is called on postback from Page_Load and from the
 * button. It checks all four fields in order, converts them and redirects. Errors show in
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
    public partial class FacturasPorPlanPorGrupo : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect ends the request, so the click handler only reruns this after a failed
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

        //eventos adicionales
        private void CargarReporte()
         {
            try
            {
                
                ltrlMensaje.Text = string.Empty;
                
                // The checks run in order: from date, to date, first plan, last plan. The first
                // empty field sets the message and returns.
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
                //plan desde y plan hasta requerido
                if (string.IsNullOrEmpty(txtPlanDesde.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "El campo plan inicial es requerido");
                    return;
                } 
                //plan desde y plan hasta requerido
                if (string.IsNullOrEmpty(txtPlanHasta.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "El campo plan final es requerido");
                    return;
                }

                ObjSession objSesion = new ObjSession();
                // A missing session entry gives null, and reading IdSucursal below throws into the
                // catch.
                objSesion = (ObjSession)Session["Empleado"];


                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                // The plan boxes are known not to be empty here, but text like "1a" still throws
                // FormatException, which is shown as the message.
                int planDesde = Convert.ToInt32(txtPlanDesde.Text);
                int planHasta = Convert.ToInt32(txtPlanHasta.Text);
                // Checkbox states go in as "True" or "False". With only the first box ticked, the
                // URL has "&chkSoloNuevos=True&chkSoloRenovados=False".
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&Sucursal=" + objSesion.IdSucursal + "&cdgimnasio="+objSesion.cdgimnasio+"&tipo= 2&chkSoloNuevos="+ chkSoloNuevos.Checked.ToString() + "&chkSoloRenovados="+ chkSoloRenovados.Checked.ToString() + "&PlanDesde=" + planDesde +"&PlanHasta=" + planHasta, true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
