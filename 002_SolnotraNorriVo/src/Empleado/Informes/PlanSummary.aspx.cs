/*
 * Serves the plan summary report page, with the same first-load setup as the other report pages:
 * it reads the report day limit and builds HTML options for the company selector, here with
 * HTML-encoded values and text. Static web methods check the "Empleado" session and throw
 * "DeadSession" when it is missing. They return report rows, the session's currency symbol, or the
 * branches of one company. Report rows come from InformeBll as a DataTable, and a private helper
 * maps each row into attr objects with money values rounded. Branch lists follow the same rule as
 * the company selector: if the user has branch entries, only those branches are listed; otherwise
 * all branches of the company are. Either way the list is sorted by description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL; 
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using static NorriVo.Core.Entidades.ePlanSummary;

namespace Solnotra.NorriVo.Empleado.Informes
{
    /// <summary>
    /// Informe de Planes
    /// </summary>
    public class Empleado_Informes_PlanSummary : System.Web.UI.Page
    {
	
		#region VARIABLES 
        /// <summary>
        /// Company option markup, filled only on the first request when a session exists.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is limited to configured branches.
        /// </summary>
        public string ConfiguradoSuc = "";
		/// <summary>
		/// Report day limit as text. The default "31" is replaced by the configured
		/// intLimitNumberDaysReports when one is set.
		/// </summary>
		public string diasReporte = "31";
		#endregion
        /// <summary>
        /// Evento Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            ObjSession objEmpleado = new ObjSession();

            // Null when the session lacks "Empleado"; the setup below is then skipped.
            objEmpleado = (ObjSession)Session["Empleado"];

            if (!this.IsPostBack)
            {
                if (objEmpleado != null)
                {
                    #region CARGAR_DROPDOWN_EMPRESA

                    DataTable dt = new DataTable("dtSuc");
                    int intSucursal_Permitida = objEmpleado.intSucursal_Permitida;
                    int cdgimnasio = objEmpleado.cdgimnasio;
                    string strCedEmpleado = objEmpleado.IdentificacionUsuario;
                    bool sucConfigurada = false;

					tblConfiguracion _configurations = new tblConfiguracion();

					ConfiguracionBll ConfiguracionO = new ConfiguracionBll(cdgimnasio);
					_configurations = ConfiguracionO.GetConfiguration(cdgimnasio);
					if(_configurations!=null)
					{
						if(_configurations.intLimitNumberDaysReports.HasValue)
						{
							// A configured value of 60 becomes "60"; the "31" fallback cannot
							// apply inside this HasValue check.
							diasReporte = _configurations.intLimitNumberDaysReports.HasValue ? (_configurations.intLimitNumberDaysReports.Value.ToString()) : "31";
						}	
					}

                    SucursalesIngresoUsrBll bllSucIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstSucIngUsr = new List<User_Branches_Entry>();
                    // Branch restriction requires both a positive intSucursal_Permitida and at
                    // least one branch entry for the user's identification.
                    if (intSucursal_Permitida > 0)
            {
                        lstSucIngUsr = bllSucIngreso.List_User_Branches_Entry(cdgimnasio, strCedEmpleado);
                        if (lstSucIngUsr.Count > 0)
                        {
                            sucConfigurada = true;
                        }
                    }

                    if (sucConfigurada)
                {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" mode lists only the companies reached through the
                        // user's branches.
                        dt = bllSucIngreso.TablaSucursalIngresoUsuario(cdgimnasio, strCedEmpleado, "EmpresaSucursal", "", 0, false, 0, 0);

                        // Restricted users get an empty-value "Seleccione" placeholder instead of
                        // an all-companies choice.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dt != null && dt.Rows.Count > 0)
                    {
                            for (int i = 0; i < dt.Rows.Count; i++)
                        {
                                string varDescripcion = dt.Rows[i]["DESCRIPCION"].ToString();
                                string varValue = dt.Rows[i]["ID"].ToString();

                                // HtmlEncode keeps characters such as quotes or angle brackets in
                                // ids or names from breaking the option markup.
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(varValue) + "'>" + HttpUtility.HtmlEncode(varDescripcion) + "</option>";
                    }
                }
                }
                    else
                {
                        EmpresasBll _EmpresasBll = new EmpresasBll();
                        List<gim_empresas> EmpresasList = _EmpresasBll.ListsRazonSocialGym(objEmpleado.cdgimnasio);
                        // Value 0 with "Todas" is the preselected all-companies choice for users
                        // without branch limits.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas _Empresa in EmpresasList)
                {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(_Empresa.gim_nit) + "'>" + HttpUtility.HtmlEncode(_Empresa.gim_razon_social) + "</option>";
                        }
                    }
                    #endregion
                }
            }
        }

        private List<attr> getReportSummary(int cdgimnasio, options opts)
        {
            ObjSession objEmpleado = new ObjSession();

            List<attr> arrRes = new List<attr>();
            DataTable reporte = new DataTable("tableResult");

            InformeBll _informe = new InformeBll(cdgimnasio);

            // Dates are sent as eight-digit yyyyMMdd strings, along with the company NIT, the
            // include-users flag, the plan range and the branch id.
            reporte = _informe.RptResumenPlanesMWeb(opts.dateFrom.ToString("yyyyMMdd"), opts.dateTo.ToString("yyyyMMdd"), cdgimnasio, opts.nit, opts.includeUsers, opts.planFrom, opts.planTo,opts.idBranch);

            // An empty result table yields an empty list rather than an error.
            if (reporte.Rows.Count > 0)
            {
                foreach (DataRow r in reporte.Rows) {
                    arrRes.Add(new attr()
                    {
                        quantity = Convert.ToInt32(r["Cantidad"]),
                        code = r["Codigo"].ToString(),
                        courtesy = r["Cortesia"].ToString(),
                        IVA = Math.Round(Convert.ToDouble(r["Iva"]),2),
                        plans = r["Planes"].ToString(),
                        branch = r["SUCURSAL"].ToString(),
                        idBranch = Convert.ToInt32(r["cdSucursal"]),
                        total = Math.Round(Convert.ToDouble(r["Total"]),2),
                        id = r["ID"].ToString(),
                        name = r["Nombre"].ToString()
                    }
                    );
                }
            }
            return arrRes;
        }

        /// <summary>
        /// The gym code comes from the session, so client options cannot choose another gym. The
        /// page instance exists only to call the private helper.
        /// </summary>
        [WebMethod]
        public static List<attr> getReportSummaryServer(options opts)
        {
            ObjSession objEmpleado = new ObjSession();
            Empleado_Informes_PlanSummary ps = new Empleado_Informes_PlanSummary();
            objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmpleado == null)
                throw new Exception("DeadSession");

            return ps.getReportSummary(objEmpleado.cdgimnasio, opts );
        }

		 /// <summary>
		 /// Returns the currency symbol stored in the session, so the client can format the
		 /// report's amounts.
		 /// </summary>
		 [WebMethod]
        public static string SimboloMoneda()
		{
			ObjSession objEmpleado = new ObjSession();

			objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

			if (objEmpleado == null)
				throw new Exception("DeadSession");

			return objEmpleado.strSimboloMoneda;
		}

        #region LLENAR_DROPDOWNLIST

        /// <summary>
        /// Carga las Sucursales
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            // The session supplies the gym, the user's identification and the branch permission
            // used to pick between the two lookups below.
            ObjSession objEmpleado = new ObjSession();

            objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmpleado == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> MainListSuc = new List<DropDownInfoEntityString>();

            List<DropDownInfoEntityString> arrRes = new List<DropDownInfoEntityString>();
            
            #region CARGAR_DROPDOWN_SUCURSAL
            DataTable dt = new DataTable("dtSuc");
            int intSucursal_Permitida = objEmpleado.intSucursal_Permitida;
            int cdgimnasio = objEmpleado.cdgimnasio;
            string strCedEmpleado = objEmpleado.IdentificacionUsuario;
            bool sucConfigurada = false;

            SucursalesIngresoUsrBll bllSucIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> lstSucIngUsr = new List<User_Branches_Entry>();
            if (intSucursal_Permitida > 0)
            {
                lstSucIngUsr = bllSucIngreso.List_User_Branches_Entry(cdgimnasio, strCedEmpleado);
                if (lstSucIngUsr.Count > 0)
                {
                    sucConfigurada = true;
                }
            }

            if (sucConfigurada)
            {

                // The "SucursalesIngreso" mode with the trimmed NIT returns only the branches of
                // that company that the user may enter.
                dt = bllSucIngreso.TablaSucursalIngresoUsuario(cdgimnasio, strCedEmpleado, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DropDownInfoEntityString _DropDown = new DropDownInfoEntityString();
                        _DropDown.Description = dt.Rows[i]["DESCRIPCION"].ToString();
                        _DropDown.Value = dt.Rows[i]["ID"].ToString();
                        arrRes.Add(_DropDown);
                    }
                }
                // Both paths sort by Description in ascending order, so the dropdown is
                // alphabetical whichever source filled it.
                MainListSuc = arrRes.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll _Sucursal = new SucursalesBll();
                // Users without branch limits get every branch of the given NIT from
                // SucursalesBll; here the NIT is passed untrimmed.
                arrRes = _Sucursal.GetDropDownListInfoNit(objEmpleado.cdgimnasio, nit);
                MainListSuc = arrRes.OrderBy(o => o.Description).ToList();
            }
            #endregion

            return MainListSuc;
        }
        #endregion
    }
}
