/*
 * Stores two notifications for a new client: one dated now with noti_estado true, and one dated 40
 * days back. It checks that the report for yesterday to today returns only the recent one, with
 * the client's name, the title and the read state.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The notifications report (Informes/InformeNotificaciones), through its page's web method.</summary>
    public class NotificacionesTests
    {
        [Fact]
        public void NotificationsReportListsTheClientsNotificationsOfTheRange()
        {
            int suc = Datos.Sucursal();
            string cliente = Datos.Cliente(suc, DateTime.Today);
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_centro_notificaciones.InsertOnSubmit(new gim_centro_notificaciones { cdgimnasio = 1, identificacion = cliente, noti_tipo = "Clase",
                    noti_titulo = "Clase cancelada", noti_descripcion = "Yoga de las 7", noti_fecha = DateTime.Now, noti_estado = true });
                // Dated 40 days back, this row lies outside the queried range and must not appear,
                // or Single fails.
                ctx.gim_centro_notificaciones.InsertOnSubmit(new gim_centro_notificaciones { cdgimnasio = 1, identificacion = cliente, noti_tipo = "Clase",
                    noti_titulo = "Antigua", noti_fecha = DateTime.Today.AddDays(-40), noti_estado = false });
                ctx.SubmitChanges();
            }

            var filas = JArray.Parse(Pagina.Web(suc, "/Informes/InformeNotificaciones.aspx?id=1", typeof(InformeNotificaciones), "cargarInforme",
                DateTime.Today.AddDays(-1), DateTime.Today, cliente));
            var fila = filas.Single();
            Assert.Equal("Prueba Tablero", (string)fila["nombreCliente"]);
            Assert.Equal("Clase cancelada", (string)fila["tituloNotificacion"]);
            // noti_estado true is reported as "Sin Leer".
            Assert.Equal("Sin Leer", (string)fila["estadoNotificacion"]);
        }
    }
}
