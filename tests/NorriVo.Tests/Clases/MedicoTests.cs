/*
 * Books medical appointments through AsignarCitas.registrarCita and reads them back through
 * HistorialCitas.historialDeCitas. Both calls take their input as a one-element object array
 * written as a string. Cita builds that booking for a client, a day and a whole hour. Each test
 * picks a random future day from its own range, so appointments from earlier runs or from the
 * other test don't take the same slot.
 */
using System;
using System.Linq;
using Solnotra.NorriVo.Medisoft.Citas;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>Medical module (job 4 of issue 14): appointments booked by staff and read in the appointment history.</summary>
    public class MedicoTests
    {
        /// <summary>
        /// Builds a half-hour slot at the given hour with professional 1000000001 and branch 1
        /// fixed; for hora 9 the slot runs from "9:00:00" to "9:30:00" on the same date, with the
        /// hour not zero-padded.
        /// </summary>
        private static string Cita(string cliente, DateTime dia, int hora)
        {
            string fecha = dia.ToString("yyyy-MM-dd");
            return "[{tipo:'1',idCliente:'" + cliente + "',idEspecialidad:'1',idProfesional:'1000000001',nombreProfesional:'Administrador NorriVo',idSucursal:'1',fechaCita:'" + fecha +
                "',horaInicial:'" + fecha + " " + hora + ":00:00',horaFinal:'" + fecha + " " + hora + ":30:00'}]";
        }

        [Fact]
        public void StaffBookAnAppointmentThatTheHistoryShowsPending()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string cedula = Datos.ClienteConPlan(out cdplusu);
                // Days 30 to 299 ahead; the clash test uses 301 to 899, so the two tests never
                // book the same day.
                DateTime dia = DateTime.Today.AddDays(new Random().Next(30, 300));
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Medisoft/Citas/AsignarCitas.aspx?id=1");
                Assert.Equal("La cita se registró correctamente.", AsignarCitas.registrarCita(Cita(cedula, dia, 9)));

                // The filter covers only the booking day, for the same professional and branch, so
                // Single expects exactly this patient's row.
                string filtro = "[{filter_estado:'Todas',filter_prof:'1000000001',filter_fecha_desde:'" + dia.ToShortDateString() + "',filter_fecha_hasta:'" + dia.ToShortDateString() + "',filter_sucu:'1'}]";
                var cita = HistorialCitas.historialDeCitas(filtro).Single(c => c.idPaciente == cedula);
                Assert.Equal("Pendiente por atención", cita.estado);
                Assert.Equal("Ana Prueba ", cita.nombrePaciente);
            });
        }

        [Fact]
        public void TheProfessionalsTakenHourIsRefusedToAnotherPatient()
        {
            Aparte.Correr(() =>
            {
                int cdplusu;
                string primero = Datos.ClienteConPlan(out cdplusu), segundo = Datos.ClienteConPlan(out cdplusu);
                DateTime dia = DateTime.Today.AddDays(new Random().Next(301, 900));
                // Hours 6 to 19, so the half-hour slot starts no later than 19:00.
                int hora = new Random().Next(6, 20);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Medisoft/Citas/AsignarCitas.aspx?id=1");
                // The first booking takes the slot; the second, for another client with the same
                // professional, day and hour, must throw with the clash message.
                AsignarCitas.registrarCita(Cita(primero, dia, hora));
                Assert.Equal("Ya existe una cita reservada para está fecha y hora. Por favor elija otra.",
                    Assert.ThrowsAny<Exception>(() => AsignarCitas.registrarCita(Cita(segundo, dia, hora))).Message);
            });
        }
    }
}
