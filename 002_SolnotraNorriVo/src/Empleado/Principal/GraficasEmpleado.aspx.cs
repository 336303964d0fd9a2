/*
 * Backs an employee dashboard page: on first load it builds a licence message from the "Empleado"
 * session object, and its static page methods return chart data and gym design settings to client
 * script. CargarDatos takes the gym, branch and user id from that session and passes them to
 * ListaGraficasEmpleado. ListaGraficasEmpleado turns the monthly DataSet from GraficosMensualesBll
 * into an ordered list of chart records that ends with a record for the button counts.
 * CargarDiseno, GetDesing and GetDesingByGym all go through cargaDiseno, which fills a
 * DiseñoGimnasio from the gym row, using a fixed default for most empty settings. The two
 * session-based design methods and CargarDatos throw when no session object is stored.
 */
using Newtonsoft.Json;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Data;
using NorriVo.Core.Entidades;
using System.Web.UI;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Principal
{
    public partial class Empleado_Principal_GraficasEmpleado : System.Web.UI.Page
    {
        /// <summary>
        /// Starts empty and stays empty unless Page_Load finds at least one non-empty session
        /// message. A new page instance is created for each request, so the value never carries
        /// over between requests.
        /// </summary>
        public string licencia = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs only on the first GET. On a postback this block is skipped, so licencia
                // keeps its empty default for that request.
                if (!IsPostBack)
                {
                    // When there is no valid session, the load ends here and licencia stays empty.
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;
                    // The new ObjSession is replaced at once by the cast. If the "Empleado" entry
                    // is missing, the cast yields null and the property read below throws, which
                    // ends in the catch block.
                    ObjSession objsession = new ObjSession();
                    objsession = (ObjSession)Session["Empleado"];

                    // Both messages non-empty: they are joined with "</br> ", so F = "A" and M =
                    // "B" gives "A</br> B". The != "" tests run before the null tests, but
                    // comparing a null string to "" does not throw.
                    if (objsession.MELLETIA_MENSAJEF != "" && objsession.MELLETIA_MENSAJE != "" && objsession.MELLETIA_MENSAJEF != null && objsession.MELLETIA_MENSAJE != null)
                    {
                        licencia = objsession.MELLETIA_MENSAJEF + "</br> "  +  objsession.MELLETIA_MENSAJE;
                    }
                    else if (objsession.MELLETIA_MENSAJEF != "" && objsession.MELLETIA_MENSAJEF != null)
                    {
                        licencia = objsession.MELLETIA_MENSAJEF;
                    }
                    else if (objsession.MELLETIA_MENSAJE != "" && objsession.MELLETIA_MENSAJE != null)
                    {
                        licencia = objsession.MELLETIA_MENSAJE;
                    }
                }
            }
            catch (Exception a)
            {
                // The exception text is JavaScript-encoded so that quotes or line breaks in it
                // cannot break the string literal passed to abrirError. The fixed key
                // "MostrarMensaje" allows one such script per page type.
                ClientScript.RegisterStartupScript(this.GetType(), "MostrarMensaje", "abrirError('Error','" + System.Web.HttpUtility.JavaScriptStringEncode(a.Message) + "');", true);
            }
        }

       

      
        /// <summary>
        /// Returns a list in a fixed order. When the DataSet has tables, positions 0–4 hold five
        /// two-point charts (tipo 1–5), followed by an optional tipo 7 chart. The last element is
        /// always the tipo 6 buttons record. With no tables, the list holds only the buttons
        /// record, with all counts at 0.
        /// </summary>
        private static List<eGraficasEmpleado> ListaGraficasEmpleado(int cdgimnasio, int sucursal, string idEmpleado)
        {
            GraficosMensualesBll graficosMensualesBll = new GraficosMensualesBll(cdgimnasio);
            DataSet datos = graficosMensualesBll.CargarDatosMensuales(cdgimnasio, sucursal, idEmpleado);

            List<eGraficasEmpleado> listaDatos = new List<eGraficasEmpleado>();
            // Created before the data is checked, so the buttons record is returned even when the
            // query yields nothing.
            eGraficasEmpleado datosBotones = new eGraficasEmpleado();//Ultima fila
            List<eDatosGraficaEmpleado> listaBotones = new List<eDatosGraficaEmpleado>();
            // Twelve button entries with keys "1" to "12". Each value starts at 0 and is
            // overwritten only when table 0 has a row.
            eDatosGraficaEmpleado botonesMensaje1 = new eDatosGraficaEmpleado();
            botonesMensaje1.key = "1";
            botonesMensaje1.value = 0;
            botonesMensaje1.name = "CUMPLEAÑOS DEL MES";
            eDatosGraficaEmpleado botonesMensaje2 = new eDatosGraficaEmpleado();
            botonesMensaje2.key = "2";
            botonesMensaje2.value = 0;
            botonesMensaje2.name = "ANIVERSARIOS MES";
            eDatosGraficaEmpleado botonesMensaje3 = new eDatosGraficaEmpleado();
            botonesMensaje3.key = "3";
            botonesMensaje3.value = 0;
            botonesMensaje3.name = "DIAS DE PROFESIONES MES";
            eDatosGraficaEmpleado botonesMensaje4 = new eDatosGraficaEmpleado();
            botonesMensaje4.key = "4";
            botonesMensaje4.value = 0;
            botonesMensaje4.name = "FECHAS ESPECIALES MES";
            eDatosGraficaEmpleado botonesMensaje5 = new eDatosGraficaEmpleado();
            botonesMensaje5.key = "5";
            botonesMensaje5.value = 0;
            botonesMensaje5.name = "PROSPECTOS SIN COMPRA";
            eDatosGraficaEmpleado botonesMensaje6 = new eDatosGraficaEmpleado();
            botonesMensaje6.key = "6";
            botonesMensaje6.value = 0;
            botonesMensaje6.name = "CLIENTES CON PLAN SIN ASISTIR";
            eDatosGraficaEmpleado botonesMensaje7 = new eDatosGraficaEmpleado();
            botonesMensaje7.key = "7";
            botonesMensaje7.value = 0;
            botonesMensaje7.name = "CLIENTES SIN PLAN VIGENTE";
            eDatosGraficaEmpleado botonesMensaje8 = new eDatosGraficaEmpleado();
            botonesMensaje8.key = "8";
            botonesMensaje8.value = 0;
            botonesMensaje8.name = "CLIENTES NUEVOS";
            eDatosGraficaEmpleado botonesMensaje9 = new eDatosGraficaEmpleado();
            botonesMensaje9.key = "9";
            botonesMensaje9.value = 0;
            botonesMensaje9.name = "CLIENTES RENOVADOS";
            eDatosGraficaEmpleado botonesMensaje10 = new eDatosGraficaEmpleado();
            botonesMensaje10.key = "10";
            botonesMensaje10.value = 0;
            botonesMensaje10.name = "CLIENTES CONTINUOS";
            eDatosGraficaEmpleado botonesMensaje11 = new eDatosGraficaEmpleado();
            botonesMensaje11.key = "11";
            botonesMensaje11.value = 0;
            botonesMensaje11.name = "PLANES A VENCERSE DEL MES";
            eDatosGraficaEmpleado botonesMensaje12 = new eDatosGraficaEmpleado();
            botonesMensaje12.key = "12";
            botonesMensaje12.value = 0;
            botonesMensaje12.name = "MAS CLIENTES";

            // With no tables, all charts are skipped and only the buttons record with zero counts
            // is added below.
            if (datos.Tables.Count > 0)
            {
                eGraficasEmpleado Ventas = new eGraficasEmpleado();
                eDatosGraficaEmpleado VentasReal = new eDatosGraficaEmpleado();
                eDatosGraficaEmpleado VentasPrecupuesto = new eDatosGraficaEmpleado();
                List<eDatosGraficaEmpleado> listVentas = new List<eDatosGraficaEmpleado>();
                VentasReal.key = "Actual";
                // Every chart value is read from the first row of table 0 as text and parsed with
                // Convert.ToDecimal under the current culture. A DBNull column becomes "", and the
                // parse then throws FormatException. When table 0 has no rows, the value falls
                // back to 0.
                VentasReal.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["fltVentasReal"].ToString()) : 0;
                // This key carries a trailing space, so any code that matches on it must include
                // the space. The same text is used for every budget point.
                VentasPrecupuesto.key = "Presupuesto ";
                VentasPrecupuesto.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["fltVentasPpto"].ToString()) : 0;
                listVentas.Add(VentasReal);
                listVentas.Add(VentasPrecupuesto);
                Ventas.tipo = 1;
                Ventas.titulo = "Ventas";
                Ventas.datos = listVentas;

                eGraficasEmpleado RetenClientes = new eGraficasEmpleado();
                eDatosGraficaEmpleado DifRetenClientes = new eDatosGraficaEmpleado();
                eDatosGraficaEmpleado DifPrecupuestoRetenClientes = new eDatosGraficaEmpleado();
                List<eDatosGraficaEmpleado> listretenClientes = new List<eDatosGraficaEmpleado>();
                DifRetenClientes.key = "Actual";
                DifRetenClientes.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intPorRetenReal"].ToString()) : 0;
                DifPrecupuestoRetenClientes.key = "Presupuesto ";
                DifPrecupuestoRetenClientes.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intPorRetenPpto"].ToString()) : 0;
                listretenClientes.Add(DifRetenClientes);
                listretenClientes.Add(DifPrecupuestoRetenClientes);
                // tipo is the number that identifies each chart. Charts 1–5 all share the same
                // pair of "Actual" and budget points.
                RetenClientes.tipo = 2;//grafica de Retencion de Clientes
                RetenClientes.titulo = "% Retencion Clientes";
                RetenClientes.datos = listretenClientes;

                eGraficasEmpleado Clientesactivos = new eGraficasEmpleado();
                eDatosGraficaEmpleado DifClientesactivos = new eDatosGraficaEmpleado();
                eDatosGraficaEmpleado DifPrecupuestoClientesactivos = new eDatosGraficaEmpleado();
                List<eDatosGraficaEmpleado> listClientesactivos = new List<eDatosGraficaEmpleado>();
                DifClientesactivos.key = "Actual";
                DifClientesactivos.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intClienActReal"].ToString()) : 0;
                DifPrecupuestoClientesactivos.key = "Presupuesto ";
                DifPrecupuestoClientesactivos.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intClienActPpto"].ToString()) : 0;
                listClientesactivos.Add(DifClientesactivos);
                listClientesactivos.Add(DifPrecupuestoClientesactivos);
                Clientesactivos.tipo = 3;//grafica de Clientes Activos
                Clientesactivos.titulo = "Clientes Activos";
                Clientesactivos.datos = listClientesactivos;

                eGraficasEmpleado ProspectosClientes = new eGraficasEmpleado();
                eDatosGraficaEmpleado DifProspectosClientes = new eDatosGraficaEmpleado();
                eDatosGraficaEmpleado DifPrecupuestoProspectosClientes = new eDatosGraficaEmpleado();
                List<eDatosGraficaEmpleado> listProspectosclientes = new List<eDatosGraficaEmpleado>();
                DifProspectosClientes.key = "Actual";
                DifProspectosClientes.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intPorPropClienReal"].ToString()) : 0;
                DifPrecupuestoProspectosClientes.key = "Presupuesto ";
                DifPrecupuestoProspectosClientes.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intPorPropClienPpto"].ToString()) : 0;
                listProspectosclientes.Add(DifProspectosClientes);
                listProspectosclientes.Add(DifPrecupuestoProspectosClientes);
                ProspectosClientes.tipo = 4;//grafica de Prospectos Clientes
                ProspectosClientes.titulo = "% Prospectos Clientes";
                ProspectosClientes.datos = listProspectosclientes;

                eGraficasEmpleado ClienActividades = new eGraficasEmpleado();
                eDatosGraficaEmpleado DifClienReprogramarActiv = new eDatosGraficaEmpleado();
                eDatosGraficaEmpleado DifPrecupuestoClienReprogramarActiv = new eDatosGraficaEmpleado();
                List<eDatosGraficaEmpleado> listActividades = new List<eDatosGraficaEmpleado>();
                DifClienReprogramarActiv.key = "Actual";
                DifClienReprogramarActiv.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intActividadesReal"].ToString()) : 0;
                DifPrecupuestoClienReprogramarActiv.key = "Presupuesto ";
                DifPrecupuestoClienReprogramarActiv.value = datos.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(datos.Tables[0].Rows[0]["intActividadesPpto"].ToString()) : 0;
                listActividades.Add(DifClienReprogramarActiv);
                listActividades.Add(DifPrecupuestoClienReprogramarActiv);
                ClienActividades.tipo = 5;//grafica de Clienes Actividades
                ClienActividades.titulo = "Actividades";
                ClienActividades.datos = listActividades;

                // Button counts are filled only when a row exists. Otherwise they keep the zeros
                // set above.
                if (datos.Tables[0].Rows.Count > 0)
                {
                    botonesMensaje1.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intCumpleañosMes"].ToString());
                    botonesMensaje2.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intAniversariosMes"].ToString());
                    botonesMensaje3.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intDiasDeProfesionesMes"].ToString());
                    botonesMensaje4.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intFechasEspecialesMes"].ToString());
                    botonesMensaje5.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intProspectosSinCompra"].ToString());
                    botonesMensaje6.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intClientesPlanSinAsistir"].ToString());
                    botonesMensaje7.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intClientesSinPlanVigente"].ToString());
                    botonesMensaje8.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intClientesNuevos"].ToString());
                    botonesMensaje9.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intClientesRenovados"].ToString());
                    botonesMensaje10.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intClientesContinuos"].ToString());
                    botonesMensaje11.value = Convert.ToDecimal(datos.Tables[0].Rows[0]["intPlanVencerseMes"].ToString());
                    // Button 12 is set to 0 even when data exists, so it never carries a count
                    // from the query.
                    botonesMensaje12.value = 0;
                }

                // This insertion order fixes positions 0–4. Reordering these calls moves each
                // chart to a different index in the returned list.
                listaDatos.Add(Ventas);// posicion 0 grafica de Ventas
                listaDatos.Add(RetenClientes);// posicion 1 grafica de ReentencionClientes
                listaDatos.Add(Clientesactivos);// posicion 2 grafica de Clientes Activos
                listaDatos.Add(ProspectosClientes);// posicion 3 grafica de ProspectosClientes
                listaDatos.Add(ClienActividades);// posicion 4 grafica de ClienActividades

                // The tipo 7 chart is added only when a second table exists and has rows.
                // Otherwise position 5 is taken by the buttons record.
                if (datos.Tables.Count > 1)
                {
                    if (datos.Tables[1].Rows.Count > 0)
                    {
                        eGraficasEmpleado CumplimientoPresupuesto = new eGraficasEmpleado();
                        List<eDatosGraficaEmpleado> listCumplimiento = new List<eDatosGraficaEmpleado>();
                        CumplimientoPresupuesto.tipo = 7;//grafica de Cumplimientopresupuesto
                        CumplimientoPresupuesto.titulo = "Cumplimiento Presupuesto";
                        // Each row of table 1 becomes one point: strDescripcionPlan is the key and
                        // fltValor is the value. Rows with repeated descriptions stay as separate
                        // points, in the table's order.
                        foreach (DataRow r in datos.Tables[1].Rows)
                        {
                            eDatosGraficaEmpleado Cumplimiento = new eDatosGraficaEmpleado();
                            Cumplimiento.key = r["strDescripcionPlan"].ToString();
                            Cumplimiento.value = Convert.ToDecimal(r["fltValor"].ToString());
                            listCumplimiento.Add(Cumplimiento);
                        }
                        CumplimientoPresupuesto.datos = listCumplimiento;
                        listaDatos.Add(CumplimientoPresupuesto);// posicion 5 grafica de CumplimientoPresupuesto
                    }
                }
            }

            listaBotones.Add(botonesMensaje1);
            listaBotones.Add(botonesMensaje2);
            listaBotones.Add(botonesMensaje3);
            listaBotones.Add(botonesMensaje4);
            listaBotones.Add(botonesMensaje5);
            listaBotones.Add(botonesMensaje6);
            listaBotones.Add(botonesMensaje7);
            listaBotones.Add(botonesMensaje8);
            listaBotones.Add(botonesMensaje9);
            listaBotones.Add(botonesMensaje10);
            listaBotones.Add(botonesMensaje11);
            listaBotones.Add(botonesMensaje12);
            // Only this record gets cdgimnasio. The chart records leave it at its default.
            datosBotones.tipo = 6;//Ultima Fila son para los titulos y datos de cada boton 
            datosBotones.titulo = "Botones";
            datosBotones.cdgimnasio = cdgimnasio;
            datosBotones.datos = listaBotones;
            // Always the last element. Table 1 with rows gives 7 entries, table 0 alone gives 6,
            // and no tables gives 1.
            listaDatos.Add(datosBotones);// ultima posicion de la lista es la fila de los datos de los botones
            return listaDatos;
        }

        /// <summary>
        /// Static page method, so it reads the session through HttpContext.Current instead of the
        /// page's Session property. When no session object is stored, it throws with the text
        /// "SesionMuerta".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGraficasEmpleado> CargarDatos()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("SesionMuerta");
            return ListaGraficasEmpleado(objsession.cdgimnasio, objsession.IdSucursal, objsession.IdentificacionUsuario);
        }

        /// <summary>
        /// Same session lookup and "SesionMuerta" text as CargarDatos. The design is then loaded
        /// for the session's gym.
        /// </summary>
        [WebMethod]
        public static DiseñoGimnasio CargarDiseno()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("SesionMuerta");
            return cargaDiseno(objsession.cdgimnasio);
        }

        /// <summary>
        /// Loads the gym row by id and copies each design setting into a DiseñoGimnasio. A null
        /// column is replaced by a fixed default, but an empty string is copied as it is because
        /// only null is tested.
        /// </summary>
        private static DiseñoGimnasio cargaDiseno(int cdgimnasio)
        {
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio datosConfiguracion = new gim_gimnasio();
            datosConfiguracion = gimnasioBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> listaDiseno = new List<DiseñoGimnasio>();
            DiseñoGimnasio datosDiseño = new DiseñoGimnasio();
            datosDiseño.cdgimnasio = cdgimnasio;
            // A background image name is prefixed with "/images/Gimnasios/". When it is null,
            // url_fondo stays null, unlike the logo, which gets a placeholder.
            if (datosConfiguracion.gim_imagen_fondo != null)
            {
                datosDiseño.url_fondo = "/images/Gimnasios/" + datosConfiguracion.gim_imagen_fondo;
            }
            if (datosConfiguracion.gim_posicion_imagen_fondo != null)
            {
                datosDiseño.posicion_url_fondo = datosConfiguracion.gim_posicion_imagen_fondo;
            }
            else
            {
                // Default background placement when the gym stores none.
                datosDiseño.posicion_url_fondo = "mosaico";
            }
            if (datosConfiguracion.gim_colorbarrasup != null)
            {
                datosDiseño.colorBarraSup = datosConfiguracion.gim_colorbarrasup;
            }
            else
            {
                // The colour fields below each follow the same pattern: take the stored value, or
                // use a fixed colour string when the column is null.
                datosDiseño.colorBarraSup = "#2196F3";
            }
            if (datosConfiguracion.gim_colortextobarrasup != null)
            {
                datosDiseño.colorTextoBarraSup = datosConfiguracion.gim_colortextobarrasup;
            }
            else
            {
                datosDiseño.colorTextoBarraSup = "#fff";
            }
            if (datosConfiguracion.gim_colorbarrainf != null)
            {
                datosDiseño.colorBarraInf = datosConfiguracion.gim_colorbarrainf;
            }
            else
            {
                datosDiseño.colorBarraInf = "#f5f5f5";
            }
            if (datosConfiguracion.gim_colortextobarrainf != null)
            {
                datosDiseño.colorTextoBarraInf = datosConfiguracion.gim_colortextobarrainf;
            }
            else
            {
                datosDiseño.colorTextoBarraInf = "#000000";
            }
            if (datosConfiguracion.gim_colormenu != null)
            {
                datosDiseño.colorMenu = datosConfiguracion.gim_colormenu;
            }
            else
            {
                datosDiseño.colorMenu = "#ddd";
            }
            if (datosConfiguracion.gim_colortextomenu != null)
            {
                datosDiseño.colorTextoMenu = datosConfiguracion.gim_colortextomenu;
            }
            else
            {
                datosDiseño.colorTextoMenu = "#444";
            }
            if (datosConfiguracion.gim_colorboton != null)
            {
                datosDiseño.colorBotones = datosConfiguracion.gim_colorboton;
            }
            else
            {
                datosDiseño.colorBotones = "#43A047";
            }
            if (datosConfiguracion.gim_colortextoboton != null)
            {
                datosDiseño.colorTextoBotones = datosConfiguracion.gim_colortextoboton;
            }
            else
            {
                datosDiseño.colorTextoBotones = "#FFF";
            }
            if (datosConfiguracion.gim_tipoletra != null)
            {
                datosDiseño.ddlTipoLetra = datosConfiguracion.gim_tipoletra;
            }
            else
            {
                // Font setting default is the text "0", not a number.
                datosDiseño.ddlTipoLetra = "0";
            }
            if (datosConfiguracion.gim_colorletra != null)
            {
                datosDiseño.colorLetra = datosConfiguracion.gim_colorletra;
            }
            else
            {
                datosDiseño.colorLetra = "#000000";
            }
            if (datosConfiguracion.gim_coloriconomenu != null)
            {
                datosDiseño.colorIconosMenu = datosConfiguracion.gim_coloriconomenu;
            }
            else
            {
                datosDiseño.colorIconosMenu = "#000000";
            }
            // The logo name gets the same folder prefix as the background image. When it is null,
            // the path points to a placeholder image.
            if (datosConfiguracion.url_imagen != null)
            {
                datosDiseño.urlLogo = "/images/Gimnasios/" + datosConfiguracion.url_imagen;
            }
            else
            {
                datosDiseño.urlLogo = "/images/Maquinas/noPhoto.jpg";
            }
            listaDiseno.Add(datosDiseño);
            // Only the single built object is returned. The list it was added to goes no further.
            return datosDiseño;
        }

        /// <summary>
        /// Takes the gym id from the caller instead of the session, so no session check applies and
        /// any id passed in is loaded.
        /// </summary>
        [WebMethod]
        public static DiseñoGimnasio GetDesingByGym(int cdgimnasio)
        {

            return cargaDiseno(cdgimnasio);
        }

        /// <summary>
        /// Object returned by the design page methods. Colours and font come from the gym row or
        /// from defaults, and the two image fields hold paths built by cargaDiseno.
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
            public string colorIconosMenu { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
            public string urlLogo { get; set; }
        }

        /// <summary>
        /// Same result as CargarDiseno, but a missing session throws "SessionFailed" instead of
        /// "SesionMuerta". Client code that checks the message must match the text of whichever
        /// method it called.
        /// </summary>
        [WebMethod]
        public static DiseñoGimnasio GetDesing()
        {
            ObjSession objsession = new ObjSession();
            objsession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objsession == null)
                throw new Exception("SessionFailed");

            return cargaDiseno(objsession.cdgimnasio);
        }
    }
}
