/*
 * Validates a date range for the visitors report and redirects to vistaInformes.aspx as tipo 12.
 * It passes chkIncluirClientes with the signed-in employee's branch and gym, the values
 * vistaFacturaporTurno's tipo 12 case hands to InformeVisitantesPorFecha.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class VisitantesPorFechas : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            // PreInit is the last stage where ASP.NET lets a page change its theme.
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any postback runs the report. With valid dates the redirect ends the response before
            // btnConSultar_Click is raised.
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
                // Only emptiness is checked here. Text that is not a date passes this check, fails
                // later in Convert.ToDateTime, and the exception message is shown.
                if (string.IsNullOrEmpty(txtFechaDesde.Text))
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe seleccionar la fecha desde");
                    return;
                }

                if (string.IsNullOrEmpty(txtFechaHasta.Text))
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe seleccionar la fecha hasta");
                    return;
                }

                ObjSession objPerfil = new ObjSession();
                objPerfil =(ObjSession)  Session["Empleado"];
                DataSet ds = new DataSet();
                InformeBll objBll = new InformeBll();
                DateTime desde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);

                // Checked is written as "True" or "False", which Convert.ToBoolean, as used in
                // vistaFacturaporTurno, parses back.
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + desde + "&fechaHasta=" + fechaHasta + "&Sucursal=" + objPerfil.IdSucursal + "&cdgimnasio=" + objPerfil.cdgimnasio + "&tipo= 12" + "&chkIncluirClientes=" + chkIncluirClientes.Checked.ToString() ,true);         
            }
            catch (Exception Ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, Ex.Message);
                 
            }
        }
    }
}
