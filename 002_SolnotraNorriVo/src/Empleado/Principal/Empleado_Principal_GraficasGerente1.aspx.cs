/*
 * Builds the data for a manager's yearly chart page. Page_Load runs its check only on the first
 * request: it needs a session, looks up the logged-in employee by gym and identification, and
 * sends non-managers to GraficasEmpleado.aspx. The static web method CargarDatos repeats the
 * session and manager check on every call. ListaGraficasGerente then flattens two BLL results into
 * one list of eGraficasGerente items. Each item carries a tipo from 1 to 5 that marks its source
 * table, so the caller must split the list by tipo, and every number is sent as text.
 */
using System;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using System.Collections.Generic;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Principal
{
    /// <summary>
    /// Its instance fields are used only during Page_Load; the web method builds its own session
    /// and BLL objects because it runs without a page instance.
    /// </summary>
    public class Empleado_Principal_GraficasGerente1 : System.Web.UI.Page
    {
        /// <summary>
        /// Declared for the markup, but nothing in this class sets it; load errors are shown
        /// through a startup script instead.
        /// </summary>
        protected HiddenField hdMensajeError;

        /// <summary>
        /// Replaced by the session value during the first load; the initial empty object is not
        /// read before then.
        /// </summary>
        private ObjSession session_Emp = new ObjSession();
        /// <summary>
        /// Used only by Page_Load; CargarDatos creates its own EmpleadosBll for each call.
        /// </summary>
        EmpleadosBll objEmpleados = new EmpleadosBll();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The session and manager checks run only on the first request; postbacks skip
                // them, and each data call is checked again in CargarDatos.
                if (!Page.IsPostBack)
                {

                    // Returns early when ValidarSiHaySesion reports false, so neither the lookup
                    // nor the redirect happens on that request.
                    if (!RegistrarSesion.ValidarSiHaySesion()) { return; }

                    session_Emp = (ObjSession)Session["Empleado"];

                    bool isManager = false;


                    // The lookup is keyed by the gym code and the identification, both taken from
                    // the session; a null result leaves isManager false.
                    gim_empleados empleado = objEmpleados.GetEmpleadoPorCedulaYGimnasio(session_Emp.cdgimnasio, session_Emp.IdentificacionUsuario);
                    if (empleado != null)
                    {
                        // bitEsGerente may be null; null is mapped to false before conversion, so
                        // only an explicit true counts as a manager.
                        isManager = Convert.ToBoolean(empleado.bitEsGerente == null ? false : empleado.bitEsGerente);
                    }

                    if (!isManager)
                    {
                        // Passing false does not end the response, so the return stops the handler
                        // after the redirect is queued.
                        Response.Redirect(ResolveUrl("GraficasEmpleado.aspx"), false);
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure during load is shown through the client function abrirError with the
                // exception message; the fixed key MostrarMensaje registers only one such script
                // per page.
                this.ClientScript.RegisterStartupScript(this.GetType(), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
            }
        }

        /// <summary>
        /// Page method called from client script with a branch and a year; it reads the session
        /// from HttpContext because a static method has no page instance.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<eGraficasGerente> CargarDatos(int sucursal, int year)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                // A missing session throws with the message SesionMuerta before any data is
                // loaded.
                if (session == null)
                    throw new Exception("SesionMuerta");

                // The manager test is repeated here because a page method can be called without
                // the page loading first; a missing employee or a null or false bitEsGerente
                // throws AccesoDenegado.
                gim_empleados empleado = new EmpleadosBll().GetEmpleadoPorCedulaYGimnasio(session.cdgimnasio, session.IdentificacionUsuario);
                if (empleado == null || !Convert.ToBoolean(empleado.bitEsGerente == null ? false : empleado.bitEsGerente))
                    throw new Exception("AccesoDenegado");

                // The gym code and the currency symbol come from the session, not from the caller,
                // so a client chooses only the branch and the year.
                return ListaGraficasGerente(sucursal, year, session.cdgimnasio,session.strSimboloMoneda);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Merges the plan-expiry table and the yearly data set into one list. Items are appended
        /// in table order: all tipo 1 rows, then tipo 2, 3 and 4, and finally tipo 5. Within each
        /// tipo, items keep the row order the BLL returns.
        /// </summary>
        private static List<eGraficasGerente> ListaGraficasGerente(int sucursal, int year, int cdgimnasio,string simbolo)
        {
            try
            {
                GraficosMensualesBll gm = new GraficosMensualesBll(cdgimnasio);
                // Loaded first, by gym alone; its rows become the tipo 5 items at the end of the
                // list.
                DataTable dt1 = gm.CargarDatosClientesPlanesaVencer(cdgimnasio);

                // A fresh GraficosMensualesBll is built with the same gym code for the yearly
                // load.
                gm = new GraficosMensualesBll(cdgimnasio);
                // Year and branch filter only this data set, not the expiry table above.
                DataSet ds = gm.CargarDatosAnuales(year, cdgimnasio, sucursal);

                // Starts empty, so a data set with no tables yields an empty list even when the
                // expiry table has rows, because the tipo 5 loop sits inside this check.
                List<eGraficasGerente> lista = new List<eGraficasGerente>();

                if (ds.Tables.Count > 0)
                {
                    // A table with no rows adds nothing, and the method moves on to the next
                    // table.
                    if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            eGraficasGerente graficasGerente = new eGraficasGerente();
                            // tipo 1 marks rows from the first table, which is read through the
                            // fltEnero to fltDiciembre columns, unlike the int-prefixed columns of
                            // tables 2 to 4.
                            graficasGerente.tipo = 1;
                            // The bit cell is turned into text and parsed back; a true cell gives
                            // "True", which Convert.ToBoolean accepts.
                            graficasGerente.bitPresupuesto = Convert.ToBoolean(row["bitPresupuesto"].ToString());
                            // tipoMes and year are copied as text without conversion.
                            graficasGerente.tipoMes = row["strTipoMes"].ToString();
                            graficasGerente.year = row["intAno"].ToString();
                            // Each month is parsed as a double and written back with the current
                            // culture. Under a culture with a period decimal separator, a cell of
                            // 1500.50 becomes "1500.5" and 2000.00 becomes "2000".
                            graficasGerente.enero = Convert.ToDouble(row["fltEnero"].ToString()).ToString();
                            graficasGerente.febrero = Convert.ToDouble(row["fltFebrero"].ToString()).ToString();
                            graficasGerente.marzo = Convert.ToDouble(row["fltMarzo"].ToString()).ToString();
                            graficasGerente.abril = Convert.ToDouble(row["fltAbril"].ToString()).ToString();
                            graficasGerente.mayo = Convert.ToDouble(row["fltMayo"].ToString()).ToString();
                            graficasGerente.junio = Convert.ToDouble(row["fltJunio"].ToString()).ToString();
                            graficasGerente.julio = Convert.ToDouble(row["fltJulio"].ToString()).ToString();
                            graficasGerente.agosto = Convert.ToDouble(row["fltAgosto"].ToString()).ToString();
                            graficasGerente.septiembre = Convert.ToDouble(row["fltSeptiembre"].ToString()).ToString();
                            graficasGerente.octubre = Convert.ToDouble(row["fltOctubre"].ToString()).ToString();
                            graficasGerente.noviembre = Convert.ToDouble(row["fltNoviembre"].ToString()).ToString();
                            graficasGerente.diciembre = Convert.ToDouble(row["fltDiciembre"].ToString()).ToString();
                            // Every item gets the same currency symbol from the session.
                            graficasGerente.simbolo = simbolo;
                            lista.Add(graficasGerente);
                        }
                    }

                    // The second table adds twelve percentage columns on top of the monthly
                    // values.
                    if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[1].Rows)
                        {
                            eGraficasGerente graficasGerente = new eGraficasGerente();
                            // tipo 2 items fill both the monthly fields and the porc fields.
                            graficasGerente.tipo = 2;
                            graficasGerente.bitPresupuesto = Convert.ToBoolean(row["bitPresupuesto"].ToString());
                            graficasGerente.tipoMes = row["strTipoMes"].ToString();
                            graficasGerente.year = row["intAno"].ToString();
                            // Monthly values here come from the int-prefixed columns, but they go
                            // through the same double round trip, so 35 stays "35".
                            graficasGerente.enero = Convert.ToDouble(row["intEnero"].ToString()).ToString();
                            graficasGerente.febrero = Convert.ToDouble(row["intFebrero"].ToString()).ToString();
                            graficasGerente.marzo = Convert.ToDouble(row["intMarzo"].ToString()).ToString();
                            graficasGerente.abril = Convert.ToDouble(row["intAbril"].ToString()).ToString();
                            graficasGerente.mayo = Convert.ToDouble(row["intMayo"].ToString()).ToString();
                            graficasGerente.junio = Convert.ToDouble(row["intJunio"].ToString()).ToString();
                            graficasGerente.julio = Convert.ToDouble(row["intJulio"].ToString()).ToString();
                            graficasGerente.agosto = Convert.ToDouble(row["intAgosto"].ToString()).ToString();
                            graficasGerente.septiembre = Convert.ToDouble(row["intSeptiembre"].ToString()).ToString();
                            graficasGerente.octubre = Convert.ToDouble(row["intOctubre"].ToString()).ToString();
                            graficasGerente.noviembre = Convert.ToDouble(row["intNoviembre"].ToString()).ToString();
                            graficasGerente.diciembre = Convert.ToDouble(row["intDiciembre"].ToString()).ToString();
                            graficasGerente.porcenero = Convert.ToDouble(row["intPorcEnero"].ToString() == string.Empty ? "0" : row["intPorcEnero"].ToString()).ToString();
                            graficasGerente.porcfebrero = Convert.ToDouble(row["intPorcFebrero"].ToString() == string.Empty ? "0" : row["intPorcFebrero"].ToString()).ToString();
                            graficasGerente.porcmarzo = Convert.ToDouble(row["intPorcMarzo"].ToString() == string.Empty ? "0" : row["intPorcMarzo"].ToString()).ToString();
                            graficasGerente.porcabril = Convert.ToDouble(row["intPorcAbril"].ToString() == string.Empty ? "0" : row["intPorcAbril"].ToString()).ToString();
                            graficasGerente.porcmayo = Convert.ToDouble(row["intPorcMayo"].ToString() == string.Empty ? "0" : row["intPorcMayo"].ToString()).ToString();
                            graficasGerente.porcjunio = Convert.ToDouble(row["intPorcJunio"].ToString() == string.Empty ? "0" : row["intPorcJunio"].ToString()).ToString();
                            graficasGerente.porcjulio = Convert.ToDouble(row["intPorcJulio"].ToString() == string.Empty ? "0" : row["intPorcJulio"].ToString()).ToString();
                            graficasGerente.porcagosto = Convert.ToDouble(row["intPorcAgosto"].ToString() == string.Empty ? "0" : row["intPorcAgosto"].ToString()).ToString();
                            graficasGerente.porcseptiembre = Convert.ToDouble(row["intPorcSeptiembre"].ToString() == string.Empty ? "0" : row["intPorcSeptiembre"].ToString()).ToString();
                            graficasGerente.porcoctubre = Convert.ToDouble(row["intPorcOctubre"].ToString() == string.Empty ? "0" : row["intPorcOctubre"].ToString()).ToString();
                            graficasGerente.porcnoviembre = Convert.ToDouble(row["intPorcNoviembre"].ToString() == string.Empty ? "0" : row["intPorcNoviembre"].ToString()).ToString();
                            graficasGerente.porcdiciembre = Convert.ToDouble(row["intPorcDiciembre"].ToString() == string.Empty ? "0" : row["intPorcDiciembre"].ToString()).ToString();
                            graficasGerente.simbolo = simbolo;
                            lista.Add(graficasGerente);
                        }
                    }

                    // The third table has the same columns as the second and is mapped the same
                    // way, but tagged tipo 3.
                    if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[2].Rows)
                        {
                            eGraficasGerente graficasGerente = new eGraficasGerente();
                            // tipo 3 lets the caller tell these rows apart from the identically
                            // shaped tipo 2 rows.
                            graficasGerente.tipo = 3;
                            graficasGerente.bitPresupuesto = Convert.ToBoolean(row["bitPresupuesto"].ToString());
                            graficasGerente.tipoMes = row["strTipoMes"].ToString();
                            graficasGerente.year = row["intAno"].ToString();
                            graficasGerente.enero = Convert.ToDouble(row["intEnero"].ToString()).ToString();
                            graficasGerente.febrero = Convert.ToDouble(row["intFebrero"].ToString()).ToString();
                            graficasGerente.marzo = Convert.ToDouble(row["intMarzo"].ToString()).ToString();
                            graficasGerente.abril = Convert.ToDouble(row["intAbril"].ToString()).ToString();
                            graficasGerente.mayo = Convert.ToDouble(row["intMayo"].ToString()).ToString();
                            graficasGerente.junio = Convert.ToDouble(row["intJunio"].ToString()).ToString();
                            graficasGerente.julio = Convert.ToDouble(row["intJulio"].ToString()).ToString();
                            graficasGerente.agosto = Convert.ToDouble(row["intAgosto"].ToString()).ToString();
                            graficasGerente.septiembre = Convert.ToDouble(row["intSeptiembre"].ToString()).ToString();
                            graficasGerente.octubre = Convert.ToDouble(row["intOctubre"].ToString()).ToString();
                            graficasGerente.noviembre = Convert.ToDouble(row["intNoviembre"].ToString()).ToString();
                            graficasGerente.diciembre = Convert.ToDouble(row["intDiciembre"].ToString()).ToString();
                            // Same empty-to-zero rule as the tipo 2 percentages.
                            graficasGerente.porcenero = Convert.ToDouble(row["intPorcEnero"].ToString() == string.Empty ? "0" : row["intPorcEnero"].ToString()).ToString();
                            graficasGerente.porcfebrero = Convert.ToDouble(row["intPorcFebrero"].ToString() == string.Empty ? "0" : row["intPorcFebrero"].ToString()).ToString();
                            graficasGerente.porcmarzo = Convert.ToDouble(row["intPorcMarzo"].ToString() == string.Empty ? "0" : row["intPorcMarzo"].ToString()).ToString();
                            graficasGerente.porcabril = Convert.ToDouble(row["intPorcAbril"].ToString() == string.Empty ? "0" : row["intPorcAbril"].ToString()).ToString();
                            graficasGerente.porcmayo = Convert.ToDouble(row["intPorcMayo"].ToString() == string.Empty ? "0" : row["intPorcMayo"].ToString()).ToString();
                            graficasGerente.porcjunio = Convert.ToDouble(row["intPorcJunio"].ToString() == string.Empty ? "0" : row["intPorcJunio"].ToString()).ToString();
                            graficasGerente.porcjulio = Convert.ToDouble(row["intPorcJulio"].ToString() == string.Empty ? "0" : row["intPorcJulio"].ToString()).ToString();
                            graficasGerente.porcagosto = Convert.ToDouble(row["intPorcAgosto"].ToString() == string.Empty ? "0" : row["intPorcAgosto"].ToString()).ToString();
                            graficasGerente.porcseptiembre = Convert.ToDouble(row["intPorcSeptiembre"].ToString() == string.Empty ? "0" : row["intPorcSeptiembre"].ToString()).ToString();
                            graficasGerente.porcoctubre = Convert.ToDouble(row["intPorcOctubre"].ToString() == string.Empty ? "0" : row["intPorcOctubre"].ToString()).ToString();
                            graficasGerente.porcnoviembre = Convert.ToDouble(row["intPorcNoviembre"].ToString() == string.Empty ? "0" : row["intPorcNoviembre"].ToString()).ToString();
                            graficasGerente.porcdiciembre = Convert.ToDouble(row["intPorcDiciembre"].ToString() == string.Empty ? "0" : row["intPorcDiciembre"].ToString()).ToString();
                            graficasGerente.simbolo = simbolo;
                            lista.Add(graficasGerente);
                        }
                    }

                    // The fourth table has monthly values only; the porc fields on each tipo 4
                    // item keep their defaults.
                    if (ds.Tables[3] != null && ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[3].Rows)
                        {
                            eGraficasGerente graficasGerente = new eGraficasGerente();
                            graficasGerente.tipo = 4;
                            graficasGerente.bitPresupuesto = Convert.ToBoolean(row["bitPresupuesto"].ToString());
                            graficasGerente.tipoMes = row["strTipoMes"].ToString();
                            graficasGerente.year = row["intAno"].ToString();
                            graficasGerente.enero = Convert.ToDouble(row["intEnero"].ToString()).ToString();
                            graficasGerente.febrero = Convert.ToDouble(row["intFebrero"].ToString()).ToString();
                            graficasGerente.marzo = Convert.ToDouble(row["intMarzo"].ToString()).ToString();
                            graficasGerente.abril = Convert.ToDouble(row["intAbril"].ToString()).ToString();
                            graficasGerente.mayo = Convert.ToDouble(row["intMayo"].ToString()).ToString();
                            graficasGerente.junio = Convert.ToDouble(row["intJunio"].ToString()).ToString();
                            graficasGerente.julio = Convert.ToDouble(row["intJulio"].ToString()).ToString();
                            graficasGerente.agosto = Convert.ToDouble(row["intAgosto"].ToString()).ToString();
                            graficasGerente.septiembre = Convert.ToDouble(row["intSeptiembre"].ToString()).ToString();
                            graficasGerente.octubre = Convert.ToDouble(row["intOctubre"].ToString()).ToString();
                            graficasGerente.noviembre = Convert.ToDouble(row["intNoviembre"].ToString()).ToString();
                            graficasGerente.diciembre = Convert.ToDouble(row["intDiciembre"].ToString()).ToString();
                            graficasGerente.simbolo = simbolo;
                            lista.Add(graficasGerente);
                        }
                    }

                    // Rows of the expiry table are added last, one item per row.
                    if (dt1.Rows.Count > 0)
                    {
                        foreach (DataRow row1 in dt1.Rows)
                        {
                            eGraficasGerente graficasGerente1 = new eGraficasGerente();
                            // tipo 5 items carry only a count in enero and the symbol; every other
                            // field keeps its default.
                            graficasGerente1.tipo = 5;

                            // CANTIDAD is parsed with Convert.ToInt32 and written back as text, so
                            // a count of 12 is sent as "12".
                            graficasGerente1.enero = Convert.ToInt32(row1["CANTIDAD"].ToString()).ToString();
                            graficasGerente1.simbolo = simbolo;
                            lista.Add(graficasGerente1);
                        }
                    }
                }
                // An empty list is returned as is, so the caller gets no items rather than an
                // error.
                return lista;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
