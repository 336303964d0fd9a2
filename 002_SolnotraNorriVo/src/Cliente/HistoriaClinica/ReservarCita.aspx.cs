/*
 * Handles a client's medical appointment booking. The page picks a master page by session state,
 * and static page methods supply the professional list, the specialties and the calendars, then
 * save the reservation. LoadProfessional and SaveReserve share one gate: a branch id of 0 is
 * filled from the client's pre-invoice, and the client needs either a current plan that has
 * registration step six or a pre-invoice. SaveReserve checks gym, branch, client and professional
 * in turn, hands conflict checks and the insert to SaveAppointment, reads the saved appointment
 * back to compose a confirmation email and returns the gym's start page. Every failure comes back
 * as an exception carrying a Spanish message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public partial class Cliente_HistoriaClinica_ReservarCita : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The master page must be chosen in PreInit, the last point at which ASP.NET accepts
        /// MasterPageFile; a client session selects the client layout, and otherwise the
        /// sessionless one is used.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession sesionUsuario = new ObjSession();
            sesionUsuario = (ObjSession)Session["Cliente"];
            if (sesionUsuario != null)
            {
                MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
            }
            else
            {
                MasterPageFile = "~/master pages/MasterWithoutSession.master";
            }
        }

        #region Metodos Webservice
        /// <summary>
        /// Obtiene la lista de los profesionales de la salud asociados a la sucursal activa y a sus respectivos horarios
        /// </summary>
        /// <param name="idGym"></param>
        /// <param name="idBranch"></param>
        /// <param name="idClient"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<EKeyValue> LoadProfessional(int idGym, int idBranch, string idClient)
        {
            // Starts false, which requests the standard professional list; it is set to true below
            // only for clients flagged as high risk.
            bool altoRiesgo = false;

            List<EKeyValue> result = new List<EKeyValue>();
            EmpleadosBll employeeBLL = new EmpleadosBll();
            ClientesBll clientBLL = new ClientesBll();
            gim_clientes client = new gim_clientes();
            PlanesUsuarioBll planUsuarioBLL = new PlanesUsuarioBll();
            gim_planes_usuario userPlanActual = new gim_planes_usuario();
            DataTable dtb = new DataTable();
            EncuestaInicialBll sqlEncuentaInicial = new EncuestaInicialBll();
            GimnasioBll gimBll = new GimnasioBll();
            gim_gimnasio gim = new gim_gimnasio();

            // dataPreInvoice starts as an empty instance and is replaced by the lookup only when
            // idBranch is 0, so when a branch is supplied it is never null in the plan check
            // below.
            PreInvoiceBLL dataPreInvoiceBLL = new PreInvoiceBLL(idGym);
            PreInvoice dataPreInvoice = new PreInvoice();

            #region Validacion para obtener la sucursal
            // A branch of 0 takes the pre-invoice's branchId; if the client has no pre-invoice,
            // idBranch stays 0 and the validation below throws.
            if (idBranch == 0)
            {
                dataPreInvoice = dataPreInvoiceBLL.GetPreInvoice(idGym, idClient);
                if (dataPreInvoice != null)
                {
                    idBranch = dataPreInvoice.branchId;
                }
            }
            #endregion
            #region Validaciones
            /// Se verifica que todos los datos de entrada sean correctos, de lo contrario retorna una excepción.
            if (idGym == 0 || idGym.ToString() == string.Empty || idBranch == 0 || idBranch.ToString() == string.Empty || string.IsNullOrEmpty(idClient))
            {
                throw new Exception("No se cargaron los profesionales debido a que alguno de los datos enviados no es correcto.");
            }

            /// Se valida el gimnasio,  en caso de que el gimnasio no exista retornará una excepcion.
            gim = gimBll.GetGymById(idGym);
            if (gim == null)
            {
                throw new Exception("El gimnasio no existe, por lo tanto no se puede continuar con el proceso.");
            }
            /// Se valida el cliente, en caso de que el cliente no exista retorna una excepción.
            client = clientBLL.GetClienteByIdentificacionYGym(idClient, idGym);
            if (client == null)
            {
                throw new Exception("El cliente no existe, por lo tanto no se puede continuar con el proceso.");
            }
            /// Se verifica que si el cliente realizo o no la encuesta médica. En caso de que el cliente no haya realizado la encuesta medica retorna una excepción.
            dtb = sqlEncuentaInicial.consultarAnamnesis(idGym, idBranch, idClient);
            // The anamnesis query must return at least one row for this gym, branch and client,
            // and a null table is treated the same as an empty one.
            if (dtb == null || !(dtb.Rows.Count > 0))
            {
                throw new Exception("No se puede continuar con el proceso de Reserva de Cita debido a que el cliente no ha realizado la encuesta médica.");
            }

            // Uses GetPlanActualDelCliente, the client's current plan, not the latest-plan lookup
            // used on the feeding-plan page.
            userPlanActual = planUsuarioBLL.GetPlanActualDelCliente(idClient, idGym);
            #region Validacion si se genero Pre-Facturacion
            // Either a current plan or a pre-invoice lets the flow continue; a plan must also pass
            // ValidateStepSix, while a pre-invoice alone skips that check.
            if (userPlanActual == null && dataPreInvoice == null)
            {
                throw new Exception("No se puede continuar con el proceso de Reserva de Cita debido a que usted no tiene plan vigente.");
            }
            else
            {
                if (userPlanActual != null)
                {
                    // ValidateStepSix throws its own exception when the client has no registration
                    // steps at all, so that case surfaces with a different message than this one.
                    if (!ValidateStepSix(idGym, idClient))
                    {
                        throw new Exception("No se puede continuar con el proceso de Reserva de Cita debido a que usted no tiene plan vigente.");
                    }
                }
            }
            #endregion
            #endregion
            #region Metodos

            // cli_altoRiesgo is nullable and null counts as not high risk; a true value passes
            // true to CargarListaProfesionalesRiezgoAR.
            if (client.cli_altoRiesgo != null && Convert.ToBoolean(client.cli_altoRiesgo))
            {
                altoRiesgo = true;
            }
            dtb = employeeBLL.CargarListaProfesionalesRiezgoAR(idGym, altoRiesgo);

            // An empty list means no professional has an agenda for this risk category, and the
            // client is told to contact the gym.
            if (dtb == null || !(dtb.Rows.Count > 0))
            {
                throw new Exception("No se encontró agenda para los profesionales de la salud, por lo tanto no se puede continuar con el proceso de la reserva de la cita médica. Favor contactarse con el gimnasio para realizar la reserva.");
            }
            #region Carga lista de profesionales de salud
            // Each row maps column 0 to key and column 1 to value by position, so the query's
            // column order decides the pair; both values go through ToString.
            foreach (DataRow dr in dtb.Rows)
            {
                EKeyValue item = new EKeyValue
                {
                    key = dr.ItemArray[0].ToString(),
                    value = dr.ItemArray[1].ToString()
                };
                result.Add(item);
            }
            if (result == null || !(result.Count > 0))
            {
                throw new Exception("No se encontró agenda para los profesionales de la salud, por lo tanto no se puede continuar con el proceso de la reserva de la cita médica. Favor contactarse con el gimnasio para realizar la reserva.");
            }
            #endregion
            #endregion

            return result;
        }

        /// <summary>
        /// Carga Profesiones para reservar cita
        /// </summary>
        /// <param name="idGym"></param>
        /// <returns></returns>
        [WebMethod]
        public static List<EKeyValue> LoadProfessionsServer(int idGym)
        {
            // Returns every specialty of the gym as id/description pairs, with intPkEspecialidad
            // turned into the key string; no branch or client filter applies.
            List<EKeyValue> result = new List<EKeyValue>();

            EspecialidadesBll especialidadesBLL = new EspecialidadesBll(idGym);

            List<tblEspecialidades> lstProfesiones = especialidadesBLL.listarEspecialidades(idGym);

            foreach (var especialidad in lstProfesiones)
            {
                result.Add(new EKeyValue() { key = especialidad.intPkEspecialidad.ToString(), value = especialidad.strDescripcion });
            }

            return result;
        }
        
        /// <summary>
        /// Returns one professional's calendar events for the given gym and branch straight from
        /// EmpleadosBll, without session or input checks.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> FillCalendar(int idGym, int idBranch, string idProfessional)
        {
            DataTable dtb = new DataTable();
            EmpleadosBll employeeBLL = new EmpleadosBll();

            List<CalendarEvents> lstCalendarEvents = new List<CalendarEvents>();
            lstCalendarEvents = employeeBLL.getCalendarByProfessional(idGym, idBranch, idProfessional);
            return lstCalendarEvents;
        }

        /// <summary>
        /// Same shape as FillCalendar, but the three values go to consultarHorariosProfesionAR,
        /// which receives the idProfessional argument in place of a professional lookup.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> FillCalendarByProfesion(int idGym, int idBranch, string idProfessional)
        {
            DataTable dtb = new DataTable();
            EmpleadosBll employeeBLL = new EmpleadosBll();

            List<CalendarEvents> lstCalendarEvents = new List<CalendarEvents>();
            lstCalendarEvents = employeeBLL.consultarHorariosProfesionAR(idGym, idBranch, idProfessional);
            return lstCalendarEvents;
        }

        /// <summary>
        /// Guarda la cita del usuario.
        /// </summary>
        /// <param name="idGym"></param>
        /// <param name="idBranch"></param>
        /// <param name="idClient"></param>
        /// <param name="professionalId"></param>
        /// <param name="date"></param>
        /// <param name="startHour"></param>
        /// <param name="endHour"></param>
        /// <returns></returns>
        [WebMethod]
        public static string SaveReserve(int idGym, int idBranch, string idClient, string professionalId, string date, string startHour, string endHour)
        {
            // All helpers are created up front; CitasBll, ConfiguracionIngresoBll and
            // PreInvoiceBLL take the gym id in their constructors.
            GimnasioBll gimBLL = new GimnasioBll();
            gim_gimnasio gymInfo = new gim_gimnasio();
            SucursalesBll branchBLL = new SucursalesBll();
            ClientesBll clientBLL = new ClientesBll();
            EmpleadosBll employeeBLL = new EmpleadosBll();
            PlanesUsuarioBll planUsuarioBLL = new PlanesUsuarioBll();
            gim_planes_usuario userPlanActual = new gim_planes_usuario();
            DataTable dtb = new DataTable();
            CitasBll appointmentBLL = new CitasBll(idGym);
            EnvioMail email = new EnvioMail();
            gim_clientes client = new gim_clientes();
            ConfiguracionIngresoBll bllConfig = new ConfiguracionIngresoBll(idGym);
            PreInvoiceBLL dataPreInvoiceBLL = new PreInvoiceBLL(idGym);
            PreInvoice dataPreInvoice = new PreInvoice();

            #region Validacion para obtener la sucursal
            // Same branch fallback as in LoadProfessional: with no pre-invoice, idBranch stays 0
            // and the validation below rejects the request.
            if (idBranch == 0)
            {
                dataPreInvoice = dataPreInvoiceBLL.GetPreInvoice(idGym, idClient);
                if (dataPreInvoice != null)
                {
                    idBranch = dataPreInvoice.branchId;
                }
            }
            #endregion
            #region Validaciones
            // Ids must be nonzero and every string non-empty; malformed date or hour text is
            // caught only later, when SaveAppointment parses it.
            if (idGym == 0 || idGym.ToString() == string.Empty || idBranch == 0 || idBranch.ToString() == string.Empty || string.IsNullOrEmpty(idClient) || string.IsNullOrEmpty(professionalId) || string.IsNullOrEmpty(date) || string.IsNullOrEmpty(startHour) || string.IsNullOrEmpty(endHour))
            {
                throw new Exception("Alguno de los datos enviados no es correcto, por lo tanto no se puede Reservar la Cita.");
            }
            /// Se valida el gimnasio, en caso de que el gimnasio no exista retorna una excepción.
            if (gimBLL.ValidateGym(idGym))
            {
                /// Se valida que la sucursal pertenezca al gimnasio, en caso contrario retorna una excepción.
                if (branchBLL.ValidateBranch(idGym, idBranch))
                {
                    /// Se valida que el cliente pertenezca al gimnasio, en caso contrario retorna una excepción.
                    if (clientBLL.ValidateClient(idClient, idGym))
                    {
                        /// Se valida que el profesional de la salud pertenezca al gimnasio, en caso contrario retorna una excepción.
                        if (employeeBLL.ValidateEmployee(professionalId, idGym))
                        {
                            #region Validacion del Plan del cliente
                            // Same plan rule as in LoadProfessional, applied only after gym,
                            // branch, client and professional are confirmed to belong together.
                            userPlanActual = planUsuarioBLL.GetPlanActualDelCliente(idClient, idGym);
                            #region Validacion si se genero Pre-Facturacion
                            if (userPlanActual == null && dataPreInvoice == null)
                            {
                                throw new Exception("Usted no tiene plan vigente, por lo tanto no se puede Reservar la Cita.");
                            }
                            else
                            {
                                if (userPlanActual != null)
                                {
                                    if (!ValidateStepSix(idGym, idClient))
                                    {
                                        throw new Exception("Usted no tiene plan vigente, por lo tanto no se puede Reservar la Cita.");
                                    }
                                }
                            }
                            #endregion
                            #endregion
                            #region Metodos
                            // SaveAppointment returns true on success and throws on every failure
                            // it detects.
                            if (SaveAppointment(idGym, idBranch, idClient, professionalId, date, startHour, endHour))
                            {
                                // The new appointment is read back as the client's latest pending
                                // one at this gym and branch, and the first row supplies the date
                                // and doctor name for the email.
                                dtb = appointmentBLL.ConsultarUltimaCitaPendienteAR(idClient, idGym, idBranch);
                                if (dtb == null || !(dtb.Rows.Count > 0))
                                {
                                    //No Guardo la cita, retorna excepcion
                                    throw new Exception("Su Cita Médica no fue reservada, por favor intente reservar nuevamente.");
                                }
                                //Obtener la información de la Cita Médica Reservada para construir el mensaje.
                                DateTime fechaCita = Convert.ToDateTime(dtb.Rows[0]["FechaCita"]);
                                string horaInicioCita = dtb.Rows[0]["HoraIncioCita"].ToString();
                                string horaFinCita = dtb.Rows[0]["HoraFinCita"].ToString();
                                string medicoNombre = dtb.Rows[0]["NombresMedico"].ToString();

                                client = clientBLL.GetClienteByIdentificacionYGym(idClient, idGym);
                                // Joins the first names and both surnames with spaces; a null
                                // surname becomes an empty segment between the spaces.
                                string nombreCli = client.cli_nombres + " " + client.cli_primer_apellido + " " + client.cli_segundo_apellido;
                                string gym = "";
                                GimnasioBll gimBll = new GimnasioBll();
                                gim_gimnasio gims = new gim_gimnasio();
                                gims = gimBll.GetGymById(idGym);
                                // The gym name stays empty when the gym or its name is missing,
                                // and the subject then starts with " - Cita Médica Reservada".
                                if (gims != null)
                                    if (gims.gim_nombre_gimnasio != null)
                                        gym = gims.gim_nombre_gimnasio.Trim();
                                // Clients who are not high risk, including those with a null flag,
                                // get the standard email; high-risk clients get a variant that
                                // also includes noIntentos.
                                if (client.cli_altoRiesgo == null || !Convert.ToBoolean(client.cli_altoRiesgo))
                                {
                                    // The email goes to cli_mail through the gym's sending
                                    // routine, with a body built from the client's name, mail,
                                    // doctor and appointment date.
                                    email.Enviar_Correo_Desde_Gimnasio(idGym, client.cli_mail, gym + " - Cita Médica Reservada ", email.Cuerpo_Correo_ReservaCita(nombreCli, client.cli_mail, medicoNombre, fechaCita, idGym));
                                }
                                else
                                {
                                    gim_configuracion_ingreso configuracion = bllConfig.GetConfiguracion(idGym);
                                    int noIntentos = 0;
                                    if (configuracion != null)
                                    {
                                        // noIntentos comes from intentradas_sincita_bloqueoing and
                                        // stays 0 when the gym has no entry configuration.
                                        noIntentos = Convert.ToInt32(configuracion.intentradas_sincita_bloqueoing);
                                    }
                                    email.Enviar_Correo_Desde_Gimnasio(idGym, client.cli_mail, gym + " - Cita Médica Reservada ", email.Cuerpo_Correo_ReservaCitaAltoRiesgo(nombreCli, client.cli_mail, medicoNombre, fechaCita, noIntentos, idGym));
                                }
                                gymInfo = gimBLL.GetGymById(idGym);
                                // The result is the gym's gim_PaginaRedirectInicio value converted
                                // to a string.
                                return gymInfo.gim_PaginaRedirectInicio.ToString();
                            }
                            else
                            {
                                //No Guardo la cita, retorna excepcion
                                throw new Exception("Su Cita Médica no fue reservada, por favor intente reservar nuevamente.");
                            }
                            #endregion
                        }
                        else
                        {
                            throw new Exception("El Médico Especialista seleccionado no existe en este gimnasio, por lo tanto no se puede Reservar la Cita.");
                        }
                    }
                    else
                    {
                        throw new Exception("El cliente no existe en este gimnasio, por lo tanto no se puede Reservar la Cita.");
                    }
                }
                else
                {
                    throw new Exception("La sucursal enviada no existe para este gimnasio, por lo tanto no se puede Reservar la Cita.");
                }
            }
            else
            {
                throw new Exception("El gimnasio enviado no existe, por lo tanto no se puede Reservar la Cita.");
            }
            #endregion
        }
        #endregion

        #region Pre-Invoice

        [WebMethod]
        public static int ValidatePreInvoice(int gymId, string clientId)
        {
            // Returns the pre-invoice's branchId, or 0 when the client has none, which matches the
            // 0-means-no-branch convention of the methods above.
            PreInvoiceBLL dataPreInvoiceBLL = new PreInvoiceBLL(gymId);
            PreInvoice dataPreInvoice = new PreInvoice();
            int intBranch = 0;
            dataPreInvoice = dataPreInvoiceBLL.GetPreInvoice(gymId, clientId);

            if (dataPreInvoice != null)
            {
                intBranch = dataPreInvoice.branchId;
            }
            return intBranch;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Valida que el cliente haya completado el paso seis del registro
        /// </summary>
        /// <param name="idGym"></param>
        /// <param name="idClient"></param>
        /// <returns></returns>
        private static bool ValidateStepSix(int idGym, string idClient)
        {
            // Scans every registration step and reports whether any has step number 6; the order
            // of steps and duplicates do not matter.
            bool result = false;
            PasosRegistroBll stepRegistroBLL = new PasosRegistroBll();
            List<gim_Pasos_Registro> lstSteps = new List<gim_Pasos_Registro>();
            lstSteps = stepRegistroBLL.GetStepsUser(idGym, idClient);
            // An empty or null step list is treated as an error rather than as false, so callers
            // get a query-failure message instead of the no-plan message.
            if (lstSteps == null || !(lstSteps.Count > 0))
            {
                //No hay registros de Pasos, retorna excepcion
                throw new Exception("Se presentó un error al consultar los pasos del cliente, por favor vuelva a intentarlo más tarde.");
            }
            foreach (gim_Pasos_Registro item in lstSteps)
            {
                if (item.pr_int_Numero_Paso == 6)
                {
                    result = true;
                }
            }
            if (result)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Guarda la cita del cliente (Agendamiento)
        /// </summary>
        /// <param name="idGym"></param>
        /// <param name="idBranch"></param>
        /// <param name="idClient"></param>
        /// <param name="professionalId"></param>
        /// <param name="date"></param>
        /// <param name="startHour"></param>
        /// <param name="endHour"></param>
        /// <returns></returns>
        private static bool SaveAppointment(int idGym, int idBranch, string idClient, string professionalId, string date, string startHour, string endHour)
        {
            // TimeSpan.Parse accepts text such as 09:30 or 09:30:00; anything else throws a
            // FormatException before any data access.
            TimeSpan start = TimeSpan.Parse(startHour);
            TimeSpan end = TimeSpan.Parse(endHour);

            DateTime fecha = Convert.ToDateTime(date);

            List<tblCitas> lstAppointment = new List<tblCitas>();
            CitasBll appointmentBLL = new CitasBll(idGym);
            tblCitas appointment = new tblCitas();
            GimnasioBll bllGym = new GimnasioBll();
            gim_gimnasio dbGym = new gim_gimnasio();

            // Compares against today at midnight, so any time today passes and only earlier days
            // are rejected; the hour itself is not checked against the current time.
            if (fecha < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
            {
                throw new Exception("La fecha y hora seleccionada para la cita ya pasó, por lo tanto no se puede Reservar la Cita.");
            }

            // Conflicts are checked only against this professional's pending appointments at this
            // gym and branch.
            lstAppointment = appointmentBLL.GetPendingAppointmentByProfessional(idGym, idBranch, professionalId);
            if (lstAppointment != null && lstAppointment.Count > 0)
            {
                foreach (tblCitas item in lstAppointment)
                {
                    DateTime dateCita = item.datFechaCita;

                    // Stored start and end times are converted to text and parsed back, which
                    // yields TimeSpan values that can be compared with start and end.
                    TimeSpan hourStartDate = TimeSpan.Parse(item.timHoraInicialCita.ToString());
                    TimeSpan hourEndtDate = TimeSpan.Parse(item.timHoraFinalCita.ToString());

                    // Same-day slots are tested as half-open intervals: against an existing
                    // 09:00-10:00, a new 10:00-11:00 passes because 10:00 < 10:00 is false, while
                    // a new 09:30-10:30 throws because 09:30 < 10:00 and 10:30 > 09:00.
                    if (fecha == Convert.ToDateTime(item.datFechaCita.ToShortDateString()))
                    {
                        if (start < hourEndtDate && end > hourStartDate)
                        {
                            throw new Exception("Ya existe una cita reservada en este horario y se cruzaría con otra. Por favor elija otra cita.");
                        };
                    }

                    //Aca se valida los dias y las horas (para que no coincida)
                    if (dateCita == fecha.Date && hourStartDate == start)
                    {
                        throw new Exception("La cita ya se encuentra reservada, por favor elige otra.");
                    }

                    DateTime fechaValidar;
                    // Only appointments whose patient is this client reach the own-booking check
                    // below.
                    if (idClient == item.strIdentificacionPaciente)
                    {
                        bool config = false;
                        dbGym = bllGym.GetGymById(idGym);
                        if (dbGym != null)
                        {
                            // A null gim_bitPermitirReservaConVencidaSinAsistir counts as false.
                            config = dbGym.gim_bitPermitirReservaConVencidaSinAsistir != null && Convert.ToBoolean(dbGym.gim_bitPermitirReservaConVencidaSinAsistir);
                        }
                        // With the flag set, only the client's appointments that start now or
                        // later block a new booking; otherwise fechaValidar is DateTime.MinValue,
                        // so any of them blocks, however old.
                        if (config)
                        {
                            fechaValidar = DateTime.Now;
                        }
                        else
                        {
                            fechaValidar = DateTime.MinValue;
                        }

                        // Rebuilds the existing appointment's start as the date text plus the time
                        // text, for example that day at 14:30, parsed with the current culture.
                        DateTime fecha_cita = Convert.ToDateTime(dateCita.ToShortDateString() + " " + hourStartDate.ToString());

                        if (fecha_cita >= fechaValidar)
                        {
                            // Attended or cancelled appointments never block, even when they fall
                            // after fechaValidar.
                            if (!item.bitAtendida && !item.bitCancelada)
                            {
                                TimeSpan ts = TimeSpan.Parse(item.timHoraInicialCita.ToString());
                                DateTime date2 = DateTime.Today.Add(ts);
                                // The 12-hour format with the culture's AM/PM designator turns
                                // 14:30 into 02:30 followed by the PM designator.
                                string horaIni = date2.ToString("hh:mm tt");

                                TimeSpan ts2 = TimeSpan.Parse(item.timHoraFinalCita.ToString());
                                DateTime date3 = DateTime.Today.Add(ts2);
                                string horaFin = date3.ToString("hh:mm tt");

                                throw new Exception("Usted ya posee una reserva para el día " + item.datFechaCita.ToShortDateString() + " desde las " + horaIni + " hasta las " + horaFin + ".");
                            }
                        }
                    }
                }
            }
            // After the checks in memory, the data layer counts this professional's appointments
            // on that date with the same start time, and any positive count rejects the booking.
            int sameAppointment = appointmentBLL.ValidarCitasProfesionalAR(professionalId, fecha, start, idGym, idBranch);
            if (sameAppointment > 0)
            {
                throw new Exception("Ya existe una cita reservada para este día a esta hora. Por favor selecciona otra.");
            }
            // The record is filled only after every conflict check passes, and both flags start
            // false, the state the own-booking check above treats as blocking.
            appointment.bitAtendida = false;
            appointment.bitCancelada = false;
            appointment.datFechaCita = fecha;
            appointment.timHoraInicialCita = start;
            appointment.timHoraFinalCita = end;
            appointment.intEmpresa = idGym;
            appointment.intIdSucursal = idBranch;
            appointment.strIdentificacionEmpleado = professionalId;
            appointment.strIdentificacionPaciente = idClient;
            // datFechaCreacion is today's date with no time part, and strUsuarioCreacion is set to
            // the professional's identification, not the client's.
            appointment.datFechaCreacion = DateTime.Today;
            appointment.strUsuarioCreacion = professionalId;
            // A false result from the save is turned into an exception, so this method never
            // returns false.
            if (appointmentBLL.GuardarCitaListadoAR(appointment))
            {
                return true;
            }
            else
            {
                throw new Exception("Ocurrió un error al reservar su cita. Por favor intente nuevamente.");
            }
        }
        #endregion
    }
}
