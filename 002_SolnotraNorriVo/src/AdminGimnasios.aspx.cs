/*
 * Backs an admin page that lists gyms and lets an admin create or edit them. On the first load it
 * binds the gym grid from a SqlDataSource and builds a filter grid from it; the filter button
 * re-queries through that filter. The page methods load a gym for editing, create or update it,
 * upload a logo, and list or check payment gateways, and each first requires an admin object under
 * Session["Admin"]. Create and edit follow one path. The arguments are copied into a gim_gimnasio
 * entity, and the plan flags go to tblConfiguracion and the retry settings to the recurrence
 * configuration before the gym row is written. Results return to the client as "Exitoso,..." or
 * "Error,..." strings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;

public class AdminGimnasios : System.Web.UI.Page
{
    protected HiddenField hdMensajeError;
    protected HiddenField hdLogoBase64;
    protected HiddenField hdcdgimnasio;
    protected HiddenField hdlogoanterior;
    protected Label lblMensaje;
    protected TextBox txt_Nit;
    protected TextBox txt_Nombre;
    protected TextBox txt_RazonSocial;
    protected TextBox txt_Direccion;
    protected TextBox txt_Telefono;
    protected TextBox txt_Correo;
    protected TextBox txt_PaginaWeb;
    protected DropDownList ddl_Estado;
    protected FileUpload files;
    protected TextBox txt_cdgimnasio;
    protected TextBox txt_IdMelleTia;
    protected TextBox txt_IdEmpleadoSPAW;
    protected TextBox txtDiaRecurrencia;
    protected GridView grvFiltros;
    protected LinkButton btn_Filtrar;
    protected UpdatePanel PanelGrid;
    protected GridView grv_Gimnasios;
    protected SqlDataSource sds_Gimnasios;

    /// <summary>
    /// Replaced on every request in Page_Load by the object stored under Session["Admin"], so it is
    /// null whenever no admin is signed in.
    /// </summary>
    ObjSession session_Adm = new ObjSession();
    /// <summary>
    /// Formats the exception text that the page event handlers show in lblMensaje.
    /// </summary>
    Funciones fun = new Funciones();
    /// <summary>
    /// Filter helper shared by the grid events: it builds the filter rows, fills each row's options
    /// while binding and applies the entered values to sds_Gimnasios.
    /// </summary>
    Filtro f = new Filtro();

    /// <summary>
    /// Flat, serializable view of one gym returned by the edit page method. It merges gym columns
    /// with values from tblConfiguracion and the recurrence configuration, so not every property
    /// maps to a column of the gym row.
    /// </summary>
    [Serializable]
    public class Gimnasio
    {
        public string Nit
        {
            get;
            set;
        }

        public string Nombre
        {
            get;
            set;
        }
        public string RazonSocial
        {
            get;
            set;
        }

        public string Direccion
        {
            get;
            set;
        }

        public string Telefono
        {
            get;
            set;
        }

        public string Correo
        {
            get;
            set;
        }

        public string PaginaWeb
        {
            get;
            set;
        }

        public string Estado
        {
            get;
            set;
        }

        /// <summary>
        /// Gym key used by every lookup in this page; listaGimnasioEditar turns a null column into
        /// 0.
        /// </summary>
        public int cdgimnasio
        {
            get;
            set;
        }

        public int IdMelleTia
        {
            get;
            set;
        }

        /// <summary>
        /// Loaded from the IdRolEmpleado column and saved back into gim_gimnasio.IdRolEmpleado, not
        /// into a column of its own name.
        /// </summary>
        public int IdEmpleadoSPAW
        {
            get;
            set;
        }

        public bool PlanPorMegas
        {
            get;
            set;
        }

        public bool ModuloComercial
        {
            get;
            set;
        }

        public bool ReservaSinTiquete
        {
            get;
            set;
        }

        public bool IdClienteAlfanumerica
        {
            get;
            set;
        }

        /// <summary>
        /// When true, listaGimnasioEditar forces CancelaRecurrenciaConDias to false and DiasTiquete
        /// to 0, so only one cancellation mode is ever reported.
        /// </summary>
        public bool CancelaRecurrenciaImnediata
        {
            get;
            set;
        }

        /// <summary>
        /// Not stored anywhere; listaGimnasioEditar sets it to the negation of
        /// CancelaRecurrenciaImnediata.
        /// </summary>
        public bool CancelaRecurrenciaConDias
        {
            get;
            set;
        }

        /// <summary>
        /// Day count read from and saved to gim_diascancelarecurrencia; it is loaded only when
        /// cancellation is not immediate.
        /// </summary>
        public int DiasTiquete
        {
            get;
            set;
        }

        public string UrlImagen
        {
            get;
            set;
        }

        public bool ConservaIgualFechaInicio
        {
            get;
            set;
        }

        public bool BotonDebitoAutomatico
        {
            get;
            set;
        }

        public bool bitPermitirReservaConVencidaSinAsistir
        {
            get;
            set;
        }

        /// <summary>
        /// Gateway id from paymentGatewayID; when saving, 0 is written as null.
        /// </summary>
        public int paymentGateway
        {
            get;
            set;
        }

        /// <summary>
        /// This flag, applyCreditRegistrationPlan and AdditionalDataAutoRegister come from
        /// tblConfiguracion and default to false when the gym has no configuration row.
        /// </summary>
        public bool applyTermPlan
        {
            get;
            set;
        }

        public bool applyCreditRegistrationPlan
        {
            get;
            set;
        }

        public bool AdditionalDataAutoRegister
        {
            get;
            set;
        }

        public bool ObligatoryObjectives
        {
            get;
            set;
        }

        /// <summary>
        /// retry and periodicity hold conf_intNumeroReintentos and conf_intNumeroDias of the
        /// recurrence configuration, or 0 when the gym has none.
        /// </summary>
        public int retry
        {
            get;
            set;
        }

        public int periodicity
        {
            get;
            set;
        }

        public bool bitPermitirComprasEnLineaClientesExistentes
        {
            get;
            set;
        }

        public bool bitModuleTrainingHealt
        {
            get;
            set;
        }

        public string gimUrlRegistro
        {
            get;
            set;
        }

        public string gimPELPaginaRespuestaPago
        {
            get;
            set;
        }

        public string gimPaginaRedirectInicio
        {
            get;
            set;
        }
    }


    protected void Page_PreInit(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The session object is read on every request, postbacks included, while the redirect and the
    /// grid load happen only on the first request of the page.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            session_Adm = (ObjSession)Session["Admin"];

            if (!IsPostBack)
            {
                if (Session["Admin"] == null)
                {
                    // Passing false lets the page finish its lifecycle instead of aborting the
                    // request thread, so code after the redirect still runs for this request.
                    Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                }
                else
                {
                    // Drops any gym left under GimnasioEdit in the session before the grid is
                    // shown.
                    Session["GimnasioEdit"] = null;
                    cargarGrvGimnasios();
                }
            }
        }
        catch (Exception ex)
        {
            // Failures are shown in lblMensaje instead of propagating, the same pattern the other
            // event handlers use.
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }

    }

    /// <summary>
    /// On row selection it moves the grid to the page whose index equals the selected row index,
    /// then rebinds the gym grid and rebuilds the filter grid.
    /// </summary>
    protected void grv_Gimnasios_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        try
        {

            if (Session["Admin"] == null)
            {
                Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            }
            else
            {
                grv_Gimnasios.PageIndex = e.NewSelectedIndex;
                cargarGrvGimnasios();
            }
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }

    /// <summary>
    /// Runs for each row of the filter grid as it binds; the helper receives the event arguments by
    /// reference so it can fill that row's controls.
    /// </summary>
    protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            f.cargarOpcionesFiltros(ref e, grvFiltros);
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }

    /// <summary>
    /// Applies the values entered in the filter grid to the gym query and rebinds only the gym
    /// grid. The filter grid is not rebound here.
    /// </summary>
    protected void btn_Filtrar_Click(object sender, EventArgs e)
    {
        try
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
            }
            else
            {
                // The returned data source replaces the field, so the bind that follows uses the
                // filtered query.
                sds_Gimnasios = f.filtrarDatos(sds_Gimnasios, grvFiltros);
                grv_Gimnasios.DataBind();
            }
        }
        catch (Exception ex)
        {
            lblMensaje.Text = fun.Mostrar_Mensaje(ex.Message, 2);
        }
    }

    #region Metodos Privados

    /// <summary>
    /// The filter rows are built from the gym grid and its data source, so both are bound before
    /// llenarGrvFiltro runs and the filter grid is bound last.
    /// </summary>
    void cargarGrvGimnasios()
    {
        try
        {
            sds_Gimnasios.DataBind();
            grv_Gimnasios.DataBind();
            grvFiltros.DataSource = f.llenarGrvFiltro(grv_Gimnasios, sds_Gimnasios);
            grvFiltros.DataBind();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Builds a one-row DataTable named Empresa from the page's text boxes. The four bit columns
    /// are true, Descripcion is "Gimnasio " plus the trimmed name, IdTipoEmpresa is 2 and
    /// IdAplicacion comes from the IdAplicacionNorriVo app setting, and the argument is passed as
    /// the last row value. Convert.ToInt32 of a missing setting gives 0.
    /// </summary>
    private DataTable datosEmpresa(int IdEmpresa)
    {
        try
        {
            DataTable dt = new DataTable("Empresa");
            dt.Columns.Add("bitActualizacionDatos", typeof(bool));
            dt.Columns.Add("bitClasesReservas", typeof(bool));
            dt.Columns.Add("bitCompras", typeof(bool));
            dt.Columns.Add("bitInformesGerenciales", typeof(bool));
            dt.Columns.Add("Descripcion", typeof(string));
            dt.Columns.Add("Direccion", typeof(string));
            dt.Columns.Add("IdTipoEmpresa", typeof(int));
            dt.Columns.Add("Nit", typeof(string));
            dt.Columns.Add("Nombre", typeof(string));
            dt.Columns.Add("PaginaWeb", typeof(string));
            dt.Columns.Add("Telefono", typeof(string));
            dt.Columns.Add("IdAplicacion", typeof(int));
            dt.Columns.Add("IdPlan", typeof(int));
            dt.Columns.Add("IdEmpresa", typeof(int));
            dt.Rows.Add(true, true, true, true, "Gimnasio " + txt_Nombre.Text.Trim(), txt_Direccion.Text.Trim(), 2,
                        txt_Nit.Text.Trim(), txt_Nombre.Text.Trim(), txt_PaginaWeb.Text.Trim(), txt_Telefono.Text.Trim(),
                        Convert.ToInt32(ConfigurationManager.AppSettings["IdAplicacionNorriVo"]), IdEmpresa);
            return dt;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    #region Web Methods
    /// <summary>
    /// Fetches the raw gym rows used by listaGimnasioEditar; the business object is created for the
    /// same gym id that is queried.
    /// </summary>
    public static DataTable consultaGimnasio(int cdgimnasio)
    {
        try
        {
            DataTable dt = new DataTable();
            GimnasiosBll lstGim = new GimnasiosBll(cdgimnasio);
            dt = lstGim.consultarGimnasioDatos(cdgimnasio);
            return dt;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Builds the editing view of a gym from three reads: the recurrence configuration, the gym
    /// rows from consultaGimnasio and the tblConfiguracion row. Each gym row becomes one Gimnasio,
    /// and the method returns null, not an empty list, when there are no gym rows.
    /// </summary>
    public static List<Gimnasio> listaGimnasioEditar(int cdgimnasio)
    {
        try
        {
            Funciones fun = new Funciones();
            List<Gimnasio> lst = new List<Gimnasio>();
            DataTable dt = new DataTable();
            ConfiguracionBll con = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion getFromConfiguration = new tblConfiguracion();
            PEL_ConfiguracionRecurrenciaBll recurrenceBll = new PEL_ConfiguracionRecurrenciaBll(cdgimnasio);
            PEL_ConfiguracionRecurrencia configRecurrence = new PEL_ConfiguracionRecurrencia();
            configRecurrence = recurrenceBll.getByGym(cdgimnasio);

            // An unknown gym ends here with null, and cargarDatosEditar passes that null back to
            // the client unchanged.
            dt = consultaGimnasio(cdgimnasio); if (dt.Rows.Count <= 0) { return null; }
            getFromConfiguration = con.GetConfiguration(cdgimnasio);


            foreach (DataRow row in dt.Rows)
            {
                Gimnasio g = new Gimnasio();
                // For text columns the string form of DBNull is empty, so a null column ends up as
                // an empty string.
                g.Nit = Convert.IsDBNull(row["gim_nit"].ToString()) ? "" : row["gim_nit"].ToString();
                g.Nombre = Convert.IsDBNull(row["gim_nombre_gimnasio"].ToString()) ? "" : row["gim_nombre_gimnasio"].ToString();
                g.RazonSocial = Convert.IsDBNull(row["gim_razon_social"].ToString()) ? "" : row["gim_razon_social"].ToString();
                g.Direccion = Convert.IsDBNull(row["gim_direccion"].ToString()) ? "" : row["gim_direccion"].ToString();
                g.Telefono = Convert.IsDBNull(row["gim_telefono"].ToString()) ? "" : row["gim_telefono"].ToString();
                g.Correo = Convert.IsDBNull(row["gim_mail"].ToString()) ? "" : row["gim_mail"].ToString();
                g.PaginaWeb = Convert.IsDBNull(row["gim_web"].ToString()) ? "" : row["gim_web"].ToString();
                g.Estado = Convert.IsDBNull(row["estado"].ToString()) ? "" : row["estado"].ToString();
                g.UrlImagen = Convert.IsDBNull(row["url_imagen"].ToString()) ? "" : row["url_imagen"].ToString();
                // Numeric columns map DBNull to 0; any other value goes through its string form
                // before it is converted.
                g.cdgimnasio = Convert.IsDBNull(row["cdgimnasio"]) ? 0 : Convert.ToInt32(row["cdgimnasio"].ToString());
                g.IdMelleTia = Convert.IsDBNull(row["IdMelleTia"]) ? 0 : Convert.ToInt32(row["IdMelleTia"].ToString());
                g.IdEmpleadoSPAW = Convert.IsDBNull(row["IdRolEmpleado"]) ? 0 : Convert.ToInt32(row["IdRolEmpleado"].ToString());
                // Bit columns give false when DBNull; otherwise their string form is parsed, so a
                // stored True gives true.
                g.PlanPorMegas = !Convert.IsDBNull(row["megas"]) && Convert.ToBoolean(row["megas"].ToString());
                g.ModuloComercial = !Convert.IsDBNull(row["bitLMoCom"]) && Convert.ToBoolean(row["bitLMoCom"].ToString());
                g.ReservaSinTiquete = !Convert.IsDBNull(row["bitReservasinTiq"]) && Convert.ToBoolean(row["bitReservasinTiq"].ToString());
                g.IdClienteAlfanumerica = !Convert.IsDBNull(row["gim_idclientealfanumerico"]) && Convert.ToBoolean(row["gim_idclientealfanumerico"].ToString());
                g.ConservaIgualFechaInicio = !Convert.IsDBNull(row["gim_ConservaIgualFechaInicio"]) && Convert.ToBoolean(row["gim_ConservaIgualFechaInicio"].ToString());
                g.ReservaSinTiquete = !Convert.IsDBNull(row["bitReservasinTiq"]) && Convert.ToBoolean(row["bitReservasinTiq"].ToString());
                g.BotonDebitoAutomatico = !Convert.IsDBNull(row["gim_MostrarBtnCancelarDebitoAtomatico"]) && Convert.ToBoolean(row["gim_MostrarBtnCancelarDebitoAtomatico"].ToString());
                g.bitPermitirReservaConVencidaSinAsistir = !Convert.IsDBNull(row["gim_bitPermitirReservaConVencidaSinAsistir"]) && Convert.ToBoolean(row["gim_bitPermitirReservaConVencidaSinAsistir"].ToString());
                g.bitPermitirComprasEnLineaClientesExistentes = !Convert.IsDBNull(row["gim_bitPermitirComprasEnLineaClientesExistentes"]) &&
                    Convert.ToBoolean(row["gim_bitPermitirComprasEnLineaClientesExistentes"].ToString());
                g.CancelaRecurrenciaImnediata = !Convert.IsDBNull(row["gim_bitcancelarecurrenciainmediata"]) && Convert.ToBoolean(row["gim_bitcancelarecurrenciainmediata"].ToString());
                // Only one cancellation mode is kept. For example,
                // gim_bitcancelarecurrenciainmediata false with gim_diascancelarecurrencia 5 gives
                // CancelaRecurrenciaConDias true and DiasTiquete 5. With the immediate flag true,
                // the stored day count is ignored and reported as 0.
                if (g.CancelaRecurrenciaImnediata)
                {
                    g.CancelaRecurrenciaConDias = false;
                    g.DiasTiquete = 0;
                }
                else
                {
                    g.CancelaRecurrenciaConDias = true;
                    g.DiasTiquete = Convert.IsDBNull(row["gim_diascancelarecurrencia"]) ? 0 : Convert.ToInt32(row["gim_diascancelarecurrencia"].ToString());
                }
                g.paymentGateway = Convert.ToInt32(row["paymentGatewayID"].ToString());
                // The tblConfiguracion flags are nullable. Each one is true only when it has a
                // value and that value is true, and all three fall back to false when there is no
                // configuration row.
                if (getFromConfiguration != null)
                {
                    g.applyTermPlan = getFromConfiguration.applyTermPlan.HasValue && !(getFromConfiguration.applyTermPlan.ToString() == "")
                        && Convert.ToBoolean(getFromConfiguration.applyTermPlan);
                    g.applyCreditRegistrationPlan = getFromConfiguration.applyCreditRegistrationPlan.HasValue && !(getFromConfiguration.applyCreditRegistrationPlan.ToString() == "")
                        && Convert.ToBoolean(getFromConfiguration.applyCreditRegistrationPlan);
                    g.AdditionalDataAutoRegister = getFromConfiguration.bitAddDataAutoRegister.HasValue && !(getFromConfiguration.bitAddDataAutoRegister.ToString() == "")
                        && Convert.ToBoolean(getFromConfiguration.bitAddDataAutoRegister);
                }
                else
                {
                    g.applyTermPlan = false;
                    g.applyCreditRegistrationPlan = false;
                    g.AdditionalDataAutoRegister = false;
                }


                // An empty or blank gim_objetivosRegistro counts as false; any other text is
                // parsed as a boolean.
                g.ObligatoryObjectives = (row["gim_objetivosRegistro"].ToString().Trim() == "") ? false :
                   row["gim_objetivosRegistro"] != null ? Convert.ToBoolean(row["gim_objetivosRegistro"].ToString()) : false;

                // Without a recurrence configuration both values fall back to 0, which
                // insertConfigurationRecurrence treats as nothing to save if the form sends them
                // back.
                if (configRecurrence == null)
                {
                    g.retry = 0;
                    g.periodicity = 0;
                }
                else
                {
                    g.retry = configRecurrence.conf_intNumeroReintentos;
                    g.periodicity = configRecurrence.conf_intNumeroDias;
                }

                // The training and health flag is converted directly. The three URLs take the
                // column's string form, which is empty for DBNull.
                g.bitModuleTrainingHealt = Convert.ToBoolean(row["bitModuleTrainingHealth"]);
                g.gimUrlRegistro = row["gim_urlRegistro"].ToString();
                g.gimPELPaginaRespuestaPago = row["gim_PEL_PaginaRespuestaPago"].ToString();
                g.gimPaginaRedirectInicio = row["gim_PaginaRedirectInicio"].ToString();

                lst.Add(g);
            }
            return lst;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Returns the gateway list from the business layer; GetPaymentGateways exposes it after its
    /// session check.
    /// </summary>
    private static List<NorriVo.Core.DAL.PaymentGateway> getListpaPaymentGateways()
    {
        try
        {
            PaymentGatewayBll bllPaymentGateway = new PaymentGatewayBll();
            List<NorriVo.Core.DAL.PaymentGateway> response = new List<NorriVo.Core.DAL.PaymentGateway>();

            response = bllPaymentGateway.getPaymentGateway();      
            return response;
        }
        catch (Exception er)
        {            
            throw er;
        }
    }

    /// <summary>
    /// Removes the gym's saved tokens first and its recurring charges only after that succeeds,
    /// passing the user name to both deletions. It returns true only when both report success and
    /// otherwise throws with a message naming the step that failed.
    /// </summary>
    private static bool deleteTokensAndRecurrence(int cdgimnasio, string user)
    {
        try
        {
            PEL_TokenBll tokenBll = new PEL_TokenBll();
            bool deleteToken = false;

            if (tokenBll.deleteTokenByGym(cdgimnasio,user))
            {
                deleteToken = true;
            }

            PEL_CobrosRecurrentesBll recurrenceBll = new PEL_CobrosRecurrentesBll(cdgimnasio);

            if (deleteToken)
            {
                if (recurrenceBll.deleteAllRecurrenceByGym(cdgimnasio, user))
                {
                    return true;
                }
                else
                {
                    throw new Exception("No se pudieron elimninar los cobros recurrentes para esta pasarela. contacte el administrados del sistema");
                }
            }
            else
            {
                throw new Exception("No se pudieron elimninar los token para esta pasarela. contacte el administrados del sistema");
            }
        }
        catch (Exception er)
        {            
            throw er;
        }
    }

    #endregion
    #region Metodos Privados WebMethod

    /// <summary>
    /// Page method that loads a gym into the edit form. A missing admin session, an unknown gym and
    /// any exception all return null, so the caller cannot tell them apart from the result alone.
    /// </summary>
    [WebMethod]
    public static List<Gimnasio> cargarDatosEditar(int cdgimnasio)
    {
        try
        {
            ObjSession Session_Adm = new ObjSession();
            Session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (Session_Adm == null) { return null; }
            return listaGimnasioEditar(cdgimnasio);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Page method that creates a gym. The client sends checkbox values as integers, and
    /// Convert.ToBoolean maps 0 to false and any other number, such as 1 or 2, to true. It returns
    /// null without an admin session; otherwise it returns a string whose text before the first
    /// comma is Exitoso or Error. Exceptions, including the duplicate-id check in guardaGimnasio,
    /// come back as Error plus their message.
    /// </summary>
    [WebMethod]
    public static string guardarGimnasio(string Nit, string Nombre, string RazonSocial, string Direccion, string Telefono,
        string Correo, string PaginaWeb, string Estado, string UrlImagen, int cdgimnasio, int IdMelleTia, int IdEmpleadoSPAW,
        int PlanPorMegas, int ModuloComercial, int ReservaSinTiquete, int CancelaRecurrenciaImnediata, int DiasTiquete,
        int IdClienteAlfanumerico, int ConservaFechaInicio, int BotonDebitoAutomatico, int permitirReservaConVencidaSinAsistir,
        int paymentGateway, bool applyTermPlan, bool applyCreditRegistrationPlan, bool AdditionalDataAutoRegister,
        bool ObligatoryObjectives, int permitirComprasEnLineaClientesExistentes, int retry, int periodicity, bool bitModuleTrainingHealth,
        string urlRegister, string urlResponsePay, string urlRedirectBegin)
    {
        try
        {
            ObjSession Session_Adm = new ObjSession();
            Session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (Session_Adm == null) { return null; }

            if (guardaGimnasio(Nit, Nombre, RazonSocial, Direccion, Telefono, Correo, PaginaWeb, Estado, UrlImagen, cdgimnasio,
                IdMelleTia, IdEmpleadoSPAW, Convert.ToBoolean(PlanPorMegas), Convert.ToBoolean(ModuloComercial), Convert.ToBoolean(ReservaSinTiquete),
                Convert.ToBoolean(CancelaRecurrenciaImnediata), DiasTiquete, Convert.ToBoolean(IdClienteAlfanumerico), Convert.ToBoolean(ConservaFechaInicio),
                Convert.ToBoolean(BotonDebitoAutomatico), Convert.ToBoolean(permitirReservaConVencidaSinAsistir), paymentGateway,
                applyTermPlan, applyCreditRegistrationPlan, AdditionalDataAutoRegister, ObligatoryObjectives, 
                Convert.ToBoolean(permitirComprasEnLineaClientesExistentes), retry, periodicity,
                bitModuleTrainingHealth, urlRegister, urlResponsePay, urlRedirectBegin)) return "Exitoso,El Gimnasio se guardo correctamente";
            else return "Error,No se pudo actualizar el registro";
        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }
    }

    /// <summary>
    /// Page method that updates a gym. The gateway check runs before anything is written: if the
    /// gym already has a gateway and the requested one has a different code, changePaymentGateway
    /// throws and the whole call returns Error with that message.
    /// </summary>
    [WebMethod]
    public static string editarGimnasio(string Nit, string Nombre, string RazonSocial, string Direccion, string Telefono, string Correo,
        string PaginaWeb, string Estado, string UrlImagen, int cdgimnasio, int IdMelleTia, int IdEmpleadoSPAW, int PlanPorMegas,
        int ModuloComercial, int ReservaSinTiquete, int CancelaRecurrenciaImnediata, int DiasTiquete, int IdClienteAlfanumerico,
        int ConservaFechaInicio, int BotonDebitoAutomatico, int permitirReservaConVencidaSinAsistir, int paymentGateway, bool applyTermPlan, bool applyCreditRegistrationPlan, bool AdditionalDataAutoRegister,
        bool ObligatoryObjectives, int permitirComprasEnLineaClientesExistentes, int retry, int periodicity, bool bitModuleTrainingHealth,
        string urlRegister, string urlResponsePay, string urlRedirectBegin)
    {
        try
        {
            ObjSession Session_Adm = new ObjSession();
            Session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (Session_Adm == null) { return null; }
            string message = "";
            // Tokens and recurring charges are deleted only when changePaymentGateway returns
            // true, and the resulting note is appended to the result whether the edit succeeds or
            // not.
            if (changePaymentGateway(cdgimnasio, paymentGateway))
            {
                if(deleteTokensAndRecurrence(cdgimnasio, Session_Adm.NombreUsuario)) {
                    message = ", Se eliminaron correctamente los tokens y recurrencias de esta pasarela";
                }
            }


            if (editaGimnasio(Nit, Nombre, RazonSocial, Direccion, Telefono, Correo, PaginaWeb, Estado, UrlImagen, cdgimnasio
                , IdMelleTia, IdEmpleadoSPAW, Convert.ToBoolean(PlanPorMegas), Convert.ToBoolean(ModuloComercial), Convert.ToBoolean(ReservaSinTiquete)
                , Convert.ToBoolean(CancelaRecurrenciaImnediata), DiasTiquete, Convert.ToBoolean(IdClienteAlfanumerico), Convert.ToBoolean(ConservaFechaInicio),
                Convert.ToBoolean(BotonDebitoAutomatico), Convert.ToBoolean(permitirReservaConVencidaSinAsistir), paymentGateway,
                applyTermPlan, applyCreditRegistrationPlan, AdditionalDataAutoRegister, ObligatoryObjectives, Convert.ToBoolean(permitirComprasEnLineaClientesExistentes),
                retry, periodicity, bitModuleTrainingHealth,urlRegister, urlResponsePay, urlRedirectBegin)) return "Exitoso,El Gimnasio se actualizó correctamente" + message;
            else return "Error,No se pudo actualizar el Gimnasio" + message;
        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }
    }


    /// <summary>
    /// Page method that stores an uploaded logo. The first 22 characters of Logo are removed before
    /// decoding, so a shorter string throws and comes back as Error with the exception text. Any
    /// Base64ToImage result other than Logo subido, including its own error text, is replaced by a
    /// generic Error message.
    /// </summary>
    [WebMethod]
    public static string SubirLogo(string Logo, string NombreArchivo)
    {
        try
        {
            ObjSession Session_Adm = new ObjSession();
            Session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (Session_Adm == null) { return null; }
            Logo = Logo.Remove(0, 22);
            string resultado = Base64ToImage(Logo, NombreArchivo);
            if (resultado == "Logo subido")
            {
                return "Exitoso," + resultado;
            }
            else
            {
                return "Error,Hubo un problema al subir el Logo";
            }

        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }
    }

    /// <summary>
    /// Decodes the base64 text, loads it as an image and writes it as PNG under ~/images/Gimnasios
    /// with the given name, whatever extension the name has. Failures are returned as an Error
    /// string rather than thrown.
    /// </summary>
    public static string Base64ToImage(string base64String, string nombre)
    {
        try
        {

            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            ms.Position = 0;


            // Loading with image-data validation turned on makes invalid data fail here, before
            // any path is built or file written.
            System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true, true);

            string ruta = HttpContext.Current.Server.MapPath("~/images/Gimnasios/");
            string rutaBase = Path.GetFullPath(ruta);
            // The trailing separator makes the prefix check below compare whole folder names, so a
            // sibling folder such as Gimnasios2 does not pass as being inside Gimnasios.
            if (!rutaBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rutaBase += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves segments such as .. before the check, so a name like ..\x.png
            // ends up outside the base and is rejected. A rooted name replaces the base in
            // Path.Combine and fails the prefix test. An empty name resolves to the base itself
            // and is rejected by the equal length. A plain name such as logo.png passes.
            string destino = Path.GetFullPath(Path.Combine(rutaBase, nombre));
            if (!destino.StartsWith(rutaBase, StringComparison.OrdinalIgnoreCase) || destino.Length == rutaBase.Length)
            {
                throw new ArgumentException("Nombre de archivo no válido");
            }

            image.Save(destino, System.Drawing.Imaging.ImageFormat.Png);

            return "Logo subido";
        }
        catch (Exception ex)
        {
            return "Error," + ex.Message;
        }
    }

    #endregion

    #region Metodos Privados

    /// <summary>
    /// Creates a gym. If validarRegistroUnico returns true, the id is taken and the call throws
    /// before anything is written. The configuration, the recurrence settings and, when the
    /// training and health module is on, the stored procedure all run before gimBll.insertar writes
    /// the gym row.
    /// </summary>
    public static bool guardaGimnasio(string Nit, string Nombre, string RazonSocial, string Direccion, string Telefono, string Correo,
        string PaginaWeb, string Estado, string UrlImagen, int cdgimnasio, int IdMelleTia, int IdEmpleadoSPAW, bool PlanPorMegas, bool ModuloComercial,
        bool ReservaSinTiquete, bool CancelaRecurrenciaImnediata, int DiasTiquete, bool IdClienteAlfanumerico, bool ConservaFechaInicio,
        bool BotonDebitoAutomatico, bool permitirReservaConVencidaSinAsistir, int paymentGateway, bool applyTermPlan, bool applyCreditRegistrationPlan,
        bool AdditionalDataAutoRegister, bool ObligatoryObjectives, bool permitirComprasEnLineaClientesExistentes, int retry, int periodicity,
        bool bitModuleTrainingHealth, string urlRegister, string urlResponsePay, string urlRedirectBegin)
    {
        try
        {

            gim_gimnasio gim = new gim_gimnasio();
            GimnasiosBll gimBll = new GimnasiosBll(cdgimnasio);
            if (gimBll.validarRegistroUnico(cdgimnasio)) throw new Exception("El Gimnasio con cdgimnasio " + cdgimnasio + " ya existe");
            gim.gim_nit = Nit;
            gim.gim_nombre_gimnasio = Nombre;
            gim.gim_razon_social = RazonSocial;
            gim.gim_direccion = Direccion;
            gim.gim_telefono = Telefono;
            gim.gim_mail = Correo;
            gim.gim_web = PaginaWeb;
            gim.estado = Estado;
            gim.url_imagen = UrlImagen;
            gim.cdgimnasio = cdgimnasio;
            gim.IdMelleTia = IdMelleTia;
            gim.IdRolEmpleado = IdEmpleadoSPAW;
            gim.gim_idclientealfanumerico = IdClienteAlfanumerico;
            gim.megas = PlanPorMegas;
            gim.bitLMoCom = ModuloComercial;
            gim.bitReservasinTiq = ReservaSinTiquete;
            gim.gim_bitcancelarecurrenciainmediata = CancelaRecurrenciaImnediata;
            gim.gim_diascancelarecurrencia = DiasTiquete;
            gim.gim_ConservaIgualFechaInicio = ConservaFechaInicio;
            gim.gim_MostrarBtnCancelarDebitoAtomatico = BotonDebitoAutomatico;
            gim.gim_bitPermitirReservaConVencidaSinAsistir = permitirReservaConVencidaSinAsistir;
            gim.gim_bitPermitirComprasEnLineaClientesExistentes = permitirComprasEnLineaClientesExistentes;
            gim.paymentGatewayID = paymentGateway == 0 ? (int?)null : paymentGateway; // "Seleccione" (0) leaves the gym without a gateway
            gim.gim_objetivosRegistro = ObligatoryObjectives;
            gim.bitModuleTrainingHealth = bitModuleTrainingHealth;
            gim.gim_urlRegistro = urlRegister;
            gim.gim_PEL_PaginaRespuestaPago = urlResponsePay;
            gim.gim_PaginaRedirectInicio = urlRedirectBegin;

            InsertUpdateConfiguration(cdgimnasio, applyTermPlan, applyCreditRegistrationPlan, AdditionalDataAutoRegister);

            insertConfigurationRecurrence(retry, periodicity, cdgimnasio);
            // For a new gym the training and health procedure runs whenever the module is switched
            // on.
            if (bitModuleTrainingHealth)  executeSpTrainingAndHealth(cdgimnasio);
            return gimBll.insertar(gim);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Saves retry and periodicity only when both are nonzero; if either is 0 the existing
    /// configuration is left unchanged. For retry 3 and periodicity 5, the row gets 3 retries, 5
    /// days, day of month 0 and retry type DIAS. It is inserted when the gym has no row and updated
    /// otherwise.
    /// </summary>
    private static void insertConfigurationRecurrence(int retry, int periodicity, int cdgimnasio)
    {
        try
        {

            if (retry != 0 && periodicity != 0)
            {
                PEL_ConfiguracionRecurrenciaBll recurrenceBll = new PEL_ConfiguracionRecurrenciaBll(cdgimnasio);
                PEL_ConfiguracionRecurrencia config = new PEL_ConfiguracionRecurrencia();
                config = recurrenceBll.getByGym(cdgimnasio);

                if (config == null)
                {
                    config = new PEL_ConfiguracionRecurrencia();
                    config.cdgimnasio = cdgimnasio;
                    config.conf_intDiaMes = 0;
                    config.conf_intNumeroDias = periodicity;
                    config.conf_intNumeroReintentos = retry;
                    config.conf_strTipoReintento = "DIAS";
                    recurrenceBll.InsertarConfiguracion(config);
                }
                else
                {
                    config.cdgimnasio = cdgimnasio;
                    config.conf_intDiaMes = 0;
                    config.conf_intNumeroDias = periodicity;
                    config.conf_intNumeroReintentos = retry;
                    config.conf_strTipoReintento = "DIAS";
                    recurrenceBll.update(config);
                }
            }
        }
        catch (Exception er)
        {
            throw er;
        }
    }

    /// <summary>
    /// Upserts the gym's tblConfiguracion row. An existing row keeps its other fields and only
    /// receives the replica string and the three flags. A new row gets the flags plus fixed
    /// defaults.
    /// </summary>
    private static void InsertUpdateConfiguration(int cdgimnasio, bool applyTermPlan, bool applyCreditRegistrationPlan, bool additionalDataAutoRegister)
    {
        try
        {
            ConfiguracionBll config = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion existsConfiguration = new tblConfiguracion();
            tblConfiguracion configuration = new tblConfiguracion();

            existsConfiguration = config.GetConfiguration(cdgimnasio);
            if (existsConfiguration != null)
            {
                existsConfiguration.bits_replica = "111111111111111111111111111111";
                existsConfiguration.applyTermPlan = applyTermPlan;
                existsConfiguration.applyCreditRegistrationPlan = applyCreditRegistrationPlan;
                existsConfiguration.bitAddDataAutoRegister = additionalDataAutoRegister;
                config.Update(existsConfiguration);
            }
            else
            {
                // New rows always get intpkIdConfiguracion 1, an empty tempSesion, a credit day
                // limit of 0 and credit profile requests turned off.
                configuration.intpkIdConfiguracion = 1;
                configuration.bits_replica = "111111111111111111111111111111";
                configuration.tempSesion = "";
                configuration.applyTermPlan = applyTermPlan;
                configuration.applyCreditRegistrationPlan = applyCreditRegistrationPlan;
                configuration.bitAddDataAutoRegister = additionalDataAutoRegister;
                configuration.cdgimnasio = cdgimnasio;
                configuration.intTopeTiempoDiasCredito = 0;
                configuration.bitSolicitarPerfilCreditos = false;
                
                config.Insert(configuration);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Updates an existing gym and throws No existe gimnasio when the id is not found. A fresh
    /// gim_gimnasio is filled from the arguments instead of changing the loaded one. The loaded row
    /// only decides whether the training and health procedure runs. Configuration and recurrence
    /// settings are saved before actualizar writes the gym.
    /// </summary>
    public static bool editaGimnasio(string Nit, string Nombre, string RazonSocial, string Direccion, string Telefono, string Correo,
        string PaginaWeb, string Estado, string UrlImagen, int cdgimnasio, int IdMelleTia, int IdEmpleadoSPAW, bool PlanPorMegas,
        bool ModuloComercial, bool ReservaSinTiquete, bool CancelaRecurrenciaImnediata, int DiasTiquete, bool IdClienteAlfanumerico,
        bool ConservaFechaInicio, bool BotonDebitoAutomatico, bool permitirReservaConVencidaSinAsistir, int paymentGateway, bool applyTermPlan, bool applyCreditRegistrationPlan,
        bool AdditionalDataAutoRegister, bool ObligatoryObjectives,
        bool permitirComprasEnLineaClientesExistentes, int retry, int periodicity, bool bitModuleTrainingHealth,
        string urlRegister, string urlResponsePay, string urlRedirectBegin)
    {

        try
        {
            gim_gimnasio gim = new gim_gimnasio();
            GimnasiosBll gimBll = new GimnasiosBll(cdgimnasio);
            gim_gimnasio lstgimbd = new gim_gimnasio();
            lstgimbd = gimBll.consultarGimnasioId(cdgimnasio);
            if (lstgimbd != null)
            {
                gim.gim_nit = Nit;
                gim.gim_nombre_gimnasio = Nombre;
                gim.gim_razon_social = RazonSocial;
                gim.gim_direccion = Direccion;
                gim.gim_telefono = Telefono;
                gim.gim_mail = Correo;
                gim.gim_web = PaginaWeb;
                gim.estado = Estado;
                gim.url_imagen = UrlImagen;
                gim.cdgimnasio = cdgimnasio;
                gim.IdMelleTia = IdMelleTia;
                gim.IdRolEmpleado = IdEmpleadoSPAW;
                gim.megas = PlanPorMegas;
                gim.bitLMoCom = ModuloComercial;
                gim.bitReservasinTiq = ReservaSinTiquete;
                gim.gim_idclientealfanumerico = IdClienteAlfanumerico;
                gim.gim_bitcancelarecurrenciainmediata = CancelaRecurrenciaImnediata;
                gim.gim_diascancelarecurrencia = DiasTiquete;
                gim.gim_ConservaIgualFechaInicio = ConservaFechaInicio;
                gim.gim_MostrarBtnCancelarDebitoAtomatico = BotonDebitoAutomatico;
                gim.gim_bitPermitirReservaConVencidaSinAsistir = permitirReservaConVencidaSinAsistir;
                gim.gim_bitPermitirComprasEnLineaClientesExistentes = permitirComprasEnLineaClientesExistentes;
                gim.paymentGatewayID = paymentGateway == 0 ? (int?)null : paymentGateway; // "Seleccione" (0) leaves the gym without a gateway
                gim.gim_objetivosRegistro= ObligatoryObjectives;
                gim.bitModuleTrainingHealth = bitModuleTrainingHealth;
                gim.gim_urlRegistro = urlRegister;
                gim.gim_PEL_PaginaRespuestaPago = urlResponsePay;
                gim.gim_PaginaRedirectInicio = urlRedirectBegin;

                InsertUpdateConfiguration(cdgimnasio, applyTermPlan, applyCreditRegistrationPlan, AdditionalDataAutoRegister);
                insertConfigurationRecurrence(retry, periodicity, cdgimnasio);

                // Because && binds tighter than ||, this reads as (on now and stored null) or
                // (stored false and on now), so the procedure runs only when the module is being
                // switched on. A stored true with true, or any request with false, skips it.
                if (bitModuleTrainingHealth && lstgimbd.bitModuleTrainingHealth == null 
                    || lstgimbd.bitModuleTrainingHealth == false && bitModuleTrainingHealth)
                    executeSpTrainingAndHealth(cdgimnasio);

                return gimBll.actualizar(gim, cdgimnasio);
            }
            else { throw new Exception("No existe gimnasio"); }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Runs the business layer's training and health procedure for one gym.
    /// </summary>
    private static void executeSpTrainingAndHealth(int cdgimnasio)
    {
        try
        {
            GimnasiosBll gymBll = new GimnasiosBll(cdgimnasio);

            gymBll.executeSpTrainingAndHealth(cdgimnasio);
        }
        catch (Exception er) { throw er; }
    }

    /// <summary>
    /// Decides whether a gateway change may go ahead. It returns false when the gym has no current
    /// gateway or when the requested gateway has the same code, and throws No se puede cambiar de
    /// pasarela when the codes differ. A missing gym throws No existe gimnasio. For example, a gym
    /// on code A that asks for code A gets false, and one that asks for code B gets the exception.
    /// </summary>
    private static bool changePaymentGateway(int cdgimnasio, int paymentGateway)
    {
        try
        {
            GimnasiosBll gimBll = new GimnasiosBll(cdgimnasio);

            gim_gimnasio gym = new gim_gimnasio();
            gym = gimBll.consultarGimnasioId(cdgimnasio);
            if (gym != null)
            {

                PaymentGateway currentGateway = new PaymentGateway();
                PaymentGateway newGateway = new PaymentGateway();
                PaymentGatewayBll bllPaymentGateway = new PaymentGatewayBll();

                // The current gateway is looked up by gym and the requested one by id, and the two
                // are compared by Code rather than by id.
                currentGateway = bllPaymentGateway.getPaymenGatewayByGym(cdgimnasio);
                newGateway = bllPaymentGateway.getPaymentGateway(paymentGateway);

                if (currentGateway == null) { return false; }
                else if(currentGateway.Code == newGateway.Code) { return false; }
                else { throw new Exception("No se puede cambiar de pasarela"); }
            }
            else { throw new Exception("No existe gimnasio"); }
        }
        catch (Exception er)
        {
            throw er;
        }
    }

    #endregion

    #region WebMethods PaymentGateway

    /// <summary>
    /// Unlike the other page methods, the two gateway methods throw SessionFailed when there is no
    /// admin session instead of returning null, so the client receives an error response.
    /// </summary>
    [WebMethod]
    public static List<NorriVo.Core.DAL.PaymentGateway> GetPaymentGateways()
    {
        try
        {
            ObjSession Session_Adm = new ObjSession();
            Session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (Session_Adm == null) { throw new Exception("SessionFailed"); }   
            return getListpaPaymentGateways();
        }
        catch(Exception er)
        {          
            throw er;
        }
    }

    /// <summary>
    /// Exposes changePaymentGateway to the client after the session check; its false result or
    /// exception is passed on as is.
    /// </summary>
    [WebMethod]
    public static bool ChangePaymentGateway(int cdgimnasio, int paymentGateway)
    {
        try
        {
            ObjSession Session_Adm = new ObjSession();
            Session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];
            if (Session_Adm == null) { throw new Exception("SessionFailed"); }

            return changePaymentGateway(cdgimnasio, paymentGateway);
        }
        catch (Exception er)
        {          
            throw er;
        }
    }

    #endregion
}
