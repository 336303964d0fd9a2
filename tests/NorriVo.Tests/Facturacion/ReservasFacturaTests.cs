/*
 * Checks that the billing page's class-booking lookup for a client turns from false to true once a
 * booking is saved through the calendar page. The gym's renew-on-new-purchase setting is switched
 * on for the duration of the test. The setting's previous value (or NULL) is written back in a
 * finally block, so later tests see it unchanged.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Tests.Clases;
using Solnotra.NorriVo.Empleado.Reservas;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>The billing page's check for class bookings to renew on a new purchase (sp_ReservasClienteFactura).</summary>
    public class ReservasFacturaTests
    {
        [Fact]
        public void ClientsBookingIsFoundForRenewalOnANewPurchase()
        {
            Aparte.Correr(() =>
            {
                DateTime manana = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                // The class is scheduled for tomorrow, and cdplusu is the client's plan, which the
                // booking later sends as getPlanActua.
                int horario = Datos.ClaseConHorario(manana, out cdclase);
                string cedula = Datos.ClienteConPlan(out cdplusu);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // A bool? keeps a NULL setting apart from false, so the finally block can put NULL
                // back exactly.
                bool? antes;
                using (var ctx = new AbstractEntityDataContext())
                {
                    antes = ctx.tblConfiguracion.First(c => c.cdgimnasio == 1).bitRenovateReservationsNewBuy; // the seed's settings row
                    ctx.ExecuteCommand("UPDATE dbo.tblConfiguracion SET bitRenovateReservationsNewBuy = {0} WHERE cdgimnasio = 1", true);
                }
                try
                {
                    // With no booking yet the lookup must answer false, which shows that the later
                    // true comes from the saved booking.
                    Assert.False(M.Empleado_Modulo_Facturacion.ReservaDeClases(cedula));
                    // The booking is posted as the single-quoted JSON array the calendar page
                    // sends, marked getDataType 'Factura'. The date uses the current culture's
                    // short date format.
                    Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + manana.ToShortDateString() +
                        "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]");
                    Assert.True(M.Empleado_Modulo_Facturacion.ReservaDeClases(cedula));
                }
                finally
                {
                    using (var ctx = new AbstractEntityDataContext())
                        if (antes == null) ctx.ExecuteCommand("UPDATE dbo.tblConfiguracion SET bitRenovateReservationsNewBuy = NULL WHERE cdgimnasio = 1");
                        else ctx.ExecuteCommand("UPDATE dbo.tblConfiguracion SET bitRenovateReservationsNewBuy = {0} WHERE cdgimnasio = 1", antes.Value);
                }
            });
        }
    }
}
