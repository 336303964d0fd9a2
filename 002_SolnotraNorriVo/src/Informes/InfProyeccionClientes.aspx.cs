/*
 * Builds a client projection report for one gym. It counts plan sales, active plans and
 * cancellations by branch and by month. On first load, Page_Load fills the public fields
 * ListEmpresa, ConfiguradoSuc and diasReporte from the session user, the gym configuration and the
 * branches that user may enter. The page then calls two web methods: CargarSucursales returns the
 * branches of a chosen company nit, and cargarInforme checks the session and branch access before
 * ListaInforme queries the BLL classes and returns a flat list of rows. All entry points read the
 * "Empleado" session object and share one branch-restriction rule: intSucursal_Permitida above
 * zero and at least one User_Branches_Entry for the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

using Solnotra.NorriVo.AppCode;

using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

using System.Data;

namespace Solnotra.NorriVo.Informes
{
    public partial class InfProyeccionClientes : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option elements for the company selector, built as one string. Only the !IsPostBack
        /// path fills it, and the page object is recreated for each request, so it is empty on
        /// postbacks.
        /// </summary>
        public String ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is limited to configured branches; otherwise it stays
        /// empty.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Largest day span allowed for the report, held as text; 31 unless the gym configuration
        /// sets intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Si no hay una sesion activa, no se carga la pagina
            if (!RegistrarSesion.ValidarSiHaySesion())
            {
                return;
            }

            var session = new ObjSession();
            // The new ObjSession is replaced at once by the session entry, so session is null when
            // "Empleado" is missing; the null check below covers that.
            session = ((ObjSession)Session["Empleado"]);

            if (!IsPostBack)
            {
                if (session != null)
                {
                    DataTable dtSuc = new DataTable("dtSuc");
                    var permisoSuc = session.intSucursal_Permitida; // variable de session que dice si el usuario  tiene o no acceso a las sucursales permitidas del ingreso
                    var cdgimnasio = session.cdgimnasio;
                    string identificacionUsuario = session.IdentificacionUsuario;
                    bool tieneConfiguradoSede = false;

                    #region Validar acceso reporte configurado
                    //configuración de rango de fechas de acceso al informe:
                    ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
                    tblConfiguracion configuracion = new tblConfiguracion();
                    // When no configuration comes back, diasReporte keeps its default of "31".
                    configuracion = configuracionBll.GetConfiguration(cdgimnasio);

                    if (configuracion != null)
                    {
                        if (configuracion.intLimitNumberDaysReports != null)
                        {
                            // A configured limit of 60, for example, becomes the string "60".
                            diasReporte = configuracion.intLimitNumberDaysReports == null ? "31" : configuracion.intLimitNumberDaysReports.ToString();
                        }
                    }
                    #endregion Validar acceso reporte configurado

                    SucursalesIngresoUsrBll sucursalesIngresoUsrBll = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> lstBranchEntry = new List<User_Branches_Entry>();
                    // The restriction needs both a positive session flag and a non-empty entry
                    // list; a positive flag with no entries falls through to the unrestricted
                    // company list.
                    if (permisoSuc > 0)
                    {
                        lstBranchEntry = sucursalesIngresoUsrBll.List_User_Branches_Entry(
                            cdgimnasio,
                            identificacionUsuario
                            );

                        if (lstBranchEntry.Count > 0)
                        {
                            tieneConfiguradoSede = true;
                        }
                    }

                    if (tieneConfiguradoSede)
                    {
                        ConfiguradoSuc = "SI";

                        // In "EmpresaSucursal" mode, each row's ID and DESCRIPCION columns become
                        // the option value and text.
                        dtSuc = sucursalesIngresoUsrBll.TablaSucursalIngresoUsuario(
                            cdgimnasio,
                            identificacionUsuario,
                            "EmpresaSucursal",
                            "",
                            0,
                            false,
                            0,
                            0
                            );

                        // Restricted users get an empty-value "Seleccione" option first, followed
                        // only by the rows of dtSuc.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtSuc != null && dtSuc.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtSuc.Rows.Count; i++)
                            {
                                string txt = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                                string val = dtSuc.Rows[i]["ID"].ToString();
                                // Option text and value are HTML encoded before being concatenated.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(val) + "'>" + HttpUtility.HtmlEncode(txt) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll empresaBll = new EmpresasBll();
                        List<gim_empresas> list = empresaBll.ListsRazonSocialGym(session.cdgimnasio);

                        // ListEmpresa is still empty here, so the list opens with "Todas" (value
                        // 0), followed by one option per company valued by its nit.
                        ListEmpresa = ListEmpresa + "<option value='0' selected='selected'>Todas</option>";
                        foreach (var item in list)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                        }
                    }

                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Returns the report rows for fechaDesde..fechaHasta. Each branch scope adds, in order: a
        /// "planesVendidos" row of per-plan sales counts, an "activos" row of per-plan active
        /// counts with the range's cancellation count, then one row per month. Every count is the
        /// Rows.Count of a BLL query. Per scope this costs two queries per plan, one cancellation
        /// query, and for each month one cancellation query plus one query per plan.
        /// </summary>
        private static List<infProyeccionClientes> ListaInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, int cdgimnasio)
        {
            TimeSpan horaInicial = new TimeSpan(0, 0, 0);
            TimeSpan horaFinal = new TimeSpan(23, 59, 59);
            // Widens the range to whole days: 15 Jan 10:30 to 10 Mar 08:00 becomes 15 Jan 00:00:00
            // to 10 Mar 23:59:59.
            fechaDesde = fechaDesde.Date + horaInicial;
            fechaHasta = fechaHasta.Date + horaFinal;

            var listaPlanesXSucursal = new List<infProyeccionClientes>();
            var sucursalesBll = new SucursalesBll();
            var planesVendidos = new infProyeccionClientes();
            var activos = new infProyeccionClientes();
            List<gim_planes> listaPlanes = new List<gim_planes>();
            PlanesBll planesBll = new PlanesBll();
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();
            CancelacionPlanBll cancelacionPlanBll = new CancelacionPlanBll();

            // Comes down to consolidado or idSucursal != 0, which builds a single scope;
            // idSucursal 0 in that scope is labelled "Todas". Only an unconsolidated request with
            // idSucursal 0 takes the else path, which repeats the block for every branch of the
            // gym.
            if (consolidado || (idSucursal != 0 && !consolidado))
            {
                planesVendidos = new infProyeccionClientes();
                activos = new infProyeccionClientes();
                planesVendidos.descripcion = "planesVendidos";

                if (idSucursal != 0)
                {
                    var sucursalMod = new gim_sucursales();
                    sucursalMod = sucursalesBll.GetSucursalById(idSucursal, cdgimnasio);
                    planesVendidos.sucursal = sucursalMod.suc_strNombre;
                    planesVendidos.idSucursal = idSucursal;

                    activos.sucursal = sucursalMod.suc_strNombre;
                    activos.idSucursal = idSucursal;
                }
                else
                {
                    planesVendidos.sucursal = "Todas";
                    planesVendidos.idSucursal = idSucursal;

                    activos.sucursal = "Todas";
                    activos.idSucursal = idSucursal;
                }

                activos.descripcion = "activos";

                // This plan list drives every per-plan count below, in the same order for all rows
                // of the scope.
                listaPlanes = planesBll.ListaPlanesBySucursal(idSucursal, cdgimnasio);

                var listaPlanesVendidos = new List<Planes>();
                var listaPlanesActivos = new List<Planes>();
                Planes planes;
                Planes planesActivos;

                foreach (var item in listaPlanes)
                {
                    planes = new Planes();
                    planes.idPlan = item.pla_codigo;
                    planes.plan = item.pla_descripc.ToString();
                    planes.valor = planesUsuarioBll.listaPlanesVendidosByCodigoSucursalFecha(cdgimnasio, idSucursal, item.pla_codigo, fechaDesde, fechaHasta).Rows.Count;
                    listaPlanesVendidos.Add(planes);

                    planesActivos = new Planes();
                    planesActivos.idPlan = item.pla_codigo;
                    planesActivos.plan = item.pla_descripc.ToString();
                    planesActivos.valor = planesUsuarioBll.listaPlanesActivosByCodigoSucursalFecha(cdgimnasio, idSucursal, item.pla_codigo, fechaDesde, fechaHasta).Rows.Count;
                    listaPlanesActivos.Add(planesActivos);
                }

                planesVendidos.listaPlanes = listaPlanesVendidos;
                activos.listaPlanes = listaPlanesActivos;

                #region Cancelaciones por fecha
                // The sales row carries no cancellation figure, so it is fixed to "0".
                planesVendidos.cancelacionesRecurrencia = "0";
                activos.cancelacionesRecurrencia = cancelacionPlanBll.GetCancelacionBySucursalFecha(cdgimnasio, idSucursal, fechaDesde, fechaHasta).Rows.Count.ToString();

                int aYear = 0, aMonth = 0, aDay = 0;
                int fYear = 0, fMonth = 0, fDay = 0;

                // The a values hold the month that ends the range; the f values are the month
                // cursor the loop below advances, starting at the range start.
                aYear = fechaHasta.Year;
                aMonth = fechaHasta.Month;
                aDay = fechaHasta.Day;
                fYear = fechaDesde.Year;
                fMonth = fechaDesde.Month;
                fDay = fechaDesde.Day;
                #endregion Cancelaciones por fecha

                listaPlanesXSucursal.Add(planesVendidos);
                listaPlanesXSucursal.Add(activos);

                var fhdes = fechaDesde;
                // The first window runs from the range start to the last day of that month at
                // 23:59:59. It is cut to fechaHasta when the range ends in the same month; e.g. 5
                // Mar to 20 Mar gives 5 Mar 00:00:00 to 20 Mar 23:59:59.
                var fhhas = new DateTime(fYear, fMonth, DateTime.DaysInMonth(fYear, fMonth)).Date + horaFinal;
                if (fhhas > fechaHasta)
                {
                    fhhas = fechaHasta;
                }

                // Trace 15 Jan 2024 to 10 Mar 2024: months 1, 2 and 3 pass the first test, and
                // month 4 fails both tests, giving three rows. Trace Nov 2023 to Feb 2024: months
                // 11 and 12 of 2023 fail the first test but pass the second (2024 > 2023 and 2 <=
                // month). Months 1 and 2 of 2024 pass the first test, and month 3 stops the loop.
                while (!(aYear < fYear || aMonth < fMonth) || (aYear > fYear && aMonth <= fMonth))
                {
                    var mostrar = new infProyeccionClientes();
                    // The label has no zero padding, e.g. "3-2024".
                    mostrar.descripcion = fMonth.ToString() + "-" + fYear.ToString();
                    mostrar.cancelacionesRecurrencia = cancelacionPlanBll.GetCancelacionBySucursalFecha(cdgimnasio, idSucursal, fhdes, fhhas).Rows.Count.ToString();

                    var listaPlanesX = new List<Planes>();
                    foreach (var item in listaPlanes)
                    {
                        var plan = new Planes();
                        plan.idPlan = item.pla_codigo;
                        plan.plan = item.pla_descripc.ToString();
                        // Month rows use the FechaUnica variant of the active-plans query, limited
                        // to that month's window.
                        plan.valor = planesUsuarioBll.listaPlanesActivosByCodigoSucursalFechaUnica(cdgimnasio, idSucursal, item.pla_codigo, fhdes, fhhas).Rows.Count;
                        listaPlanesX.Add(plan);
                    }

                    mostrar.listaPlanes = listaPlanesX;
                    // Month rows reuse the scope's branch name and id from the sales row.
                    mostrar.sucursal = planesVendidos.sucursal;
                    mostrar.idSucursal = planesVendidos.idSucursal;
                    listaPlanesXSucursal.Add(mostrar);

                    // Moves to the next month, rolling 12 over to January of the next year.
                    fMonth = fMonth + 1;
                    if (fMonth > 12)
                    {
                        fMonth = 1;
                        fYear = fYear + 1;
                    }

                    fhdes = new DateTime(fYear, fMonth, 1).Date + horaInicial;
                    // DaysInMonth gives the real last day, so February 2024 ends on the 29th at
                    // 23:59:59.
                    fhhas = new DateTime(fYear, fMonth, DateTime.DaysInMonth(fYear, fMonth)).Date + horaFinal;

                    // The end of each month is cut back to fechaHasta; the start of later
                    // months is always day 1 at 00:00:00.
                    if (fhhas > fechaHasta)
                    {
                        fhhas = fechaHasta;
                    }
                }
            }
            else
            {
                var listaSucursales = new List<gim_sucursales>();
                // Each branch of the gym gets its own sales, active and monthly rows, appended
                // branch after branch to the same list.
                listaSucursales = sucursalesBll.listaSucursalesByGym(cdgimnasio);

                foreach (var sucursal in listaSucursales)
                {
                    planesVendidos = new infProyeccionClientes();
                    activos = new infProyeccionClientes();
                    planesVendidos.descripcion = "planesVendidos";
                    planesVendidos.sucursal = sucursal.suc_strNombre;
                    planesVendidos.idSucursal = sucursal.suc_intpkIdentificacion;

                    activos.sucursal = sucursal.suc_strNombre;
                    activos.idSucursal = sucursal.suc_intpkIdentificacion;
                    activos.descripcion = "activos";

                    // Plans are fetched per branch, so each branch's rows list only that branch's
                    // plans.
                    listaPlanes = planesBll.ListaPlanesBySucursal(sucursal.suc_intpkIdentificacion, cdgimnasio);

                    var listaPlanesVendidos = new List<Planes>();
                    var listaPlanesActivos = new List<Planes>();

                    foreach (var item in listaPlanes)
                    {
                        var planes = new Planes();
                        planes.idPlan = item.pla_codigo;
                        planes.plan = item.pla_descripc.ToString();
                        planes.valor = planesUsuarioBll.listaPlanesVendidosByCodigoSucursalFecha(cdgimnasio, sucursal.suc_intpkIdentificacion, item.pla_codigo, fechaDesde, fechaHasta).Rows.Count;
                        listaPlanesVendidos.Add(planes);

                        var aux = new Planes();
                        aux.idPlan = item.pla_codigo;
                        aux.plan = item.pla_descripc.ToString();
                        aux.valor = planesUsuarioBll.listaPlanesActivosByCodigoSucursalFecha(cdgimnasio, sucursal.suc_intpkIdentificacion, item.pla_codigo, fechaDesde, fechaHasta).Rows.Count;
                        listaPlanesActivos.Add(aux);
                    }

                    planesVendidos.listaPlanes = listaPlanesVendidos;
                    activos.listaPlanes = listaPlanesActivos;

                    #region Cancelaciones por fecha
                    planesVendidos.cancelacionesRecurrencia = "0";
                    activos.cancelacionesRecurrencia = cancelacionPlanBll.GetCancelacionBySucursalFecha(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta).Rows.Count.ToString();

                    int aYear = 0, aMonth = 0, aDay = 0;
                    int fYear = 0, fMonth = 0, fDay = 0;

                    aYear = fechaHasta.Year;
                    aMonth = fechaHasta.Month;
                    aDay = fechaHasta.Day;
                    fYear = fechaDesde.Year;
                    fMonth = fechaDesde.Month;
                    fDay = fechaDesde.Day;
                    #endregion Cancelaciones por fecha

                    listaPlanesXSucursal.Add(planesVendidos);
                    listaPlanesXSucursal.Add(activos);

                    // Same windowing as the single-scope path; fechaDesde is already at midnight
                    // from the start of the method.
                    var fhdes = fechaDesde.Date + horaInicial;
                    var fhhas = new DateTime(fYear, fMonth, DateTime.DaysInMonth(fYear, fMonth)).Date + horaFinal;
                    if (fhhas > fechaHasta)
                    {
                        fhhas = fechaHasta;
                    }

                    while (!(aYear < fYear || aMonth < fMonth) || (aYear > fYear && aMonth <= fMonth))
                    {
                        var mostrar = new infProyeccionClientes();
                        mostrar.descripcion = fMonth.ToString() + "-" + fYear.ToString();
                        mostrar.cancelacionesRecurrencia = cancelacionPlanBll.GetCancelacionBySucursalFecha(cdgimnasio, sucursal.suc_intpkIdentificacion, fhdes, fhhas).Rows.Count.ToString();

                        var listaPlanesX = new List<Planes>();
                        foreach (var item in listaPlanes)
                        {
                            var plan = new Planes();
                            plan.idPlan = item.pla_codigo;
                            plan.plan = item.pla_descripc.ToString();
                            plan.valor = planesUsuarioBll.listaPlanesActivosByCodigoSucursalFechaUnica(cdgimnasio, sucursal.suc_intpkIdentificacion, item.pla_codigo, fhdes, fhhas).Rows.Count;
                            listaPlanesX.Add(plan);
                        }

                        mostrar.listaPlanes = listaPlanesX;
                        mostrar.sucursal = planesVendidos.sucursal;
                        mostrar.idSucursal = planesVendidos.idSucursal;
                        listaPlanesXSucursal.Add(mostrar);

                        fMonth = fMonth + 1;
                        if (fMonth > 12)
                        {
                            fMonth = 1;
                            fYear = fYear + 1;
                        }

                        fhdes = new DateTime(fYear, fMonth, 1).Date + horaInicial;
                        fhhas = new DateTime(fYear, fMonth, DateTime.DaysInMonth(fYear, fMonth)).Date + horaFinal;

                        if (fhhas > fechaHasta)
                        {
                            fhhas = fechaHasta;
                        }
                    }
                }
            }

            // The else path returns an empty list when the gym has no branches; the single-scope
            // path always returns at least the sales and active rows.
            return listaPlanesXSucursal;
        }

        #endregion Private Methods

        #region Web Service
        /// <summary>
        /// Generar el Informe 
        /// </summary>
        /// <param name="idSucursal">Identificador de la sucursal</param>
        /// <param name="fechaDesde">Rango de Fecha Inicial</param>
        /// <param name="fechaHasta">Rango de Fecha Final</param>
        [WebMethod]
        public static List<infProyeccionClientes> cargarInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado)
        {
            var session = new ObjSession();
            session = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);

            // A missing session reaches the caller as an exception with the message
            // "SesionMuerta".
            if (session == null)
            {
                throw new Exception("SesionMuerta");
            }

            // Users limited to some branches may only ask for one of the branches CargarSucursales lists for them; 0 (all) is none of them.
            if (session.intSucursal_Permitida > 0 && new SucursalesIngresoUsrBll(session.cdgimnasio).List_User_Branches_Entry(session.cdgimnasio, session.IdentificacionUsuario).Count > 0
                && !CargarSucursales("").Any(s => s.Value == idSucursal.ToString()))
            {
                throw new Exception("SucursalNoPermitida");
            }

            // The dates and consolidado pass through unchanged; ListaInforme widens the dates to
            // whole days.
            return ListaInforme(idSucursal, fechaDesde, fechaHasta, consolidado, session.cdgimnasio);
        }

        

        /// <summary>
        /// Returns branch options for a company nit, sorted by Description. A user restricted under
        /// the same rule as Page_Load gets only the "SucursalesIngreso" rows for the trimmed nit.
        /// Other users get the gym's branches for that nit from SucursalesBll. cargarInforme also
        /// calls this with an empty nit to get the branch ids a user may request.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            var session = new ObjSession();
            session = ((ObjSession)System.Web.HttpContext.Current.Session["Empleado"]);

            if (session == null)
            {
                // Here a missing session is reported as "DeadSession", not "SesionMuerta" as in
                // cargarInforme.
                throw new Exception("DeadSession");
            }

            var list = new List<DropDownInfoEntityString>();
            var lstReturn = new List<DropDownInfoEntityString>();
            DataTable dtSuc = new DataTable("dtSuc");
            var permisoSuc = session.intSucursal_Permitida; // variable de session que dice si el usuario  tiene o no acceso a las sucursales permitidas del ingreso
            var cdgimnasio = session.cdgimnasio;
            string identificacionUsuario = session.IdentificacionUsuario;
            bool tieneConfiguradoSede = false;

            SucursalesIngresoUsrBll sucursalesIngresoUsrBll = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> lstBranchEntry = new List<User_Branches_Entry>();
            if (permisoSuc > 0)
            {
                lstBranchEntry = sucursalesIngresoUsrBll.List_User_Branches_Entry(
                    cdgimnasio,
                    identificacionUsuario
                    );

                if (lstBranchEntry.Count > 0)
                {
                    tieneConfiguradoSede = true;
                }
            }

            if (tieneConfiguradoSede)
            {
                dtSuc = sucursalesIngresoUsrBll.TablaSucursalIngresoUsuario(
                    cdgimnasio,
                    identificacionUsuario,
                    "SucursalesIngreso",
                    nit.Trim(),
                    0,
                    false,
                    0,
                    0
                    );

                if (dtSuc != null && dtSuc.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSuc.Rows.Count; i++)
                    {
                        var dr = new DropDownInfoEntityString();
                        dr.Description = dtSuc.Rows[i]["DESCRIPCION"].ToString();
                        dr.Value = dtSuc.Rows[i]["ID"].ToString();
                        list.Add(dr);
                    }
                }

                // Sorted in memory, so the order of rows in the table does not matter.
                lstReturn = list.OrderBy(o => o.Description).ToList();
            }
            else
            {
                SucursalesBll sucursalesBll = new SucursalesBll();
                list = sucursalesBll.GetDropDownListInfoNit(session.cdgimnasio, nit);

                lstReturn = list.OrderBy(o => o.Description).ToList();
            }

            return lstReturn;
        }
        #endregion Web Service
    }
}
