/*
 * Code-behind for a demographics and goals report page. On first load, Page_Load reads the session
 * and builds HTML option markup for a company selector, which it keeps in public fields. If the
 * user is limited to certain branches, the list holds only their companies; otherwise it holds
 * every company of the gym. Two static web methods serve later client calls: CargarSucursales
 * returns the branches of a chosen company, and cargarInforme checks the session and branch
 * permission, then passes to ListaInforme. ListaInforme builds the counts through many calls to
 * the business layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using System.Data;
using Solnotra.NorriVo.AppCode;
using System.Web.Services;

using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;


namespace Solnotra.NorriVo.Informes
{
    /// <summary>
    /// Page whose public fields hold values computed in Page_Load, while the static web methods
    /// read the session again on each call and keep no state in the instance.
    /// </summary>
    public class InfDemograficosObjetivos : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option elements for the company selector, joined into one string. It stays empty on
        /// postbacks and when no session object is found.
        /// </summary>
        public string ListEmpresa = "";
        /// <summary>
        /// Set to "SI" only when the user is limited to specific branches; otherwise left as an
        /// empty string.
        /// </summary>
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Day limit for the report as text. It stays "31" unless the gym configuration has a value
        /// for intLimitNumberDaysReports.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Validaciones de acceso
            // When RegistrarSesion.ValidarSiHaySesion returns false the load stops here, so none
            // of the fields below are filled.
            if (!RegistrarSesion.ValidarSiHaySesion())
                return;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            #endregion
            // The fields are filled only on the first request. On a postback they keep their
            // initial values, because nothing assigns them again.
            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    DataTable dtGetSucursal = new DataTable("dtSuc");
                    int intSuc_Per = objSession.intSucursal_Permitida;
                    int cdgimnasio = objSession.cdgimnasio;
                    string IdentificacionUsuario = objSession.IdentificacionUsuario;
                    bool isGymSucursalConfigurado = false;

                    #region Consultar Dias para Reporte
                    tblConfiguracion gymconfiguration = new tblConfiguracion();
                    ConfiguracionBll configurationBLL = new ConfiguracionBll(cdgimnasio);
                    gymconfiguration = configurationBLL.GetConfiguration(cdgimnasio);
                    if (gymconfiguration != null)
                    {
                        if (gymconfiguration.intLimitNumberDaysReports.HasValue)
                        {
                            // Runs only when the configured limit has a value, so the result is
                            // that number as text, for example 45 becomes "45".
                            diasReporte = gymconfiguration.intLimitNumberDaysReports == null ? "31" : gymconfiguration.intLimitNumberDaysReports.ToString();
                        }
                    }
                    #endregion
                    SucursalesIngresoUsrBll objSIurBLL = new SucursalesIngresoUsrBll(cdgimnasio);
                    List<User_Branches_Entry> listUSB = new List<User_Branches_Entry>();

                    // The branch restriction applies only when intSucursal_Permitida is positive
                    // and the user also has at least one branch-entry row. A positive flag with no
                    // rows falls back to the full company list below.
                    if (intSuc_Per > 0)
                    {
                        listUSB = objSIurBLL.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                        if (listUSB.Count > 0)
                        {
                            isGymSucursalConfigurado = true;
                        }
                    }

                    if (isGymSucursalConfigurado == true)
                    {
                        ConfiguradoSuc = "SI";
                        // The "EmpresaSucursal" query returns the companies the user may enter, as
                        // rows with ID and DESCRIPCION columns. SucursalPermitida uses the same
                        // call.
                        dtGetSucursal = objSIurBLL.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
                        // Restricted users get an empty-valued "Seleccione" placeholder and no
                        // "all" entry. This matches cargarInforme, which rejects branch 0 for
                        // these users.
                        ListEmpresa = "<option value='' selected='selected'>Seleccione</option>";
                        if (dtGetSucursal != null && dtGetSucursal.Rows.Count > 0)
                        {
                            for (int i = 0; i < dtGetSucursal.Rows.Count; i++)
                            {
                                string descripcion = dtGetSucursal.Rows[i]["DESCRIPCION"].ToString();
                                string valor = dtGetSucursal.Rows[i]["ID"].ToString();
                                // ID and description are HTML-encoded before being joined into the
                                // markup, so quotes or angle brackets in the data cannot break the
                                // option element.
                                ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(valor) + "'" + ">" + HttpUtility.HtmlEncode(descripcion) + "</option>";
                            }
                        }
                    }
                    else
                    {
                        EmpresasBll emp = new EmpresasBll();
                        List<gim_empresas> listemp = emp.ListsRazonSocialGym(objSession.cdgimnasio);
                        // Unrestricted users start with an "all" option whose value is 0, selected
                        // by default. The company options after it use the company nit as their
                        // value, which is what CargarSucursales later receives.
                        ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                        foreach (gim_empresas empresa in listemp)
                        {
                            ListEmpresa = ListEmpresa + "<option value='" + HttpUtility.HtmlEncode(empresa.gim_nit) + "'" + ">" + HttpUtility.HtmlEncode(empresa.gim_razon_social) + "</option>";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the report rows. It returns one row for the requested scope, or, when not
        /// consolidated and idSucursal is 0, one row per branch of the gym. Each row holds totals
        /// of active and enrolled clients for the date range, broken down by how the client heard
        /// of the gym, age range, goal, gender and first-time status.
        /// </summary>
        private static List<infDemograficosObjetivos> ListaInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, int cdgimnasio, bool incluirFactura, bool incluirCortesia)
        {
            TimeSpan tsFechaDesde = new TimeSpan(0, 0, 0);
            TimeSpan tsFechaHasta = new TimeSpan(23, 59, 59);

            // The range is widened to whole days, from 00:00:00 on the start date to 23:59:59 on
            // the end date. For example, a fechaHasta carrying 14:30 becomes 23:59:59 of that same
            // day, so that day's records are counted.
            fechaDesde = fechaDesde.Date + tsFechaDesde;
            fechaHasta = fechaHasta.Date + tsFechaHasta;

            List<infDemograficosObjetivos> list = new List<infDemograficosObjetivos>();

            SucursalesBll sucursalBLL = new SucursalesBll();
            ComoSupoBll comoSupoBLL = new ComoSupoBll();
            ObjetivosBll objetivosBLL = new ObjetivosBll();
            SexosBll sexoBLL = new SexosBll();
            PlanesUsuarioBll planesUsuarioBLL = new PlanesUsuarioBll();
            PlanesUsuarioEspecialBll planesUsuarioEspecialBLL = new PlanesUsuarioEspecialBll();
            ClientesBll clienteBLL = new ClientesBll();
            


            // The condition is true whenever consolidado is true or idSucursal is non-zero. So the
            // per-branch path below runs only for consolidado false with idSucursal 0. Consolidado
            // true with idSucursal 0 gives one "Todas" row; a specific branch gives one row for
            // that branch, whatever the consolidado flag.
            if (consolidado || (idSucursal != 0 && !consolidado))
            {
                infDemograficosObjetivos itemGym = new infDemograficosObjetivos();
                itemGym.idSucursal = idSucursal;

                // Branch 0 in this path stands for the whole gym and gets the label "Todas". Any
                // other id is looked up to get the branch name.
                if (idSucursal == 0)
                {
                    itemGym.sucursal = "Todas";
                }
                else
                {
                    gim_sucursales sucursal = new gim_sucursales();
                    sucursal = sucursalBLL.GetSucursalById(idSucursal, cdgimnasio);
                    itemGym.sucursal = sucursal.suc_strNombre;
                }

                // Both totals come from the same business object with the same filters. They
                // differ only in counting active clients or enrolled clients within the range.
                itemGym.cantActivos = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFecha(cdgimnasio, idSucursal, fechaDesde, fechaHasta, incluirFactura, incluirCortesia);
                itemGym.cantInscritos = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFecha(cdgimnasio, idSucursal, fechaDesde, fechaHasta, incluirFactura, incluirCortesia);


                List<ComoSupo> listcomosupoNuevos = new List<ComoSupo>();
                List<ComoSupo> listcomosupoActivos = new List<ComoSupo>();
                List<gim_como_supo> listMotivosInscripciones = new List<gim_como_supo>();
                // The catalog of ways a client heard of the gym is read per gym. Each entry adds
                // one enrolled count and one active count, in catalog order, so the two lists line
                // up entry for entry.
                listMotivosInscripciones = comoSupoBLL.listadoComoSupoByGym(cdgimnasio);

                foreach (var motivoInscripcion in listMotivosInscripciones)
                {
                    ComoSupo itemComoSupo = new ComoSupo();
                    itemComoSupo.descripcion = motivoInscripcion.com_descripcion;
                    // The catalog entry is matched by its com_numero, while com_descripcion is
                    // only used as the label.
                    itemComoSupo.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaComoSupo(cdgimnasio, idSucursal, fechaDesde, fechaHasta, motivoInscripcion.com_numero, incluirFactura, incluirCortesia);
                    listcomosupoNuevos.Add(itemComoSupo);

                    ComoSupo itemComoSupoActivo = new ComoSupo();
                    itemComoSupoActivo.descripcion = motivoInscripcion.com_descripcion;
                    itemComoSupoActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaComoSupo(cdgimnasio, idSucursal, fechaDesde, fechaHasta, motivoInscripcion.com_numero, incluirFactura, incluirCortesia);
                    listcomosupoActivos.Add(itemComoSupoActivo);
                }

                itemGym.comoSupoInscritos = listcomosupoNuevos;
                itemGym.comoSupoActivos = listcomosupoActivos;


                List<RangoEdad> listRangosEdadInscritos = new List<RangoEdad>();
                List<RangoEdad> listRangosEdadActivos = new List<RangoEdad>();


                // Age ranges come from the appSettings key as ";"-separated "min-max" pairs. Each
                // pair is split on "-" and passed as two integers to the age-filtered counts for
                // enrolled and active clients.
                string[] rangosDeEdad = System.Configuration.ConfigurationManager.AppSettings["rangoEdadesInfDemograficoObjetivos"].ToString().Split(';');
                foreach (string rango in rangosDeEdad)
                {
                    string[] _rango = rango.Split('-');

                    RangoEdad itemRangoEdadInscrito = new RangoEdad();
                    RangoEdad itemRangoEdadActivo = new RangoEdad();

                    string rangoStr = rango.ToString();
                    // An upper bound of "0" marks an open-ended range. It is queried with 100 as
                    // the upper bound and labelled "min+". For example, "60-0" is counted from 60
                    // to 100 and shown as "60+", while "18-25" keeps its text as the label.
                    if (_rango[1] == "0")
                    {
                        _rango[1]="100";
                        rangoStr = _rango[0] + "+";
                    }
                    itemRangoEdadInscrito.descripcion = rangoStr.ToString();
                    itemRangoEdadInscrito.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaEdad(cdgimnasio, idSucursal, fechaDesde, fechaHasta, Convert.ToInt32(_rango[0]), Convert.ToInt32(_rango[1]),incluirFactura,incluirCortesia);

                    itemRangoEdadActivo.descripcion = rangoStr.ToString();
                    itemRangoEdadActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaEdad(cdgimnasio, idSucursal, fechaDesde, fechaHasta, Convert.ToInt32(_rango[0]), Convert.ToInt32(_rango[1]), incluirFactura, incluirCortesia);
                    
                    listRangosEdadActivos.Add(itemRangoEdadActivo);
                    listRangosEdadInscritos.Add(itemRangoEdadInscrito);
                }

                itemGym.rangoEdadActivos = listRangosEdadActivos;
                itemGym.rangoEdadInscritos = listRangosEdadInscritos;


                List<tblObjetivos> listaObjetivos = new List<tblObjetivos>();
                List<ObjetivoInscripcion> listaObjetivosInscritos = new List<ObjetivoInscripcion>();
                List<ObjetivoInscripcion> listaObjetivosActivos = new List<ObjetivoInscripcion>();
                // Goals are read per gym and counted by intPkObjetivo. Enrolled and active lists
                // are filled in step, one entry of each per goal.
                listaObjetivos = objetivosBLL.listadoObjetivosByGym(cdgimnasio);

                foreach (var objetivo in listaObjetivos)
                {
                    ObjetivoInscripcion itemObjetivoInscrito = new ObjetivoInscripcion();
                    itemObjetivoInscrito.descripcion = objetivo.strDescripcion;
                    itemObjetivoInscrito.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaObjetivo(cdgimnasio, idSucursal, fechaDesde, fechaHasta, objetivo.intPkObjetivo, incluirFactura, incluirCortesia);
                    listaObjetivosInscritos.Add(itemObjetivoInscrito);

                    ObjetivoInscripcion itemObjetivoActivo = new ObjetivoInscripcion();
                    itemObjetivoActivo.descripcion = objetivo.strDescripcion;
                    itemObjetivoActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaObjetivo(cdgimnasio, idSucursal, fechaDesde, fechaHasta, objetivo.intPkObjetivo, incluirFactura, incluirCortesia);
                    listaObjetivosActivos.Add(itemObjetivoActivo);
                    
                }

                itemGym.objetivoInscripcionInscritos = listaObjetivosInscritos;
                itemGym.objetivoInscripcionActivos = listaObjetivosActivos;


                List<gim_sexos> generosGym = new List<gim_sexos>();
                List<Genero> generosInscritosGym = new List<Genero>();
                List<Genero> generosActivosGym = new List<Genero>();
                // Genders are read per gym, and sex_codigo is cast to int for the count calls. The
                // name is used only as the label.
                generosGym = sexoBLL.listaSexos(cdgimnasio);
                foreach (var genero in generosGym)
                {
                    Genero generoInscrito = new Genero();
                    generoInscrito.descripcion = genero.sex_nombre;
                    generoInscrito.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaGenero(cdgimnasio, idSucursal, fechaDesde, fechaHasta, (int)genero.sex_codigo, incluirFactura, incluirCortesia);
                    generosInscritosGym.Add(generoInscrito);

                    Genero generoActivo = new Genero();
                    generoActivo.descripcion = genero.sex_nombre;
                    generoActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaGenero(cdgimnasio, idSucursal, fechaDesde, fechaHasta, (int)genero.sex_codigo, incluirFactura, incluirCortesia);
                    generosActivosGym.Add(generoActivo);
                }

                itemGym.generoInscritos = generosInscritosGym;
                itemGym.generoActivos = generosActivosGym;

                // First-time status is passed as 1 for yes and 0 for no. This gives four counts:
                // enrolled yes and no, active yes and no.
                itemGym.primeraVezInscritosSi = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaPrimeraVez(cdgimnasio, idSucursal, fechaDesde, fechaHasta, 1, incluirFactura, incluirCortesia);
                itemGym.primeraVezInscritosNo = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaPrimeraVez(cdgimnasio, idSucursal, fechaDesde, fechaHasta, 0, incluirFactura, incluirCortesia);

                itemGym.primeraVezActivosSi = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaPrimeraVez(cdgimnasio, idSucursal, fechaDesde, fechaHasta, 1,incluirFactura,incluirCortesia);
                itemGym.primeraVezActivosNo = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaPrimeraVez(cdgimnasio, idSucursal, fechaDesde, fechaHasta, 0, incluirFactura, incluirCortesia);

                // A single row goes into the list in this path. For 3 hearing sources, 4 age
                // ranges, 5 goals and 2 genders it took 2+6+8+10+4+4 = 34 count calls.
                list.Add(itemGym);
            }
            else
            {
                // Per-branch path: every branch of the gym gets its own row, built with the same
                // breakdowns as above but filtered by that branch's suc_intpkIdentificacion.
                List<gim_sucursales> listaSucursalesGym = new List<gim_sucursales>();
                listaSucursalesGym = sucursalBLL.listaSucursalesByGym(cdgimnasio);
                foreach (var sucursal in listaSucursalesGym)
                {
                    infDemograficosObjetivos itemGym = new infDemograficosObjetivos();
                    itemGym.idSucursal = sucursal.suc_intpkIdentificacion;
                    itemGym.sucursal = sucursal.suc_strNombre;



                    itemGym.cantActivos = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFecha(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta,incluirFactura,incluirCortesia);
                    itemGym.cantInscritos = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFecha(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, incluirFactura, incluirCortesia);



                    List<ComoSupo> listcomosupoNuevos = new List<ComoSupo>();
                    List<ComoSupo> listcomosupoActivos = new List<ComoSupo>();
                    List<gim_como_supo> listMotivosInscripciones = new List<gim_como_supo>();
                    // The hearing-source catalog is read again for each branch, so every branch
                    // row has the same entries in the same order.
                    listMotivosInscripciones = comoSupoBLL.listadoComoSupoByGym(cdgimnasio);

                    foreach (var motivoInscripcion in listMotivosInscripciones)
                    {
                        ComoSupo itemComoSupo = new ComoSupo();
                        itemComoSupo.descripcion = motivoInscripcion.com_descripcion;
                        itemComoSupo.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaComoSupo(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, motivoInscripcion.com_numero, incluirFactura, incluirCortesia);
                        listcomosupoNuevos.Add(itemComoSupo);

                        ComoSupo itemComoSupoActivo = new ComoSupo();
                        itemComoSupoActivo.descripcion = motivoInscripcion.com_descripcion;
                        itemComoSupoActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaComoSupo(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, motivoInscripcion.com_numero, incluirFactura, incluirCortesia);
                        listcomosupoActivos.Add(itemComoSupoActivo);
                    }

                    itemGym.comoSupoInscritos = listcomosupoNuevos;
                    itemGym.comoSupoActivos = listcomosupoActivos;


                    List<RangoEdad> listRangosEdadInscritos = new List<RangoEdad>();
                    List<RangoEdad> listRangosEdadActivos = new List<RangoEdad>();


                    // The appSettings value is read and split again for each branch, with the same
                    // "min-max" rules as in the single-row path.
                    string[] rangosDeEdad = System.Configuration.ConfigurationManager.AppSettings["rangoEdadesInfDemograficoObjetivos"].ToString().Split(';');
                    foreach (string rango in rangosDeEdad)
                    {
                        string[] _rango = rango.Split('-');

                        RangoEdad itemRangoEdadInscrito = new RangoEdad();
                        RangoEdad itemRangoEdadActivo = new RangoEdad();

                        string rangoStr = rango.ToString();
                        // Same open-ended rule as above: "0" as upper bound is queried as 100 and
                        // labelled "min+".
                        if (_rango[1] == "0")
                        {
                            _rango[1] = "100";
                            rangoStr = _rango[0] + "+";
                        }

                        itemRangoEdadInscrito.descripcion = rangoStr.ToString();
                        itemRangoEdadInscrito.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaEdad(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, Convert.ToInt32(_rango[0]), Convert.ToInt32(_rango[1]),incluirFactura,incluirCortesia);

                        itemRangoEdadActivo.descripcion = rangoStr.ToString();
                        itemRangoEdadActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaEdad(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, Convert.ToInt32(_rango[0]), Convert.ToInt32(_rango[1]),incluirFactura,incluirCortesia);

                        listRangosEdadActivos.Add(itemRangoEdadActivo);
                        listRangosEdadInscritos.Add(itemRangoEdadInscrito);
                    }

                    itemGym.rangoEdadActivos = listRangosEdadActivos;
                    itemGym.rangoEdadInscritos = listRangosEdadInscritos;



                    List<tblObjetivos> listaObjetivos = new List<tblObjetivos>();
                    List<ObjetivoInscripcion> listaObjetivosInscritos = new List<ObjetivoInscripcion>();
                    List<ObjetivoInscripcion> listaObjetivosActivos = new List<ObjetivoInscripcion>();
                    // Goals are read again per branch, with enrolled and active entries added in
                    // step as in the single-row path.
                    listaObjetivos = objetivosBLL.listadoObjetivosByGym(cdgimnasio);

                    foreach (var objetivo in listaObjetivos)
                    {
                        ObjetivoInscripcion itemObjetivoInscrito = new ObjetivoInscripcion();
                        itemObjetivoInscrito.descripcion = objetivo.strDescripcion;
                        itemObjetivoInscrito.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaObjetivo(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, objetivo.intPkObjetivo, incluirFactura, incluirCortesia);
                        listaObjetivosInscritos.Add(itemObjetivoInscrito);

                        ObjetivoInscripcion itemObjetivoActivos = new ObjetivoInscripcion();
                        itemObjetivoActivos.descripcion = objetivo.strDescripcion;
                        itemObjetivoActivos.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaObjetivo(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, objetivo.intPkObjetivo, incluirFactura, incluirCortesia);
                        listaObjetivosActivos.Add(itemObjetivoActivos);
       
                    }

                    itemGym.objetivoInscripcionInscritos = listaObjetivosInscritos;
                    itemGym.objetivoInscripcionActivos = listaObjetivosActivos;


                    List<gim_sexos> generosGym = new List<gim_sexos>();
                    List<Genero> generosInscritosGym = new List<Genero>();
                    List<Genero> generosActivosGym = new List<Genero>();
                    // Genders are read again per branch. Each one adds one enrolled and one active
                    // count for this branch.
                    generosGym = sexoBLL.listaSexos(cdgimnasio);
                    foreach (var genero in generosGym)
                    {
                        Genero generoInscrito = new Genero();
                        generoInscrito.descripcion = genero.sex_nombre;
                        generoInscrito.cantidad = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaGenero(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, (int)genero.sex_codigo, incluirFactura, incluirCortesia);
                        generosInscritosGym.Add(generoInscrito);

                        Genero generoActivo = new Genero();
                        generoActivo.descripcion = genero.sex_nombre;
                        generoActivo.cantidad = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaGenero(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, (int)genero.sex_codigo, incluirFactura, incluirCortesia);
                        generosActivosGym.Add(generoActivo);
                    }

                    itemGym.generoInscritos = generosInscritosGym;
                    itemGym.generoActivos = generosActivosGym;

                    // Same four first-time counts as the single-row path, with 1 for yes and 0 for
                    // no, scoped to this branch.
                    itemGym.primeraVezInscritosSi = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaPrimeraVez(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, 1, incluirFactura, incluirCortesia);
                    itemGym.primeraVezInscritosNo = planesUsuarioBLL.listaIdentificacionClientesInscritosBySucursalFechaPrimeraVez(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, 0, incluirFactura, incluirCortesia);

                    itemGym.primeraVezActivosSi = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaPrimeraVez(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, 1, incluirFactura, incluirCortesia);
                    itemGym.primeraVezActivosNo = planesUsuarioBLL.listaIdentificacionClientesActivosBySucursalFechaPrimeraVez(cdgimnasio, sucursal.suc_intpkIdentificacion, fechaDesde, fechaHasta, 0, incluirFactura, incluirCortesia);

                    // One row per branch, in the order the branch list returns them.
                    list.Add(itemGym);
                }
            }

            // In the per-branch path an empty branch list gives an empty result. The other path
            // always returns exactly one row.
            return list;
        }

        /// <summary>
        /// True when the branch is one of the branches the user may enter. Branch 0 (all) is never
        /// one of them.
        /// </summary>
        private static bool SucursalPermitida(SucursalesIngresoUsrBll objSIurBLL, int cdgimnasio, string IdentificacionUsuario, int idSucursal)
        {
            // Branch 0 means "all branches". Returning false makes a restricted user's request for
            // the gym-wide report fail the permission check.
            if (idSucursal == 0)
                return false;
            // First the companies the user may enter are fetched. Then each company's ID, trimmed,
            // is used to fetch its allowed branches, and the requested id is searched for among
            // them.
            DataTable dtEmpresas = objSIurBLL.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "EmpresaSucursal", "", 0, false, 0, 0);
            if (dtEmpresas == null)
                return false;
            foreach (DataRow empresa in dtEmpresas.Rows)
            {
                DataTable dtSucursales = objSIurBLL.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", empresa["ID"].ToString().Trim(), 0, false, 0, 0);
                if (dtSucursales == null)
                    continue;
                foreach (DataRow suc in dtSucursales.Rows)
                {
                    // The branch id and the row ID are compared as text. The first match ends the
                    // search with true; if no company yields a match, the result is false.
                    if (suc["ID"].ToString() == idSucursal.ToString())
                        return true;
                }
            }
            return false;
        }

        #region Metodos ajax
        /// <summary>
        /// Called from the client with the report filters. The gym code is always taken from the
        /// session and never from the request.
        /// </summary>
        [WebMethod]
        public static List<infDemograficosObjetivos> cargarInforme(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, bool incluirFactura, bool incluirCortesia)
        {
            #region Validaciones de acceso
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // The exception message "SesionMuerta" is the signal the caller receives when
                // there is no session. CargarSucursales uses the text "DeadSession" for the same
                // case.
                throw new Exception("SesionMuerta");
            }
            #endregion

            // Users limited to specific branches may only ask for one of their own branches.
            if (objSession.intSucursal_Permitida > 0)
            {
                // Uses the same two conditions as Page_Load: a positive intSucursal_Permitida and
                // at least one branch-entry row. With no rows the request is not limited.
                SucursalesIngresoUsrBll objSIurBLL = new SucursalesIngresoUsrBll(objSession.cdgimnasio);
                List<User_Branches_Entry> listUSB = objSIurBLL.List_User_Branches_Entry(objSession.cdgimnasio, objSession.IdentificacionUsuario);
                // For a restricted user, branch 0 or any branch outside their companies' entry
                // lists raises "SucursalNoPermitida" before any counting starts.
                if (listUSB.Count > 0 && !SucursalPermitida(objSIurBLL, objSession.cdgimnasio, objSession.IdentificacionUsuario, idSucursal))
                {
                    throw new Exception("SucursalNoPermitida");
                }
            }

            // Permission is checked before the report is built, so a rejected request makes no
            // count calls.
            return ListaInforme(idSucursal, fechaDesde, fechaHasta, consolidado, objSession.cdgimnasio, incluirFactura, incluirCortesia);
        }

        /// <summary>
        /// Returns the branches of one company, identified by the value from the company selector,
        /// as Description/Value pairs sorted by description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            #region Validaciones de acceso
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // No session ends the call with the message "DeadSession".
                throw new Exception("DeadSession");
            }
            #endregion
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            List<DropDownInfoEntityString> listFinal = new List<DropDownInfoEntityString>();

            DataTable dtGetSucursal = new DataTable("dtSuc");


            int intSuc_Per = objSession.intSucursal_Permitida;
            int cdgimnasio = objSession.cdgimnasio;
            string IdentificacionUsuario = objSession.IdentificacionUsuario;
            bool isGymSucursalConfigurado = false;
            #region Sucursales de ingreso por usuario
            SucursalesIngresoUsrBll objSIurBLL = new SucursalesIngresoUsrBll(cdgimnasio);
            List<User_Branches_Entry> listUSB = new List<User_Branches_Entry>();

            // Restricted mode again requires both a positive intSucursal_Permitida and at least
            // one branch-entry row, as in Page_Load and cargarInforme.
            if (intSuc_Per > 0)
            {
                listUSB = objSIurBLL.List_User_Branches_Entry(cdgimnasio, IdentificacionUsuario);
                if (listUSB.Count > 0)
                {
                    isGymSucursalConfigurado = true;
                }
            }          
            #endregion

            if (isGymSucursalConfigurado == true)
            {
                // For restricted users the nit argument is trimmed and used as the company key in
                // the "SucursalesIngreso" query. This is the same query SucursalPermitida runs per
                // company, so the dropdown shows exactly the branches that pass the permission
                // check.
                dtGetSucursal = objSIurBLL.TablaSucursalIngresoUsuario(cdgimnasio, IdentificacionUsuario, "SucursalesIngreso", nit.Trim(), 0, false, 0, 0);
                if (dtGetSucursal != null && dtGetSucursal.Rows.Count > 0)
                {
                    for (int i = 0; i < dtGetSucursal.Rows.Count; i++)
                    {
                        DropDownInfoEntityString item = new DropDownInfoEntityString();
                        item.Description = dtGetSucursal.Rows[i]["DESCRIPCION"].ToString();
                        item.Value = dtGetSucursal.Rows[i]["ID"].ToString();
                        list.Add(item);
                    }
                }
                // A null table or one with no rows leaves the list empty, so the result is an
                // empty list rather than null.
                listFinal = list.OrderBy(o => o.Description).ToList();
            }
            else
            {
                // Unrestricted users get every branch the business layer returns for this gym and
                // nit.
                SucursalesBll objSucBll = new SucursalesBll();
                list = objSucBll.GetDropDownListInfoNit(objSession.cdgimnasio, nit);
                listFinal = list.OrderBy(o => o.Description).ToList();
            }

            // Both paths return their items sorted by Description.
            return listFinal;
        }
        #endregion
    }
}
