/*
 * Serves a discount report. On first load it builds option lists of the gym's companies and
 * branches, and two static web methods return the report rows and the print header. CargarReporte
 * reads discounts for a date range, company and branch and flattens them into one list of
 * LlenarReporte records. In that list, day headers, invoice details and day totals alternate,
 * grouped by FECHA_COMPRA. Running totals are copied onto each record in the Gran_ fields.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_Reportedescuento : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup for the company selector, built by cargarDatosCombos only on the
        /// first request.
        /// </summary>
        public string ListEmpresa = "";
        public string ListSucursales = "";
        /// <summary>
        /// One record of the flat report. Day header and day total records reuse columns for
        /// labels: ID holds the label, NOMBRE the date, FACTURA the day's count and MOTIVO the
        /// day's total. Gran_planes always carries the query's total row count.
        /// </summary>
        public class LlenarReporte
        {
            public string ID { get; set; }
            public string FACTURA { get; set; }
            public string FECHA_COMPRA { get; set; }
            public string DESCUENTO { get; set; }
            public string NOMBRE { get; set; }
            public string TELEFONO { get; set; }
            public string CELULAR { get; set; }
            public string EMAIL { get; set; }
            public string PLANS { get; set; }
            public string ID_DESCUENTO { get; set; }
            public string SUCURSAL { get; set; }
            public string MOTIVO { get; set; }
            public string Gran_planes { get; set; }
            public string Gran_cantidad { get; set; }
            public string Gran_cortesia { get; set; }
            public string Gran_iva { get; set; }
            public string Gran_total { get; set; }

        }
        /// <summary>
        /// Request body of CargarReporte, bound from the client's JSON by property name.
        /// </summary>
        public class ConsultaReporte
        {
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public string nitempresa { get; set; }
            public int intsucursal { get; set; }
        }
         /// <summary>
         /// Print header returned by CargarDatos. Here LOGO is the gym's image URL, not encoded
         /// image data.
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
            // The session is only dereferenced after ValidarSiHaySesion passes.
            sesion = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;// validando sesion no puede cargar la pagina si no existe sesion
                cargarDatosCombos(sesion.cdgimnasio);

            }
        }

        void cargarDatosCombos(int cdGimnasioAct)
        {
            EmpresasBll BllEmpresa = new EmpresasBll(cdGimnasioAct);
            List<gim_empresas> Lists = BllEmpresa.ListsRazonSocialGym(cdGimnasioAct);
            // The company list opens with a preselected value 0 labelled Todas.
            ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
            foreach (var t in Lists)
            {
                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(t.gim_nit) + "'>" + HttpUtility.HtmlEncode(t.gim_razon_social) + "</option>";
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
        /// Throws on a missing session, an unparseable date, or a start day after the end day;
        /// equal days are accepted. Returns an empty list when the query has no rows.
        /// </summary>
        [WebMethod]
        public static List<LlenarReporte> CargarReporte(ConsultaReporte rpt)
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<LlenarReporte> Lists = new List<LlenarReporte>();
            if (sesion == null) throw new Exception("DeadSession");
            DateTime FechaD = Convert.ToDateTime(rpt.Fechadesde);
            DateTime FechaH = Convert.ToDateTime(rpt.Fechahasta);
            if (FechaD.Date <= FechaH.Date){
                DataTable dt = new DataTable("XD");
                InformeBll BllInforme = new InformeBll(sesion.cdgimnasio);
                // The dates are sent as yyyyMMdd strings, along with the gym code, company nit and
                // branch id.
                dt = BllInforme.RptDescuentosMWeb(FechaD.ToString("yyyyMMdd"), FechaH.ToString("yyyyMMdd"), sesion.cdgimnasio, rpt.nitempresa, rpt.intsucursal);
                if (dt.Rows.Count > 0)
                {
                    // Running state. TotalGeneral sums every discount, while totalFechaAntigua and
                    // FilaCantidadFactura cover the open day. TotalCortesia covers the current run
                    // of one branch. fechaantigua and SucursalAntiguaCortesia hold the day and
                    // branch being written.
                    double TotalGeneral = 0;
                    double TotalCortesia = 0;
                    double GranTotalCortesia = 0;
                    string GranTotalGeneralCortesia = "";
                    int FilaCantidadFactura = 0;
                    string fechaantigua = "";
                    double totalFechaAntigua = 0;
                    string SucursalAntiguaCortesia = "";

                    // Days are cut wherever FECHA_COMPRA changes, so rows must arrive ordered by
                    // date. The same date in two separate runs gives two day groups.
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["FECHA_COMPRA"].ToString() != fechaantigua)
                        {
                            // Skipped at the first date, when no day is open yet. Otherwise the
                            // previous day is closed and its counters are reset.
                            if (FilaCantidadFactura > 0)
                            {

                                // This day total takes SUCURSAL from the row that opens the next
                                // day, and it uses the unformatted TotalCortesia.
                                Lists.Add(new LlenarReporte
                                {
                                    ID = "Total Descuento del día:",
                                    NOMBRE = fechaantigua,
                                    EMAIL = "Cantidad:",
                                    FACTURA = FilaCantidadFactura.ToString(),
                                    ID_DESCUENTO = "Total:",
                                    MOTIVO = totalFechaAntigua.ToString("C2"),
                                    SUCURSAL = row["SUCURSAL"].ToString(),
                                    Gran_planes = dt.Rows.Count.ToString(),
                                    Gran_cantidad = GranTotalCortesia.ToString(),
                                    Gran_cortesia = TotalCortesia.ToString(),
                                    Gran_total = TotalGeneral.ToString("C2")
                                });
                                totalFechaAntigua = 0;
                                FilaCantidadFactura = 0;
                            }
                            Lists.Add(new LlenarReporte
                            {
                                ID = "Descuento del día:",
                                NOMBRE = row["FECHA_COMPRA"].ToString(),
                                SUCURSAL = row["SUCURSAL"].ToString(),
                                Gran_planes = dt.Rows.Count.ToString(),
                                Gran_cantidad = GranTotalCortesia.ToString(),
                                Gran_cortesia = TotalCortesia.ToString(),
                                Gran_total = TotalGeneral.ToString("C2")
                            });
                            fechaantigua = row["FECHA_COMPRA"].ToString();
                        }
                        // The discount is added to all three sums before the detail record is
                        // built, so that record's Gran_total and Gran_cortesia include its own
                        // row.
                        TotalGeneral = TotalGeneral + Convert.ToDouble(row["DESCUENTO"].ToString());
                        totalFechaAntigua = totalFechaAntigua + Convert.ToDouble(row["DESCUENTO"].ToString());
                        TotalCortesia = TotalCortesia + Convert.ToDouble(row["DESCUENTO"].ToString());
                        Lists.Add(new LlenarReporte
                        {
                            ID = row["ID"].ToString(),
                            PLANS = row["PLANS"].ToString(),
                            SUCURSAL = row["SUCURSAL"].ToString(),
                            DESCUENTO = Convert.ToDouble(row["DESCUENTO"].ToString()).ToString("C2"),
                            Gran_cortesia = TotalCortesia.ToString("C2"),

                            CELULAR = row["CELULAR"].ToString(),
                            EMAIL = row["EMAIL"].ToString(),
                            FACTURA = row["FACTURA"].ToString(),
                            FECHA_COMPRA = row["FECHA_COMPRA"].ToString(),
                            ID_DESCUENTO = row["ID_DESCUENTO"].ToString(),
                            MOTIVO = row["MOTIVO"].ToString(),
                            NOMBRE = row["NOMBRE"].ToString(),
                            TELEFONO = row["TELEFONO"].ToString(),

                            Gran_planes = dt.Rows.Count.ToString(),
                            Gran_cantidad = GranTotalCortesia.ToString(),
                            Gran_total = TotalGeneral.ToString("C2")

                        });
                        
                        GranTotalGeneralCortesia = TotalCortesia.ToString("C2");
                        // Branch tracking runs after the detail record is added. Example: branch A
                        // has discounts of 10 and 20, then branch B has 5. The details show
                        // Gran_cortesia 10, 30 and 35, and only after the B row is TotalCortesia
                        // reset to 5.
                        if (SucursalAntiguaCortesia == "" && row["SUCURSAL"].ToString() != "")
                        {
                            SucursalAntiguaCortesia = row["SUCURSAL"].ToString();                         
                        }
                        else
                        {
                            if (SucursalAntiguaCortesia != row["SUCURSAL"].ToString())
                            {
                                GranTotalGeneralCortesia = TotalCortesia.ToString("C2");                           
                                SucursalAntiguaCortesia = row["SUCURSAL"].ToString();
                                TotalCortesia = Convert.ToDouble(row["DESCUENTO"].ToString());
                            }
                        }
                        FilaCantidadFactura = FilaCantidadFactura + 1;
                    }
                    // Closes the last day. If every FECHA_COMPRA is empty, no day is ever opened,
                    // so only detail records are written, with no headers or totals.
                    if (fechaantigua != "")
                    {

                        Lists.Add(new LlenarReporte
                        {
                            ID = "Total Descuento del día:",
                            NOMBRE = fechaantigua,
                            EMAIL = "Cantidad:",
                            FACTURA = FilaCantidadFactura.ToString(),
                            ID_DESCUENTO = "Total:",
                            MOTIVO = totalFechaAntigua.ToString("C2"),
                            SUCURSAL = SucursalAntiguaCortesia,
                            Gran_planes = dt.Rows.Count.ToString(),
                            Gran_cantidad = GranTotalCortesia.ToString(),
                            Gran_cortesia = GranTotalGeneralCortesia.ToString(),
                            Gran_total = TotalGeneral.ToString("C2")
                        });
                        totalFechaAntigua = 0;
                        FilaCantidadFactura = 0;
                    }
                }

                return Lists;
            }
            else
            {
                // Reached only when the start day is after the end day.
                throw new Exception("Recuerda seleccionar una fecha inicial menor que la final");
            }
           
        }
        /// <summary>
        /// Builds the header from the session's gym, not from a chosen company. Date and time are
        /// the server's current local time in short culture formats.
        /// </summary>
        [WebMethod]
        public static List<Datos> CargarDatos()
        {
            var sesion = new ObjSession();
            sesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<LlenarReporte> Lists = new List<LlenarReporte>();
            if (sesion == null) throw new Exception("DeadSession");
            List<Datos> Listsss = new List<Datos>();
            GimnasioBll BllGimasio = new GimnasioBll(sesion.cdgimnasio);
            gim_gimnasio Gimnasio = new gim_gimnasio();
            Gimnasio = BllGimasio.GetGymById(sesion.cdgimnasio);
            Datos D = new Datos();
            D.EMPRESA = sesion.NombreGimnasio;
            D.FECHA = DateTime.Now.ToShortDateString();
            D.HORA = DateTime.Now.ToShortTimeString();
            D.NIT = sesion.NitGimnasio;
            D.TELEFONO = Gimnasio.gim_telefono;
            D.DIRECCION = Gimnasio.gim_direccion;
            string Logo = "";
            // The image URL is passed on as it is, and a null URL becomes an empty string.
            if (Gimnasio.url_imagen != null)
            {
                Logo = Gimnasio.url_imagen;
            }
            D.LOGO = Logo;            
            Listsss.Add(D);
            return Listsss;
        }
    }
}
