/*
 * Lets the user pick an employee and a date range, then redirects to vistaInformes.aspx with
 * report code 3, the employee ID and the session's gym. The employee list is bound only on the
 * first GET. Here the report is built only from the button click, not from Page_Load. Page_PreInit
 * sets the theme from ObjSession. Errors from validation or conversion appear in ltrlMensaje.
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
    public partial class FacturasPorPlanPorEmpleado : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request lets view state keep the list and its selection.
            // Rebinding on postback would reset the chosen employee before the click handler reads
            // it.
            if (IsPostBack == false)
            {
                CargarEmpleados();
            }

            return;
        }
        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Runs only from the button. It checks the two dates, parses them with the server culture
        /// and redirects.
        /// </summary>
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

                ObjSession objSesion = new ObjSession();
                // If the session entry is missing, the cast gives null and reading cdgimnasio
                // throws; the catch reports it.
                objSesion = (ObjSession)Session["Empleado"];

                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);

                // The selected employee ID is URL-encoded. Unlike the other report forms, no
                // Sucursal parameter is sent.
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&Identifi=" + HttpUtility.UrlEncode(ddlEmpleado.SelectedValue) + "&cdgimnasio="+objSesion.cdgimnasio+"&tipo= 3", true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }

        //eventos adicionales
        private void CargarEmpleados()
        {
            // objSesion here is the one stored in Session["Empleado"], so cdgimnasio is the
            // logged-in user's gym.
            ObjSession objSesion = new ObjSession();
            // If no "Empleado" entry exists, the new empty ObjSession is kept so the query still
            // runs instead of throwing.
            objSesion = (ObjSession)Session["Empleado"] ?? objSesion;
            InformeBll informeBll = new InformeBll();
            ddlEmpleado.DataSource = informeBll.GetAllEmpleados(objSesion.cdgimnasio);
            ddlEmpleado.DataTextField = "Nombre";
            // The dropdown shows each row's Nombre and posts its ID, which becomes the Identifi
            // parameter.
            ddlEmpleado.DataValueField = "ID";
            ddlEmpleado.DataBind();
        }
    }
}
