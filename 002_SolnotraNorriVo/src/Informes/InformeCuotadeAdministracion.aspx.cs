/*
 * Serves the administration-fee report page: on its first request it builds HTML `<option>` markup
 * for a company selector and a branch selector, and reads the report day limit from the gym's
 * configuration, all into public string fields. A branch restriction applies when the session
 * employee has a positive allowed-branch flag and at least one user-branch entry; in that case
 * company and branch choices come from the per-user branch table instead of the whole gym. Every
 * web method first reads the "Empleado" session object and throws "DeadSession" when it is
 * missing. CargarFacturas checks the date filter, runs the fee query and copies each result row
 * into a string-only ContenidoSelect. The other methods return lookup lists sorted by Description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Services;


using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

using NorriVo.Core;
using Solnotra.NorriVo.AppCode;





namespace Solnotra.NorriVo.Informes
{
    public partial class InformeCuotadeAdministracion : System.Web.UI.Page
    {
        /// <summary>
        /// Option markup for the company select. It stays empty on postbacks and when there is no
        /// session object.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the branch restriction applies; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Report day limit as text. It keeps "31" unless the configuration supplies a value.
        /// </summary>
        public string diasReporte = "31";
        /// <summary>
        /// Option markup listing every branch of the gym. It is filled only on the first request
        /// with a valid session.
        /// </summary>
        public string ListSucursal = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            // The cast yields null when no employee is stored. The first block guards against that
            // with a null check, and the second block relies on ValidarSiHaySesion instead.
            objSession = (ObjSession)Session["Empleado"];

            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    DataTable DTSUC = new DataTable("dtSuc");
                    int Suc_Permitida = objSession.intSucursal_Permitida;
                    int idgim = objSession.cdgimnasio;
                    string IdentificacionUsuario = objSession.IdentificacionUsuario;
                    bool SucursalPermitida = false;

                    tblConfiguracion ofConfiguracion = new tblConfiguracion();
                    ConfiguracionBll oCConfiguracionBll = new ConfiguracionBll(idgim);
                    ofConfiguracion = oCConfiguracionBll.GetConfiguration(idgim);
                    if (ofConfiguracion != null)
                    {
                        // An `is int` test on a nullable int is true only when it holds a value,
                        // so a missing limit leaves diasReporte at "31".
                        if (ofConfiguracion.intLimitNumberDaysReports is int)
                        {
                            this.diasReporte = ofConfiguracion.intLimitNumberDaysReports == null ? "31" : ofConfiguracion.intLimitNumberDaysReports.ToString();
                        }
                    }

                    SucursalesIngresoUsrBll oSucursalesIngresoUsrBll = new SucursalesIngresoUsrBll(idgim);
                    List<User_Branches_Entry> lstSucursalesIngreso = new List<User_Branches_Entry>();

                    // Both conditions are needed for the restricted path. For example, a flag of 1
                    // with an empty entry list still falls to the unrestricted company list.
                    if (Suc_Permitida > 0)
                    {
                        lstSucursalesIngreso = oSucursalesIngresoUsrBll.List_User_Branches_Entry(idgim, IdentificacionUsuario);
                        if (lstSucursalesIngreso.Count > 0)
                        {
                            SucursalPermitida = true;
                        }
                    }

                    if (SucursalPermitida)
                    {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" mode returns the companies this user may enter.
                        // The rows are read through their DESCRIPCION and ID columns.
                        DTSUC = oSucursalesIngresoUsrBll.TablaSucursalIngresoUsuario(idgim, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // The restricted list opens with an empty-value "Seleccione" placeholder,
                        // unlike the value '0' "Todas" entry of the unrestricted list.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (DTSUC != null)
                        {
                            if (DTSUC.Rows.Count > 0)
                            {
                                for (int i = 0; i < DTSUC.Rows.Count; i++)
                                {
                                    string descri = DTSUC.Rows[i]["DESCRIPCION"].ToString();
                                    string id = DTSUC.Rows[i]["ID"].ToString();
                                    // The ID and description are HTML-encoded because they are
                                    // concatenated straight into option markup.
                                    ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(id) + "'>" + HttpUtility.HtmlEncode(descri) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll oEmpresasBLL = new EmpresasBll();
                        List<gim_empresas> lstEmpresas = oEmpresasBLL.ListsRazonSocialGym(objSession.cdgimnasio);
                        // Value '0' stands for all companies. The real options use the company NIT
                        // as their value.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas emp in lstEmpresas)
                        {
                            this.ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(emp.gim_nit) + "'>" + HttpUtility.HtmlEncode(emp.gim_razon_social) + "</option>";
                        }
                    }

                }
            }

            if (!IsPostBack)
            {
                // Without a valid session this returns early and leaves ListSucursal empty.
                if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                    return;

                int cia = objSession.cdgimnasio;
                SucursalesBll oSucursalesBll = new SucursalesBll();
                List<gim_sucursales> lstSucursales = new List<gim_sucursales>();
                lstSucursales = oSucursalesBll.listaSucursalesByGym(cia);
                // The branch list here lists every branch of the gym, whether or not the company
                // list above was restricted.
                ListSucursal = "<option value='0' selected='selected'>Todas</option>";
                foreach (var suc in lstSucursales)
                {
                    this.ListSucursal += "<option value='" + HttpUtility.HtmlEncode(suc.suc_intpkIdentificacion) + "'>" + HttpUtility.HtmlEncode(suc.suc_strNombre) + "</option>";
                }

            }

        }

        //=================================================================

        public class ContenidoSelect
        {
            /// <summary>
            /// The property names match the result-table column names they are copied from,
            /// including the spelling COIGO_PLAN, and all values are carried as strings.
            /// </summary>
            public string IDENTIFICACION { get; set; }
            public string NOMBRE { get; set; }
            public string COIGO_PLAN { get; set; }
            public string DESCRIPCION_PLAN { get; set; }
            public string NUMERO_FACTURA { get; set; }
            /// <summary>
            /// Holds the purchase date already reformatted as dd/MM/yyyy text.
            /// </summary>
            public string FECHA_COMPRA { get; set; }
            public string BIT_CUOTAADMINTIRACION { get; set; }
            public string DESCRIPCION_COBRO_ADICIONAL { get; set; }
            public string VALOR_CUOTA { get; set; }
            public string NOMBRE_SUCURSAL { get; set; }
            
        }

        /// <summary>
        /// Returns an empty list when the filter is null, returns null when the query finds no
        /// rows, and otherwise returns one entry per row in query order.
        /// </summary>
        public static List<ContenidoSelect> ListaCuotaAdminitracion(int cdgimnasio, eRptCuotaadminitracion cFiltroCuota)
        {
            

            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();
            Funciones oFunciones = new Funciones();
            List<ContenidoSelect> l_Repor = new List<ContenidoSelect>();
            DataTable ldtGestion = new DataTable("XD");


            if (cFiltroCuota != null)
            {
                // A range is checked only when both dates are filled in, and they are parsed with
                // the current culture. The same start and end day passes; a start day later than
                // the end day throws the message shown to the user.
                if (cFiltroCuota.txtDateInicio != "" && cFiltroCuota.txtDateFinal != "")
                {
                    DateTime fechadesde = Convert.ToDateTime(cFiltroCuota.txtDateInicio);
                    DateTime fechahasta = Convert.ToDateTime(cFiltroCuota.txtDateFinal);
                    if (fechadesde.Date > fechahasta.Date)
                    { throw new Exception("Recuerda ingresar una fecha de creación desde menor que la fecha de creación final"); }
                }
                else
                {
                    // If either date is blank, both are cleared, so a lone start date does not
                    // half-filter the query.
                    cFiltroCuota.txtDateInicio = "";
                    cFiltroCuota.txtDateFinal = "";
                }

                // The whole filter object, including the cleared dates, goes to the
                // stored-procedure query along with the gym id.
                ldtGestion = planesUsuarioBll.ConsultaspRpCuotaAdminitracion(cFiltroCuota, cdgimnasio);
                if (ldtGestion.Rows.Count == 0)
                    return null;

                string rr = cFiltroCuota.txtEstado;
                string qq = "";
                // Maps estado "0" to "Pendiente" and "1" to "Pagado"; any other value leaves qq
                // empty.
                if (rr.Trim() == "0")
                {
                    qq = "Pendiente";
                }
                else if (rr.Trim() == "1")
                {
                    qq = "Pagado";
                }
               
                // Each column is copied as text. The purchase date goes through a string round
                // trip and is reformatted to day/month/year, so a value that cannot be parsed
                // stops the whole report.
                foreach (DataRow row in ldtGestion.Rows)
                {
                    ContenidoSelect registro = new ContenidoSelect();
                    registro.IDENTIFICACION = row["IDENTIFICACION"].ToString();
                    registro.NOMBRE = row["NOMBRE"].ToString();
                    registro.COIGO_PLAN = row["COIGO_PLAN"].ToString();
                    registro.DESCRIPCION_PLAN = row["DESCRIPCION_PLAN"].ToString();
                    registro.NUMERO_FACTURA = row["NUMERO_FACTURA"].ToString();
                    registro.FECHA_COMPRA = Convert.ToDateTime(row["FECHA_COMPRA"].ToString()).ToString("dd/MM/yyyy");
                    registro.BIT_CUOTAADMINTIRACION = row["BIT_CUOTAADMINTIRACION"].ToString();
                      registro.DESCRIPCION_COBRO_ADICIONAL = row["DESCRIPCION_COBRO_ADICIONAL"].ToString();
                      registro.VALOR_CUOTA = row["VALOR_CUOTA"].ToString();
                      registro.NOMBRE_SUCURSAL = row["NOMBRE_SUCURSAL"].ToString();
                    l_Repor.Add(registro);
                }
            }
            return l_Repor;
        }


        /// <summary>
        /// Returns the gym's plans as provided by the plans BLL, passing a null result through
        /// unchanged.
        /// </summary>
        private static List<gim_planes> listaPlanes(int cdgimnasio)
        {
            PlanesBll oPbll = new PlanesBll();
            List<gim_planes> lplanes = new List<gim_planes>();
            lplanes = oPbll.ListaDePlanesByGym(cdgimnasio);
            gim_dian objDian = new gim_dian();
            if (lplanes == null)
                return null;
            return lplanes;
        }

        //===============================================================
        //**********************         WebMethod         **********************

        //============================================
        //** Listeners
        //============================================

        [WebMethod]
        public static List<ContenidoSelect> CargarFacturas(eRptCuotaadminitracion json)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            // The "DeadSession" message is the signal a caller gets back when the session has
            // expired.
            if (objSession == null) { throw new Exception("DeadSession"); }

            // A null result here means the query found no rows.
            return ListaCuotaAdminitracion(objSession.cdgimnasio, json);
        }




        //Search sellers by name
        [WebMethod]
        public static List<gim_empleados> GetcommercialAll(string busqueda)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }
            List<gim_empleados> lst = new List<gim_empleados>();
            EmpleadosBll bll = new EmpleadosBll();
            // Looks up employees of the session's gym that match the search text.
            lst = bll.GetEmployeesListLike(objSession.cdgimnasio, busqueda);
            return lst;
        }


        //Obtain plans
        [WebMethod]
        public static List<gim_planes> cargarPlanes()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            return listaPlanes(objSession.cdgimnasio);

        }

        //Drop-down lists for plans, branch offices and sellers
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            // Names are matched exactly and case-sensitively. An unknown name returns null rather
            // than an empty list.
            switch (ddlName)
            {
                case "Plan": return GetlistPlan(objSession.cdgimnasio);
                    
                case "BranchOffices": return GetlistBranchOffices(objSession.cdgimnasio);
                case "Seller": return GetlistSeller(objSession.cdgimnasio);
                default: return null;
            }
        }

        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones oFunciones = new Funciones();
            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            EmpleadosBll bll = new EmpleadosBll();
            lista = bll.GetDropDownListInfo(cdgimnasio);
            // Sorts by Description with the default string comparer. OrderBy is stable, so equal
            // descriptions keep their BLL order.
            List<DropDownInfoEntityString> list2 = lista.OrderBy(o => o.Description).ToList();
            return list2;
        }

        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Funciones oFunciones = new Funciones();
            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            PlanesBll bll = new PlanesBll();
            lista = bll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> list2 = lista.OrderBy(o => o.Description).ToList();
            return list2;
        }


        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones oFunciones = new Funciones();
            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            SucursalesBll bll = new SucursalesBll();
            lista = bll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> list2 = lista.OrderBy(o => o.Description).ToList();
            return list2;
        }









        //****************************************************************

        private static DataTable changeHeaders(DataTable dt)
        {
            // Renames the known columns to display headers and removes every other column. After a
            // removal, i is decremented because the later columns shift left. For example, with
            // columns [X, NOMBRE], i=0 removes X and i goes back to -1, so the next pass reads
            // NOMBRE at index 0. NOMBRE maps to itself, which keeps it.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                switch (dt.Columns[i].ColumnName)
                {
                    case "IDENTIFICACION": dt.Columns[i].ColumnName = "Identificacion"; break;
                    case "NOMBRE": dt.Columns[i].ColumnName = "NOMBRE"; break;
                    case "COIGO_PLAN": dt.Columns[i].ColumnName = "Codigo Producto"; break;
                    case "DESCRIPCION_PLAN": dt.Columns[i].ColumnName = "Descripcion Producto"; break;
                    case "NUMERO_FACTURA": dt.Columns[i].ColumnName = "Numero Factura"; break;
                    case "FECHA_COMPRA": dt.Columns[i].ColumnName = "Fecha Pago"; break;
                    case "BIT_CUOTAADMINTIRACION": dt.Columns[i].ColumnName = "Estado"; break;
                    case "DESCRIPCION_COBRO_ADICIONAL": dt.Columns[i].ColumnName = "Descripcion Cobro"; break;
                    case "VALOR_CUOTA": dt.Columns[i].ColumnName = "Valor Cuota"; break;
                    case "NOMBRE_SUCURSAL": dt.Columns[i].ColumnName = "Nombre Sucursal"; break;
                    default: dt.Columns.Remove(dt.Columns[i].ColumnName); i--; break;
                }
            }
            return dt;
        }


        //============================================
        //** Listeners
        //============================================

        //data currency
        [WebMethod]
        public static string SimboloMoneda()
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }
            // Returns the currency symbol stored in the employee session.
            return objSession.strSimboloMoneda;

        }

        //Branch offices of a company
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lista2 = new List<DropDownInfoEntityString>();

            DataTable DtSS = new DataTable("dtSuc");
            int Suc_Permitida = objSession.intSucursal_Permitida;
            int idgim = objSession.cdgimnasio;
            string IdentificacionUsuario = objSession.IdentificacionUsuario;
            bool SucursalPermitida = false;
            SucursalesIngresoUsrBll oSucursalesIngresoUsrBll = new SucursalesIngresoUsrBll(idgim);
            List<User_Branches_Entry> lstSucursalesIngreso = new List<User_Branches_Entry>();

            // Uses the same two-step restriction test as Page_Load: a positive allowed-branch flag
            // plus at least one user-branch entry.
            if (Suc_Permitida > 0)
            {
                lstSucursalesIngreso = oSucursalesIngresoUsrBll.List_User_Branches_Entry(idgim, IdentificacionUsuario);
                if (lstSucursalesIngreso.Count > 0)
                {
                    SucursalPermitida = true;
                }
            }

            if (SucursalPermitida)
            {
                // The "SucursalesIngreso" mode returns the branches this user may enter for the
                // given company, matched on the trimmed NIT.
                DtSS = oSucursalesIngresoUsrBll.TablaSucursalIngresoUsuario(idgim, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (DtSS != null)
                {
                    if (DtSS.Rows.Count > 0)
                    {
                        for (int i = 0; i < DtSS.Rows.Count; i++)
                        {
                            DropDownInfoEntityString oDropDownInfoEntityString = new DropDownInfoEntityString();
                            oDropDownInfoEntityString.Description = DtSS.Rows[i]["DESCRIPCION"].ToString();
                            oDropDownInfoEntityString.Value = DtSS.Rows[i]["ID"].ToString();
                            lista.Add(oDropDownInfoEntityString);
                        }
                    }

                }
                // A null or empty table still produces an empty sorted list, never null.
                lista2 = lista.OrderBy(o => o.Description).ToList();

            }
            else
            {
                SucursalesBll oSBll = new SucursalesBll();
                // The unrestricted path lists every branch of the company with this NIT, passing
                // the NIT untrimmed.
                lista = oSBll.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                lista2 = lista.OrderBy(o => o.Description).ToList();
            }
            return lista2;
        }
    }


}
