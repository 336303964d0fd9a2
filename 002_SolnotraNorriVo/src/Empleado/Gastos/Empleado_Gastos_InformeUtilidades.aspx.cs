/*
 * Serves an employee-facing profit report. On first load it reads the gym's configured limit on
 * report days into diasReporte. Two page methods answer client calls. generarInformeUtilidadesWS
 * takes the session employee's gym and runs the InformeBll profit query for a date range and
 * branch. It turns each result row into an infBarUtils holding income, expenses and their
 * difference as strings. SimboloMoneda returns the session's currency symbol, and both page
 * methods depend on the "Empleado" session entry.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Gastos
{
    public partial class Empleado_Gastos_InformeUtilidades : System.Web.UI.Page
    {
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Default of 31 days. Page_Load replaces it with the gym's intLimitNumberDaysReports when
        /// that value is set.
        /// </summary>
        public string diasReporte = "31";
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)Session["Empleado"]);

            // Runs only on the first request and only with an employee in session. On postbacks a
            // new page instance keeps diasReporte at its "31" default.
            if (!IsPostBack)
            {
                if (ObjUser != null)
                {
                    DataTable dtSucursales = new DataTable("dtSuc");
                    int currentSucursalId = ObjUser.intSucursal_Permitida;
                    int gymId = ObjUser.cdgimnasio;
                    string userId = ObjUser.IdentificacionUsuario;
                    bool bConfiguradoSuc = false;
                    tblConfiguracion objConfiguration = new tblConfiguracion();
                    ConfiguracionBll bllConfiguration = new ConfiguracionBll(gymId);
                    objConfiguration = bllConfiguration.GetConfiguration(gymId);
                    if (objConfiguration != null)
                    {
                        if (objConfiguration.intLimitNumberDaysReports.HasValue)
                        {
                            if (!objConfiguration.intLimitNumberDaysReports.HasValue)
                                diasReporte = "31";
                            else
                                diasReporte = objConfiguration.intLimitNumberDaysReports.ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// One entry per branch row returned by the profit query. The amounts are carried as
        /// strings produced by double.ToString() in the current culture.
        /// </summary>
        [Serializable]
        public class infBarUtils
        {
            public int idSucursal { get; set; }
            public string sucursal { get; set; }
            public string tIngresos { get; set; }
            public string tEgresos { get; set; }
            public string tUtilidad { get; set; }
        }
        /// <summary>
        /// Reads the first table of the InfUtilidades result set and maps each row. tUtilidad is
        /// income minus expenses, e.g. TOTAL_INGRESOS 1500 and TOTAL_EGRESOS 400 give 1100. An
        /// empty table gives an empty list.
        /// </summary>
        public List<infBarUtils> listInfUtilidadesBar(DateTime fechaDesde, DateTime fechaHasta, int cdgimnasio, int idSucursal)
        {
            InformeBll bllInforme = new InformeBll(cdgimnasio);
            DataTable Tabla = new DataTable();
            List<infBarUtils> lista = new List<infBarUtils>();
            DataTable dtResultados = new DataTable();
            dtResultados = bllInforme.InfUtilidades(cdgimnasio, fechaDesde, fechaHasta, idSucursal).Tables[0];
            foreach (DataRow dr in dtResultados.Rows)
            {
                double tEgresos = Convert.ToDouble(dr["TOTAL_EGRESOS"].ToString().Replace(".", ","));
                double tIngresos = Convert.ToDouble(dr["TOTAL_INGRESOS"].ToString().Replace(".", ","));
                lista.Add(new infBarUtils
                {
                    idSucursal = Convert.ToInt32(dr["ID"]),
                    sucursal = dr["SUCURSAL"].ToString(),
                    tEgresos = tEgresos.ToString(),
                    tIngresos = tIngresos.ToString(),
                    tUtilidad = (tIngresos - tEgresos).ToString()
                });
            }
            return lista;
        }
        [WebMethod]
        public static List<infBarUtils> generarInformeUtilidadesWS(DateTime fechaDesde, DateTime fechaHasta, int idSucursal)
        {
            ObjSession ObjUser = new ObjSession();
            // A new page instance is created only to reach the instance method. The gym id comes
            // from the session, while the dates and branch id come from the client.
            Empleado_Gastos_InformeUtilidades pagina = new Empleado_Gastos_InformeUtilidades();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);
            // A missing session returns null instead of throwing, unlike SimboloMoneda.
            if (ObjUser == null)
                return null;
            else
                return pagina.listInfUtilidadesBar(fechaDesde, fechaHasta, ObjUser.cdgimnasio, idSucursal);
        }
        [WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession ObjUser = new ObjSession();
            ObjUser = ((ObjSession)HttpContext.Current.Session["Empleado"]);

            // A missing session raises an exception with the message "DeadSession" instead of
            // returning a value.
            if (ObjUser == null)
                throw new Exception("DeadSession");
            return ObjUser.strSimboloMoneda;
        }
    }
}
