/*
 * Runs the calendar page's flow for a client with a current plan: the client search, then the
 * booking data for one class slot, then a booking, after which the slot offers no booking data.
 * The setup matches the attendance test, so the stored procedures find a class tomorrow and a plan
 * on the client.
 */
using System;
using System.Linq;
using NorriVo.Tests.Clases;
using Solnotra.NorriVo.Empleado.Reservas;
using Xunit;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The staff calendar's client search and booking data on a client's current plan (spConsultarClientePlan,
    /// spConsultarClientePlanValidacion, spConsultarDatosPlanesUsuario), through the calendar page's web methods.
    /// </summary>
    public class CalendarioPlanClienteTests
    {
        [Fact]
        public void ClientWithAPlanIsFoundAndOfferedTheClassUntilBooked()
        {
            Aparte.Correr(() =>
            {
                DateTime manana = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                int horario = Datos.ClaseConHorario(manana, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");

                var cliente = Empleado_Calendario.cargarClienteConsulta().Single(c => c.identificacion == cedula);
                // The client name comes back with a trailing space, and the risk flag is NO.
                Assert.Equal("Ana Prueba |MENSUAL|NO", cliente.cliente + "|" + cliente.plan + "|" + cliente.riesgo);

                // Class, date, schedule and client identification together pick the slot that the
                // booking data is for.
                string dato = "[{getcdclase:'" + cdclase + "',getFechaHora:'" + manana.ToShortDateString() + "',getcdhorario_clase:'" + horario + "',getIdCliente:'" + cedula + "'}]";
                var datos = Empleado_Calendario.cargarDatosReserva(dato).Single();
                // Plan code 1, no booking held yet and 20 places left.
                Assert.Equal(cedula + "|Ana Prueba |MENSUAL|1|NO|20", datos.ID + "|" + datos.CLIENTE + "|" + datos.PLANU + "|" + datos.CODPLAN + "|" + datos.TIENERESERVA + "|" + datos.CUPOS);

                Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + manana.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]");
                // The instance method takes the deserialized object rather than the JSON text.
                Assert.Null(new Empleado_Calendario().listDatosReserva(1, Newtonsoft.Json.JsonConvert.DeserializeObject(dato))); // a booking held: nothing to offer
            });
        }
    }
}
