/*
 * Serves the employee dashboard page. On first load it only checks for a session. The client then
 * calls two page web methods, and each reads the "Empleado" session object. CargarDatos passes the
 * session's gym code, branch and user identification to ListaGraficasEmpleado. That method turns
 * the first row of the first table from GraficosMensualesBll into five actual-versus-budget charts
 * and twelve counter buttons, and turns the rows of a second table into a plan chart. CargarDiseno
 * passes the gym code to cargaDiseno, which fills each look setting from the gym record or a fixed
 * default. Both web methods throw "SesionMuerta" when the session holds no employee.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Principal
{
    public partial class Empleado_Principal_GraficasEmpleado1 : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the session object cast on the first request. It belongs to the page instance, so
        /// the static web methods cannot reach it and read HttpContext.Current.Session themselves.
        /// </summary>
        private ObjSession session_Emp = new ObjSession();

        /// <summary>
        /// Only the first GET does any work here; postbacks skip the block. When ValidarSiHaySesion
        /// returns false, the method returns before Session["Empleado"] is read.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                        return;

                    session_Emp = (ObjSession)Session["Empleado"];
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check or the cast is reported in the browser by a startup
                // script that calls abrirError with the exception message.
                ClientScript.RegisterStartupScript(this.GetType(), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
            }
        }

        /// <summary>
        /// Builds the list the client draws. Charts tipo 1 to 5 come from the first row of table 0,
        /// and a tipo 7 chart comes from table 1 when it has rows. A tipo 6 "Botones" entry is
        /// always appended last, so the list is never empty, even for a data set with no tables.
        /// Cells are read with ToString and then Convert.ToDecimal. A DBNull cell becomes an empty
        /// string, the conversion throws, and the exception leaves the method.
        /// </summary>
        private static List<eGraficasEmpleado> ListaGraficasEmpleado(int cdgimnasio, int sucursal, string idEmpleado)
        {
            try
            {
                GraficosMensualesBll graficas = new GraficosMensualesBll();

                DataSet ds = graficas.CargarDatosMensuales(cdgimnasio, sucursal, idEmpleado);

                List<eGraficasEmpleado> datosa = new List<eGraficasEmpleado>();
                // Created before the data set is inspected because the buttons entry is appended
                // whatever the data set holds.
                eGraficasEmpleado itemc = new eGraficasEmpleado();

                //----- Datos de los botones

                List<eDatosGraficaEmpleado> datosb = new List<eDatosGraficaEmpleado>();

                // The twelve button counters get keys "1" to "12" and value 0 before any data is
                // read. If table 0 is missing or has no rows, the client still receives all twelve
                // buttons, each with 0.
                eDatosGraficaEmpleado itemb = new eDatosGraficaEmpleado();
                itemb.key = "1";
                itemb.value = 0;
                itemb.name = "CUMPLEAÑOS DEL MES";

                eDatosGraficaEmpleado itemb1 = new eDatosGraficaEmpleado();
                itemb1.key = "2";
                itemb1.value = 0;
                itemb1.name = "ANIVERSARIOS MES";

                eDatosGraficaEmpleado itemb2 = new eDatosGraficaEmpleado();
                itemb2.key = "3";
                itemb2.value = 0;
                itemb2.name = "DIAS DE PROFESIONES MES";

                eDatosGraficaEmpleado itemb3 = new eDatosGraficaEmpleado();
                itemb3.key = "4";
                itemb3.value = 0;
                itemb3.name = "FECHAS ESPECIALES MES";

                eDatosGraficaEmpleado itemb4 = new eDatosGraficaEmpleado();
                itemb4.key = "5";
                itemb4.value = 0;
                itemb4.name = "PROSPECTOS SIN COMPRA";

                eDatosGraficaEmpleado itemb5 = new eDatosGraficaEmpleado();
                itemb5.key = "6";
                itemb5.value = 0;
                itemb5.name = "CLIENTES CON PLAN SIN ASISTIR";

                eDatosGraficaEmpleado itemb6 = new eDatosGraficaEmpleado();
                itemb6.key = "7";
                itemb6.value = 0;
                itemb6.name = "CLIENTES SIN PLAN VIGENTE";

                eDatosGraficaEmpleado itemb7 = new eDatosGraficaEmpleado();
                itemb7.key = "8";
                itemb7.value = 0;
                itemb7.name = "CLIENTES NUEVOS";

                eDatosGraficaEmpleado itemb8 = new eDatosGraficaEmpleado();
                itemb8.key = "9";
                itemb8.value = 0;
                itemb8.name = "CLIENTES RENOVADOS";

                eDatosGraficaEmpleado itemb9 = new eDatosGraficaEmpleado();
                itemb9.key = "10";
                itemb9.value = 0;
                itemb9.name = "CLIENTES CONTINUOS";

                eDatosGraficaEmpleado itemb10 = new eDatosGraficaEmpleado();
                itemb10.key = "11";
                itemb10.value = 0;
                itemb10.name = "PLANES A VENCERSE DEL MES";

                // The twelfth button has no column in the data set; its value is 0 here and is set
                // to 0 again when data exist.
                eDatosGraficaEmpleado itemb11 = new eDatosGraficaEmpleado();
                itemb11.key = "12";
                itemb11.value = 0;
                itemb11.name = "MAS CLIENTES";

                //-----


                if (ds.Tables.Count > 0)
                {
                    // Only the first row of table 0 is read; any further rows are ignored.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        eGraficasEmpleado itema = new eGraficasEmpleado();

                        eDatosGraficaEmpleado datosg1 = new eDatosGraficaEmpleado();
                        eDatosGraficaEmpleado datosg2 = new eDatosGraficaEmpleado();
                        List<eDatosGraficaEmpleado> dtk = new List<eDatosGraficaEmpleado>();

                        // Every chart holds exactly two points, keyed "Actual" then "Presupuesto".
                        // For example, fltVentasReal 1500.50 and fltVentasPpto 2000 give the
                        // Ventas chart Actual 1500.50 and Presupuesto 2000.
                        datosg1.key = "Actual";
                        datosg1.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["fltVentasReal"].ToString());
                        datosg2.key = "Presupuesto";
                        datosg2.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["fltVentasPpto"].ToString());
                        dtk.Add(datosg1);
                        dtk.Add(datosg2);

                        // Each chart carries a distinct tipo: 1 to 5 for these charts, 6 for the
                        // buttons and 7 for the plan chart.
                        itema.tipo = 1;
                        itema.titulo = "Ventas";
                        itema.datos = dtk;

                        eGraficasEmpleado itema2 = new eGraficasEmpleado();

                        eDatosGraficaEmpleado datosg5 = new eDatosGraficaEmpleado();
                        eDatosGraficaEmpleado datosg6 = new eDatosGraficaEmpleado();
                        List<eDatosGraficaEmpleado> dta2 = new List<eDatosGraficaEmpleado>();

                        datosg5.key = "Actual";
                        // The retention pair comes from int-prefixed columns but is still
                        // converted to decimal, so every chart value has the same type.
                        datosg5.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intPorRetenReal"].ToString());
                        datosg6.key = "Presupuesto";
                        datosg6.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intPorRetenPpto"].ToString());
                        dta2.Add(datosg5);
                        dta2.Add(datosg6);

                        itema2.tipo = 2;
                        itema2.titulo = "% Retencion Clientes";
                        itema2.datos = dta2;

                        eGraficasEmpleado itema3 = new eGraficasEmpleado();

                        eDatosGraficaEmpleado datosg7 = new eDatosGraficaEmpleado();
                        eDatosGraficaEmpleado datosg8 = new eDatosGraficaEmpleado();
                        List<eDatosGraficaEmpleado> dta3 = new List<eDatosGraficaEmpleado>();

                        datosg7.key = "Actual";
                        // The active-clients pair follows the same Actual-then-Presupuesto order
                        // as the other charts.
                        datosg7.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClienActReal"].ToString());
                        datosg8.key = "Presupuesto";
                        datosg8.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClienActPpto"].ToString());
                        dta3.Add(datosg7);
                        dta3.Add(datosg8);

                        itema3.tipo = 3;
                        itema3.titulo = "Clientes Activos";
                        itema3.datos = dta3;

                        eGraficasEmpleado itema4 = new eGraficasEmpleado();

                        eDatosGraficaEmpleado datosg9 = new eDatosGraficaEmpleado();
                        eDatosGraficaEmpleado datosg10 = new eDatosGraficaEmpleado();
                        List<eDatosGraficaEmpleado> da3 = new List<eDatosGraficaEmpleado>();

                        datosg9.key = "Actual";
                        datosg9.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intPorPropClienReal"].ToString());
                        datosg10.key = "Presupuesto";
                        datosg10.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intPorPropClienPpto"].ToString());
                        da3.Add(datosg9);
                        da3.Add(datosg10);

                        itema4.tipo = 4;
                        itema4.titulo = "% Prospectos Clientes";
                        itema4.datos = da3;

                        eGraficasEmpleado itema5 = new eGraficasEmpleado();

                        eDatosGraficaEmpleado datosg11 = new eDatosGraficaEmpleado();
                        eDatosGraficaEmpleado datosg12 = new eDatosGraficaEmpleado();
                        List<eDatosGraficaEmpleado> da4 = new List<eDatosGraficaEmpleado>();

                        datosg11.key = "Actual";
                        // Like every cell in this row, a missing activities value throws here
                        // instead of defaulting to 0.
                        datosg11.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intActividadesReal"].ToString());

                        datosg12.key = "Presupuesto";
                        datosg12.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intActividadesPpto"].ToString());
                        da4.Add(datosg11);
                        da4.Add(datosg12);

                        itema5.tipo = 5;
                        itema5.titulo = "Actividades";
                        itema5.datos = da4;

                        //---- Datos de los botones

                        itemb.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intCumpleañosMes"].ToString());
                        // As with itemb on the line above, each button counter is overwritten with
                        // its column from the same first row. The keys and names set earlier stay
                        // unchanged.
                        itemb1.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intAniversariosMes"].ToString());
                        itemb2.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intDiasDeProfesionesMes"].ToString());
                        itemb3.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intFechasEspecialesMes"].ToString());
                        itemb4.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intProspectosSinCompra"].ToString());
                        itemb5.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClientesPlanSinAsistir"].ToString());
                        itemb6.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClientesSinPlanVigente"].ToString());
                        itemb7.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClientesNuevos"].ToString());
                        itemb8.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClientesRenovados"].ToString());
                        itemb9.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intClientesContinuos"].ToString());
                        itemb10.value = Convert.ToDecimal(ds.Tables[0].Rows[0]["intPlanVencerseMes"].ToString());
                        // MAS CLIENTES stays 0 even when data exist, because no column feeds it.
                        itemb11.value = 0;

                        //-----

                        datosa.Add(itema);
                        // Together with itema on the line above, the five charts enter the list in
                        // tipo order, and only when table 0 has a row.
                        datosa.Add(itema2);
                        datosa.Add(itema3);
                        datosa.Add(itema4);
                        datosa.Add(itema5);
                    }
                    //Llenar la tabla de presupuesto
                    if (ds.Tables.Count > 1)
                    {
                        // The plan table is checked separately from table 0, so the tipo 7 chart
                        // can appear even when table 0 is empty.
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            eGraficasEmpleado itema6 = new eGraficasEmpleado();
                            List<eDatosGraficaEmpleado> dta4 = new List<eDatosGraficaEmpleado>();

                            itema6.tipo = 7;
                            itema6.titulo = "Cumplimiento Presupuesto";

                            // Each row becomes one point keyed by strDescripcionPlan and valued by
                            // fltValor, kept in row order. Two rows give two points, and duplicate
                            // descriptions stay as separate points.
                            foreach (DataRow item in ds.Tables[1].Rows)
                            {
                                eDatosGraficaEmpleado datosg13 = new eDatosGraficaEmpleado();

                                datosg13.key = item["strDescripcionPlan"].ToString();
                                datosg13.value = Convert.ToDecimal(item["fltValor"].ToString());
                                dta4.Add(datosg13);
                            }

                            itema6.datos = dta4;

                            datosa.Add(itema6);
                        }
                    }
                }

                // The buttons are added in key order 1 to 12 after all charts, so the Botones
                // entry always comes last.
                datosb.Add(itemb);
                datosb.Add(itemb1);
                datosb.Add(itemb2);
                datosb.Add(itemb3);
                datosb.Add(itemb4);
                datosb.Add(itemb5);
                datosb.Add(itemb6);
                datosb.Add(itemb7);
                datosb.Add(itemb8);
                datosb.Add(itemb9);
                datosb.Add(itemb10);
                datosb.Add(itemb11);


                itemc.tipo = 6;
                itemc.titulo = "Botones";
                // Only the buttons entry carries the gym code; the chart entries leave cdgimnasio
                // unset.
                itemc.cdgimnasio = cdgimnasio;
                itemc.datos = datosb;
                datosa.Add(itemc);

                return datosa;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes no arguments: the gym, branch and user come only from the session, not from the
        /// request. It throws "SesionMuerta" when the session entry is missing.
        /// </summary>
        [WebMethod]
        public static List<eGraficasEmpleado> CargarDatos()
        {
            try
            {
                ObjSession ses = new ObjSession();
                // The new ObjSession is replaced at once, so ses is null whenever the "Empleado"
                // entry is absent.
                ses = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (ses == null)
                    throw new Exception("SesionMuerta");

                // The session fields map in order to the gym code, the branch and the user's
                // identification string.
                List<eGraficasEmpleado> db = ListaGraficasEmpleado(ses.cdgimnasio, ses.IdSucursal, ses.IdentificacionUsuario);
                return db;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Carrier returned by CargarDiseno. cargaDiseno always fills every property except
        /// url_fondo, which stays null when the gym has no background image.
        /// </summary>
        public class DiseñoGimnasio
        {
            public int cdgimnasio { get; set; }
            public string url_imagen { get; set; }
            public string colorBarraSup { get; set; }
            public string colorTextoBarraSup { get; set; }
            public string colorBarraInf { get; set; }
            public string colorTextoBarraInf { get; set; }
            public string colorMenu { get; set; }
            public string colorTextoMenu { get; set; }
            public string colorBotones { get; set; }
            public string colorTextoBotones { get; set; }
            public string ddlTipoLetra { get; set; }
            public string colorLetra { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
        }

        /// <summary>
        /// Reads the gym record by code and copies its look settings. Each stored field is tested
        /// only for null, so an empty string in the record passes through unchanged instead of
        /// taking the default. If GetGymById returns null, the first field access throws.
        /// </summary>
        private static DiseñoGimnasio cargaDiseno(int cdgimnasio)
        {
            try
            {
                GimnasioBll gim1 = new GimnasioBll();
                gim_gimnasio gim_gimnasios = new gim_gimnasio();

                gim_gimnasios = gim1.GetGymById(cdgimnasio);
                List<DiseñoGimnasio> datosa = new List<DiseñoGimnasio>();
                DiseñoGimnasio items = new DiseñoGimnasio();

                items.cdgimnasio = cdgimnasio;

                if (gim_gimnasios.gim_imagen_fondo != null)
                {
                    // The stored file name is placed under /images/Gimnasios/, so fondo.jpg
                    // becomes /images/Gimnasios/fondo.jpg. With no stored image, no default is
                    // applied, unlike the other fields.
                    items.url_fondo = "/images/Gimnasios/" + gim_gimnasios.gim_imagen_fondo;

                }

                if (gim_gimnasios.gim_posicion_imagen_fondo != null)
                {
                    items.posicion_url_fondo = gim_gimnasios.gim_posicion_imagen_fondo;
                }
                else
                {
                    // Without a stored position the background position defaults to "mosaico".
                    items.posicion_url_fondo = "mosaico";
                }

                if (gim_gimnasios.gim_colorbarrasup != null)
                {
                    items.colorBarraSup = gim_gimnasios.gim_colorbarrasup;
                }
                else
                {
                    // Each color falls back to its own fixed value when the record holds null.
                    items.colorBarraSup = "#2196F3";
                }

                if (gim_gimnasios.gim_colortextobarrasup != null)
                {
                    items.colorTextoBarraSup = gim_gimnasios.gim_colortextobarrasup;

                }
                else
                {
                    items.colorTextoBarraSup = "#fff";
                }

                if (gim_gimnasios.gim_colorbarrainf != null)
                {
                    items.colorBarraInf = gim_gimnasios.gim_colorbarrainf;

                }
                else
                {
                    items.colorBarraInf = "#f5f5f5";
                }

                if (gim_gimnasios.gim_colortextobarrainf != null)
                {
                    items.colorTextoBarraInf = gim_gimnasios.gim_colortextobarrainf;
                }
                else
                {
                    items.colorTextoBarraInf = "#000000";
                }

                if (gim_gimnasios.gim_colormenu != null)
                {
                    items.colorMenu = gim_gimnasios.gim_colormenu;

                }
                else
                {
                    items.colorMenu = "#ddd";
                }

                if (gim_gimnasios.gim_colortextomenu != null)
                {
                    items.colorTextoMenu = gim_gimnasios.gim_colortextomenu;

                }
                else
                {
                    items.colorTextoMenu = "#444";
                }

                if (gim_gimnasios.gim_colorboton != null)
                {
                    items.colorBotones = gim_gimnasios.gim_colorboton;

                }
                else
                {
                    items.colorBotones = "#43A047";
                }
                if (gim_gimnasios.gim_colortextoboton != null)
                {
                    items.colorTextoBotones = gim_gimnasios.gim_colortextoboton;
                }
                else
                {
                    items.colorTextoBotones = "#FFF";
                }

                if (gim_gimnasios.gim_tipoletra != null)
                {
                    items.ddlTipoLetra = gim_gimnasios.gim_tipoletra;
                }
                else
                {
                    // With no stored font, the font choice defaults to the string "0" rather than
                    // a font name.
                    items.ddlTipoLetra = "0";
                }

                if (gim_gimnasios.gim_colorletra != null)
                {
                    items.colorLetra = gim_gimnasios.gim_colorletra;
                }
                else
                {
                    items.colorLetra = "#000000";
                }

                datosa.Add(items);

                return items;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same session check as CargarDatos and uses only the session's gym code, so the
        /// design always follows the logged-in employee's gym.
        /// </summary>
        [WebMethod]
        public static DiseñoGimnasio CargarDiseno()
        {
            try
            {
                ObjSession ses = new ObjSession();
                ses = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (ses == null)
                    throw new Exception("SesionMuerta");

                DiseñoGimnasio db = cargaDiseno(ses.cdgimnasio);
                return db;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
