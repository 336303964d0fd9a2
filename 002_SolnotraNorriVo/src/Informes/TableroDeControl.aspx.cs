/*
 * Runs a dashboard page that fills a branch drop-down on first load. Whenever the report or branch
 * selection changes, it loads the chart matrix for the chosen report through
 * GoogleChartsClass.cargarDatos, always with DateTime.Now as both date bounds. The matrix goes
 * into session under its own key, separate from the other report pages, and client script fetches
 * it afterwards through informeAsync. Errors raised in the handlers, including a missing session
 * employee, are caught and shown in lblMensaje.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes
{
    public partial class TableroDeControl : System.Web.UI.Page
    {
        /// <summary>
        /// Theme has to be assigned in PreInit, before ASP.NET applies themes to the controls.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession ObjSession = new ObjSession();
            Theme = ObjSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Reset on each request so that a message from an earlier postback does not linger
                // in view state.
                lblMensaje.Text = string.Empty;

                if (!IsPostBack)
                {
                    ObjSession ObjSession = new ObjSession();
                    ObjSession = (ObjSession)Session["Empleado"];
                    SucursalesBll obj_Sucursales_Bll = new SucursalesBll();
                    ddl_Sucursal = obj_Sucursales_Bll.llenarDDL(ddl_Sucursal, ObjSession.cdgimnasio);
                    // The first item from llenarDDL becomes TODAS with value 0, and that 0 is sent
                    // as the branch id when it is chosen.
                    ddl_Sucursal.Items[0].Text = "TODAS";
                    ddl_Sucursal.Items[0].Value = "0";
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        protected void ddl_Informe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The value "0" means no report is chosen; in that case nothing is loaded and the
                // previous matrix stays in session.
                if(ddl_Informe.SelectedValue != "0")
                {
                    ObjSession ObjSession = new ObjSession();
                    ObjSession = (ObjSession)Session["Empleado"];
                    string nombreInforme = ddl_Informe.SelectedValue;
                    int idGimnasio = ObjSession.cdgimnasio;
                    GoogleChartsClass graficoHelper = new GoogleChartsClass();
                    matrizDataTable = graficoHelper.cargarDatos(nombreInforme, Convert.ToInt32(ddl_Sucursal.SelectedValue), idGimnasio, DateTime.Now, DateTime.Now, "");
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        protected void ddl_Sucursal_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ObjSession ObjSession = new ObjSession();
                ObjSession = (ObjSession)Session["Empleado"];
                string nombreInforme = ddl_Informe.SelectedValue;
                int idGimnasio = ObjSession.cdgimnasio;
                // This handler tests the index rather than the value, so it skips only the first
                // item; the session read above still runs and can throw even when no report is
                // chosen.
                if (ddl_Informe.SelectedIndex != 0)
                {
                    GoogleChartsClass graficoHelper = new GoogleChartsClass();
                    matrizDataTable = graficoHelper.cargarDatos(nombreInforme, Convert.ToInt32(ddl_Sucursal.SelectedValue), idGimnasio, DateTime.Now, DateTime.Now, "");
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        private void Botones(string strOperacion) 
        {
            switch (strOperacion)
            {
                case "Nuevo": 
                    break;
            }
        }
        /// <summary>
        /// Session-backed under the key TableroDeControl.matrizDataTable; it returns null when
        /// there is no context or session, and a set without them is ignored.
        /// </summary>
        public static string[,] matrizDataTable
        {
            get
            {
                HttpContext contexto = HttpContext.Current;
                return (contexto == null || contexto.Session == null) ? null : contexto.Session["TableroDeControl.matrizDataTable"] as string[,];
            }
            set
            {
                HttpContext contexto = HttpContext.Current;
                if (contexto != null && contexto.Session != null) contexto.Session["TableroDeControl.matrizDataTable"] = value;
            }
        }
        /// <summary>
        /// Returns the payload for the matrix stored by the last selection change in this session.
        /// </summary>
        [WebMethod]
        public static Object[] informeAsync()
        {
            GoogleChartsClass graficoHelper = new GoogleChartsClass();
            Object[] json = graficoHelper.devolverJsonAConvertir(matrizDataTable);
            return json;
        }
    }
}
