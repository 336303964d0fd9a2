/*
 * Serves an ASP.NET Web Forms invoice report page for the gym stored in the "Empleado" session
 * object. On the first request, Page_Load reads the gym's report-day limit and builds HTML option
 * markup into public string fields for the company, branch, neighbourhood, gender, DIAN resolution
 * and payment-method selectors. After that, client script calls the static page methods.
 * CargarFacturas and CargarFacturasEmpresas validate and normalise the date ranges in the posted
 * filter, run the invoice query and map each row to a DTO whose fields are all strings. The other
 * page methods supply dropdown lists, the branches of a chosen company and the currency symbol.
 * Every page method reads the gym from the session and throws "DeadSession" when the session
 * object is missing.
 */
using Microsoft.Reporting.WebForms;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Linq;
using System.ComponentModel;

namespace Solnotra.NorriVo.Informes
{
    public partial class InformeFacturaModulo : System.Web.UI.Page
    {
        /// <summary>
        /// Company option markup. Restricted users get a "Seleccione" placeholder with an empty
        /// value followed by their allowed companies. Other users get a preselected "Todas" entry
        /// with value 0 followed by every company of the gym. On postbacks it keeps its empty
        /// default.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch-entry restrictions with at least one entry
        /// row. Otherwise it stays an empty string.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit, kept as text. It stays "31" unless the gym configuration holds a value
        /// in intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";
        /// <summary>
        /// Branch option markup: a preselected "Todas" entry with value 0, then one option per
        /// branch of the gym, with suc_intpkIdentificacion as the value and suc_strNombre as the
        /// text.
        /// </summary>
        public string ListSucursal = "";
        /// <summary>
        /// This field and the three below follow the same pattern as ListSucursal: a preselected
        /// "Todas"/0 entry, then one HTML-encoded option per record. The records are neighbourhoods
        /// here, then genders, DIAN resolutions and payment methods. An empty source list leaves
        /// only the "Todas" entry.
        /// </summary>
        public string ListBarrio = "";
        public string ListGenero = "";
        /// <summary>
        /// Option text is dia_resolucion and the value is dia_codigo.
        /// </summary>
        public string List_Dian = "";
        public string ListFormadepago = "";

