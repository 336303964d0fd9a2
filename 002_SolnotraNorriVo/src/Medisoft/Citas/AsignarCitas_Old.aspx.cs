/*
 * ASP.NET Web Forms page for booking appointments. On first load it fills the branch dropdown for
 * the gym stored in the "Empleado" session object and resets the professional dropdown. A branch
 * change refills that second dropdown with the gym's specialties. Static page methods serve client
 * script: cargarCitasDisponibles returns calendar slots, registrarCita reads a JSON array and
 * inserts one tblCitas row (running lock and duplicate checks first when its tipo is "1"), and
 * LiberarCitaBloqueada deletes a blocked appointment. Each entry point reads the session itself,
 * and the static helpers filtrarAgenda and crearEvents turn agenda rows into free time slots.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using System.Collections.Generic;
using NorriVo.Core.Helpers;

using System.Web.Services;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using Suprema;

using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Globalization;

namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class AsignarCitas_Old : System.Web.UI.Page
    {
        private int idSucursal = 0;

        /// <summary>
        /// Placeholder instance that Page_Load and ddlSucursales_SelectedIndexChanged overwrite
        /// with the session value. The cast yields null when the key is absent.
        /// </summary>
        private ObjSession session_Emp = new ObjSession();

        //Especialidades Clase
        private EspecialidadesBll especialidadBll = new EspecialidadesBll();

        //Agenda Clase
        private AgendaBll agendaBll = new AgendaBll();

        //Sucursales Clase
        private SucursalesBll sucursales = new SucursalesBll();
        //Lista Sucursales
        public List<gim_sucursales> listSucursales = new List<gim_sucursales>();

        public DataTable dtAgenda = new DataTable();

        /// <summary>
        /// Clears the hidden error field on every request so a message from an earlier postback
        /// does not linger. Any exception is written into that field instead of propagating.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //Limpiar Mensaje Error
                hdMensajeError.Value = "";

                session_Emp = (ObjSession)Session["Empleado"];

                // Loading happens only on the first request; on postbacks the dropdowns keep the
                // items already rendered.
                if (!IsPostBack)
                {
                    if (session_Emp == null)
                    {
                        //Expiro la session muestra mensaje
                        Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                        // Response.Redirect with endResponse false does not stop execution, so
                        // this return is what skips the loading below.
                        return;
                    }

                    //Cargar las Sucursales
                    listSucursales = sucursales.listaSucursalesByGym(session_Emp.cdgimnasio);
                    //Cargar Sucursales en el combobox
                    cargarSucursales();

                    //Cargar Profesionales por Sucursales
                    cargarProfesionales();
                }

            }
            catch (Exception ex)
            {
                // Stored with an "Error," prefix in hdMensajeError, the same format every handler
                // on this page uses.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void ddlSucursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-reads the session because instance fields are rebuilt on each postback and
                // are not filled on this path.
                session_Emp = (ObjSession)Session["Empleado"];

                if (session_Emp == null)
                {
                    //Expiro la session muestra mensaje
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return;
                }

                // "-1" is the "Seleccionar" placeholder that cargarSucursales inserts, so choosing
                // it resets the second list to only its placeholder.
                if (ddlSucursales.SelectedItem.Value == "-1")
                {
                    ddlProfesionales.Items.Clear();

                    //Adicional un Item
                    ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                    ddlProfesionales.DataBind();
                    return;
                }

                ddlProfesionales.Items.Clear();

                // This local shadows the field of the same name. The list is per gym and does not
                // depend on the selected branch.
                EspecialidadesBll especialidadBll = new EspecialidadesBll();
                List<tblEspecialidades> especialidadesLst = especialidadBll.listarEspecialidades(session_Emp.cdgimnasio);

                foreach (tblEspecialidades elemento in especialidadesLst)
                {
                    // Inserting at index 0 reverses the order: specialties A, B, C end up listed
                    // C, B, A. The placeholder added afterwards then sits on top.
                    ddlProfesionales.Items.Insert(0, new ListItem(elemento.strDescripcion, elemento.intPkEspecialidad.ToString()));
                }

                //Adicional un Item
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlProfesionales.DataBind();

            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void ddlProfesionales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #region CLASES

        /// <summary>
        /// Serializable row shape whose property names match the agenda columns that filtrarAgenda
        /// and crearEvents read from DataRows. Dates and times are carried as strings.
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

            /// <summary>
            /// bitLunes through bitDomingo are the weekday flags crearEvents checks before it
            /// produces slots for a date.
            /// </summary>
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

            /// <summary>
            /// intPkAgenda identifies the agenda itself, while intPkAgendaProfesional identifies
            /// the link between that agenda and an employee and branch.
            /// </summary>
            public int intPkAgendaProfesional { get; set; }

            public int intIdSucursal { get; set; }

            public string suc_strNombre { get; set; }

            public bool bitActivoAgendaProfesional { get; set; }

            public string strIdentificacionEmpleado { get; set; }


            public string emp_nombre { get; set; }

            public string emp_primer_apellido { get; set; }

            public string emp_segundo_apellido { get; set; }
        }
        #endregion

        #region FUNCIONES

        public void cargarSucursales()
        {
            try
            {
                // Binds listSucursales, so Page_Load must fill that field before calling this.
                ddlSucursales.DataSource = listSucursales;
                ddlSucursales.DataTextField = "suc_strNombre";
                ddlSucursales.DataValueField = "suc_intpkIdentificacion";
                ddlSucursales.DataBind();

                // The placeholder is inserted after DataBind because binding replaces the existing
                // items.
                ddlSucursales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void cargarProfesionales()
        {
            try
            {
                // Leaves only the "-1" placeholder; real entries appear once a branch is chosen.
                ddlProfesionales.Items.Clear();

                //Adicional un Item
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion FUNCIONES

        #region METODOS

        /// <summary>
        /// Static, so it has no page instance and reads the session through HttpContext.Current. It
        /// returns null when the session is missing. It loads every agenda row for the gym and then
        /// narrows them with filtrarAgenda.
        /// </summary>
        public static DataTable cargarAgendaProfesional(int idSucursal, string idProfesional)
        {
            try
            {
                //Obtener la session
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null) return null;

                DataTable dtAgenda = new DataTable();
                AgendaBll agendaBll = new AgendaBll();
                dtAgenda = agendaBll.consultarAgendaProfesional(session_Emp.cdgimnasio);

                return filtrarAgenda(dtAgenda, idSucursal, idProfesional);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Metodo para Filtrar agenda del profesional.
        public static DataTable filtrarAgenda(DataTable dtAgenda, int idSucursal, string idProfesional)
        {
            try
            {
                // An agenda with no rows gives null, not an empty table. Rows that exist but where
                // none match still give an empty table.
                if (dtAgenda.Rows.Count == 0) return null;

                DataTable dt = new DataTable();
                // Clone copies only the schema, so ImportRow below adds rows into a table with
                // identical columns.
                dt = dtAgenda.Clone();

                foreach (DataRow row in dtAgenda.Rows)
                {
                    // A row is kept only when the branch id matches, the employee identification
                    // string is exactly equal and the validity end date is today or later. An end
                    // date of yesterday is dropped; today is kept. Dates are parsed with the
                    // current culture.
                    if (Convert.ToInt32(row["intIdSucursal"].ToString()) == idSucursal &&
                        row["strIdentificacionEmpleado"].ToString() == idProfesional
                        && Convert.ToDateTime(row["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                    {
                        dt.ImportRow(row);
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
        /// Expands each agenda row into one event per free slot on each enabled weekday between its
        /// validity dates. Slots already taken by an appointment of the same employee are skipped,
        /// as are slots already past. An empty agenda returns null.
        /// </summary>
        public static List<CalendarEvents> crearEvents(DataTable dtAgenda, int cdgimnasio)
        {
            try
            {
                if (dtAgenda.Rows.Count == 0) return null;

                CitasBll CitasBll = new CitasBll();
                DataTable dtCitas = new DataTable();
                // All appointments of the gym are loaded once and then scanned again for every
                // candidate slot.
                dtCitas = CitasBll.consultarCitas(cdgimnasio);


                List<CalendarEvents> lstCalendarEvents = new List<CalendarEvents>();

                // Day names come out in Spanish and lowercase, accents included, so they match the
                // case labels such as "miércoles" and "sábado".
                CultureInfo cultureInfo = new CultureInfo("es-ES");

                TimeSpan horaInicial, horaFinal, horaInicialInterno, horaFinalInterno;
                DateTime dateInicial, dateFinal;
                DateTime fecha = DateTime.Now;
                int intervalo = 0;
                int dias;
                int cantidadIntervalos;
                string dia = string.Empty;
                bool generar = false;

                bool existeCita;

                foreach (DataRow row in dtAgenda.Rows)
                {
                    horaInicial = TimeSpan.Parse(row["timHoraInicial"].ToString());
                    horaFinal = TimeSpan.Parse(row["timHoraFinal"].ToString());
                    dateInicial = Convert.ToDateTime(row["datFechaInicialVigencia"].ToString());
                    dateFinal = Convert.ToDateTime(row["datFechaFinalVigencia"].ToString());
                    intervalo = Convert.ToInt32(row["intIntervalo"].ToString());

                    // Inclusive day count: a start and end on the same date give 1 day, and
                    // consecutive dates give 2.
                    dias = (dateFinal.Date - dateInicial.Date).Days + 1;

                    // Only whole slots count. 08:00–12:00 with intervalo 30 gives 240/30 = 8
                    // slots. 08:00–09:50 with 30 gives 110/30 = 3, and the leftover 20 minutes are
                    // dropped. An intervalo of 0 throws DivideByZeroException, which is rethrown.
                    cantidadIntervalos = Convert.ToInt32((horaFinal - horaInicial).TotalMinutes) / intervalo;


                    for (int i = 0; i < dias; i++)
                    {
                        generar = false;
                        // generar is reset for each date so the previous day's flag does not carry
                        // over.
                        dia = cultureInfo.DateTimeFormat.GetDayName(dateInicial.AddDays(i).DayOfWeek).ToLower();

                        //Verificar el dia de la semana. (Verificar si la fecha es hoy)
                        if ((dateInicial.AddDays(i).Date) < fecha.Date)
                        {
                            // Dates before today are skipped.
                            continue; // Ir al Siguiente registro para generar los eventos
                        }

                        // A weekday whose flag is false leaves generar false, and no slots are
                        // produced for that date.
                        switch (dia)
                        {
                            case "lunes":
                                {
                                    if (Convert.ToBoolean(row["bitLunes"].ToString()))
                                        generar = true;
                                    break;
                                }
                            case "martes":
                                {
                                    if (Convert.ToBoolean(row["bitMartes"].ToString()))
                                        generar = true;
                                    break;
                                }
                            case "miércoles":
                                {
                                    if (Convert.ToBoolean(row["bitMiercoles"].ToString()))
                                        generar = true;
                                    break;
                                }
                            case "jueves":
                                {
                                    if (Convert.ToBoolean(row["bitJueves"].ToString()))
                                        generar = true;
                                    break;
                                }
                            case "viernes":
                                {
                                    if (Convert.ToBoolean(row["bitViernes"].ToString()))
                                        generar = true;
                                    break;
                                }
                            case "sábado":
                                {
                                    if (Convert.ToBoolean(row["bitSabado"].ToString()))
                                        generar = true;
                                    break;
                                }
                            case "domingo":
                                {
                                    if (Convert.ToBoolean(row["bitDomingo"].ToString()))
                                        generar = true;
                                    break;
                                }
                        }

                        // Verificar si es true el dia 
                        if (generar)
                        {
                            // Crear un Evento.
                            horaInicialInterno = horaInicial;
                            // First slot of the day: horaInicial to horaInicial plus one
                            // intervalo.
                            horaFinalInterno = horaInicialInterno.Add(TimeSpan.FromMinutes(intervalo));

                            for (int j = 0; j < cantidadIntervalos; j++)
                            {
                                //Aqui Verifico si la hora + el Intervalo ya fue asignado.
                                existeCita = false;
                                if (dtCitas.Rows.Count > 0)
                                {
                                    foreach (DataRow row1 in dtCitas.Rows)
                                    {
                                        //Si es de otro  empleado continue.
                                        if (row1["strIdentificacionEmpleado"].ToString() != row["strIdentificacionEmpleado"].ToString())
                                            continue;

                                        // A slot counts as taken only when an appointment has the
                                        // same date and exactly the same start time. An
                                        // appointment starting at 08:15 does not block the 08:00
                                        // slot.
                                        if (Convert.ToDateTime(row1["datFechaCita"].ToString()).Date == dateInicial.AddDays(i).Date
                                            && TimeSpan.Parse(row1["timHoraInicialCita"].ToString()) == horaInicialInterno)
                                        {
                                            existeCita = true;
                                            break;
                                        }
                                    }
                                }

                                if (existeCita)
                                {
                                    // A taken slot still advances both times so the following
                                    // slots stay on the intervalo grid.
                                    horaInicialInterno = horaInicialInterno.Add(TimeSpan.FromMinutes(intervalo));
                                    horaFinalInterno = horaInicialInterno.Add(TimeSpan.FromMinutes(intervalo));
                                    continue;
                                }

                                CalendarEvents objEvent = new CalendarEvents();
                                objEvent.title = "- Cita disponible";
                                // Appends TimeSpan's default "hh:mm:ss" text to the date,
                                // producing values ending in "T08:30:00".
                                objEvent.start = dateInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + horaInicialInterno;
                                objEvent.end = dateInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + horaFinalInterno;
                                objEvent.url = "";


                                // The times are advanced before the check below, so the check
                                // compares the slot's end, not its start, against now.
                                horaInicialInterno = horaInicialInterno.Add(TimeSpan.FromMinutes(intervalo));
                                horaFinalInterno = horaInicialInterno.Add(TimeSpan.FromMinutes(intervalo));

                                //Si la hora es menor a la actual continue !!
                                if (horaInicialInterno <= fecha.TimeOfDay && (dateInicial.AddDays(i).Date) == fecha.Date)
                                {
                                    continue;
                                }

                                lstCalendarEvents.Add(objEvent);



                            }
                        }

                    }

                }

                return lstCalendarEvents;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //Metodo para generar cual sera el calendario enviado i eliminaremos las citas ya existentes.
        public static List<CalendarEvents> generarCitasDisponibles(string idProfesional, int cdgimnasio, int idSucursal)
        {
            // Returns whatever EmpleadosBll.consultarHorariosProfesionAR computes for the gym,
            // branch and professional. It does not go through cargarAgendaProfesional or
            // crearEvents.
            try
            {
                EmpleadosBll employee = new EmpleadosBll();
                List<CalendarEvents> lstCalendarEvents = new List<CalendarEvents>();

                lstCalendarEvents = employee.consultarHorariosProfesionAR(cdgimnasio, idSucursal, idProfesional); //obtiene todos los horarios disponibles
                return lstCalendarEvents;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion METODOS

        #region WEB METHODS


        /// <summary>
        /// Page method called from script: dato is the professional's identification and dsucursal
        /// the branch id.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> cargarCitasDisponibles(string dato, int dsucursal)
        {

            try
            {
                //Obtener la session
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return null;

                //Crear Datatable para generar el calendario
                return generarCitasDisponibles(dato, session_Emp.cdgimnasio, dsucursal);

            }
            catch (Exception)
            {
                // Every failure, including a missing session, comes back as null, so the caller
                // cannot tell an error from an expired session.
                return null;
            }
        }

        /// <summary>
        /// dato is a JSON array and only its first element is read. Its fields are tipo, idCliente,
        /// idEspecialidad, horaInicial, horaFinal, fechaCita, idProfesional, idSucursal and
        /// nombreProfesional.
        /// </summary>
        [WebMethod]
        public static string registrarCita(string dato)
        {
            try
            {
                //Obtener la session
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                // A missing session returns null here, whereas LiberarCitaBloqueada throws
                // "deadSession".
                if (session_Emp == null) return null;

                // The result is dynamic, so each field is reached as data[0].name.Value. A missing
                // field only fails at runtime, and the error is rethrown to the caller.
                dynamic data = JsonConvert.DeserializeObject(dato);

                CitasBll citasBll = new CitasBll();
                tblCitas objCita = new tblCitas();

                ClientesBll clientesBll = new ClientesBll();
                gim_clientes Cliente = new gim_clientes();

                #region Verificación si hay Citas vencidas Sin Asistir

                // tipo "1" is a normal booking that runs the client, lock and duplicate checks
                // below. tipo "2" stores the slot with state "Bloqueado" and skips them.
                string SinAsist = data[0].tipo.Value;

                if (SinAsist == "1")
                {
                    // Cliente is filled only on this branch. For any other tipo it stays the empty
                    // gim_clientes created above.
                    Cliente = clientesBll.GetClienteByIdentificacionYGym(data[0].idCliente.Value, session_Emp.cdgimnasio);
                    if (Cliente == null)
                        throw new Exception("El cliente no existe");


                    bool ActivarBloqueo = false;
                    // A null lockedByNotAttendance skips the whole lock check. A value of false
                    // loads the gym and configuration but never reads the locks.
                    if (Cliente.lockedByNotAttendance != null)
                    {
                        ActivarBloqueo = Cliente.lockedByNotAttendance.Value;


                        // Entrar decides whether the no-attendance lock is enforced. It is cleared
                        // only when the gym allows booking with an expired unattended appointment
                        // and the configuration flag lockUserByNoAttendedAppointment is false.
                        Boolean Entrar = true;

                        GimnasioBll gimnasioBll = new GimnasioBll(session_Emp.cdgimnasio);
                        gim_gimnasio gimnasio = new gim_gimnasio();

                        gimnasio = gimnasioBll.GetGymById(session_Emp.cdgimnasio);

                        ConfiguracionBll objConfiguracionBll = new ConfiguracionBll(session_Emp.cdgimnasio);
                        global::NorriVo.Core.DAL.tblConfiguracion configuracion = new global::NorriVo.Core.DAL.tblConfiguracion();

                        configuracion = objConfiguracionBll.GetConfiguration(session_Emp.cdgimnasio);


                        if (Convert.ToBoolean(gimnasio.gim_bitPermitirReservaConVencidaSinAsistir))
                        {
                            if (!Convert.ToBoolean(configuracion.lockUserByNoAttendedAppointment))
                                Entrar = false;

                        }

                        if (ActivarBloqueo)
                        {
                            BloquearCitasBll bloquearCitasBll = new BloquearCitasBll();
                            List<gim_bloqueo_citas> lstGim_Bloqueo = new List<gim_bloqueo_citas>();
                            // Locks listed for this client and specialty; idEspecialidad arrives
                            // as JSON and is converted to int.
                            lstGim_Bloqueo = bloquearCitasBll.ListLockappointmentActDateSpeciality(session_Emp.cdgimnasio, data[0].idCliente.Value, Convert.ToInt32(data[0].idEspecialidad.Value));

                            if (lstGim_Bloqueo.Count > 0)
                            {
                                foreach (var item in lstGim_Bloqueo)
                                {
                                    DateTime dateLock = DateTime.Now;
                                    DateTime FechaBloqueo = DateTime.Now;
                                    if (item.fecha_bloqueo != null)
                                    {
                                        FechaBloqueo = Convert.ToDateTime(item.fecha_bloqueo);
                                    }

                                    // A lock applies only while its date is later than the current
                                    // moment. A lock with no date takes the current time.
                                    if (FechaBloqueo > dateLock)
                                    {
                                        // A lock from defined days (bitbloqueardiasdef true)
                                        // always throws the days-defined message. Any other active
                                        // lock throws the no-attendance message only while Entrar
                                        // is true.
                                        if (item.bitbloqueardiasdef == true)
                                        {
                                            if (item.bitbloqueardiasdef == true)
                                            {
                                                throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta " + FechaBloqueo.ToString("dd/MM/yyyy") + ", debido a los días definidos para la próxima cita");
                                            }
                                            if (Entrar)
                                                throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta el  " + FechaBloqueo.ToString("dd/MM/yyyy") + ", debido a que no asistió a la última cita programada");
                                        }
                                        else
                                        {
                                            if (Entrar)
                                                throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta el  " + FechaBloqueo.ToString("dd/MM/yyyy") + ", debido a que no asistió a la última cita programada");
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    #region Verificar datos del Cliente
                    DataTable dtCliente = new DataTable();
                    // The client must also appear in the strict patient query. No rows means the
                    // booking stops with the corrupt-data message.
                    dtCliente = clientesBll.consultarInformacionPacienteEstricto(session_Emp.cdgimnasio, data[0].idCliente.Value);

                    if (dtCliente.Rows.Count == 0) throw new Exception("El cliente tiene información corrupta. Por favor actualizar los datos del cliente");
                    #endregion


                    // The slot's date and start time both come from horaInicial; the TimeOfDay
                    // round trip through text gives the start time as a TimeSpan.
                    DateTime FechaCita = Convert.ToDateTime(data[0].horaInicial.Value);
                    TimeSpan horainicial = TimeSpan.Parse(FechaCita.TimeOfDay.ToString());

                    #region Consultamos si ya esta registrada la cita.
                    // Looks for a pending appointment of the same client and specialty given this
                    // date and start time. Any match aborts the booking.
                    objCita = citasBll.consultarCitaPendiente5(session_Emp.cdgimnasio, data[0].idCliente.Value, Convert.ToInt32(data[0].idEspecialidad.Value), FechaCita, horainicial);
                    if (objCita != null)
                    {
                        TimeSpan cc = TimeSpan.Parse(objCita.timHoraInicialCita.ToString());
                        DateTime date = DateTime.Today.Add(cc);
                        // Make human-readable string (e.g. 5:33 pm)
                        string flamboyantTime2 = date.ToString("hh:mm tt");

                        // The names come from Cliente, which was loaded earlier on this same tipo
                        // "1" path.
                        throw new Exception("El paciente con identificación " + objCita.strIdentificacionPaciente + " - "
                                + Cliente.cli_nombres + " " + Cliente.cli_primer_apellido + " " + Cliente.cli_segundo_apellido + " tiene una cita pendiente para el dia " + objCita.datFechaCita.ToShortDateString()
                                + " a las " + flamboyantTime2);
                    }
                    #endregion
                }

                // The stored date comes from fechaCita, while only the time-of-day parts of
                // horaInicial and horaFinal are kept.
                DateTime horaInicial = Convert.ToDateTime(data[0].horaInicial.Value);
                DateTime horaF = Convert.ToDateTime(data[0].horaFinal.Value);

                objCita = new tblCitas();
                objCita.strIdentificacionPaciente = data[0].idCliente.Value;
                objCita.strIdentificacionEmpleado = data[0].idProfesional.Value;
                objCita.datFechaCita = Convert.ToDateTime(data[0].fechaCita.Value);
                objCita.timHoraInicialCita = horaInicial.TimeOfDay;
                objCita.timHoraFinalCita = horaF.TimeOfDay;
                objCita.bitCancelada = false;
                objCita.bitAtendida = false;
                objCita.bitActivo = true;
                objCita.intEmpresa = session_Emp.cdgimnasio;
                objCita.intIdSucursal = Convert.ToInt32(data[0].idSucursal.Value);
                objCita.strUsuarioCreacion = session_Emp.NombreUsuario;
                objCita.datFechaCreacion = DateTime.Now;

                // Any tipo other than "2", including unexpected values, is stored as "Activo".
                if (SinAsist == "2")
                {
                    objCita.strEstado = "Bloqueado";
                }
                else
                {
                    objCita.strEstado = "Activo";
                }

                // The row is inserted before the mail step, so an exception raised while sending
                // still reaches the caller even though the appointment is already saved.
                citasBll.insertarCita(objCita);

                //Aqui mandamos el correo de confirmacion
                if (SinAsist != "2")
                {
                    // Mail goes only when cli_mail is not an empty string; Cliente holds real data
                    // only when tipo was "1".
                    if (Cliente.cli_mail != "")
                    {
                        EnvioMail correo = new EnvioMail();

                        string nomSede = "";
                        GimnasioBll obj = new GimnasioBll();
                        // The gym name for the subject is looked up by the client's gym, trimmed,
                        // and left empty when it is missing.
                        gim_gimnasio gim = obj.GetGymById(Cliente.cdgimnasio);
                        if (gim != null)
                            if (gim.gim_nombre_gimnasio != null) nomSede = gim.gim_nombre_gimnasio.Trim();

                        // Adding timHoraInicialCita to datFechaCita gives the appointment's date
                        // and start time as one DateTime for the mail body.
                        correo.Enviar_Correo_Desde_Gimnasio(Cliente.cdgimnasio, Cliente.cli_mail, nomSede + " - Reserva Cita Medica", correo.Cuerpo_Correo_ReservaCita(Cliente.cli_nombres + " " + Cliente.cli_primer_apellido + " " + Cliente.cli_segundo_apellido, Cliente.cli_mail, data[0].nombreProfesional.Value, objCita.datFechaCita + objCita.timHoraInicialCita, Cliente.cdgimnasio));
                    }
                }

                

                // Only tipo "1" reports a registration; every other tipo gets the "blocked"
                // message, even though non-"2" values were stored as "Activo".
                if (SinAsist == "1")
                {
                    return "La cita se registró correctamente.";
                }
                else
                {
                    return "La cita se bloqueó correctamente.";
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Metodo para Liberar la Cita Bloquedada.
        [WebMethod]
        public static string LiberarCitaBloqueada(string idcita)
        {
            // Deletes the appointment identified by idcita within the session's gym. It throws
            // "deadSession" when the session is missing, and a non-numeric idcita fails in
            // Convert.ToInt32.
            try
            {
                //Obtener la session
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) throw new Exception("deadSession");

                CitasBll citasBll = new CitasBll();

                tblCitas objCita = new tblCitas();
                // The lookup is scoped to the gym, so an id from another gym is reported as not
                // found before any delete is attempted.
                objCita = citasBll.consultarCita(Convert.ToInt32(idcita), session_Emp.cdgimnasio);
                if (objCita == null)
                {
                    throw new Exception("No se encontro el registro de esta cita bloqueada. Intentalo de nuevo.");
                }
                
                // eliminarCita reports success as a boolean; false becomes an exception so the
                // caller always gets either the success text or an error.
                if (citasBll.eliminarCita(Convert.ToInt32(idcita), session_Emp.cdgimnasio))
                {
                    return "La cita se desbloqueó correctamente.";
                }
                else
                {
                    throw new Exception("No se pudo desbloquear la cita. Intentalo de nuevo.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        #endregion WEB METHODS
    }


}
