/*
 * Lets a logged-in client reserve a place in one scheduled group class, either once through a
 * postback button or for many dates through page methods that script calls. On the first request
 * Page_Load checks the query string, finds the client's plan for the class date, stores the ids in
 * Session-backed static properties and calls cargarDatosReservas. That method fills the form,
 * works out the booking window and the cancellation deadline, and draws the seat grid.
 * btnReservar_Click then checks the seat, the window and the per-person daily and weekly limits,
 * inserts the reservation, emails a confirmation and prepares a printable receipt. GetEvens and
 * ReservaPeriodica read the values that the page load stored, so the page must have loaded in the
 * same session before script calls them.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.ClasesGrupales
{
    /// <summary>
    /// Static page methods have no page instance, so they reach state only through
    /// HttpContext.Current.Session or static members. That is why the per-user ids below are
    /// Session-backed properties instead of instance fields.
    /// </summary>
    public class Cliente_ClasesGrupales_ReservaInsert : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        /// <summary>
        /// Holds the seat number chosen in the grid that RenderizarUbicaciones draws.
        /// btnReservar_Click sends it as the reservation's location, and refuses an empty value
        /// when the class requires positions.
        /// </summary>
        protected HiddenField hfPosicion;
        protected Label lblMensaje;
        protected global::System.Web.UI.WebControls.Image Image_Clase;
        protected Label Label_ClienteReserva;
        protected TextBox Label_Fecha;
        protected TextBox Label_Clase;
        protected TextBox Label_CupoDis;
        /// <summary>
        /// Together with Label_LimiteResHasta, this box carries across the postback the text of the
        /// booking window that cargarDatosReservas wrote. btnReservar_Click parses both back with
        /// Convert.ToDateTime, so their text must stay in a format the current culture can read.
        /// </summary>
        protected TextBox Label_LimiteCan;
        protected TextBox Label_LimiteRes;
        protected TextBox Label_LimiteResHasta;
        protected TextBox Label_HoraInicio;
        protected TextBox Label_HoraFin;
        protected TextBox Label_profesor;
        protected TextBox Label_TipoClase;
        protected HtmlGenericControl divTiquetesDisponibles;
        protected TextBox lblTiquetesDisponibles;
        protected HtmlGenericControl divPuntosDisponibles;
        protected TextBox lblPuntosDisponibles;
        protected TextBox Label_megas_dispo;
        protected Label Label_tiqmegasDis;
        protected TextBox Label_Megas;
        protected Label Label_tiq_megas;
        protected TextBox Label_procentajeCancela;
        protected Label lblcancela;
        protected TextBox lblbitUbicaciones;
        protected HiddenField hidden_cdclase;
        protected HiddenField hidden_cdhorario_clase;
        /// <summary>
        /// Bound to the client's active plans. Its selected value is matched against
        /// eActivePlanUser.IdPlan to pick the plan type, and is passed as the plan id of the
        /// insert.
        /// </summary>
        protected DropDownList DropDownList_PlanActual;
        /// <summary>
        /// Filled in cargarDatosReservas with a prompt item and three levels. Its change handler
        /// redraws the seat grid.
        /// </summary>
        protected DropDownList DropDownList_Intensidad;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected LinkButton btnReservar;
        protected TextBox TexfechaDesde;
        protected TextBox TexfechaHasta;
        protected CheckBox chkReservaMasiva;

        /// <summary>
        /// This instance list starts empty on every request. It is filled only during the first
        /// load and copied to ViewState["Lisplans"], from which btnReservar_Click restores it on
        /// postback.
        /// </summary>
        public List<eActivePlanUser> Lisplans = new List<eActivePlanUser>();

        /// <summary>
        /// A missing Session entry reads as 0, because the null coalesces to a boxed 0 whose text
        /// "0" parses back to 0. A non-numeric stored value would make int.Parse throw.
        /// </summary>
        private static int cdPlusu
        {
            get { return int.Parse((HttpContext.Current.Session["cdPlusu"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["cdPlusu"] = value; }
        }
        private static int tiquetesDisponibles
        {
            get
            {
                return int.Parse((HttpContext.Current.Session["tiquetesDisponibles"] ?? 0).ToString());
            }
            set { HttpContext.Current.Session["tiquetesDisponibles"] = value; }
        }

        /// <summary>
        /// The client identification used by every insert and every limit query. It reads as an
        /// empty string when the Session has no entry.
        /// </summary>
        private static string cli_identifi
        {
            get { return (HttpContext.Current.Session["cli_identifi"] ?? "").ToString(); }
            set { HttpContext.Current.Session["cli_identifi"] = value; }
        }

        /// <summary>
        /// Grace days copied from the client record in Page_Load. A null value on the record is
        /// stored as 0.
        /// </summary>
        private static int diasGraciaClase
        {
            get
            {
                return int.Parse((HttpContext.Current.Session["diasGraciaClase"] ?? 0).ToString());
            }
            set { HttpContext.Current.Session["diasGraciaClase"] = value; }
        }

        /// <summary>
        /// The schedule id from the query string. cargarDatosReservas loads the schedule through
        /// it, and every insert, single or periodic, sends it as text.
        /// </summary>
        private static int cdhorario_clase
        {
            get
            {
                return int.Parse((HttpContext.Current.Session["cdhorario_clase"] ?? 0).ToString());
            }
            set { HttpContext.Current.Session["cdhorario_clase"] = value; }
        }

        /// <summary>
        /// The class id from the query string. reservasDeClase counts reservations by it, and
        /// GetEvens passes it to the calendar query.
        /// </summary>
        private static int cdClase
        {
            get
            {
                return int.Parse((HttpContext.Current.Session["cdClase"] ?? 0).ToString());
            }
            set { HttpContext.Current.Session["cdClase"] = value; }
        }

        //Sacar la imagen a partir del cdClase y mostrarla en el formulario
        private static string urlImagen
        {
            get { return (HttpContext.Current.Session["urlImagen"] ?? "").ToString(); }
            set { HttpContext.Current.Session["urlImagen"] = value; }
        }

        //Saber si un gimnasio es megas o tiquetes
        private static bool indicadorMegas
        {
            get { return bool.Parse((HttpContext.Current.Session["indicadorMegas"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["indicadorMegas"] = value; }
        }

        //Aqui almaceno las megas disponibles
        private static int megasDisponibles
        {
            get { return int.Parse((HttpContext.Current.Session["megasDisponibles"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["megasDisponibles"] = value; }
        }

        /// <summary>
        /// Missing entries read as 0, like the other numeric Session-backed properties.
        /// </summary>
        private static int IdUbicacion
        {
            get { return int.Parse((HttpContext.Current.Session["IdUbicacion"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["IdUbicacion"] = value; }
        }

        /// <summary>
        /// Unlike the other string properties, a missing entry reads as the text "0" rather than an
        /// empty string.
        /// </summary>
        private static string Intensidad
        {
            get { return (HttpContext.Current.Session["Intensidad"] ?? 0).ToString(); }
            set { HttpContext.Current.Session["Intensidad"] = value; }
        }

        /// <summary>
        /// These plain static members are not Session-backed. A static member holds one value per
        /// application domain, shared by every request, and each page load overwrites it.
        /// </summary>
        public static int? ValorMegas { get; set; }
        public static DateTime fechaLimite { get; set; }
        public static bool bitReservasinTiq = false;
        public static bool bitUbicaciones = false;
        /// <summary>
        /// The seat grid size from the class. It is kept here so the intensity change handler can
        /// redraw the grid on postback without reloading the class.
        /// </summary>
        public static int fila { get; set; }
        public static int columna { get; set; }
        /// <summary>
        /// The start and end times as written into Label_HoraInicio and Label_HoraFin. GetEvens
        /// appends them to the date strings it receives to bound the calendar range.
        /// </summary>
        public static string horaInicio { get; set; }
        public static string horaFin { get; set; }
        public static int cuposDisponibles { get; set; }
        /// <summary>
        /// Holds the query-string date until the end of cargarDatosReservas, which adds the class
        /// start time to it. Later code relies on which of these two forms it holds.
        /// </summary>
        public static DateTime FechaReserva;
        public static DateTime FechaInicioReservaPeriodica;
        public static DateTime FechaHastaReservaPeriodica;
        public static int DiasDeGracia;
        #region "Lista"

        //Aqui guardo las reservas que voy haciendo con fechas disantas
        public List<egim_reservasAux> ListaDeReservas
        {
            // The getter creates and stores an empty list on first access, so callers never get
            // null. The list lives in ViewState, so its items must be serializable.
            get
            {
                if (ViewState["ListaReservas"] == null)
                {
                    ViewState["ListaReservas"] = new List<egim_reservasAux>();
                }
                return (List<egim_reservasAux>)ViewState["ListaReservas"];
            }
            set { ViewState["ListaReservas"] = value; }
        }

        private static List<egim_reservasAux> ListaGrabada { get; set; }

        #endregion


        public static string EsGrid
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Session["Cliente"] holds the logged-in client. Without it the visitor is sent to
                // the login page with the same id parameter.
                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Cliente"];
                if (ObjSesion == null)
                {
                    // Passing true ends the response, so nothing below runs for an anonymous
                    // request.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), true);
                }
                else
                {
                    // Only the first request initializes the page. Postbacks rely on what this
                    // block saved in Session, ViewState and the static members.
                    if (!IsPostBack)
                    {
                        // The class image is looked up here before the query string is checked,
                        // with an instance not tied to a gym. Convert.ToInt32 turns a missing
                        // cdclase into 0.
                        ClasesBll clasesBll = new ClasesBll();
                        clasesBll = new ClasesBll();
                        urlImagen = clasesBll.ImagenClase(Convert.ToInt32(Request.QueryString["cdclase"]));
                        // The absolute URL joins the request's scheme, host and port with the
                        // application path and then the relative path stored for the class.
                        Image_Clase.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + urlImagen;

                        // These checks throw plain exceptions. The catch at the end of Page_Load
                        // shows their text through Mostrar_Mensaje.
                        if (Request.QueryString["cdHorario_clase"] == null)
                            throw new Exception("No existe un horario de clase seleccionada");
                        if (Request.QueryString["date"] == null)
                            throw new Exception("No existe una fecha seleccionada para la clase seleccionada");
                        if (Request.QueryString["cdclase"] == null)
                            throw new Exception("No existe una clase seleccionada");

                        //Buscar el plan del usuario
                        var reserBll = new PlanesUsuarioBll(ObjSesion.cdgimnasio);
                        
                        // The date is parsed with the server's current culture. It feeds the plan
                        // lookup and every later date computed for this class.
                        FechaReserva = Convert.ToDateTime(Request.QueryString["date"]);
                        // Returns the plan or courtesy that covers the class date. A result of 0
                        // means there is none, and the load stops.
                        int idPlanUsuario = reserBll.GetIdPlanOCortesiaActualDelClienteByClassDate(ObjSesion.IdentificacionUsuario, ObjSesion.cdgimnasio, FechaReserva);
                        
                        if (idPlanUsuario == 0)
                        {
                            throw new Exception("No existe un plan del usuario");
                        }

                        // The Session values set here, together with FechaReserva, fila, columna
                        // and bitUbicaciones, must all be in place before cargarDatosReservas runs
                        // below, because it reads every one of them.
                        cdPlusu = idPlanUsuario;
                        cli_identifi = ObjSesion.IdentificacionUsuario;
                        // QueryString lookups ignore case, so this reads the same parameter that
                        // was checked above as cdHorario_clase.
                        cdhorario_clase = Convert.ToInt32(Request.QueryString["cdhorario_clase"]);
                        cdClase = Convert.ToInt32(Request.QueryString["cdclase"]);

                        // Looks up the image again with the gym-scoped instance. This URL replaces
                        // the one set above.
                        clasesBll = new ClasesBll(ObjSesion.cdgimnasio);
                        urlImagen = clasesBll.ImagenClase(Convert.ToInt32(Request.QueryString["cdclase"]));
                        Image_Clase.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + urlImagen;

                        ClientesBll clienteBll = new ClientesBll(ObjSesion.cdgimnasio);
                        gim_clientes objCliente = new gim_clientes();
                        objCliente = clienteBll.GetClienteByIdentificacion(cli_identifi);
                        if (objCliente == null)
                            throw new Exception("El cliente no existe");
                        // Convert.ToInt32 turns a null value into 0 grace days.
                        diasGraciaClase = Convert.ToInt32(objCliente.cli_dias_gracia_clases);

                        Label_ClienteReserva.Text = objCliente.cli_nombres + " " + objCliente.cli_primer_apellido + " " + objCliente.cli_segundo_apellido;

                        //Ahora se filtra la clase de manera que se llena según el id de la clase
                        gim_clases clase = new gim_clases();
                        var claseBll = new ClasesBll(ObjSesion.cdgimnasio);
                        clase = claseBll.GetClaseById(cdClase);

                        //Variables calcular filas y columnas
                        fila = (!clase.num_FilasPosiciones.HasValue) ? 0 : Convert.ToInt32(clase.num_FilasPosiciones);
                        // A class with unset rows or columns gets 0 for that size. The check below
                        // rejects a 0 when the class requires positions.
                        columna = (!clase.num_ColumnasPosiciones.HasValue) ? 0 : Convert.ToInt32(clase.num_ColumnasPosiciones);


                        //Se valida si es es de ubicación
                        if (Convert.ToBoolean(clase.requierePosicion))
                        {
                            // When positions are required, both sizes must be non-zero.
                            // bitUbicaciones then decides whether the grid is drawn and whether
                            // btnReservar_Click demands a seat.
                            if (fila == 0 || columna == 0)
                                throw new Exception("La clase esta configurada para reservar por ubicaciones. Por favor revisar configuración de columnas y filas");
                            bitUbicaciones = true;
                            lblbitUbicaciones.Text = "Si";
                        }
                        else
                        {
                            bitUbicaciones = false;
                            lblbitUbicaciones.Text = "No";
                        }

                        //Ahora mando traer el resto de datos
                        cargarDatosReservas();
                        // The same active-plan list feeds the plan dropdown now and, through
                        // ViewState, the plan-type lookup on postback.
                        Lisplans = clienteBll.GetActivePlansByClient(cli_identifi, ObjSesion.cdgimnasio);

                        DropDownList_PlanActual.DataSource = Lisplans;
                        DropDownList_PlanActual.DataBind();

                        // Saving the list in ViewState is what lets btnReservar_Click find the
                        // selected plan's type after a postback.
                        this.ViewState["Lisplans"] = new List<eActivePlanUser>();
                        this.ViewState["Lisplans"] = Lisplans;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure of the load ends here and is shown as a message, including the
                // validation exceptions above. Fields filled before the failure stay filled.
                Funciones fn = new Funciones();
                lblMensaje.Text = fn.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnReservar_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Cliente"];

                string intensidadSeleccionada;
                // The prompt item counts as "Baja". Any other choice sends its display text, not
                // its value.
                if (DropDownList_Intensidad.SelectedItem.Text == "--Seleccione--")
                {
                    intensidadSeleccionada = "Baja";
                }
                else
                {
                    intensidadSeleccionada = DropDownList_Intensidad.SelectedItem.Text;
                }

                // Used when neither the field nor ViewState holds any plans.
                string Tipo_Plan = "Factura";

                // On a postback the field is a new empty list, so normally the ViewState branch
                // runs. First throws when no plan has the selected IdPlan; the catch shows that as
                // an error and no reservation is made.
                if (Lisplans != null && Lisplans.Count > 0)
                {
                    var objPlanActivo = Lisplans.First(d => d.IdPlan == DropDownList_PlanActual.SelectedValue);
                    if (objPlanActivo != null)
                    {
                        Tipo_Plan = objPlanActivo.PlanType;
                    }
                }
                else if (this.ViewState["Lisplans"] != null)
                {
                    List<eActivePlanUser> lstPlanes = new List<eActivePlanUser>();

                    Lisplans = (List<eActivePlanUser>)this.ViewState["Lisplans"];
                    var objPlanActivo = Lisplans.First(d => d.IdPlan == DropDownList_PlanActual.SelectedValue);
                    if (objPlanActivo != null)
                    {
                        Tipo_Plan = objPlanActivo.PlanType;
                    }

                }

                
                string ubicacion = hfPosicion.Value;

                // A class booked by position needs a seat in hfPosicion.
                if (bitUbicaciones)
                {
                    if (string.IsNullOrEmpty(ubicacion))
                        throw new Exception("Por favor seleccionar una ubicación para reservar la clase");
                }

                //Se valida que solo pueda reservar dentro del rango de fechas ventana de reservas.
                if (DateTime.Now < Convert.ToDateTime(Label_LimiteRes.Text) || DateTime.Now > Convert.ToDateTime(Label_LimiteResHasta.Text))
                {
                    // Refused unless now lies between the opening time (class start minus
                    // horas_anticipa_reserva minutes) and Label_LimiteResHasta. The upper bound
                    // holds FechaReserva as it was before the class time was added. Example: a
                    // class at 18:00 with 120 refuses requests made before 16:00.
                    throw new Exception("Esta clase solo se puede reservar desde " + Label_LimiteRes.Text + " hasta el " + Label_LimiteResHasta.Text);
                }
                int cdgimnasio = 0;
                // With no session, the gym id is 0 for the configuration and limit queries.
                cdgimnasio = (ObjSesion == null) ? 0 : ObjSesion.cdgimnasio;

                tblConfiguracion conf = new tblConfiguracion();
                ConfiguracionBll confBll = new ConfiguracionBll(cdgimnasio);
                ReservasBll reservaBll = new ReservasBll(cdgimnasio);
                bool limitePersona = false;
                int limiteDia = 0;
                int limiteSemana = 0;

                // Limits apply only when the flag is set. A missing day or week value becomes 0,
                // and with the flag set a limit of 0 refuses every reservation, because 0 is never
                // greater than a count.
                conf = confBll.GetConfiguration(cdgimnasio);
                if (conf != null)
                {
                    limitePersona = (conf.bitLimiteReservaPersona.HasValue && conf.bitLimiteReservaPersona.Value);
                    limiteDia = !conf.LimiteReservaPersonaDia.HasValue ? 0 : conf.LimiteReservaPersonaDia.Value;
                    limiteSemana = !conf.LimiteReservaPersonaSemana.HasValue ? 0 : conf.LimiteReservaPersonaSemana.Value;
                }
                if (limitePersona)
                {
                    List<gim_reservas> lstReservasDia = new List<gim_reservas>();
                    // Asks for mode 1 with the class date as both ends of the range, which gives
                    // the client's reservations on that day.
                    lstReservasDia = reservaBll.GetListaReservasClienteDiaSemana(cdgimnasio, cli_identifi, 1, FechaReserva, FechaReserva);
                    // A reservation is allowed only while the limit is strictly greater than the
                    // existing count. With a limit of 2, one existing reservation passes and two
                    // are refused.
                    if (!(limiteDia > lstReservasDia.Count))
                    {
                        throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas diarias.");
                    }

                    List<gim_reservas> lstReservasSemana = new List<gim_reservas>();

                    var fechaIni = FechaReserva;
                    var fechSemana = FechaReserva;
                    int diaSemana = (int)fechSemana.DayOfWeek;
                    string nombreDiaespa = fechSemana.ToString("dddd", new CultureInfo("es-ES"));

                    if (diaSemana == 1)
                    {
                        fechaIni = DateTime.Now.AddDays(6);
                    }
                    else if (diaSemana == 2)
                    {
                        fechaIni = DateTime.Now.AddDays(5);

                    }
                    else if (diaSemana == 3)
                    {
                        fechaIni = DateTime.Now.AddDays(4);
                    }
                    else if (diaSemana == 4)
                    {
                        fechaIni = DateTime.Now.AddDays(3);
                    }
                    else if (diaSemana == 5)
                    {
                        fechaIni = DateTime.Now.AddDays(2);
                    }
                    else if (diaSemana == 6)
                    {
                        fechaIni = DateTime.Now.AddDays(1);
                    }
                    else if (diaSemana == 7 || diaSemana == 0)
                    {
                        fechaIni = DateTime.Now;
                    }

                    var fechaSemana = fechSemana;
                    var semanaruta = DateTime.MinValue;
                    // Sunday (DayOfWeek 0) is treated as day 7, so weeks run Monday to Sunday. A
                    // Wednesday (3) goes back 2 days to Monday and a Sunday goes back 6. fecha2 is
                    // the Sunday six days after that Monday.
                    double dates = Convert.ToDouble(fechaSemana.DayOfWeek) == 0 ? 7 : Convert.ToDouble(fechaSemana.DayOfWeek);
                    semanaruta = fechaSemana.AddDays(1 - dates);
                    DateTime fecha1 = semanaruta.Date;
                    DateTime fecha2 = fecha1.AddDays(6).Date;



                    // Applies the same strictly-greater rule to the client's reservations in that
                    // Monday-to-Sunday week, asked for with mode 2.
                    lstReservasSemana = reservaBll.GetListaReservasClienteDiaSemana(cdgimnasio, cli_identifi, 2, fecha1, fecha2);
                    if (!(limiteSemana > lstReservasSemana.Count))
                    {
                        throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                    }




                }

                gim_reservas aux = new gim_reservas();
                string resp;

                // Only the date part of FechaReserva is sent, as a short date string in the
                // current culture. The returned string is the new reservation id.
                resp = reservaBll.insertarReservaV2(cli_identifi, ObjSesion.cdgimnasio.ToString(), cdhorario_clase.ToString(), FechaReserva.ToShortDateString(), intensidadSeleccionada, ubicacion,
                DropDownList_PlanActual.SelectedValue, Tipo_Plan);


                // The id text is parsed, and a non-numeric answer throws and is shown as an error.
                // The reservation is then reloaded to find its branch, whose name goes into the
                // email.
                aux = reservaBll.GetById(Convert.ToInt32(resp));
                var sucursalBll = new SucursalesBll(ObjSesion.cdgimnasio);
                var objSucursal = sucursalBll.GetBranchById(aux.cdsucursal.Value, ObjSesion.cdgimnasio);
                // EnvioCorreoReserva catches its own errors. A mail failure therefore only shows a
                // message and leaves the inserted reservation in place.
                EnvioCorreoReserva(aux, objSucursal.suc_strNombre);


                vw_DatosRecibo datos = new vw_DatosRecibo();

                var DatosImprimir = new Anwser();
                // Receipt data is read by reservation id. When it is missing, Respuesta is false
                // and the page is not redirected.
                datos = reservaBll.GetDatosRecibo(Convert.ToInt32(resp));
                if (datos != null)
                {
                    DatosImprimir.NumeroReserva = resp;
                    DatosImprimir.Clase = datos.nombre;
                    DatosImprimir.Nombre = datos.cli_nombres.ToString() + " " + datos.cli_primer_apellido.ToString() + " " + datos.cli_segundo_apellido.ToString();
                    // Hours, minutes and seconds are joined without padding after the dd/MM/yyyy
                    // date, so 7:05 appears as 7:5:0.
                    DatosImprimir.FechaInicio = datos.fecha_clase.ToString("dd/MM/yyyy") + " " + datos.hora.Hour + ":" + datos.hora.Minute + ":" + datos.hora.Second;
                    DatosImprimir.FechaFinalizacion = datos.fecha_clase.ToString("dd/MM/yyyy") + " " + datos.hora_fin.Hour + ":" + datos.hora_fin.Minute + ":" + datos.hora_fin.Second;
                    DatosImprimir.profesor = datos.profesor;
                    DatosImprimir.DiasDisponibles = datos.dias_disponibles_plan.ToString();
                    DatosImprimir.FechaMaximaCancelacion = datos.fecha_maxima_cancelacion.ToString();
                    DatosImprimir.Intensidad = datos.intensidad;
                    DatosImprimir.Plan = datos.descripcion_plan;
                    DatosImprimir.TipoPlan = datos.tipo_plan;
                    DatosImprimir.Vigencia = datos.fecha_vigencia_plan.ToString();
                    DatosImprimir.PuntosUtilizados = datos.megas_utilizadas.ToString();
                    // Points left are the points valid at booking minus the points used; for
                    // example, 10 and 2 give "8". Both are parsed from their text.
                    DatosImprimir.PuntosDisponibles = Convert.ToString(int.Parse(datos.megas_vigentes_al_reservar.ToString()) - int.Parse(datos.megas_utilizadas.ToString()));
                    DatosImprimir.Respuesta = true;
                    // A null intensity is shown as "0", and a null location as "Sin asignar".
                    if (DatosImprimir.Intensidad == null) DatosImprimir.Intensidad = "0";
                    if (datos.ubi_reserva == null) DatosImprimir.Ubicacion = "Sin asignar"; else DatosImprimir.Ubicacion = datos.ubi_reserva.ToString();
                }
                else
                {
                    DatosImprimir.Respuesta= false;
                }


                Funciones fn = new Funciones();

                int X = Convert.ToInt32(resp);

                // The JSON is escaped with JavaScriptStringEncode so it fits inside the
                // single-quoted argument of the client function ImprimirReserva. The type and key
                // pair registers the script at most once per page.
                string Datos = JsonConvert.SerializeObject(DatosImprimir);
                string script = "PopupScript";
                Type type = this.GetType();
                ClientScriptManager cs = Page.ClientScript;
                if (!cs.IsStartupScriptRegistered(type, script))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(
                                "<script type=text/javascript> ImprimirReserva('" + HttpUtility.JavaScriptStringEncode(Datos) + "');");
                    sb.Append("</" + "script>");
                    cs.RegisterStartupScript(type, script, sb.ToString());
                }

                if (datos != null)
                {
                    // Returns to Reservar.aspx with the same id parameter. Passing true ends the
                    // response.
                    Response.Redirect(this.ResolveUrl("~/Cliente/ClasesGrupales/Reservar.aspx?id=" + Request["id"]), true);
                }
            }
            catch (Exception ex)
            {
                Funciones fn = new Funciones();
                // Resets the intensity to the prompt item, whose value is -1.
                DropDownList_Intensidad.SelectedValue = "-1";
                lblMensaje.Text = fn.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Controls added in code are not recreated on postback by themselves. This handler
        /// therefore redraws the grid from the static size and marks taken seats again before the
        /// page renders.
        /// </summary>
        protected void DropDownList_Intensidad_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblMensaje.Text = String.Empty;
                if (bitUbicaciones)
                {
                    //vamos a volver a cargar las ubicciones para mostrar el libre y el ocupado y asi el cliente que no pueda reservar el ya reservado.
                    RenderizarUbicaciones(fila, columna);
                    // By this point FechaReserva already includes the class start time, which is
                    // the value RenderizarReservas compares against.
                    RenderizarReservas(FechaReserva);
                }

            }
            catch (Exception ex)
            {
                Funciones fn = new Funciones();
                lblMensaje.Text = fn.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Fills every read-only field of the form for the schedule in cdhorario_clase and the date
        /// in FechaReserva. It throws on the first missing gym, schedule, class, teacher or plan,
        /// so that Page_Load can show the message.
        /// </summary>
        public void cargarDatosReservas()
        {
            //Si megas, se muestra los puntos disponibles si no se muestran los tiquetes disponibles
            ObjSession ObjSesion = new ObjSession();
            gim_gimnasio objGimnasio = new gim_gimnasio();
            ObjSesion = (ObjSession)Session["Cliente"];

            GimnasioBll gymBll = new GimnasioBll(ObjSesion.cdgimnasio);
            objGimnasio = gymBll.GetGymById(ObjSesion.cdgimnasio);

            if (objGimnasio == null) throw new Exception("No existe la sede del gimnasio");

            HorariosClaseBll horasBll = new HorariosClaseBll(ObjSesion.cdgimnasio);
            gim_horarios_clase objHorario = new gim_horarios_clase();
            objHorario = horasBll.GetById(cdhorario_clase);
            if (objHorario == null) throw new Exception("El horario de la clase no existe");

            ClasesBll claseBll = new ClasesBll(ObjSesion.cdgimnasio);
            gim_clases objClase = new gim_clases();
            objClase = claseBll.GetClaseById(objHorario.cdclase);
            if (objClase == null) throw new Exception("La clase no existe");

            ReservasBll reservasBll = new ReservasBll(ObjSesion.cdgimnasio);
            // Reservations are counted for the class at the exact class moment. That moment is
            // built from the short date plus the schedule's time of day, such as the date followed
            // by " 18:00:00".
            int cantidadReservasClase = reservasBll.reservasDeClase(ObjSesion.cdgimnasio, cdClase, Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorario.hora.TimeOfDay));

            int cupoDeLaClase = Convert.ToInt32(objClase.cupo_maximo);

            // Refuses when the count equals the maximum capacity.
            if (cantidadReservasClase == cupoDeLaClase) throw new Exception("No hay cupos disponibles para esta clase");

            gim_empleados objEmpleado = new gim_empleados();
            EmpleadosBll empleBll = new EmpleadosBll(ObjSesion.cdgimnasio);
            objEmpleado = empleBll.GetEmpleadoById(Convert.ToInt32(objHorario.profesor), ObjSesion.cdgimnasio);
            if (objEmpleado == null) throw new Exception("No existe un profesor para la clase seleccionada");



            //Empiezo cargar el plan
            bool bitEspecial = false;

            PlanesUsuarioBll planUsuarioBll = new PlanesUsuarioBll(ObjSesion.cdgimnasio);
            gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
            gim_planes_usuario_especiales objPlanUsuarioEspecial = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll planUsuEspeBll = new PlanesUsuarioEspecialBll(ObjSesion.cdgimnasio);

            // The regular plan is tried first, and the special plan only when no regular plan
            // exists. bitEspecial tells the lines below which object to read points or tickets
            // from.
            objPlanUsuario = planUsuarioBll.GetPlanUsuarioByCdplusu(cdPlusu);
            if (objPlanUsuario == null)
            {
                objPlanUsuarioEspecial = planUsuEspeBll.GetPlanUsuarioEspecialByCdplusu(cdPlusu);
                if (objPlanUsuarioEspecial != null) //Si es Especial vamos a ver los codigos
                    bitEspecial = true;
                else
                    throw new Exception("El plan del usuario no existe");
            }

            //Aqui se carga si es megas o si es tiquetes
            if (objGimnasio.megas)
            {
                // Gyms that use megas show the plan's points and hide the tickets. Other gyms show
                // the tickets and hide the points.
                divTiquetesDisponibles.Style.Add("display", "none");
                lblPuntosDisponibles.Text = (!bitEspecial) ? objPlanUsuario.plusu_puntosdisponibles.ToString() : objPlanUsuarioEspecial.plusu_puntosdisponibles.ToString();
            }
            else
            {
                divPuntosDisponibles.Style.Add("display", "none");
                lblTiquetesDisponibles.Text = (!bitEspecial) ? objPlanUsuario.plusu_intcantidadtotaltiquetes.ToString() : objPlanUsuarioEspecial.plusu_intcantidadtotaltiquetes.ToString();
            }


            //Se valida si es es de ubicación
            if (bitUbicaciones)
            {

                // The grid must exist before RenderizarReservas runs, because that method finds
                // the seat panels by their btn ids.
                RenderizarUbicaciones(fila, columna);

                RenderizarReservas(Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorario.hora.TimeOfDay));
            }

            DateTime strHoradeClase = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorario.hora.TimeOfDay);
            // AddMinutes treats the value as minutes and moves the opening time earlier. For
            // example, a class at 18:00 with 120 opens at 16:00.
            DateTime fechaHoraClase = strHoradeClase.AddMinutes(-Convert.ToInt32(objClase.horas_anticipa_reserva));

            DateTime strHorafinClase = Convert.ToDateTime(Convert.ToDateTime(objHorario.fecha_fin).ToShortDateString() + " " + objHorario.hora.TimeOfDay);
            DateTime  strfinClase= strHorafinClase.AddMinutes(-Convert.ToInt32(objClase.horas_anticipa_reserva));


            DateTime strHoraMaximaCancelacion = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorario.hora.TimeOfDay);
            // The cancellation deadline is the class start minus tiempo_maximo_reserva minutes.
            // For example, 18:00 minus 60 gives 17:00.
            DateTime strfechaMaximaCancelacion = strHoraMaximaCancelacion.AddMinutes(-Convert.ToInt32(objClase.tiempo_maximo_reserva));
            //Ahora remplazo los datos propios de una reserva para dejarlos en el campo


            Label_Fecha.Text = FechaReserva.ToString("D", new CultureInfo("es-ES"));
            Label_Clase.Text = objClase.nombre;
            // Free places are capacity minus the reservations counted above. For example, a
            // capacity of 20 with 12 reservations shows 8.
            Label_CupoDis.Text = (cupoDeLaClase - cantidadReservasClase).ToString();
            Label_LimiteRes.Text = fechaHoraClase.ToString();
            // Written before FechaReserva gets its time, so this upper bound of the booking window
            // is the query-string date as parsed.
            Label_LimiteResHasta.Text = FechaReserva.ToString();
            Label_LimiteCan.Text = strfechaMaximaCancelacion.ToString(); 
            Label_HoraInicio.Text = objHorario.hora.ToString("H:mm:ss tt", new CultureInfo("es-ES"));
            Label_HoraFin.Text = objHorario.hora_fin.ToString("H:mm:ss tt", new CultureInfo("es-ES"));
            Label_profesor.Text = objEmpleado.emp_nombre + " " + objEmpleado.emp_primer_apellido + " " + objEmpleado.emp_segundo_apellido;

            //Si hay profesor de reemplazo se muestra ese nombre
            ReemplazoClaseBll reemplazoClasesBll = new ReemplazoClaseBll(ObjSesion.cdgimnasio);
            string nombreReemplazo = string.Empty;
            // A non-empty replacement name for this class, schedule and date overrides the
            // assigned teacher.
            nombreReemplazo = reemplazoClasesBll.GetReplacementTeacher(ObjSesion.cdgimnasio, objClase.cdclase, objHorario.cdhorario_clase, FechaReserva);
            if (!string.IsNullOrEmpty(nombreReemplazo))
            {
                Label_profesor.Text = nombreReemplazo;
            }


            // Only a tipo_clase of 1 is shown as semi-personalized. Any other value is shown as a
            // group class.
            Label_TipoClase.Text = (objClase.tipo_clase.ToString() == "1") ? "Semi personalizada" : "Grupal";

            if (Request.QueryString["cdHorario_clase"] == null)
                throw new Exception("No existe un horario de clase seleccionada");
            if (Request.QueryString["date"] == null)
                throw new Exception("No existe una fecha seleccionada para la clase seleccionada");
            if (Request.QueryString["cdclase"] == null)
                throw new Exception("No existe una clase seleccionada");

            string cdHorarioClase = (Request.QueryString["cdHorario_clase"]);
            string date = (Request.QueryString["date"]);
            string cdclase = (Request.QueryString["cdclase"]);

            // The cancellation percentage is shown only for megas gyms.
            if (objGimnasio.megas)
            {
                lblcancela.Visible = true;
                Label_procentajeCancela.Text = objClase.porcentaje_cancelacion.ToString() + " %";
            }


            //Intensidad
            DropDownList_Intensidad.Items.Clear();
            // The list is cleared and rebuilt on every call, so items never repeat. The values are
            // Alta, Media and Baja, but btnReservar_Click reads each item's text from
            // eListaIntensidad.
            eListaIntensidad listaIntensidad = new eListaIntensidad();
            DropDownList_Intensidad.Items.Add(new ListItem("--Seleccione--", "-1"));
            DropDownList_Intensidad.Items.Add(new ListItem(listaIntensidad.alta, "Alta"));
            DropDownList_Intensidad.Items.Add(new ListItem(listaIntensidad.media, "Media"));
            DropDownList_Intensidad.Items.Add(new ListItem(listaIntensidad.baja, "Baja"));

            //Cargar la hora de la clase
            horaInicio = Label_HoraInicio.Text;
            // Static copies of the displayed times, for GetEvens, which has no page instance to
            // read the labels from.
            horaFin = Label_HoraFin.Text;
            // Adds the schedule's start time to the stored date. From here on, the intensity
            // handler compares reservations against this exact moment, while btnReservar_Click
            // sends only its date part.
            FechaReserva = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorario.hora.TimeOfDay);
        }

        //Aqui voy a renderizar las reservas que ya se han hecho y le voy a pintar el cuadrado de color rojo
        private void RenderizarReservas(DateTime fechaClase)
        {
            // Marks the seats already booked for the same class moment.
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)Session["Cliente"];

            List<gim_reservas> list = new List<gim_reservas>();
            ReservasBll reservasBll = new ReservasBll();
            // Loads every reservation of the gym and keeps those whose class time equals
            // fechaClase exactly. The time of day must match as well as the date.
            list =reservasBll.GetListaReservas(ObjSesion.cdgimnasio);

            if (list.Count > 0)
            {
                foreach (var reserva in list)
                {
                    if (fechaClase== reserva.fecha_clase) //Coloco la fecha de la clase
                    {
                        // A location of "0" means no seat. Any other value is a seat number,
                        // matched to the panel named btn plus that number.
                        if (reserva.ubi_reserva!="0")
                        {
                            Panel botonReservado = new Panel();
                            botonReservado = (Panel)Panel1.FindControl("btn" + reserva.ubi_reserva.ToString());
                            // The seat gets a "taken" tooltip, a disabled attribute, the reserved
                            // icon and Enabled set to false, so it can no longer be chosen.
                            botonReservado.Attributes.Add("title", "Ubicacion reservada");
                            botonReservado.Attributes.Add("disabled", "disabled");
                            botonReservado.Attributes.Add("onclick", null);
                            botonReservado.BackImageUrl = "~/images/Iconos/MenRed.png";
                            botonReservado.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an HTML table inside Panel1. The table has a title row spanning all columns, a
        /// row holding the teacher's icon in panel btn0, and then Filas rows of Columnas seats
        /// numbered row by row from 1.
        /// </summary>
        private void RenderizarUbicaciones(int Filas, int Columnas)
        {
            int numero = 0;
            HtmlTable htmlTable = new HtmlTable();
            htmlTable.CellSpacing = 0;
            htmlTable.CellPadding = 0;
            htmlTable.Style.Add("overflow-y", "scroll");
            htmlTable.Style.Add("border", "0px solid rgba(0,0,0,0.2)");
            htmlTable.Attributes.Add("class", "posiciones");
            htmlTable.Style.Add("text-align", "center");
            htmlTable.Style.Add("width", "20%");
            Panel1.Style.Add("width", "20%");


            var trTitulo = new HtmlTableRow();
            trTitulo.Style.Add("border", "1px solid black");
            var tdTitulo = new HtmlTableCell();
            tdTitulo.Align = "Center";
            tdTitulo.ColSpan = Columnas;
            tdTitulo.Style.Add("text-align", "center");
            Label lblTitulo = new Label();
            lblTitulo.Text = "Puesto de Ubicación N°";
            lblTitulo.ID = "lblUbicacion";
            lblTitulo.Attributes.Add("class", "lblUbicacion");
            Label lblTituloN = new Label();
            lblTituloN.ID = "lblUbicacionDes";
            lblTituloN.Attributes.Add("class", "lblUbicacion2");
            lblTituloN.Attributes.Add("runat", "server");
            tdTitulo.Controls.Add(lblTitulo);
            tdTitulo.Controls.Add(lblTituloN);
            trTitulo.Cells.Add(tdTitulo);

            htmlTable.Rows.Add(trTitulo);

            #region "Profesor"
            var fila2 = new HtmlTableRow();
            fila2.Style.Add("border", "1px solid black");
            var columna2 = new HtmlTableCell();
            columna2.Align = "Center";
            columna2.ColSpan = Columnas;
            columna2.Style.Add("text-align", "center");
            columna2.Attributes.Add("title", "Profesor");
            Panel botonProfe = new Panel();
            botonProfe.ID = "btn" + numero.ToString();
            botonProfe.BackImageUrl = "~/images/Iconos/MenBlue.png";
            botonProfe.Style.Add("background-repeat", "no-repeat");
            botonProfe.Style.Add("background-position", "center");
            botonProfe.Style.Add("cursor", "pointer");
            botonProfe.Height = 56;
            botonProfe.Width = 56;

            columna2.Controls.Add(botonProfe);
            fila2.Cells.Add(columna2);
            htmlTable.Rows.Add(fila2);
            #endregion

            // Example: 2 rows of 3 give btn1 to btn3 on the first row and btn4 to btn6 on the
            // second. Each seat's number also appears in a label whose id is lbl plus the number.
            for (var i = 1; i <= Filas; i++)
            {
                var row = new HtmlTableRow();
                for (var j = 1; j <= Columnas; j++)
                {
                    var cell = new HtmlTableCell();
                    //Renderizar los controles
                    numero += 1;
                    cell.Align = "Left";
                    cell.Style.Add("text-align", "center");
                    cell.Attributes.Add("title", "Ubicación libre");
                    cell.Style.Add("width", "30px");
                    cell.Style.Add("height", "30px");


                    Panel boton = new Panel();
                    boton.ID = "btn" + numero.ToString();
                    boton.BackImageUrl = "~/images/Iconos/MenGreen.png";
                    boton.Style.Add("background-repeat", "no-repeat");
                    boton.Style.Add("background-position", "center");
                    boton.Style.Add("cursor", "pointer");
                    boton.Height = 56;
                    boton.Width = 56;
                    // A click calls the client-side function reservar with the seat number.
                    boton.Attributes.Add("onclick", "reservar(" + numero.ToString() + ")");
                    Label lblNumero = new Label();
                    lblNumero.ID = "lbl" + numero.ToString();
                    lblNumero.Text = numero.ToString();
                    lblNumero.ForeColor = ColorTranslator.FromHtml("White");

                    cell.Controls.Add(boton);
                    cell.Controls.Add(lblNumero);
                    row.Cells.Add(cell);
                }
                htmlTable.Rows.Add(row);
            }
            // The table is appended to Panel1 each time this method runs.
            Panel1.Controls.Add(htmlTable);

        }

        /// <summary>
        /// Sends the confirmation for a single reservation. It fills the gym's "Reserva Clase"
        /// template from the form's fields, or uses a fixed text when the template has no body.
        /// Errors are caught and shown, never thrown.
        /// </summary>
        protected void EnvioCorreoReserva(gim_reservas reserva, string sede)
        {
            try
            {
                gim_clientes cliente = new gim_clientes();
                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Cliente"];
                ClientesBll cliBll = new ClientesBll();
                cliBll = new ClientesBll(ObjSesion.cdgimnasio);
                cliente = cliBll.GetClienteByIdentificacionYGym(ObjSesion.IdentificacionUsuario, ObjSesion.cdgimnasio);
                if (cliente != null)
                {
                    bool bitSSL = false;
                    if (ConfigurationManager.AppSettings["SSL"].ToString() == "true")
                    {
                        bitSSL = true;
                    }
                    else
                    {
                        bitSSL = false;
                    }
                    FormatoCorreoBll formatoCorreoBll = new FormatoCorreoBll(ObjSesion.cdgimnasio);
                    // Nothing is sent unless that template is active for the session's gym.
                    bool bitActivo = formatoCorreoBll.GetCuerpoFormatoActivo("Reserva Clase", ObjSesion.cdgimnasio);

                    if (bitActivo)
                    {
                        System.Net.Mail.SmtpClient mailClient = new System.Net.Mail.SmtpClient(ConfigurationManager.AppSettings["SmtpServer"].ToString(), int.Parse(ConfigurationManager.AppSettings["Puerto"].ToString()));
                        mailClient.UseDefaultCredentials = false;
                        mailClient.Credentials = new System.Net.NetworkCredential(ConfigurationManager.AppSettings["Usuario"].ToString(), ConfigurationManager.AppSettings["Clave"].ToString());

                        //Enviar Correo al Usuario que se registró
                        string strMensaje = formatoCorreoBll.GetCuerpoFormato("Reserva Clase", cliente.cdgimnasio);
                        string nombreParsed = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;

                        if (strMensaje != null)
                        {
                            // Values are HTML-encoded before substitution, because the body is
                            // HTML. The date is inserted as a short date string.
                            string nombreHtml = HttpUtility.HtmlEncode(nombreParsed.Trim());
                            string claseHtml = HttpUtility.HtmlEncode(Label_Clase.Text.Trim());
                            string horaInicioHtml = HttpUtility.HtmlEncode(Label_HoraInicio.Text.Trim());
                            string horaFinHtml = HttpUtility.HtmlEncode(Label_HoraFin.Text.Trim());
                            string profesorHtml = HttpUtility.HtmlEncode(Label_profesor.Text.Trim());
                            string sedeHtml = HttpUtility.HtmlEncode(sede.Trim());
                            // Each placeholder is replaced in three spellings: as written, all
                            // lower-case and all upper-case, for example ##NombreCliente##,
                            // ##nombrecliente## and ##NOMBRECLIENTE##. Other mixed casings stay in
                            // the text.
                            strMensaje = strMensaje.Replace("##NombreCliente##", nombreHtml).Replace("##NombreCliente##".ToLower(), nombreHtml).Replace("##NombreCliente##".ToUpper(), nombreHtml);
                            strMensaje = strMensaje.Replace("##NombreClase##", claseHtml).Replace("##NombreClase##".ToLower(), claseHtml).Replace("##NombreClase##".ToUpper(), claseHtml);
                            strMensaje = strMensaje.Replace("##FechaClase##", FechaReserva.ToShortDateString().Trim()).Replace("##FechaClase##".ToLower(), FechaReserva.ToShortDateString().Trim()).Replace("##FechaClase##".ToUpper(), FechaReserva.ToShortDateString().Trim());
                            strMensaje = strMensaje.Replace("##HoraInicio##", horaInicioHtml).Replace("##HoraInicio##".ToLower(), horaInicioHtml).Replace("##HoraInicio##".ToUpper(), horaInicioHtml);
                            strMensaje = strMensaje.Replace("##HoraFin##", horaFinHtml).Replace("##HoraFin##".ToLower(), horaFinHtml).Replace("##HoraFin##".ToUpper(), horaFinHtml);
                            strMensaje = strMensaje.Replace("##Instructor##", profesorHtml).Replace("##Instructor##".ToLower(), profesorHtml).Replace("##Instructor##".ToUpper(), profesorHtml);
                            strMensaje = strMensaje.Replace("##Sede##", sedeHtml).Replace("##Sede##".ToLower(), sedeHtml).Replace("##Sede##".ToUpper(), sedeHtml);

                        }
                        else
                        {
                            // The fallback body used when the gym has no template text. It does
                            // not mention the instructor.
                            strMensaje = "Cordial saludo, <br/> <br/> " +
                                          "Ha realizado una reserva para la clase: <b>" + HttpUtility.HtmlEncode(Label_Clase.Text) + "</b>" +
                                         "<br/> <b>Fecha: </b> " + FechaReserva.ToShortDateString() +
                                         "<br/> <b>Hora inicio:</b> " + HttpUtility.HtmlEncode(Label_HoraInicio.Text) +
                                         "<br/> <b>Hora Fin:</b> " + HttpUtility.HtmlEncode(Label_HoraFin.Text) +
                                         "<br/> <b>Sede:</b> " + HttpUtility.HtmlEncode(sede) +
                                         "<br/> Por favor no responder este email, es informativo.";

                        }

                        EnvioMail enviorCorreo = new EnvioMail();
                        // Sent to the client's stored address, with the gym name from the session
                        // in the subject.
                        enviorCorreo.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, ObjSesion.NombreGimnasio + " - ¡Confirmación de reserva!", strMensaje);
                    }
                }
            }
            catch (Exception er)
            {
                Funciones fn = new Funciones();
                lblMensaje.Text = fn.Mostrar_Mensaje(er.Message, 2);
            }
        }


        /// <summary>
        /// Page method that returns the active plans of the client whose identification Page_Load
        /// stored in Session.
        /// </summary>
        [WebMethod]
        public static List<eActivePlanUser> planesActivosCliente()
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Cliente"];

            var clienteBll = new ClientesBll(ObjSesion.cdgimnasio);
            List<eActivePlanUser> lsPlanes = new List<eActivePlanUser>();
            lsPlanes = clienteBll.GetActivePlansByClient(cli_identifi, ObjSesion.cdgimnasio);
            return lsPlanes;
        }

        /// <summary>
        /// Page method that feeds the calendar. It takes the client's latest regular plan, or the
        /// latest special plan when there is none, and builds events for the class between the two
        /// dates, using the static start and end times.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> GetEvens(string fechaDesde, string FechaHasta, bool reservaMasiva)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Cliente"];

            gim_planes_usuario planu = new gim_planes_usuario();

            PlanesUsuarioBll PlanUsuBll = new PlanesUsuarioBll();
            gim_planes_usuario_especiales planu_especial = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll planUsuEsp= new PlanesUsuarioEspecialBll(ObjSesion.cdgimnasio);

            DateTime fechafinplan = DateTime.Now.Date;


            planu = PlanUsuBll.GetUltimoPlanDelCliente(ObjSesion.IdentificacionUsuario, ObjSesion.cdgimnasio);
            bool bitEspecial = false;

            if (planu == null)
            {
                planu_especial = planUsuEsp.GetUltimoPlanDelCliente(ObjSesion.IdentificacionUsuario, ObjSesion.cdgimnasio);

                if (planu_especial == null)
                {
                    throw new Exception("El cliente no tiene plan");
                }

                bitEspecial = true;
                fechafinplan = Convert.ToDateTime(planu_especial.plusu_fecha_vcto);
            }
            else
            {
                fechafinplan = Convert.ToDateTime(planu.plusu_fecha_vcto);
            }

            if (fechafinplan.Date < DateTime.Now.Date)
            {

                planu_especial = planUsuEsp.GetUltimoPlanDelCliente(ObjSesion.IdentificacionUsuario, ObjSesion.cdgimnasio);

                if (planu_especial == null)
                    throw new Exception("El cliente no tiene plan");

                bitEspecial = true;


                DateTime inicio = Convert.ToDateTime(fechaDesde + " " + horaInicio);
                DateTime fin = Convert.ToDateTime(FechaHasta + " " + horaFin);

                List<CalendarEvents> list = new List<CalendarEvents>();

                HorariosClaseBll horaClasesBll = new HorariosClaseBll(ObjSesion.cdgimnasio);
                if (!bitEspecial) { 
                    list = horaClasesBll.GetCalendarReservaPeriodica(planu_especial.cdgimnasio, cdClase, planu_especial.plusu_identifi_cliente, inicio, fin, diasGraciaClase,Convert.ToDateTime(planu_especial.plusu_fecha_vcto).Date, reservaMasiva);
                }

                if (reservaMasiva)
                    list.ForEach(p => p.backgroundColor = "#0EC752");
                else
                    list.ForEach(p => p.backgroundColor = "#A7A7A7");

                return list;
            }
            else
            {
                // The range starts at fechaDesde plus the class start time and ends at FechaHasta
                // plus the class end time. Both are parsed with the current culture.
                DateTime inicio = Convert.ToDateTime(fechaDesde + " " + horaInicio);
                DateTime fin = Convert.ToDateTime(FechaHasta + " " + horaFin);

                List<CalendarEvents> list = new List<CalendarEvents>();

                HorariosClaseBll horaClasesBll = new HorariosClaseBll(ObjSesion.cdgimnasio);

                if (planu != null)
                {
                    // Grace days are passed as 0, and events are bounded by the plan's expiry
                    // date.
                    list = horaClasesBll.GetCalendarReservaPeriodica(planu.cdgimnasio, cdClase, planu.plusu_identifi_cliente, inicio, fin, 0, Convert.ToDateTime(fechafinplan).Date, reservaMasiva);
                }
                else if (planu_especial != null)
                {
                    list = horaClasesBll.GetCalendarReservaPeriodica(planu_especial.cdgimnasio, cdClase, planu_especial.plusu_identifi_cliente, inicio, fin, 0,Convert.ToDateTime(fechafinplan).Date, reservaMasiva);
                }

                // Every event gets one background colour for a bulk reservation and another
                // otherwise.
                if (reservaMasiva)
                    list.ForEach(p => p.backgroundColor = "#0EC752");
                else
                    list.ForEach(p => p.backgroundColor = "#A7A7A7");

                return list;
            }
        }

        /// <summary>
        /// Método para realizar reservas de clase periódicas
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<string> ReservaPeriodica(string lista, string ubicacion, string intensidad, string cdPlanSelecci)
        {
            // lista is a JSON array of CalendarEvents whose start holds each date. All dates are
            // first checked together against the per-person limits, then inserted one by one, and
            // a single email lists the dates that succeeded. The result holds one line per
            // attempted date, or a single refusal message.
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Cliente"];

            List<CalendarEvents> deserializelist = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, typeof(List<CalendarEvents>));
            List<CalendarEvents> deserializelistSorteList = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, typeof(List<CalendarEvents>));

            List<string> results = new List<string>();
            List<string> mensajes = new List<string>();

            string fechaActual = string.Empty;
            int ultimaReserva = 0;
            // The first event's title names the class in the email.
            string title = deserializelist[0].title;

            int cdgimClubcondicional = 0;
            cdgimClubcondicional = (ObjSesion == null) ? 0 : ObjSesion.cdgimnasio;

            //Validar que la reserva periódica no supere los limites semanales
            deserializelistSorteList = deserializelist.OrderBy(p => Convert.ToDateTime(p.start)).ToList();
            // The dates were sorted by start just above, so the weekly check below sees the dates
            // of one week one after another.
            tblConfiguracion conf = new tblConfiguracion();
            ConfiguracionBll confBll = new ConfiguracionBll(cdgimClubcondicional);
            ReservasBll reservaBll = new ReservasBll(cdgimClubcondicional);
            bool limitePersona = false;
            int limiteDia = 0;
            int limiteSemana = 0;

            conf = confBll.GetConfiguration(cdgimClubcondicional);
            if (conf != null)
            {
                limitePersona = (conf.bitLimiteReservaPersona.HasValue && conf.bitLimiteReservaPersona.Value);
                limiteDia = !conf.LimiteReservaPersonaDia.HasValue ? 0 : conf.LimiteReservaPersonaDia.Value;
                limiteSemana = !conf.LimiteReservaPersonaSemana.HasValue ? 0 : conf.LimiteReservaPersonaSemana.Value;
            }

            if (limitePersona)
            {
                // indexSemana counts the dates of this request already accepted for the current
                // week. fin is the Sunday that ends that week.
                int indexSemana = 0;
                DateTime fin = DateTime.Now;
                for (int i = 0; i < deserializelistSorteList.Count; i++)
                {
                    var fechaClase = Convert.ToDateTime(deserializelistSorteList[i].start);
                    List<gim_reservas> lstReservasDia = new List<gim_reservas>();
                    // Each date is checked against the client's existing reservations on that day.
                    // A refusal returns at once with its message, before anything is inserted.
                    lstReservasDia = reservaBll.GetListaReservasClienteDiaSemana(cdgimClubcondicional, cli_identifi, 1, fechaClase, fechaClase);
                    if (!(limiteDia > lstReservasDia.Count))
                    {
                        results.Add("No es posible realizar la reserva pues se ha superado el límite de reservas diarias.");
                        return results;
                    }



                    List<gim_reservas> lstReservasSemana = new List<gim_reservas>();

                    var fechaIni = fechaClase;
                    var fechSemana = fechaClase;
                    int diaSemana = (int)fechSemana.DayOfWeek;
                    string nombreDiaespa = fechSemana.ToString("dddd", new CultureInfo("es-ES"));

                    if (diaSemana == 1) {
                        fechaIni = DateTime.Now.AddDays(6);
                    } else if (diaSemana == 2) {
                        fechaIni = DateTime.Now.AddDays(5);

                    } else if (diaSemana == 3) {
                        fechaIni = DateTime.Now.AddDays(4);
                    } else if (diaSemana == 4) {
                        fechaIni = DateTime.Now.AddDays(3);
                    } else if (diaSemana == 5) {
                        fechaIni = DateTime.Now.AddDays(2);
                    } else if (diaSemana == 6) {
                        fechaIni = DateTime.Now.AddDays(1);
                    } else if (diaSemana == 7 || diaSemana == 0) {
                        fechaIni = DateTime.Now;
                    }

                    var fechaSemana = fechSemana;
                    var semanaruta = DateTime.MinValue;
                    double dates = Convert.ToDouble(fechaSemana.DayOfWeek) == 0 ? 7 : Convert.ToDouble(fechaSemana.DayOfWeek);
                    semanaruta = fechaSemana.AddDays(1 - dates);
                    DateTime fecha1 = semanaruta.Date;
                    DateTime fecha2 = fecha1.AddDays(6).Date;

                    lstReservasSemana = reservaBll.GetListaReservasClienteDiaSemana(cdgimClubcondicional, cli_identifi, 2, fecha1, fecha2);
                    // Trace with a weekly limit of 3 and one existing reservation: the first date
                    // passes (3 > 1), and a second date in the same week passes (3 > 1 + 1). A
                    // third date in that week fails (3 > 1 + 2 is false), and the whole request
                    // returns the refusal.
                    if (i == 0) {
                        if (!(limiteSemana > lstReservasSemana.Count + indexSemana)) {
                            results.Add("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                            return results;
                        }

                        fin = fecha2;
                        indexSemana++;
                    } else {
                        if (fechaClase.Date <= fin) {

                            if (!(limiteSemana > lstReservasSemana.Count + indexSemana)) {
                                results.Add("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                                return results;
                            }

                            indexSemana++;
                            continue;
                        } else {
                            // A date after fin starts a new week. Only that week's existing
                            // reservations are compared, this date becomes the first one counted,
                            // and fin moves to the new Sunday. Unlike the other refusals, this one
                            // throws, so the script caller receives an error instead of a message
                            // list.
                            lstReservasSemana = reservaBll.GetListaReservasClienteDiaSemana(cdgimClubcondicional, cli_identifi, 2, fecha1, fecha2);

                            if (!(limiteSemana > lstReservasSemana.Count)) {
                                throw new Exception("No es posible realizar la reserva pues se ha superado el límite de reservas semanales.");
                            }

                            indexSemana = 1;
                            fin = fecha2;

                            continue;
                        }
                    }
                }
            }

            int indice = 0;
            // Dates are inserted in order and independently of each other. An exception or a
            // non-numeric id is recorded for that date, and the loop moves on to the next one.
            while (indice < deserializelistSorteList.Count)
            {
                try
                {
                    fechaActual = deserializelistSorteList[indice].start;
                    // The plan type is sent empty for periodic reservations, while the single
                    // reservation sends the selected plan's type.
                    string idReserva = reservaBll.insertarReservaV2(cli_identifi, ObjSesion.cdgimnasio.ToString(), cdhorario_clase.ToString(), fechaActual, intensidad, ubicacion, cdPlanSelecci, string.Empty);
                    try
                    {
                        // ultimaReserva keeps the id of the last successful insert. mensajes keeps
                        // the successful dates for the email.
                        ultimaReserva = Convert.ToInt32(idReserva);
                        results.Add("Solicitud de reserva: " + fechaActual + " - La reserva se realizó correctamente");
                        mensajes.Add(fechaActual);
                    }
                    catch (Exception ex)
                    {
                        results.Add("Solicitud de reserva: " + fechaActual + " - " + ex.Message);
                    }
                }
                catch (Exception EX)
                {
                    results.Add("Solicitud de reserva: " + fechaActual + " - " + EX.Message);
                }

                indice++;
            }


            #region "Envio correo"


            EnvioMail enviorCorreo = new EnvioMail();
            gim_clientes cliente = new gim_clientes();
            ClientesBll cliBll = new ClientesBll(ObjSesion.cdgimnasio);
            gim_reservas aux = new gim_reservas();
            // The client here is looked up by the Session-backed identification, whereas
            // EnvioCorreoReserva uses the one in ObjSession.
            cliente = cliBll.GetClienteByIdentificacionYGym(cli_identifi, ObjSesion.cdgimnasio);
            aux = reservaBll.GetById(ultimaReserva);

            FormatoCorreoBll formatoCorreoBll = new FormatoCorreoBll(ObjSesion.cdgimnasio);
            // The periodic template's active flag decides whether any email goes out. The body
            // itself is composed below rather than taken from the template.
            bool bitActivo = formatoCorreoBll.GetCuerpoFormatoActivo("Reserva de clase periódica", ObjSesion.cdgimnasio);

            if (bitActivo)
            {
                string strMensaje = string.Empty;
                string[] resultados = title.Split(' ');

                //Envio el correo
                if (cliente != null)
                {
                    // Sent only when the client record was found and at least one date succeeded.
                    // The title and each date are HTML-encoded.
                    if (mensajes.Count > 0)
                    {
                        strMensaje = "Cordial saludo, <br/><br/> Ha realizado las siguientes reservas para la clase: "+HttpUtility.HtmlEncode(title)+"<br/><br/>";
                        for (int j = 0; j < mensajes.Count; j++)
                        {
                            strMensaje += "<strong>Fecha:</strong>" + HttpUtility.HtmlEncode(mensajes[j].ToString()) + "<br/>";
                        }


                        enviorCorreo.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, ObjSesion.NombreGimnasio + " - ¡Confirmación de reserva!", strMensaje);
                    }
                }

            }

            #endregion
            return results;
        }

        /// <summary>
        /// The receipt for a single reservation, serialized to JSON and handed to ImprimirReserva.
        /// Respuesta is false when no receipt data was found, and all other fields then stay null.
        /// </summary>
        [Serializable()]
        public class Anwser
        {
            public bool Respuesta { get; set; }
            public string NumeroReserva { get; set; }
            public string Clase { get; set; }
            public string Nombre { get; set; }
            public string FechaInicio { get; set; }
            public string FechaFinalizacion { get; set; }
            public string profesor { get; set; }
            public string DiasDisponibles { get; set; }

            public string FechaMaximaCancelacion { get; set; }
            public string Intensidad { get; set; }
            public string Plan { get; set; }
            public string TipoPlan { get; set; }
            public string Vigencia { get; set; }
            public string Ubicacion { get; set; }
            public string PuntosDisponibles { get; set; }
            public string PuntosUtilizados { get; set; }
        }
    }
}
