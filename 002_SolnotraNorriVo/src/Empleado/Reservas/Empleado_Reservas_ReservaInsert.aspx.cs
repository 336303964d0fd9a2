/*
 * Lets a logged-in employee book one or more sessions of a class for a client, optionally choosing
 * a seat on a grid. Nearly every property is static and backed by the ASP.NET session, so
 * Page_Load's query-string values (client, schedule, class, plan, date) stay visible to the static
 * web methods, which have no page instance. On first load Page_Load validates the parameters,
 * reads the client and class, decides whether seats apply, and calls cargarDatosReservas. That
 * method fills the labels and stores horaInicio, horaFin and FechaReserva. The browser then calls
 * GetEvens for calendar events and ReservaPeriodica to insert the chosen dates and email the
 * client, so Page_Load must have run earlier in the same session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Newtonsoft.Json;
using System.Web.UI.HtmlControls;
using System.Globalization;
using System.Threading;
using System.Web.Services;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Reservas_ReservaInsert : System.Web.UI.Page
    {
        #region Propiedades
        /// <summary>
        /// Static, so it is not tied to one page instance; the value lives in the current user's
        /// session under a key of the same name. Like the other int properties here, the getter
        /// returns 0 when the key has never been set.
        /// </summary>
        public static int cdPlusu
        {
            get
            {
                // A missing key turns into the boxed 0, whose text "0" parses to 0; any stored int
                // round-trips through its string form.
                return Int32.Parse((HttpContext.Current.Session["cdPlusu"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["cdPlusu"] = value;
            }
        }
        public static int tiquetesDisponibles
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["tiquetesDisponibles"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["tiquetesDisponibles"] = value;
            }
        }
        /// <summary>
        /// Identification of the client being booked, taken from the query string in Page_Load and
        /// read by both web methods to find the client's plan and create reservations; empty string
        /// when unset.
        /// </summary>
        public static string cli_identifi
        {
            get
            {
                return (HttpContext.Current.Session["cli_identifi"] ?? "").ToString();
            }
            set
            {
                HttpContext.Current.Session["cli_identifi"] = value;
            }
        }
        /// <summary>
        /// Grace days copied from the client record on first load and passed unchanged to
        /// GetCalendarReservaPeriodica by GetEvens.
        /// </summary>
        public static int diasGraciaClase
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["diasGraciaClase"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["diasGraciaClase"] = value;
            }
        }
        /// <summary>
        /// Schedule row id; cargarDatosReservas and the intensity handler use it to look up start
        /// time and teacher, and ReservaPeriodica sends it with every insert.
        /// </summary>
        public static int cdhorario_clase
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["cdhorario_clase"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["cdhorario_clase"] = value;
            }
        }
        /// <summary>
        /// Class id from the query string, used for the capacity count and by GetEvens to ask for
        /// that class's calendar.
        /// </summary>
        public static int cdClase
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["cdClase"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["cdClase"] = value;
            }
        }
        /// <summary>
        /// Returns false when the key is absent, because the boxed false formats as "False", which
        /// Boolean.Parse accepts.
        /// </summary>
        public static bool indicadorMegas
        {
            get
            {
                return Boolean.Parse((HttpContext.Current.Session["indicadorMegas"] ?? false).ToString());
            }
            set
            {
                HttpContext.Current.Session["indicadorMegas"] = value;
            }
        }
        public static int megasDisponibles
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["megasDisponibles"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["megasDisponibles"] = value;
            }
        }
        public static int IdUbicacion
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["IdUbicacion"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["IdUbicacion"] = value;
            }
        }
        public static string Intensidad
        {
            get
            {
                return (HttpContext.Current.Session["Intensidad"] ?? "").ToString();
            }
            set
            {
                HttpContext.Current.Session["Intensidad"] = value;
            }
        }
        /// <summary>
        /// Declared nullable, but the getter always returns a number, 0 when the key is absent,
        /// because Int32.Parse yields a plain int.
        /// </summary>
        public static int? ValorMegas
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["ValorMegas"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["ValorMegas"] = value;
            }
        }
        /// <summary>
        /// Stored as a DateTime but read back by formatting and re-parsing its text, so the result
        /// depends on the current thread culture, which each entry point here sets to es-ES before
        /// touching these values.
        /// </summary>
        public static DateTime fechaLimite
        {
            get
            {
                return DateTime.Parse((HttpContext.Current.Session["fechaLimite"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["fechaLimite"] = value;
            }
        }
        /// <summary>
        /// Number of seat rows configured on the class (0 when not set). With columna it drives
        /// RenderizarUbicaciones, and it is kept in session so the intensity postback can rebuild
        /// the grid without reloading the class.
        /// </summary>
        public static int fila
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["fila"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["fila"] = value;
            }
        }
        public static int columna
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["columna"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["columna"] = value;
            }
        }
        /// <summary>
        /// Start time text taken from Label_HoraInicio in "H:mm:ss tt" form; GetEvens appends it to
        /// the requested start date to build the lower bound of the calendar range.
        /// </summary>
        public static string horaInicio
        {
            get
            {
                return (HttpContext.Current.Session["horaInicio"] ?? "").ToString();
            }
            set
            {
                HttpContext.Current.Session["horaInicio"] = value;
            }
        }
        /// <summary>
        /// End time text taken from Label_HoraFin; GetEvens appends it to the requested end date to
        /// build the upper bound of the range.
        /// </summary>
        public static string horaFin
        {
            get
            {
                return (HttpContext.Current.Session["horaFin"] ?? "").ToString();
            }
            set
            {
                HttpContext.Current.Session["horaFin"] = value;
            }
        }
        public static int cuposDisponibles
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["cuposDisponibles"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["cuposDisponibles"] = value;
            }
        }
        /// <summary>
        /// Unlike the session-backed properties, this list lives in the page's view state, so it
        /// survives postbacks of this page only. The getter creates and stores an empty list on
        /// first read, so callers never receive null.
        /// </summary>
        public List<egim_reservasAux> ListaDeReservas
        {
            get
            {
                if (ViewState["ListaReservas"] == null)
                {
                    ViewState["ListaReservas"] = new List<egim_reservasAux>();
                }
                return (List<egim_reservasAux>)ViewState["ListaReservas"];
            }
            set
            {
                ViewState["ListaReservas"] = value;
            }
        }
        /// <summary>
        /// A plain static auto-property, not session-backed: one value shared by every request in
        /// the application domain.
        /// </summary>
        private static List<egim_reservasAux> ListaGrabada
        {
            get; set;
        }
        public static string EsGrid
        {
            get
            {
                return (HttpContext.Current.Session["EsGrid"] ?? "").ToString();
            }
            set
            {
                HttpContext.Current.Session["EsGrid"] = value;
            }
        }
        /// <summary>
        /// Page_Load first sets this to the query-string date. At the end of cargarDatosReservas it
        /// is replaced by the date plus the class start time, so later readers may see either form
        /// depending on which step ran last.
        /// </summary>
        public static DateTime FechaReserva
        {
            get
            {
                return DateTime.Parse((HttpContext.Current.Session["FechaReserva"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["FechaReserva"] = value;
            }
        }
        public static DateTime FechaInicioReservaPeriodica
        {
            get
            {
                return DateTime.Parse((HttpContext.Current.Session["FechaInicioReservaPeriodica"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["FechaInicioReservaPeriodica"] = value;
            }
        }
        public static DateTime FechaHastaReservaPeriodica
        {
            get
            {
                return DateTime.Parse((HttpContext.Current.Session["FechaHastaReservaPeriodica"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["FechaHastaReservaPeriodica"] = value;
            }
        }
        public static int DiasDeGracia
        {
            get
            {
                return Int32.Parse((HttpContext.Current.Session["DiasDeGracia"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["DiasDeGracia"] = value;
            }
        }
        public static bool bitReservasinTiq
        {
            get
            {
                return Boolean.Parse((HttpContext.Current.Session["bitReservasinTiq"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["bitReservasinTiq"] = value;
            }
        }
        /// <summary>
        /// Set only on first load, from the class's requierePosicion flag; the intensity postback
        /// reads it to decide whether the seat grid must be redrawn.
        /// </summary>
        public static bool bitUbicaciones
        {
            get
            {
                return Boolean.Parse((HttpContext.Current.Session["bitUbicaciones"] ?? 0).ToString());
            }
            set
            {
                HttpContext.Current.Session["bitUbicaciones"] = value;
            }
        }
        /// <summary>
        /// Image URL of the class, fetched on first load and assigned to Image_Clase.
        /// </summary>
        public static string urlImagen
        {
            get
            {
                return (HttpContext.Current.Session["urlImagen"] ?? "").ToString();
            }
            set
            {
                HttpContext.Current.Session["urlImagen"] = value;
            }
        }
        #endregion
        /// <summary>
        /// The theme has to be chosen here because ASP.NET only accepts Page.Theme changes during
        /// PreInit. With no employee session the page keeps its default theme.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession != null)
                this.Theme = objSession.Seleccionar_Tema();
        }
        /// <summary>
        /// Runs on every request. It resets the session-backed ids, validates the query string and
        /// copies it into session, and does the database work only on the first GET. Every error,
        /// including parse failures, ends up as a message in lblMensaje instead of an error page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                #region variables
                ObjSession objSession = new ObjSession();
                // Switching the thread to es-ES makes the query-string date and the date-plus-time
                // strings built later parse in Spanish day/month order.
                IFormatProvider culture = new CultureInfo("es-ES", true);
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
                // Clearing these first means that if a check below throws, the web methods see
                // empty or zero ids instead of those left by a previous booking in the same
                // session.
                cli_identifi = string.Empty;
                cdhorario_clase = 0;
                FechaReserva = default(DateTime);
                cdClase = 0;
                cdPlusu = 0;
                #endregion

                #region validar sesion
                // Without a valid session the page stops quietly before touching the query string
                // or the database.
                if (!RegistrarSesion.ValidarSiHaySesion())
                {
                    return;
                }
                #endregion

                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                #region validacion de parametros
                if (Request.QueryString["cli_identifi"] == null)
                {
                    throw new Exception("No existe un cliente seleccionado");
                }
                // Request.QueryString lookups ignore case, so this check and the "cdhorario_clase"
                // read below refer to the same parameter.
                if (Request.QueryString["cdHorario_clase"] == null)
                {
                    throw new Exception("No existe un horario de clase seleccionada");
                }
                if (Request.QueryString["date"] == null)
                {
                    throw new Exception("No existe una fecha seleccionada para la clase seleccionada");
                }
                if (Request.QueryString["cdclase"] == null)
                {
                    throw new Exception("No existe una clase seleccionada");
                }
                if (Request.QueryString["cdplusu"] == null)
                {
                    throw new Exception("No existe un plan del cliente");
                }
                #endregion


                cli_identifi = Request.QueryString["cli_identifi"].ToString();
                // A non-numeric id or unparseable date throws here and is reported through the
                // catch block at the end.
                cdhorario_clase = Convert.ToInt32(Request.QueryString["cdhorario_clase"]);
                FechaReserva = Convert.ToDateTime(Request.QueryString["date"]);
                cdClase = Convert.ToInt32(Request.QueryString["cdclase"]);
                cdPlusu = Convert.ToInt32(Request.QueryString["cdplusu"]);

                //instanciar tipo de clase
                ClasesBll _ClasesBll = new ClasesBll(objSession.cdgimnasio);
                gim_clases pClase = new gim_clases();

                // Database reads and control filling happen only on the first request. Postbacks
                // keep the labels through view state and read the session values refreshed above.
                if (!IsPostBack)
                {
                    urlImagen = _ClasesBll.ImagenClase(Convert.ToInt32(Request.QueryString["cdclase"]));
                    Image_Clase.ImageUrl = urlImagen;

                    #region datos cliente
                    ClientesBll _ClientesBll = new ClientesBll(objSession.cdgimnasio);
                    gim_clientes dclientes = new gim_clientes();

                    // The lookup is by identification only; a missing client aborts the load with
                    // a message.
                    dclientes = _ClientesBll.GetClienteByIdentificacion(cli_identifi);

                    if (dclientes == null)
                    {
                        throw new Exception("El cliente no existe");
                    }

                    diasGraciaClase = Convert.ToInt32(dclientes.cli_dias_gracia_clases);

                    Label_ClienteReserva.Text = dclientes.cli_nombres + " " + dclientes.cli_primer_apellido + " " + dclientes.cli_segundo_apellido;

                    #endregion



                    pClase = _ClasesBll.GetClaseById(cdClase);

                    //saber si la clase tiene definida ubicaciones
                    fila = !pClase.num_FilasPosiciones.HasValue ? 0 : Convert.ToInt32(pClase.num_FilasPosiciones);
                    // A missing row or column count becomes 0. For example, 3 rows and 4 columns
                    // give seats numbered 1 to 12.
                    columna = !pClase.num_ColumnasPosiciones.HasValue ? 0 : Convert.ToInt32(pClase.num_ColumnasPosiciones);

                    // A class that requires seats but has a zero dimension is rejected, because
                    // the grid would have no seats to pick.
                    if (Convert.ToBoolean(pClase.requierePosicion))
                    {
                        if (fila == 0 || columna == 0)
                        {
                            throw new Exception("La clase esta configurada para reservar por ubicaciones. Por favor revisar configuración de columnas y filas");
                        }
                        bitUbicaciones = true;
                        lblbitUbicaciones.Text = "Si";
                    }
                    else
                    {
                        bitUbicaciones = false;
                        lblbitUbicaciones.Text = "No";
                    }

                    // Must come after bitUbicaciones, fila and columna are set, because
                    // cargarDatosReservas draws the grid from them.
                    cargarDatosReservas();
                }
            }
            catch (Exception ex)
            {

                // Any failure above, including a missing parameter or a full class, replaces the
                // page content message with ex.Message.
                Funciones fn = new Funciones();
                lblMensaje.Text = fn.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Dynamically added seat controls are not recreated on postback. This handler therefore
        /// rebuilds the grid and re-marks taken seats whenever the intensity changes, if the class
        /// uses seats.
        /// </summary>
        protected void DropDownList_Intensidad_SelectedIndexChanged(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                lblMensaje.Text = string.Empty;
                if (bitUbicaciones == true)
                {
                    ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                    gim_horarios_clase pHorariosClase = new HorariosClaseBll(objSession.cdgimnasio).GetById(cdhorario_clase);
                    RenderizarUbicaciones(fila, columna);
                    // Page_Load has just reset FechaReserva to the query-string date, so the class
                    // start time from the schedule is appended to match reservations at that exact
                    // moment.
                    RenderizarReservas(Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + pHorariosClase.hora.TimeOfDay));
                }
            }
            catch (Exception ex)
            {

                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #region Metodos
        /// <summary>
        /// Método para cargar la información de las reservas
        /// </summary>
        private void cargarDatosReservas()
        {
            // Loads the gym, schedule, class, teacher and client plan, and stops with an exception
            // at the first missing one. It then fills the detail labels, draws seats if needed and
            // leaves horaInicio, horaFin and FechaReserva in session for GetEvens. Its exceptions
            // propagate to Page_Load's catch.
            ObjSession objSession = new ObjSession();
            gim_gimnasio pGym = new gim_gimnasio();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            //saber si el gimnasio gestiona megas
            GimnasioBll _GimnasioBll = new GimnasioBll(objSession.cdgimnasio);
            // The gym's megas flag later chooses between showing points or tickets and whether the
            // cancellation percentage is shown.
            pGym = _GimnasioBll.GetGymById(objSession.cdgimnasio);
            if (pGym == null)
            {
                throw new Exception("No existe la sede del gimnasio");
            }

            #region consultar horario de clase
            HorariosClaseBll _HorariosClaseBll = new HorariosClaseBll(objSession.cdgimnasio);
            gim_horarios_clase pHorariosClase = new gim_horarios_clase();

            pHorariosClase = _HorariosClaseBll.GetById(cdhorario_clase);

            if (pHorariosClase == null)
            {
                throw new Exception("El horario de la clase no existe");
            }




            #endregion

            #region gim_clase
            ClasesBll _ClasesBll = new ClasesBll();
            gim_clases pClase = new gim_clases();

            pClase = _ClasesBll.GetClaseById(pHorariosClase.cdclase);

            if (pClase == null)
            {
                throw new Exception("La clase no existe");
            }
            #endregion

            #region confirmar si hay disponibilidad de cupos para la clase
            ReservasBll _ReservasBll = new ReservasBll(objSession.cdgimnasio);
            int cuposOcupados, cuposTotales;
            // Counts existing reservations of this class at the exact start moment, built by
            // joining the short date and the schedule time under es-ES, e.g. "dd/MM/yyyy
            // 18:30:00".
            cuposOcupados = _ReservasBll.reservasDeClase(objSession.cdgimnasio, cdClase, Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + pHorariosClase.hora.TimeOfDay));
            cuposTotales = Convert.ToInt32(pClase.cupo_maximo);
            // Stops only when the count equals cupo_maximo. With cupo_maximo 20 and 20
            // reservations the class is full; with 12 the page shows 8 free places.
            if (cuposOcupados == cuposTotales)
            {
                throw new Exception("No hay cupos disponibles para esta clase");
            }
            #endregion

            #region obtener plan
            gim_empleados pProfesor = new gim_empleados();
            EmpleadosBll _EmpleadosBll = new EmpleadosBll(objSession.cdgimnasio);
            // The schedule's teacher id is looked up within the session's gym; the teacher's full
            // name is shown later.
            pProfesor = _EmpleadosBll.GetEmpleadoById(Convert.ToInt32(pHorariosClase.profesor), objSession.cdgimnasio);

            if (pProfesor == null)
            {
                throw new Exception("No existe un profesor para la clase seleccionada");
            }
            #region obtener plan de usuario
            Boolean esEspecial = false;

            PlanesUsuarioBll _PlanesUsuarioBll = new PlanesUsuarioBll(objSession.cdgimnasio);
            gim_planes_usuario pPlus = new gim_planes_usuario();
            gim_planes_usuario_especiales pPlusesp = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll _PlanesUsuarioEspBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);

            // The plan id is tried as a regular plan first and as a special plan second.
            // esEspecial records which object holds the balances, and the plan must exist in one
            // of them.
            pPlus = _PlanesUsuarioBll.GetPlanUsuarioByCdplusu(cdPlusu);
            if (pPlus==null)
            {
                pPlusesp = _PlanesUsuarioEspBll.GetPlanUsuarioEspecialByCdplusu(cdPlusu); 
                if (pPlusesp!=null)
                {
                    esEspecial = true;
                }
                else
                {
                    throw new Exception("El plan del usuario no existe");
                }
            }
            
            #endregion
            #endregion

            #region labels
            // Only one balance is shown: megas gyms hide the tickets block and show points, the
            // others hide points and show the ticket total.
            if (pGym.megas == true)
            {
                //mostrar los div de megas
                divTiquetesDisponibles.Style.Add("display", "none");
                lblPuntosDisponibles.Text = esEspecial == false ? pPlus.plusu_puntosdisponibles.ToString() : pPlusesp.plusu_puntosdisponibles.ToString();
            }
            else
            {
                //mostrar los div de tiquetes
                divPuntosDisponibles.Style.Add("display", "none");
                lblTiquetesDisponibles.Text = esEspecial == false ? pPlus.plusu_intcantidadtotaltiquetes.ToString() : pPlusesp.plusu_intcantidadtotaltiquetes.ToString();
            }
            #endregion

            //renderizar las posiciones
            if (bitUbicaciones == true)
            {
                RenderizarUbicaciones(fila, columna);

                // Must run after RenderizarUbicaciones, because it marks panels that the grid has
                // just created.
                RenderizarReservas(Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + pHorariosClase.hora.TimeOfDay));
            }




            #region calcular fechas limite
            DateTime fechaClase = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + pHorariosClase.hora.TimeOfDay);
            // Booking deadline equals class start minus horas_anticipa_reserva, applied as
            // minutes. For a start at 18:30 and a value of 60, the label shows 17:30.
            DateTime fechaLimiteReserva = fechaClase.AddMinutes(-Convert.ToInt32(pClase.horas_anticipa_reserva));
            // Latest booking moment is the class start itself.
            DateTime fechaLimiteMaxima = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + pHorariosClase.hora.TimeOfDay); ;
            // Shown as the cancellation limit: class start minus tiempo_maximo_reserva minutes,
            // e.g. 18:30 minus 120 gives 16:30.
            DateTime fechaLimiteMinima = fechaClase.AddMinutes(-Convert.ToInt32(pClase.tiempo_maximo_reserva));
            #endregion

            #region asignar informacion a los controles
            Label_Fecha.Text = FechaReserva.ToString("D", new System.Globalization.CultureInfo("es-ES"));
            Label_Clase.Text = pClase.nombre;
            // Free places are capacity minus current reservations, the same numbers used in the
            // full-class check above.
            Label_CupoDis.Text = (cuposTotales - cuposOcupados).ToString();
            Label_LimiteRes.Text = fechaLimiteReserva.ToString();
            Label_LimiteResHasta.Text = fechaLimiteMaxima.ToString();
            Label_LimiteCan.Text = fechaLimiteMinima.ToString();
            Label_HoraInicio.Text = pHorariosClase.hora.ToString("H:mm:ss tt", new System.Globalization.CultureInfo("es-ES"));
            Label_HoraFin.Text = pHorariosClase.hora_fin.ToString("H:mm:ss tt", new System.Globalization.CultureInfo("es-ES"));
            Label_profesor.Text = pProfesor.emp_nombre + " " + pProfesor.emp_primer_apellido + " " + pProfesor.emp_segundo_apellido;
            // tipo_clase "1" is labelled semi-personal; any other value, including null text, is
            // labelled group.
            Label_TipoClase.Text = pClase.tipo_clase.ToString() == "1" ? "Semi personalizada" : "Grupal";
            Label_lblprocentajeCancela.Visible = false;
            // The cancellation percentage is shown only for megas gyms; otherwise its caption
            // stays hidden.
            if (pGym.megas == true)
            {
                Label_lblprocentajeCancela.Visible = true;
                Label_procentajeCancela.Text = pClase.porcentaje_cancelacion + " %";
            }

            //elementos list
            DropDownList_Intensidad.Items.Clear();
            eListaIntensidad pEListaIntensi = new eListaIntensidad();
            // The placeholder value "-1" marks that no intensity has been picked; the other
            // entries take their display text from eListaIntensidad and a fixed value.
            DropDownList_Intensidad.Items.Add(new ListItem("--Seleccione--", "-1"));
            DropDownList_Intensidad.Items.Add(new ListItem(pEListaIntensi.alta, "Alta"));
            DropDownList_Intensidad.Items.Add(new ListItem(pEListaIntensi.media, "Media"));
            DropDownList_Intensidad.Items.Add(new ListItem(pEListaIntensi.baja, "Baja"));
            #endregion

            // Saved from the formatted labels so GetEvens, which cannot read controls, can build
            // its date range.
            horaInicio = Label_HoraInicio.Text;
            horaFin = Label_HoraFin.Text;
            // From here on FechaReserva holds the full class start date and time.
            FechaReserva = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + pHorariosClase.hora.TimeOfDay);
        }

        /// <summary>
        /// Metodo para dejar marcado las ubicaciones en rojo
        /// </summary>
        /// <param name="fechaClase"></param>
        private void RenderizarReservas(DateTime fechaClase)
        {
            // Marks every seat already booked for the given class moment. It scans all
            // reservations of the gym, keeps those whose fecha_clase equals fechaClase exactly
            // (date and time), and disables the matching "btn" panel with the red icon.
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            List<gim_reservas> ListaReservas = new List<gim_reservas>();
            ReservasBll _ReservasBll = new ReservasBll(objSession.cdgimnasio);

            // The list covers the whole gym, not just this class, so the fecha_clase comparison
            // below does the filtering.
            ListaReservas = _ReservasBll.GetListaReservas(objSession.cdgimnasio);

            if (ListaReservas.Count > 0)
            {
                foreach (var item in ListaReservas)
                {
                    //si la fecha de la reserva es igual a la consultada
                    if (fechaClase == item.fecha_clase)
                    {
                        //si la ubicación es diferente a cero
                        if (item.ubi_reserva != "0")
                        {
                            Panel _Panel = new Panel();
                            //obtener el panel según la variable enviada
                            _Panel = (Panel)Panel1.FindControl("btn" + item.ubi_reserva.ToString());
                            // Seat "0" is skipped above, which also keeps the teacher panel btn0
                            // from being marked. Any other value is expected to match a seat
                            // number created by RenderizarUbicaciones.
                            _Panel.Attributes.Add("title", "Ubicacion reservada");
                            _Panel.Attributes.Add("disabled", "disabled");
                            _Panel.Attributes.Add("onclick", null);
                            _Panel.BackImageUrl = "~/images/Iconos/MenRed.png";
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Metodo para renderizar las ubicaciones de la clase
        /// </summary>
        /// <param name="Filas"></param>
        /// <param name="Columnas"></param>
        private void RenderizarUbicaciones(int Filas, int Columnas)
        {

            // Builds the seat table inside Panel1: a header row with the selected-seat labels, a
            // row holding the teacher panel btn0, then Filas × Columnas seats. Fila counts seats
            // in row-major order, so a 2×3 grid yields btn1–btn3 on the first row and btn4–btn6 on
            // the second.
            int Fila = 0;

            //instanciar una tabla
            HtmlTable _HtmlTable = new HtmlTable();
            _HtmlTable.CellSpacing = 0;
            _HtmlTable.CellPadding = 0;
            _HtmlTable.Style.Add("overflow-y", "scroll");
            _HtmlTable.Style.Add("border", "0px solid rgba(0,0,0,0.2)");
            _HtmlTable.Attributes.Add("class", "posiciones");
            _HtmlTable.Style.Add("text-align", "center");
            _HtmlTable.Style.Add("width", "20%");
            Panel1.Style.Add("width", "20%");
            //agregar una fila
            HtmlTableRow _HtmlTableRow = new HtmlTableRow();
            _HtmlTableRow.Style.Add("border", "1px solid black");
            //agregar columna
            HtmlTableCell _HtmlTableCell = new HtmlTableCell();
            _HtmlTableCell.Align = "Center";
            // Spanning all seat columns keeps the header centred over the grid.
            _HtmlTableCell.ColSpan = Columnas;
            _HtmlTableCell.Style.Add("text-align", "center");

            Label _lblUbicacion = new Label();
            _lblUbicacion.Text = "Puesto de Ubicación N°";
            _lblUbicacion.ID = "lblUbicacion";
            _lblUbicacion.Attributes.Add("class", "lblUbicacion");

            Label _lblUbicacionDes = new Label();
            _lblUbicacionDes.ID = "lblUbicacionDes";
            _lblUbicacionDes.Attributes.Add("class", "lblUbicacion2");
            _lblUbicacionDes.Attributes.Add("runat", "server");

            _HtmlTableCell.Controls.Add(_lblUbicacion);
            _HtmlTableCell.Controls.Add(_lblUbicacionDes);

            //agregar la columna a la tabla
            _HtmlTableRow.Cells.Add(_HtmlTableCell);

            _HtmlTable.Rows.Add(_HtmlTableRow);




            #region PRIMERA FILA
            HtmlTableRow _HtmlTableRow2 = new HtmlTableRow();
            _HtmlTableRow2.Style.Add("border", "1px solid black");
            //agregar columna
            HtmlTableCell _HtmlTableCell2 = new HtmlTableCell();
            _HtmlTableCell2.Align = "Center";
            _HtmlTableCell2.ColSpan = Columnas;
            _HtmlTableCell2.Style.Add("text-align", "center");
            _HtmlTableCell2.Attributes.Add("title", "Profesor");

            Panel _Panel = new Panel();
            // Fila is still 0 here, so the teacher panel gets ID btn0 and no onclick, which makes
            // it unselectable.
            _Panel.ID = "btn" + Fila.ToString();
            //agregar la imagen
            _Panel.BackImageUrl = "~/images/Iconos/MenBlue.png";
            _Panel.Style.Add("background-repeat", "no-repeat");
            _Panel.Style.Add("background-position", "center");
            _Panel.Style.Add("cursor", "pointer");
            _Panel.Height = 56;
            _Panel.Width = 56;

            //agregar el panel a la columna
            _HtmlTableCell2.Controls.Add(_Panel);

            //agregar la columna a la tabla
            _HtmlTableRow2.Cells.Add(_HtmlTableCell2);

            _HtmlTable.Rows.Add(_HtmlTableRow2);

            #endregion

            // With zero rows or columns no seats are produced, leaving only the header and teacher
            // rows.
            for (int i = 1; i <= Filas; i++)
            {
                //agregar una fila
                HtmlTableRow _HtmlTableRow3 = new HtmlTableRow();
                for (int j = 1; j <= Columnas; j++)
                {
                    //agregar columna
                    HtmlTableCell _HtmlTableCell3 = new HtmlTableCell();
                    // Incremented before use, so numbering starts at 1 and matches the seat
                    // numbers stored in ubi_reserva.
                    Fila = Fila + 1;
                    _HtmlTableCell3.Align = "Left";
                    _HtmlTableCell3.Style.Add("text-align", "center");
                    _HtmlTableCell3.Attributes.Add("title", "Ubicación libre");
                    _HtmlTableCell3.Style.Add("width", "30px");
                    _HtmlTableCell3.Style.Add("height", "30px");

                    Panel _Panel3 = new Panel();
                    _Panel3.ID = "btn" + Fila.ToString();
                    //agregar la imagen
                    _Panel3.BackImageUrl = "~/images/Iconos/MenGreen.png";
                    _Panel3.Style.Add("background-repeat", "no-repeat");
                    _Panel3.Style.Add("background-position", "center");
                    _Panel3.Style.Add("cursor", "pointer");
                    _Panel3.Height = 56;
                    _Panel3.Width = 56;
                    // Clicking a free seat calls the page's client script reservar with the seat
                    // number.
                    _Panel3.Attributes.Add("onclick", "reservar('" + Fila.ToString() + "')");

                    Label _Label = new Label();
                    _Label.ID = "lbl" + Fila.ToString();
                    _Label.Text = Fila.ToString();
                    _Label.ForeColor = System.Drawing.ColorTranslator.FromHtml("Black");

                    //agregar el panel a la columna
                    _HtmlTableCell3.Controls.Add(_Panel3);
                    _HtmlTableCell3.Controls.Add(_Label);
                    //agregar la columna a la tabla
                    _HtmlTableRow3.Cells.Add(_HtmlTableCell3);
                }
                // The table is added to Panel1 on each call and is not kept across postbacks, so
                // every request that needs the grid must rebuild it.
                _HtmlTable.Rows.Add(_HtmlTableRow3);
            }

            //agregar tabla al panel
            Panel1.Controls.Add(_HtmlTable);
        }
        #endregion

        #region Metodos web
        /// <summary>
        /// Metodo para consultar las clases
        /// </summary>
        /// <param name="fechaDesde"></param>
        /// <param name="FechaHasta"></param>
        /// <param name="reservaMasiva"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<CalendarEvents> GetEvens(string fechaDesde, string FechaHasta, bool reservaMasiva)
        {
            // Page method for the calendar. It finds the client's latest regular plan, or else the
            // latest special plan, and builds the range from the given dates plus the session
            // start and end times. It asks HorariosClaseBll for the class's bookable events within
            // that range and the plan's expiry and colours them by mode. Any exception returns the
            // list built so far, empty when the failure comes before the calendar query.
            List<CalendarEvents> result = new List<CalendarEvents>();
            try
            {
                IFormatProvider culture = new CultureInfo("es-ES", true);
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                //obtener el último plan del cliente
                gim_planes_usuario gim_planes_usuario = new gim_planes_usuario();
                PlanesUsuarioBll _PlanesUsuarioBll = new PlanesUsuarioBll(objSession.cdgimnasio);
                gim_planes_usuario_especiales gim_planes_especiales = new gim_planes_usuario_especiales();
                PlanesUsuarioEspecialBll _PlanesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);

                // cli_identifi comes from session, so this only works after Page_Load has run for
                // the same client.
                gim_planes_usuario = _PlanesUsuarioBll.GetUltimoPlanDelCliente(cli_identifi,objSession.cdgimnasio);
                Boolean esEspecial = false;

                if (gim_planes_usuario == null)
                {
                    gim_planes_especiales = _PlanesUsuarioEspecialBll.GetUltimoPlanDelCliente(cli_identifi, objSession.cdgimnasio);
                    if (gim_planes_especiales == null)
                    {
                        throw new Exception("El cliente no tiene plan");
                    }
                    esEspecial = true;
                }


                #region fechaDesde - fechaHasta
                // Both strings are parsed under es-ES, so the dates must be in day/month order,
                // and horaInicio/horaFin must already be set by cargarDatosReservas.
                DateTime _fechaDesde = Convert.ToDateTime(fechaDesde + " " + horaInicio);
                DateTime _fechaHasta = Convert.ToDateTime(FechaHasta + " " + horaFin);
                #endregion


                #region calendario
                HorariosClaseBll _HorariosClaseBll = new HorariosClaseBll(objSession.cdgimnasio);

                if (esEspecial == false)
                {
                    DateTime fechaVcto = Convert.ToDateTime(gim_planes_usuario.plusu_fecha_vcto);

                    // When the regular plan has expired, only the expiry date is taken from the
                    // client's latest special plan; every other argument still comes from the
                    // regular plan. If no special plan exists, the resulting exception ends the
                    // method with an empty list.
                    if (fechaVcto < DateTime.Now)
                    {
                        gim_planes_especiales = _PlanesUsuarioEspecialBll.GetUltimoPlanDelCliente(cli_identifi, objSession.cdgimnasio);
                        fechaVcto = Convert.ToDateTime(gim_planes_especiales.plusu_fecha_vcto);
                    }
                    result = _HorariosClaseBll.GetCalendarReservaPeriodica(gim_planes_usuario.cdgimnasio, cdClase, gim_planes_usuario.plusu_identifi_cliente, _fechaDesde, _fechaHasta, diasGraciaClase, fechaVcto.Date, reservaMasiva);
                }
                else
                {
                    DateTime fechaVcto = Convert.ToDateTime(gim_planes_especiales.plusu_fecha_vcto);

                    result = _HorariosClaseBll.GetCalendarReservaPeriodica(gim_planes_especiales.cdgimnasio, cdClase, gim_planes_especiales.plusu_identifi_cliente, _fechaDesde, _fechaHasta, diasGraciaClase, fechaVcto.Date, reservaMasiva);
                }
                // The mode only changes the background colour given to every event; the event set
                // itself was already chosen with reservaMasiva passed to the query.
                if (reservaMasiva == true)
                {
                    result.ForEach(p => p.backgroundColor = "#0EC752");
                }
                else
                {
                    result.ForEach(p => p.backgroundColor = "#A7A7A7");
                }
                #endregion
            }
            catch (Exception)
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// Page method that books every date the browser sends. The JSON is a list of
        /// CalendarEvents whose start text is passed to insertarReservaV2 with the session's
        /// client, schedule and plan. It returns one status line per date in input order, then
        /// emails the client the dates that succeeded.
        /// </summary>
        [WebMethod]
        public static List<string> ReservaPeriodica(string lista, string ubicacion, string intensidad)
        {
            IFormatProvider culture = new CultureInfo("es-ES", true);
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            // The list must hold at least one event, because the class name is taken from the
            // first item's title below.
            List<CalendarEvents> reservas = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, typeof(List<CalendarEvents>));

            List<string> result = new List<string>();

            List<string> reservasCreadas = new List<string>();
            string fecha = String.Empty;

            int cdReserva = 0;

            string nombreClase = reservas[0].title;

            ReservasBll _ReservasBll = new ReservasBll(objSession.cdgimnasio);

            // Each date has its own try block, so a failure on one date is recorded and the loop
            // continues with the next.
            for (int i = 0; i < reservas.Count; i++)
            {

                try
                {
                    fecha = reservas[i].start;
                    // The call returns text; a value that parses as an integer is treated as the
                    // new reservation id.
                    string valor = _ReservasBll.insertarReservaV2(cli_identifi, objSession.cdgimnasio.ToString(), cdhorario_clase.ToString(), fecha, intensidad, ubicacion, cdPlusu.ToString(),"");
                    try
                    {
                        // Non-numeric text makes Convert.ToInt32 throw, and that conversion
                        // error's message is what the status line reports. cdReserva keeps the id
                        // of the last successful insert, or 0 if none succeeded.
                        cdReserva = Convert.ToInt32(valor);
                        result.Add("Solicitud de reserva: " + fecha + " - La reserva se realizó correctamente");
                        reservasCreadas.Add(fecha);
                    }
                    catch (Exception ex)
                    {
                        result.Add("Solicitud de reserva: " + fecha + " - " + ex.Message);
                    }

                }
                catch (Exception ex)
                {
                    // Errors thrown by the insert itself are reported the same way, using the date
                    // reached so far.
                    result.Add("Solicitud de reserva: " + fecha + " - " + ex.Message);
                }

            }


            #region enviar correo de confirmacion al cliente

            EnvioMail _EnvioMail = new EnvioMail();

            gim_clientes cliente = new gim_clientes();
            ClientesBll clientesBll = new ClientesBll(objSession.cdgimnasio);
            gim_reservas reserva = new gim_reservas();
            // The client is looked up by identification within the session's gym, unlike the
            // identification-only lookup in Page_Load.
            cliente = clientesBll.GetClienteByIdentificacionYGym(cli_identifi, objSession.cdgimnasio);
            reserva = _ReservasBll.GetById(cdReserva);
            string html = string.Empty;
            string[] reservaGimSplit = nombreClase.Split(' ');

            if (cliente != null)
            {
                // Mail goes out only when the client exists and at least one date was booked, so a
                // run where every date failed sends nothing.
                if (reservasCreadas.Count > 0)
                {
                    // The class name and each date are HTML-encoded before going into the message
                    // body, so text from the request cannot add markup to the email.
                    html = "Cordial saludo, <br/><br/> Ha realizado las siguientes reservas para la clase: " + HttpUtility.HtmlEncode(nombreClase) + "<br/><br/>";
                    for (int i = 0; i < reservasCreadas.Count; i++)
                    {
                        html += "<strong>Fecha:</strong>" + HttpUtility.HtmlEncode(reservasCreadas[i].ToString()) + "<br/>";
                    }

                    // Sent on behalf of the client's gym to the client's stored address, with the
                    // session's gym name in the subject.
                    _EnvioMail.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, objSession.NombreGimnasio + " - ¡Confirmación de reserva!", html);
                }

            }
            #endregion


            // The status lines are returned even if the email step is skipped.
            return result;
        }


        #endregion
    }
}
