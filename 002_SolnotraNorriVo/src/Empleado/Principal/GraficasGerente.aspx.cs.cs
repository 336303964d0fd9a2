/*
 * Serves the manager dashboard. Page load builds a licence message from two session strings and
 * sends any employee who is not a manager to GraficasEmpleado.aspx. The CargarDatos web method
 * repeats the manager check before it returns yearly data. Both checks look up the employee
 * through EmpleadosBll by the session's gym code and identification, and they treat a missing
 * record or a null bitEsGerente as not a manager. ListaGraficasGerente turns each row of the first
 * four tables from CargarDatosAnuales into a twelve-month series tagged tipo 1 to 4. It then adds
 * one tipo 5 entry per row of the CargarDatosClientesPlanesaVencer table, sending all month values
 * as strings.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Data;
using NorriVo.Core;

namespace Solnotra.NorriVo.Empleado.Principal
{
    public partial class Empleado_Principal_GraficasGerente : System.Web.UI.Page
    {
        /// <summary>
        /// Public field holding the message built on first load. It stays empty when neither
        /// session message has text.
        /// </summary>
        public String licencia = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    // When there is no session, the method returns before the session object is
                    // read.
                    if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                        return;

                    ObjSession ses = new ObjSession();

                    ses = (ObjSession)Session["Empleado"];

                    // When both messages have text they are joined with a "</br> " separator, so
                    // "A" and "B" give "A</br> B". Otherwise whichever one is non-null and
                    // non-empty is used alone. Comparing a null string with "" does not throw, so
                    // the null tests can follow the empty tests.
                    if (ses.MELLETIA_MENSAJEF != "" && ses.MELLETIA_MENSAJE != ""&&ses.MELLETIA_MENSAJEF!=null&&ses.MELLETIA_MENSAJE!=null)
                    {
                        licencia = ses.MELLETIA_MENSAJEF+ "</br> "+ses.MELLETIA_MENSAJE;
                    }
                    else if (ses.MELLETIA_MENSAJEF != ""&& ses.MELLETIA_MENSAJEF != null)
                    {
                        licencia = ses.MELLETIA_MENSAJEF;
                    }
                    else if (ses.MELLETIA_MENSAJE != "" && ses.MELLETIA_MENSAJE != null)
                    {
                        licencia = ses.MELLETIA_MENSAJE;
                    }

                    bool esGerente = false;

                    EmpleadosBll empBll = new EmpleadosBll(ses.cdgimnasio);
                    // The employee is found by the session's gym code and identification, the same
                    // lookup CargarDatos repeats.
                    var empleado = empBll.GetEmpleadoPorCedulaYGimnasio(ses.cdgimnasio, ses.IdentificacionUsuario);

                    if (empleado != null)
                    {
                        // A null bitEsGerente counts as false; otherwise Convert.ToBoolean yields
                        // the stored flag.
                        esGerente = Convert.ToBoolean(empleado.bitEsGerente == null ? false : empleado.bitEsGerente);
                    }
                    // A missing employee record also leaves esGerente false, so both cases
                    // redirect.
                    if (!esGerente)
                    {
                        // Passing false to Redirect ends the request without aborting the thread,
                        // so the return is what stops further work here. The gym code goes along
                        // as the id query value.
                        Response.Redirect(this.ResolveUrl("GraficasEmpleado.aspx?id=" + ses.cdgimnasio), false);
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                // Lookup or conversion failures are shown in the browser through abrirError with
                // the exception message.
                ClientScript.RegisterStartupScript(this.GetType(), "MostrarMensaje", "abrirError('Error','" + ex.Message + "');", true);
            }
        }

        /// <summary>
        /// The branch and year come from the client, but the gym code comes from the session. The
        /// manager check runs again because a page web method can be called directly, without going
        /// through Page_Load. It throws "SesionMuerta" when there is no session and "NoAutorizado"
        /// when the employee is missing or not a manager.
        /// </summary>
        [WebMethod]
        public static List<eGraficasGerente> CargarDatos(int sucursal, int year)
        {
            ObjSession ses = new ObjSession();
            ses = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ses == null)
                throw new Exception("SesionMuerta");

            EmpleadosBll empBll = new EmpleadosBll(ses.cdgimnasio);
            var empleado = empBll.GetEmpleadoPorCedulaYGimnasio(ses.cdgimnasio, ses.IdentificacionUsuario);
            if (empleado == null || !Convert.ToBoolean(empleado.bitEsGerente == null ? false : empleado.bitEsGerente))
                throw new Exception("NoAutorizado");

            // The client-supplied branch and year are passed with the session gym code, in the
            // order ListaGraficasGerente expects.
            List<eGraficasGerente> b = ListaGraficasGerente(sucursal, year, ses.cdgimnasio);
            return b;
        }
        
        /// <summary>
        /// Both data calls run before any table is inspected. Each month cell is converted to
        /// double and back to string, so a cell "1500.50" becomes "1500.5" under a culture that
        /// uses a dot as the decimal separator. A DBNull cell becomes an empty string and makes the
        /// conversion throw.
        /// </summary>
        private static List<eGraficasGerente> ListaGraficasGerente(int sucursal, int year, int cdgimnasio)
        {
            
            GraficosMensualesBll graficas = new GraficosMensualesBll(cdgimnasio);

            DataSet ds = graficas.CargarDatosAnuales(year, cdgimnasio, sucursal);
            DataTable dtClientesPlanes = graficas.CargarDatosClientesPlanesaVencer(cdgimnasio);


            List<eGraficasGerente> datosa = new List<eGraficasGerente>();

            if (ds.Tables.Count > 0)
            {
                // Every row of table 0 becomes one tipo 1 entry. bitPresupuesto, strTipoMes and
                // intAno are copied into each entry, so budget rows and actual rows of the same
                // year appear as separate series.
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        eGraficasGerente itema = new eGraficasGerente();

                        itema.tipo = 1;
                        itema.bitPresupuesto = Convert.ToBoolean(dr["bitPresupuesto"].ToString());
                        itema.tipoMes = dr["strTipoMes"].ToString();
                        itema.year = dr["intAno"].ToString();
                        itema.enero = Convert.ToDouble(dr["fltEnero"].ToString()).ToString();
                        itema.febrero = Convert.ToDouble(dr["fltFebrero"].ToString()).ToString();
                        itema.marzo = Convert.ToDouble(dr["fltMarzo"].ToString()).ToString();
                        itema.abril = Convert.ToDouble(dr["fltAbril"].ToString()).ToString();
                        itema.mayo = Convert.ToDouble(dr["fltMayo"].ToString()).ToString();
                        itema.junio = Convert.ToDouble(dr["fltJunio"].ToString()).ToString();
                        itema.julio = Convert.ToDouble(dr["fltJulio"].ToString()).ToString();
                        itema.agosto = Convert.ToDouble(dr["fltAgosto"].ToString()).ToString();
                        itema.septiembre = Convert.ToDouble(dr["fltSeptiembre"].ToString()).ToString();
                        itema.octubre = Convert.ToDouble(dr["fltOctubre"].ToString()).ToString();
                        itema.noviembre = Convert.ToDouble(dr["fltNoviembre"].ToString()).ToString();
                        itema.diciembre = Convert.ToDouble(dr["fltDiciembre"].ToString()).ToString();

                        datosa.Add(itema);
                    }
                }
                // Rows of table 1 become tipo 2 entries, with the same fields read from intEnero
                // to intDiciembre.
                if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    foreach (DataRow item in ds.Tables[1].Rows)
                    {
                        eGraficasGerente itema = new eGraficasGerente();

                        itema.tipo = 2;
                        itema.bitPresupuesto = Convert.ToBoolean(item["bitPresupuesto"].ToString());
                        itema.tipoMes = item["strTipoMes"].ToString();
                        itema.year = item["intAno"].ToString();
                        itema.enero = Convert.ToDouble(item["intEnero"].ToString()).ToString();
                        itema.febrero = Convert.ToDouble(item["intFebrero"].ToString()).ToString();
                        itema.marzo = Convert.ToDouble(item["intMarzo"].ToString()).ToString();
                        itema.abril = Convert.ToDouble(item["intAbril"].ToString()).ToString();
                        itema.mayo = Convert.ToDouble(item["intMayo"].ToString()).ToString();
                        itema.junio = Convert.ToDouble(item["intJunio"].ToString()).ToString();
                        itema.julio = Convert.ToDouble(item["intJulio"].ToString()).ToString();
                        itema.agosto = Convert.ToDouble(item["intAgosto"].ToString()).ToString();
                        itema.septiembre = Convert.ToDouble(item["intSeptiembre"].ToString()).ToString();
                        itema.octubre = Convert.ToDouble(item["intOctubre"].ToString()).ToString();
                        itema.noviembre = Convert.ToDouble(item["intNoviembre"].ToString()).ToString();
                        itema.diciembre = Convert.ToDouble(item["intDiciembre"].ToString()).ToString();

                        datosa.Add(itema);
                    }
                }

                // Rows of table 2 become tipo 3 entries, with the same int column layout.
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    foreach (DataRow item in ds.Tables[2].Rows)
                    {
                        eGraficasGerente itema = new eGraficasGerente();

                        itema.tipo = 3;
                        itema.bitPresupuesto = Convert.ToBoolean(item["bitPresupuesto"].ToString());
                        itema.tipoMes = item["strTipoMes"].ToString();
                        itema.year = item["intAno"].ToString();
                        itema.enero = Convert.ToDouble(item["intEnero"].ToString()).ToString();
                        itema.febrero = Convert.ToDouble(item["intFebrero"].ToString()).ToString();
                        itema.marzo = Convert.ToDouble(item["intMarzo"].ToString()).ToString();
                        itema.abril = Convert.ToDouble(item["intAbril"].ToString()).ToString();
                        itema.mayo = Convert.ToDouble(item["intMayo"].ToString()).ToString();
                        itema.junio = Convert.ToDouble(item["intJunio"].ToString()).ToString();
                        itema.julio = Convert.ToDouble(item["intJulio"].ToString()).ToString();
                        itema.agosto = Convert.ToDouble(item["intAgosto"].ToString()).ToString();
                        itema.septiembre = Convert.ToDouble(item["intSeptiembre"].ToString()).ToString();
                        itema.octubre = Convert.ToDouble(item["intOctubre"].ToString()).ToString();
                        itema.noviembre = Convert.ToDouble(item["intNoviembre"].ToString()).ToString();
                        itema.diciembre = Convert.ToDouble(item["intDiciembre"].ToString()).ToString();

                        datosa.Add(itema);
                    }
                }

                // Rows of table 3 become tipo 4 entries, with the same int column layout.
                if (ds.Tables[3] != null && ds.Tables[3].Rows.Count > 0)
                {
                    foreach (DataRow item in ds.Tables[3].Rows)
                    {
                        eGraficasGerente itema = new eGraficasGerente();

                        itema.tipo = 4;
                        itema.bitPresupuesto = Convert.ToBoolean(item["bitPresupuesto"].ToString());
                        itema.tipoMes = item["strTipoMes"].ToString();
                        itema.year = item["intAno"].ToString();
                        itema.enero = Convert.ToDouble(item["intEnero"].ToString()).ToString();
                        itema.febrero = Convert.ToDouble(item["intFebrero"].ToString()).ToString();
                        itema.marzo = Convert.ToDouble(item["intMarzo"].ToString()).ToString();
                        itema.abril = Convert.ToDouble(item["intAbril"].ToString()).ToString();
                        itema.mayo = Convert.ToDouble(item["intMayo"].ToString()).ToString();
                        itema.junio = Convert.ToDouble(item["intJunio"].ToString()).ToString();
                        itema.julio = Convert.ToDouble(item["intJulio"].ToString()).ToString();
                        itema.agosto = Convert.ToDouble(item["intAgosto"].ToString()).ToString();
                        itema.septiembre = Convert.ToDouble(item["intSeptiembre"].ToString()).ToString();
                        itema.octubre = Convert.ToDouble(item["intOctubre"].ToString()).ToString();
                        itema.noviembre = Convert.ToDouble(item["intNoviembre"].ToString()).ToString();
                        itema.diciembre = Convert.ToDouble(item["intDiciembre"].ToString()).ToString();

                        datosa.Add(itema);
                    }
                }
                // This check sits inside the ds.Tables.Count test, so a data set with no tables
                // adds no tipo 5 entries even when this table has rows. Each row sends its
                // CANTIDAD in the enero field only; the other months, year and flags stay unset.
                if (dtClientesPlanes.Rows.Count > 0)
                {
                    foreach (DataRow item in dtClientesPlanes.Rows)
                    {
                        eGraficasGerente itema = new eGraficasGerente();

                        itema.tipo = 5;
                        // CANTIDAD passes through Convert.ToInt32, so "7" stays "7", while a
                        // non-integer text such as "7.5" throws FormatException.
                        itema.enero = Convert.ToInt32(item["CANTIDAD"].ToString()).ToString();
                        datosa.Add(itema);
                    }
                }
            }
            return datosa;
        }

        /// <summary>
        /// Carrier with a single integer count property.
        /// </summary>
        public class ClientesPlanesaVenc
        {
            public int cantidad { get; set; }

        }
    }
}
