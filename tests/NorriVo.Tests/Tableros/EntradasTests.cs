/*
 * Checks the entries-by-date drill-down and the gym's list of entries. The entries are written
 * straight to gim_entradas_usuarios for a fresh client in a random branch, so only this test's
 * rows match the queries.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes.Movement;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The entries-by-date report's drill-down of a client's day (Informes/Movement/EntriesByDate), through its page's web method.</summary>
    public class EntradasTests
    {
        [Fact]
        public void ClientsDayListsItsEntriesWithTheirStayAndTotal()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            using (var ctx = new AbstractEntityDataContext())
            {
                // Two visits today: 08:00 to 09:30 and 18:00 to 18:45.
                ctx.gim_entradas_usuarios.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = 1, enusu_sucursal = suc, enusu_identifi = cliente,
                    enusu_fecha_entrada = hoy.AddHours(8), enusu_hora_entrada = hoy.AddHours(8), enusu_hora_salida = hoy.AddHours(9.5), enusu_referenciacodigo = "7", enusu_plan = 0 });
                ctx.gim_entradas_usuarios.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = 2, enusu_sucursal = suc, enusu_identifi = cliente,
                    enusu_fecha_entrada = hoy.AddHours(18), enusu_hora_entrada = hoy.AddHours(18), enusu_hora_salida = hoy.AddHours(18.75), enusu_referenciacodigo = "7", enusu_plan = 0 });
                ctx.SubmitChanges();
            }

            var filas = JArray.Parse(Pagina.Web(suc, "/Informes/Movement/EntriesByDate.aspx?id=1", typeof(EntriesByDate), "GetEntriesByClient", cliente, hoy.ToString("yyyy-MM-dd"), 7, suc));
            // Each stay is exit minus entry, listed in entry order: 1.5 h shows as 01:30 and 0.75
            // h as 00:45.
            Assert.Equal(new[] { "01:30", "00:45" }, filas.Select(f => (string)f["permanency"]));
            // The total is 01:30 + 00:45 = 02:15, read from the first row.
            Assert.Equal("02:15:00", (string)filas[0]["totalHours"]);
        }

        [Fact]
        public void GymsEntriesAreListedWhenEnumerated()
        {
            int suc = Datos.Sucursal();
            string cliente = Datos.Cliente(suc, DateTime.Today);
            using (var ctx = new AbstractEntityDataContext())
            {
                // This entry has no exit time.
                ctx.gim_entradas_usuarios.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = 1, enusu_sucursal = suc, enusu_identifi = cliente,
                    enusu_fecha_entrada = DateTime.Today.AddHours(8), enusu_hora_entrada = DateTime.Today.AddHours(8), enusu_referenciacodigo = "7", enusu_plan = 0 });
                ctx.SubmitChanges();
            }
            // Cast and Single walk the whole result, and exactly one of gym 1's entries must
            // belong to this client.
            Assert.Single(new NorriVo.Core.BLL.EntradasUsuarioBll(1).GetIngresosByGym(1).Cast<gim_entradas_usuarios>(), e => e.enusu_identifi == cliente);
        }
    }
}
