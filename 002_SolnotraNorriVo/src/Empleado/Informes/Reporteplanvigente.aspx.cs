/*
 * Serves a report of clients whose plans are current, for the gym held in the employee session. On
 * first load, the page builds three HTML option lists (companies, EPS, branches) into public
 * string fields for the markup to write out, each headed by a preselected Todas option of value 0.
 * Client script calls two static page methods. CargarReporte checks a date range, runs
 * InformeBll.RptClienteConplanVigenteMWeb with the filters and maps each returned row to a
 * LlenarReporte of display strings. CargarDatos returns a one-item list with the header data for
 * PDF and Excel export, and both page methods throw DeadSession when the Empleado session entry is
 * missing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_Reporteplanvigente : System.Web.UI.Page
    {

        #region variables para devolver listas a la vista JS (Razon Social, EPS y Sucursales)
        /// <summary>
        /// These are public so the .aspx markup can write them out; each holds a complete run of
        /// option elements as raw HTML, not a list object.
        /// </summary>
        public string ListEmpresa = "";
        public string ListEps = "";
        public string ListSucursales = "";
        #endregion

        /// <summary>
        /// Evento de carga de la página, se selecciona el
        /// gimnasio actual del usuario en la sesion
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // SessionEmp can be null at this point; cdgimnasio is only read after
            // RegistrarSesion.ValidarSiHaySesion returns true.
            ObjSession SessionEmp = new ObjSession();
            SessionEmp = (ObjSession)Session["Empleado"];
            // The combos are built only on the first request, so on postbacks the three option
            // strings stay empty.
            if (!IsPostBack)
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                cargarDatosCombos(SessionEmp.cdgimnasio);
            }
        }

        /// <summary>
        /// Comodín para carga masiva de información de los combos
        /// razonsocial, eps y sucursales
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {

            // Each block appends to its field with +=, starting with the preselected Todas option
            // of value 0; the company list uses the NIT as the option value, and that NIT reaches
            // CargarReporte as nitempresa.
            EmpresasBll emprBll = new EmpresasBll(cdGimnasioAct);
            List<gim_empresas> empresaList = emprBll.ListsRazonSocialGym(cdGimnasioAct);
            ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
            foreach (gim_empresas i in empresaList)
            {
                // Both value and text are HTML-encoded, so a NIT or company name containing quotes
                // or angle brackets cannot end the attribute or inject tags.
                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(i.gim_nit) + "'>" + HttpUtility.HtmlEncode(i.gim_razon_social) + "</option>";
            }

            // EPS options carry eps_codigo as their value, and it reaches CargarReporte in the int
            // property eps.
            EPSBll EPSBLL = new EPSBll(cdGimnasioAct);
            List<gim_eps> epsList = EPSBLL.listadoEPSByGym(cdGimnasioAct);
            ListEps += "<option value='0' selected='selected'>Todas</option>";
            foreach (gim_eps i in epsList)
            {
                ListEps += "<option value='" + HttpUtility.HtmlEncode(i.eps_codigo) + "' >" + HttpUtility.HtmlEncode(i.eps_nombre) + "</option>";
            }

            // Branch options carry suc_intpkIdentificacion as their value, and it comes back in
            // CargarReporte as intsucursal.
            SucursalesBll sucBLL = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> sucList = sucBLL.listaSucursalesByGym(cdGimnasioAct);
            ListSucursales += "<option value='0' selected='selected'>Todas</option>";
            foreach (gim_sucursales i in sucList)
            {
                ListSucursales += "<option value='" + HttpUtility.HtmlEncode(i.suc_intpkIdentificacion) + "'>" + HttpUtility.HtmlEncode(i.suc_strNombre) + "</option>";
            }
        }


        /// <summary>
        /// Consulta información de planes vigentes por rango de fechas.
        /// </summary>
        [WebMethod]
        public static List<LlenarReporte> CargarReporte(ConsultaReporte rpt)
        {
            // Page methods are static and have no Page instance, so the session is reached through
            // HttpContext.Current; a missing Empleado entry throws DeadSession before any parsing
            // or data access.
            ObjSession SessionEmp = new ObjSession();
            SessionEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<LlenarReporte> listainforme = new List<LlenarReporte>();
            if (SessionEmp == null)
                throw new Exception("DeadSession");
            // Both dates are parsed in the server's current culture. An unparseable or empty
            // string throws FormatException, and a null string yields DateTime.MinValue.
            DateTime Fechadesde = Convert.ToDateTime(rpt.Fechadesde);
            DateTime Fechahasta = Convert.ToDateTime(rpt.Fechahasta);
            // Valida si la fecha inicial es menor que la fecha final
            if (Fechadesde.Date > Fechahasta.Date)
            {
                // This is reached only when the start day is strictly after the end day; equal
                // days pass because only the date parts are compared.
                throw new Exception("Recuerda seleccionar una fecha inicial menor que la final");
            }
            // Comienzo del procedimiento del informe
            DataTable dtaInformes = new DataTable("XD"); // instancio datatable
            // The dates reach the report as eight-digit year-month-day strings from the yyyyMMdd
            // format, whatever culture parsed them. The filters are passed on as received,
            // including the 0 of each Todas option.
            InformeBll rptbll = new InformeBll(SessionEmp.cdgimnasio); // instancio la clase informes enviando el gimnasio
            /// ejecuto el procedimiento y la variable dtainformes almacena el dtable con procedimiento enviando de 
            /// parametro las variables de begin y end, nit de la empresa, gimnasio actual, factura, cortesía,
            /// sucursal actual y eps actual:
            dtaInformes = rptbll.RptClienteConplanVigenteMWeb(Fechadesde.ToString("yyyyMMdd"), Fechahasta.ToString("yyyyMMdd"),
                SessionEmp.cdgimnasio, rpt.nitempresa, rpt.factura, rpt.cortesia, rpt.eps, rpt.intsucursal);
            // An empty result returns null rather than an empty list, so client code gets null
            // when nothing matches.
            if (dtaInformes.Rows.Count > 0)
            {
                foreach (DataRow row in dtaInformes.Rows) // recorro el dtable
                {
                    // Each row becomes one LlenarReporte with every value turned into a string; a
                    // DBNull column becomes an empty string here.
                    LlenarReporte Obj = new LlenarReporte();
                    Obj.plusu_numero_fact = row["plusu_numero_fact"].ToString();
                    // The three date columns go through ToString and back through
                    // Convert.ToDateTime so they can be reshown with ToShortDateString in the
                    // server's culture. A DBNull in any of them becomes an empty string, which
                    // Convert.ToDateTime rejects with FormatException.
                    Obj.plusu_fecha_compra = Convert.ToDateTime(row["plusu_fecha_compra"].ToString()).ToShortDateString();
                    Obj.plusu_identifi_cliente = row["plusu_identifi_cliente"].ToString();
                    Obj.nombre = row["nombre"].ToString();
                    Obj.cli_telefono = row["cli_telefono"].ToString();
                    Obj.cli_celular = row["cli_celular"].ToString();
                    Obj.cli_mail = row["cli_mail"].ToString();
                    Obj.Edad = row["Edad"].ToString();
                    // SUCURSAL is filled from the suc_strNombre column of the result.
                    Obj.SUCURSAL = row["suc_strNombre"].ToString();
                    Obj.eps_nombre = row["eps_nombre"].ToString();
                    Obj.gim_descripcion_grupo = row["gim_descripcion_grupo"].ToString();
                    Obj.plusu_fecha_inicio = Convert.ToDateTime(row["plusu_fecha_inicio"].ToString()).ToShortDateString();
                    Obj.plusu_fecha_vcto = Convert.ToDateTime(row["plusu_fecha_vcto"].ToString()).ToShortDateString();
                    Obj.pla_tipo = row["pla_tipo"].ToString();
                    Obj.pla_descripc = row["pla_descripc"].ToString();
                    Obj.plusu_strAutorizacion = row["plusu_strAutorizacion"].ToString();
                    Obj.consumo = row["consumo"].ToString();
                    Obj.UltimoIngreso = row["UltimoIngreso"].ToString();
                    listainforme.Add(Obj);
                }
            }
            else
            {
                return null;
            }
            return listainforme;
        }


        /// <summary>
        /// Clase para llenar las columnas del reporte en el grid view
        /// </summary>
        public class LlenarReporte
        {
            public string plusu_codigo_plan { get; set; }
            public string pla_descripc { get; set; }
            public string pla_tipo { get; set; }
            public string pla_cantidad { get; set; }
            public string plusu_tiq_disponible { get; set; }
            public string consumo { get; set; }
            public string pla_valor { get; set; }
            public string Tipo { get; set; }
            public string plusu_numero_fact { get; set; }
            public string plusu_fecha_compra { get; set; }
            public string plusu_identifi_cliente { get; set; }
            public string nombre { get; set; }
            public string plusu_descuento { get; set; }
            public string cli_telefono { get; set; }
            public string cli_celular { get; set; }
            public string plusu_valor_iva { get; set; }
            public string valor { get; set; }
            public string plusu_forma_pago { get; set; }
            public string plusu_fecha_vcto { get; set; }
            public string Edad { get; set; }
            public string cli_direccio { get; set; }
            public string plusu_fecha_inicio { get; set; }
            public string cli_mail { get; set; }
            public string suc_strNombre { get; set; }
            public string plusu_strAutorizacion { get; set; }
            public string eps_nombre { get; set; }
            public string gim_descripcion_grupo { get; set; }
            public string UltimoIngreso { get; set; }
            public string SUCURSAL { get; set; }
        }


        /// <summary>
        /// Variables de reporte de consulta de planes vigentes
        /// </summary>
        public class ConsultaReporte
        {
            /// <summary>
            /// These properties are bound by name from the JSON argument rpt. The two dates arrive
            /// as strings and are parsed in CargarReporte, while the int filters get 0 from each
            /// Todas option.
            /// </summary>
            public string Fechadesde { get; set; }
            public string Fechahasta { get; set; }
            public int eps { get; set; }
            public string nitempresa { get; set; }
            public bool factura { get; set; }
            public bool cortesia { get; set; }
            public int intsucursal { get; set; }
        }

        #region reporte pdf y excel
        /// <summary>
        /// Holds one export header record. EMPRESA and NIT come from the session, TELEFONO and
        /// DIRECCION come from the gym record, and LOGO is a string that is empty when there is no
        /// image.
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
        public static List<Datos> CargarDatos()
        {

            // This uses the same guard as CargarReporte: a missing Empleado entry throws
            // DeadSession before the gym is queried.
            ObjSession SessionEmp = new ObjSession();
            SessionEmp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            List<LlenarReporte> lista = new List<LlenarReporte>();
            if (SessionEmp == null)
                throw new Exception("DeadSession");
            List<Datos> lista2 = new List<Datos>();

            GimnasioBll gbll = new GimnasioBll(SessionEmp.cdgimnasio);
            gim_gimnasio gimna = new gim_gimnasio();
            // The gym record is loaded by the session's cdgimnasio for its phone, address and
            // image URL only; the name and NIT come from the session itself.
            gimna = gbll.GetGymById(SessionEmp.cdgimnasio);

            Datos miobjcarg = new Datos();
            miobjcarg.EMPRESA = SessionEmp.NombreGimnasio;
            // Date and time are taken when the method is called and use the server's short
            // formats, so they show when the export header was requested.
            miobjcarg.FECHA = DateTime.Now.ToShortDateString();
            miobjcarg.HORA = DateTime.Now.ToShortTimeString();
            miobjcarg.NIT = SessionEmp.NitGimnasio;
            miobjcarg.TELEFONO = gimna.gim_telefono;
            miobjcarg.DIRECCION = gimna.gim_direccion;
            string imagenBase = "";
            // A null url_imagen becomes an empty string so LOGO is never null in the result; the
            // URL is passed through as stored, not loaded or encoded.
            if (gimna.url_imagen != null)
            {
                imagenBase = gimna.url_imagen;
            }
            miobjcarg.LOGO = imagenBase;
            // The single header is wrapped in a one-element list.
            lista2.Add(miobjcarg);

            return lista2;

        }

        #endregion


    }
}
