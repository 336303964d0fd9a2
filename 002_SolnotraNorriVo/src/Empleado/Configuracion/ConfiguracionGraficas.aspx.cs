/*
 * Lets an employee with an "Empleado" session read and rewrite the set of charts for their gym
 * through two page methods. cargarGraficas takes cdgimnasio from the session and passes it to
 * ListaGraficas, which turns each DataTable row from GraficasBll into a Grafica with string flags
 * and defaults. guardarGraficas deserializes the client's JSON into a DataTable and hands it to
 * GuardaConfiguracion. That method snapshots the gym's current charts, deletes them all, inserts
 * every submitted row and then passes the old and new lists to InsertMovement. Results go back as
 * "Status,Message" strings, the same shape Page_Load writes into hdMensajeError.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using System.Data;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_ConfiguracionGraficas : System.Web.UI.Page
    {
        /// <summary>
        /// Carries "Error,&lt;message&gt;" to the client, so the status and the text can be split
        /// at the first comma.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected void Page_PreInit(Object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The session check runs only on the first request; on postbacks the whole block
                // is skipped, and a false result from ValidarSiHaySesion ends the load early.
                if (!IsPostBack)
                {
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                    global::NorriVo.Core.Session.ObjSession sesion = new ObjSession();
                    sesion = (ObjSession)Session["Empleado"];
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Builds one Grafica per row, in the order the BLL returns the rows. intPKGrafica and
        /// bitRendimiento are parsed with no fallback, so an empty value makes int.Parse or
        /// bool.Parse throw, and the exception propagates to cargarGraficas.
        /// </summary>
        public static List<Grafica> ListaGraficas(int cdgimnasio)
        {
            List<Grafica> listaGraf = new List<Grafica>();
            GraficasBll graficaBLL = new GraficasBll(cdgimnasio);
            DataTable dt = new DataTable();
            Grafica grafica = new Grafica();

            dt = graficaBLL.consultarGraficas1(cdgimnasio);

            foreach (DataRow row in dt.Rows)
            {
                grafica = new Grafica();
                grafica.idGrafica = int.Parse(row["intPKGrafica"].ToString());
                grafica.Descripcion = row["strDescripcion"].ToString();
                // A database null arrives as DBNull, whose ToString() is an empty string, so a
                // missing colour or information text ends up as "" in either case.
                grafica.ColorIdeal = row["strColorBarraIdeal"] == null ? "" : row["strColorBarraIdeal"].ToString();
                grafica.ColorActual = row["strColorBarraActual"] == null ? "" : row["strColorBarraActual"].ToString();
                grafica.ColorAnterior1 = row["strColorBarraAnterior1"] == null ? "" : row["strColorBarraAnterior1"].ToString();
                grafica.ColorAnterior2 = row["strColorBarraAnterior2"] == null ? "" : row["strColorBarraAnterior2"].ToString();
                grafica.Informacion = row["strInformacion"] == null ? "" : row["strInformacion"].ToString();
                // An empty order falls back to "0"; for example a null intOrden becomes "0" and 3
                // stays "3", kept as a string for the client.
                grafica.Orden = row["intOrden"].ToString() == "" ? "0" : row["intOrden"].ToString();

                // An empty value counts as "False". Only the exact text "False" gives Activo "0";
                // "True" or any other text gives "1".
                string bitActivo = row["GraficaActiva"].ToString() == "" ? "False" : row["GraficaActiva"].ToString();
                if (bitActivo == "False")
                {
                    grafica.Activo = "0";
                }
                else
                {
                    grafica.Activo = "1";
                }

                grafica.rendimiento = bool.Parse(row["bitRendimiento"].ToString());
                listaGraf.Add(grafica);
            }
            return listaGraf;
        }


        /// <summary>
        /// Replaces the gym's whole chart configuration. The old list must be read before Elimnar
        /// so InsertMovement can compare before and after. If Elimnar reports false, nothing is
        /// inserted. Any exception, such as a missing column or a non-numeric "orden", is swallowed
        /// and reported as false, and rows already deleted or inserted by then stay as they are.
        /// </summary>
        public static bool GuardaConfiguracion(DataTable listaGraficas, int cdgimnasio)
        {
            bool retorno = false;
            try
            {
                GraficasEmpresaBll gphEmpresaBLL = new GraficasEmpresaBll(cdgimnasio);
           
                List<tblGraficasEmpresa> listaChartsOld = new List<tblGraficasEmpresa>();
                List<tblGraficasEmpresa> listaChartsCurrent = new List<tblGraficasEmpresa>();


                listaChartsOld                   = gphEmpresaBLL.GetCompanyCharts(cdgimnasio);
                var rsp                          = gphEmpresaBLL.Elimnar(cdgimnasio);
                if (rsp)
                {
                    for (int i=0; i< listaGraficas.Rows.Count; i++)
                    {
                        var grafica                       = new tblGraficasEmpresa();

                        // Every submitted chart is saved as active; being in the list is what
                        // marks a chart as active.
                        grafica.bitActivo                 = true;
                        grafica.intEmpresa                = cdgimnasio;
                        // The DataTable must have the columns id, descripcion, colorIdeal,
                        // colorActual, colorAnterior1, colorAnterior2 and orden, taken from the
                        // JSON property names.
                        grafica.intFKGrafica              = int.Parse(listaGraficas.Rows[i]["id"].ToString());
                        grafica.strDescripcion            = listaGraficas.Rows[i]["descripcion"].ToString();
                        grafica.strColorBarraIdeal        = listaGraficas.Rows[i]["colorIdeal"].ToString();
                        grafica.strColorBarraActual       = listaGraficas.Rows[i]["colorActual"].ToString();
                        grafica.strColorBarraAnterior1    = listaGraficas.Rows[i]["colorAnterior1"].ToString();
                        grafica.strColorBarraAnterior2    = listaGraficas.Rows[i]["colorAnterior2"].ToString();
                        grafica.intOrden                  = Convert.ToInt32(listaGraficas.Rows[i]["orden"].ToString());

                        // retorno is overwritten on every row, so the method's result reflects
                        // only the last insert. An empty table skips the loop and leaves it false.
                        retorno                           = gphEmpresaBLL.insertar(grafica);
                        listaChartsCurrent.Add(grafica);
                    }


                    // Receives the snapshot taken before the delete and the entities built in this
                    // loop, so both sides of the change are recorded together.
                    gphEmpresaBLL.InsertMovement(listaChartsOld, listaChartsCurrent, cdgimnasio);
                }
                else
                {
                    retorno = false;
                } 
            }
            catch (Exception)
            {
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Data shape serialized to JSON for the page script; Activo holds "0" or "1", and Orden is
        /// a numeric string.
        /// </summary>
        public class Grafica
        {
            public int idGrafica { get; set; }
            public string Descripcion { get; set; }
            public string Activo { get; set; }
            public string ColorIdeal { get; set; }
            public string ColorActual { get; set; }
            public string ColorAnterior1 { get; set; }
            public string ColorAnterior2 { get; set; }
            public string Informacion { get; set; }
            public string Orden { get; set; }
            public Boolean rendimiento { get; set; }
        }

        /// <summary>
        /// Returns null, not an empty list, when the session has expired.
        /// </summary>
        [WebMethod]
        public static List<Grafica> cargarGraficas()
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return null;
            List<Grafica> listaGraf = new List<Grafica>();
            listaGraf = ListaGraficas(sesion.cdgimnasio);
            return listaGraf;
        }

        /// <summary>
        /// Graficas is expected to be a JSON array of objects, which Newtonsoft turns into a
        /// DataTable with one column per property. The reply is a "Exitoso,..." or "Error,..."
        /// string.
        /// </summary>
        [WebMethod]
        public static string guardarGraficas(string Graficas)
        {
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sesion == null) return "Error,La sesion ha caducado";
            string resultado = "";
            DataTable graficas = (DataTable)JsonConvert.DeserializeObject(Graficas, (typeof(DataTable)));
            
            // An empty array is rejected before anything is deleted, so the existing configuration
            // is kept.
            if (graficas.Rows.Count > 0)
            {
                if (GuardaConfiguracion(graficas, sesion.cdgimnasio))
                {
                    resultado = "Exitoso,Configuracion Guardada Exitosamente";
                }
                else
                {
                    resultado = "Error,No se guardo la Configuracion";
                }
            }
            else
            {
                resultado = "Error,Seleccione al menos una Grafica";
            }
            return resultado;
        }

    }
}