        #region "Eventos"
        /// <summary>
        /// Does all of its work inside two !IsPostBack blocks, so postbacks leave every public
        /// field at its declared default ("" and "31"). The first block runs only when the session
        /// object exists. The second block relies on RegistrarSesion.ValidarSiHaySesion and returns
        /// early when that reports no session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The freshly created ObjSession is replaced at once by the session value, so
            // objSesion ends up null when "Empleado" is absent.
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                if (objSesion != null)
                {

                    // Placeholder table. It is only read after TablaSucursalIngresoUsuario
                    // replaces it in the restricted path.
                    DataTable dt = new DataTable("dtSuc");
                    // A positive intSucursal_Permitida is the only case in which the per-user
                    // branch entries are consulted below.
                    int intSucursalPermitida = objSesion.intSucursal_Permitida;
                    int cdgimnasio = objSesion.cdgimnasio;
                    string IdentificacionUsuario = objSesion.IdentificacionUsuario;
                    bool swUsuarioConEmpresas = false;

                    #region "Consultamos la configuracion del gym"
                    // Configuration lookup. A null configuration, or a null
                    // intLimitNumberDaysReports, leaves diasReporte at "31". A stored limit of 60,
                    // for example, turns it into "60".
                    tblConfiguracion configActual = new tblConfiguracion();
                    ConfiguracionBll objConfiguracion = new ConfiguracionBll(cdgimnasio);
                    configActual = objConfiguracion.GetConfiguration(cdgimnasio);
                    if (configActual != null)
                    {
                        if (configActual.intLimitNumberDaysReports.HasValue)
                        {
                            diasReporte = (configActual.intLimitNumberDaysReports).ToString();
                        }
                    }
                    #endregion


                    // swUsuarioConEmpresas becomes true only when intSucursalPermitida > 0 and
                    // List_User_Branches_Entry returns at least one row. A user with the flag set
                    // but no entries falls through to the full company list of the gym.
                    SucursalesIngresoUsrBll objSucursalesUsuarioBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> usuariosSucursaesIngreso =
                                            new List<User_Branches_Entry>();
                    if (intSucursalPermitida > 0)
                    {
                        usuariosSucursaesIngreso = objSucursalesUsuarioBll.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                        if (usuariosSucursaesIngreso.Count > 0)
                        {
                            swUsuarioConEmpresas = true;
                        }
                    }
                    // Restricted path. Companies come from TablaSucursalIngresoUsuario in
                    // "EmpresaSucursal" mode, with DESCRIPCION as the text and ID as the value.
                    // The placeholder carries an empty value, so no real company is preselected.
                    if (swUsuarioConEmpresas)
                    {
                        ConfiguradoSuc = "SI";
                        dt = objSucursalesUsuarioBll.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);

                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        // A null or empty table leaves only the "Seleccione" placeholder in
                        // ListEmpresa.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int d = 0; d < dt.Rows.Count; d++)
                            {
                                string nombre = dt.Rows[d]["DESCRIPCION"].ToString();
                                string ids = dt.Rows[d]["ID"].ToString();
                                // Value and text are both HTML-encoded because the field holds raw
                                // markup, and a quote or angle bracket in a company name would
                                // otherwise end the attribute or the tag early.
                                ListEmpresa = ListEmpresa + "<option value='" + Server.HtmlEncode(ids) + "'>" + Server.HtmlEncode(nombre) + "</option>";
                            }

                        }
                    }
                    else
                    {
                        // Unrestricted path. Lists every company from ListsRazonSocialGym, with
                        // gim_nit as the value and gim_razon_social as the text, after a
                        // preselected "Todas" entry with value 0.
                        EmpresasBll objEmpresaBll = new EmpresasBll();
                        List<gim_empresas> listEmpresas = objEmpresaBll.ListsRazonSocialGym(objSesion.cdgimnasio);
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";

                        foreach (gim_empresas emp in listEmpresas)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + Server.HtmlEncode(Convert.ToString(emp.gim_nit)) + "'>" + Server.HtmlEncode(Convert.ToString(emp.gim_razon_social)) + "</option>";
                        }

                    }





                }
            }
            // aca cargamos todos los dropdowns

            if (!IsPostBack)
            {
                // The second first-load block fills the remaining selectors. It returns before
                // reading objSesion whenever ValidarSiHaySesion reports no session.
                if (!AppCode.RegistrarSesion.ValidarSiHaySesion()) return;

                // This one gym id scopes all five lookups below.
                int idgym = objSesion.cdgimnasio;
                var bll = new SucursalesBll(idgym);
                var listado = new List<gim_sucursales>();
                listado = bll.listaSucursalesByGym(idgym);

                // Plain assignment starts the string afresh. Each branch then appends one encoded
                // option, in the order returned by listaSucursalesByGym.
                ListSucursal = "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_sucursales item in listado)
                {
                    ListSucursal = ListSucursal + "<option value='" + Server.HtmlEncode(Convert.ToString(item.suc_intpkIdentificacion)) + "'>" + Server.HtmlEncode(Convert.ToString(item.suc_strNombre)) + "</option>";
                }

                // Neighbourhood options use bar_codigo as the value and bar_descripcion as the
                // text.
                var bllBarrios = new BarriosBll(idgym);
                var listBarrios = new List<gim_barrios>();
                listBarrios = bllBarrios.listadoBarriosByGym(idgym);

                ListBarrio = "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_barrios item in listBarrios)
                {
                    ListBarrio = ListBarrio + "<option value='" + Server.HtmlEncode(Convert.ToString(item.bar_codigo)) + "'>" + Server.HtmlEncode(Convert.ToString(item.bar_descripcion)) + "</option>";
                }

                // Gender options use sex_codigo as the value and sex_nombre as the text.
                var bllSexo = new SexosBll(idgym);
                var listSexo = new List<gim_sexos>();
                listSexo = bllSexo.listaSexos(idgym);

                ListGenero = "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_sexos item in listSexo)
                {
                    ListGenero = ListGenero + "<option value='" + Server.HtmlEncode(Convert.ToString(item.sex_codigo)) + "'>" + Server.HtmlEncode(Convert.ToString(item.sex_nombre)) + "</option>";
                }

                // DIAN options come from ListaDian for the same gym, keyed by dia_codigo.
                var bllDian = new DianBll(idgym);
                var listDian = new List<gim_dian>();
                listDian = bllDian.ListaDian(idgym);

                List_Dian = "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_dian item in listDian)
                {
                    List_Dian = List_Dian + "<option value='" + Server.HtmlEncode(Convert.ToString(item.dia_codigo)) + "'>" + Server.HtmlEncode(Convert.ToString(item.dia_resolucion)) + "</option>";
                }

                // Payment-method options use pag_codigo as the value and pag_descrip as the text.
                var bllForma = new FormasPagoBll(idgym);
                var listForma = new List<gim_formas_pago>();
                listForma = bllForma.listadoFormasPago(idgym);

                ListFormadepago = "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_formas_pago item in listForma)
                {
                    ListFormadepago = ListFormadepago + "<option value='" + Server.HtmlEncode(Convert.ToString(item.pag_codigo)) + "'>" + Server.HtmlEncode(Convert.ToString(item.pag_descrip)) + "</option>";
                }
            }


            // fin de todos los dropdowns

        }
        #endregion
        #region "Metodos"

        /// <summary>
        /// Builds the rows of the company-oriented invoice report. The steps run in a fixed order:
        /// each enabled date range is checked and rewritten in place on cFiltro, then
        /// ConsultaFacturasSpFiltro1Empresas runs with that filter, and only after that is the
        /// new/renewed filter applied in memory. The result is an empty list when cFiltro is null
        /// and null when the query yields no rows. It can also be an empty list when every row
        /// fails the renewal filter.
        /// </summary>
        public static System.Collections.Generic.List<FacturaCompletaEmpresa> ListaFacturasEmpresas(int cdgimnasio, eFacturaFiltroModuloEmpresa cFiltro, string IdentificacionUsuario)
        {
            PlanesUsuarioBll objPlanesUsuario = new PlanesUsuarioBll();
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            var lista = new List<FacturaCompletaEmpresa>();

            DataTable dtrango = new DataTable("XD");

            // A null filter skips the query altogether, and the empty list created above is
            // returned.
            if (cFiltro != null)
            {

                // Creation range. Both ends are parsed with Convert.ToDateTime in the server
                // culture and compared by date only, so times of day are ignored. A start of 15/03
                // with an end of 10/03 throws; equal days pass. Text that cannot be parsed throws
                // FormatException before the comparison runs.
                if (cFiltro.bitFcreacion)
                {
                    var fc_ini = Convert.ToDateTime(cFiltro.txtFcreacionini);
                    var fc_fin = Convert.ToDateTime(cFiltro.txtFcreacionfin);

                    if (fc_ini.Date > fc_fin.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final");
                    }

                    // Each bound is rewritten in place in the "yyyy/MM/dd" custom format. In .NET
                    // the "/" in that format is the current culture's date separator, so the exact
                    // text depends on the server culture. The caller's filter object is modified.
                    cFiltro.txtFcreacionini = fc_ini.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFcreacionfin = fc_fin.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    // With the range disabled both bounds are blanked, so the query receives empty
                    // strings instead of any text the client left in those fields.
                    cFiltro.txtFcreacionini = "";
                    cFiltro.txtFcreacionfin = "";
                }

                // Start-date range. It follows the same parse, order check, rewrite and blanking
                // rules as the creation range.
                if (cFiltro.bitFinicio)
                {
                    var fi_ini = Convert.ToDateTime(cFiltro.txtFinicioini);
                    var fi_fin = Convert.ToDateTime(cFiltro.txtFiniciofin);

                    if (fi_ini.Date > fi_fin.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de inicio desde menor que la fecha de inicio final");
                    }

                    cFiltro.txtFinicioini = fi_ini.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFiniciofin = fi_fin.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    cFiltro.txtFinicioini = "";
                    cFiltro.txtFiniciofin = "";
                }

                // Expiry range, with the same rules. The three ranges are independent of each
                // other, so any combination of them can be active at once.
                if (cFiltro.bitFvencimiento)
                {
                    var fv_ini = Convert.ToDateTime(cFiltro.txtFvencimientoini);
                    var fv_fin = Convert.ToDateTime(cFiltro.txtFvencimientofin);

                    if (fv_ini.Date > fv_fin.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de vencimiento desde menor que la fecha de vencimiento final");
                    }

                    cFiltro.txtFvencimientoini = fv_ini.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFvencimientofin = fv_fin.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    cFiltro.txtFvencimientoini = "";
                    cFiltro.txtFvencimientofin = "";
                }



                // The query receives the normalised filter together with the gym id and user
                // identification taken from the session by the page method.
                dtrango = objPlanesUsuario.ConsultaFacturasSpFiltro1Empresas(cFiltro, cdgimnasio, IdentificacionUsuario);
                // A result with zero rows returns null rather than an empty list, so callers see
                // null here but an empty list in the other empty cases.
                if (dtrango.Rows.Count == 0) return null;

                // strtipofactura drives the in-memory renewal filter. After trimming, "0" keeps
                // only rows whose FACTURA_RENOVADA is "NUEVA" and "1" keeps only "RENOVADA". Any
                // other value leaves confirmarfactura empty and keeps every row.
                string strnumfactura = cFiltro.strtipofactura;
                string confirmarfactura = "";

                if (strnumfactura.Trim() == "0")
                {
                    confirmarfactura = "NUEVA";

                }
                else if (strnumfactura.Trim() == "1")
                {
                    confirmarfactura = "RENOVADA";

                }

                foreach (DataRow dr in dtrango.Rows)
                {
                    var cFacturaMaestroFilter = new FacturaCompletaEmpresa();

                    // The comparison trims the column value, so "RENOVADA " still matches, but
                    // letter case must match exactly. With strtipofactura "1" and rows marked
                    // "RENOVADA" and "NUEVA", only the first row is kept.
                    if (confirmarfactura.Trim() == "" || confirmarfactura.Trim() == dr["FACTURA_RENOVADA"].ToString().Trim())
                    {
                        // Columns are read by name and turned into strings. A DBNull becomes ""
                        // through ToString, and a column name absent from the result makes the
                        // DataRow indexer throw ArgumentException.
                        cFacturaMaestroFilter.NUMERO_FACTURA = dr["NUMERO_FACTURA"].ToString();
                        cFacturaMaestroFilter.COD_PLAN = dr["COD_PLAN"].ToString();
                        cFacturaMaestroFilter.PRODUCTO = dr["PRODUCTO"].ToString();
                        cFacturaMaestroFilter.DOCUMENTO = dr["DOCUMENTO"].ToString();
                        cFacturaMaestroFilter.EMPRESA = dr["EMPRESA"].ToString();
                        // Purchase, start and expiry dates are turned into text, parsed again and
                        // emitted as "dd/MM/yyyy". These three columns must hold a parseable date,
                        // because an empty value makes Convert.ToDateTime throw FormatException
                        // and aborts the whole list.
                        cFacturaMaestroFilter.FECHA_COMPRA = Convert.ToDateTime(dr["FECHA_COMPRA"].ToString()).ToString("dd/MM/yyyy");
                        cFacturaMaestroFilter.MES_COMPRA = dr["MES_COMPRA"].ToString();
                        cFacturaMaestroFilter.ANO_COMPRA = dr["ANO_COMPRA"].ToString();
                        cFacturaMaestroFilter.FECHA_INICIO = Convert.ToDateTime(dr["FECHA_INICIO"].ToString()).ToString("dd/MM/yyyy");
                        cFacturaMaestroFilter.FECHA_VENCIMIENTO = Convert.ToDateTime(dr["FECHA_VENCIMIENTO"].ToString()).ToString("dd/MM/yyyy");
                        cFacturaMaestroFilter.VALOR = dr["VALOR"].ToString();
                        cFacturaMaestroFilter.CLIENTE = dr["CLIENTE"].ToString();
                        cFacturaMaestroFilter.IVA = dr["IVA"].ToString();
                        cFacturaMaestroFilter.TOTAL = dr["TOTAL"].ToString();
                        cFacturaMaestroFilter.PLAN_TIPO_TARIFA = dr["PLAN_TIPO_TARIFA"].ToString();
                        cFacturaMaestroFilter.PLAN_PERTENECE_A = dr["PLAN_PERTENECE_A"].ToString();
                        cFacturaMaestroFilter.VENDIDO_EN = dr["VENDIDO_EN"].ToString();
                        cFacturaMaestroFilter.EMPLEADO = dr["EMPLEADO"].ToString();
                        cFacturaMaestroFilter.COMERCIAL = dr["COMERCIAL"].ToString();
                        cFacturaMaestroFilter.ANULADA = dr["ANULADA"].ToString();
                        // FECHA_ANULADA is the only date column that tolerates an empty value:
                        // DBNull or "" gives "", and anything else is reformatted like the other
                        // dates.
                        cFacturaMaestroFilter.FECHA_ANULADA = dr["FECHA_ANULADA"].ToString() != "" ? Convert.ToDateTime(dr["FECHA_ANULADA"].ToString()).ToString("dd/MM/yyyy") : "";
                        cFacturaMaestroFilter.FINALIZADO = dr["FINALIZADO"].ToString();
                        cFacturaMaestroFilter.TIPO_VENTA = dr["TIPO_VENTA"].ToString();
                        cFacturaMaestroFilter.FACTURA_COMO_SUPO = dr["FACTURA_COMO_SUPO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_FECHA_NACIMIENTO = dr["CLIENTE_FECHA_NACIMIENTO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_EDAD = dr["CLIENTE_EDAD"].ToString();
                        cFacturaMaestroFilter.CLIENTE_FECHA_INGRESO = dr["CLIENTE_FECHA_INGRESO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_DIRECCION = dr["CLIENTE_DIRECCION"].ToString();
                        cFacturaMaestroFilter.CLIENTE_CORREO = dr["CLIENTE_CORREO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_TELEFONO = dr["CLIENTE_TELEFONO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_CELULAR = dr["CLIENTE_CELULAR"].ToString();
                        cFacturaMaestroFilter.CLIENTE_FAX = dr["CLIENTE_FAX"].ToString();
                        cFacturaMaestroFilter.CLIENTE_TELEFONO_OFICINA = dr["CLIENTE_TELEFONO_OFICINA"].ToString();
                        cFacturaMaestroFilter.CLIENTE_TIPO_SANGRE = dr["CLIENTE_TIPO_SANGRE"].ToString();
                        cFacturaMaestroFilter.CLIENTE_SEXO = dr["CLIENTE_SEXO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_SUCURSAL = dr["CLIENTE_SUCURSAL"].ToString();
                        cFacturaMaestroFilter.CLIENTE_COMO_SUPO = dr["CLIENTE_COMO_SUPO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_PROFESION = dr["CLIENTE_PROFESION"].ToString();
                        cFacturaMaestroFilter.CLIENTE_BARRIO = dr["CLIENTE_BARRIO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_HIJOS = dr["CLIENTE_HIJOS"].ToString();
                        cFacturaMaestroFilter.CLIENTE_UNIVERSIDAD = dr["CLIENTE_UNIVERSIDAD"].ToString();
                        cFacturaMaestroFilter.CLIENTE_EPS = dr["CLIENTE_EPS"].ToString();
                        cFacturaMaestroFilter.CLIENTE_HOBBIE_PRINCIPAL = dr["CLIENTE_HOBBIE_PRINCIPAL"].ToString();
                        cFacturaMaestroFilter.CLIENTE_NIVEL_INGRESOS = dr["CLIENTE_NIVEL_INGRESOS"].ToString();
                        cFacturaMaestroFilter.CLIENTE_OPCION1 = dr["CLIENTE_OPCION1"].ToString();
                        cFacturaMaestroFilter.CLIENTE_OPCION2 = dr["CLIENTE_OPCION2"].ToString();
                        cFacturaMaestroFilter.CLIENTE_OPCION3 = dr["CLIENTE_OPCION3"].ToString();
                        cFacturaMaestroFilter.NUMERO_DE_ESTRADAS = dr["NUMERO_DE_ESTRADAS"].ToString();
                        cFacturaMaestroFilter.PROMEDIO_ENTRADAS = dr["PROMEDIO_ENTRADAS"].ToString();
                        cFacturaMaestroFilter.FACTURA_RENOVADA = dr["FACTURA_RENOVADA"].ToString();
                        cFacturaMaestroFilter.AUTOMATIZACION = dr["AUTOMATIZACION"].ToString();
                        cFacturaMaestroFilter.BOLSA_DE_DINERO = dr["BOLSA_DE_DINERO"].ToString();
                        cFacturaMaestroFilter.RESOLUCION = dr["RESOLUCION"].ToString();
                        cFacturaMaestroFilter.OBSERVACIONES = dr["OBSERVACIONES"].ToString();
                        cFacturaMaestroFilter.DEBITO_AUTOMATICO = dr["DEBITO_AUTOMATICO"].ToString();
                        cFacturaMaestroFilter.FORMAS_DE_PAGO = dr["FORMAS_DE_PAGO"].ToString();

                        // Only rows that pass the renewal filter are added, and they keep the row
                        // order of the query.
                        lista.Add(cFacturaMaestroFilter);
                    }
                }

            }

            return lista;
        }


        /// <summary>
        /// Follows the same pipeline as ListaFacturasEmpresas, but runs ConsultaFacturasSpFiltro1
        /// with an eFacturaFiltroModulo and fills FacturaCompleta, which has no EMPRESA field. It
        /// has the same outcomes: an empty list for a null filter, null for zero rows, and
        /// exceptions for reversed or unparseable date ranges. The date and renewal rules appear in
        /// both methods, so a change to one report has to be repeated in the other to keep them
        /// consistent.
        /// </summary>
        public static System.Collections.Generic.List<FacturaCompleta> ListaFacturas(int cdgimnasio, eFacturaFiltroModulo cFiltro, string IdentificacionUsuario)
        {
            PlanesUsuarioBll objPlanesUsuario = new PlanesUsuarioBll();
            Solnotra.NorriVo.AppCode.Funciones fun = new Solnotra.NorriVo.AppCode.Funciones();
            var lista = new List<FacturaCompleta>();

            DataTable dtrango = new DataTable("XD");

            if (cFiltro != null)
            {

                // Same date rules as in the company variant: comparison by date only, a reversed
                // range throws, enabled ranges are rewritten to "yyyy/MM/dd" on the caller's
                // object, and disabled ranges are blanked.
                if (cFiltro.bitFcreacion)
                {
                    var fc_ini = Convert.ToDateTime(cFiltro.txtFcreacionini);
                    var fc_fin = Convert.ToDateTime(cFiltro.txtFcreacionfin);

                    if (fc_ini.Date > fc_fin.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final");
                    }

                    cFiltro.txtFcreacionini = fc_ini.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFcreacionfin = fc_fin.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    cFiltro.txtFcreacionini = "";
                    cFiltro.txtFcreacionfin = "";
                }

                if (cFiltro.bitFinicio)
                {
                    var fi_ini = Convert.ToDateTime(cFiltro.txtFinicioini);
                    var fi_fin = Convert.ToDateTime(cFiltro.txtFiniciofin);

                    if (fi_ini.Date > fi_fin.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de inicio desde menor que la fecha de inicio final");
                    }

                    cFiltro.txtFinicioini = fi_ini.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFiniciofin = fi_fin.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    cFiltro.txtFinicioini = "";
                    cFiltro.txtFiniciofin = "";
                }

                if (cFiltro.bitFvencimiento)
                {
                    var fv_ini = Convert.ToDateTime(cFiltro.txtFvencimientoini);
                    var fv_fin = Convert.ToDateTime(cFiltro.txtFvencimientofin);

                    if (fv_ini.Date > fv_fin.Date)
                    {
                        throw new Exception("Recuerda ingresar una fecha de vencimiento desde menor que la fecha de vencimiento final");
                    }

                    cFiltro.txtFvencimientoini = fv_ini.Date.ToString("yyyy/MM/dd");
                    cFiltro.txtFvencimientofin = fv_fin.Date.ToString("yyyy/MM/dd");
                }
                else
                {
                    cFiltro.txtFvencimientoini = "";
                    cFiltro.txtFvencimientofin = "";
                }



                // Standard invoice query. No EMPRESA column is read from its result.
                dtrango = objPlanesUsuario.ConsultaFacturasSpFiltro1(cFiltro, cdgimnasio, IdentificacionUsuario);
                // Zero rows returns null, as in the company variant.
                if (dtrango.Rows.Count == 0) return null;

                string strnumfactura = cFiltro.strtipofactura;
                string confirmarfactura = "";

                // "0" maps to NUEVA and "1" to RENOVADA. Any other trimmed value disables the
                // renewal filter.
                if (strnumfactura.Trim() == "0")
                {
                    confirmarfactura = "NUEVA";

                }
                else if (strnumfactura.Trim() == "1")
                {
                    confirmarfactura = "RENOVADA";

                }

                foreach (DataRow dr in dtrango.Rows)
                {
                    var cFacturaMaestroFilter = new FacturaCompleta();

                    // The same trimmed, case-sensitive comparison against FACTURA_RENOVADA as in
                    // the company variant.
                    if (confirmarfactura.Trim() == "" || confirmarfactura.Trim() == dr["FACTURA_RENOVADA"].ToString().Trim())
                    {
                        cFacturaMaestroFilter.NUMERO_FACTURA = dr["NUMERO_FACTURA"].ToString();
                        cFacturaMaestroFilter.COD_PLAN = dr["COD_PLAN"].ToString();
                        cFacturaMaestroFilter.PRODUCTO = dr["PRODUCTO"].ToString();
                        cFacturaMaestroFilter.DOCUMENTO = dr["DOCUMENTO"].ToString();
                        cFacturaMaestroFilter.CLIENTE = dr["CLIENTE"].ToString();
                        // The same date handling: purchase, start and expiry must parse, while
                        // FECHA_ANULADA may be empty.
                        cFacturaMaestroFilter.FECHA_COMPRA = Convert.ToDateTime(dr["FECHA_COMPRA"].ToString()).ToString("dd/MM/yyyy");
                        cFacturaMaestroFilter.MES_COMPRA = dr["MES_COMPRA"].ToString();
                        cFacturaMaestroFilter.ANO_COMPRA = dr["ANO_COMPRA"].ToString();
                        cFacturaMaestroFilter.FECHA_INICIO = Convert.ToDateTime(dr["FECHA_INICIO"].ToString()).ToString("dd/MM/yyyy");
                        cFacturaMaestroFilter.FECHA_VENCIMIENTO = Convert.ToDateTime(dr["FECHA_VENCIMIENTO"].ToString()).ToString("dd/MM/yyyy");
                        cFacturaMaestroFilter.VALOR = dr["VALOR"].ToString();
                        cFacturaMaestroFilter.IVA = dr["IVA"].ToString();
                        cFacturaMaestroFilter.TOTAL = dr["TOTAL"].ToString();
                        cFacturaMaestroFilter.PLAN_TIPO_TARIFA = dr["PLAN_TIPO_TARIFA"].ToString();
                        cFacturaMaestroFilter.PLAN_PERTENECE_A = dr["PLAN_PERTENECE_A"].ToString();
                        cFacturaMaestroFilter.VENDIDO_EN = dr["VENDIDO_EN"].ToString();
                        cFacturaMaestroFilter.EMPLEADO = dr["EMPLEADO"].ToString();
                        cFacturaMaestroFilter.COMERCIAL = dr["COMERCIAL"].ToString();
                        cFacturaMaestroFilter.ANULADA = dr["ANULADA"].ToString();
                        cFacturaMaestroFilter.FECHA_ANULADA = dr["FECHA_ANULADA"].ToString() != "" ? Convert.ToDateTime(dr["FECHA_ANULADA"].ToString()).ToString("dd/MM/yyyy") : "";
                        cFacturaMaestroFilter.FINALIZADO = dr["FINALIZADO"].ToString();
                        cFacturaMaestroFilter.TIPO_VENTA = dr["TIPO_VENTA"].ToString();
                        cFacturaMaestroFilter.FACTURA_COMO_SUPO = dr["FACTURA_COMO_SUPO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_FECHA_NACIMIENTO = dr["CLIENTE_FECHA_NACIMIENTO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_EDAD = dr["CLIENTE_EDAD"].ToString();
                        cFacturaMaestroFilter.CLIENTE_FECHA_INGRESO = dr["CLIENTE_FECHA_INGRESO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_DIRECCION = dr["CLIENTE_DIRECCION"].ToString();
                        cFacturaMaestroFilter.CLIENTE_CORREO = dr["CLIENTE_CORREO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_TELEFONO = dr["CLIENTE_TELEFONO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_CELULAR = dr["CLIENTE_CELULAR"].ToString();
                        cFacturaMaestroFilter.CLIENTE_FAX = dr["CLIENTE_FAX"].ToString();
                        cFacturaMaestroFilter.CLIENTE_TELEFONO_OFICINA = dr["CLIENTE_TELEFONO_OFICINA"].ToString();
                        cFacturaMaestroFilter.CLIENTE_TIPO_SANGRE = dr["CLIENTE_TIPO_SANGRE"].ToString();
                        cFacturaMaestroFilter.CLIENTE_SEXO = dr["CLIENTE_SEXO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_SUCURSAL = dr["CLIENTE_SUCURSAL"].ToString();
                        cFacturaMaestroFilter.CLIENTE_COMO_SUPO = dr["CLIENTE_COMO_SUPO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_PROFESION = dr["CLIENTE_PROFESION"].ToString();
                        cFacturaMaestroFilter.CLIENTE_BARRIO = dr["CLIENTE_BARRIO"].ToString();
                        cFacturaMaestroFilter.CLIENTE_HIJOS = dr["CLIENTE_HIJOS"].ToString();
                        cFacturaMaestroFilter.CLIENTE_UNIVERSIDAD = dr["CLIENTE_UNIVERSIDAD"].ToString();
                        cFacturaMaestroFilter.CLIENTE_EPS = dr["CLIENTE_EPS"].ToString();
                        cFacturaMaestroFilter.CLIENTE_HOBBIE_PRINCIPAL = dr["CLIENTE_HOBBIE_PRINCIPAL"].ToString();
                        cFacturaMaestroFilter.CLIENTE_NIVEL_INGRESOS = dr["CLIENTE_NIVEL_INGRESOS"].ToString();
                        cFacturaMaestroFilter.CLIENTE_OPCION1 = dr["CLIENTE_OPCION1"].ToString();
                        cFacturaMaestroFilter.CLIENTE_OPCION2 = dr["CLIENTE_OPCION2"].ToString();
                        cFacturaMaestroFilter.CLIENTE_OPCION3 = dr["CLIENTE_OPCION3"].ToString();
                        cFacturaMaestroFilter.NUMERO_DE_ESTRADAS = dr["NUMERO_DE_ESTRADAS"].ToString();
                        cFacturaMaestroFilter.PROMEDIO_ENTRADAS = dr["PROMEDIO_ENTRADAS"].ToString();
                        cFacturaMaestroFilter.FACTURA_RENOVADA = dr["FACTURA_RENOVADA"].ToString();
                        cFacturaMaestroFilter.AUTOMATIZACION = dr["AUTOMATIZACION"].ToString();
                        cFacturaMaestroFilter.BOLSA_DE_DINERO = dr["BOLSA_DE_DINERO"].ToString();
                        cFacturaMaestroFilter.RESOLUCION = dr["RESOLUCION"].ToString();
                        cFacturaMaestroFilter.OBSERVACIONES = dr["OBSERVACIONES"].ToString();
                        cFacturaMaestroFilter.DEBITO_AUTOMATICO = dr["DEBITO_AUTOMATICO"].ToString();
                        cFacturaMaestroFilter.FORMAS_DE_PAGO = dr["FORMAS_DE_PAGO"].ToString();

                        // The row is added only when the renewal check above passed.
                        lista.Add(cFacturaMaestroFilter);
                    }
                }
                
            }

            return lista;
        }

        /// <summary>
        /// Returns the gym's plans from PlanesBll.ListaDePlanesByGym unchanged. A null result from
        /// the BLL is passed through as null.
        /// </summary>
        private static System.Collections.Generic.List<gim_planes> listaPlanes(int cdgimnasio)
        {
            PlanesBll objPlanes = new PlanesBll();
            List<gim_planes> listaPlanes = new List<gim_planes>();

            listaPlanes = objPlanes.ListaDePlanesByGym(cdgimnasio);
            gim_dian dian = new gim_dian();

            if (listaPlanes == null) return null;

            return listaPlanes;
        }

        /// <summary>
        /// Page method for the company invoice report. The gym id and user identification come from
        /// the session, never from the posted JSON, which supplies only the filter. Date validation
        /// errors raised by ListaFacturasEmpresas propagate out of this method as exceptions.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static System.Collections.Generic.List<FacturaCompletaEmpresa> CargarFacturasEmpresas(eFacturaFiltroModuloEmpresa json)
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");

            return ListaFacturasEmpresas(objSesion.cdgimnasio, json, objSesion.IdentificacionUsuario);


           
        }

        /// <summary>
        /// Page method for the standard invoice report. It uses the same session rules and
        /// delegates to ListaFacturas. The result may be null, empty or filled, as described there.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static System.Collections.Generic.List<FacturaCompleta> CargarFacturas(eFacturaFiltroModulo json)
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");

            return ListaFacturas(objSesion.cdgimnasio, json, objSesion.IdentificacionUsuario);



        }

        /// <summary>
        /// Returns employees of the session's gym that GetEmployeesListLike matches against
        /// busqueda, in the order the BLL returns them, without sorting.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static System.Collections.Generic.List<gim_empleados> GetcommercialAll(string busqueda)
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");
            List<gim_empleados> lista = new List<gim_empleados>();
            EmpleadosBll objEmpleadosBll = new EmpleadosBll();

            lista = objEmpleadosBll.GetEmployeesListLike(objSesion.cdgimnasio, busqueda);


            return lista;
        }

        /// <summary>
        /// Plan list for the session's gym through listaPlanes. It can return null when the BLL
        /// does.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static System.Collections.Generic.List<gim_planes> cargarPlanes()
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");

            return listaPlanes(objSesion.cdgimnasio);
        }

        /// <summary>
        /// Employee dropdown entries from EmpleadosBll, sorted by Description with OrderBy. OrderBy
        /// is stable and compares strings with the current culture, so entries with equal
        /// descriptions keep the BLL's order. The plan, branch and client-company helpers below use
        /// the same fetch-then-sort pattern.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones fun = new Funciones();

            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            EmpleadosBll workerBll = new EmpleadosBll();
            lista = workerBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> response = lista.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();
            return response;
        }

        /// <summary>
        /// Plan dropdown entries from PlanesBll.GetDropDownListInfo for the given gym, sorted by
        /// Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Funciones fun = new Funciones();

            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            PlanesBll planBll = new PlanesBll();
            lista = planBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> response = lista.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();
            return response;
        }

        /// <summary>
        /// Branch dropdown entries for the given gym, using a SucursalesBll created without a gym
        /// id, sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones fun = new Funciones();

            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            SucursalesBll branchBll = new SucursalesBll();
            lista = branchBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> response = lista.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();
            return response;
        }

        /// <summary>
        /// Dispatches on exact, case-sensitive matches of ddlName: "Plan", "BranchOffices",
        /// "Seller" and "EmpresasClientes". Any other name, including a different casing such as
        /// "plan", returns null rather than an empty list. The session check runs before the
        /// switch, so an expired session throws even for an unknown name.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");
            switch (ddlName)
            {
                case "Plan":
                    return GetlistPlan(objSesion.cdgimnasio);

                case "BranchOffices":
                    return GetlistBranchOffices(objSesion.cdgimnasio);

                case "Seller":
                    return GetlistSeller(objSesion.cdgimnasio);

                case "EmpresasClientes":
                    return GetlistEmpresasClientes(objSesion.cdgimnasio);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Client-company dropdown entries from EmpresasClientesBll, sorted by Description. They
        /// are reached through the "EmpresasClientes" key of GetDropDownInformation.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistEmpresasClientes(int cdgimnasio)
        {
            Funciones fun = new Funciones();

            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            EmpresasClientesBll empresasBll = new EmpresasClientesBll();
            lista = empresasBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> response = lista.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();
            return response;
        }

        /// <summary>
        /// Renames the known invoice columns to Spanish display headers and removes every other
        /// column. It mutates the DataTable it receives and returns that same instance. Columns
        /// with no case, such as NUMERO_DE_ESTRADAS and EMPRESA, are removed.
        /// </summary>
        private static DataTable changeHeaders(DataTable dt)
        {


            // Count is read again on every pass because removals shrink the column collection
            // during the loop.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                switch (dt.Columns[i].ColumnName)
                {

                    // After renaming, a column no longer matches any case, so each column is
                    // handled once per call.
                    case "NUMERO_FACTURA":
                        dt.Columns[i].ColumnName = "Número";

                        break;
                    case "COD_PLAN":
                        dt.Columns[i].ColumnName = "Código del plan";

                        break;
                    case "PRODUCTO":
                        dt.Columns[i].ColumnName = "Producto";

                        break;
                    case "DOCUMENTO":
                        dt.Columns[i].ColumnName = "Documento";

                        break;
                    case "CLIENTE":
                        dt.Columns[i].ColumnName = "Nombre del cliente";

                        break;
                    case "FECHA_COMPRA":
                        dt.Columns[i].ColumnName = "Fecha de compra";

                        break;
                    case "MES_COMPRA":
                        dt.Columns[i].ColumnName = "Mes de Compra";

                        break;
                    case "ANO_COMPRA":
                        dt.Columns[i].ColumnName = "Año de Compra";

                        break;
                    case "FECHA_INICIO":
                        dt.Columns[i].ColumnName = "Fecha de inicio";

                        break;
                    case "FECHA_VENCIMIENTO":
                        dt.Columns[i].ColumnName = "Fecha de vencimiento";

                        break;
                    case "VALOR":
                        dt.Columns[i].ColumnName = "Valor";

                        break;
                    case "IVA":
                        dt.Columns[i].ColumnName = "IVA";

                        break;
                    case "TOTAL":
                        dt.Columns[i].ColumnName = "Total";

                        break;
                    case "PLAN_TIPO_TARIFA":
                        dt.Columns[i].ColumnName = "Tipo de tarifa de plan";

                        break;
                    case "PLAN_PERTENECE_A":
                        dt.Columns[i].ColumnName = "El plan pertenece a";

                        break;
                    case "VENDIDO_EN":
                        dt.Columns[i].ColumnName = "Vendido en";

                        break;
                    case "EMPLEADO":
                        dt.Columns[i].ColumnName = "Empleado";

                        break;
                    case "COMERCIAL":
                        dt.Columns[i].ColumnName = "Comercial";

                        break;
                    case "ANULADA":
                        dt.Columns[i].ColumnName = "Anulada";

                        break;
                    case "FECHA_ANULADA":
                        dt.Columns[i].ColumnName = "Fecha de anulación";

                        break;
                    case "FINALIZADO":
                        dt.Columns[i].ColumnName = "Finalizado";

                        break;
                    case "TIPO_VENTA":
                        dt.Columns[i].ColumnName = "Tipo de venta";

                        break;
                    case "FACTURA_COMO_SUPO":
                        dt.Columns[i].ColumnName = "Como supo";

                        break;
                    case "CLIENTE_FECHA_NACIMIENTO":
                        dt.Columns[i].ColumnName = "Fecha de nacimiento del cliente";

                        break;
                    case "CLIENTE_EDAD":
                        dt.Columns[i].ColumnName = "Edad del cliente";

                        break;
                    case "CLIENTE_FECHA_INGRESO":
                        dt.Columns[i].ColumnName = "Fecha de ingreso del cliente";

                        break;
                    case "CLIENTE_DIRECCION":
                        dt.Columns[i].ColumnName = "Dirección del cliente";

                        break;
                    case "CLIENTE_CORREO":
                        dt.Columns[i].ColumnName = "Email del cliente";

                        break;
                    case "CLIENTE_TELEFONO":
                        dt.Columns[i].ColumnName = "Teléfono del cliente";

                        break;
                    case "CLIENTE_CELULAR":
                        dt.Columns[i].ColumnName = "Celular del cliente";

                        break;
                    case "CLIENTE_FAX":
                        dt.Columns[i].ColumnName = "Fax del cliente";

                        break;
                    case "CLIENTE_TELEFONO_OFICINA":
                        dt.Columns[i].ColumnName = "Teléfono de la oficina";

                        break;
                    case "CLIENTE_TIPO_SANGRE":
                        dt.Columns[i].ColumnName = "Tipo de sangre del cliente";

                        break;
                    case "CLIENTE_SEXO":
                        dt.Columns[i].ColumnName = "Sexo del cliente";

                        break;
                    case "CLIENTE_SUCURSAL":
                        dt.Columns[i].ColumnName = "Sucursal del cliente";

                        break;
                    case "CLIENTE_COMO_SUPO":
                        dt.Columns[i].ColumnName = "Como supo el cliente";

                        break;
                    case "CLIENTE_PROFESION":
                        dt.Columns[i].ColumnName = "Profesión del cliente";

                        break;
                    case "CLIENTE_BARRIO":
                        dt.Columns[i].ColumnName = "Barrio del cliente";

                        break;
                    case "CLIENTE_HIJOS":
                        dt.Columns[i].ColumnName = "Cantidad de hijos del cliente";

                        break;
                    case "CLIENTE_UNIVERSIDAD":
                        dt.Columns[i].ColumnName = "Universidad del cliente";

                        break;
                    case "CLIENTE_EPS":
                        dt.Columns[i].ColumnName = "EPS del cliente";

                        break;
                    case "CLIENTE_HOBBIE_PRINCIPAL":
                        dt.Columns[i].ColumnName = "Hobbie principal del cliente";

                        break;
                    case "CLIENTE_NIVEL_INGRESOS":
                        dt.Columns[i].ColumnName = "Nivel de ingreso";

                        break;
                    case "CLIENTE_OPCION1":
                        dt.Columns[i].ColumnName = "Opcional 1";

                        break;
                    case "CLIENTE_OPCION2":
                        dt.Columns[i].ColumnName = "Opcional 2";

                        break;
                    case "CLIENTE_OPCION3":
                        dt.Columns[i].ColumnName = "Opcional 3";

                        break;
                    case "PROMEDIO_ENTRADAS":
                        dt.Columns[i].ColumnName = "Número de entradas durante última semana";

                        break;
                    // Header for the NUEVA/RENOVADA marker that the renewal filter in the list
                    // methods compares against.
                    case "FACTURA_RENOVADA":
                        dt.Columns[i].ColumnName = "Factura Nueva o Renovada";

                        break;
                    case "AUTOMATIZACION":
                        dt.Columns[i].ColumnName = "Autorización";

                        break;
                    case "BOLSA_DE_DINERO":
                        dt.Columns[i].ColumnName = "Bolsa de dinero";

                        break;
                    case "RESOLUCION":
                        dt.Columns[i].ColumnName = "Resolución";

                        break;
                    case "OBSERVACIONES":
                        dt.Columns[i].ColumnName = "Observaciones";

                        break;
                    case "DEBITO_AUTOMATICO":
                        dt.Columns[i].ColumnName = "Debito automático";

                        break;
                    case "FORMAS_DE_PAGO":
                        dt.Columns[i].ColumnName = "Formas de Pago";

                        break;
                    default:
                        // Removing a column shifts the later columns left by one, so i-- makes the
                        // loop look at the same index again. For the columns [NUMERO_FACTURA, X,
                        // VALOR], X at index 1 is removed and VALOR moves to index 1; i drops to
                        // 0, and the loop increment brings it back to 1, so VALOR is processed.
                        dt.Columns.Remove(dt.Columns[i].ColumnName);
                        i--;
                        break;
                }

            }

            return dt;
        }

        /// <summary>
        /// Returns the currency symbol held in the session object, as-is. The client receives it
        /// with no formatting applied.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("DeadSession");
            return objSesion.strSimboloMoneda;
        }

        /// <summary>
        /// Returns branch options for the company identified by nit, using the same restriction
        /// test as Page_Load. Restricted users get their own entries from
        /// TablaSucursalIngresoUsuario in "SucursalesIngreso" mode; everyone else gets all of the
        /// company's branches from GetDropDownListInfoNit. Both paths sort the result by
        /// Description.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {

            var objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null)
            {
                throw new Exception("DeadSession");
            }

            var lista = new List<DropDownInfoEntityString>();
            var response = new List<DropDownInfoEntityString>();
            var dt = new DataTable("dtSuc");

            int intSucursalPermitida = objSesion.intSucursal_Permitida;
            int cdgimnasio = objSesion.cdgimnasio;
            string IdentificacionUsuario = objSesion.IdentificacionUsuario;
            bool swUsuarioConEmpresas = false;

            var objSucursalesUsuarioBll = new SucursalesIngresoUsrBll(cdgimnasio);
            var usuariosSucursaesIngreso = new List<User_Branches_Entry>();
            // Restriction applies only when intSucursalPermitida > 0 and List_User_Branches_Entry
            // returns at least one row.
            if (intSucursalPermitida > 0)
            {
                usuariosSucursaesIngreso = objSucursalesUsuarioBll.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                if (usuariosSucursaesIngreso.Count > 0)
                {
                    swUsuarioConEmpresas = true;
                }
            }

            if (swUsuarioConEmpresas)
            {

                // The nit is trimmed here, while the unrestricted path below passes it on exactly
                // as received.
                dt = objSucursalesUsuarioBll.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                // A null or empty table gives an empty list, not null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int d = 0; d < dt.Rows.Count; d++)
                    {
                        var ds = new DropDownInfoEntityString();

                        // The DESCRIPCION and ID columns become the entry's Description and Value.
                        ds.Description = dt.Rows[d]["DESCRIPCION"].ToString();
                        ds.Value = dt.Rows[d]["ID"].ToString();

                        lista.Add(ds);
                    }
                }
                response = lista.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();
            }
            else
            {
                var branchBll = new SucursalesBll();
                // Branches of the given company for the session's gym, with no per-user
                // restriction.
                lista = branchBll.GetDropDownListInfoNit(objSesion.cdgimnasio, nit);
                response = lista.OrderBy(o => o.Description).ToList<DropDownInfoEntityString>();
            }

            return response;
        }

        #endregion

        /// <summary>
        /// String-only DTO for one standard invoice row. ListaFacturas fills it and CargarFacturas
        /// returns it to the client. Dates hold formatted text, and amounts keep whatever string
        /// form the query gave them.
        /// </summary>
        public class FacturaCompleta
        {
            public string NUMERO_FACTURA { get; set; }
            public string COD_PLAN { get; set; }
            public string PRODUCTO { get; set; }
            public string DOCUMENTO { get; set; }
            public string CLIENTE { get; set; }
            /// <summary>
            /// ListaFacturas never assigns this field, so it stays null in every returned row.
            /// </summary>
            public string cdgimnasio { get; set; }
            /// <summary>
            /// Holds "dd/MM/yyyy" text, not a DateTime; FECHA_INICIO and FECHA_VENCIMIENTO use the
            /// same format.
            /// </summary>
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
            /// <summary>
            /// Empty string when the invoice row has no annulment date.
            /// </summary>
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
            /// <summary>
            /// Stored untrimmed. Only the renewal filter's comparison trims it.
            /// </summary>
            public string FACTURA_RENOVADA { get; set; }
            public string AUTOMATIZACION { get; set; }
            public string BOLSA_DE_DINERO { get; set; }
            public string RESOLUCION { get; set; }
            public string OBSERVACIONES { get; set; }
            public string DEBITO_AUTOMATICO { get; set; }
            public string FORMAS_DE_PAGO { get; set; }
        }

        /// <summary>
        /// Company-report counterpart of FacturaCompleta with an extra EMPRESA field.
        /// ListaFacturasEmpresas fills it and CargarFacturasEmpresas returns it to the client.
        /// </summary>
        public class FacturaCompletaEmpresa
        {
            public string NUMERO_FACTURA { get; set; }
            public string COD_PLAN { get; set; }
            public string PRODUCTO { get; set; }
            public string DOCUMENTO { get; set; }
            /// <summary>
            /// Read from the EMPRESA column, which only the company query's result is expected to
            /// carry.
            /// </summary>
            public string EMPRESA { get; set; }
            /// <summary>
            /// ListaFacturasEmpresas never assigns this field, so it stays null in every returned
            /// row.
            /// </summary>
            public string cdgimnasio { get; set; }
            public string FECHA_COMPRA { get; set; }
            public string MES_COMPRA { get; set; }
            public string ANO_COMPRA { get; set; }
            public string FECHA_VENCIMIENTO { get; set; }
            public string FECHA_INICIO { get; set; }
            public string VALOR { get; set; }
            public string CLIENTE { get; set; }
            public string IVA { get; set; }
            public string TOTAL { get; set; }
            public string PLAN_TIPO_TARIFA { get; set; }
            public string PLAN_PERTENECE_A { get; set; }
            public string VENDIDO_EN { get; set; }
            public string EMPLEADO { get; set; }
            public string COMERCIAL { get; set; }
            public string ANULADA { get; set; }
            /// <summary>
            /// Empty string when the row has no annulment date. Otherwise it holds "dd/MM/yyyy"
            /// text.
            /// </summary>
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
            /// <summary>
            /// Copied from the column of the same name. changeHeaders has no case for that column.
            /// </summary>
            public string NUMERO_DE_ESTRADAS { get; set; }
            public string PROMEDIO_ENTRADAS { get; set; }
            /// <summary>
            /// Holds the untrimmed NUEVA/RENOVADA marker used by the renewal filter.
            /// </summary>
            public string FACTURA_RENOVADA { get; set; }
            public string AUTOMATIZACION { get; set; }
            public string BOLSA_DE_DINERO { get; set; }
            public string RESOLUCION { get; set; }
            public string OBSERVACIONES { get; set; }
            public string DEBITO_AUTOMATICO { get; set; }
            public string FORMAS_DE_PAGO { get; set; }
        }
    }
}
