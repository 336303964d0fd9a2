/*
 * Builds the server side of a visitor report page. On the first request it reads the logged-in
 * employee from session, takes the report day limit from the gym's configuration, and builds HTML
 * option markup for a company selector. The company list is either the companies tied to the
 * user's own allowed branches or every company of the gym. Static web methods serve the later
 * client calls: advisors, report rows, branches for a company, the seller list and export
 * permissions. Each web method reads the same "Empleado" session object again and throws when it
 * is missing, so the gym and user always come from session.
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
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Informes
{
    public class Visitantes : System.Web.UI.Page
    {
        /// <summary>
        /// Accumulated option markup for the company selector. Values and texts are HTML-encoded,
        /// so characters such as ' or &lt; in the data show as text instead of ending the attribute
        /// or tag.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user's branch entries restrict the company list. Otherwise it
        /// stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Holds a string because it is emitted as text. It defaults to 31 days and is replaced
        /// only when the configuration holds a value.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The new instance is overwritten by the session cast at once. A missing "Empleado"
            // key gives null, which skips all setup and leaves the fields at their initializers.
            ObjSession objeto = new ObjSession();
            objeto = (ObjSession)Session["Empleado"];
            // Instance fields start fresh on every request, so on a postback this block is skipped
            // and all three fields keep their initial values.
            if (!IsPostBack)
            {
                if (objeto != null)
                {
                    DataTable TablaSuc = new DataTable("dtSuc");
                    int intSucursalPermitida = objeto.intSucursal_Permitida;
                    int cdgimnasio = objeto.cdgimnasio;
                    String EmpleadoSesion = objeto.IdentificacionUsuario;
                    bool ConfigSuc = false;

                    global::NorriVo.Core.DAL.tblConfiguracion oConfiguration = new tblConfiguracion();
                    ConfiguracionBll oConfigurationBll = new ConfiguracionBll(cdgimnasio);

                    // A null configuration leaves diasReporte at "31".
                    oConfiguration = oConfigurationBll.GetConfiguration(cdgimnasio);

                    if (oConfiguration != null)
                    {
                        // intLimitNumberDaysReports is nullable. When it is set, for example to
                        // 60, diasReporte becomes "60". The inner else branch is the one that
                        // runs.
                        if (oConfiguration.intLimitNumberDaysReports != null)
                        {
                            if (oConfiguration.intLimitNumberDaysReports == null)
                            {
                                diasReporte = "31";
                            }
                            else
                            {
                                diasReporte = oConfiguration.intLimitNumberDaysReports.ToString();
                            }
                        }
                    }

                    SucursalesIngresoUsrBll oUserBranchBLL = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<global::NorriVo.Core.DAL.User_Branches_Entry> ListUserBranch = new List<global::NorriVo.Core.DAL.User_Branches_Entry>();

                    // A user is restricted only when intSucursal_Permitida is positive and at
                    // least one branch entry exists. A positive flag with no entries falls back to
                    // the full company list.
                    if (intSucursalPermitida > 0)
                    {
                        ListUserBranch = oUserBranchBLL.List_User_Branches_Entry(cdgimnasio, EmpleadoSesion);
                        if (ListUserBranch.Count > 0)
                        {
                            ConfigSuc = true;
                        }
                    }

                    if (ConfigSuc)
                    {
                        ConfiguradoSuc = "SI";
                        // "EmpresaSucursal" selects the company view of the user's branch entries.
                        // Only its DESCRIPCION and ID columns are read below.
                        TablaSuc = oUserBranchBLL.TablaSucursalIngresoUsuario(cdgimnasio, EmpleadoSesion, "EmpresaSucursal", "", 0, false, 0, 0);
                        // The restricted list opens with a selected placeholder whose value is
                        // empty. The unrestricted list opens with value 0 labelled "Todas". The
                        // client therefore receives '' or '0' as the default choice, depending on
                        // the path.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (TablaSuc != null)
                        {
                            if (TablaSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < TablaSuc.Rows.Count; i++)
                                {
                                    string descripcion = TablaSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string id = TablaSuc.Rows[i]["ID"].ToString();
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(id) + "'>" + HttpUtility.HtmlEncode(descripcion) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll mtdgetlistEmpresa = new EmpresasBll();
                        var Empresas = mtdgetlistEmpresa.ListsRazonSocialGym(objeto.cdgimnasio);
                        // ListEmpresa is empty at this point on every request, so += behaves the
                        // same as plain assignment.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in Empresas)
                        {
                            // Each option uses the company's gim_nit as its value and its
                            // gim_razon_social as its text, in the order the list returns them.
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each active employee row of the gym to an Asesor, using its "identifica" and
        /// "nombres" columns and keeping the table order. An empty table gives an empty list. A
        /// database null becomes "" through ToString.
        /// </summary>
        private static List<Asesor> listaAsesores(int cdgimnasio)
        {
            var asesores = new List<Asesor>();

            EmpleadosBll asesoresbll = new EmpleadosBll();
            DataTable empleados = new DataTable();

            empleados = asesoresbll.GetListadoEmpleadosActivos(cdgimnasio);

            foreach (DataRow row in empleados.Rows)
            {
                Asesor asesor = new Asesor();

                asesor.identificacion = row["identifica"].ToString();
                asesor.nombre = row["nombres"].ToString();

                asesores.Add(asesor);

            }

            return asesores;
        }

        /// <summary>
        /// Turns the gym's branches into Sucursal objects. The id goes through ToString and then
        /// Convert.ToInt32, so a non-numeric key would throw FormatException.
        /// </summary>
        private static List<Sucursal> listaSucursales(int cdgimnasio)
        {
            var sucursales = new List<Sucursal>();

            SucursalesBll sucbll = new SucursalesBll();
            List<gim_sucursales> listado = new List<gim_sucursales>();

            listado = sucbll.listaSucursalesByGym(cdgimnasio);

            foreach (gim_sucursales row in listado)
            {
                Sucursal sucursal = new Sucursal();

                sucursal.id = Convert.ToInt32(row.suc_intpkIdentificacion.ToString());
                sucursal.nombre = row.suc_strNombre.ToString();

                sucursales.Add(sucursal);

            }

            return sucursales;
        }

        #region informe

        /// <summary>
        /// Runs the visit report query with every filter passed straight through, then maps each
        /// row, in order, to one Informe of strings. When the query returns no rows, the list comes
        /// back empty.
        /// </summary>
        private static List<Informe> listaInforme(int cdgimnasio, DateTime fechaDesde, DateTime fechaHasta, int idSucursal, bool incluirCliente, string ddlcomercialEmpleado, String IdentificacionUsuario)
        {
            var informes = new List<Informe>();

            InformeBll infbll = new InformeBll();
            List<gim_sucursales> listado = new List<gim_sucursales>();
            DataTable dtDatos = new DataTable();
            dtDatos = infbll.GetDatosInformeVisitas(cdgimnasio, fechaDesde, fechaHasta, idSucursal, incluirCliente, ddlcomercialEmpleado, IdentificacionUsuario);

            int contador = 0;

            if (dtDatos.Rows.Count > 0)
            {
                // contador walks from 0 to Rows.Count - 1. The break below ends the loop at the
                // same point the while condition would.
                while (contador < dtDatos.Rows.Count)
                {
                    Informe informe = new Informe();

                    // Columns are read by name. A column missing from the result throws
                    // ArgumentException, and a database null becomes "" through ToString.
                    informe.fecha_i = dtDatos.Rows[contador]["cli_fecha_ingreso"] == null ? "" : dtDatos.Rows[contador]["cli_fecha_ingreso"].ToString();
                    informe.Comercial = dtDatos.Rows[contador]["Comercial"] == null ? "" : dtDatos.Rows[contador]["Comercial"].ToString();
                    informe.Id = dtDatos.Rows[contador]["cli_identifi"] == null ? "" : dtDatos.Rows[contador]["cli_identifi"].ToString();
                    informe.Comosupo = dtDatos.Rows[contador]["com_descripcion"] == null ? "" : dtDatos.Rows[contador]["com_descripcion"].ToString();
                    informe.cortesia = dtDatos.Rows[contador]["Cortesia"] == null ? "" : dtDatos.Rows[contador]["Cortesia"].ToString();
                    informe.Econocer = dtDatos.Rows[contador]["EntroConocer"] == null ? "" : dtDatos.Rows[contador]["EntroConocer"].ToString();
                    informe.Ecortesia = dtDatos.Rows[contador]["EntroCortesia"] == null ? "" : dtDatos.Rows[contador]["EntroCortesia"].ToString().ToString();
                    informe.email = dtDatos.Rows[contador]["cli_email"] == null ? "" : dtDatos.Rows[contador]["cli_email"].ToString();
                    informe.EsCliente = dtDatos.Rows[contador]["Grupo"] == null ? "" : dtDatos.Rows[contador]["Grupo"].ToString();
                    informe.FacVig = dtDatos.Rows[contador]["plusu_numero_fact"].ToString();
                    informe.FCompra = dtDatos.Rows[contador]["plusu_fecha_compra"] == null ? "" : dtDatos.Rows[contador]["plusu_fecha_compra"].ToString();
                    informe.nombre = dtDatos.Rows[contador]["Cliente"] == null ? "" : dtDatos.Rows[contador]["Cliente"].ToString();
                    informe.PlanVig = dtDatos.Rows[contador]["pla_descripc"] == null ? "" : dtDatos.Rows[contador]["pla_descripc"].ToString();
                    // SCompra and Sregistro both read suc_strNombre, so they always hold the same
                    // text.
                    informe.SCompra = dtDatos.Rows[contador]["suc_strNombre"] == null ? "" : dtDatos.Rows[contador]["suc_strNombre"].ToString();
                    informe.Sregistro = dtDatos.Rows[contador]["suc_strNombre"] == null ? "" : dtDatos.Rows[contador]["suc_strNombre"].ToString();
                    informe.telefono = dtDatos.Rows[contador]["cli_telefono"] == null ? "" : dtDatos.Rows[contador]["cli_telefono"].ToString();

                    informes.Add(informe);

                    contador++;
                    if (contador >= dtDatos.Rows.Count)
                    {
                        break;
                    }
                }
            }

            return informes;
        }
        #endregion

        #region WebMethod

        /// <summary>
        /// A page method that returns the gym's active advisors. A missing session throws an
        /// exception with the message "SesionMuerta", which the client sees as the error text.
        /// </summary>
        [WebMethod]
        public static List<Asesor> cargarAsesores()
        {
            ObjSession objeto = new ObjSession();
            objeto = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objeto == null)
                throw new Exception("SesionMuerta");

            return listaAsesores(objeto.cdgimnasio);
        }

        /// <summary>
        /// Branch, dates, client flag and employee filter come from the caller. The gym id and user
        /// identification come only from session, so a caller cannot query another gym.
        /// </summary>
        [WebMethod]
        public static List<Informe> cargarInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool incluirCliente, string ddlcomercialEmpleado)
        {
            ObjSession objeto = new ObjSession();
            objeto = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objeto == null)
                throw new Exception("SesionMuerta");

            return listaInforme(objeto.cdgimnasio, fechaDesde, fechaHasta, idSucursal, incluirCliente, ddlcomercialEmpleado, objeto.IdentificacionUsuario);
        }

        /// <summary>
        /// Uses the same restriction test as Page_Load. A restricted user gets the branches from
        /// their own entries for the given nit, fetched in "SucursalesIngreso" mode. Everyone else
        /// gets all of the gym's branches for that nit. Both paths return the list sorted by
        /// Description.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession objeto = new ObjSession();

            objeto = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objeto == null)
            {
                // This method and GetDropDownInformation use the message "DeadSession", while the
                // others use "SesionMuerta". Client code that checks for an expired session must
                // recognise both.
                throw new Exception("DeadSession");
            }
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListSuc = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            var query = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            DataTable TablaSuc = new DataTable("dtSuc");

            int intSucursalPermitida = objeto.intSucursal_Permitida;
            int cdgimnasio = objeto.cdgimnasio;
            String EmpleadoSesion = objeto.IdentificacionUsuario;
            bool ConfigSuc = false;

            SucursalesIngresoUsrBll oUserBranchBLL = new SucursalesIngresoUsrBll(cdgimnasio);
            List<global::NorriVo.Core.DAL.User_Branches_Entry> ListUserBranch = new List<global::NorriVo.Core.DAL.User_Branches_Entry>();

            if (intSucursalPermitida > 0)
            {
                ListUserBranch = oUserBranchBLL.List_User_Branches_Entry(cdgimnasio, EmpleadoSesion);
                if (ListUserBranch.Count > 0)
                {
                    ConfigSuc = true;
                }
            }

            if (ConfigSuc)
            {
                // nit is trimmed before use here, so surrounding spaces do not affect the match. A
                // null nit throws NullReferenceException on this path.
                TablaSuc = oUserBranchBLL.TablaSucursalIngresoUsuario(cdgimnasio, EmpleadoSesion, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (TablaSuc != null)
                {
                    if (TablaSuc.Rows.Count > 0)
                    {
                        for (int i = 0; i < TablaSuc.Rows.Count; i++)
                        {
                            global::NorriVo.Core.Entidades.DropDownInfoEntityString oinfo = new global::NorriVo.Core.Entidades.DropDownInfoEntityString();
                            oinfo.Description = TablaSuc.Rows[i]["DESCRIPCION"].ToString();
                            oinfo.Value = TablaSuc.Rows[i]["ID"].ToString();
                            ListSuc.Add(oinfo);
                        }
                    }
                }
                // OrderBy is a stable sort, so two branches with the same Description keep their
                // table order.
                query = ListSuc.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll mtdgetSucursales =  new SucursalesBll();
                ListSuc = mtdgetSucursales.GetDropDownListInfoNit(objeto.cdgimnasio, nit);
                query = ListSuc.OrderBy(o => o.Description).ToList();
            }

            return query;
        }

        /// <summary>
        /// Only the name "Seller" is recognised. Any other value, including null, falls through the
        /// switch, and the method returns null instead of an empty list.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession objeto = new ObjSession();
            objeto = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objeto == null)
            {
                throw new Exception("DeadSession");
            }

            switch (ddlName)
            {
                case "Seller":
                    {
                        return GetlistSeller(objeto.cdgimnasio);
                    }
            }
            return null;
        }

        /// <summary>
        /// Returns the gym's employees as dropdown entries sorted by Description. It has no session
        /// check of its own and uses whatever gym id it receives. Inside this class,
        /// GetDropDownInformation is its only caller, and it passes the session gym.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones func = new Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> Lstcomboseller = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
                    
            EmpleadosBll mtdgetEmpleados = new EmpleadosBll(cdgimnasio);
            Lstcomboseller = mtdgetEmpleados.GetDropDownListInfo(cdgimnasio);
            var query = Lstcomboseller.OrderBy(o => o.Description).ToList();


            return query;
        }

        /// <summary>
        /// Converts idRoll with Convert.ToInt32, which gives 0 for null and throws FormatException
        /// for non-numeric text. It then asks the wsMelleTia SOAP service for the role's forms in
        /// "ListarFormularioPermiso" mode. Each row becomes a Formulario with flags rendered as
        /// "SI" or "NO". When the service returns no rows, the method returns null instead of a
        /// list.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            ObjSession objeto = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objeto == null)
                throw new Exception("SesionMuerta");

            var permisos = new List<Formulario>();
            DataTable dtpermisos = new DataTable("tbl_Roles");
            Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient client = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient();

            dtpermisos = client.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (dtpermisos.Rows.Count > 0 && dtpermisos != null)
            {
                foreach (DataRow r in dtpermisos.Rows)
                {
                    Formulario formulario = new Formulario();

                    formulario.intfkIdFormulario = r["intpkIdFormulario"].ToString();
                    formulario.strDescripcion = r["strDescripcion"].ToString();
                    // The bit column's text, such as "True", becomes true and then "SI". Empty
                    // text from a database null makes Convert.ToBoolean throw FormatException.
                    if (Convert.ToBoolean(r["bitIngresar"].ToString()))
                    {
                        formulario.bitIngresar = "SI";
                    }
                    else
                    {
                        formulario.bitIngresar = "NO";
                    }

                    if (Convert.ToBoolean(r["bitExportar"].ToString()))
                    {
                        formulario.bitExportar = "SI";
                    }
                    else
                    {
                        formulario.bitExportar = "NO";
                    }

                    permisos.Add(formulario);
                }

                return permisos;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region clases

        /// <summary>
        /// Page methods return these objects to the client serialized as JSON, so the property
        /// names, in their exact case, are the keys the client reads.
        /// </summary>
        public class Asesor
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
        }

        public class Sucursal
        {
            public int id { get; set; }
            public string nombre { get; set; }
        }

        #region informe

        /// <summary>
        /// One report row. Every field is a string, dates and invoice numbers included, in whatever
        /// text form ToString gave them on the server.
        /// </summary>
        public class Informe
        {
            public String fecha_i { get; set; }
            public String Id { get; set; }
            public String nombre { get; set; }
            public String telefono { get; set; }
            public String email { get; set; }
            public String cortesia { get; set; }
            public String Econocer { get; set; }
            public String Ecortesia { get; set; }
            public String EsCliente { get; set; }
            public String Comosupo { get; set; }
            public String FacVig { get; set; }
            public String FCompra { get; set; }
            public String PlanVig { get; set; }
            public String Sregistro { get; set; }
            public String SCompra { get; set; }
            public String Comercial { get; set; }
        }


        #endregion

        /// <summary>
        /// Permission flags are carried as the strings "SI" or "NO" rather than booleans.
        /// intfkIdFormulario is filled from the intpkIdFormulario column.
        /// </summary>
        public class Formulario
        {
            public String intfkIdFormulario { get; set; }
            public String strDescripcion { get; set; }
            public String bitIngresar { get; set; }
            public String bitExportar { get; set; }
        }

        #endregion
    }
}
