/*
 * Reads and changes medical appointments (tblCitas) and, for counts and consultation details,
 * consultations (tblConsulta) through a LINQ to SQL data context, and returns entities, lists or
 * DataTables. The data-access methods each open a fresh context through instanciaOBJCn, which
 * picks the constructor from the gym code given to CitasBll, and read their rows before that
 * context is disposed. Bookings go through the spReservarCitaMedica stored procedure, where a
 * result of 0 means the slot is taken. reservarCitaApi chains the client checks, a
 * pending-appointment check through consultarCitaPendiente5 and insertarCitaAPI, and reports each
 * failure as a short code string. Updates load a row by key and gym, change one flag and call
 * SubmitChanges; some of them record before and after JSON images through MovementsBll. Several
 * pending-appointment lookups read a per-gym setting that lets an overdue, unattended appointment
 * stop counting as pending.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class CitasBll
    {
        /// <summary>
        /// Gym code used only to choose how instanciaOBJCn builds the data context, where 0 selects
        /// the parameterless constructor. The query filters use the gym parameter each method
        /// receives, not this field.
        /// </summary>
        int _cdgimnasio = 0;

        /// <summary>
        /// Leaves the gym code at 0, so every context comes from the parameterless
        /// AbstractEntityDataContext constructor.
        /// </summary>
        public CitasBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Keeps the gym code so later contexts are built with it; passing 0 behaves like the
        /// parameterless constructor.
        /// </summary>
        public CitasBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns a new context on every call. Each caller owns it and disposes it with a using
        /// block, so a context is never shared between methods or between calls.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        /// <summary>
        /// Returns all non-cancelled appointments of the gym as a DataTable named "Citas". The
        /// where clause is translated to SQL before AsEnumerable, and the rows are read only when
        /// LINQToDataTable enumerates the query. That enumeration has to happen inside the using
        /// block, while the context is still open.
        /// </summary>
        public System.Data.DataTable consultarCitas(int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = (from cita in _dbo.tblCitas
                             where cita.intEmpresa == cdgimnasio && cita.bitCancelada != true
                             select cita).AsEnumerable();
                System.Data.DataTable dtbReturn = new System.Data.DataTable();
                FuncionesGenerales f1 = new FuncionesGenerales();
                // LINQToDataTable builds the table from the query's element properties, and its
                // result replaces the empty DataTable created above.
                dtbReturn = f1.LINQToDataTable(query);
                dtbReturn.TableName = "Citas";
                return dtbReturn;
            }
        }

        /// <summary>
        /// Same shape as consultarCitas, limited to one branch, to the state "Bloqueado" and to
        /// dates from today on. Only the date parts are compared, so a block set for earlier today
        /// still counts.
        /// </summary>
        public System.Data.DataTable consultarCitasBloqueadas(int cdgimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = (from cita in _dbo.tblCitas
                             where cita.intEmpresa == cdgimnasio && cita.bitCancelada != true && cita.strEstado == "Bloqueado" && cita.datFechaCita.Date >= DateTime.Now.Date && cita.intIdSucursal == idSucursal
                             select cita).AsEnumerable();
                System.Data.DataTable dtbReturn = new System.Data.DataTable();
                FuncionesGenerales f1 = new FuncionesGenerales();
                dtbReturn = f1.LINQToDataTable(query);
                dtbReturn.TableName = "Citas";
                return dtbReturn;
            }
        }


        /// <summary>
        /// Counts the appointments of the agenda's professional that would fall inside the agenda's
        /// validity and hours and are neither cancelled nor attended. The agenda is inner-joined to
        /// its professional assignments, so an agenda with no assignment row is handled like a
        /// missing one.
        /// </summary>
        public int ConsultarCitasParaEliminar(int cdgimnasio, int intAgenda)
        {

            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {

                var q1 = from Agenda in _dbo.tblAgenda
                         join AgeP in _dbo.tblAgendaProfesional on Agenda.intPkAgenda equals AgeP.intFkAgenda
                         where Agenda.intPkAgenda == intAgenda
                         select new { Agenda.datFechaInicialVigencia, Agenda.datFechaFinalVigencia, Agenda.timHoraInicial, Agenda.timHoraFinal, AgeP.strIdentificacionEmpleado };

                //obtenemos el agendamiento
                var queryAgenda = q1.Select(w => new
                {
                    w.strIdentificacionEmpleado,
                    w.datFechaInicialVigencia,
                    w.datFechaFinalVigencia,
                    w.timHoraInicial,
                    w.timHoraFinal
                }).ToList();

                // Only the first joined row is used. When one agenda has several professionals,
                // the count covers whichever of them is returned first.
                if (queryAgenda.Count() > 0)
                {
                    //obtener citas en el rango que afecta
                    var queryCitas = (from cita in _dbo.tblCitas
                                      where (cita.intEmpresa == cdgimnasio && cita.bitCancelada != true && cita.bitAtendida != true && cita.strIdentificacionEmpleado == queryAgenda[0].strIdentificacionEmpleado && cita.datFechaCita >= DateTime.Now && 
                                        (cita.datFechaCita >= queryAgenda[0].datFechaInicialVigencia && cita.datFechaCita <= queryAgenda[0].datFechaFinalVigencia) &&
                                        (cita.timHoraInicialCita >= queryAgenda[0].timHoraInicial && cita.timHoraFinalCita <= queryAgenda[0].timHoraFinal))
                                      select cita).AsEnumerable().ToList();
                    // An appointment counts only when both its hours sit inside the agenda's
                    // hours. With an agenda of 08:00–12:00, an appointment from 11:30 to 12:30 is
                    // left out because its end passes 12:00, while one from 09:00 to 09:30 counts.
                    // Both validity dates are inclusive bounds.
                    int cont = queryCitas.Count();

                    return cont;
                }
                else
                {
                    // Reached when the agenda key matches no agenda that has a professional
                    // assignment.
                    throw new Exception("No existe el plan");
                }
            }
        }

        /// <summary>
        /// Counts the patient's consultations in tblConsulta, not their appointments, for the gym.
        /// The identification argument is trimmed before the comparison; the stored value is
        /// compared as it is.
        /// </summary>
        public int obtenerCantidadCitasPaciente(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var consultas = _dbo.tblConsulta.Where(consulta => consulta.intEmpresa == cdgimnasio && consulta.strIdentificacionPaciente
                == identificacion.Trim());

                // Distinct on the primary key leaves one row per consultation, so the count equals
                // the number of matching consultations.
                var q = consultas.Select(consultaDist => new
                {
                    consultaDist.intPkConsulta
                }).Distinct();

                var cita = q.Count();
                return cita;
            }
        }

        /// <summary>
        /// Lists the professional's appointments at the branch that are neither attended nor
        /// cancelled, newest date first. The join with gim_empleados keeps only appointments whose
        /// professional identification exists in that table.
        /// </summary>
        public List<tblCitas> GetPendingAppointmentByProfessional(int idGym, int idBranch, string professionalId)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                List<tblCitas> pendingAppointment = new List<tblCitas>();

                var query = from cita in _dbo.tblCitas
                            join prof in _dbo.gim_empleados 
                            on cita.strIdentificacionEmpleado equals prof.emp_identifi
                            where cita.intIdSucursal == idBranch && cita.intEmpresa == idGym && Convert.ToBoolean(cita.bitAtendida) == false && Convert.ToBoolean(cita.bitCancelada) == false && prof.emp_identifi == professionalId
                            orderby cita.datFechaCita descending
                            select cita;

                pendingAppointment = query.ToList();

                return pendingAppointment;
            }
        }

        /// <summary>
        /// Returns the patient's latest-dated appointment in the gym that is neither attended nor
        /// cancelled, or null when there is none. Past dates are not excluded, so an old unattended
        /// appointment can be the result.
        /// </summary>
        public tblCitas consultarCitaPendiente(int cdgimnasion, string idPaciente)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {

                // Descending date order followed by FirstOrDefault picks the latest date; no
                // second sort key is given for appointments on the same date.
                var query = (from cita in _dbo.tblCitas
                             orderby cita.datFechaCita descending
                             where (cita.bitAtendida == false && cita.bitCancelada == false && cita.intEmpresa == cdgimnasion && cita.strIdentificacionPaciente == idPaciente)
                             select cita).FirstOrDefault();

                return query;
            }
        }

        /// <summary>
        /// Like consultarCitaPendiente, limited to one professional and to appointments dated
        /// today, comparing only the date parts.
        /// </summary>
        public tblCitas consultarCitaPendiente3(int cdgimnasion, string idPaciente, string idEmpleado)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {

                var query = (from cita in _dbo.tblCitas
                             orderby cita.datFechaCita descending
                             where (cita.bitAtendida == false && cita.bitCancelada == false && cita.intEmpresa == cdgimnasion && cita.strIdentificacionEmpleado == idEmpleado && cita.strIdentificacionPaciente == idPaciente && cita.datFechaCita.Date == DateTime.Now.Date)
                             select cita).FirstOrDefault();

                return query;
            }
        }

        /// <summary>
        /// Returns the patient's latest-dated pending appointment. When the gym allows booking
        /// despite an overdue unattended appointment, an appointment whose start has already passed
        /// is dropped and null comes back, so it no longer blocks a new booking. With that setting
        /// off, the appointment is returned whatever its date.
        /// </summary>
        public tblCitas consultarCitaPendiente2(int cdgimnasion, string idPaciente)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                //Agregado para verificar si tiene o no acceso a 
                //acceder a reserva de citas aunque esta vencida y no haya asistido
                tblCitas query = _dbo.tblCitas.OrderByDescending(cita => cita.datFechaCita)
                                    .Where(w => w.bitAtendida == false && w.bitCancelada == false && w.intEmpresa == cdgimnasion &&
                                    w.strIdentificacionPaciente == idPaciente).FirstOrDefault();

                bool PermiteReservaConVencidaSinAsistir = false;
                // The setting is read through GimnasiosBll on each call, and a gym with no data
                // row counts as false.
                PermiteReservaConVencidaSinAsistir = this.PermiteReservaConVencidaSinAsistir(cdgimnasion);

                if (PermiteReservaConVencidaSinAsistir)
                {
                    if (query != null)
                    {
                        // The start moment is rebuilt by formatting the date with
                        // ToShortDateString, appending the start hour and parsing the text back.
                        // The current time is built the same way with the current culture, so the
                        // two sides compare consistently. Example: an appointment yesterday at
                        // 09:00 is earlier than now and is dropped; one today at 18:00, checked at
                        // 10:00, is kept.
                        if (Convert.ToDateTime(query.datFechaCita.ToShortDateString() + " " + query.timHoraInicialCita.ToString()) < Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + DateTime.Now.TimeOfDay.ToString()))
                        {
                            query = null;
                        }
                    }
                }

                return query;
            }
        }

        /// <summary>
        /// Looks for a pending appointment of the patient with a professional of the given
        /// specialty, latest date first. If none is found, or the overdue rule of
        /// consultarCitaPendiente2 drops the one found, a second lookup returns any pending
        /// appointment of the patient on dateCita whose interval covers horaCita, whatever the
        /// specialty.
        /// </summary>
        public tblCitas consultarCitaPendiente4(int cdgimnasion, string idPaciente, int intEspecialidad, DateTime dateCita, TimeSpan horaCita)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = (from cita in _dbo.tblCitas
                             join speciality in _dbo.tblEspecialidadEmpleado on cita.strIdentificacionEmpleado equals speciality.strIdentificacionEmpleado
                             orderby cita.datFechaCita descending
                             where (cita.bitAtendida == false && cita.bitCancelada == false && cita.strIdentificacionPaciente == idPaciente && cita.intEmpresa == cdgimnasion && speciality.intEmpresa == cdgimnasion && speciality.intFkEspecialidad == intEspecialidad)
                             select cita).FirstOrDefault();

                //Agregado para verificar si tiene o no acceso a 
                //acceder a reserva de citas aunque esta vencida y no haya asistido
                bool PermiteReservaConVencidaSinAsistir = false;
                // The overdue rule applies only to the first lookup's result; the fallback below
                // is returned without it.
                PermiteReservaConVencidaSinAsistir = this.PermiteReservaConVencidaSinAsistir(cdgimnasion);

                if (PermiteReservaConVencidaSinAsistir)
                {
                    if (query != null)
                    {
                        if (Convert.ToDateTime(query.datFechaCita.ToShortDateString() + " " + query.timHoraInicialCita.ToString()) < Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + DateTime.Now.TimeOfDay.ToString()))
                        {
                            query = null;
                        }
                    }
                }

                // The fallback keeps appointments with start <= horaCita < end on the same
                // calendar day. For 10:15, an appointment from 10:00 to 10:30 matches, but one
                // from 09:30 to 10:15 does not, because its end must be later than the hour. The
                // specialty join still requires the professional to have some specialty row in the
                // gym.
                if (query == null)
                {
                    query = (from cita in _dbo.tblCitas
                             join speciality in _dbo.tblEspecialidadEmpleado on cita.strIdentificacionEmpleado equals speciality.strIdentificacionEmpleado
                             orderby cita.datFechaCita descending
                             where (cita.bitAtendida == false && cita.bitCancelada == false && cita.strIdentificacionPaciente == idPaciente && cita.intEmpresa == cdgimnasion && speciality.intEmpresa == cdgimnasion && cita.timHoraInicialCita <= horaCita && cita.timHoraFinalCita > horaCita && cita.datFechaCita.Date == dateCita.Date)
                             select cita).FirstOrDefault();
                }

                return query;
            }
        }

        /// <summary>
        /// reservarCitaApi uses this to refuse a second booking. The first lookup wants a pending
        /// appointment of the patient with a professional of the given specialty, dated on or after
        /// dateCita; its end-hour test leaves out an appointment that ends exactly at horaCita. The
        /// overdue rule and the same-day fallback then work as in consultarCitaPendiente4.
        /// </summary>
        public tblCitas consultarCitaPendiente5(int cdgimnasion, string idPaciente, int intEspecialidad, DateTime dateCita, TimeSpan horaCita)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = (from cita in _dbo.tblCitas
                             join speciality in _dbo.tblEspecialidadEmpleado on cita.strIdentificacionEmpleado equals speciality.strIdentificacionEmpleado
                             orderby cita.datFechaCita descending
                             where (cita.bitAtendida == false && cita.bitCancelada == false && (cita.timHoraInicialCita <= horaCita || cita.timHoraInicialCita > horaCita) && (cita.timHoraFinalCita < horaCita || cita.timHoraFinalCita > horaCita) && (cita.datFechaCita.Date >= dateCita.Date || cita.datFechaCita.Date > dateCita.Date) && cita.strIdentificacionPaciente == idPaciente && cita.intEmpresa == cdgimnasion && speciality.intEmpresa == cdgimnasion && speciality.intFkEspecialidad == intEspecialidad)
                             select cita).FirstOrDefault();

                //Agregado para verificar si tiene o no acceso a 
                //acceder a reserva de citas aunque esta vencida y no haya asistido
                bool PermiteReservaConVencidaSinAsistir = false;
                // The setting is read after the first lookup so that an overdue appointment found
                // there can be cleared before the fallback runs.
                PermiteReservaConVencidaSinAsistir = this.PermiteReservaConVencidaSinAsistir(cdgimnasion);

                if (PermiteReservaConVencidaSinAsistir)
                {
                    if (query != null)
                    {
                        if (Convert.ToDateTime(query.datFechaCita.ToShortDateString() + " " + query.timHoraInicialCita.ToString()) < Convert.ToDateTime(DateTime.Now.ToShortDateString() + " " + DateTime.Now.TimeOfDay.ToString()))
                        {
                            query = null;
                        }
                    }
                }

                // The fallback finds an appointment on dateCita that covers horaCita in any
                // specialty. A booking at an hour the patient already has taken is therefore
                // caught even when that appointment is in another specialty.
                if (query == null)
                {
                    query = (from cita in _dbo.tblCitas
                             join speciality in _dbo.tblEspecialidadEmpleado on cita.strIdentificacionEmpleado equals speciality.strIdentificacionEmpleado
                             orderby cita.datFechaCita descending
                             where (cita.bitAtendida == false && cita.bitCancelada == false && cita.strIdentificacionPaciente == idPaciente && cita.intEmpresa == cdgimnasion && speciality.intEmpresa == cdgimnasion && cita.timHoraInicialCita <= horaCita && cita.timHoraFinalCita > horaCita && cita.datFechaCita.Date == dateCita.Date)
                             select cita).FirstOrDefault();
                }

                return query;
            }
        }

        /// <summary>
        /// Returns the professional's appointments in the gym that are neither cancelled nor
        /// attended, on any date, as a DataTable named "CitasPendientesProfesional".
        /// </summary>
        public System.Data.DataTable consultarCitasPendientesDelProfesional(int cdgimnasio, string idEmpleado)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = (from cita in _dbo.tblCitas
                             where cita.intEmpresa == cdgimnasio && cita.strIdentificacionEmpleado == idEmpleado && cita.bitCancelada == false && cita.bitAtendida == false
                                select cita).AsEnumerable();
                System.Data.DataTable dtbReturn = new System.Data.DataTable();
                FuncionesGenerales f1 = new FuncionesGenerales();
                dtbReturn = f1.LINQToDataTable(query);
                dtbReturn.TableName = "CitasPendientesProfesional";
                return dtbReturn;
            }
        }

        /// <summary>
        /// Returns 1 when the professional already has a pending appointment at the branch that
        /// starts exactly at horaInicial on fecha, and 0 otherwise. fecha is compared whole, time
        /// part included, and the professional identification is trimmed first.
        /// </summary>
        public short ValidarCitasProfesionalAR(string IdProfesional, DateTime fecha, TimeSpan horaInicial, int idEmpresa, int idSucursal)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = (from cita in _dbo.tblCitas
                             orderby cita.datFechaCita descending
                             where (cita.strIdentificacionEmpleado == IdProfesional.Trim() && cita.datFechaCita == fecha &&
                             cita.timHoraInicialCita == horaInicial && cita.intIdSucursal == idSucursal && cita.intEmpresa == idEmpresa &&
                             Convert.ToBoolean(cita.bitAtendida) == false && Convert.ToBoolean(cita.bitCancelada) == false)
                             select new { idCita = cita.intPkCita }).AsEnumerable();

                // Count() is what runs the query; any matching row gives 1.
                if (query == null || query.Count() == 0) { return 0; }
                else { return 1; }


            }
        }

        /// <summary>
        /// Looks an appointment up by key and gym, whatever its flags; returns null when it is
        /// absent.
        /// </summary>
        public tblCitas consultarCita(int idCita, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                return _dbo.tblCitas.FirstOrDefault(x => x.intPkCita == idCita && x.intEmpresa == cdgimnasio);
            }
        }

        /// <summary>
        /// Returns the patient's appointments at the branch that start after now and are not
        /// attended, joined to the professional for the name, highest appointment key first, in a
        /// DataTable named "UltimaCita". Every matching row comes back, not only the first.
        /// </summary>
        public DataTable ConsultarUltimaCitaPendienteAR(string idPaciente, int idEmpresa, int idSucursal)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = from cita in _dbo.tblCitas
                            join prof in _dbo.gim_empleados
                            on cita.strIdentificacionEmpleado equals prof.emp_identifi
                            where cita.strIdentificacionPaciente == idPaciente.ToString() && cita.intIdSucursal == idSucursal &&
                                cita.intEmpresa == idEmpresa && cita.bitAtendida == false && Convert.ToDateTime(cita.datFechaCita) + cita.timHoraInicialCita > DateTime.Now
                            orderby cita.intPkCita descending
                            select new
                            {
                                // Adding the start hour to the date gives the start moment: a date
                                // at midnight plus 09:30 gives 09:30 on that day. The same sum in
                                // the where clause decides whether the appointment is still ahead.
                                // The doctor's name joins the first name and both surnames with
                                // spaces.
                                FechaCita = Convert.ToDateTime(cita.datFechaCita) + cita.timHoraInicialCita,
                                HoraIncioCita = cita.timHoraInicialCita,
                                HoraFinCita = cita.timHoraFinalCita,
                                NombresMedico = prof.emp_nombre + " " + prof.emp_primer_apellido + " " + prof.emp_segundo_apellido,
                                IdProfesional = prof.emp_identifi
                            };

                var cantidad = query.Count();

                // ToList reads the rows while the context is open, and LINQToDataTable then builds
                // the columns from the anonymous type.
                var enumerableCitas = query.ToList();
                DataTable dtbReturn = new DataTable();
                FuncionesGenerales f1 = new FuncionesGenerales();
                dtbReturn = f1.LINQToDataTable(enumerableCitas);
                dtbReturn.TableName = "UltimaCita";
                return dtbReturn;
            }
        }

        /// <summary>
        /// Consulta las citas en estado agendado de un cliente para un profesional
        /// </summary>
        /// <param name="idClient"></param> 
        /// <param name="idProfessional"></param> 
        /// <param name="cdgimnasio"></param> 
        /// <returns>Lista de citas</returns> 
        public List<eAppointmentMedical> getAppointmentMedicalByProfessionalAndClient(string idClient, string idProfessional, int cdgimnasio)
        {
            // Lists only active, pending appointments dated today or later. The date is formatted
            // by getDateTimeyyyyMMdd with "/", and the hours by getTimeSpanHHMM, so a 14:05 start
            // becomes "02:05 PM".
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                //consultamos la cita 
                var query = _dbo.tblCitas.Where(appointment => appointment.bitActivo == true && appointment.intEmpresa == cdgimnasio && appointment.strIdentificacionEmpleado == idProfessional
                                                && appointment.strIdentificacionPaciente == idClient && appointment.datFechaCita.Date >= DateTime.Now.Date
                                                && appointment.bitAtendida == false && appointment.bitCancelada == false).Select(appointment => new eAppointmentMedical
                                                {
                                                    date = getDateTimeyyyyMMdd(appointment.datFechaCita, "/"),
                                                    endTime = getTimeSpanHHMM(appointment.timHoraFinalCita),
                                                    id = appointment.intPkCita,
                                                    startTime = getTimeSpanHHMM(appointment.timHoraInicialCita)
                                                }).ToList();

                return query;
            }

        }

        /// <summary>
        /// Returns the appointment with this key and gym only while it is pending and dated today
        /// or later; otherwise null.
        /// </summary>
        public tblCitas getDataAppointmentByIdAndGym1(int idAppointment, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = _dbo.tblCitas.Where(c => c.intEmpresa == cdgimnasio && c.intPkCita == idAppointment 
                                                && c.bitAtendida == false && c.bitCancelada == false
                                                && c.datFechaCita.Date >= DateTime.Now.Date).FirstOrDefault();

                return query;
            }
        }

        /// <summary>
        /// Same test as getDataAppointmentByIdAndGym1 without the gym filter, so the key alone
        /// picks the row.
        /// </summary>
        public tblCitas getDataAppointmentById(int idAppointment)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = _dbo.tblCitas.Where(c => c.intPkCita == idAppointment 
                                                && c.bitAtendida == false && c.bitCancelada == false
                                                && c.datFechaCita.Date >= DateTime.Now.Date).FirstOrDefault();

                return query;
            }
        }

        /// <summary>
        /// Formats a time of day on a 12-hour clock, with a two-digit hour, the minutes and AM or
        /// PM. Traces: 00:07 gives "12:07 AM", 09:30 gives "09:30 AM", 12:00 gives "12:00 PM", and
        /// 13:45 gives "01:45 PM". Only the Hours and Minutes components are read, so days and
        /// seconds are ignored.
        /// </summary>
        public string getTimeSpanHHMM(TimeSpan ts)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var hours = ts.Hours;
                var minutes = ts.Minutes;
                string meridian = "AM";
                string returnDT = "";

                // The midnight hour is shown as 12 with AM; the branches below handle noon and the
                // afternoon hours.
                if (hours == 0)
                    returnDT = "12:";
                else if (hours > 12)
                {
                    returnDT = (hours - 12).ToString().PadLeft(2, '0') + ":";
                    meridian = "PM";
                }
                else if (hours == 12)
                {
                    returnDT = "12:";
                    meridian = "PM";
                }
                else
                    returnDT = hours.ToString().PadLeft(2, '0') + ":";

                returnDT = returnDT + minutes.ToString().PadLeft(2, '0') + " " + meridian;

                return returnDT;

            }
        }

        /// <summary>
        /// Joins the year, month and day with the given separator, padding month and day to two
        /// digits. Month 3 and day 5 with "-" give the year followed by "-03-05"; a four-digit year
        /// is unchanged by its padding.
        /// </summary>
        public string getDateTimeyyyyMMdd(DateTime dt, string separator)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {

                return dt.Year.ToString().PadLeft(2, '0') + separator +
                        dt.Month.ToString().PadLeft(2, '0') + separator +
                        dt.Day.ToString().PadLeft(2, '0');
            }
        }

        public DataTable ConsultarCitasCliente(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext _dbContext = instanciaOBJCn())
            {
                string strConn = _dbContext.Connection.ConnectionString;
                using (SqlConnection myConnection = new SqlConnection(strConn))
                {
                    using (SqlCommand myCommand = new SqlCommand("spConsultarCitasCliente", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets the command run with no time limit.
                        myCommand.CommandTimeout = 0;
                        myCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        myCommand.Parameters.AddWithValue("@CC", identificacion);
                        DataTable dtbPr = new DataTable("XD");
                        SqlDataAdapter AdapterPr = new SqlDataAdapter(myCommand);
                        // Fill opens the connection itself when it is closed and closes it again
                        // afterwards.
                        AdapterPr.Fill(dtbPr);
                        myConnection.Close();
                        myConnection.Dispose();
                        // The table is renamed so that callers find it under the name "citas".
                        dtbPr.TableName = "citas";
                        return dtbPr;
                    }
                }
            }
        }

        /// <summary>
        /// Loads by key and gym with no state filter; returns null when absent.
        /// </summary>
        public tblCitas getDataAppointmentByIdgym(int idAppointment, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var query = _dbo.tblCitas.Where(c => c.intPkCita == idAppointment && c.intEmpresa == cdgimnasio).FirstOrDefault();

                return query;
            }
        }

        /// <summary>
        /// Books through spReservarCitaMedica with the state fixed to "Activo", ignoring the
        /// entity's own strEstado. A result of 0 means the slot is already booked. The exception
        /// then carries "022" in Data["codError"], the same key reservarCitaApi reads when it turns
        /// a failure into a code.
        /// </summary>
        public bool GuardarCitaListadoAR(tblCitas Cita)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                // The procedure's return is converted to int; only 0 counts as a refusal, and any
                // other value as success.
                int valor = Convert.ToInt32(_dbo.spReservarCitaMedica(
                    Cita.bitAtendida,
                    Cita.bitCancelada,
                    Cita.datFechaCita,
                    Cita.timHoraInicialCita,
                    Cita.timHoraFinalCita,
                    Cita.intEmpresa,
                    Cita.strIdentificacionPaciente,
                    Cita.strIdentificacionEmpleado,
                    Cita.intIdSucursal,
                    Cita.datFechaCreacion,
                    Cita.strUsuarioCreacion,
                    "Activo"));

                if (valor == 0)
                {
                    Exception excepcion = new Exception("Ya existe una cita reservada para está fecha y hora. Por favor elija otra.");
                    excepcion.Data["codError"] = "022";
                    throw excepcion;
                }
                return true;
            }
        }

        /// <summary>
        /// Books with the entity's own strEstado. On success it records an "I" movement on tblCitas
        /// labelled "Asignar cita", with an empty before image and the entity's JSON as the after
        /// image. A refused booking throws before anything is logged. Returns the procedure's
        /// value.
        /// </summary>
        public int insertarCita(tblCitas Cita)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                int valor = Convert.ToInt32(_dbo.spReservarCitaMedica(
                                Cita.bitAtendida,
                                Cita.bitCancelada,
                                Cita.datFechaCita,
                                Cita.timHoraInicialCita,
                                Cita.timHoraFinalCita,
                                Cita.intEmpresa,
                                Cita.strIdentificacionPaciente,
                                Cita.strIdentificacionEmpleado,
                                Cita.intIdSucursal,
                                Cita.datFechaCreacion,
                                Cita.strUsuarioCreacion,
                                Cita.strEstado));

                if (valor == 0)
                {
                    throw new Exception("Ya existe una cita reservada para está fecha y hora. Por favor elija otra.");
                }

                // MovementsBll is built for the appointment's gym, not for this instance's gym
                // code.
                MovementsBll mvBll = new MovementsBll(Cita.intEmpresa);
                ConvertEntityToJSON<tblCitas> convertEntityCita = new ConvertEntityToJSON<tblCitas>();
                String RegisterBefore = String.Empty;
                String RegisterAfter = convertEntityCita.GetJSONFromEntity(Cita);
                mvBll.InsertMovement("tblCitas", "Asignar cita", "I", Cita.intEmpresa, RegisterBefore, RegisterAfter);

                return valor;
            }
        }

        /// <summary>
        /// Same booking and refusal as insertarCita but with no movement record; the refusal
        /// message carries no code in Data.
        /// </summary>
        public int insertarCitaAPI(tblCitas Cita)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                int valor = Convert.ToInt32(_dbo.spReservarCitaMedica(
                                Cita.bitAtendida,
                                Cita.bitCancelada,
                                Cita.datFechaCita,
                                Cita.timHoraInicialCita,
                                Cita.timHoraFinalCita,
                                Cita.intEmpresa,
                                Cita.strIdentificacionPaciente,
                                Cita.strIdentificacionEmpleado,
                                Cita.intIdSucursal,
                                Cita.datFechaCreacion,
                                Cita.strUsuarioCreacion,
                                Cita.strEstado));

                if (valor == 0)
                {
                    throw new Exception("Ya existe una cita reservada para está fecha y hora. Por favor elija otra.");
                }

                return valor;
            }
        }

        /// <summary>
        /// Books an appointment for a client from the API and reports each failure as a code string
        /// in the exception message. The client must exist in the gym ("018"), must not be locked
        /// for non-attendance ("072"), must have strict patient information ("018"), and must have
        /// no pending appointment found by consultarCitaPendiente5 ("020"). Only then is the row
        /// inserted through insertarCitaAPI, and the method returns true.
        /// </summary>
        public bool reservarCitaApi(String Identificacion, int IdEmpresa, int IdSucursal, string IdProfesional, DateTime FechaCita, string pHoraInicio, string pHoraFin, int idEspecialidad)
        {
            try
            {
                // A new CitasBll for IdEmpresa does the insert, so its context uses that gym
                // whatever this instance was built with.
                CitasBll objCitas = new CitasBll(IdEmpresa);
                tblCitas entidadCitas = new tblCitas();

                ClientesBll objNegocio = new ClientesBll(IdEmpresa);
                gim_clientes entidad = new gim_clientes();
                entidad = objNegocio.GetClienteByIdentificacionYGym(Identificacion, IdEmpresa);
                // An unknown client stops the booking with the code "018" before any other check.
                if (entidad == null) throw new Exception("018");

                //debemos verificar si el paciente se encuentra bloqueado por no asistencia
                bool citavencida = false;
                int numcitasvencidas = 0;
                // A null lock flag is read as not locked; only an explicit true refuses the
                // booking, with "072".
                if (entidad.lockedByNotAttendance != null)
                {
                    citavencida = (bool)entidad.lockedByNotAttendance;
                    if (citavencida == true)
                    {
                        throw new Exception("072");
                    }
                }

                DataTable dtbExisten = new DataTable();
                dtbExisten = objNegocio.consultarInformacionPacienteEstricto(IdEmpresa, Identificacion);


                // An empty result from consultarInformacionPacienteEstricto is handled like an
                // unknown client, with the same code "018".
                if (dtbExisten.Rows.Count == 0) throw new Exception("018");

                // pHoraInicio is parsed with the current culture and only its time of day is kept,
                // so "10:30" gives 10:30, which becomes horaCita for the pending check.
                DateTime _horaini = Convert.ToDateTime(pHoraInicio);
                TimeSpan horaini = TimeSpan.Parse(_horaini.TimeOfDay.ToString());

                // Any appointment returned here, whether pending in the specialty or overlapping
                // at this hour, refuses the booking with "020".
                entidadCitas = consultarCitaPendiente5(IdEmpresa, Identificacion, idEspecialidad, FechaCita, horaini);

                if (entidadCitas != null)
                {
                    throw new Exception("020");
                }

                DateTime _fechaIni;
                DateTime _fechaFin;

                _fechaIni = Convert.ToDateTime(pHoraInicio);
                // The end string is parsed the same way, and only the time-of-day parts of both
                // values are stored on the appointment.
                _fechaFin = Convert.ToDateTime(pHoraFin);

                entidadCitas = new tblCitas();

                entidadCitas.strIdentificacionPaciente = Identificacion;
                entidadCitas.strIdentificacionEmpleado = IdProfesional.ToString();
                entidadCitas.datFechaCita = FechaCita;
                entidadCitas.timHoraInicialCita = _fechaIni.TimeOfDay;
                entidadCitas.timHoraFinalCita = _fechaFin.TimeOfDay;
                entidadCitas.bitCancelada = false;
                entidadCitas.bitAtendida = false;
                entidadCitas.bitActivo = true;
                entidadCitas.intEmpresa = IdEmpresa;
                entidadCitas.intIdSucursal = IdSucursal;
                // The creating user is recorded as the professional's identification.
                entidadCitas.strUsuarioCreacion = IdProfesional.ToString();
                entidadCitas.datFechaCreacion = DateTime.Now;

                // When the slot is taken, insertarCitaAPI throws its plain message, and the catch
                // below rethrows it as it is.
                objCitas.insertarCitaAPI(entidadCitas);
                return true;
            }
            catch (Exception ex)
            {
                // An exception that carries Data["codError"] is replaced by a new one whose
                // message is that code; any other exception is rethrown.
                if (ex.Data["codError"] != null) //Si la BD me retorno un codigo de error, envio el mensaje especifico
                    throw new Exception(ex.Data["codError"].ToString());
                else//Si no envio el mensaje generico 
                    throw ex;
            }
        }

        /// <summary>
        /// The branch's appointments still to come (neither attended nor cancelled, starting after
        /// now), soonest first, with the professional's name, in the layout of
        /// ConsultarUltimaCitaPendienteAR plus the appointment id, the patient and whether it is attended or cancelled.
        /// </summary>
        public DataTable ConsultarCitasPendientesAR(int idSucursal, int idEmpresa)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                // The start moment is the date plus the start hour, so an appointment earlier
                // today that has already begun drops out of the list.
                var query = from cita in _dbo.tblCitas
                            join prof in _dbo.gim_empleados
                            on cita.strIdentificacionEmpleado equals prof.emp_identifi
                            where cita.intIdSucursal == idSucursal && cita.intEmpresa == idEmpresa &&
                                cita.bitAtendida == false && cita.bitCancelada == false &&
                                Convert.ToDateTime(cita.datFechaCita) + cita.timHoraInicialCita > DateTime.Now
                            orderby cita.datFechaCita, cita.timHoraInicialCita
                            select new
                            {
                                // IdCita and IdPaciente lead the columns. Atendida and Cancelada
                                // always come out false, because the filter keeps only false
                                // values.
                                IdCita = cita.intPkCita,
                                IdPaciente = cita.strIdentificacionPaciente,
                                FechaCita = Convert.ToDateTime(cita.datFechaCita) + cita.timHoraInicialCita,
                                HoraIncioCita = cita.timHoraInicialCita,
                                HoraFinCita = cita.timHoraFinalCita,
                                NombresMedico = prof.emp_nombre + " " + prof.emp_primer_apellido + " " + prof.emp_segundo_apellido,
                                IdProfesional = prof.emp_identifi,
                                Atendida = cita.bitAtendida,
                                Cancelada = cita.bitCancelada
                            };

                // ToList reads the rows before LINQToDataTable runs, while the context is still
                // open.
                DataTable dtbReturn = new FuncionesGenerales().LINQToDataTable(query.ToList());
                dtbReturn.TableName = "CitasPendientes";
                return dtbReturn;
            }
        }

        /// <summary>
        /// Delegates to ConsultarCitasPendientesAR through a CitasBll built for idEmpresa. The
        /// callee takes the branch first, so the two arguments swap places on the way.
        /// </summary>
        public DataTable ConsultarCitasPendientes(int idEmpresa, int idSucursal)
        {
            CitasBll objCitas = new CitasBll(idEmpresa);
            DataTable dtbCitasConsulta = new DataTable();
            dtbCitasConsulta = objCitas.ConsultarCitasPendientesAR(idSucursal, idEmpresa);

            return dtbCitasConsulta;
        }

        /// <summary>
        /// Looks the client up in the gym and returns their upcoming unattended appointments from
        /// ConsultarUltimaCitaPendienteAR. Returns null, never an empty table, when the client is
        /// unknown or has no such appointment.
        /// </summary>
        public DataTable ConsultarUltimaCitaPaciente(string identificacion, int idEmpresa, int idSucursal)
        {
            CitasBll objCitas = new CitasBll(idEmpresa);
            ClientesBll objPaciente = new ClientesBll(idEmpresa);
            gim_clientes entidad = new gim_clientes();

            entidad = objPaciente.GetClienteByIdentificacionYGym(identificacion, idEmpresa);

            if (entidad != null)
            {
                DataTable dtbConsultarCita = new DataTable();

                // The stored client identification is passed on rather than the caller's argument.
                dtbConsultarCita = objCitas.ConsultarUltimaCitaPendienteAR(entidad.cli_identifi, idEmpresa, idSucursal);

                if (dtbConsultarCita.Rows.Count > 0)
                {
                    return dtbConsultarCita;
                }
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Delegates to EmpleadosBll.CargarListaProfesionalesRiezgoAR for the gym and the risk
        /// flag.
        /// </summary>
        public DataTable obtenerProfesionales(int IdEmpresa, int IdSucursal, bool Riesgo)
        {
            EmpleadosBll objProfesionales = new EmpleadosBll(IdEmpresa);
            DataTable dtbProfesionales = new DataTable();
            dtbProfesionales = objProfesionales.CargarListaProfesionalesRiezgoAR(IdEmpresa, Riesgo);

            return dtbProfesionales;
        }

        /// <summary>
        /// Marks the stored appointment with entidad's key and gym as attended; no other field of
        /// entidad is copied. A JSON image is taken before and after the change, and the "U"
        /// movement is recorded only when the session employee has an identification.
        /// </summary>
        public bool actualizarCita(tblCitas entidad)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();

                cita = _dbo.tblCitas.FirstOrDefault(x => x.intPkCita == entidad.intPkCita && x.intEmpresa == entidad.intEmpresa);

                if (cita == null) throw new Exception("La cita no existe");

                MovementsBll mvBll = new MovementsBll(entidad.intEmpresa);


                // A null identification becomes empty, which later skips the movement record.
                string LoginModify = mvBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<tblCitas> convertEntityCita = new ConvertEntityToJSON<tblCitas>();
                // RegisterBefore is serialized here, before the flag changes; serializing it after
                // the change would make the before and after images equal.
                MovementsTables mvTable = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = LoginModify,
                    TableName = "tblCitas",
                    TableNameShow = "Historial de citas",
                    TypeMovemnt = "U",
                    cdgimnasio = entidad.intEmpresa,
                    RegisterBefore = convertEntityCita.GetJSONFromEntity(cita)
                };

                cita.bitAtendida = true;

                // The change is saved before the after image is taken, so a failed save throws
                // before any movement is written.
                _dbo.SubmitChanges();

                mvTable.RegisterAfter = convertEntityCita.GetJSONFromEntity(cita);

                if (!string.IsNullOrEmpty(LoginModify))
                {
                    mvBll.Insert(mvTable);
                }

                return true;
            }
        }

        /// <summary>
        /// Marks the appointment cancelled and logs the change the same way as actualizarCita. The
        /// login comes from the employee session, or else from the client session; with neither, it
        /// stays empty and no movement is written.
        /// </summary>
        public bool actualizarCitaCancel(int idCita, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();

                cita = _dbo.tblCitas.FirstOrDefault(x => x.intPkCita == idCita && x.intEmpresa == cdgimnasio);

                if (cita == null) throw new Exception("La cita no existe");
                MovementsBll mvBll = new MovementsBll(cdgimnasio);
                string LoginModify = "";
                if (mvBll.GetSessionEmployee() != null)
                {
                    LoginModify = mvBll.GetSessionEmployee().IdentificacionUsuario;
                }
                else if (mvBll.GetSessionClient() != null)
                {
                    LoginModify = mvBll.GetSessionClient().IdentificacionUsuario;
                }

                ConvertEntityToJSON<tblCitas> convertEntityCita = new ConvertEntityToJSON<tblCitas>();
                MovementsTables mvTable = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = LoginModify,
                    TableName = "tblCitas",
                    TableNameShow = "Historial de citas",
                    TypeMovemnt = "U",
                    cdgimnasio = cdgimnasio,
                    RegisterBefore = convertEntityCita.GetJSONFromEntity(cita)
                };

                // Only the cancel flag changes; the attended flag and the state text are left as
                // they were.
                cita.bitCancelada = true;

                _dbo.SubmitChanges();

                mvTable.RegisterAfter = convertEntityCita.GetJSONFromEntity(cita);

                if (!string.IsNullOrEmpty(LoginModify))
                {
                    mvBll.Insert(mvTable);
                }

                return true;
            }
        }

        /// <summary>
        /// Cancels without reading any session or writing a movement; a missing appointment throws
        /// "La cita no existe".
        /// </summary>
        public bool actualizarCitaCancelAPI(int idCita, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();

                cita = _dbo.tblCitas.FirstOrDefault(x => x.intPkCita == idCita && x.intEmpresa == cdgimnasio);

                if (cita == null) throw new Exception("La cita no existe");

                cita.bitCancelada = true;

                _dbo.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Deletes the row outright instead of setting a flag; a missing appointment throws "La
        /// cita no existe".
        /// </summary>
        public bool eliminarCita(int idCita, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();

                cita = _dbo.tblCitas.FirstOrDefault(x => x.intPkCita == idCita && x.intEmpresa == cdgimnasio);

                if (cita == null) throw new Exception("La cita no existe");

                _dbo.tblCitas.DeleteOnSubmit(cita);

                _dbo.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Same delete as eliminarCita, but a missing appointment is reported with the code "024"
        /// as the message.
        /// </summary>
        public bool eliminarCitaAPI(int idCita, int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();

                cita = _dbo.tblCitas.FirstOrDefault(x => x.intPkCita == idCita && x.intEmpresa == cdgimnasio);

                if (cita == null) throw new Exception("024");

                _dbo.tblCitas.DeleteOnSubmit(cita);

                _dbo.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Returns true when an active row exists for the professional at the branch on exactly
        /// this date and start hour. Only bitActivo is checked; the cancelled and attended flags
        /// are not.
        /// </summary>
        public bool validarCitaAgendada(int cdgimnasio, int idSucursal, DateTime fechaCita, TimeSpan horaCita, string idProfesional)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();

                cita = _dbo.tblCitas.FirstOrDefault(c => c.intEmpresa == cdgimnasio && c.intIdSucursal == idSucursal && c.datFechaCita == fechaCita && c.timHoraInicialCita == horaCita && c.strIdentificacionEmpleado == idProfesional && c.bitActivo == true);

                if (cita == null) return false;

                return true;
            }
        }

        /// <summary>
        /// Lists the professional's blocked appointments (state "Bloqueado", neither cancelled nor
        /// attended) that lie wholly inside the window: dated between fechaini and fechafin
        /// inclusive, starting at or after horaini and ending at or before horafin. With
        /// 08:00–12:00, a block from 09:00 to 10:00 is listed and one from 11:30 to 12:30 is not.
        /// The professional id is trimmed first.
        /// </summary>
        public System.Data.DataTable CitaBloqueada(int cdgimnasio, int intsucursal, DateTime fechaini, DateTime fechafin, TimeSpan horaini, TimeSpan horafin, string idprofesional)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                List<tblCitas> cita = new List<tblCitas>();
                cita = (from c in _dbo.tblCitas
                        where c.intEmpresa == cdgimnasio && c.strEstado == "Bloqueado" &&
                        c.timHoraInicialCita >= horaini && c.timHoraFinalCita <= horafin &&
                        c.datFechaCita >= fechaini && c.datFechaCita <= fechafin && c.bitCancelada == false &&
                        c.bitAtendida == false && c.strIdentificacionEmpleado == idprofesional.Trim()
                        select c).ToList();
                System.Data.DataTable dtbReturn = new System.Data.DataTable();
                FuncionesGenerales f1 = new FuncionesGenerales();
                dtbReturn = f1.LINQToDataTable(cita);
                dtbReturn.TableName = "CitaBloqueada";
                return dtbReturn;
            }
        }

        /// <summary>
        /// Reads the gym flag gim_bitPermitirReservaConVencidaSinAsistir from the first row of the
        /// gym data; no row, or an empty value, gives false.
        /// </summary>
        private bool PermiteReservaConVencidaSinAsistir(int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                DataTable dtbInfo = new DataTable();
                GimnasiosBll objResolucion = new GimnasiosBll(cdgimnasio);
                dtbInfo = objResolucion.consultarGimnasioDatos(cdgimnasio);
                if (dtbInfo.Rows.Count > 0)
                {
                    bool PermiteReservaConVencidaSinAsistir = false;

                    // A DBNull cell turns into an empty string through ToString and so into false;
                    // any other text, such as "True", is parsed by Convert.ToBoolean.
                    PermiteReservaConVencidaSinAsistir = dtbInfo.Rows[0]["gim_bitPermitirReservaConVencidaSinAsistir"].ToString() == "" ? false : Convert.ToBoolean(dtbInfo.Rows[0]["gim_bitPermitirReservaConVencidaSinAsistir"].ToString());

                    return PermiteReservaConVencidaSinAsistir;
                }
                else
                {
                    return false;
                }

            }
        }


        /// <summary>
        /// Detail of one consultation of the patient (idCita is the consultation key): the professional's
        /// names and specialty, the consultation type, the appointment hour and the client's fitness flag.
        /// Consultation fields that tblConsulta does not hold come back as empty (DBNull) columns.
        /// </summary>
        public DataTable consultarCitasDetalle(int cdgimnasio, string identificacion, int idCita)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                // The left joins on identification plus gym keep the consultation even when its
                // professional, client or consultation type is missing; their fields then come
                // back null.
                var query = (from c in _dbo.tblConsulta
                             where c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente == identificacion && c.intPkConsulta == idCita
                             join e in _dbo.gim_empleados on new { id = c.strIdentificacionEmpleado, gym = c.intEmpresa } equals new { id = e.emp_identifi, gym = e.cdgimnasio } into ej
                             from e in ej.DefaultIfEmpty()
                             join cl in _dbo.gim_clientes on new { id = c.strIdentificacionPaciente, gym = c.intEmpresa } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                             from cl in clj.DefaultIfEmpty()
                             join tc in _dbo.tblTipoConsultas on c.intFkTipoConsulta equals tc.intPkTipoConsulta into tcj
                             from tc in tcj.DefaultIfEmpty()
                             select new
                             {
                                 // strDescripcion takes the professional's first specialty in the
                                 // gym with no ordering, so with several specialties any one of
                                 // them may appear. timHoraCita is the start hour of an
                                 // appointment of the same patient and professional on the
                                 // consultation's calendar day. The casts to nullable types make a
                                 // missing match null rather than a default value.
                                 emp_nombre = e.emp_nombre,
                                 emp_primer_apellido = e.emp_primer_apellido,
                                 emp_segundo_apellido = e.emp_segundo_apellido,
                                 strDescripcion = (from ee in _dbo.tblEspecialidadEmpleado
                                                   join es in _dbo.tblEspecialidades on ee.intFkEspecialidad equals es.intPkEspecialidad
                                                   where ee.strIdentificacionEmpleado == c.strIdentificacionEmpleado && ee.intEmpresa == c.intEmpresa
                                                   select es.strDescripcion).FirstOrDefault(),
                                 c.datFechaCita,
                                 timHoraCita = (from ci in _dbo.tblCitas
                                                where ci.intEmpresa == c.intEmpresa && ci.strIdentificacionPaciente == c.strIdentificacionPaciente
                                                && ci.strIdentificacionEmpleado == c.strIdentificacionEmpleado && ci.datFechaCita.Date == c.datFechaCita.Date
                                                select (TimeSpan?)ci.timHoraInicialCita).FirstOrDefault(),
                                 c.intEmpresa,
                                 c.strIdentificacionPaciente,
                                 c.intFkTipoConsulta,
                                 strDescripcionTipoCosulta = tc.strDescripcion,
                                 c.intPkConsulta,
                                 cli_Apto = (bool?)cl.cli_Apto
                             }).ToList();

                // The columns are declared by hand so the table keeps the same layout when no
                // consultation matches, and so that Merge in the overload lines up column by
                // column.
                DataTable dtbReturn = new DataTable();
                dtbReturn.TableName = "CitasDetalle";
                dtbReturn.Columns.Add("emp_nombre", typeof(string));
                dtbReturn.Columns.Add("emp_primer_apellido", typeof(string));
                dtbReturn.Columns.Add("emp_segundo_apellido", typeof(string));
                dtbReturn.Columns.Add("strDescripcion", typeof(string));
                dtbReturn.Columns.Add("datFechaCita", typeof(DateTime));
                dtbReturn.Columns.Add("timHoraCita", typeof(TimeSpan));
                dtbReturn.Columns.Add("intEmpresa", typeof(int));
                dtbReturn.Columns.Add("strIdentificacionPaciente", typeof(string));
                dtbReturn.Columns.Add("intFkTipoConsulta", typeof(int));
                dtbReturn.Columns.Add("strDescripcionTipoCosulta", typeof(string));
                dtbReturn.Columns.Add("intPkConsulta", typeof(int));
                dtbReturn.Columns.Add("cli_Apto", typeof(bool));
                // Consultation fields with no mapped column: present so readers find them, always empty.
                foreach (string col in new[] { "strEnfermedadActual", "strNombreAcompanante", "strTelefonoAcompanante", "strParentescoAcompanante",
                    "strRecomendaciones", "strValoracionFisio", "strEvolucionFisio", "strResultadoExamenes", "strObservacion", "strTiempoDiario",
                    "strRangos", "strFrecuenciaFuma", "strFrecuenciaLicor", "strHoraLevantada", "strHoraAcuesta", "strHoraEntrena",
                    "strTiempoEntrenamiento", "strAlimentosNoConsume", "strAlimentosConsume" })
                    dtbReturn.Columns.Add(col, typeof(string));
                foreach (string col in new[] { "intRemitidoEspecialidad", "intDiasProximaCita", "intNumeroSesionFisio", "intNumeroSesionNutri", "intDiasSemana" })
                    dtbReturn.Columns.Add(col, typeof(int));
                foreach (string col in new[] { "bitSesionPositiva", "bitFuma", "bitLicor" })
                    dtbReturn.Columns.Add(col, typeof(bool));

                // Null reference values are stored as DBNull.Value, while the value fields are
                // written directly.
                foreach (var r in query)
                {
                    DataRow row = dtbReturn.NewRow();
                    row["emp_nombre"] = (object)r.emp_nombre ?? DBNull.Value;
                    row["emp_primer_apellido"] = (object)r.emp_primer_apellido ?? DBNull.Value;
                    row["emp_segundo_apellido"] = (object)r.emp_segundo_apellido ?? DBNull.Value;
                    row["strDescripcion"] = (object)r.strDescripcion ?? DBNull.Value;
                    row["datFechaCita"] = r.datFechaCita;
                    // Without a matching appointment the hour stored with the consultation date is used.
                    row["timHoraCita"] = r.timHoraCita ?? r.datFechaCita.TimeOfDay;
                    row["intEmpresa"] = r.intEmpresa;
                    row["strIdentificacionPaciente"] = (object)r.strIdentificacionPaciente ?? DBNull.Value;
                    row["intFkTipoConsulta"] = r.intFkTipoConsulta;
                    row["strDescripcionTipoCosulta"] = (object)r.strDescripcionTipoCosulta ?? DBNull.Value;
                    row["intPkConsulta"] = r.intPkConsulta;
                    row["cli_Apto"] = (object)r.cli_Apto ?? DBNull.Value;
                    dtbReturn.Rows.Add(row);
                }
                return dtbReturn;
            }
        }
       
        /// <summary>
        /// The detail of every consultation of the patient (see consultarCitasDetalle with a
        /// consultation key), oldest first.
        /// </summary>
        public DataTable consultarCitasDetalle(int cdgimnasio, string identificacion)
        {
            // A null identification is handled as empty, and the value is trimmed before it is
            // used in both queries.
            string id = (identificacion ?? "").Trim();
            List<int> consultas;
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                // Only the keys are read here, oldest consultation first, and this context is
                // closed before each detail call opens its own.
                consultas = _dbo.tblConsulta.Where(c => c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente == id)
                                            .OrderBy(c => c.datFechaCita).Select(c => c.intPkConsulta).ToList();
            }
            // Starts from the single-consultation layout, called with key 0, and then appends one
            // detail table per consultation; a patient with three consultations therefore costs
            // three more queries.
            DataTable dtbReturn = consultarCitasDetalle(cdgimnasio, id, 0);
            foreach (int idConsulta in consultas)
            {
                // Merge adds the rows because the schemas match; with no primary key set, the rows
                // are appended in the loop's date order.
                dtbReturn.Merge(consultarCitasDetalle(cdgimnasio, id, idConsulta));
            }
            return dtbReturn;
        }

        /// <summary>
        /// Every appointment of the gym (tblCitas) with the patient's names (cli_nombres,
        /// cli_primer_apellido, cli_segundo_apellido) and the professional's (emp_nombre,
        /// emp_primer_apellido, emp_segundo_apellido), by date and hour.
        /// </summary>
        public DataTable consultarCitasDetalle(int cdgimnasio)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                // TablaCitas runs the query and builds the table while this context is still open.
                return TablaCitas(_dbo, _dbo.tblCitas.Where(c => c.intEmpresa == cdgimnasio));
            }
        }

        /// <summary>
        /// The client's appointments from today on that are neither cancelled nor attended, with
        /// the professional's names, by date and hour (columns as consultarCitasDetalle(cdgimnasio)).
        /// </summary>
        public DataTable consultarCitasDetalleVigentes(int cdgimnasio, string identificacion)
        {
            string id = (identificacion ?? "").Trim();
            // Today's date at midnight is fixed before the query, so an appointment set for
            // earlier today still counts as current.
            DateTime hoy = DateTime.Today;
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                return TablaCitas(_dbo, _dbo.tblCitas.Where(c => c.intEmpresa == cdgimnasio && c.strIdentificacionPaciente == id
                                                                && !c.bitCancelada && !c.bitAtendida && c.datFechaCita >= hoy));
            }
        }

        /// <summary>
        /// Joins the given appointments with clients and employees on identification plus gym.
        /// These are left joins, so an appointment with no matching person keeps null names. Rows
        /// are ordered by date, then start hour, and returned in a DataTable named "citas".
        /// </summary>
        private static DataTable TablaCitas(AbstractEntityDataContext _dbo, IQueryable<tblCitas> citas)
        {
            var lista = (from ci in citas
                         join cl in _dbo.gim_clientes on new { id = ci.strIdentificacionPaciente, gym = ci.intEmpresa } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                         from cl in clj.DefaultIfEmpty()
                         join e in _dbo.gim_empleados on new { id = ci.strIdentificacionEmpleado, gym = ci.intEmpresa } equals new { id = e.emp_identifi, gym = e.cdgimnasio } into ej
                         from e in ej.DefaultIfEmpty()
                         orderby ci.datFechaCita, ci.timHoraInicialCita
                         select new
                         {
                             ci.intPkCita,
                             ci.intEmpresa,
                             ci.intIdSucursal,
                             ci.strIdentificacionPaciente,
                             ci.strIdentificacionEmpleado,
                             ci.datFechaCita,
                             ci.timHoraInicialCita,
                             ci.timHoraFinalCita,
                             ci.bitAtendida,
                             ci.bitCancelada,
                             ci.bitActivo,
                             ci.strEstado,
                             cli_nombres = cl.cli_nombres,
                             cli_primer_apellido = cl.cli_primer_apellido,
                             cli_segundo_apellido = cl.cli_segundo_apellido,
                             emp_nombre = e.emp_nombre,
                             emp_primer_apellido = e.emp_primer_apellido,
                             emp_segundo_apellido = e.emp_segundo_apellido
                         }).ToList();
            DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
            // When the converter produced no columns, the layout is added by hand, so callers
            // always get the same column names and types.
            if (dt.Columns.Count == 0)
            {
                foreach (string col in new[] { "intPkCita", "intEmpresa", "intIdSucursal" })
                    dt.Columns.Add(col, typeof(int));
                foreach (string col in new[] { "strIdentificacionPaciente", "strIdentificacionEmpleado" })
                    dt.Columns.Add(col, typeof(string));
                dt.Columns.Add("datFechaCita", typeof(DateTime));
                dt.Columns.Add("timHoraInicialCita", typeof(TimeSpan));
                dt.Columns.Add("timHoraFinalCita", typeof(TimeSpan));
                foreach (string col in new[] { "bitAtendida", "bitCancelada", "bitActivo" })
                    dt.Columns.Add(col, typeof(bool));
                foreach (string col in new[] { "strEstado", "cli_nombres", "cli_primer_apellido", "cli_segundo_apellido", "emp_nombre", "emp_primer_apellido", "emp_segundo_apellido" })
                    dt.Columns.Add(col, typeof(string));
            }
            dt.TableName = "citas";
            return dt;
        }

        /// <summary>
        /// The client's appointments at the branch that are not cancelled: Estado ("ATENDIDA" or
        /// "PENDIENTE"), FechaCita (yyyy-MM-dd), HoraInicio (HH:mm) and IdCita.
        /// </summary>
        public DataTable consultarCitasClienteAR(string identificacion, int cdgimnasio, int idSucursal)
        {
            // A null identification is handled as empty, and the value is trimmed.
            string id = (identificacion ?? "").Trim();
            // The columns are created before the query runs, so an empty result still has them.
            DataTable dt = new DataTable("Cita");
            dt.Columns.Add("Estado", typeof(string));
            dt.Columns.Add("FechaCita", typeof(string));
            dt.Columns.Add("HoraInicio", typeof(string));
            dt.Columns.Add("IdCita", typeof(int));
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                var citas = _dbo.tblCitas.Where(c => c.intEmpresa == cdgimnasio && c.intIdSucursal == idSucursal
                                                     && c.strIdentificacionPaciente == id && !c.bitCancelada)
                                         .OrderByDescending(c => c.datFechaCita).ToList();
                // The hour uses the TimeSpan format hh:mm on a 24-hour basis: 09:05 gives "09:05"
                // and 14:30 gives "14:30". The rows follow the query order, newest date first.
                foreach (tblCitas c in citas)
                    dt.Rows.Add(c.bitAtendida ? "ATENDIDA" : "PENDIENTE", c.datFechaCita.ToString("yyyy-MM-dd"), c.timHoraInicialCita.ToString(@"hh\:mm"), c.intPkCita);
            }
            return dt;
        }

        /// <summary>
        /// Marks an appointment attended by its key alone, only while it is pending and dated today
        /// or later, and logs no movement. When no row matches, cita is null and setting the flag
        /// throws a NullReferenceException, so callers must pass a key that meets those conditions.
        /// </summary>
        public void closeAppointment(int numberAppointment)
        {
            using (AbstractEntityDataContext _dbo = instanciaOBJCn())
            {
                tblCitas cita = new tblCitas();
                tblCitas entidadCita = _dbo.tblCitas.Where(c => c.intPkCita == numberAppointment
                                                && c.bitAtendida == false && c.bitCancelada == false
                                                && c.datFechaCita.Date >= DateTime.Now.Date).FirstOrDefault();
                cita = entidadCita;

                cita.bitAtendida = true;

                _dbo.SubmitChanges();

            }
        }
    }
}
