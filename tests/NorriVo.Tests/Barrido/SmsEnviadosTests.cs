/*
 * Inserts three SMS log rows for a random gym and checks the text that consultarSmsEnviados
 * returns for a range running from yesterday to today.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Barrido
{
    /// <summary>The mail-server settings page's count of the text messages sent (obtenerSmsEnviados).</summary>
    public class SmsEnviadosTests
    {
        [Fact]
        public void CountsTheGymsSentMessagesOfTheDays()
        {
            int gym = new Random().Next(700000, 799999);
            using (var dc = new AbstractEntityDataContext(1))
            {
                // ExecuteCommand turns the {0} to {2} placeholders into query parameters.
                const string fila = "INSERT INTO gim_registro_envio_sms (cdgimnasio, idsucursal, identificacion, celular, Estado, bitEnviado, dtmFecha) VALUES ({0}, 1, '1', '3000000000', 'prueba', {1}, {2})";
                dc.ExecuteCommand(fila, gym, true, DateTime.Today.AddHours(23));
                dc.ExecuteCommand(fila, gym, false, DateTime.Today.AddHours(9));
                dc.ExecuteCommand(fila, gym, true, DateTime.Today.AddDays(-3));
            }
            // Only the row sent today at 23:00 counts. The other row from today is unsent, and the
            // third is three days old. Counting the 23:00 row shows the end date covers the whole
            // of today.
            Assert.Equal("SMS enviados: 1", new ServidorCorreoBll().consultarSmsEnviados(DateTime.Today.AddDays(-1), DateTime.Today, gym));
        }
    }
}
