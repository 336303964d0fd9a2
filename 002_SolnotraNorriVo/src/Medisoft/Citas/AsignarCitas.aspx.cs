/*
 * Code-behind for an appointment booking page whose static WebMethods are called from client
 * script. All of them read the logged-in employee from the "Empleado" session entry and scope
 * every query by its cdgimnasio. They fill the branch and specialty dropdowns, return free slots
 * for a professional, register or block an appointment, and release a blocked one. A separate
 * helper chain also exists: cargarAgendaProfesional loads and filters agenda rows through
 * filtrarAgenda, and crearEvents expands agenda rows into fixed-length slots minus those already
 * booked.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Medisoft.Citas
{
    public class AsignarCitas : System.Web.UI.Page
    {
        int idSucursal = 0;

        /// <summary>
        /// Instance fields are not reachable from the static WebMethods below, so each of those
        /// methods creates its own BLL objects and session reference.
        /// </summary>
        ObjSession session_Emp = new ObjSession();
        EspecialidadesBll especialidadBll = new EspecialidadesBll();
        AgendaBll agendaBll = new AgendaBll();
        SucursalesBll sucursales = new SucursalesBll();
        public List<gim_sucursales> listSucursales = new List<gim_sucursales>();

        public DataTable dtAgenda = new DataTable();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This local shadows the session_Emp field, so the field keeps its initial empty
            // ObjSession.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)Session["Empleado"];
            // The session check runs only on the first GET of the page, not on postbacks; when no
            // session is active Page_Load simply returns.
            if (!IsPostBack)
            {
                bool sesionActiva = RegistrarSesion.ValidarSiHaySesion();
                if (!sesionActiva)
                    return;
            }

        }

        /// <summary>
        /// Returns the branches of the session's gym as Value/Description pairs, with the branch
        /// primary key converted to a string. A missing session raises "DeadSession" so the calling
        /// script can recognise an expired login.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> ConsultarSucursales()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
            {
                throw new Exception("DeadSession");
            }

            SucursalesBll sucursales = new SucursalesBll();
            List<gim_sucursales> listSucursales = new List<gim_sucursales>();
            List<DropDownInfoEntityString> lstSucursales = new List<DropDownInfoEntityString>();

            listSucursales = sucursales.listaSucursalesByGym(session_Emp.cdgimnasio);

            foreach (var item in listSucursales)
            {
                lstSucursales.Add(new DropDownInfoEntityString
                {
                    Value = item.suc_intpkIdentificacion.ToString(),
                    Description = item.suc_strNombre
                });
            }
            return lstSucursales;
        }

        /// <summary>
        /// Builds the specialty dropdown the same way as ConsultarSucursales: the specialty key
        /// becomes Value and its description becomes Description.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> ConsultarProfesiones()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
            {
                throw new Exception("DeadSession");
            }
            EspecialidadesBll especialidadBll = new EspecialidadesBll();
            List<tblEspecialidades> especialidades = new List<tblEspecialidades>();
            List<DropDownInfoEntityString> lstEspecialidades = new List<DropDownInfoEntityString>();

            especialidades = especialidadBll.listarEspecialidades(session_Emp.cdgimnasio);

            foreach (var item in especialidades)
            {
                lstEspecialidades.Add(new DropDownInfoEntityString
                {
                    Value = item.intPkEspecialidad.ToString(),
                    Description = item.strDescripcion
                });
            }
            return lstEspecialidades;
        }


        /// <summary>
        /// dato carries the professional's identification and dsucursal the branch id. Both a
        /// missing session and any exception come back as null, so the client receives no error
        /// detail.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> cargarCitasDisponibles(String dato, int dsucursal)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                {
                    return null;
                }
                return generarCitasDisponibles(dato, session_Emp.cdgimnasio, dsucursal);

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delegates slot generation to EmpleadosBll.consultarHorariosProfesionAR with the gym,
        /// branch and professional; the catch only rethrows.
        /// </summary>
        public static List<CalendarEvents> generarCitasDisponibles(string idProfesional, int cdgimnasio, int idSucursal)
        {
            try
            {
                EmpleadosBll empleadosBll = new EmpleadosBll();
                List<CalendarEvents> citasDisponibles = new List<CalendarEvents>();

                citasDisponibles = empleadosBll.consultarHorariosProfesionAR(cdgimnasio, idSucursal, idProfesional);
                return citasDisponibles;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Loads every agenda row of the session's gym and narrows it with filtrarAgenda. It
        /// returns null when there is no session, and also when filtrarAgenda gets an empty table.
        /// </summary>
        public static DataTable cargarAgendaProfesional(int idSucursal, string idProfesional)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                {
                    return null;
                }

                DataTable dtAgenda = new DataTable();
                AgendaBll agendaBll = new AgendaBll();
                dtAgenda = agendaBll.consultarAgendaProfesional(session_Emp.cdgimnasio);
                //filtrarAgenda de acuerdo a la sucursal y el profesional seleccionado
                return filtrarAgenda(dtAgenda, idSucursal, idProfesional);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// An empty input returns null rather than an empty table. Clone copies only the schema,
        /// which lets ImportRow add matching rows with the same columns. A row is kept when its
        /// branch equals idSucursal, its employee id equals idProfesional exactly (ordinal string
        /// compare), and its validity end date is today or later, compared by date only. For
        /// example, a row ending yesterday is dropped and one ending today is kept.
        /// </summary>
        public static DataTable filtrarAgenda(DataTable dtAgenda, int idSucursal, string idProfesional)
        {
            try
            {
                if (dtAgenda.Rows.Count == 0)
                {
                    return null;
                }

                DataTable dt = new DataTable();
                dt = dtAgenda.Clone();

                foreach (DataRow item in dtAgenda.Rows)
                {
                    // Convert.ToInt32 and Convert.ToDateTime throw on a non-numeric branch or an
                    // unparsable date; the exception is rethrown to the caller.
                    if (Convert.ToInt32(item["intIdSucursal"].ToString()) == idSucursal &&
                        item["strIdentificacionEmpleado"].ToString() == idProfesional &&
                        Convert.ToDateTime(item["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                    {
                        dt.ImportRow(item);
                    }
                }


                return dt;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Expands each agenda row into one-interval slots for every valid weekday in its validity
        /// range, skipping past days, booked slots and slots today that have already ended. It
        /// returns null for an empty agenda and an empty list when nothing qualifies. The booked
        /// appointments are loaded once per call for the whole gym.
        /// </summary>
        public static List<CalendarEvents> crearEvents(DataTable dtAgenda, int cdgimnasio)
        {
            try
            {
                if (dtAgenda.Rows.Count == 0)
                {
                    return null;
                }
                CitasBll citasBll = new CitasBll();
                DataTable dtCitas = new DataTable();
                dtCitas = citasBll.consultarCitas(cdgimnasio);


                List<CalendarEvents> ListaCita = new List<CalendarEvents>();
                // A Spanish culture is used so GetDayName yields the names matched by the switch
                // cases below, including the accented "miércoles" and "sábado".
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("es-ES");
                TimeSpan horaInicial, horaFinal, horaFormatTemp, horaFinFormatTemp;
                DateTime fechaInicial, fechaFinal;
                // A single snapshot of the current time is used for every past-date and past-time
                // comparison in this call.
                DateTime hoyFechaHora = DateTime.Now;
                int cdIntervalo = 0;
                int dias = 0;
                int duracion = 0;
                string day = "";
                bool diaValido = false;
                bool citaRegistrada = false;

                foreach (DataRow item in dtAgenda.Rows)
                {

                    horaInicial = TimeSpan.Parse(item["timHoraInicial"].ToString());
                    horaFinal = TimeSpan.Parse(item["timHoraFinal"].ToString());
                    fechaInicial = Convert.ToDateTime(item["datFechaInicialVigencia"].ToString());
                    fechaFinal = Convert.ToDateTime(item["datFechaFinalVigencia"].ToString());

                    cdIntervalo = Convert.ToInt32(item["intIntervalo"].ToString());
                    // Inclusive day count: a range from the 1st to the 3rd gives (3-1)+1 = 3
                    // iterations.
                    dias = (fechaFinal.Date - fechaInicial.Date).Days + 1;
                    // Integer division gives the number of whole slots. From 08:00 to 10:00 with a
                    // 30-minute interval, 120/30 = 4 slots. From 08:00 to 09:50, 110/30 = 3, so
                    // the last 20 minutes get no slot. An interval of 0 throws
                    // DivideByZeroException.
                    duracion = Convert.ToInt32((horaFinal - horaInicial).TotalMinutes) / cdIntervalo;


                    for (int i = 0; i < dias; i++)
                    {
                        diaValido = false;
                        day = ci.DateTimeFormat.GetDayName(fechaInicial.AddDays(i).DayOfWeek).ToLower();
                        //si la fecha es menor a la actual, no se crean las citas disponibles
                        if (fechaInicial.AddDays(i).Date < hoyFechaHora.Date)
                        {
                            continue;
                        }
                        // Maps the Spanish day name to that weekday's bit column in the agenda
                        // row; only a true flag marks the day as bookable.
                        switch (day)
                        {
                            case "lunes":
                                if (Convert.ToBoolean(item["bitLunes"].ToString()))
                                    diaValido = true;
                                break;
                            case "martes":
                                if (Convert.ToBoolean(item["bitMartes"].ToString()))
                                    diaValido = true;

                                break;
                            case "miércoles":
                                if (Convert.ToBoolean(item["bitMiercoles"].ToString()))
                                    diaValido = true;
                                break;
                            case "jueves":
                                if (Convert.ToBoolean(item["bitJueves"].ToString()))
                                    diaValido = true;
                                break;
                            case "viernes":
                                if (Convert.ToBoolean(item["bitViernes"].ToString()))
                                    diaValido = true;
                                break;
                            case "sábado":
                                if (Convert.ToBoolean(item["bitSabado"].ToString()))
                                    diaValido = true;
                                break;
                            case "domingo":
                                if (Convert.ToBoolean(item["bitDomingo"].ToString()))
                                    diaValido = true;
                                break;
                            default:
                                break;
                        }

                        if (diaValido)
                        {
                            // horaFormatTemp holds the start of the current slot and
                            // horaFinFormatTemp its end; both advance by one interval per
                            // iteration of the slot loop.
                            horaFormatTemp = horaInicial;
                            horaFinFormatTemp = horaFormatTemp.Add(TimeSpan.FromMinutes(Convert.ToInt32(cdIntervalo)));
                            for (int j = 0; j < duracion; j++)
                            {
                                citaRegistrada = false;

                                // A slot counts as taken when any appointment row for the same
                                // employee has the same date and exactly the same start time. A
                                // booking that starts off the slot grid does not block a slot.
                                if (dtCitas.Rows.Count > 0)
                                {
                                    foreach (DataRow item2 in dtCitas.Rows)
                                    {
                                        if (item2["strIdentificacionEmpleado"].ToString() != item["strIdentificacionEmpleado"].ToString())
                                        {
                                            continue;
                                        }

                                        if (Convert.ToDateTime(item2["datFechaCita"].ToString()).Date == fechaInicial.AddDays(i).Date &&
                                             TimeSpan.Parse(item2["timHoraInicialCita"].ToString()) == horaFormatTemp)
                                        {
                                            citaRegistrada = true;
                                            break;
                                        }
                                    }
                                }

                                // A taken slot still advances both times before skipping, so the
                                // following slots stay on the interval grid.
                                if (citaRegistrada)
                                {
                                    horaFormatTemp = horaFormatTemp.Add(TimeSpan.FromMinutes(Convert.ToInt32(cdIntervalo)));
                                    horaFinFormatTemp = horaFormatTemp.Add(TimeSpan.FromMinutes(Convert.ToInt32(cdIntervalo)));
                                    continue;
                                }


                                CalendarEvents EventCita = new CalendarEvents();
                                EventCita.title = "- Cita disponible";
                                // The TimeSpan is appended in its default hh:mm:ss form, producing
                                // an ISO-like value such as "yyyy-MM-ddT08:30:00" for the
                                // calendar.
                                EventCita.start = fechaInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + horaFormatTemp;
                                EventCita.end = fechaInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + horaFinFormatTemp;
                                EventCita.url = "";

                                //hora de inicio de la proxiam cita
                                horaFormatTemp = horaFormatTemp.Add(TimeSpan.FromMinutes(Convert.ToInt32(cdIntervalo)));
                                //hora fin de la proxima cita
                                horaFinFormatTemp = horaFormatTemp.Add(TimeSpan.FromMinutes(Convert.ToInt32(cdIntervalo)));

                                //validacion si la hora es menor a la actual, en este caso no crea los eventos que ya pasaron
                                if (horaFormatTemp <= hoyFechaHora.TimeOfDay && fechaInicial.AddDays(i).Date == hoyFechaHora.Date)
                                {
                                    continue;
                                }


                                ListaCita.Add(EventCita);
                            }
                        }
                    }
                }

                return ListaCita;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// dato is a JSON array, and only its first element is read. For tipo "1" the client is
        /// checked (existence, appointment locks, complete data, pending appointment) before
        /// insertion. For tipo "2" the validations are skipped and the slot is saved with status
        /// "Bloqueado". Any failure surfaces to the caller as an exception carrying the Spanish
        /// message.
        /// </summary>
        [WebMethod]
        public static string registrarCita(String dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                {
                    return null;
                }
                dynamic data = JsonConvert.DeserializeObject(dato);
                CitasBll citasBll = new CitasBll();
                tblCitas cita = new tblCitas();
                ClientesBll clientesBll = new ClientesBll();
                gim_clientes cliente = new gim_clientes();

                // The dynamic JSON value is read through .Value, so tipo must be present or a
                // runtime binder exception is thrown.
                string tipoRegistro = data[0].tipo.Value;
                DateTime fechaHoraInicio, fechaHoraFin;
                if (tipoRegistro == "1")
                {

                    // The client is looked up by identification within the session's gym, and a
                    // null result aborts the booking.
                    cliente = clientesBll.GetClienteByIdentificacionYGym(data[0].idCliente.Value, session_Emp.cdgimnasio);
                    if (cliente == null)
                        throw new Exception("El cliente no existe");

                    bool esBloqueadoPorCita = false;
                    int cdTipoBloqueoCita = 0;

                    // Lock rules apply only when lockedByNotAttendance has a value; that value
                    // decides whether lock records are checked.
                    if (cliente.lockedByNotAttendance != null)
                    {
                        esBloqueadoPorCita = (bool)cliente.lockedByNotAttendance;
                        bool puedeBloquearPorTipoCita = true;
                        GimnasioBll gimnasioBll = new GimnasioBll(session_Emp.cdgimnasio);
                        gim_gimnasio gimnasio = new gim_gimnasio();
                        gimnasio = gimnasioBll.GetGymById(session_Emp.cdgimnasio);
                        ConfiguracionBll configBll = new ConfiguracionBll(session_Emp.cdgimnasio);
                        tblConfiguracion config = new tblConfiguracion();
                        config = configBll.GetConfiguration(session_Emp.cdgimnasio);

                        // Non-attendance locks are relaxed only when the gym allows booking after
                        // an unattended expired appointment and the configuration does not lock
                        // users for missed appointments. Both flags must hold for
                        // puedeBloquearPorTipoCita to become false.
                        if (Convert.ToBoolean(gimnasio.gim_bitPermitirReservaConVencidaSinAsistir))
                        {
                            if (!Convert.ToBoolean(config.lockUserByNoAttendedAppointment))
                            {
                                puedeBloquearPorTipoCita = false;
                            }
                        }

                        if (esBloqueadoPorCita)
                        {

                            BloquearCitasBll blockBll = new BloquearCitasBll();
                            List<gim_bloqueo_citas> listCitas = new List<gim_bloqueo_citas>();
                            // Lock records are fetched per gym, client and requested specialty, so
                            // a lock in another specialty does not affect this booking.
                            listCitas = blockBll.ListLockappointmentActDateSpeciality(session_Emp.cdgimnasio, data[0].idCliente.Value, Convert.ToInt32(data[0].idEspecialidad.Value));

                            if (listCitas.Count > 0)
                            {
                                foreach (gim_bloqueo_citas item in listCitas)
                                {
                                    DateTime hoyFechaHora = DateTime.Now;
                                    DateTime fechaBloqueoCita = DateTime.Now;

                                    if (item.fecha_bloqueo != null)
                                    {
                                        fechaBloqueoCita = Convert.ToDateTime(item.fecha_bloqueo);
                                    }
                                    //validar si el tiempo de bloqueo esta activo
                                    if (fechaBloqueoCita > hoyFechaHora)
                                    {
                                        // A lock from defined days before the next appointment
                                        // always blocks. A non-attendance lock blocks only when
                                        // puedeBloquearPorTipoCita is still true.
                                        if (item.bitbloqueardiasdef == true)
                                        {
                                            throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta " + fechaBloqueoCita.ToString("dd/MM/yyyy") + ", debido a los días definidos para la próxima cita");
                                        }
                                        else
                                        {
                                            if (puedeBloquearPorTipoCita)
                                                throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta el  " + fechaBloqueoCita.ToString("dd/MM/yyyy") + ", debido a que no asistió a la última cita programada");
                                        }
                                    }

                                }
                            }
                        }

                    }

                    //validar si el cliente tiene datos completos en la información básica
                    DataTable dtInfoPatient = new DataTable();
                    // The strict patient query must return at least one row; zero rows are
                    // reported as corrupt client data and stop the booking.
                    dtInfoPatient = clientesBll.consultarInformacionPacienteEstricto(session_Emp.cdgimnasio, data[0].idCliente.Value);
                    if (dtInfoPatient.Rows.Count == 0)
                    {
                        throw new Exception("El cliente tiene información corrupta. Por favor actualizar los datos del cliente");
                    }

                    DateTime horaInicial = Convert.ToDateTime(data[0].horaInicial.Value);
                    // The time of day is taken from the requested start so the pending-appointment
                    // lookup receives both the full start value and its time.
                    TimeSpan horaInicioCita = TimeSpan.Parse(horaInicial.TimeOfDay.ToString());

                    //validar si el paciente tiene una cita pendiente por asistir
                    tblCitas citaPendiente = new tblCitas();
                    citaPendiente = citasBll.consultarCitaPendiente5(session_Emp.cdgimnasio, data[0].idCliente.Value, Convert.ToInt32(data[0].idEspecialidad.Value), horaInicial, horaInicioCita);

                    // Any pending appointment returned for this client and specialty aborts the
                    // booking. The message shows that appointment's start in 12-hour "hh:mm tt"
                    // form, built by adding it to today's date, and its date via
                    // ToShortDateString.
                    if (citaPendiente != null)
                    {
                        horaInicioCita = TimeSpan.Parse(citaPendiente.timHoraInicialCita.ToString());
                        DateTime dtcitaPendiente = DateTime.Today.Add(horaInicioCita);
                        string hora24 = dtcitaPendiente.ToString("hh:mm tt");

                        throw new Exception("El paciente con identificación " + citaPendiente.strIdentificacionPaciente + " - "
                            + cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido + " tiene una cita pendiente para el dia "
                            + citaPendiente.datFechaCita.ToShortDateString() + " a las " + hora24);
                    }

                }




                // Only the time-of-day parts of horaInicial and horaFinal are stored; the
                // appointment date comes separately from fechaCita.
                fechaHoraInicio = Convert.ToDateTime(data[0].horaInicial.Value);
                fechaHoraFin = Convert.ToDateTime(data[0].horaFinal.Value);

                cita = new tblCitas();
                cita.strIdentificacionPaciente = data[0].idCliente.Value;
                cita.strIdentificacionEmpleado = data[0].idProfesional.Value;
                cita.datFechaCita = Convert.ToDateTime(data[0].fechaCita.Value);
                cita.timHoraInicialCita = fechaHoraInicio.TimeOfDay;
                cita.timHoraFinalCita = fechaHoraFin.TimeOfDay;
                cita.bitCancelada = false;
                cita.bitAtendida = false;
                cita.bitActivo = true;
                // The company comes from the session rather than the request, and the creating
                // user is the session's NombreUsuario.
                cita.intEmpresa = session_Emp.cdgimnasio;
                cita.intIdSucursal = Convert.ToInt32(data[0].idSucursal.Value);
                cita.strUsuarioCreacion = session_Emp.NombreUsuario;
                cita.datFechaCreacion = DateTime.Now;
                if (tipoRegistro == "2")
                {
                    cita.strEstado = "Bloqueado";
                }
                else
                {
                    cita.strEstado = "Activo";
                }
                // The appointment is inserted before the confirmation email, so if the email step
                // throws, the caller gets an exception although the insert has already run.
                citasBll.insertarCita(cita);

                if (tipoRegistro != "2")
                {
                    // No email is sent for blocked slots (tipo "2") or when the client's address
                    // is an empty string.
                    if (cliente.cli_mail != "")
                    {

                        //Email--------------------
                        EnvioMail mail = new EnvioMail();

                        string nomGimnasio = "";
                        // The gym name is trimmed for the subject; if the gym or its name is null,
                        // the subject starts with an empty name followed by " - Reserva Cita
                        // Medica".
                        GimnasioBll gimnasioBll = new GimnasioBll();
                        gim_gimnasio gimnasio = gimnasioBll.GetGymById(cliente.cdgimnasio);
                        if (gimnasio != null)
                            if (gimnasio.gim_nombre_gimnasio != null)
                                nomGimnasio = gimnasio.gim_nombre_gimnasio.Trim();

                        // DateTime plus TimeSpan gives the appointment date shifted by its start
                        // time, which is passed to the email body as the appointment moment.
                        mail.Enviar_Correo_Desde_Gimnasio(cliente.cdgimnasio, cliente.cli_mail, nomGimnasio + " - Reserva Cita Medica", mail.Cuerpo_Correo_ReservaCita(cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido, cliente.cli_mail, data[0].nombreProfesional.Value, cita.datFechaCita + cita.timHoraInicialCita, cliente.cdgimnasio));

                    }
                }


                // The confirmation text follows tipo: "1" gets the registration message and every
                // other value gets the blocked message.
                if (tipoRegistro == "1")
                {
                    return "La cita se registró correctamente.";
                }
                return "La cita se bloqueó correctamente.";
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// idcita must be numeric, or Convert.ToInt32 throws. The appointment is first looked up
        /// within the session's gym, so an id from another gym or an unknown id gives the "not
        /// found" message. eliminarCita's boolean result decides between the success text and an
        /// exception.
        /// </summary>
        [WebMethod]
        public static string LiberarCitaBloqueada(string idcita)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                // This message is lowercase "deadSession", while the dropdown methods throw
                // "DeadSession"; a case-sensitive check in the client sees them as different.
                if (session_Emp == null)
                    throw new Exception("deadSession");

                CitasBll citasBll = new CitasBll();
                tblCitas cita = new tblCitas();
                bool retorno;

                cita = citasBll.consultarCita(Convert.ToInt32(idcita), session_Emp.cdgimnasio);

                if (cita == null)
                {
                    throw new Exception("No se encontro el registro de esta cita bloqueada. Intentalo de nuevo.");
                }
                retorno = citasBll.eliminarCita(Convert.ToInt32(idcita), session_Emp.cdgimnasio);

                if (retorno)
                {
                    return "La cita se desbloqueó correctamente.";
                }
                throw new Exception("No se pudo desbloquear la cita. Intentalo de nuevo.");

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Serializable shape of one professional agenda row. Its property names match the
        /// DataTable columns read by filtrarAgenda and crearEvents, with times and dates held as
        /// strings and the weekday availability held as one bool per day.
        /// </summary>
        [Serializable]
        public class AgendaProfesional
        {
            public int intPkAgenda { get; set; }
            public string timHoraInicial { get; set; }
            public string timHoraFinal { get; set; }
            public int intIntervalo { get; set; }
            public string datFechaInicialVigencia { get; set; }
            public string datFechaFinalVigencia { get; set; }
            public bool bitLunes { get; set; }
            public bool bitMartes { get; set; }
            public bool bitMiercoles { get; set; }
            public bool bitJueves { get; set; }
            public bool bitViernes { get; set; }
            public bool bitSabado { get; set; }
            public bool bitDomingo { get; set; }
            public int intEmpresa { get; set; }
            public bool bitActivoAgenda { get; set; }
            public string strUsuarioCreacion { get; set; }
            public string datFechaCreacion { get; set; }
            public string strUsuarioModificacion { get; set; }
            public string datFechaModificacion { get; set; }
            public int intPkAgendaProfesional { get; set; }
            public int intIdSucursal { get; set; }
            public string suc_strNombre { get; set; }
            public bool bitActivoAgendaProfesional { get; set; }
            public string strIdentificacionEmpleado { get; set; }
            public string emp_nombre { get; set; }
            public string emp_primer_apellido { get; set; }
            public string emp_segundo_apellido { get; set; }
        }

    }
}
