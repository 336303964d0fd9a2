using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.WebServices;
using Xunit;

namespace NorriVo.Tests.Clases
{
    /// <summary>The mobile app's bookings (WSComunicaNetVigente): the class list gives each class's id, which the app's
    /// timetables and booking go on by; a booking made there, in a call without a staff session, stays.</summary>
    public class ReservasAppTests
    {
        [Fact]
        public void AppListsTheClassWithItsIdAndItsBookingStays()
        {
            Aparte.Correr(() =>
            {
                DateTime dia = DateTime.Today.AddDays(2);
                int cdclase, cdplusu;
                string nombre = "App " + new Random().Next(1, 999999);
                int horario = Datos.ClaseConHorario(dia, out cdclase, nombre);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                Aparte.Pedido("/WebServices/WSComunicaNetVigente.asmx");

                var ws = new WSComunicaNetVigente();
                Assert.Equal(cdclase, ws.ConsultarClases(1).Rows.Cast<DataRow>().Single(f => (string)f["nombre"] == nombre)["cdclase"]);
                string respuesta = ws.InsertarReserva(cedula, 1, horario, dia.ToShortDateString(), "Media", 0, 0, "0");
                var reserva = new ReservasBll(1).GetById(Convert.ToInt32(respuesta));
                Assert.Equal(cedula, reserva.IdentificacionCliente);
                Assert.Equal("Activa", reserva.estado);
            });
        }

        [Fact]
        public void AppTimetablesGiveTheClassCapacity()
        {
            Aparte.Correr(() =>
            {
                int cdclase, cdplusu, otro;
                DateTime dia = DateTime.Today.AddDays(2);
                int horario = Datos.ClaseConHorario(dia, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu), segundo = Datos.ClienteConPlan(out otro);
                Aparte.Pedido("/WebServices/WSComunicaNetVigente.asmx", "id=1");
                var ws = new WSComunicaNetVigente();
                ws.InsertarReserva(segundo, 1, horario, dia.ToShortDateString(), "Media", 0, 0, "0");
                int cancelada = Convert.ToInt32(ws.InsertarReserva(cedula, 1, horario, dia.ToShortDateString(), "Media", 0, 0, "0"));
                // Cancelled as the cancellation pages cancel it (ReservasBll.CancelarReserva): it no longer counts.
                new ReservasBll(1).CancelarReserva(cancelada, "prueba", 0, cdplusu, false, 1, cedula, 1, "Factura");
                var fila = ws.ConsultarHorarios(cdclase).Rows.Cast<DataRow>().Single();
                // The timetable saves no capacity of its own: the class's (20) is given, with its one active booking.
                Assert.Equal("20|1", Convert.ToInt32(fila["cupo_maximo"]) + "|" + Convert.ToInt32(fila["reservas"]));
            });
        }
    }
}
