/*
 * Serves an administrative operations report page for a gym account, with everything keyed to the
 * employee stored in Session["Empleado"]. On the first non-postback load it reads the day limit
 * for report queries and builds the company dropdown HTML, either from the branches the user may
 * enter or from every company of the gym. Browser calls go through static web methods that check
 * the session, create a new page instance and call its list methods. Those list methods fetch a
 * DataTable through InformeBll and map each row into infStacked or Top10 objects, and two of them
 * step the date range backwards to collect several periods into one list.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;




namespace Solnotra.NorriVo.Informes.Administrativo
{
    public partial class Reportedeoperaciones : System.Web.UI.Page
    {

        #region Atributos

        /// <summary>
        /// Holds the option markup for the company selector built in Page_Load; it is public, so it
        /// can be read outside the class, and it stays empty on postbacks because only the first
        /// request fills it.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user has branch-entry restrictions; otherwise it keeps its
        /// empty default.
        /// </summary>
        public string ConfiguradoSuc = "";
        public string diasReporte = "31"; // 31 días en caso que no haya un número configurado 

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession _objSession = new ObjSession();
            // Null when no employee is logged in, in which case nothing is built and all three
            // fields keep their defaults.
            _objSession = (ObjSession)Session["Empleado"];


            // Only the first request builds the lists; a postback gets a fresh page instance, so
            // the fields fall back to their initial values.
            if ((!IsPostBack) )
            {
                if (_objSession != null)
                {
                    DataTable Empresas = new DataTable("dtSuc");

                    int intSucursalPermiso = _objSession.intSucursal_Permitida;
                    int cdgimnasio = _objSession.cdgimnasio;
                    string strIdentificacionUsuario = _objSession.IdentificacionUsuario;

                    Boolean isConfiguraciontaxiva = false;
                    List<User_Branches_Entry> infListSucUser = new List<User_Branches_Entry>();







                    /*****  numero de dias que se pueden consultar en el reporte  *****/
                    tblConfiguracion configGym = new tblConfiguracion();
                    ConfiguracionBll configGymBll = new ConfiguracionBll(cdgimnasio);
                    configGym = configGymBll.GetConfiguration(cdgimnasio);
                    if (configGym != null)
                    {
                        // Without a configured limit diasReporte keeps its default of "31".
                        if (configGym.intLimitNumberDaysReports.HasValue)
                            diasReporte = (configGym.intLimitNumberDaysReports == null) ? "31" : configGym.intLimitNumberDaysReports.ToString();
                    }
                    /**************************************************************/

                    SucursalesIngresoUsrBll SucIngreso = new SucursalesIngresoUsrBll(_objSession.cdgimnasio);

                    // The branch-based list is used only when the session grants a branch
                    // permission and the user has at least one branch entry; if either is missing,
                    // the code falls back to the full company list.
                    if (intSucursalPermiso > 0)
                    {
                        infListSucUser = SucIngreso.List_User_Branches_Entry(_objSession.cdgimnasio, strIdentificacionUsuario);

                        if (infListSucUser.Count > 0)
                        {
                            isConfiguraciontaxiva = true;
                        }
                    }

                    if (isConfiguraciontaxiva)
                    {
                        ConfiguradoSuc = "SI";
                        // Rows must carry DESCRIPCION and ID columns; the leading "Seleccione"
                        // option has an empty value, so no company counts as chosen until the user
                        // picks one.
                        Empresas = SucIngreso.TablaSucursalIngresoUsuario(cdgimnasio, strIdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (Empresas != null && Empresas.Rows.Count > 0)
                        {
                            for (int i = 0; i < Empresas.Rows.Count; i++)
                            {
                                string descripcion = Empresas.Rows[i]["DESCRIPCION"].ToString();
                                string id = Empresas.Rows[i]["ID"].ToString();
                                // Both the value and the visible text are HTML-encoded before
                                // being concatenated into the markup.
                                ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(id) + "'>" + HttpUtility.HtmlEncode(descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll objempresabll = new EmpresasBll();
                        List<gim_empresas> ListarEmpresas = objempresabll.ListsRazonSocialGym(_objSession.cdgimnasio);

                        // In this branch the default option is "Todas" with value 0, and each
                        // company option uses its gim_nit as the value.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        
                        foreach (var item in ListarEmpresas)
                        {
                            ListEmpresa += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }

                    }
                }
            }
        }

        // Se utiliza para los reportes ingresos y compras
        public List<infStacked> listInfAdministrativosStackedBar(
            string accionReportName, 
            DateTime fechaDesde, 
            DateTime fechaHasta, 
            int cdgimnasio,
            int nPeriodos,
            string company)
        {
            InformeBll informeBll = new InformeBll();
            DataTable table = new DataTable();
            List<infStacked> lista = new List<infStacked>();
            // Period 0 uses the given range and each later period steps back in time. A whole
            // calendar month moves to the whole previous month, so 1 Mar–31 Mar becomes 1 Feb–28
            // Feb in a non-leap year. Any other range keeps its length and ends the day before the
            // previous start, so 10–16 Mar becomes 3–9 Mar. Rows from all periods go into one list
            // and are told apart by PERIODO.
            for (int i = 0; i < nPeriodos; i++)
            {
                if (i != 0)
                {
                    // The whole-month test compares fechaHasta.Day with the length of fechaDesde's
                    // month and also requires both dates to fall in the same month and year.
                    if (fechaDesde.Day == 1 &&
                        fechaHasta.Day == DateTime.DaysInMonth(fechaDesde.Year, fechaDesde.Month) &&
                        fechaDesde.Month == fechaHasta.Month &&
                        fechaDesde.Year == fechaHasta.Year)
                    {
                        fechaDesde = fechaDesde.AddMonths(-1);
                        fechaHasta = fechaDesde.AddDays(DateTime.DaysInMonth(fechaDesde.Year, fechaDesde.Month) - 1);
                    }
                    else
                    {
                        // rango is the day difference between the ends, 6 for 10–16 Mar, so the
                        // shifted range again covers 7 calendar days.
                        int rango = Convert.ToInt32((fechaHasta - fechaDesde).TotalDays);
                        fechaHasta = fechaDesde.AddDays(-1);
                        fechaDesde = fechaHasta.AddDays(-rango);
                    }
                }

                DataTable tabl = new DataTable();
                // Only the first table of the returned set is read, and a branch id of 0 is
                // passed.
                tabl = informeBll.InfAdministrativos(cdgimnasio, fechaDesde, fechaHasta, accionReportName, 0,company).Tables[0];
                foreach (DataRow item in tabl.Rows)
                {
                    infStacked infSt = new infStacked();
                    infSt.sucursal = item["SUCURSAL"].ToString();
                    infSt.value = item["CANTIDAD"].ToString();
                    infSt.periodo = item["PERIODO"].ToString();
                    // When TOTAL is DBNull, total is left unset rather than becoming an empty
                    // string.
                    if (item["TOTAL"] != DBNull.Value)
                    {
                        infSt.total = item["TOTAL"].ToString();
                    }
                    lista.Add(infSt);
                }
            }

            return lista;
        }

        // Se utiliza para los reportes de visitas
        public List<infStacked> listInfAdministrativosLines(string accionReportName, DateTime fechaDesde, DateTime fechaHasta, int cdgimnasio,string company)
        {
            InformeBll informeBll = new InformeBll();
            DataTable table = new DataTable();
            List<infStacked> lista = new List<infStacked>();

            DataTable tabl = new DataTable();
            // Every row is labelled "Todas" and the date range is queried once; a DBNull TOTAL
            // becomes an empty string through ToString.
            tabl = informeBll.InfAdministrativos(cdgimnasio, fechaDesde, fechaHasta, accionReportName, 0,company).Tables[0];
            
            foreach (DataRow item in tabl.Rows)
            {
                infStacked infSt = new infStacked();
                infSt.sucursal = "Todas";
                infSt.value = item["CANTIDAD"].ToString();
                infSt.periodo = item["PERIODO"].ToString();
                infSt.total = item["TOTAL"].ToString();
                lista.Add(infSt);
            }
            return lista;
        }


        // Se utiliza para los reportes donde los datos tienen porcentajes
        public List<infStacked> listInfAdministrativosBar(string accionReportName, DateTime fechaDesde, DateTime fechaHasta,int cdgimnasio,int idsucursal,string company)
        {
            InformeBll informeBll = new InformeBll();
            DataTable table = new DataTable();
            List<infStacked> lista = new List<infStacked>();
            
            DataTable tabl = new DataTable();
            // Passes the caller's idsucursal through, unlike the other list methods, which always
            // send 0.
            tabl = informeBll.InfAdministrativos(cdgimnasio, fechaDesde, fechaHasta, accionReportName, idsucursal,company).Tables[0];
            foreach (DataRow item in tabl.Rows)
            {
                infStacked infSt = new infStacked();
                // ID must convert to an int; a DBNull or non-numeric value throws, and the
                // infAdministrativosBar web method turns that into null.
                infSt.Idsucursal = Convert.ToInt32(item["ID"]);
                infSt.sucursal = item["ENCABEZADO"].ToString();
                infSt.total = item["TOTAL"].ToString();
                lista.Add(infSt);
            }
            
            return lista;
        }

        // Se utiliza para los reportes ocupacion y uso
        public List<infStacked> listInfAdministrativosOcupacionyUso(
            string accionReportName,
            DateTime fechaDesde, 
            DateTime fechaHasta,
            string horaDesde,
            string horaHasta,
            int cdgimnasio, 
            int nPeriodos,
            string company)
        {
            InformeBll informeBll = new InformeBll();
            DataTable table = new DataTable();
            List<infStacked> lista = new List<infStacked>();
            // Uses the same backwards period walk as listInfAdministrativosStackedBar, but each
            // period is queried with the hour window horaDesde–horaHasta and no TOTAL column is
            // read.
            for (int i = 0; i < nPeriodos; i++)
            {
                if (i != 0)
                {
                    if (fechaDesde.Day == 1 &&
                        fechaHasta.Day == DateTime.DaysInMonth(fechaDesde.Year, fechaDesde.Month) &&
                        fechaDesde.Month == fechaHasta.Month &&
                        fechaDesde.Year == fechaHasta.Year)
                    {
                        fechaDesde = fechaDesde.AddMonths(-1);
                        fechaHasta = fechaDesde.AddDays(DateTime.DaysInMonth(fechaDesde.Year, fechaDesde.Month) - 1);
                    }
                    else
                    {
                        int rango = Convert.ToInt32((fechaHasta - fechaDesde).TotalDays);
                        fechaHasta = fechaDesde.AddDays(-1);
                        fechaDesde = fechaHasta.AddDays(-rango);
                        
                    }
                }

                DataTable tabl = new DataTable();
                tabl = informeBll.InfAdministrativosOcupacion(cdgimnasio,fechaDesde, fechaHasta, horaDesde,horaHasta, accionReportName,0,company).Tables[0];
                foreach (DataRow item in tabl.Rows)
                {
                    infStacked infSt = new infStacked();
                    infSt.sucursal = item["SUCURSAL"].ToString();
                    infSt.value = item["CANTIDAD"].ToString();
                    infSt.periodo = item["PERIODO"].ToString();
                    lista.Add(infSt);
                }
            }

            return lista;
        }

        // Consulta y devuelve el top 10 de las personas que mas hacen uso del gimnasio
        public List<Top10> listinfAdministrativos10MasUsan(string accionReportName, 
            DateTime fechaDesde, 
            DateTime fechaHasta,
            string horaDesde,
            string horaHasta,
            int cdgimnasio ,string company)
        {
            InformeBll informeBll = new InformeBll();
            List<Top10> lista10UsaGym = new List<Top10>();
            DataTable table = new DataTable();
            // The list holds every row the query returns, since nothing here limits it to ten, and
            // HORAS_TOTALES is kept as text.
            table = informeBll.InfAdministrativosOcupacion(cdgimnasio,fechaDesde, fechaHasta, horaDesde,horaHasta, accionReportName,0,company).Tables[0];

            foreach (DataRow item in table.Rows)
            {
                Top10 oTop = new Top10();
                oTop.Identificacion = item["IDENTIFICACION"].ToString();
                oTop.Nombre = item["CLIENTE"].ToString();
                oTop.Horas = item["HORAS_TOTALES"].ToString();
                lista10UsaGym.Add(oTop);
            }

            return lista10UsaGym;
        }

        /// <summary>
        /// Static page methods have no page instance, so a new Reportedeoperaciones is created only
        /// to reach the instance list methods, which use no page state. This method returns null
        /// without a session, and unlike the other report methods it has no catch, so query errors
        /// reach the caller as exceptions.
        /// </summary>
        [WebMethod]
        public static List<infStacked> infAdministrativosStackedBar(
            string accionReportName,
            DateTime fechaDesde,
            DateTime fechaHasta,
            int nPeriodos,
            string company)
        {
            ObjSession _objSession = new ObjSession();
            Reportedeoperaciones reporteOperaciones = new Reportedeoperaciones();
            _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (_objSession == null)
                return null;

            
            return reporteOperaciones.listInfAdministrativosStackedBar(
                accionReportName,
                fechaDesde,
                fechaHasta,
                _objSession.cdgimnasio,
                nPeriodos,
                company);
        }

        [WebMethod]
        public static List<infStacked> infAdministrativosLines(
            string accionReportName,
            DateTime fechaDesde,
            DateTime fechaHasta ,
          string company)
        {
            // Any exception is caught and returned as null, the same value as a missing session,
            // so the caller cannot tell the two apart.
            try
            {
                ObjSession _objSession = new ObjSession();
                Reportedeoperaciones reporteOperaciones = new Reportedeoperaciones();
                _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (_objSession == null)
                    return null;

                return reporteOperaciones.listInfAdministrativosLines(accionReportName, 
                                                                        fechaDesde, 
                                                                        fechaHasta, 
                                                                        _objSession.cdgimnasio, company);
            }
            catch (Exception)
            {
                
                return null;
            }
        }
        [WebMethod]
        public static List<infStacked> infAdministrativosBar(
            string accionReportName,
            DateTime fechaDesde,
            DateTime fechaHasta,
            int idsucursal,
            string company)
        {
            // Handles errors the same way as infAdministrativosLines: a failure and a missing
            // session both come back as null.
            try
            {
                ObjSession _objSession = new ObjSession();
                Reportedeoperaciones reporteOperaciones = new Reportedeoperaciones();
                _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (_objSession == null)
                    return null;
                
                return reporteOperaciones.listInfAdministrativosBar(
                    accionReportName,
                    fechaDesde,
                    fechaHasta,
                    _objSession.cdgimnasio,
                    idsucursal,
                    company);
            }
            catch (Exception)
            {
                
                return null;
            }
        }

        [WebMethod]
        public static List<infStacked> infAdministrativosOcupacionyUso(
            string accionReportName,
            DateTime fechaDesde, 
            DateTime fechaHasta, 
            string horaDesde, 
            string horaHasta, 
            int nPeriodos,
            string company)
        {
            // Same null-on-failure handling; nPeriodos controls how many backward periods are
            // queried.
            try
            {
                ObjSession _objSession = new ObjSession();
                Reportedeoperaciones reporteOperaciones = new Reportedeoperaciones();
                _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (_objSession == null)
                    return null;
                
                return reporteOperaciones.listInfAdministrativosOcupacionyUso(
                    accionReportName,
                    fechaDesde, 
                    fechaHasta,
                    horaDesde,
                    horaHasta,
                    _objSession.cdgimnasio,
                    nPeriodos,
                    company);
            }
            catch (Exception)
            {
             
                return null;
            }
        }

        [WebMethod]
        public static List<Top10> infAdministrativos10MasUsan
            (string accionReportName, 
            DateTime fechaDesde, 
            DateTime fechaHasta, 
            string horaDesde, 
            string horaHasta,
            string company)
        {
            // Same null-on-failure handling as the other report methods.
            try
            {
                ObjSession _objSession = new ObjSession();
                Reportedeoperaciones reporteOperaciones = new Reportedeoperaciones();
                _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (_objSession == null)
                    return null;

                return reporteOperaciones.listinfAdministrativos10MasUsan(
                    accionReportName, 
                    fechaDesde, 
                    fechaHasta,
                    horaDesde,
                    horaHasta,
                    _objSession.cdgimnasio,company);
            }
            catch (Exception)
            {
                
                return null;
            }
        }

        [WebMethod]
        public static bool ValidateSession()
        {
            // Lets the client check for a live session before calling the report methods; any
            // exception also reports false.
            try
            {
                ObjSession _objSession = new ObjSession();
                _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (_objSession == null)
                {
                    return false;
                }

                return true;

            }
            catch (Exception)
            {

                return false;
            }

        }

        [WebMethod]
        public static string SimboloMoneda()
        {
            ObjSession _objSession = new ObjSession();
            _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Unlike the report methods, a missing session throws with the message "DeadSession"
            // instead of returning null.
            if (_objSession == null)
             throw new Exception("DeadSession"); 
            return _objSession.strSimboloMoneda;
        }
    }

    /// <summary>
    /// Holds one row of the most-frequent-users query as three strings: identification, client name
    /// and total hours.
    /// </summary>
    public class Top10
    {
        private string identificacion;

        public string Identificacion
        {
            get { return identificacion; }
            set { identificacion = value; }
        }
        private string nombre;

        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }
        private string horas;

        public string Horas
        {
            get { return horas; }
            set { horas = value; }
        }
    }
}
