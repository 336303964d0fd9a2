/*
 * Serves an entries report page. On first load it builds HTML option markup for a company selector
 * from the employee object kept in session under "Empleado". Two page methods answer client calls:
 * one lists branches for a chosen company and one runs the report. Both selector paths use the
 * same test: the employee is branch-restricted only when intSucursal_Permitida is above zero and
 * at least one User_Branches_Entry exists, and then options come from SucursalesIngresoUsrBll
 * tables instead of the company or branch lists. The report path parses a JSON filter array, calls
 * spConsultarEntradasClienteFiltro and appends a total row.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core = global::NorriVo.Core;

namespace Solnotra.NorriVo.Informes
{
    public partial class ReportedeEntradas_ : System.Web.UI.Page
    {

        /// <summary>
        /// One report line per stored-procedure row, plus one synthetic total line; marked
        /// serializable so page methods can return lists of it.
        /// </summary>
        [Serializable]
        public class reportedeEntradas
        {
            public string ID { get; set; }
            public string CLIENTE { get; set; }
            public string SEDE { get; set; }
            /// <summary>
            /// Parsed from the row's text, so a non-numeric or null ENTRADAS value makes
            /// Convert.ToInt32 throw.
            /// </summary>
            public int ENTRADAS { get; set; }
        }
        /// <summary>
        /// Option markup built on the first load; it stays empty on postbacks or when no session
        /// exists.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the employee is branch-restricted; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Text default of 31, replaced by intLimitNumberDaysReports from the company configuration
        /// whenever that value is present.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            // Nothing is rebuilt on postback, so the three public strings keep their field initial
            // values on those requests.
            if (!IsPostBack)
            {
                if (objSession != null)
                {

                    System.Data.DataTable tabla = new DataTable("dtSuc");
                    int permitidasSuc = objSession.intSucursal_Permitida;
                    int idEmpresa = objSession.cdgimnasio;
                    string usuario = objSession.IdentificacionUsuario;
                    bool obtenerEmpresasSuc = false;
                    global::NorriVo.Core.DAL.tblConfiguracion objOpci = new tblConfiguracion();
                    Core.BLL.ConfiguracionBll objOpcion = new Core.BLL.ConfiguracionBll(objSession.cdgimnasio);

                    objOpci = objOpcion.GetConfiguration(objSession.cdgimnasio);

                    if (objOpci != null)
                    {
                        if (objOpci.intLimitNumberDaysReports != null)
                        {
                            // The outer check already excludes null, so in practice the configured
                            // number becomes the text here.
                            diasReporte = objOpci.intLimitNumberDaysReports == null ? "31" : objOpci.intLimitNumberDaysReports.ToString();
                        }
                    }


                    Core.BLL.SucursalesIngresoUsrBll objSucIng = new Core.BLL.SucursalesIngresoUsrBll(idEmpresa);
                    List<User_Branches_Entry> lstSucIngresoU = new List<User_Branches_Entry>();
                    // An employee with intSucursal_Permitida of zero or less skips the lookup and
                    // always gets the full company list.
                    if (permitidasSuc > 0)
                    {
                        lstSucIngresoU = objSucIng.List_User_Branches_Entry(idEmpresa, usuario);
                        if (lstSucIngresoU.Count > 0)
                        {
                            obtenerEmpresasSuc = true;
                        }
                    }
                    if (obtenerEmpresasSuc)
                    {
                        ConfiguradoSuc = "SI";
                        // "EmpresaSucursal" mode returns the companies reachable through the
                        // employee's allowed branches, with ID and DESCRIPCION columns.
                        tabla = objSucIng.TablaSucursalIngresoUsuario(idEmpresa, usuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Restricted users start with an empty-valued "Seleccione" option, so no
                        // company is preselected.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (tabla != null)
                        {
                            if (tabla.Rows.Count > 0)
                            {

                                for (int n = 0; n < tabla.Rows.Count; ++n)
                                {
                                    var value = tabla.Rows[n]["DESCRIPCION"].ToString();
                                    // Despite the variable names, the option value is the ID
                                    // column and the visible text is DESCRIPCION; both are
                                    // HTML-encoded before concatenation.
                                    var descripcion = tabla.Rows[n]["ID"].ToString();
                                    ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(descripcion) + "'>" + HttpUtility.HtmlEncode(value) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        global::NorriVo.Core.BLL.EmpresasBll objEmpBll = new Core.BLL.EmpresasBll();
                        List<gim_empresas> lstEmpresa = objEmpBll.ListsRazonSocialGym(objSession.cdgimnasio);
                        // Unrestricted users get a preselected "Todas" option with value 0,
                        // followed by one option per company keyed by its gim_nit.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas razon in lstEmpresa)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(razon.gim_nit) + "'>" + HttpUtility.HtmlEncode(razon.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        [WebMethod]
        public static List<reportedeEntradas> ReportedeEntradas(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                // A page instance is created only to reach the instance query method from this
                // static page method.
                ReportedeEntradas_ objReportes = new ReportedeEntradas_();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession != null)
                {
                    dynamic Jsondato = Newtonsoft.Json.JsonConvert.DeserializeObject(dato);
                    // dato must be a JSON array whose first element carries filter_estado,
                    // filter_fecha_desde and filter_fecha_hasta.
                    return objReportes.consultarReportedeEntradas(objSession.cdgimnasio, Jsondato);
                }
                else
                {
                    // A missing session and any failure inside the query both reach the client as
                    // a null result, the same as an empty report.
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }


        public List<reportedeEntradas> consultarReportedeEntradas(int cdgimnasio, dynamic Jsondato)
        {
            try
            {
                global::NorriVo.Core.DAL.AbstractEntityDataContext contex = new global::NorriVo.Core.DAL.AbstractEntityDataContext();
                string stringConn = contex.Connection.ConnectionString;
                SqlConnection conn = new SqlConnection(stringConn);

                // An estado of "-1" means no state filter and is passed as DBNull; any other
                // trimmed text goes through unchanged.
                var estado = Jsondato[0].filter_estado.Value.ToString().Trim() != "-1" ? Jsondato[0].filter_estado.Value.ToString().Trim() : DBNull.Value;
                // A blank date becomes DBNull; a parseable one is reformatted to yyyy/MM/dd, and
                // an unparseable one throws into the outer catch.
                var fechaDesde = Jsondato[0].filter_fecha_desde.Value.ToString().Trim() != "" ? Convert.ToDateTime(Jsondato[0].filter_fecha_desde.Value.ToString().Trim()).ToString("yyyy/MM/dd") : DBNull.Value;
                var FechaHasta = Jsondato[0].filter_fecha_hasta.Value.ToString().Trim() != "" ? Convert.ToDateTime(Jsondato[0].filter_fecha_hasta.Value.ToString().Trim()).ToString("yyyy/MM/dd") : DBNull.Value;

                SqlCommand cmd = new SqlCommand("[spConsultarEntradasClienteFiltro]", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of zero lets the procedure run without a command time limit.
                cmd.CommandTimeout = 0;

                // Strips the slashes so yyyy/MM/dd becomes yyyyMMdd; when the date is DBNull,
                // assigning it to a string throws, the empty catch swallows it, and DBNull is
                // passed on.
                try
                {
                    string _fechadesde = fechaDesde;
                    fechaDesde = _fechadesde.Replace("/", "");
                }
                catch { }
                try
                {
                    string _fechahasta = FechaHasta;
                    FechaHasta = _fechahasta.Replace("/", "");
                }
                catch { }

                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                cmd.Parameters.AddWithValue("@estado", estado);
                cmd.Parameters.AddWithValue("@fechadesde", fechaDesde);
                cmd.Parameters.AddWithValue("@fechahasta", FechaHasta);

                DataTable ds = new DataTable("XD");
                SqlDataAdapter adap = new SqlDataAdapter(cmd);
                // The adapter opens the closed connection for the fill and closes it again
                // afterwards.
                adap.Fill(ds);
                conn.Close();

                List<reportedeEntradas> lst = new List<reportedeEntradas>();
                if (ds.Rows.Count == 0)
                {
                    // An empty result returns null instead of an empty list, so callers see no
                    // total row.
                    return null;
                }
                else
                {
                    int i = 0;
                    int entradas = 0;
                    foreach (DataRow rw in ds.Rows)
                    {
                        var r = new reportedeEntradas();

                        r.ID = rw["ID"].ToString();
                        r.CLIENTE = rw["CLIENTE"].ToString();
                        r.SEDE = rw["SEDE"].ToString();
                        r.ENTRADAS = Convert.ToInt32(rw["ENTRADAS"].ToString());
                        entradas += Convert.ToInt32(rw["ENTRADAS"].ToString());
                        i++;

                        lst.Add(r);
                    }

                    // The total row has blank ID and CLIENTE and puts the label in SEDE; for rows
                    // with 3 and 5 entries it carries ENTRADAS 8.
                    lst.Add(new reportedeEntradas() { ID = "", CLIENTE = "", SEDE = "TOTAL ENTRADAS", ENTRADAS = entradas });

                    return lst;
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this line.
                throw ex;
            }
        }
        public void cargarSucursales()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                Core.BLL.SucursalesBll objSucBll = new Core.BLL.SucursalesBll(objSession.cdgimnasio);
                List<global::NorriVo.Core.DAL.gim_sucursales> lstsucursales = new List<gim_sucursales>();

                lstsucursales = objSucBll.listaSucursalesByGym(objSession.cdgimnasio);
                ddlSucursales.DataSource = lstsucursales;
                ddlSucursales.DataTextField = "suc_strNombre";
                ddlSucursales.DataValueField = "suc_intpkIdentificacion";
                ddlSucursales.DataBind();
                // "Todas" with value -1 is inserted after binding so it sits above the bound
                // branches.
                ddlSucursales.Items.Insert(0, new ListItem("Todas", "-1"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void cargarProfesionales()
        {
            try
            {
                ddlProfesionales.Items.Clear();
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                Core.BLL.EspecialidadesBll objEspe_Bll = new Core.BLL.EspecialidadesBll(objSession.cdgimnasio);
                List<global::NorriVo.Core.DAL.gim_empleados> lst = new List<gim_empleados>();
                lst = objEspe_Bll.EmpleadosConEspecialidad(objSession.cdgimnasio);
                foreach (global::NorriVo.Core.DAL.gim_empleados i in lst)
                {
                    // Each insert goes to index 0, so employees appear in reverse of the order
                    // EmpleadosConEspecialidad returns them.
                    ddlProfesionales.Items.Insert(0, new ListItem(i.emp_nombre + " " + i.emp_primer_apellido + " " + i.emp_segundo_apellido, i.emp_identifi));
                }
                // Added last at index 0, so "Seleccionar" (-1) is always the first item.
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlProfesionales.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> CargarSucursales(string nit)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // Unlike the report method, an expired session is signalled by throwing
                // "DeadSession", so the client receives an error rather than null.
                throw new Exception("DeadSession");
            }
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> suc = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> lstGrearts = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            System.Data.DataTable tabla = new DataTable("dtSuc");
            int permitidasSuc = objSession.intSucursal_Permitida;
            int idEmpresa = objSession.cdgimnasio;
            string usuario = objSession.IdentificacionUsuario;
            bool obtenerEmpresasSuc = false;
            Core.BLL.SucursalesIngresoUsrBll objSucIng = new Core.BLL.SucursalesIngresoUsrBll(idEmpresa);
            List<User_Branches_Entry> lstSucIngresoU = new List<User_Branches_Entry>();
            // Applies the same branch-restriction test as Page_Load, so both selectors agree on
            // which source to use.
            if (permitidasSuc > 0)
            {
                lstSucIngresoU = objSucIng.List_User_Branches_Entry(idEmpresa, usuario);
                if (lstSucIngresoU.Count > 0)
                {
                    obtenerEmpresasSuc = true;
                }
            }
            if (obtenerEmpresasSuc)
            {
                // "SucursalesIngreso" mode filters the employee's allowed branches by the trimmed
                // company nit.
                tabla = objSucIng.TablaSucursalIngresoUsuario(idEmpresa, usuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (tabla != null)
                {
                    if (tabla.Rows.Count > 0)
                    {
                        for (int n = 0; n < tabla.Rows.Count; ++n)
                        {
                            var item = new global::NorriVo.Core.Entidades.DropDownInfoEntityString();
                            item.Description = tabla.Rows[n]["DESCRIPCION"].ToString();
                            item.Value = tabla.Rows[n]["ID"].ToString();
                            suc.Add(item);
                        }
                    }
                }

                // Both paths sort by Description, so the dropdown is alphabetical whichever source
                // filled it.
                lstGrearts = suc.OrderBy(o => o.Description).ToList();
            }
            else
            {
                Core.BLL.SucursalesBll bll = new Core.BLL.SucursalesBll();
                // Unrestricted users get every branch of the company identified by nit, passed
                // untrimmed here.
                suc = bll.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                lstGrearts = suc.OrderBy(o => o.Description).ToList();
            }
            return lstGrearts;
        }
    }
}
