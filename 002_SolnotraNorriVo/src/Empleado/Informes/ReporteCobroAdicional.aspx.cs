/*
 * Serves a report of invoices with additional charges. On first load it builds option lists of the
 * gym's companies and branches. Its static web methods then serve the page. CargarReporte fetches
 * rows for a date range, company and branch, groups them by branch, and returns ready-made HTML
 * rows plus per-branch invoice counts for a chart. CargarDatos returns the print header, and
 * CargarSucursales returns a company's branches sorted by description. Each web method reads the
 * employee session and throws "DeadSession" when it is missing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;


namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_ReporteCobroAdicional : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup for the company selector, built by cargarDatosCombos. A page instance
        /// is created for each request, so this is empty on any request where cargarDatosCombos
        /// does not run, such as a postback.
        /// </summary>
        public string ListEmpresa = "";
        public string ListSucursales = "";

        /// <summary>
        /// Response wrapper. CargarReporte returns a list holding one Principal, with the HTML rows
        /// in display order and one chart entry per branch group.
        /// </summary>
        public class Principal
        {
            public List<LlenarFilas> ListFilas { get; set; }
            public List<LlenarGrafica> ListGrafica { get; set; }
        }
        /// <summary>
        /// One ready-made HTML block. It can be the column header with the first branch title, the
        /// detail pair of one invoice, a branch title, or a totals block.
        /// </summary>
        public class LlenarFilas
        {
            public string Fila { get; set; }
        }
        /// <summary>
        /// Chart point. Total is the number of invoices in one consecutive run of rows of that
        /// branch, not a money amount.
        /// </summary>
        public class LlenarGrafica
        {
            public string Sucursal { get; set; }
            public int Total { get; set; }
        }
        /// <summary>
        /// Request body of CargarReporte, bound from the client's JSON by property name. The dates
        /// are parsed with Convert.ToDateTime in the server's culture; nitempresa and intsucursal
        /// go to the data layer unchanged.
        /// </summary>
        public class ConsultaReporte
        {
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public string nitempresa { get; set; }
            public int intsucursal { get; set; }
        }
         /// <summary>
         /// Print header returned by CargarDatos. Every field stays null when no company matches
         /// the nit.
         /// </summary>
         public class Datos
        {
            public string EMPRESA { get; set; }
            public string NIT { get; set; }
            public string FECHA { get; set; }
            public string HORA { get; set; }
            public string TELEFONO { get; set; }
            public string DIRECCION { get; set; }
            public string LOGO { get; set; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            var sesion = new ObjSession();
            // The session is cast before the check, but its gym code is only read after
            // ValidarSiHaySesion passes, so a missing session never reaches cargarDatosCombos.
            sesion = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;// validando sesion no puede cargar la pagina si no existe sesion
                // The option lists are only built on the first request; on a postback both fields
                // stay empty.
                cargarDatosCombos(sesion.cdgimnasio);

            }
        }

        /// <summary>
        /// Builds both option lists for the given gym code. Values and text are HTML-encoded
        /// because they are concatenated straight into markup. The company list opens with a
        /// preselected value 0 labelled Seleccione, and the branch list with a preselected value 0
        /// labelled Todas.
        /// </summary>
        void cargarDatosCombos(int cdGimnasioAct)
        {
            EmpresasBll BllEmpresa = new EmpresasBll(cdGimnasioAct);
            List<gim_empresas> Lists = BllEmpresa.ListsRazonSocialGym(cdGimnasioAct);
            ListEmpresa += "<option value='0' selected='selected'>Seleccione</option>";
            foreach (var t in Lists)
            {
                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(t.gim_nit) + "'>"+HttpUtility.HtmlEncode(t.gim_razon_social)+"</option>";
            }

            SucursalesBll BllSucursales = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> ListSucursalesgym = BllSucursales.listaSucursalesByGym(cdGimnasioAct);
            ListSucursales += "<option value='0' selected='selected'>Todas</option>";
            foreach (var t in ListSucursalesgym)
            {
                ListSucursales = ListSucursales + "<option value='" + HttpUtility.HtmlEncode(t.suc_intpkIdentificacion) + "'>" + HttpUtility.HtmlEncode(t.suc_strNombre) + "</option>";
            }
        }

        /// <summary>
        /// Builds the report for rpt. It throws when there is no session, when a date cannot be
        /// parsed, or when the start day is after the end day; equal days are accepted and times of
        /// day are ignored. When the query has no rows it returns null rather than an empty list,
        /// otherwise a one-item list.
        /// </summary>
        [WebMethod]
        public static List<Principal> CargarReporte(ConsultaReporte rpt)
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<Principal> ListPrincipal = new List<Principal>();
            List<LlenarFilas> ListFilas = new List<LlenarFilas>();
            List<LlenarGrafica> ListGrafica = new List<LlenarGrafica>();
            if (sesion == null) throw new Exception("DeadSession");            
            DateTime FechaD = Convert.ToDateTime(rpt.Fechadesde);
            DateTime FechaH = Convert.ToDateTime(rpt.Fechahasta);
            if (FechaD.Date > FechaH.Date)
            {
                throw new Exception("Recuerda seleccionar una fecha inicial menor que la final");

            }
            DataSet dt = new DataSet("XD");
            InformeBll BllInforme = new InformeBll(sesion.cdgimnasio);
            // The dates are sent as yyyyMMdd strings, and only the first table of the returned
            // DataSet is read.
            dt = BllInforme.RptCobrosAdicionalesMWeb(FechaD.ToString("yyyyMMdd"), FechaH.ToString("yyyyMMdd"), sesion.cdgimnasio, rpt.nitempresa, rpt.intsucursal);


            // Group state. sucursalAct is the branch being written and stays empty until the first
            // row. contadorFilas and TotalGeneral count the open group's invoices and sum their
            // TOTAL_FACTURA. gTotalFilas and GranTotalTotalGeneral collect the groups already
            // closed.
            string sucursalAct = "";
            int contadorFilas = 0;
            double TotalGeneral = 0;
            string DatosInformeMovimientoInventario = "";
            double GranTotalTotalGeneral = 0;
            int gTotalFilas = 0;
            if (dt.Tables[0].Rows.Count > 0)
            {
                // Groups are cut wherever SUCURSAL changes, so rows must arrive ordered by branch.
                // A branch that reappears after another one opens a second group, with its own
                // title, totals row and chart entry.
                foreach (DataRow row in dt.Tables[0].Rows)
                {

                    #region Obteniendo datos

                    // Empty text columns are shown as 0; all others are HTML-encoded before being
                    // put into markup.
                    string factura = row["FACTURA"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["FACTURA"].ToString());
                    string fecha = row["FECHA"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["FECHA"].ToString());
                    string id = row["ID"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["ID"].ToString());
                    string nombre = row["CLIENTE"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["CLIENTE"].ToString());
                    string telefono = row["TELEFONO"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["TELEFONO"].ToString());
                    string celular = row["CELULAR"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["CELULAR"].ToString());
                    // Money columns are parsed as double and formatted as currency with two
                    // decimals in the server's current culture. An empty or non-numeric value
                    // throws, and the whole call fails.
                    string totalfactura = Convert.ToDouble(row["TOTAL_FACTURA"].ToString()).ToString("C2");
                    string iva = Convert.ToDouble(row["IVA"].ToString()).ToString("C2");
                    string formapago = row["FORMA_PAGO"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["FORMA_PAGO"].ToString());
                    string Valorpago = Convert.ToDouble(row["VALOR_PAGO"].ToString()).ToString("C2");
                    string Cobroadicional = row["COBRO_ADICIONAL"].ToString() == "" ? "0" : HttpUtility.HtmlEncode(row["COBRO_ADICIONAL"].ToString());
                    #endregion
                    // The row's detail, written in each of the cases below.
                    DatosInformeMovimientoInventario = "<div class='row'><div class='col l2 m2 s2'> <p>" + factura + "</p></div>" +
                                                               "<div class='col l1 m1 s1'> <p>" + fecha + "</p></div>" +
                                                               "<div class='col l1 m1 s1'> <p>" + id + "</p></div>" +
                                                               "<div class='col l2 m2 s2'> <p>" + nombre + "</p></div>" +
                                                               "<div class='col l1 m1 s1'> <p>" + telefono + "</p></div>" +
                                                               "<div class='col l1 m1 s1'> <p>" + celular + "</p></div>" +
                                                               "<div class='col l2 m2 s2'> <p>" + totalfactura + "</p></div>" +
                                                               "<div class='col l2 m2 s2'> <p>" + iva + "</p></div></div>";
                    DatosInformeMovimientoInventario += "<div class='row'><div class='col l4 m4 s4'> <p style='font-weight: bold;'>Forma de pago</p>" +
                                                               "<p style='font-weight: bold;'>" + formapago + "</p></div>" +
                                                               "<div class='col l4 m4 s4'> <p style='font-weight: bold;'>Valor</p>" +
                                                               "<p style='font-weight: bold;'>" + Valorpago + "</p></div>" +
                                                               "<div class='col l4 m4 s4'> <p style='font-weight: bold;'>Cobro adicional</p>" +
                                                               "<p class='bordear' style='font-weight: bold;'>" + Cobroadicional + "</p></div></div>";
                    // Same branch as the previous row: the row is counted, its invoice total is
                    // added, and its detail is appended.
                    if (sucursalAct == row["SUCURSAL"].ToString())
                    {
                        contadorFilas = contadorFilas + 1;
                        // The sums use TOTAL_FACTURA, not VALOR_PAGO or COBRO_ADICIONAL, so every
                        // totals row shows invoice value.
                        TotalGeneral = TotalGeneral + Convert.ToDouble(row["TOTAL_FACTURA"].ToString());
                        LlenarFilas LlenarFila = new LlenarFilas();
                        LlenarFila.Fila = DatosInformeMovimientoInventario;
                        ListFilas.Add(LlenarFila);
                    }
                    else if (sucursalAct == "" && dt.Tables[0].Rows.Count > 0)
                    {
                        // First row: the column header and the first branch title go out as a
                        // single Fila, ahead of the first detail. Later branches get only a title.
                        sucursalAct = row["SUCURSAL"].ToString();
                        LlenarFilas LlenarFila2 = new LlenarFilas();
                        string Encabezado = "<div class='row'><div class='col l2 m2 s2'> <p>Factura</p></div>" +
                                                 "<div class='col l1 m1 s1'> <p>Fecha de compra</p></div>" +
                                                 "<div class='col l1 m1 s1'> <p>ID</p></div>" +
                                                 "<div class='col l2 m2 s2'> <p>Nombre</p></div>" +
                                                 "<div class='col l1 m1 s1'> <p>Teléfono</p></div>" +
                                                 "<div class='col l1 m1 s1'> <p>Celular</p></div>" +
                                                 "<div class='col l2 m2 s2'> <p>Valor</p></div>" +
                                                 "<div class='col l2 m2 s2'> <p>IVA</p></div></div>";
                        Encabezado += "<div class='row Pintar'><p style='font-weight: bold;'>Sucursal " + HttpUtility.HtmlEncode(row["SUCURSAL"].ToString()) + "</p></div>";
                        LlenarFila2.Fila = Encabezado;
                        ListFilas.Add(LlenarFila2);
                        contadorFilas = contadorFilas + 1;
                        TotalGeneral = TotalGeneral + Convert.ToDouble(row["TOTAL_FACTURA"].ToString());
                        LlenarFilas LlenarFila = new LlenarFilas();
                        LlenarFila.Fila = DatosInformeMovimientoInventario;
                        ListFilas.Add(LlenarFila);
                    }
                    else
                    {
                        // On a branch change the finished branch is counted in the chart and added
                        // to the grand totals before the counters restart with the new row.
                        LlenarGrafica LlenarGrafico = new LlenarGrafica();
                        LlenarGrafico.Sucursal = sucursalAct;
                        LlenarGrafico.Total = contadorFilas;
                        ListGrafica.Add(LlenarGrafico);
                        // Example with branches A, A, B and totals 100, 50 and 30. At the B row, A
                        // is closed with chart point {A, 2} and a totals row of 2 invoices worth
                        // 150, and the grand totals become 2 and 150. The counters then restart at
                        // 1 and 30.
                        GranTotalTotalGeneral = GranTotalTotalGeneral + TotalGeneral;
                        gTotalFilas = gTotalFilas + contadorFilas;

                        LlenarFilas LlenarTotales = new LlenarFilas();
                        LlenarTotales.Fila = "<div class='row'><div class='col l3 m3 s3'> <p style='font-weight: bold;'>Total por sucursal " + HttpUtility.HtmlEncode(sucursalAct) + "</p></div>" +
                                                     "<div class='col l3 m3 s3'> <p style='font-weight: bold;'>Cantidad Fact: " + contadorFilas + "</p></div>" +
                                                     "<div class='col l3 m3 s3'> <p style='font-weight: bold;'>Total valor:</p></div>" +
                                                     "<div class='col l3 m3 s3'> <p style='font-weight: bold;'>" + TotalGeneral.ToString("C2") + "</p></div></div>";
                        ListFilas.Add(LlenarTotales);
                        // The row that starts the new branch gets a title, is output as a detail
                        // row and starts contadorFilas and TotalGeneral.
                        sucursalAct = row["SUCURSAL"].ToString();
                        contadorFilas = 1;
                        TotalGeneral = Convert.ToDouble(row["TOTAL_FACTURA"].ToString());
                        LlenarFilas LlenarNuevaSurcursal = new LlenarFilas();
                        LlenarNuevaSurcursal.Fila = "<div class='row Pintar'><p style='font-weight: bold;'>Sucursal " + HttpUtility.HtmlEncode(row["SUCURSAL"].ToString()) + "</p></div>";
                        ListFilas.Add(LlenarNuevaSurcursal);
                        LlenarFilas LlenarFilaNueva = new LlenarFilas();
                        LlenarFilaNueva.Fila = DatosInformeMovimientoInventario;
                        ListFilas.Add(LlenarFilaNueva);
                    }
                }
                // Closes the last group, which no branch change closed inside the loop. ListFilas
                // is never empty here, because every row appends at least one entry.
                if (ListFilas.Count > 0)
                {
                    LlenarGrafica LlenarGrafico = new LlenarGrafica();
                    LlenarGrafico.Sucursal = sucursalAct;
                    LlenarGrafico.Total = contadorFilas;
                    ListGrafica.Add(LlenarGrafico);
                    // Continuing the example: the chart gets {B, 1} and the grand totals reach 3
                    // invoices and 180. ListFilas ends with seven entries: header with A's title,
                    // two A details, A's totals, B's title, the B detail, and B's totals joined
                    // with the grand total.
                    GranTotalTotalGeneral = GranTotalTotalGeneral + TotalGeneral;
                    gTotalFilas = gTotalFilas + contadorFilas;
                    LlenarFilas LlenarTotales = new LlenarFilas();
                    string Total="<div class='row'><div class='col l3 m3 s3'> <p style='font-weight: bold;'>Total por sucursal " + HttpUtility.HtmlEncode(sucursalAct) + "</p></div>" +
                                                             "<div class='col l3 m3 s3'> <p style='font-weight: bold;'>Cantidad Fact: " + contadorFilas + "</p></div>" +
                                                             "<div class='col l3 m3 s3'> <p style='font-weight: bold;'>Total valor:</p></div>" +
                                                             "<div class='col l3 m3 s3'> <p style='font-weight: bold;'>" + TotalGeneral.ToString("C2") + "</p></div></div>";
                    // The grand total block is appended to the last branch's totals inside the
                    // same Fila, so it is always part of the final entry.
                    Total += "<div class='row'><div class='col l3 m3 s3'> <h6 style='font-weight: bold;'>Gran total</h6></div>" +
                                                  "<div class='col l3 m3 s3'> <h6 style='font-weight: bold;'>Cantidad Fact: " + gTotalFilas.ToString() + "</h6></div>" +
                                                  "<div class='col l3 m3 s3'> <h6 style='font-weight: bold;'>Total valor:</h6></div>" +
                                                  "<div class='col l3 m3 s3'> <h6 style='font-weight: bold;'>" + GranTotalTotalGeneral.ToString("C2") + "</h6></div></div>";
                    LlenarTotales.Fila = Total;
                    ListFilas.Add(LlenarTotales);

                }
            }
            else
            {
                // Callers must handle a null result here rather than an empty list.
                return null;
            }

            // The chart list holds one entry per branch group, in the order the groups appeared.
            Principal princ = new Principal();
            princ.ListFilas = ListFilas;
            princ.ListGrafica = ListGrafica;
            ListPrincipal.Add(princ);
            return ListPrincipal;

        }

        /// <summary>
        /// Returns one Datos for the print header. Company name and NIT come from the session's
        /// gym, while phone, address and logo come from the company matched by the trimmed nit.
        /// Date and time are the server's current local time in short culture formats.
        /// </summary>
        [WebMethod]
        public static List<Datos> CargarDatos(string nit)
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sesion == null) throw new Exception("DeadSession");
            List<Datos> Lists = new List<Datos>();
            EmpresasBll BllEmpresa = new EmpresasBll(sesion.cdgimnasio);
            gim_empresas DatosEmpresa = new gim_empresas();
            // A null nit would throw on Trim before the lookup runs.
            DatosEmpresa = BllEmpresa.ConsultadeRazonSocial(sesion.cdgimnasio, nit.Trim());
            Datos D = new Datos();
            // When no company matches, the list still holds one Datos with every field null.
            if (DatosEmpresa != null)
            {
                D.EMPRESA = sesion.NombreGimnasio;
                D.FECHA = DateTime.Now.ToShortDateString();
                D.HORA = DateTime.Now.ToShortTimeString();
                D.NIT = sesion.NitGimnasio;
                D.TELEFONO = DatosEmpresa.gim_telefono;
                D.DIRECCION = DatosEmpresa.gim_direccion;
                string Logo = "";
                if (DatosEmpresa.gim_logo != null)
                {
                    // The logo bytes are sent as a Base64 string inside the JSON response. A
                    // company without a logo gets an empty string.
                    byte[] imgbyte = DatosEmpresa.gim_logo.ToArray();
                    Logo = Convert.ToBase64String(imgbyte);
                }
                D.LOGO = Logo;
            }

            Lists.Add(D);
            return Lists;
        }

        /// <summary>
        /// Returns the branches of the company with the given nit, for refreshing the branch
        /// selector.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sesion == null) throw new Exception("DeadSession");
            List<DropDownInfoEntityString> Lists = new List<DropDownInfoEntityString>();
            var BllSucursal = new SucursalesBll(sesion.cdgimnasio);
            Lists = BllSucursal.GetDropDownListInfoNit(sesion.cdgimnasio, nit);
            // Sorted by Description with the default string comparer; the list from the data layer
            // is not reordered in place.
            List<DropDownInfoEntityString> ListsGymSucursal = Lists.OrderBy(o => o.Description).ToList();
            return ListsGymSucursal;
        }
    }
}
