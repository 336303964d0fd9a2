/*
 * Sends the user to vistaInformes.aspx with report code 9 and the branch and gym from the session.
 * No inputs are read. Page_PreInit sets the theme, and both a postback in Page_Load and the button
 * click call CargarReporte.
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
    public partial class ClientesSinPlan : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
       }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any postback triggers the redirect here, before the button's own handler runs.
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
                ObjSession objSesion = new ObjSession();
                // A missing "Empleado" session entry leaves objSesion null. Reading IdSucursal
                // then throws, and the catch puts the message in ltrlMensaje.
                objSesion = (ObjSession)Session["Empleado"];

                DataSet ds = new DataSet();
                InformeBll informeBll = new InformeBll();


                Response.Redirect("vistaInformes.aspx?Sucursal=" + objSesion.IdSucursal + "&cdgimnasio=" + objSesion.cdgimnasio + "&tipo= 9", true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
