/*
 * Serves an invoice report page for the logged-in employee's gym. On the first request it builds
 * HTML option lists for branch, neighbourhood, gender, DIAN resolution and payment form. Its
 * static web methods read the "Empleado" session and throw "DeadSession" when it is missing.
 * CargarFacturas passes the gym code, the filter and the user identification to ListaFacturas,
 * which normalises the date ranges, runs the filtered query, keeps only new or renewed invoices if
 * asked, and flattens each row into string fields. Other web methods return sorted dropdown data,
 * an employee search and the gym's plan list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data.SqlClient;
using System.Data;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

using NorriVo.Core.Session;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Informes
{
    public class InformeIngresoAppModulo : System.Web.UI.Page
    {
        /// <summary>
        /// Each of these five fields holds raw option markup: a leading "Todas" option with value
        /// 0, then one option per record. They are filled only on a first request that has a
        /// session, so on postbacks or without a session they stay empty strings.
        /// </summary>
        public string ListSucursal = "";
        public string ListBarrio = "";
        public string ListGenero = "";
        public string List_Dian = "";
        public string ListFormadepago = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session is read before the check below, but its gym code is only used once
            // ValidarSiHaySesion has passed.
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Empleado"];
            // The lists are built only on the first GET. A postback re-creates the page with these
            // fields back at "".
            if (!IsPostBack)
            {

                // With no session the method returns before any list is queried, leaving every
                // option string empty.
                if (!Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion())
                {
                    return;
                }
                // Every lookup below is scoped to this gym code, so each dropdown shows only the
                // current gym's records.
                int cdgimnasio = session.cdgimnasio;
                SucursalesBll bllSucursales = new SucursalesBll();
                List<gim_sucursales> listSucursales = new List<gim_sucursales>();
                listSucursales = bllSucursales.listaSucursalesByGym(cdgimnasio);
                // Value 0 is the "all" choice and is preselected, so a filter the user leaves
                // untouched sends 0.
                ListSucursal = "<option value='0' selected='selected'>Todas</option>";
                foreach (var item in listSucursales)
                {
                    // Both the value and the visible text are HTML-encoded because they are
                    // concatenated straight into markup. A branch named A&B is emitted as A&amp;B,
                    // and a quote in a name cannot close the value attribute early.
                    ListSucursal += "<option value='" + HttpUtility.HtmlEncode(item.suc_intpkIdentificacion) + "'" + ">" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
                }

                BarriosBll _bllBarrios = new BarriosBll();
                List<gim_barrios> listabarrios = new List<gim_barrios>();
                listabarrios = _bllBarrios.listadoBarriosByGym(cdgimnasio);
                ListBarrio = "<option value='0' selected='selected'>Todas</option>";
                foreach (var item in listabarrios)
                {
                    // Same pattern for neighbourhoods: the code is the option value and the
                    // description is the shown text, both encoded.
                    ListBarrio += "<option value='" + HttpUtility.HtmlEncode(item.bar_codigo) + "'" + ">" + HttpUtility.HtmlEncode(item.bar_descripcion) + "</option>";
                }

                SexosBll _bllSexo = new SexosBll();
                List<gim_sexos> listaSexos = new List<gim_sexos>();
                listaSexos = _bllSexo.listaSexos(cdgimnasio);
                ListGenero = "<option value='0' selected='selected'>Todas</option>";
                foreach (var item in listaSexos)
                {
                    // Gender options use the same "Todas"/0 default followed by encoded code and
                    // name pairs.
                    ListGenero += "<option value='" + HttpUtility.HtmlEncode(item.sex_codigo) + "'" + ">" + HttpUtility.HtmlEncode(item.sex_nombre) + "</option>";
                }

                DianBll _bllDian = new DianBll();
                List<gim_dian> lista = new List<gim_dian>();
                lista = _bllDian.ListaDian(cdgimnasio);
                List_Dian = "<option value='0' selected='selected'>Todas</option>";
                foreach (var item in lista)
                {
                    // DIAN options are keyed by dia_codigo but display the resolution text, so the
                    // user picks by resolution while the code is what gets posted.
                    List_Dian += "<option value='" + HttpUtility.HtmlEncode(item.dia_codigo) + "'" + ">" + HttpUtility.HtmlEncode(item.dia_resolucion) + "</option>";
                }

                FormasPagoBll _bllFormasPago = new FormasPagoBll();
                List<gim_formas_pago> listaFormapago = new List<gim_formas_pago>();
                listaFormapago = _bllFormasPago.listadoFormasPago(cdgimnasio);
                ListFormadepago = "<option value='0' selected='selected'>Todas</option>";
                foreach (var item in listaFormapago)
                {
                    // Payment forms follow the same scheme, with pag_codigo as the value and
                    // pag_descrip as the label.
                    ListFormadepago += "<option value='" + HttpUtility.HtmlEncode(item.pag_codigo) + "'" + ">" + HttpUtility.HtmlEncode(item.pag_descrip) + "</option>";
                }

            }
        }

        /// <summary>
        /// Page web methods are static and have no page instance, so the session comes from
        /// HttpContext. A missing session surfaces to the caller as an exception with the message
        /// "DeadSession".
        /// </summary>
        [WebMethod]
        public static List<FacturaCompleta> CargarFacturas(eFacturaFiltroModulo json)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");
            // The user identification is forwarded together with the filter to the stored query.
            return ListaFacturas(session.cdgimnasio,json, session.IdentificacionUsuario);
        }

        /// <summary>
        /// Flat report row where every column is a string. The purchase, start, expiry and
        /// annulment dates are reformatted to dd/MM/yyyy in ListaFacturas. Other values are the raw
        /// ToString of the data row, so a DBNull column becomes "".
        /// </summary>
        public class FacturaCompleta
        {
            public string NUMERO_FACTURA { get; set; }
            public string COD_PLAN { get; set; }
            public string PRODUCTO { get; set; }
            public string DOCUMENTO { get; set; }
            public string CLIENTE { get; set; }
            public string cdgimnasio { get; set; }
            public string FECHA_COMPRA { get; set; }
            public string MES_COMPRA { get; set; }
            public string ANO_COMPRA { get; set; }
            public string FECHA_VENCIMIENTO { get; set; }
            public string FECHA_INICIO { get; set; }
            public string VALOR { get; set; }
            public string IVA { get; set; }
            public string TOTAL { get; set; }
            public string PLAN_TIPO_TARIFA { get; set; }
            public string PLAN_PERTENECE_A { get; set; }
            public string VENDIDO_EN { get; set; }
            public string EMPLEADO { get; set; }
            public string COMERCIAL { get; set; }
            public string ANULADA { get; set; }
            public string FECHA_ANULADA { get; set; }
            public string FINALIZADO { get; set; }
            public string TIPO_VENTA { get; set; }
            public string FACTURA_COMO_SUPO { get; set; }
            public string CLIENTE_FECHA_NACIMIENTO { get; set; }
            public string CLIENTE_EDAD { get; set; }
            public string CLIENTE_FECHA_INGRESO { get; set; }
            public string CLIENTE_DIRECCION { get; set; }
            public string CLIENTE_CORREO { get; set; }
            public string CLIENTE_TELEFONO { get; set; }
            public string CLIENTE_CELULAR { get; set; }
            public string CLIENTE_FAX { get; set; }
            public string CLIENTE_TELEFONO_OFICINA { get; set; }
            public string CLIENTE_TIPO_SANGRE { get; set; }
            public string CLIENTE_SEXO { get; set; }
            public string CLIENTE_SUCURSAL { get; set; }
            public string CLIENTE_COMO_SUPO { get; set; }
            public string CLIENTE_PROFESION { get; set; }
            public string CLIENTE_BARRIO { get; set; }
            public string CLIENTE_HIJOS { get; set; }
            public string CLIENTE_UNIVERSIDAD { get; set; }
            public string CLIENTE_EPS { get; set; }
            public string CLIENTE_HOBBIE_PRINCIPAL { get; set; }
            public string CLIENTE_NIVEL_INGRESOS { get; set; }
            public string CLIENTE_OPCION1 { get; set; }
            public string CLIENTE_OPCION2 { get; set; }
            public string CLIENTE_OPCION3 { get; set; }
            public string NUMERO_DE_ESTRADAS { get; set; }
            public string PROMEDIO_ENTRADAS { get; set; }
            public string FACTURA_RENOVADA { get; set; }
            public string AUTOMATIZACION { get; set; }
            public string BOLSA_DE_DINERO { get; set; }
            public string RESOLUCION { get; set; }
            public string OBSERVACIONES { get; set; }
            public string DEBITO_AUTOMATICO { get; set; }
            public string FORMAS_DE_PAGO { get; set; }
        }
        /// <summary>
        /// Has three outcomes: an empty list when cFiltro is null, null when the query returns no
        /// rows, and otherwise the matching rows. The last can still be empty if the new/renewed
        /// filter removes every row. The method rewrites the date strings on cFiltro in place
        /// before querying.
        /// </summary>
        public static List<FacturaCompleta> ListaFacturas(int cdgimnasio, eFacturaFiltroModulo cFiltro, string IdentificacionUsuario)
        {
            PlanesUsuarioBll manager = new PlanesUsuarioBll();
            Funciones ConvertidorDeTipos = new Funciones();
            List<FacturaCompleta> lista = new List<FacturaCompleta>();
            DataTable oDataTable = new DataTable("XD");
            if (cFiltro != null)
            {
                #region Validaciones Inicio de Perioro
                // When the creation-date filter is on, both ends are parsed with
                // Convert.ToDateTime, which uses the current culture. The range is checked, then
                // both ends are rewritten as date-only yyyy/MM/dd strings. When the filter is off,
                // both ends are set to "" so the query receives empty strings for that range.
                if (cFiltro.bitFcreacion)
                {
                    DateTime fecha = Convert.ToDateTime(cFiltro.txtFcreacionini);
                    DateTime fechaf = Convert.ToDateTime(cFiltro.txtFcreacionfin);
                    if (fecha.Date > fechaf.Date)
                    {
                        // Only a start strictly later than the end is rejected, so a one-day range
                        // with equal dates passes. The time of day is dropped before comparing.
                        throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final");
                    }
                    cFiltro.txtFcreacionini = fecha.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFcreacionfin = fechaf.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    cFiltro.txtFcreacionini = "";
                    cFiltro.txtFcreacionfin = "";
                }


                // The start-date range follows the same parse, check and normalise steps, with its
                // own error message.
                if (cFiltro.bitFinicio)
                {
                    DateTime fecha = Convert.ToDateTime(cFiltro.txtFinicioini);
                    DateTime fechaf = Convert.ToDateTime(cFiltro.txtFiniciofin);
                    if (fecha.Date > fechaf.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de inicio desde menor que la fecha de inicio final");
                    }
                    cFiltro.txtFinicioini = fecha.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFiniciofin = fechaf.Date.ToString("yyyy/MM/dd");

                }
                else
                {
                    cFiltro.txtFinicioini = "";
                    cFiltro.txtFiniciofin = "";
                }

                // The expiry-date range is handled the same way; when disabled, both of its ends
                // are cleared to "".
                if (cFiltro.bitFvencimiento)
                {
                    DateTime fecha = Convert.ToDateTime(cFiltro.txtFvencimientoini);
                    DateTime fechaf = Convert.ToDateTime(cFiltro.txtFvencimientofin);
                    if (fecha.Date > fechaf.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de vencimiento desde menor que la fecha de vencimiento final");
                    }

                    cFiltro.txtFvencimientoini = fecha.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFvencimientofin = fechaf.Date.ToString("yyyy/MM/dd");

                }
                else
                {
                    cFiltro.txtFvencimientoini = "";
                    cFiltro.txtFvencimientofin = "";
                }
                #endregion

                // The query receives the normalised filter plus the gym and user, so the rewritten
                // yyyy/MM/dd strings or empty strings are what it sees.
                oDataTable = manager.ConsultaFacturasSpFiltro1(cFiltro, cdgimnasio, IdentificacionUsuario);
                #region Validaciones

                // Returning null here, rather than an empty list, lets a caller tell "no rows from
                // the query" apart from "rows filtered out below".
                if (oDataTable.Rows.Count == 0)
                    return null;

                #endregion



                // The invoice-type code is mapped to the word stored in FACTURA_RENOVADA: "0"
                // becomes NUEVA and "1" becomes RENOVADA. Any other value, such as the "all"
                // choice, leaves strTFactura empty and applies no type filter. Surrounding spaces
                // are trimmed before comparing.
                string strestado = cFiltro.strtipofactura;

                string strTFactura = "";
                if (strestado.Trim() == "0")
                {
                    strTFactura = "NUEVA";
                }
                else if (strestado.Trim() == "1")
                {
                    strTFactura = "RENOVADA";
                }



                foreach (DataRow row in oDataTable.Rows)
                {
                    // A row is kept when no type filter is set, or when its trimmed
                    // FACTURA_RENOVADA equals the mapped word. For example, strtipofactura "1"
                    // keeps only rows whose column reads RENOVADA, and the comparison is
                    // case-sensitive.
                    if (strTFactura.Trim() == "" || strTFactura.Trim() == row["FACTURA_RENOVADA"].ToString().Trim())
                    {
                        FacturaCompleta f = new FacturaCompleta();

                        f.NUMERO_FACTURA = row["NUMERO_FACTURA"].ToString();
                        f.COD_PLAN = row["COD_PLAN"].ToString();
                        f.PRODUCTO = row["PRODUCTO"].ToString();
                        f.DOCUMENTO = row["DOCUMENTO"].ToString();
                        f.CLIENTE = row["CLIENTE"].ToString();
                        // The value is converted to text, parsed back into a DateTime and
                        // re-emitted as day/month/year. The stored time part is discarded.
                        f.FECHA_COMPRA = Convert.ToDateTime(row["FECHA_COMPRA"].ToString()).ToString("dd/MM/yyyy");
                        f.MES_COMPRA = row["MES_COMPRA"].ToString();
                        f.ANO_COMPRA = row["ANO_COMPRA"].ToString();
                        f.FECHA_INICIO = Convert.ToDateTime(row["FECHA_INICIO"].ToString()).ToString("dd/MM/yyyy");
                        f.FECHA_VENCIMIENTO = Convert.ToDateTime(row["FECHA_VENCIMIENTO"].ToString()).ToString("dd/MM/yyyy");
                        f.VALOR = row["VALOR"].ToString();
                        f.IVA = row["IVA"].ToString();
                        f.TOTAL = row["TOTAL"].ToString();
                        f.PLAN_TIPO_TARIFA = row["PLAN_TIPO_TARIFA"].ToString();
                        f.PLAN_PERTENECE_A = row["PLAN_PERTENECE_A"].ToString();
                        f.VENDIDO_EN = row["VENDIDO_EN"].ToString();
                        f.EMPLEADO = row["EMPLEADO"].ToString();
                        f.COMERCIAL = row["COMERCIAL"].ToString();
                        f.ANULADA = row["ANULADA"].ToString();
                        // An invoice that was not annulled has an empty FECHA_ANULADA, which is
                        // kept as "". Only a non-empty value is parsed and reformatted to
                        // dd/MM/yyyy.
                        f.FECHA_ANULADA = row["FECHA_ANULADA"].ToString() != "" ? Convert.ToDateTime(row["FECHA_ANULADA"].ToString()).ToString("dd/MM/yyyy") : "";
                        f.FINALIZADO = row["FINALIZADO"].ToString();
                        f.TIPO_VENTA = row["TIPO_VENTA"].ToString();
                        f.FACTURA_COMO_SUPO = row["FACTURA_COMO_SUPO"].ToString();
                        // The client birth and entry dates are not reformatted and keep whatever
                        // text the row's ToString produces.
                        f.CLIENTE_FECHA_NACIMIENTO = row["CLIENTE_FECHA_NACIMIENTO"].ToString();
                        f.CLIENTE_EDAD = row["CLIENTE_EDAD"].ToString();
                        f.CLIENTE_FECHA_INGRESO = row["CLIENTE_FECHA_INGRESO"].ToString();
                        f.CLIENTE_DIRECCION = row["CLIENTE_DIRECCION"].ToString();
                        f.CLIENTE_CORREO = row["CLIENTE_CORREO"].ToString();
                        f.CLIENTE_TELEFONO = row["CLIENTE_TELEFONO"].ToString();
                        f.CLIENTE_CELULAR = row["CLIENTE_CELULAR"].ToString();
                        f.CLIENTE_FAX = row["CLIENTE_FAX"].ToString();
                        f.CLIENTE_TELEFONO_OFICINA = row["CLIENTE_TELEFONO_OFICINA"].ToString();
                        f.CLIENTE_TIPO_SANGRE = row["CLIENTE_TIPO_SANGRE"].ToString();
                        f.CLIENTE_SEXO = row["CLIENTE_SEXO"].ToString();
                        f.CLIENTE_SUCURSAL = row["CLIENTE_SUCURSAL"].ToString();
                        f.CLIENTE_COMO_SUPO = row["CLIENTE_COMO_SUPO"].ToString();
                        f.CLIENTE_PROFESION = row["CLIENTE_PROFESION"].ToString();
                        f.CLIENTE_BARRIO = row["CLIENTE_BARRIO"].ToString();
                        f.CLIENTE_HIJOS = row["CLIENTE_HIJOS"].ToString();
                        f.CLIENTE_UNIVERSIDAD = row["CLIENTE_UNIVERSIDAD"].ToString();
                        f.CLIENTE_EPS = row["CLIENTE_EPS"].ToString();
                        f.CLIENTE_HOBBIE_PRINCIPAL = row["CLIENTE_HOBBIE_PRINCIPAL"].ToString();
                        f.CLIENTE_NIVEL_INGRESOS = row["CLIENTE_NIVEL_INGRESOS"].ToString();
                        f.CLIENTE_OPCION1 = row["CLIENTE_OPCION1"].ToString();
                        f.CLIENTE_OPCION2 = row["CLIENTE_OPCION2"].ToString();
                        f.CLIENTE_OPCION3 = row["CLIENTE_OPCION3"].ToString();
                        f.NUMERO_DE_ESTRADAS = row["NUMERO_DE_ESTRADAS"].ToString();
                        f.PROMEDIO_ENTRADAS = row["PROMEDIO_ENTRADAS"].ToString();
                        // This is the same column that the type filter above compared against,
                        // copied through unchanged.
                        f.FACTURA_RENOVADA = row["FACTURA_RENOVADA"].ToString();
                        f.AUTOMATIZACION = row["AUTOMATIZACION"].ToString();
                        f.BOLSA_DE_DINERO = row["BOLSA_DE_DINERO"].ToString();
                        f.RESOLUCION = row["RESOLUCION"].ToString();
                        f.OBSERVACIONES = row["OBSERVACIONES"].ToString();
                        f.DEBITO_AUTOMATICO = row["DEBITO_AUTOMATICO"].ToString();
                        f.FORMAS_DE_PAGO = row["FORMAS_DE_PAGO"].ToString();


                        lista.Add(f);
                    }

                }
            }

            return lista;
        }

        /// <summary>
        /// Returns the BLL's plan list for the gym as is, passing null through when the BLL yields
        /// null.
        /// </summary>
        private static List<gim_planes> listaPlanes(int cdgimnasio)
        {
            PlanesBll objbll = new PlanesBll();
            List<gim_planes> lista = new List<gim_planes>();
            lista = objbll.ListaDePlanesByGym(cdgimnasio);
            gim_dian objdian = new gim_dian();


            if (lista == null)
            {
                return null;
            }
            else
                return lista;
        }

        #region DropDownList
        /// <summary>
        /// Dispatches on an exact, case-sensitive key: "Plan", "BranchOffices" or "Seller". Any
        /// other name returns null. The gym code comes from the session, never from the caller.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");
            switch (ddlName)
            {
                case "Plan": return GetlistPlan(session.cdgimnasio);
                case "BranchOffices": return GetlistBranchOffices(session.cdgimnasio);
                case "Seller": return GetlistSeller(session.cdgimnasio);
                default: return null;
            }

        }


        /// <summary>
        /// Employees are returned as DropDownInfoEntityString items ordered by Description. OrderBy
        /// is a stable sort, so entries with equal descriptions keep the order the BLL produced.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones f = new Funciones();

            List<DropDownInfoEntityString> lstplan = new List<DropDownInfoEntityString>();
            EmpleadosBll objbll = new EmpleadosBll();
            lstplan = objbll.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> lstseller = lstplan.OrderBy(o => o.Description).ToList();

            return lstseller;
        }

        /// <summary>
        /// Same approach for plans: the gym's dropdown entries are fetched and ordered by
        /// Description before being returned.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Funciones f = new Funciones();

            List<DropDownInfoEntityString> lstplan = new List<DropDownInfoEntityString>();
            PlanesBll objbll = new PlanesBll();
            lstplan = objbll.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> lstplanes = lstplan.OrderBy(o => o.Description).ToList();

            return lstplanes;
        }

        /// <summary>
        /// Branch entries for the gym are fetched and returned alphabetically by Description, like
        /// the other two lists.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones f = new Funciones();

            List<DropDownInfoEntityString> lstsuccursales = new List<DropDownInfoEntityString>();
            SucursalesBll objbll = new SucursalesBll();
            lstsuccursales = objbll.GetDropDownListInfo(cdgimnasio);

            List<DropDownInfoEntityString> lstsucursales = lstsuccursales.OrderBy(o => o.Description).ToList();

            return lstsucursales;
        }
        /// <summary>
        /// Returns the gym's employees matched against the free-text busqueda. The matching itself
        /// is done by GetEmployeesListLike, and the search never crosses into another gym because
        /// the code comes from the session.
        /// </summary>
        [WebMethod]
        public static List<gim_empleados> GetcommercialAll(string busqueda)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");
            List<gim_empleados> lst = new List<gim_empleados>();
            EmpleadosBll bol = new EmpleadosBll();
            lst = bol.GetEmployeesListLike(session.cdgimnasio, busqueda);
            return lst;
        }

        /// <summary>
        /// Gives the client the full plan list of the session's gym through listaPlanes, which may
        /// return null.
        /// </summary>
        [WebMethod]
        public static List<gim_planes> cargarPlanes()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");

            return listaPlanes(session.cdgimnasio);
        }

        #endregion
    }
}
