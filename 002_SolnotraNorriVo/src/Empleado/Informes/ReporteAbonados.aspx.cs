/*
 * Builds the options and settings for an employee report page and answers the page's script calls
 * for the report data. On the first request, Page_Load reads the "Empleado" session object. It
 * fills the public fields ListEmpresa (raw option markup), ConfiguradoSuc and diasReporte, which
 * the page markup reads. The markup lists either the user's configured entry branches or all of
 * the gym's companies. The static web methods load the same session object through validarSession
 * and throw "DeadSession" when it is missing. They return client lookups, branch dropdown lists,
 * export permissions from the SOAP service, and the subscriber report as JSON text built by
 * dataTableJSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using System.Web.Services;
using NorriVo.Core.DAL;
using System.ComponentModel;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_ReporteAbonados : System.Web.UI.Page
    {
        /// <summary>
        /// Option markup built in Page_Load. It stays empty on postbacks and when there is no
        /// session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has at least one configured branch entry.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit passed to the page as text. It stays "31" unless the gym configuration holds a
        /// value.
        /// </summary>
        public string diasReporte = "31";
        public class Formulario
        {
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)Session["Empleado"];

            // These are instance fields, so on every postback they keep their initial values
            // rather than the ones built here.
            if (!IsPostBack)
            {
                // Without a session the page simply renders the defaults. Unlike the web methods,
                // it throws nothing.
                if (Usuario != null)
                {                   

                    DataTable tblSuc = new DataTable("dtSuc");
                    int permitidas = Usuario.intSucursal_Permitida;
                    int Cdg = Usuario.cdgimnasio;
                    string Nit = Usuario.IdentificacionUsuario;
                    bool configuradas = false;

                    //Dias para generar reporte
                    tblConfiguracion Conf = new tblConfiguracion();
                    ConfiguracionBll ConfBL = new ConfiguracionBll(Cdg);
                    Conf = ConfBL.GetConfiguration(Cdg);
                    if (Conf != null)
                    {
                        if (Conf.intLimitNumberDaysReports.HasValue)
                        {
                            // A stored limit of 45, for example, becomes "45". This runs only when
                            // HasValue is true, so the "31" branch is not taken here.
                            diasReporte = (Conf.intLimitNumberDaysReports.HasValue == false) ? "31" : Conf.intLimitNumberDaysReports.ToString();
                        }
                    }

                    //Proceso de Configuración de sucursales del usuario
                    SucursalesIngresoUsrBll SucuUsr = new SucursalesIngresoUsrBll(Cdg);
                    List<User_Branches_Entry> listaConf = new List<User_Branches_Entry>();

                    // The per-user branch lookup runs only when intSucursal_Permitida is above
                    // zero. Zero or less leaves configuradas false and lists companies instead.
                    if (permitidas > 0)
                    {
                        //Verificar si el cliente es configurado
                        listaConf = SucuUsr.List_User_Branches_Entry(Cdg, Nit);
                        if (listaConf.Count > 0)
                        {
                            configuradas = true;
                        }
                    }

                    if (configuradas)
                    {
                        ConfiguradoSuc = "SI";
                        // Query type "EmpresaSucursal" with an empty filter. Rows must have ID and
                        // DESCRIPCION columns.
                        tblSuc = SucuUsr.TablaSucursalIngresoUsuario(Cdg, Nit, "EmpresaSucursal", "", 0, false, 0, 0);
                        // On the configured path the first option has an empty value, so no
                        // company is chosen by default.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (tblSuc != null)
                        {
                            if (tblSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < tblSuc.Rows.Count; i++)
                                {
                                    string descripcionSucursal = tblSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string id_Sucursal = tblSuc.Rows[i]["ID"].ToString();
                                    // A row with ID 5 and DESCRIPCION "Norte" appends <option
                                    // value='5'>Norte</option>.
                                    ListEmpresa = ListEmpresa + "<option value='" + id_Sucursal + "'>" + descripcionSucursal + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        //Llenado de la sucursal sin configurar
                        EmpresasBll emp = new EmpresasBll();
                        List<gim_empresas> listaempresa = emp.ListsRazonSocialGym(Usuario.cdgimnasio);
                        // ListEmpresa is still empty here, so "Todas" with value 0 becomes the
                        // first, preselected option. The options that follow carry company NITs as
                        // values.
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas G in listaempresa)
                        { ListEmpresa = ListEmpresa + "<option value='" + G.gim_nit + "'>" + G.gim_razon_social + "</option>"; }
                    }
                }
            }
        }
        
        #region Consultas
        /// <summary>
        /// Returns null instead of an empty list when no client matches cc.
        /// </summary>
        [WebMethod]
        public static List<ClienteGen> cargarClientesGen(string cc)
        {
            ObjSession Usuario = validarSession();
            return listaClientesGen(Usuario.cdgimnasio, cc);
        }

        /// <summary>
        /// cdgimnasio is overwritten with the session's gym, so any value the client sends is
        /// ignored. The reply is text that is already JSON, built from the report's DataTable.
        /// </summary>
        [WebMethod]
        public static string subscriberReport(eSubscriberRptOptions options)
        {
            ObjSession Usuario = validarSession();
            options.cdgimnasio = Usuario.cdgimnasio;
            PlanesUsuarioEspecialBll PlanesEsbll = new PlanesUsuarioEspecialBll(Usuario.cdgimnasio);

            return dataTableJSON(PlanesEsbll.subscriberReport(options));
        }
        
        [WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformation(string ddlName)
        {
            ObjSession Usuario = validarSession();
        
            // Only "BranchOffices" is recognised. Any other name returns null.
            switch (ddlName)
            {
                case "BranchOffices":
                    return GetlistBranchOffices(Usuario.cdgimnasio);
                default:
                    return null;
            }

        }

        /// <summary>
        /// Lists the branches of the company with NIT nit. Users with configured entries get only
        /// their permitted branches. Everyone else gets all the company's branches. Both lists come
        /// back sorted by Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Usuario == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> branchofficelist = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> ListReason = new List<DropDownInfoEntityString>();

            DataTable tblSuc = new DataTable("dtSuc");
            int permitidas = Usuario.intSucursal_Permitida;
            int Cdg = Usuario.cdgimnasio;
            string Nit = Usuario.IdentificacionUsuario;
            bool configuradas = false;

            SucursalesIngresoUsrBll SucuUsr = new SucursalesIngresoUsrBll(Cdg);
            List<User_Branches_Entry> listaConf = new List<User_Branches_Entry>();

            if (permitidas > 0)
            {
                //Verificar si el cliente es configurado
                listaConf = SucuUsr.List_User_Branches_Entry(Cdg, Nit);
                if (listaConf.Count > 0)
                {
                    configuradas = true;
                }
            }

            if (configuradas)
            {
                // Query type "SucursalesIngreso", filtered by the trimmed NIT. nit must not be
                // null here.
                tblSuc = SucuUsr.TablaSucursalIngresoUsuario(Cdg, Nit, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (tblSuc != null)
                {
                    if (tblSuc.Rows.Count > 0)
                    {
                        for (int i = 0; i < tblSuc.Rows.Count; i++)
                        {
                            DropDownInfoEntityString a = new DropDownInfoEntityString();
                            a.Description = tblSuc.Rows[i]["DESCRIPCION"].ToString();
                            a.Value = tblSuc.Rows[i]["ID"].ToString();
                            branchofficelist.Add(a);
                        }
                    }
                }
                // When the table is null or empty, this yields an empty list, not null.
                ListReason = branchofficelist.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll benBll = new SucursalesBll();
                branchofficelist = benBll.GetDropDownListInfoNit(Usuario.cdgimnasio, nit);
                ListReason = branchofficelist.OrderBy(o => o.Description).ToList();
            }

            return ListReason;
        }

        /// <summary>
        /// Helper that is not exposed as a web method. It returns all branches of the gym, sorted
        /// ascending by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones Funcs = new Funciones();
            List<DropDownInfoEntityString> branchofficelist = new List<DropDownInfoEntityString>();

            SucursalesBll benBll = new SucursalesBll(cdgimnasio);
            branchofficelist = benBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> ListReason = branchofficelist.OrderBy(o => o.Description).ToList();
            return ListReason;
        }

        /// <summary>
        /// Returns the forms of role idRoll with their enter and export flags as "SI" or "NO".
        /// Returns null when the service sends no rows. A non-numeric idRoll makes Convert.ToInt32
        /// throw.
        /// </summary>
        [WebMethod]
        public static List<Formulario> consultarPermisosExportar(string idRoll)
        {
            validarSession();
            List<Formulario> list = new List<Formulario>();
            DataTable Table = new DataTable("tbl_Roles");

            wsMelleTiaSoapClient wsPaw = new wsMelleTiaSoapClient();
            Table = wsPaw.consultaFormularioPerfiles(Convert.ToInt32(idRoll), "ListarFormularioPermiso");

            if (Table.Rows.Count > 0 && Table != null)
            {
                foreach (DataRow f in Table.Rows)
                {
                    Formulario obj = new Formulario();
                    obj.intfkIdFormulario = f["intpkIdFormulario"].ToString();
                    obj.strDescripcion = f["strDescripcion"].ToString();
                    // The column text goes through Convert.ToBoolean, so "True" gives "SI" and
                    // "False" gives "NO". Any other text throws a FormatException.
                    if (Convert.ToBoolean(f["bitIngresar"].ToString()))
                    {

                        obj.bitIngresar = "SI";
                    }
                    else
                    {
                        obj.bitIngresar = "NO";
                    }
                    if (Convert.ToBoolean(f["bitExportar"].ToString()))
                    {

                        obj.bitExportar = "SI";
                    }
                    else
                    {
                        obj.bitExportar = "NO";
                    }

                    list.Add(obj);
                }
                return list;
            }
            else { return null; }


        }
        #endregion

        #region FUNCIONES JSON
        /// <summary>
        /// Turns each row into a dictionary keyed by column name. Columns A and B with a row
        /// holding 1 and "x" serialize as [{"A":1,"B":"x"}]. Column order follows dt.Columns.
        /// </summary>
        public static string dataTableJSON(DataTable dt)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row;
                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }
                return serializer.Serialize(rows);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        
        #region Funciones generales
        /// <summary>
        /// Maps the rows from ConsultarClienteGruposSp into ClienteGen objects. It returns null,
        /// not an empty list, when there are no rows.
        /// </summary>
        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            List<ClienteGen> Lista = new List<ClienteGen>();
            ClientesBll persona = new ClientesBll(cdgimnasio);
            DataTable dtPersona = new DataTable("XD");
            dtPersona = persona.ConsultarClienteGruposSp(cc.Trim(), cdgimnasio);
            if (dtPersona.Rows.Count == 0) { return null; }
            else
            {
                foreach (DataRow t in dtPersona.Rows)
                {
                    ClienteGen Info = new ClienteGen();
                    Info.identificacion = t["identificacion"].ToString();
                    Info.nombre = t["nombre_cliente"].ToString();
                    //Grupo Familiar
                    string grupof = t["grupof"].ToString();
                    Info.grupo = t["grupo"].ToString();
                    Info.subgrupo = t["subgrupo"].ToString();
                    // The decimal comma becomes a dot, so "10,5" is sent as "10.5" for the script
                    // to parse.
                    Info.descuento = t["subgrupodescuento"].ToString().Replace(",", ".");

                    // Only the exact text "True" counts as a family group. Anything else,
                    // including an empty value, gives "NO".
                    if (grupof == "True") { Info.grupofamiliar = "SI"; }
                    else { Info.grupofamiliar = "NO"; }
                    Lista.Add(Info);
                }
                return Lista;
            }
        }

        /// <summary>
        /// Shared session check for the web methods. It throws "DeadSession" when no employee is
        /// stored under "Empleado".
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession sessionUsuario = new ObjSession();
            sessionUsuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (sessionUsuario == null)
            {
                throw new Exception("DeadSession");
            }
            return sessionUsuario;
        }
        #endregion
    }

    /// <summary>
    /// Every property is text, in the form the client script shows it. planvigente is never set in
    /// this file.
    /// </summary>
    public class ClienteGen
    {
        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string grupofamiliar { get; set; }
        public string grupo { get; set; }
        public string subgrupo { get; set; }
        public string descuento { get; set; }
        public string planvigente { get; set; }

    }

}
