/*
 * Checks the manager and employee home dashboards by seeding a branch with clients and invoices
 * through Datos. It then calls each page's CargarDatos web method with Pagina.Web and reads the
 * JSON rows. Each test uses its own new branch, so the counts start from zero.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Principal;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The staff home dashboards, through their pages' web methods on the staff session.</summary>
    public class TablerosTests
    {
        [Fact]
        public void ManagersDashboardShowsTheMonthsSalesAndClientsOfTheBranch()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            // One invoice of 100000 dated today, running for a month, should be the month's only
            // sale and client for the branch.
            Datos.Factura(suc, cliente, 100000, hoy, hoy.AddMonths(1));

            var filas = JArray.Parse(Pagina.Web(suc, "/Empleado/Principal/GraficasGerente.aspx?id=1", typeof(Empleado_Principal_GraficasGerente), "CargarDatos", suc, hoy.Year));
            // Maps the month to the row's Spanish column name; for example, March gives Month 3,
            // index 2, "marzo".
            string mes = new[] { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" }[hoy.Month - 1];
            // Each tipo has a budget row and an actual row; this local function keeps only the row
            // whose bitPresupuesto is false.
            JToken Real(int tipo) => filas.Single(f => (int)f["tipo"] == tipo && !(bool)f["bitPresupuesto"]);
            Assert.Equal("100000", (string)Real(1)[mes]);
            Assert.Equal("1", (string)Real(2)[mes]);
            Assert.Equal("0", (string)Real(3)[mes]);
            // Tipos 2 and 4 each count the single new client, while tipo 3 stays at 0 with this
            // seed.
            Assert.Equal("1", (string)Real(4)[mes]);
        }

        [Fact]
        public void EmployeesDashboardShowsTheirSalesByPlanAndTheButtonsCounts()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            Datos.Factura(suc, Datos.Cliente(suc, hoy), 50000, hoy, hoy.AddMonths(1));
            // A second client with no invoice, added after the invoiced one, gives the button
            // counts something to tally besides the sale.
            Datos.Cliente(suc, hoy);

            var graficas = JArray.Parse(Pagina.Web(suc, "/Empleado/Principal/GraficasEmpleado.aspx?id=1", typeof(Empleado_Principal_GraficasEmpleado), "CargarDatos"));
            Assert.Equal(50000m, (decimal)graficas.Single(g => (int)g["tipo"] == 1)["datos"][0]["value"]);
            // Tipo 7 must hold exactly one entry, the single 50000 invoice, whereas tipo 1 is read
            // only at its first entry.
            Assert.Equal(50000m, (decimal)graficas.Single(g => (int)g["tipo"] == 7)["datos"].Single()["value"]);
            var botones = graficas.Single(g => (int)g["tipo"] == 6)["datos"];
            Assert.Equal(1m, (decimal)botones.Single(b => (string)b["key"] == "5")["value"]);
            // Buttons are keyed by strings; keys "5" and "8" must each count 1 for this seed.
            Assert.Equal(1m, (decimal)botones.Single(b => (string)b["key"] == "8")["value"]);
        }
    }
}
