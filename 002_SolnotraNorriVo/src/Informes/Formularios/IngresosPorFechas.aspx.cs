/*
 * Gathers the widest set of filters for report code 11: dates, user range, plan range, group code,
 * time range and seven option checkboxes. It sends them all to vistaInformes.aspx with the
 * session's gym and branch. Page_PreInit applies the ObjSession theme. Page_Load on postback and
 * the button click both run CargarReporte. That method checks each required field in a fixed
 * order, converts the numbers and times, and only then reads the session and redirects. The first
 * failure is shown in ltrlMensaje.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class IngresosPorFechas : Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // A successful redirect ends the request, so the click handler only repeats this after
            // a check or conversion failed.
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
                // The order is: dates, users, plans, group code, times. Only the first empty field
                // is reported, so a form with several blanks shows one message at a time.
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
                if (string.IsNullOrEmpty(txtUsuarioInicial.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe ingresar el usuario inicial");
                    return;
                }
                if (string.IsNullOrEmpty(txtUsuarioHasta.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe ingresar el usuario final");
                    return;
                }
                if (string.IsNullOrEmpty(txtPlanInicial.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe ingresar el plan inicial");
                    return;
                }
                if (string.IsNullOrEmpty(txtPlanFinal.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe ingresar el plan final");
                    return;
                }
                if (string.IsNullOrEmpty(txtCodigoGrupo.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Debe ingresar el codigo del grupo");
                    return;
                }
                //Horaa desde y hora hasta 
                if (string.IsNullOrEmpty(txtHoraDesde.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la Hora desde");
                    return;
                }
                if (string.IsNullOrEmpty(txtHoraHasta.Text) == true)
                {
                    ltrlMensaje.Text = Tools.CrearMensajeHtml(true, "Seleccione la Hora hasta");
                    return;
                }
                DataSet ds = new DataSet();
                InformeBll informeBll = new InformeBll();

                DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                // Plans and group code must be whole numbers. Text like "12.5" or "abc" throws
                // FormatException, and its message replaces the report.
                int planDesde = Convert.ToInt32(txtPlanInicial.Text);
                int planHasta = Convert.ToInt32(txtPlanFinal.Text);
                int codigoGrupo = Convert.ToInt32(txtCodigoGrupo.Text);
                // The user bounds stay as free text and are URL-encoded below, so spaces or '&' in
                // a user name cannot break the query string.
                string usuarioHasta = txtUsuarioHasta.Text;
                string usuarioInicial = txtUsuarioInicial.Text;
                // Time-only input such as "07:00" becomes today's date at that time.
                DateTime horaDesde = Convert.ToDateTime(txtHoraDesde.Text);
                DateTime horaHasta = Convert.ToDateTime(txtHoraHasta.Text);


                ObjSession objSesion = new ObjSession();
                // The session is read only after every conversion has succeeded, so input errors
                // are reported first. A missing entry then gives null and throws on cdgimnasio.
                objSesion = (ObjSession)Session["Empleado"];
                // Each flag is sent as "True" or "False", and numbers appear as typed. Plans 1 to
                // 50 with group 3 give "&PlanDesde=1&PlanHasta=50" and "&codigoGrupo=3". Sucursal,
                // chkAgruparTotal and ChkAgruparPorSemana come last.
                Response.Redirect("vistaInformes.aspx?FechaDesde=" + fechaDesde + "&fechaHasta=" + fechaHasta + "&cdgimnasio=" + objSesion.cdgimnasio + "&tipo= 11" +
                    "&UsuarioInicial=" + HttpUtility.UrlEncode(usuarioInicial) + "&UsuarioHasta=" + HttpUtility.UrlEncode(usuarioHasta) + "&PlanDesde=" + planDesde + "&PlanHasta=" + planHasta + "&HoraInicial=" +
                    horaDesde + "&Horafinal=" + horaHasta + "&chkIncluirCodigoPlan="+chkIncluirCodigoPlan.Checked.ToString()+ "&chkAgrupar="+chkAgrupar.Checked.ToString()+"" +
                    "&chkIncluirEmpleado="+chkIncluirEmpleado.Checked.ToString()+"&chkSoloConvenio="+chkSoloConvenio.Checked.ToString()+"&chkSoloEmpleados="+
                    chkSoloEmpleados.Checked.ToString() + "&codigoGrupo=" + codigoGrupo + "&Sucursal=" + objSesion.IdSucursal+"&chkAgruparTotal="+this.chkAgruparTotal.Checked.ToString()+ "&ChkAgruparPorSemana=" + this.ChkAgruparPorSemana.Checked.ToString(), true);
            }
            catch (Exception ex)
            {
                ltrlMensaje.Text = Tools.CrearMensajeHtml(true, ex.Message);
            }
        }
    }
}
