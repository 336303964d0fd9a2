/*
 * Serves a per-plan summary of plan sales over a date range for the gym in the employee session.
 * On first load, the page builds HTML option lists for companies and branches into public string
 * fields, each starting with a Todas option of value 0. The static page method CargarReporte
 * checks the date range, runs InformeBll.RptResumenPlanesMWeb and turns each row into display
 * strings. It stamps every row with running totals, so the last row carries the grand totals.
 * CargarDatos builds the export header from the session and from the company found by NIT, and it
 * uses the gym's own NIT when 0 is sent.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_Reporteresumenplanes : System.Web.UI.Page
    {

        #region Variables

        /// <summary>
        /// These hold raw option markup for the page to write out. They are filled only on the
        /// first request, not on postbacks.
        /// </summary>
        public string ListEmpresa = "";
        public string ListSucursales = "";

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            //Session Empleado
            ObjSession SessionEmp = new ObjSession();
            // SessionEmp can be null here; cdgimnasio is read only after
            // RegistrarSesion.ValidarSiHaySesion returns true.
            SessionEmp = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                cargarDatosCombos(SessionEmp.cdgimnasio);
            }
        }

        /// <summary>
        /// Comodín para carga masiva de información de los combos
        /// razonsocial y sucursales
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {

            // The company value is the HTML-encoded NIT, which comes back as nitempresa in
            // CargarReporte and as nit in CargarDatos; value 0 marks the Todas option.
            EmpresasBll emprBll = new EmpresasBll(cdGimnasioAct);
            List<gim_empresas> empresaList = emprBll.ListsRazonSocialGym(cdGimnasioAct);
            ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
            foreach (gim_empresas i in empresaList)
            {
                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(i.gim_nit) + "'>" + HttpUtility.HtmlEncode(i.gim_razon_social) + "</option>";
            }

            SucursalesBll sucBLL = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> sucList = sucBLL.listaSucursalesByGym(cdGimnasioAct);
            ListSucursales += "<option value='0' selected='selected'>Todas</option>";
            foreach (gim_sucursales i in sucList)
            {
                // Branch ids come back as intsucursal. Encoding keeps names with quotes or angle
                // brackets from breaking the option markup.
                ListSucursales += "<option value='" + HttpUtility.HtmlEncode(i.suc_intpkIdentificacion) + "'>" + HttpUtility.HtmlEncode(i.suc_strNombre) + "</option>";
            }
        }




        /// <summary>
        /// Listar los datos del reporte
        /// </summary>

        /// <returns></returns>
        [WebMethod]
        public static List<LlenarReporte> CargarReporte(ConsultaReporte rpt)
        {
            ObjSession SessionEmp = new ObjSession();
            // A missing Empleado entry throws DeadSession before the request values are parsed.
            SessionEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<LlenarReporte> lista = new List<LlenarReporte>();


            if (SessionEmp == null)
                throw new Exception("DeadSession");


            // The dates are parsed in the server's culture, and an unparseable string throws
            // FormatException. Only the date parts are compared below, so a single-day range is
            // accepted.
            DateTime Fechadesde = Convert.ToDateTime(rpt.Fechadesde);
            DateTime Fechahasta = Convert.ToDateTime(rpt.Fechahasta);

            // Valida si la fecha inicial es menor que la fecha final
            if (Fechadesde.Date > Fechahasta.Date)
            {
                throw new Exception("Recuerda seleccionar una fecha inicial menor que la final");
            }

            // Comienzo del procedimiento del informe: 
            DataTable dtaInformes = new DataTable("XD"); // instancio datatable
            InformeBll rptbll = new InformeBll(SessionEmp.cdgimnasio); // instancio la clase informes enviando el gimnasio

            // The dates are sent as yyyyMMdd strings. The int range desde and hasta, the usuario
            // flag, the company NIT and the branch are passed on unchanged.
            dtaInformes = rptbll.RptResumenPlanesMWeb(Fechadesde.ToString("yyyyMMdd"), Fechahasta.ToString("yyyyMMdd"),
                SessionEmp.cdgimnasio, rpt.nitempresa, rpt.usuario, rpt.desde, rpt.hasta, rpt.intsucursal);
            // With no rows, the method returns the empty list, not null.
            if (dtaInformes.Rows.Count > 0)
            {
                // These are running totals across rows; each row receives the values added up to
                // and including itself.
                double GranTotalCantidad = 0;
                double GranTotalIva = 0;
                double GranTotalValor = 0;
                double GranTotalCortesia = 0;

                foreach (DataRow row in dtaInformes.Rows)
                {
                    LlenarReporte Obj = new LlenarReporte();
                    Obj.Cantidad = row["Cantidad"].ToString();
                    Obj.Codigo = row["Codigo"].ToString();
                    Obj.Cortesia = row["Cortesia"].ToString();
                    // This adds the row's Cantidad, not 1, when Cortesia is exactly the string SI;
                    // the comparison is case-sensitive.
                    if (row["Cortesia"].ToString() == "SI") GranTotalCortesia = GranTotalCortesia + Convert.ToDouble(row["Cantidad"].ToString());
                    Obj.Iva = Convert.ToDouble(row["Iva"].ToString()).ToString("C2");
                    GranTotalIva = GranTotalIva + Convert.ToDouble(row["Iva"].ToString());
                    Obj.Planes = row["Planes"].ToString();
                    Obj.SUCURSAL = row["SUCURSAL"].ToString();
                    Obj.Total = Convert.ToDouble(row["Total"].ToString()).ToString("C2");
                    GranTotalValor = GranTotalValor + Convert.ToDouble(row["Total"].ToString());
                    GranTotalCantidad = GranTotalCantidad + Convert.ToDouble(row["Cantidad"].ToString());
                    Obj.ID = row["ID"].ToString();
                    Obj.Nombre = row["Nombre"].ToString();
                    // Every row gets the full row count in Gran_planes, while the other Gran_
                    // values grow row by row. For example, with Cantidad 3 then 2, Gran_cantidad
                    // reads 3 on the first row and 5 on the second, and Gran_planes reads 2 on
                    // both.
                    Obj.Gran_planes = dtaInformes.Rows.Count.ToString();
                    Obj.Gran_cantidad = GranTotalCantidad.ToString();
                    // GranTotalCortesia holds the running count of courtesy rows (Cortesia "SI").
                    Obj.Gran_cortesia = GranTotalCortesia.ToString();
                    Obj.Gran_total = GranTotalValor.ToString("C2");
                    Obj.Gran_iva = GranTotalIva.ToString("C2");

                    lista.Add(Obj);
                }

            }

            return lista;
        }


        /// <summary>
        /// Llenamos el grid del resumen de planes
        /// </summary>
        public class LlenarReporte
        {

            /// <summary>
            /// All values are strings already formatted for display; the Gran_ values are final
            /// only on the last row.
            /// </summary>
            public string Codigo { get; set; }
            public string Planes { get; set; }
            public string Cantidad { get; set; }
            public string Cortesia { get; set; }
            public string Iva { get; set; }
            public string Total { get; set; }
            public string ID { get; set; }
            public string Nombre { get; set; }
            public string SUCURSAL { get; set; }
            public string Gran_planes { get; set; }
            public string Gran_cantidad { get; set; }
            public string Gran_cortesia { get; set; }
            public string Gran_iva { get; set; }
            public string Gran_total { get; set; }

        }



        /// <summary>
        /// Parametros del reporte
        /// </summary>
        public class ConsultaReporte
        {
            /// <summary>
            /// These properties are bound by name from the JSON argument rpt; desde and hasta are
            /// passed on as ints along with the date strings.
            /// </summary>
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public int desde { get; set; }
            public int hasta { get; set; }
            public string nitempresa { get; set; }
            public bool usuario { get; set; }
            public int intsucursal { get; set; }
        }

        #region exportar reporte a pdf y excel

        /// <summary>
        /// Holds one export header record; LOGO holds the company logo as Base64 text or an empty
        /// string.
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

        /// <summary>
        /// Método para cargar la información de la cabecera del reporte (pdf y excel)
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public static List<Datos> CargarDatos(string nit)
        {

            ObjSession SessionEmp = new ObjSession();
            SessionEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<LlenarReporte> lista = new List<LlenarReporte>();


            if (SessionEmp == null)
                throw new Exception("DeadSession");


            List<Datos> lista2 = new List<Datos>();

            EmpresasBll gbll = new EmpresasBll(SessionEmp.cdgimnasio);
            gim_empresas empre = new gim_empresas();
            // The nit is trimmed first, so padded input still matches, and a nit of 0 (the Todas
            // option) is replaced by the session's own NIT.
            empre = gbll.ConsultadeRazonSocial(SessionEmp.cdgimnasio, nit.Trim() == "0" ? SessionEmp.NitGimnasio : nit.Trim());
            Datos miobjcarg = new Datos();
            // When no company matches, the method returns null rather than an empty list. EMPRESA
            // and NIT still come from the session; only phone, address and logo come from the
            // company that was found.
            if (empre != null)
            {
                miobjcarg.EMPRESA = SessionEmp.NombreGimnasio;
                miobjcarg.FECHA = DateTime.Now.ToShortDateString();
                miobjcarg.HORA = DateTime.Now.ToShortTimeString();
                miobjcarg.NIT = SessionEmp.NitGimnasio;
                miobjcarg.TELEFONO = empre.gim_telefono;
                miobjcarg.DIRECCION = empre.gim_direccion;
                string imagenBase = "";
                if (empre.gim_logo != null)
                {
                    // The stored logo bytes are Base64-encoded so the image can travel as a string
                    // in the JSON result.
                    byte[] bytesLogo = empre.gim_logo.ToArray();
                    imagenBase = Convert.ToBase64String(bytesLogo);
                }
                miobjcarg.LOGO = imagenBase;
                lista2.Add(miobjcarg);
            }
            else
            {
                return null;
            }

            return lista2;
        }
        #endregion

    }
}
