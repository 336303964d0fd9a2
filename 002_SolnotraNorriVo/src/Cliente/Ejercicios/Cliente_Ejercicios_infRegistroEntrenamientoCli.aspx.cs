/*
 * Prepares the member's training-log page. A first request without a Cliente session is redirected
 * to the login page. Otherwise the session supplies the gym, identification and name, and two
 * option lists are built as HTML strings in public fields. cargarDatosCombos lists the gym's
 * exercises, and ConsultarPlanEntrenamiento lists the member's training plans; each list starts
 * with an empty option whose value is 0.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.Cliente;
using Solnotra.NorriVo.Cliente.Ejercicios;
using NorriVo.Core.Session;
using System.Data;

namespace Solnotra.NorriVo.Cliente.Ejercicios
{
    public partial class Cliente_Ejercicios_infRegistroEntrenamientoCli : System.Web.UI.Page
    {
        public string ejerciciosList = "";
        public string cdGimnasio = "";
        public string strRutinas = "";
        public string strIdentificacion = "";
        public string strNombre = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset on every request, postbacks included, before anything else can set it.
            hdMensajeError.Value = "";
            if (!IsPostBack)
            {
                if (Session["Cliente"] == null)
                {
                    string cdgimnasio = "";
                    if (Request.QueryString["id"] != null)
                        cdgimnasio = "?id=" + Request.QueryString["id"].ToString() + "";

                    // The gym id is carried to the login page, e.g. id=5 leads to
                    // IniciaSession.aspx?id=5; passing false lets the request finish instead of
                    // ending it at once.
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + cdgimnasio), false);
                }
                else
                {
                    ObjSession objtem = new ObjSession();
                    objtem = (ObjSession)Session["Cliente"];
                    cdGimnasio = objtem.cdgimnasio.ToString();
                    strIdentificacion = objtem.IdentificacionUsuario;
                    strNombre = objtem.NombreUsuario + " " + objtem.ApellidoUsuario;

                    cargarDatosCombos(objtem.cdgimnasio);
                    this.ConsultarPlanEntrenamiento(objtem.IdentificacionUsuario, objtem.cdgimnasio);
                }
            }
        }

        private void cargarDatosCombos(int cdGimnasioAct)
        {
            EjerciciosBll ejerciciosBll = new EjerciciosBll(cdGimnasioAct);
            DataTable ejercicios = ejerciciosBll.consultarEjercicios(cdGimnasioAct);

            ejerciciosList = "<option value='0'></option>";
            foreach (DataRow ejercicio in ejercicios.Rows)
            {                
                ejerciciosList += "<option value='" + ejercicio["intPkEjercicio"].ToString() + "'>" + ejercicio["strDescripcion"].ToString() + "</option>";
            }

            // Quotes and line breaks are removed from the whole string, attribute quotes included,
            // so <option value='3'>Remo</option> ends as <option value=3>Remo</option>;
            // apostrophes inside a description are dropped too.
            ejerciciosList = ejerciciosList.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty);
        }

        private string ConsultarPlanEntrenamiento(string identificacion, int cdGimnasio)
        {
            RutinasClientesBll rutinasBll = new RutinasClientesBll();

            List<tblRutinasClientes> rutinasCli = rutinasBll.ConsultarTodasRutinasCliente(identificacion, cdGimnasio);
            strRutinas = "<option value='0'></option>";
            foreach (tblRutinasClientes rutina in rutinasCli)
            {
                // Each plan is labelled with its vigencia date in the server's short date format,
                // and the same quote and line-break removal follows.
                strRutinas += "<option value='" + rutina.intPKRutina + "'>Plan de entrenamiento " + DateTime.Parse(rutina.datVigencia.ToString()).ToShortDateString() + "</option>";
            }

            strRutinas = strRutinas.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty);

            return strRutinas;
        }

    }
}
