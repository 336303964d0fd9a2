/*
 * Prepares the page and answers the script calls for a report of plan transfers. Page_Load sets
 * diasReporte and builds ListEmpresa from the "Empleado" session, the same way as the subscriber
 * report page. Here option values and texts are HTML-encoded. Each web method checks the session
 * itself and throws "DeadSession" when it is missing. CargarSucursales respects the user's
 * configured branches, while getCompaniesServer and getBranchesServer list everything for the gym.
 * GetReport sends the dates and filters with the session's gym and maps the first result table
 * into attr rows.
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
using static NorriVo.Core.Entidades.eRptTrasladoPlanes;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public partial class Empleado_Informes_ReporteTrasladoPlanes : System.Web.UI.Page
    {
        /// <summary>
        /// Option markup for the company selector. It is filled only on the first request with a
        /// live session.
        /// </summary>
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Stays "31" unless the gym configuration stores a day limit.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)Session["Empleado"];

            // A postback creates a new page instance, so these fields fall back to their initial
            // values.
            if (!IsPostBack)
            {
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
                            // Runs only when HasValue is true, so a stored 60 gives "60".
                            diasReporte = (Conf.intLimitNumberDaysReports.HasValue == false) ? "31" : Conf.intLimitNumberDaysReports.ToString();
                        }
                    }

                    //Proceso de Configuración de sucursales del usuario
                    SucursalesIngresoUsrBll SucuUsr = new SucursalesIngresoUsrBll(Cdg);
                    List<User_Branches_Entry> listaConf = new List<User_Branches_Entry>();

                    // The per-user branch check runs only when intSucursal_Permitida is above
                    // zero.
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
                        tblSuc = SucuUsr.TablaSucursalIngresoUsuario(Cdg, Nit, "EmpresaSucursal", "", 0, false, 0, 0);
                        // An empty-value "Seleccione" comes first, so the user must pick a
                        // company.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (tblSuc != null)
                        {
                            if (tblSuc.Rows.Count > 0)
                            {
                                for (int i = 0; i < tblSuc.Rows.Count; i++)
                                {
                                    string descripcionSucursal = tblSuc.Rows[i]["DESCRIPCION"].ToString();
                                    string id_Sucursal = tblSuc.Rows[i]["ID"].ToString();
                                    // Both the ID and the description are HTML-encoded, so a name
                                    // containing < or & cannot break the option markup.
                                    ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(id_Sucursal) + "'>" + HttpUtility.HtmlEncode(descripcionSucursal) + "</option>";
                                }
                            }
                        }
                    }
                    else
                    {
                        //Llenado de la sucursal sin configurar
                        EmpresasBll emp = new EmpresasBll();
                        List<gim_empresas> listaempresa = emp.ListsRazonSocialGym(Usuario.cdgimnasio);
                        // "Todas" with value 0 comes first and is preselected. The company options
                        // carry their NIT as the value.
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas G in listaempresa)
                        { ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(G.gim_nit) + "'>" + HttpUtility.HtmlEncode(G.gim_razon_social) + "</option>"; }
                    }
                }
            }
        }

        /// <summary>
        /// Configured users get their permitted branches for the trimmed NIT. Others get all of
        /// that company's branches. Both lists are sorted by Description, and an empty or null
        /// table gives an empty list.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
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
        /// Lists every company of the session's gym, ignoring branch configuration. Companies keep
        /// the order ListsRazonSocialGym returns.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getCompaniesServer()
        {
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Usuario == null) { throw new Exception("DeadSession"); }

            var lista = new List<DropDownInfoEntityString>();

            var empresa = new EmpresasBll();
            var companies = empresa.ListsRazonSocialGym(Usuario.cdgimnasio);

            foreach (var obj in companies)
            {
                lista.Add(new DropDownInfoEntityString
                {
                    Value = obj.gim_nit,
                    Description = obj.gim_razon_social
                });
            }

            return lista;
        }

        /// <summary>
        /// Lists all branches of the company nit, sorted by Description, without the per-user
        /// filter that CargarSucursales applies.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getBranchesServer(string nit)
        {
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Usuario == null) { throw new Exception("DeadSession"); }

            var listDropDown = new List<DropDownInfoEntityString>();

            var objBranches = new SucursalesBll();
            listDropDown = objBranches.GetDropDownListInfoNit(Usuario.cdgimnasio, nit);
            var lista = listDropDown.OrderBy(o => o.Description).ToList();
            return lista;
        }

        /// <summary>
        /// Only the first table of the returned DataSet is read. The gym always comes from the
        /// session, and no rows yield an empty list.
        /// </summary>
        [WebMethod]
        public static List<attr> GetReport(eRptTrasladoPlanes.options opts)
        {
            DataTable dt = new DataTable();
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Usuario == null) { throw new Exception("DeadSession"); }

            List<attr> obj = new List<attr>();
            InformeBll Rpt = new InformeBll();
            dt = Rpt.RptTrasladoPlanes(opts.initialDate, opts.finalDate, Usuario.cdgimnasio, opts.idcliente, opts.codfactura, opts.intsucursal, opts.nitempresa).Tables[0];
            if (dt!=null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow o in dt.Rows)
                    {
                        attr objAttr = new attr();                      
                        objAttr.branch = o["suc_nombre"].ToString();
                        // suc_id and plusue_tiquetes go through Convert.ToInt32, so each row must
                        // hold numeric values there.
                        objAttr.idBranch = Convert.ToInt32(o["suc_id"]);
                        objAttr.idCliente = o["cli_id"].ToString();
                        objAttr.nombreCliente = o["cli_nombre"].ToString();
                        objAttr.codFactura = o["plusu_codFac"].ToString();
                        objAttr.plan = o["pla_nombre"].ToString();
                        objAttr.vigencia = o["plusue_fechaVcto"].ToString();
                        objAttr.idClienteTraslado = o["plusue_id"].ToString();
                        objAttr.fechaTraslado = o["plusue_fechaCompra"].ToString();
                        // A nonzero ticket count shows as, for example, "3 tiquetes". Zero falls
                        // back to transferred days, such as "15 días".
                        objAttr.diasTiquetesTraslados = Convert.ToInt32(o["plusue_tiquetes"])!=0 ? o["plusue_tiquetes"].ToString() + " tiquetes" : o["plusue_diasTraslados"].ToString()+" días";
                        obj.Add(objAttr);
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Returns the currency symbol stored in the employee's session so the page can format
        /// amounts.
        /// </summary>
        [WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession Usuario = new ObjSession();
            Usuario = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (Usuario == null)
            {
                throw new Exception("DeadSession");
            }

            return Usuario.strSimboloMoneda;
        }

    }
}
