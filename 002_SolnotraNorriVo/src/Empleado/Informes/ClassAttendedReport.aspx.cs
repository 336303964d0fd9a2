/*
 * Serves the class attendance report page: the first request builds the company selector and the
 * report day limit, and static web methods answer client calls with employee lists, class lists
 * and report rows. Page_Load reads the "Empleado" session object, looks up the gym configuration
 * for the day limit, and writes company options as HTML into ListEmpresa. If the user has branch
 * entries, those options come only from their branches; otherwise every company of the gym is
 * listed. Each web method reads the same session entry and throws "DeadSession" when it is
 * missing. The report call creates a page instance to reach a private helper, which hands the
 * filters to ClassAttendanceBll.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Data;
using static NorriVo.Core.Entidades.eClassesAttendance;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Informes
{
    public class Empleado_Informes_ClassAttendedReport : System.Web.UI.Page
    {

#region VARIABLES
        /// <summary>
        /// HTML option markup for the company selector, built in Page_Load. It stays empty on
        /// postbacks and when there is no session.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has at least one branch entry; otherwise it stays empty.
        /// </summary>
        public string ConfiguradoSuc = "";
		/// <summary>
		/// Report day limit, held as a string. It keeps "31" unless the gym configuration has a
		/// value for intLimitNumberDaysReports.
		/// </summary>
		public string diasReporte = "31";
#endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objEmpleado = new ObjSession();

            // The cast yields null when the session has no "Empleado" entry; the page then skips
            // all setup and the fields keep their defaults.
            objEmpleado = (ObjSession)Session["Empleado"];

            if (!this.IsPostBack)
            {
                if (objEmpleado != null)
                {
                    DataTable dt = new DataTable("dtSuc");
                    int intSucursal_Permitida = objEmpleado.intSucursal_Permitida;
                    int cdgimnasio = objEmpleado.cdgimnasio;
                    string strCedEmpleado = objEmpleado.IdentificacionUsuario;
                    bool sucConfigurada = false;

					tblConfiguracion _configurations = new tblConfiguracion();
					ConfiguracionBll ConfiguracionO = new ConfiguracionBll(cdgimnasio);
					_configurations = ConfiguracionO.GetConfiguration(cdgimnasio);
					if (_configurations != null)
					{
						if (_configurations.intLimitNumberDaysReports.HasValue)
						{
							// A configured limit of 90 gives "90". This line is reached only when
							// HasValue is true, so the "31" branch here never applies.
							diasReporte = _configurations.intLimitNumberDaysReports.HasValue ? (_configurations.intLimitNumberDaysReports.Value.ToString()) : "31";
						}
					}

					SucursalesIngresoUsrBll bllSucIngreso = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstSucIngUsr = new List<User_Branches_Entry>();
                    // Branches restrict the user only when intSucursal_Permitida is positive and
                    // the branch entry list is not empty. A zero value or an empty list falls
                    // through to the full company list.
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
                        // The "EmpresaSucursal" mode returns the companies reached through the
                        // user's branches, read below from the DESCRIPCION and ID columns.
                        dt = bllSucIngreso.TablaSucursalIngresoUsuario(cdgimnasio, strCedEmpleado, "EmpresaSucursal", "", 0, false, 0, 0);

                        // Restricted users start from an empty-value "Seleccione" option, so they
                        // must pick a company. Assigning here replaces any earlier markup.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                string varDescripcion = dt.Rows[i]["DESCRIPCION"].ToString();
                                string varValue = dt.Rows[i]["ID"].ToString();

                                ListEmpresa += "<option value='" + varValue + "'>" + varDescripcion + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll _EmpresasBll = new EmpresasBll();
                        List<gim_empresas> EmpresasList = _EmpresasBll.ListsRazonSocialGym(objEmpleado.cdgimnasio);
                        // Unrestricted users get "Todas" with value 0 preselected, then one option
                        // per company keyed by its NIT.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas _Empresa in EmpresasList)
                        {
                            ListEmpresa += "<option value='" + _Empresa.gim_nit + "'>" + _Empresa.gim_razon_social + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the gym's employees for a dropdown. Value is the identification, and Description
        /// joins the first name and both surnames with single spaces.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getEmployeesServer()
        {
            ObjSession objEmpleado = new ObjSession();

            objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmpleado == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> arrRes = new List<DropDownInfoEntityString>();


            EmpleadosBll _Empleados = new EmpleadosBll(objEmpleado.cdgimnasio);
            List<gim_empleados> arrListEmpleados = _Empleados.GetEmployeesList(objEmpleado.cdgimnasio);

            foreach (gim_empleados objEmpleados in arrListEmpleados)
            {
                arrRes.Add(new DropDownInfoEntityString()
                {
                    Value = objEmpleados.emp_identifi,
                    Description = (objEmpleados.emp_nombre + " " + objEmpleados.emp_primer_apellido + " " + objEmpleados.emp_segundo_apellido)
                });
            }

            return arrRes;
        }

        /// <summary>
        /// Returns the gym's classes for a dropdown, using the class code as a string value and the
        /// class name as its description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> getClassesServer()
        {
            ObjSession objEmpleado = new ObjSession();

            objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmpleado == null)
                throw new Exception("DeadSession");

            List<DropDownInfoEntityString> arrRes = new List<DropDownInfoEntityString>();

            ClasesBll classes = new ClasesBll(objEmpleado.cdgimnasio);
            List<gim_clases> arrListEmpleados = classes.GetListadoClases(objEmpleado.cdgimnasio);

            foreach (gim_clases objEmpleados in arrListEmpleados)
            {
                arrRes.Add(new DropDownInfoEntityString()
                {
                    Value = objEmpleados.cdclase.ToString(),
                    Description = objEmpleados.nombre
                });
            }

            return arrRes;
        }

        /// <summary>
        /// Passes the filters and gym code to ClassAttendanceBll and returns its rows unchanged.
        /// </summary>
        private List<attr> getReportClassAttended(int cdgimnasio, options opts) {
            ObjSession objEmpleado = new ObjSession();

            List<attr> arrRes = new List<attr>();

            ClassAttendanceBll _Classes = new ClassAttendanceBll(cdgimnasio);

            arrRes = _Classes.getReportClassAttended(opts, cdgimnasio);
            return arrRes;
        }

        /// <summary>
        /// A static web method cannot reach instance members, so it builds a bare page instance to
        /// call the helper. The gym code comes from the session, not from the client's options.
        /// </summary>
        [WebMethod]
        public static List<attr> getReportClassAttendedServer(options opts)
        {
            ObjSession objEmpleado = new ObjSession();
            Empleado_Informes_ClassAttendedReport bs = new Empleado_Informes_ClassAttendedReport();
            objEmpleado = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objEmpleado == null)
                throw new Exception("DeadSession");

            return bs.getReportClassAttended(objEmpleado.cdgimnasio, opts);
        }
    }
}
