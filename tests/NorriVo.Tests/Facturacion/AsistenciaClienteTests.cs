/*
 * Books a client into tomorrow's class through the calendar page's static GuardarDatosReserva,
 * then reads the class's attendance through HorariosClaseBll and marks the booking attended
 * through ReservasBll. Data helpers create a class with a schedule and a client with a current
 * plan. The staff session has to be entered before the page method runs.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Tests.Clases;
using Solnotra.NorriVo.Empleado.Reservas;
using Xunit;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>Entries (issue 13, job 7): a client's booking checked and recorded on the attendance page's code.</summary>
    public class AsistenciaClienteTests
    {
        [Fact]
        public void BookedClientIsListedForTheClassAndMarkedAsAttended()
        {
            Aparte.Correr(() =>
            {
                DateTime manana = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(manana, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // This is the booking payload the calendar sends: unquoted keys, single quotes,
                // the client's current plan and the 07:00 to 08:00 slot.
                var reserva = Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + manana.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]");

                var fila = new HorariosClaseBll(1).GetAsistenciaHorario(cdclase, 1).Single();
                // The listed class date joins tomorrow's date with the slot's 07:00 start.
                Assert.Equal(cedula + "|Ana Prueba|" + reserva.NumeroReserva + "|" + manana.ToString("yyyy-MM-dd 07:00"), fila.cli_identifi + "|" + fila.nombreCliente + "|" + fila.cdreserva + "|" + fila.fecha_clase.ToString("yyyy-MM-dd HH:mm"));
                Assert.True(new ReservasBll().CambiarEstadoReservaAsistencia(fila.cdreserva, "Asistio", 1, "llegó"));
                // The new state shows on the very next read of the attendance list.
                Assert.Equal("Asistio", new HorariosClaseBll(1).GetAsistenciaHorario(cdclase, 1).Single().estado);
            });
        }
    }
}
