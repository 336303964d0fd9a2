/*
 * Lets a signed-in client reserve one session of a class, or several at once, and emails a
 * confirmation. On the first request Page_Load validates the query string, resolves the client's
 * plan, decides whether the class uses numbered positions and stores these values in static
 * fields. cargarDatosReservas then fills the detail labels and, for positional classes,
 * RenderizarUbicaciones draws the seat grid and RenderizarReservas marks taken seats.
 * btnReservar_Click books the single session, while the static web methods GetEvens and
 * ReservaPeriodica serve the client-side calendar and bulk booking using values the first load
 * stored.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;

namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_WebControls_ReservaInsert : System.Web.UI.Page
    {
        /// <summary>
        /// Static members are shared across requests and are the only values the static web methods
        /// below can read; Page_Load and cargarDatosReservas write them on a page's first request.
        /// </summary>
        public static int cdPlusu { get; set; }
        public static int tiquetesDisponibles { get; set; }
        private static string cli_identifi { get; set; }      
        /// <summary>
        /// Set in Page_Load from the class's requierePosicion flag; when true, the seat grid is
        /// rendered and btnReservar_Click refuses to book without a chosen position.
        /// </summary>
        public static bool bitReservasinTiq = false;       
        public static bool bitUbicaciones = false;
        public static int diasGraciaClase { get; set; }
        public static int cdhorario_clase { get; set; }
        public static int cdClase { get; set; }
        public static bool indicadorMegas { get; set; }       
        public static int megasDisponibles { get; set; }        
        public static int IdUbicacion { get; set; }
        public static string Intensidad { get; set; }
        public static int? ValorMegas { get; set; }
        public static DateTime fechaLimite { get; set; }
        /// <summary>
        /// Grid size comes from the class configuration and is 0 when not configured; when
        /// positions are required, Page_Load rejects a 0 in either, so a positional class always
        /// has at least one seat.
        /// </summary>
        public static int fila { get; set; }
        public static int columna { get; set; }


        /// <summary>
        /// Filled at the end of cargarDatosReservas from the start and end labels; GetEvens appends
        /// them to the calendar's date strings to build its time range.
        /// </summary>
        public static string horaInicio { get; set; }
        public static string horaFin { get; set; }
        public static int cuposDisponibles { get; set; }         
        /// <summary>
        /// Holds only the query-string date after Page_Load, then cargarDatosReservas replaces it
        /// with that date plus the schedule's start time; later postbacks and the confirmation
        /// email therefore see the combined value, which is what RenderizarReservas compares
        /// against reservation times.
        /// </summary>
        public static DateTime FechaReserva;
        public static DateTime FechaInicioReservaPeriodica;
        public static DateTime FechaHastaReservaPeriodica;

        public static int DiasDeGracia;

        /// <summary>
        /// Kept in ViewState so it survives postbacks of this page instance; the getter stores an
        /// empty list on first read, so callers never get null, and anything stored must be
        /// serializable for ViewState.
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
            set { ViewState["ListaReservas"] = value; }
        }

        private static List<egim_reservasAux> ListaGrabada { get; set; }        
        public static string EsGrid { get; set; }
        #region Eventos de la pagina
        /// <summary>
        /// The theme can only be assigned up to PreInit, so it is chosen here from the client
        /// session; without a "Cliente" session the page keeps its configured theme.
        /// </summary>
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            ObjSession sessActiva = new ObjSession();
            sessActiva = ((ObjSession)Session["Cliente"]);
            if (sessActiva != null)
            {
                Page.Theme = sessActiva.Seleccionar_Tema();
            }
        }
        /// <summary>
        /// Inicializador de la página
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup runs only on the first request; postbacks rely on ViewState and the static
            // fields. Any exception, from a missing parameter to a failed lookup, becomes a
            // message in lblMensaje, leaving the page rendered with whatever was filled before it.
            try
            {
                ObjSession sessActiva = new ObjSession();
                sessActiva = ((ObjSession)Session["Cliente"]);
                if (!IsPostBack)
                {
                    // The three parameters are checked before any lookup so a missing one produces
                    // its own message instead of a conversion error.
                    if (this.Request.QueryString["cdHorario_clase"] == null)
                        throw new Exception("No existe un horario de clase seleccionada");
                    if (this.Request.QueryString["date"] == null)
                        throw new Exception("No existe una fecha seleccionada para la clase seleccionada");
                    if (this.Request.QueryString["cdclase"] == null)
                        throw new Exception("No existe una clase seleccionada");

                    PlanesUsuarioBll cBllPlanesUsuarioBll = new PlanesUsuarioBll();
                    int cdplusu = cBllPlanesUsuarioBll.GetIdPlanOCortesiaActualDelCliente(sessActiva.IdentificacionUsuario, sessActiva.cdgimnasio);
                    // A result of 0 is treated as the client having neither a current plan nor a
                    // courtesy plan, which stops the page.
                    if (cdplusu == 0)
                    {
                        throw new Exception("No existe una plan del usuario");
                    }
                    cdPlusu = cdplusu;
                    cli_identifi = sessActiva.IdentificacionUsuario;
                    // Non-numeric or unparsable values make Convert throw, and that message is
                    // what the catch shows; the date is parsed with the server's current culture.
                    cdhorario_clase = Convert.ToInt32(this.Request.QueryString["cdHorario_clase"]);
                    FechaReserva = Convert.ToDateTime(this.Request.QueryString["date"]);
                    cdClase = Convert.ToInt32(this.Request.QueryString["cdclase"]);

                    ClientesBll cBllCliente = new ClientesBll();
                    gim_clientes objCliente = new gim_clientes();
                    gim_clases objClases = new gim_clases();
                    objCliente = cBllCliente.GetClienteByIdentificacion(cli_identifi);
                    if (objCliente == null)
                        throw new Exception("El cliente no existe");
                    // Convert.ToInt32 turns a null value into 0, so a client without configured
                    // grace days gets 0; GetEvens passes this number on to the calendar query.
                    diasGraciaClase = Convert.ToInt32(objCliente.cli_dias_gracia_clases);
                    Label_ClienteReserva.Text = objCliente.cli_nombres + " " + objCliente.cli_primer_apellido + " " + objCliente.cli_segundo_apellido;


                    ClasesBll cBllClases = new ClasesBll();
                    objClases = cBllClases.GetClaseById(cdClase);


                    // Unset row or column counts become 0, which disables drawing and, for
                    // positional classes, triggers the error below.
                    fila = !objClases.num_FilasPosiciones.HasValue ? 0 : Convert.ToInt32(objClases.num_FilasPosiciones);
                    columna = !objClases.num_ColumnasPosiciones.HasValue ? 0 : Convert.ToInt32(objClases.num_ColumnasPosiciones);


                    // Convert.ToBoolean treats a null flag as false. Example: 4 rows and 5 columns
                    // give seats numbered 1 to 20 in the grid.
                    if (Convert.ToBoolean(objClases.requierePosicion))
                    {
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

                    // Must run after bitUbicaciones, fila and columna are set, because it reads
                    // them to decide whether and how to draw the grid.
                    cargarDatosReservas();
                }

            }
            catch (Exception ex)
            {
                Funciones SMS = new Funciones();
                lblMensaje.Text = SMS.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        /// <summary>
        /// Evento click del botón de reservar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnReservar_Click(object sender, EventArgs e)
        {
            Funciones SMS = new Funciones();

            try
            {


                // This local hides the static Intensidad property; only the local is sent to the
                // insert.
                string Intensidad;

                // The item text, not its value, is sent; leaving the placeholder selected books
                // with "Baja".
                if (DropDownList_Intensidad.SelectedItem.Text == "--Seleccione--")
                {
                    Intensidad = "Baja";
                }
                else
                {
                    Intensidad = DropDownList_Intensidad.SelectedItem.Text;
                }


                // The chosen seat number arrives through the hidden field and is empty when none
                // was picked.
                string ubicacion = hfPosicion.Value;
                ObjSession sessActiva = (ObjSession)Session["Cliente"];
                ObjSession sessCliente = (ObjSession)Session["Cliente"];
                string identificacion = sessCliente.IdentificacionUsuario;
                // The plan id is resolved again at click time, so a plan change since the page
                // loaded is taken into account.
                int cdplusu = new PlanesUsuarioBll().GetIdPlanOCortesiaActualDelCliente(identificacion, sessCliente.cdgimnasio);


                // Only positional classes require a seat; for others the possibly empty value is
                // passed through unchanged.
                if (bitUbicaciones)
                {
                    if (string.IsNullOrEmpty(ubicacion))
                        throw new Exception("Por favor seleccionar una ubicación para reservar la clase");
                }





                ReservasBll cBllReservas = new ReservasBll();
                gim_reservas objReserva = new gim_reservas();
                // ToShortDateString drops the start time held in FechaReserva, so only the date
                // reaches insertarReservaV2. The returned string is read as the new reservation
                // id; if it is not numeric, Convert.ToInt32 throws, its message is shown and no
                // email is sent.
                string response = cBllReservas.insertarReservaV2(identificacion, sessActiva.cdgimnasio.ToString(), cdhorario_clase.ToString(), FechaReserva.ToShortDateString(), Intensidad, ubicacion, cdplusu.ToString(), "");
                objReserva = cBllReservas.GetById(Convert.ToInt32(response));
                // EnvioCorreoReserva catches its own errors, so a mail problem never undoes the
                // booking; the success text is written after it.
                EnvioCorreoReserva(objReserva);
                int cdreserva = Convert.ToInt32(response);
                lblMensaje.Text = SMS.Mostrar_Mensaje("La reserva se ha realizado correctamente", 1);

            }
            catch (Exception ex)
            {
                // After any failure the dropdown goes back to the placeholder, whose value is
                // "-1".
                DropDownList_Intensidad.SelectedValue = "-1";
                lblMensaje.Text = SMS.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        /// <summary>
        /// Evento de cambio de la intensidad seleccionada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DropDownList_Intensidad_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblMensaje.Text = string.Empty;
                // Dynamically added controls are not recreated on postback, so the grid has to be
                // rebuilt and the taken seats reapplied on every postback that should show it;
                // FechaReserva already carries the start time here, matching what
                // RenderizarReservas compares.
                if (bitUbicaciones)
                {
                    RenderizarUbicaciones(fila, columna);
                    RenderizarReservas(FechaReserva);
                }
            }
            catch (Exception ex)
            {
                Funciones SMS = new Funciones();
                lblMensaje.Text = SMS.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        #endregion
        /// <summary>
        /// Método para cargar los datos de los datos del horario de la clase seleccionada
        /// </summary>
        public void cargarDatosReservas()
        {

            // Throws on a missing gym, schedule, class, teacher or plan; it has no catch of its
            // own, so Page_Load's handler shows the message.
            ObjSession sessActiva = new ObjSession();
            gim_gimnasio gimnasio = new gim_gimnasio();
            GimnasioBll gimnBLL = new GimnasioBll();
            sessActiva = (ObjSession)Session["Cliente"];
            
            gimnasio = gimnBLL.GetGymById(sessActiva.cdgimnasio);
            if (gimnasio == null)
                throw new Exception("No existe la sede del gimnasio");



            global::NorriVo.Core.BLL.HorariosClaseBll horarioClaseBLL = new global::NorriVo.Core.BLL.HorariosClaseBll();
            gim_horarios_clase objHorarioClase = new gim_horarios_clase();
            objHorarioClase = horarioClaseBLL.GetById(cdhorario_clase);
            if (objHorarioClase == null)
                throw new Exception("El horario de la clase no existe");


            ClasesBll cBllClases = new ClasesBll();
            gim_clases objClases = new gim_clases();
            objClases = cBllClases.GetClaseById(objHorarioClase.cdclase);

            if (objClases == null)
                throw new Exception("La clase no existe");


            ReservasBll cBllReservas = new ReservasBll();
            // The returned count is used as places already taken: it is compared with the maximum
            // and subtracted from it below. Example: cupo_maximo 20 and a result of 15 show 5 free
            // places, while a result of 20 stops the page. This local hides the static
            // cuposDisponibles.
            int cuposDisponibles = cBllReservas.GetCuposDisponiblesReserva(sessActiva.cdgimnasio,
                 cdClase, Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay));


            int capacidadMax = Convert.ToInt32(objClases.cupo_maximo);

            if (cuposDisponibles >= capacidadMax)
                throw new Exception("No hay cupos disponibles para esta clase");

            //Busco si el profesor sigue existiendo

            gim_empleados objProfesor = new gim_empleados();
            EmpleadosBll cBllEmpleados = new EmpleadosBll();
            // The schedule's teacher is looked up within the current gym; the name fills
            // Label_profesor further down.
            objProfesor = cBllEmpleados.GetEmpleadoById(Convert.ToInt32(objHorarioClase.profesor), sessActiva.cdgimnasio);
            if (objProfesor == null)
                throw new Exception("No existe un profesor para la clase seleccionada");
            bool bitUtilizoCortesia = false;
            
            gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
            PlanesUsuarioBll planesUsuarioBLL = new PlanesUsuarioBll();

            gim_planes_usuario_especiales objPlanUsuarioEspecial = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll planUsuarioEspecialBLL = new PlanesUsuarioEspecialBll();

            // The regular plan is tried first and the special plan second; bitUtilizoCortesia
            // records which one was found so the balance labels below read from the right object.
            int cdplusu = planesUsuarioBLL.GetIdPlanOCortesiaActualDelCliente(sessActiva.IdentificacionUsuario, sessActiva.cdgimnasio);
            objPlanUsuario = planesUsuarioBLL.GetPlanUsuarioByCdplusu(cdplusu);
            if (objPlanUsuario == null)
            {
                objPlanUsuarioEspecial = planUsuarioEspecialBLL.GetPlanUsuarioEspecialByCdplusu(cdplusu);
                if (objPlanUsuarioEspecial != null)
                    bitUtilizoCortesia = true;
                else
                    throw new Exception("El plan del usuario no existe");
            }           

           






            //Renderizar el control con la cantidad de tiquetes disponibles del cliente
            if (gimnasio.megas == true)
            {                
                // Gyms using megas show the points balance and hide the ticket box; other gyms
                // show tickets and hide points.
                divTiquetesDisponibles.Style.Add("display", "none");
                lblPuntosDisponibles.Text = !bitUtilizoCortesia ? objPlanUsuario.plusu_puntosdisponibles.ToString() : objPlanUsuarioEspecial.plusu_puntosdisponibles.ToString();
                
            }
            else
            {
                divPuntosDisponibles.Style.Add("display", "none");
                lblTiquetesDisponibles.Text = !bitUtilizoCortesia ? objPlanUsuario.plusu_intcantidadtotaltiquetes.ToString() : objPlanUsuarioEspecial.plusu_intcantidadtotaltiquetes.ToString();
            }


            //Relleno los controles de la ubicaciones
            if (bitUbicaciones)
            {
                // The grid is drawn before taken seats are marked, because RenderizarReservas
                // finds seats by control id inside it; the date passed includes the start time to
                // match stored reservation times.
                RenderizarUbicaciones(fila, columna);
                RenderizarReservas(Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay));
            }

            //Formato a la fecha.
            DateTime dtHoraInicio = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay);
            // horas_anticipa_reserva is subtracted as minutes. Example: a class starting at 18:00
            // with a value of 120 shows 16:00 as the reservation limit.
            DateTime bloqueReserva = dtHoraInicio.AddMinutes(-Convert.ToInt32(objClases.horas_anticipa_reserva));


            // Same start time but on the schedule's fecha_fin date, giving the reservation limit
            // for the last session of the schedule.
            DateTime horafin = Convert.ToDateTime(Convert.ToDateTime(objHorarioClase.fecha_fin).ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay);
            DateTime bloqueReservaHasta = horafin.AddMinutes(-Convert.ToInt32(objClases.horas_anticipa_reserva));
            DateTime limiteCancelacion = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay);
            // The cancellation limit is the start time minus tiempo_maximo_reserva minutes, so
            // 18:00 with 30 gives 17:30.
            limiteCancelacion = limiteCancelacion.AddMinutes(-Convert.ToInt32(objClases.tiempo_maximo_reserva));


            //Seleccionando información

            Label_Fecha.Text = FechaReserva.ToString("D", new CultureInfo("es-ES"));
            Label_Clase.Text = objClases.nombre;
            // Free places are the capacity minus the taken count computed above.
            Label_CupoDis.Text = (capacidadMax - cuposDisponibles).ToString();
            Label_LimiteRes.Text = bloqueReserva.ToString();
            Label_LimiteResHasta.Text = bloqueReservaHasta.ToString();
            Label_LimiteCan.Text = limiteCancelacion.ToString();
            Label_HoraInicio.Text = objHorarioClase.hora.ToString("H:mm:ss tt", new CultureInfo("es-ES"));
            Label_HoraFin.Text = objHorarioClase.hora_fin.ToString("H:mm:ss tt", new CultureInfo("es-ES"));
            Label_profesor.Text = objProfesor.emp_nombre + " " + objProfesor.emp_primer_apellido + " " + objProfesor.emp_segundo_apellido;
            // Only tipo_clase "1" is labelled semi-personalised; every other value reads as group.
            Label_TipoClase.Text = objClases.tipo_clase.ToString() == "1" ? "Semi personalizada" : "Grupal";
            if (gimnasio.megas)
            {
                lblcancela.Visible = true;
                Label_procentajeCancela.Text = objClases.porcentaje_cancelacion + " %";
            }
            //Cargando la lista de intensidades

            DropDownList_Intensidad.Items.Clear();
            eListaIntensidad intensidades = new eListaIntensidad();
            // The placeholder's text and its value "-1" are what btnReservar_Click checks and
            // resets to; the other items carry display text from eListaIntensidad and the fixed
            // values Alta, Media and Baja.
            DropDownList_Intensidad.Items.Add(new ListItem("--Seleccione--", "-1"));
            DropDownList_Intensidad.Items.Add(new ListItem(intensidades.alta, "Alta"));
            DropDownList_Intensidad.Items.Add(new ListItem(intensidades.media, "Media"));
            DropDownList_Intensidad.Items.Add(new ListItem(intensidades.baja, "Baja"));

            //LLenar el globla
            horaInicio = Label_HoraInicio.Text;
            // Both times keep the label format "H:mm:ss tt" in es-ES; GetEvens concatenates them
            // with dates and parses the result with Convert.ToDateTime.
            horaFin = Label_HoraFin.Text;
            // Done last because the lines above still need the plain date; from here on
            // FechaReserva carries the start time as well.
            FechaReserva = Convert.ToDateTime(FechaReserva.ToShortDateString() + " " + objHorarioClase.hora.TimeOfDay);


        }

        #region Renderizacion de Ubicaciones
        /// <summary>
        /// Loads every reservation of the gym and keeps those whose fecha_clase equals fechaClase
        /// exactly, date and time, so a value without the time matches nothing. Seat "0" means no
        /// position. Each match is found as control "btn" plus its seat number inside Panel1, so
        /// RenderizarUbicaciones must have run in the same request; the panel then gets the
        /// reserved title, a disabled attribute and the red icon.
        /// </summary>
        private void RenderizarReservas(DateTime fechaClase)
        {
            ObjSession sessActiva = (ObjSession)Session["Cliente"];
            List<gim_reservas> Reservas = new List<gim_reservas>();

            ReservasBll objReservasBLL = new ReservasBll();

            Reservas = objReservasBLL.GetListaReservas(sessActiva.cdgimnasio);
            if (Reservas.Count > 0)
            {

                foreach (gim_reservas r in Reservas)
                {
                    if (fechaClase == r.fecha_clase)
                    {
                        if (r.ubi_reserva != "0")
                        {
                            Panel btnActivo = new Panel();

                            btnActivo = ((Panel)Panel1.FindControl("btn" + r.ubi_reserva.ToString()));
                            btnActivo.Attributes.Add("title", "Ubicacion reservada");
                            btnActivo.Attributes.Add("disabled", "disabled");
                            btnActivo.Attributes.Add("onclick", null);
                            btnActivo.BackImageUrl = "~/images/Iconos/MenRed.png";
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds an HtmlTable in Panel1: a header row spanning all columns, a row with the single
        /// teacher panel btn0, then Filas rows of Columnas seats numbered row by row from 1.
        /// Example: 3 rows by 4 columns put seats 5 to 8 in the second row and 12 last. Each seat
        /// gets panel id btnN, a label lblN showing N and an onclick calling the client function
        /// reservar(N).
        /// </summary>
        private void RenderizarUbicaciones(int Filas, int Columnas)
        {

            // Starting at 0 gives the teacher panel the id btn0, and incrementing before each cell
            // makes the seats start at 1.
            int numero = 0;

            HtmlTable TablaContenido = new HtmlTable();
            TablaContenido.CellSpacing = 0;
            TablaContenido.CellPadding = 0;
            TablaContenido.Style.Add("overflow-y", "scroll");
            TablaContenido.Style.Add("border", "0px solid rgba(0,0,0,0.2)");
            TablaContenido.Attributes.Add("class", "posiciones");
            TablaContenido.Style.Add("text-align", "center");
            TablaContenido.Style.Add("width", "20%");

            Panel1.Style.Add("width", "20%");
            HtmlTableRow Tb_Fila = new HtmlTableRow();
            Tb_Fila.Style.Add("border", "1px solid black");
            HtmlTableCell Th_ColumnaTitulo = new HtmlTableCell();
            Th_ColumnaTitulo.Align = "Center";
            Th_ColumnaTitulo.ColSpan = Columnas;
            Th_ColumnaTitulo.Style.Add("text-align", "center");

            Label lblUbicacion = new Label();
            lblUbicacion.Text = "Puesto de Ubicación N°";
            lblUbicacion.ID = "lblUbicacion";
            lblUbicacion.Attributes.Add("class", "lblUbicacion");


            Label lblUbicacionDes = new Label();
            lblUbicacionDes.ID = "lblUbicacionDes";
            lblUbicacionDes.Attributes.Add("class", "lblUbicacion2");
            lblUbicacionDes.Attributes.Add("runat", "server");


            Th_ColumnaTitulo.Controls.Add(lblUbicacion);
            Th_ColumnaTitulo.Controls.Add(lblUbicacionDes);

            Tb_Fila.Cells.Add(Th_ColumnaTitulo);
            TablaContenido.Rows.Add(Tb_Fila);

            HtmlTableRow Tb_Fila2 = new HtmlTableRow();
            Tb_Fila2.Style.Add("border", "1px solid black");
            HtmlTableCell Th_ColumnaTitulo2 = new HtmlTableCell();
            Th_ColumnaTitulo2.Align = "Center";
            Th_ColumnaTitulo2.ColSpan = Columnas;
            Th_ColumnaTitulo2.Style.Add("text-align", "center");
            Th_ColumnaTitulo2.Attributes.Add("title", "Profesor");



            Panel btnPosicion = new Panel();
            btnPosicion.ID = "btn" + numero.ToString();
            btnPosicion.BackImageUrl = "~/images/Iconos/MenBlue.png";
            btnPosicion.Style.Add("background-repeat", "no-repeat");
            btnPosicion.Style.Add("background-position", "center");
            btnPosicion.Style.Add("cursor", "pointer");
            btnPosicion.Height = 56;
            btnPosicion.Width = 56;
            Th_ColumnaTitulo2.Controls.Add(btnPosicion);
            Tb_Fila2.Cells.Add(Th_ColumnaTitulo2);
            TablaContenido.Rows.Add(Tb_Fila2);
            // Rows are filled first, so seat N sits in row (N-1)/Columnas+1 and column
            // (N-1)%Columnas+1; with 4 columns, seat 6 is row 2, column 2.
            for (int i = 1; i <= Filas; i++)
            {
                HtmlTableRow Tb_FilaContenido = new HtmlTableRow();
                for (int Columna = 1; Columna <= Columnas; Columna++)
                {
                    HtmlTableCell Td_columnaContenido = new HtmlTableCell();
                    numero++;
                    Td_columnaContenido.Align = "Left";
                    Td_columnaContenido.Style.Add("text-align", "center");
                    Td_columnaContenido.Attributes.Add("title", "Ubicación libre");
                    Td_columnaContenido.Style.Add("width", "30px");
                    Td_columnaContenido.Style.Add("height", "30px");
                    Panel btn = new Panel();
                    btn.ID = "btn" + numero.ToString();
                    btn.BackImageUrl = "~/images/Iconos/MenGreen.png";
                    btn.Style.Add("background-repeat", "no-repeat");
                    btn.Style.Add("background-position", "center");
                    btn.Style.Add("cursor", "pointer");
                    btn.Height = 56;
                    btn.Width = 56;
                    // The seat number passed to reservar is the same number RenderizarReservas
                    // matches against ubi_reserva.
                    btn.Attributes.Add("onclick", "reservar(" + numero.ToString() + ")");
                    Label lbl = new Label();
                    lbl.ID = "lbl" + numero.ToString();
                    lbl.Text = numero.ToString();
                    lbl.ForeColor = ColorTranslator.FromHtml("White");

                    Td_columnaContenido.Controls.Add(btn);
                    Td_columnaContenido.Controls.Add(lbl);

                    Tb_FilaContenido.Cells.Add(Td_columnaContenido);
                }

                TablaContenido.Rows.Add(Tb_FilaContenido);

            }
            Panel1.Controls.Add(TablaContenido);
        }


        #endregion

        #region Envio de correo
        /// <summary>
        /// Sends the single-reservation confirmation through SMTP settings read from appSettings,
        /// only when the client exists in the current gym and GetCuerpoFormatoActivo reports the
        /// "Reserva Clase" format active. The body uses the class, start and end labels plus
        /// FechaReserva, which ViewState and the static field keep from the first load. Every
        /// failure, including a missing setting, is caught and shown in lblMensaje.
        /// </summary>
        protected void EnvioCorreoReserva(gim_reservas reserva)
        {
            try
            {
                ObjSession sessActiva = new ObjSession();
                gim_clientes objCliente = new gim_clientes();                
                ClientesBll clienteBLL = new ClientesBll();
                sessActiva = ((ObjSession)System.Web.HttpContext.Current.Session["Cliente"]);
                objCliente = clienteBLL.GetClienteByIdentificacionYGym(sessActiva.IdentificacionUsuario, sessActiva.cdgimnasio);

                if (objCliente != null)
                {

                    bool SSL = false;
                    // SSL is enabled only when the setting is exactly the lowercase text "true"; a
                    // missing key makes ToString throw, which the catch reports.
                    if (System.Configuration.ConfigurationManager.AppSettings["SSL"].ToString() == "true")
                    {
                        SSL = true;
                    }
                    FormatoCorreoBll formatoCorreoBLL = new FormatoCorreoBll(sessActiva.cdgimnasio);
                    bool bit = formatoCorreoBLL.GetCuerpoFormatoActivo("Reserva Clase", sessActiva.cdgimnasio);

                    if (bit)
                    {
                        // int.Parse throws on a non-numeric port, ending the attempt without
                        // sending.
                        System.Net.Mail.SmtpClient Servidor = new System.Net.Mail.SmtpClient(System.Configuration.ConfigurationManager.AppSettings["SmtpServer"].ToString(), int.Parse(System.Configuration.ConfigurationManager.AppSettings["Puerto"].ToString()));
                        Servidor.UseDefaultCredentials = false;
                        Servidor.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["Usuario"].ToString(), System.Configuration.ConfigurationManager.AppSettings["Clave"].ToString());
                        string Cuerpo = "Cordial saludo, <br/> <br/> Ha realizado una reserva para la clase: <b>" + Label_Clase.Text + "</b><br/> <b>Fecha: </b> " + FechaReserva.ToShortDateString() + "<br/> <b>Hora inicio:</b> " + Label_HoraInicio.Text + "<br/> <b>Hora Fin:</b> " + Label_HoraFin.Text;
                        // The recipient is the client's cli_mail, and the subject starts with the
                        // gym name from the session.
                        System.Net.Mail.MailMessage Correo = new System.Net.Mail.MailMessage(System.Configuration.ConfigurationManager.AppSettings["DeDireccion"].ToString(), objCliente.cli_mail, sessActiva.NombreGimnasio + " - ¡Confirmación de reserva!", Cuerpo);
                        Correo.Body = Cuerpo;
                        Correo.IsBodyHtml = true;
                        Servidor.EnableSsl = SSL;
                        Servidor.Send(Correo);
                    }


                    
                }
            }
            catch (Exception ex)
            {
                Funciones SMS = new Funciones();
                lblMensaje.Text = SMS.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        #endregion

        #region Método para renderizar las reservas


        /// <summary>
        /// Método ajax para obtener la información del calendario de la página seleccionada
        /// </summary>
        /// <param name="fechaDesde"></param>
        /// <param name="FechaHasta"></param>
        /// <param name="reservaMasiva"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<CalendarEvents> GetEvens(string fechaDesde, string FechaHasta, bool reservaMasiva)
        {

            // Returns the class sessions for the calendar range. The last regular plan is fetched;
            // if there is none the special plan is looked up, and having neither throws. An
            // expired regular plan leads to the special plan, where bitCortesia is then true, so
            // the calendar query is skipped and an empty list is returned; otherwise
            // GetCalendarReservaPeriodica runs with the regular plan. Relies on horaInicio,
            // horaFin, cdClase and diasGraciaClase set on the page's first load.
            ObjSession sessActiva = new ObjSession();
            gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
            PlanesUsuarioBll planesUsuarioBLL = new PlanesUsuarioBll();

            gim_planes_usuario_especiales objPlanUsuarioEspecial = new gim_planes_usuario_especiales();
            PlanesUsuarioEspecialBll planUsuarioEspecialBLL = new PlanesUsuarioEspecialBll();


            sessActiva = ((ObjSession)System.Web.HttpContext.Current.Session["Cliente"]);

            objPlanUsuario = planesUsuarioBLL.GetUltimoPlanDelCliente(sessActiva.IdentificacionUsuario, sessActiva.cdgimnasio);
            bool bitCortesia = false;
            if (objPlanUsuario == null)
            {
                objPlanUsuarioEspecial = planUsuarioEspecialBLL.GetUltimoPlanDelCliente(sessActiva.IdentificacionUsuario, sessActiva.cdgimnasio);
                if (objPlanUsuarioEspecial == null)
                    throw new Exception("El cliente no tiene plan");

                bitCortesia = true;
            }



            if (objPlanUsuario.plusu_fecha_vcto < DateTime.Now) 
            {
                objPlanUsuarioEspecial = planUsuarioEspecialBLL.GetUltimoPlanDelCliente(sessActiva.IdentificacionUsuario, sessActiva.cdgimnasio);
                if (objPlanUsuarioEspecial == null)
                    throw new Exception("El cliente no tiene plan");

                bitCortesia = true;


                // The range starts at the first date with the class's start time and ends at the
                // last date with its end time.
                DateTime FechaDesde = Convert.ToDateTime(fechaDesde + " " + horaInicio);
                DateTime Fechahasta = Convert.ToDateTime(FechaHasta + " " + horaFin);
                List<CalendarEvents> Calendario = new List<CalendarEvents>();
                global::NorriVo.Core.BLL.HorariosClaseBll horariosClaseBLL = new global::NorriVo.Core.BLL.HorariosClaseBll();



                if (!bitCortesia)
                    Calendario = horariosClaseBLL.GetCalendarReservaPeriodica(objPlanUsuarioEspecial.cdgimnasio,
                                                                        cdClase,
                                                                        objPlanUsuarioEspecial.plusu_identifi_cliente,
                                                                        FechaDesde,
                                                                        Fechahasta,diasGraciaClase,Convert.ToDateTime(objPlanUsuarioEspecial.plusu_fecha_vcto).Date,reservaMasiva);

                // Every returned event gets one fixed background colour in bulk mode and another
                // otherwise, replacing whatever colour the query set.
                if(reservaMasiva)
                    Calendario.ForEach(p => p.backgroundColor = "#0EC752");
                else
                    Calendario.ForEach(p => p.backgroundColor = "#A7A7A7");

                return Calendario;

            }
            else
            {

                DateTime FechaDesde = Convert.ToDateTime(fechaDesde + " " + horaInicio);
                DateTime Fechahasta = Convert.ToDateTime(FechaHasta + " " + horaFin);
                List<CalendarEvents> Calendario = new List<CalendarEvents>();
                global::NorriVo.Core.BLL.HorariosClaseBll horariosClaseBLL = new global::NorriVo.Core.BLL.HorariosClaseBll();



                // The plan's gym, client id and expiry date with its time dropped bound the query,
                // together with the client's grace days and the bulk flag.
                if (!bitCortesia)
                    Calendario = horariosClaseBLL.GetCalendarReservaPeriodica(objPlanUsuario.cdgimnasio,
                                                                        cdClase,
                                                                        objPlanUsuario.plusu_identifi_cliente,
                                                                        FechaDesde,
                                                                        Fechahasta, diasGraciaClase, Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto).Date,reservaMasiva);

                if (reservaMasiva)
                    Calendario.ForEach(p => p.backgroundColor = "#0EC752");
                else
                    Calendario.ForEach(p => p.backgroundColor = "#A7A7A7");

                return Calendario;
            }

        }

        /// <summary>
        /// Métodos para hacer una reserva
        /// </summary>
        /// <param name="lista"></param>
        /// <param name="ubicacion"></param>
        /// <param name="intensidad"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<string> ReservaPeriodica(string lista, string ubicacion, string intensidad)
        {
            // Books every event the client selected, one insert per event, using the schedule id
            // from the first load and the same seat and intensity for all. Each date is tried
            // independently and its outcome, success or the exception text, is appended to the
            // returned list in order. Example: three events where the second fails return success,
            // error, success, and the email lists only the first and third dates.
            ObjSession sessActiva = new ObjSession();
            sessActiva = ((ObjSession)System.Web.HttpContext.Current.Session["Cliente"]);
            List<CalendarEvents> Lista = (List<CalendarEvents>)JsonConvert.DeserializeObject(lista, typeof(List<CalendarEvents>));

            List<string> RespuestaAPP = new List<string>();
            List<string> FechasInsertadas = new List<string>();
            string fecha = string.Empty;
            int cdReserva = 0;
            // The first event's title becomes the class name in the email, so the list must hold
            // at least one event; an empty list throws here before any insert.
            string nomClase = Lista[0].title;
            string response;


            ReservasBll reservasBLL = new ReservasBll();
            string identificacion = sessActiva.IdentificacionUsuario;
            // The plan id is resolved once and reused for every insert in the loop.
            int cdplusu = new PlanesUsuarioBll().GetIdPlanOCortesiaActualDelCliente(identificacion, sessActiva.cdgimnasio);


            for (int i = 0; i < Lista.Count; i++)
            {
                try
                {

                    // fecha is set before the insert so every message, success or error, names the
                    // date that was attempted.
                    fecha = Lista[i].start;
                    response = reservasBLL.insertarReservaV2(identificacion,
                                                    sessActiva.cdgimnasio.ToString(),
                                                    cdhorario_clase.ToString(),
                                                    fecha,
                                                    intensidad,
                                                    ubicacion,
                                                    cdplusu.ToString(), "");

                    try
                    {
                        // A non-numeric response throws here, and its message is recorded for that
                        // date instead of a success.
                        cdReserva = Convert.ToInt32(response);
                        RespuestaAPP.Add("Solicitud de reserva: " + fecha + " - La reserva se realizó correctamente"); // Lo uso para el alert de las reservas
                        FechasInsertadas.Add(fecha);
                    }
                    catch (Exception exp)
                    {
                        RespuestaAPP.Add("Solicitud de reserva: " + fecha + " - " + exp.Message); // Adiciono los errores a la lista
                    }
                }
                catch (Exception ex)
                {
                    // Errors thrown by the insert itself are recorded the same way, and the loop
                    // moves on to the next event.
                    RespuestaAPP.Add("Solicitud de reserva: " + fecha + " - " + ex.Message);
                }

            }

            Solnotra.NorriVo.AppCode.EnvioMail Mail = new Solnotra.NorriVo.AppCode.EnvioMail();
            gim_clientes objCliente = new gim_clientes();
            ClientesBll clienteBLL = new ClientesBll();

            gim_reservas reserva = new gim_reservas();
            reserva = reservasBLL.GetById(cdReserva);
            string html=string.Empty;
            string[] fechaPartida;
            fechaPartida = nomClase.Split(' ');
            objCliente = clienteBLL.GetClienteByIdentificacionYGym(identificacion, sessActiva.cdgimnasio);
            if (objCliente != null)
            {

                // One email listing all successful dates is sent through EnvioMail using the
                // client's gym, only when the client exists and at least one insert succeeded.
                if (FechasInsertadas.Count > 0)
                {
                    html = "Cordial saludo, <br/><br/> Ha realizado las siguientes reservas para la clase: " + nomClase + "<br/><br/>";

                    for (int i = 0; i < FechasInsertadas.Count; i++)
                    {
                        html += "<strong>Fecha:</strong>" + FechasInsertadas[i].ToString() + "<br/>";
                    }
                    Mail.Enviar_Correo_Desde_Gimnasio(objCliente.cdgimnasio, objCliente.cli_mail, sessActiva.NombreGimnasio + " - ¡Confirmación de reserva!", html);
                }
            }
            // The caller receives one message per requested event, in the order the events were
            // sent.
            return RespuestaAPP;
        }
        #endregion


    }
}
