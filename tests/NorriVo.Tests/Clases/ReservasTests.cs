/*
 * Drives the staff booking pages' static methods, Empleado_Calendario and
 * Empleado_Reservas_ReservarEmpleado, end to end. Datos sets up a class with a timetable and a
 * client with a plan, and an employee session is entered. Bookings are then made, listed, counted
 * against the class's capacity and cancelled. The page methods take their arguments as object
 * strings built by concatenation, with dates in short or yyyy-MM-dd form as each method reads
 * them. SesionDelMes picks a session that the current month's calendar lists. Cupos runs the
 * calendar's cupos script in node, and Filas runs Reservas.aspx's SQL select.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.Empleado.Reservas;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Bookings (job 2 of issue 14): staff book a client into a class that staff configured, read and cancel it.</summary>
    public class ReservasTests
    {
        [Fact]
        public void StaffBookAClientListTheBookingAndCancelIt()
        {
            Aparte.Correr(() =>
            {
                // Tomorrow, so the class session still lies ahead when it is booked.
                DateTime manana = DateTime.Today.AddDays(1);
                int cdclase;
                // Datos returns the timetable id and hands back the class id through out; the
                // booking uses the timetable, and the capacity query uses both.
                int horario = Datos.ClaseConHorario(manana, out cdclase);
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);

                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // getPlanActua is the plan Datos gave the client, and the 07:00 to 08:00 hours
                // match the session that sesionClase below queries.
                var reserva = Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + manana.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]");
                Assert.True(reserva.Respuesta);
                // cargarDatosClases takes the session as a "yyyy-MM-dd HH:mm:ss" string, repeated
                // in three of its fields.
                string sesionClase = manana.ToString("yyyy-MM-dd") + " 07:00:00";
                // CUPOS comes back as a string: the class's 20 places less this one active booking
                // gives "19".
                Assert.Equal("19", Empleado_Calendario.cargarDatosClases("[{getcdclase:'" + cdclase + "',getFechaHora:'" + sesionClase + "',getcdhorario_clase:'" + horario +
                    "',getFecha:'" + sesionClase + "',getHora:'" + sesionClase + "'}]").Single().CUPOS);

                // Single also asserts that the client holds exactly one active booking.
                var activa = Empleado_Calendario.ConsultaReservasClientes("[{getIdCliente:'" + cedula + "'}]").Single();
                Assert.Equal(reserva.NumeroReserva, activa.idreserva);
                Assert.Equal("Activa", activa.Estado);

                // A cancellation with a note and state "Anulada" answers true.
                Assert.True(Empleado_Calendario.GuardarDatosAnulacion("[{getReservas:'" + reserva.NumeroReserva + "',getobservacion:'El cliente no puede asistir',getEstado:'Anulada'}]"));
                // Once the booking is cancelled the client has no active booking, and the query
                // then answers null rather than an empty list.
                Assert.Null(Empleado_Calendario.ConsultaReservasClientes("[{getIdCliente:'" + cedula + "'}]"));
            });
        }

        [Fact]
        public void StaffCancellingWithoutANoteLeavesTheBookingActive()
        {
            Aparte.Correr(() =>
            {
                // SesionDelMes creates its own class and client, so no other booking shares this
                // session.
                var sesion = new SesionDelMes();
                Assert.True(sesion.Reservar());
                var activa = Empleado_Calendario.ConsultaReservasClientes("[{getIdCliente:'" + sesion.Cedula + "'}]").Single();
                // An empty observation makes the cancellation answer false, and the next line
                // checks that the booking is still active.
                Assert.False(Empleado_Calendario.GuardarDatosAnulacion("[{getReservas:'" + activa.idreserva + "',getobservacion:'',getEstado:'Anulada'}]"));
                Assert.Equal("Activa", Empleado_Calendario.ConsultaReservasClientes("[{getIdCliente:'" + sesion.Cedula + "'}]").Single().Estado);
            });
        }

        [Fact]
        public void StaffChoosingASessionTheClientAlreadyBookedIsOfferedNothing()
        {
            Aparte.Correr(() =>
            {
                var sesion = new SesionDelMes();
                Assert.True(sesion.Reservar());
                // cargarDatosReserva takes the date in short form; for a session the client
                // already holds, it answers null.
                Assert.Null(Empleado_Calendario.cargarDatosReserva("[{getcdclase:'" + sesion.Clase + "',getFechaHora:'" + sesion.Dia.ToShortDateString() + "',getcdhorario_clase:'" +
                    sesion.Horario + "',getIdCliente:'" + sesion.Cedula + "'}]"));
            });
        }

        [Fact]
        public void StaffCannotBookAClassAfterThePlanExpiresWhenTheClientHasNoGraceDays()
        {
            Aparte.Correr(() =>
            {
                // Three days ahead, while the plan below expires in one day, so the class falls
                // after the plan's expiry.
                DateTime dia = DateTime.Today.AddDays(3);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                using (var db = new AbstractEntityDataContext(1))
                {
                    // Current today, but it expires before the class.
                    db.gim_planes_usuario.Single(p => p.cdplusu == cdplusu).plusu_fecha_vcto = DateTime.Today.AddDays(1);
                    db.SubmitChanges();
                }
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // The refusal comes as an exception whose message is checked, not as a false
                // Respuesta.
                var ex = Assert.ThrowsAny<Exception>(() => Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + dia.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]"));
                Assert.Equal("El cliente esta avisado o vencido y no tiene dias de gracia para reserva", ex.Message);
                // The refused attempt leaves no booking behind.
                Assert.Null(Empleado_Calendario.ConsultaReservasClientes("[{getIdCliente:'" + cedula + "'}]"));
            });
        }

        [Fact]
        public void StaffBookAClientIntoTheSameSessionEachWeek()
        {
            Aparte.Correr(() =>
            {
                DateTime dia = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // The class's sessions at its hour over two weeks (the timetable's weekday only), as the calendar's periodic booking takes them.
                var sesiones = Empleado_Calendario.GetEvensCalendarioR(dia.ToString("yyyy-MM-dd"), dia.AddDays(7).ToString("yyyy-MM-dd"), false, cedula, "07:00", "08:00", cdclase);
                // Between tomorrow and the same weekday a week later, inclusive, a weekly
                // timetable yields exactly two sessions.
                Assert.Equal(2, sesiones.Count);
                // The sessions go back as the JSON of what GetEvensCalendarioR returned, with the
                // same location "0", intensity "Media" and data type "Factura" as the single
                // booking.
                var respuesta = Empleado_Calendario.ReservaPeriodica(Newtonsoft.Json.JsonConvert.SerializeObject(sesiones), "0", "Media", cedula, horario.ToString(), "0", "Factura");
                // Each session gets one answer string, and every one must end with the success
                // text.
                Assert.All(respuesta, r => Assert.EndsWith("La reserva se realizó correctamente", r));
                // Both weekly bookings count as active.
                Assert.Equal(2, Empleado_Calendario.ConsultaReservasClientes("[{getIdCliente:'" + cedula + "'}]").Count);
            });
        }

        [Fact]
        public void PeriodicBookingCalendarForAllClassesGivesEachSessionItsOwnClassesPlaces()
        {
            Aparte.Correr(() =>
            {
                DateTime dia = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                string nombre = "Clase " + new Random().Next(1, 999999);
                // A random class name lets the filter below pick this class's events out of all
                // the gym's classes.
                Datos.ClaseConHorario(dia, out cdclase, nombre);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                // Class 0 is all the gym's classes.
                var eventos = new NorriVo.Core.BLL.HorariosClaseBll(1).GetCalendarReservaPeriodica(1, 0, cedula, dia, dia.AddDays(7), 0, DateTime.Today.AddMonths(1), false)
                    .Where(e => e.title.StartsWith(nombre + " ")).ToList();
                // Filtering on the name plus a space keeps "Clase 12" from matching events of
                // "Clase 123", and a week's span holds two of this class's sessions.
                Assert.Equal(2, eventos.Count);
                // Each session shows its own class's 20 places.
                Assert.All(eventos, e => Assert.Equal(20, e.cupo));
            });
        }

        [Fact]
        public void StaffBookingsPageListsTheClientsPlanAndTheBooking()
        {
            Aparte.Correr(() =>
            {
                DateTime manana = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(manana, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                var reserva = Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + manana.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]");
                // The client's plan as the row's btnSeleccionar passes it on, the booking as its btnCancelarReserva does.
                Assert.Equal("Ana Prueba|" + cdplusu, Filas("sds_Clientes", cedula, "Cliente", "cdplusu").Single());
                // The cancellation deadline is the session day's midnight plus 6 hours, 06:00, an
                // hour before the 07:00 class; the booking number comes first, then the state.
                Assert.Equal(reserva.NumeroReserva + "|Activa|" + manana.AddHours(6), Filas("sds_Reservas", cedula, "cdreserva", "estado", "fecha_maxima_cancelacion").Single());
            });
        }

        [Fact]
        public void StaffSeeTheSessionsCapacityLessItsActiveBookings()
        {
            Aparte.Correr(() =>
            {
                var sesion = new SesionDelMes();
                Assert.True(sesion.Reservar());
                // This enters on ReservarEmpleado's page, after Reservar entered on the calendar
                // page.
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/ReservarEmpleado.aspx?id=1");
                // The class's capacity (20) less its one active booking.
                Assert.Equal(19, Empleado_Reservas_ReservarEmpleado.GetEvens(sesion.Clase, -1).Single(e => e.cdhorario_clase == sesion.Horario).cupo);
            });
        }

        [Fact]
        public void StaffCuposShowTheClassCapacityOfASessionNobodyBookedAndLessItsBookingsOnceBooked()
        {
            Aparte.Correr(() =>
            {
                var sesion = new SesionDelMes();
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // GetEvens3 takes the month and year as strings; the listed event is kept so that
                // the same event goes to Cupos both before and after the booking.
                var listada = Empleado_Calendario.GetEvens3(0, sesion.Clase, 0, sesion.Dia.Month.ToString(), sesion.Dia.Year.ToString()).Single(e => e.cdhorario_clase == sesion.Horario);
                // Before any booking the script shows the class's full 20 places.
                Assert.EndsWith("cupos disponibles 20", Cupos(listada, sesion.Clase));
                Assert.True(sesion.Reservar());
                // The same listed event now shows 19, so the figure comes from cargarDatosClases'
                // fresh answer and not from the event.
                Assert.EndsWith("cupos disponibles 19", Cupos(listada, sesion.Clase));
            });
        }

        /// <summary>A class's session of this month whose booking window is open (tomorrow 07:00-08:00, or tonight 23:58-23:59 on a month's
        /// last day, so that this month's calendar and ReservarEmpleado list it) and a client with a plan.</summary>
        private class SesionDelMes
        {
            /// <summary>
            /// Tomorrow by default; the constructor moves the session to tonight when tomorrow
            /// falls in the next month.
            /// </summary>
            public readonly DateTime Dia = DateTime.Today.AddDays(1);
            public readonly string Desde = "07:00", Hasta = "08:00", Cedula;
            public readonly int Clase, Horario, PlanDelCliente;

            public SesionDelMes()
            {
                // On a month's last day tomorrow belongs to the next month, which this month's
                // calendar doesn't list, so the session becomes tonight's 23:58 to 23:59 slot.
                if (Dia.Month != DateTime.Today.Month) { Dia = DateTime.Today; Desde = "23:58"; Hasta = "23:59"; }
                // Datos returns the timetable id and sets the class id; null goes in place of a
                // class name.
                Horario = Datos.ClaseConHorario(Dia, out Clase, null, Desde, Hasta);
                Cedula = Datos.ClienteConPlan(out PlanDelCliente);
            }

            /// <summary>The client booked on the session as the staff calendar's "Confirmar reserva" books: whether it answers done.</summary>
            public bool Reservar()
            {
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // Only Respuesta is returned; tests that need the booking number read it back
                // through ConsultaReservasClientes.
                return Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + Cedula + "',getcdhorario_clase:'" + Horario + "',getFecha:'" + Dia.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'" + Desde + "',getHoraf:'" + Hasta + "',getProfesor:'1000000001',getPlanActua:'" + PlanDelCliente + "',getEspecial:'false',getDataType:'Factura'}]").Respuesta;
            }
        }

        /// <summary>What the calendar's "Cupos" shows for the session as the page listed it: the markup's cupos function, run in node
        /// over the session and cargarDatosClases' answer for it.</summary>
        private static string Cupos(NorriVo.Core.Helpers.CalendarEvents sesion, int cdclase)
        {
            // Turns the event's ISO start into the query's form: the T becomes a space, the text
            // is cut to 16 characters, which ends at the minutes, and ":00" seconds are appended.
            string hora = sesion.start.Replace('T', ' ').Substring(0, 16) + ":00";
            var lista = Empleado_Calendario.cargarDatosClases("[{getcdclase:'" + cdclase + "',getFechaHora:'" + hora + "',getcdhorario_clase:'" + sesion.cdhorario_clase +
                "',getFecha:'" + hora + "',getHora:'" + hora + "'}]");
            // The markup is read from the web project's source, four directories up from the test
            // binaries, so the script runs the page's own cupos function.
            string marcado = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/Empleado/Reservas/Calendario.aspx"));
            string guion = Path.GetTempFileName();
            // The script stubs what cupos uses: eventos holds the listed session, metodo calls
            // back at once with cargarDatosClases' answer, and $ answers the class id for val()
            // and stores text() in mensaje, which is printed after cupos(0). The non-greedy
            // pattern ends at the first line that is two spaces and "}", so the function must
            // close at that indent in the markup.
            File.WriteAllText(guion, "var eventos = [" + Newtonsoft.Json.JsonConvert.SerializeObject(sesion) + "], mensaje;\n" +
                "function metodo(nombre, datos, alTerminar) { alTerminar(" + Newtonsoft.Json.JsonConvert.SerializeObject(lista) + "); }\n" +
                "function $(s) { return { val: function () { return '" + cdclase + "'; }, text: function (t) { mensaje = t; } }; }\n" +
                Regex.Match(marcado, @"function cupos\(i\) \{.*?\n  \}", RegexOptions.Singleline).Value + "\ncupos(0); console.log(mensaje);");
            // node must be on the path, and standard output is redirected so that the printed
            // message can be read back.
            var node = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("node", guion) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the output to its end before WaitForExit keeps the test from blocking on a
            // full output pipe.
            string salida = node.StandardOutput.ReadToEnd().Trim();
            node.WaitForExit();
            File.Delete(guion);
            return salida;
        }

        [Fact]
        public void SessionBookingsListOnlyThatSessionsDateAndHour()
        {
            Aparte.Correr(() =>
            {
                DateTime dia = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                // The context is kept because the page object below is built on it.
                var contexto = SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                var sesiones = Empleado_Calendario.GetEvensCalendarioR(dia.ToString("yyyy-MM-dd"), dia.AddDays(7).ToString("yyyy-MM-dd"), false, cedula, "07:00", "08:00", cdclase);
                Empleado_Calendario.ReservaPeriodica(Newtonsoft.Json.JsonConvert.SerializeObject(sesiones), "0", "Media", cedula, horario.ToString(), "0", "Factura");
                // "Reservas de la sesión" of the first week's session (Empleado_EstadosCliente's Page_Load: the timetable's bookings, filtered).
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Empleado.Empleado_EstadosCliente>(contexto);
                // cdhorarioClase and filtrarAsistencia are non-public instance members, reached by
                // reflection so that the filter runs without the rest of Page_Load.
                var privado = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                pagina.GetType().GetProperty("cdhorarioClase", privado).SetValue(pagina, horario);
                // filtrarAsistencia gets all of the timetable's bookings, the date as yyyy-MM-dd
                // and the timetable id, and returns the rows for that date.
                var filas = (DataTable)pagina.GetType().GetMethod("filtrarAsistencia", privado).Invoke(pagina,
                    new object[] { new NorriVo.Core.BLL.ReservasBll(1).GetReservasHorario(1, cdclase, horario), dia.ToString("yyyy-MM-dd"), horario });
                // Of the two weekly bookings only the first week's remains, dated the session day
                // at midnight plus 7 hours, 07:00.
                Assert.Equal(dia.AddHours(7), Convert.ToDateTime(filas.Rows.Cast<DataRow>().Single()["fecha_clase"]));
            });
        }

        /// <summary>The rows of Reservas.aspx's data source <paramref name="origen"/> (its markup's select, cdgimnasio 1 as the page
        /// sets it) for the client, their columns joined by "|".</summary>
        private static string[] Filas(string origen, string cedula, params string[] columnas)
        {
            // Same source path as Cupos uses, here for Reservas.aspx.
            string marcado = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/Empleado/Reservas/Reservas.aspx"));
            // The regex takes the SelectCommand attribute from the line that holds the data
            // source's ID, and HtmlDecode turns its entities, such as &lt;, back into SQL text.
            var sds = new SqlDataSource(new AbstractEntityDataContext().Connection.ConnectionString,
                System.Web.HttpUtility.HtmlDecode(Regex.Match(marcado, "ID=\"" + origen + "\"[^\\n]*?SelectCommand=\"([^\"]*)\"").Groups[1].Value));
            // cdgimnasio is given as a parameter fixed at 1.
            sds.SelectParameters.Add(new Parameter("cdgimnasio") { DefaultValue = "1" });
            var vista = (DataView)sds.Select(System.Web.UI.DataSourceSelectArguments.Empty);
            // Rows are matched on Identificacion in code, not in the SQL, and each row becomes its
            // chosen columns joined by "|", for instance name|cdplusu.
            return vista.Table.Rows.Cast<DataRow>().Where(f => f["Identificacion"].ToString() == cedula)
                .Select(f => string.Join("|", columnas.Select(c => f[c].ToString()))).ToArray();
        }

        [Fact]
        public void StaffSeeEveryClassSessionForTheClientWhenTheListsSayAll()
        {
            Aparte.Correr(() =>
            {
                // GetEvens reads the current month's sessions whose booking window is open: tomorrow's, or tonight's on a month's last day.
                DateTime dia = DateTime.Today.AddDays(1);
                // True on a month's last day, when tomorrow belongs to the next month.
                bool ultimoDia = dia.Month != DateTime.Today.Month;
                int cdclase;
                // Same choice as SesionDelMes: tonight 23:58 to 23:59 on a last day, otherwise
                // tomorrow 07:00 to 08:00.
                int horario = Datos.ClaseConHorario(ultimoDia ? DateTime.Today : dia, out cdclase, null, ultimoDia ? "23:58" : "07:00", ultimoDia ? "23:59" : "08:00");
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/ReservarEmpleado.aspx?id=1");
                // ReservarEmpleado's class and teacher lists begin with "TODAS" (-1).
                Assert.Contains(Empleado_Reservas_ReservarEmpleado.GetEvens(-1, -1), e => e.cdhorario_clase == horario && e.url.StartsWith("ReservaInsert.aspx?"));
            });
        }
    }
}
