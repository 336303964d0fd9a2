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
                int cdclase;
                Datos.ClaseConHorario(DateTime.Today.AddDays(2), out cdclase);
                Aparte.Pedido("/WebServices/WSComunicaNetVigente.asmx", "id=1");
                // The timetable saves no capacity of its own: the class's (20) is given.
                Assert.Equal(20, Convert.ToInt32(new WSComunicaNetVigente().ConsultarHorarios(cdclase).Rows.Cast<DataRow>().Single()["cupo_maximo"]));
            });
        }
    }
}
