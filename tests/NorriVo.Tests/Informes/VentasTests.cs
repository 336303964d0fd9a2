using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Tests.Tableros;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes;
using Xunit;

namespace NorriVo.Tests.Informes
{
    /// <summary>The consolidated sales reports (Informes/ConsolidadoVentas through its web methods, Consolidated/SalesConsolidated
    /// through the code its page runs) over plans sold by the billing save (Datos.Factura) in a branch of their own: A buys
    /// today; B bought a plan that ended 5 days ago and renews today; C's plan ended 3 days ago; D's plan ends in 5 days and D
    /// cancelled (CancelacionPlanBll, as the debit's cancellation saves it).</summary>
    public class VentasTests
    {
        static readonly DateTime Hoy = DateTime.Today, Desde = Hoy.AddDays(-10), Hasta = Hoy.AddDays(10);

        static int Sucursal(out string a, out string b, out string c, out string d)
        {
            int suc = Datos.Sucursal();
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_sucursales.InsertOnSubmit(new gim_sucursales { suc_intpkIdentificacion = suc, cdgimnasio = 1, suc_strCodigo = suc.ToString(),
                    suc_strNombre = "Sede " + suc, suc_strfkGimnasioNit = "900000001", bits_replica = "", intFkIdDocumentoSoporte = 0 });
                ctx.SubmitChanges();
            }
            a = Datos.Cliente(suc, Hoy); b = Datos.Cliente(suc, Hoy); c = Datos.Cliente(suc, Hoy); d = Datos.Cliente(suc, Hoy);
            Datos.Factura(suc, a, 100000, Hoy, Hoy.AddMonths(1));
            Datos.Factura(suc, b, 50000, Hoy.AddDays(-40), Hoy.AddDays(-5));
            Datos.Factura(suc, b, 60000, Hoy, Hoy.AddMonths(1));
            Datos.Factura(suc, c, 70000, Hoy.AddDays(-35), Hoy.AddDays(-3));
            Datos.Factura(suc, d, 80000, Hoy.AddDays(-25), Hoy.AddDays(5));
            new CancelacionPlanBll(1).InsertCancelacionPlan(new gim_CancelacionPlan { cdgimnasio = 1, can_strIdentificacionCliente = d,
                can_dtmFechaCancelacion = DateTime.Now, can_intIdSucursal = suc, can_strTipoCancelacion = "Cancelar débito", can_intCancelationType = 3 });
            return suc;
        }

        [Fact]
        public void ConsolidadoVentasCountsTheBranchsSalesAndListsTheClientsBehindEachFigure()
        {
            int suc = Sucursal(out string a, out string b, out string c, out string d);
            string ruta = "/Informes/ConsolidadoVentas.aspx?id=1";

            var figuras = JArray.Parse(Pagina.Web(suc, ruta, typeof(ConsolidadoVentas), "cargarInformeCantidades", suc, Desde, Hasta, false, 0, "0"));
            Func<int, JToken> figura = v => figuras.Single(f => (int)f["variable"] == v);
            Assert.Equal(4, (int)figura(6)["cantidad"]);   // new units: each client's first plan
            Assert.Equal(1, (int)figura(7)["cantidad"]);   // renewed: B's second
            Assert.Equal(1, (int)figura(22)["cantidad"]);  // continuous: B's first ended less than 30 days before
            Assert.Equal(0, (int)figura(23)["cantidad"]);
            Assert.Equal(2, (int)figura(8)["cantidad"]);   // in force on the last day: A and B
            Assert.Equal(1, (int)figura(9)["cantidad"]);   // in arrears: C (D asked to cancel)
            Assert.Equal(1, (int)figura(17)["cantidad"]);  // dropped by cancellation: D
            var ventas = new PlanesUsuarioBll(1);
            Assert.Equal(428400d, ventas.getTotalVentasConsolidado(suc, Desde, Hasta, 1, "TotalPorFormaPago", 0, "0").fPagList.Single().value, 2);
            var cuotas = ventas.getTotalVentasConsolidado(suc, Desde, Hasta, 1, "CuotasMensuales", 0, "0");
            Assert.Equal("240000", cuotas.total);          // A, B's second and D: plans of 28 to 31 days

            var mora = JArray.Parse(Pagina.Web(suc, ruta, typeof(ConsolidadoVentas), "cargarClientes", 9, suc, Desde, Hasta, 0, "0")).Single();
            Assert.Equal(c, (string)mora["identificacion"]);
            Assert.Equal(Hoy.AddDays(-3).ToString("yyyy/MM/dd"), (string)mora["endDate"]);
            var nuevos = JArray.Parse(Pagina.Web(suc, ruta, typeof(ConsolidadoVentas), "cargarClientes", 6, suc, Desde, Hasta, 0, "0"));
            Assert.Equal(new[] { a, b, c, d }.OrderBy(x => x), nuevos.Select(n => (string)n["identificacion"]).OrderBy(x => x));
            Assert.All(nuevos, n => Assert.Equal("Pago único", (string)n["paymentType"]));
            var porPlan = JArray.Parse(Pagina.Web(suc, ruta, typeof(ConsolidadoVentas), "GetPlanDetail", 6, suc, Desde, Hasta, "0")).Single();
            Assert.Equal(4, (int)porPlan["quantity"]);
            Assert.Equal(4, (int)porPlan["quantityPU"]);

            // The concepts: the seeded variables, the page's own numbered from the last (12) on, "Total Ingresos" last.
            var conceptos = JArray.Parse(Pagina.Web(suc, ruta, typeof(ConsolidadoVentas), "getConceptos"));
            int vigentes = conceptos.ToList().FindIndex(x => (string)x["strDescripcion"] == "Afiliados totales vigentes");
            Assert.Equal(13, (int)conceptos[vigentes + 1]["intPKVariable"]);
            Assert.Equal(0, (int)conceptos.Last["intPKVariable"]);
        }

        [Fact]
        public void ARenewalAfterMoreThan30DaysIsAReentryAndAPlanUnpaid30DaysADrop()
        {
            int suc = Datos.Sucursal();
            string e = Datos.Cliente(suc, Hoy), f = Datos.Cliente(suc, Hoy), g = Datos.Cliente(suc, Hoy);
            Datos.Factura(suc, e, 50000, Hoy.AddDays(-100), Hoy.AddDays(-60));
            Datos.Factura(suc, e, 50000, Hoy, Hoy.AddMonths(1));
            Datos.Factura(suc, f, 50000, Hoy.AddDays(-70), Hoy.AddDays(-35));  // ended 35 days ago: 30 days unpaid 5 days ago
            Datos.Factura(suc, g, 50000, Hoy.AddDays(20), Hoy.AddDays(50));    // bought today, starts after the range
            var ventas = new PlanesUsuarioBll(1);
            Func<string, int> cuantos = accion => ventas.getTotalVentasConsolidado(suc, Desde, Hoy, 1, accion, 0, "0").cantidad;

            Assert.Equal(1, cuantos("UnidadesRenovadasReingreso"));
            Assert.Equal(0, cuantos("UnidadesRenovadasContinuas"));
            Assert.Equal(1, cuantos("AfiliadosBajaMora"));
            Assert.Equal(0, cuantos("TotalAfiliadosMora"));
            Assert.Equal(1, cuantos("AfiliadosConPlanPorIniciarPosteriormente"));
        }

        [Fact]
        public void SalesConsolidatedAnswersEachConceptOfTheBranchAndNothingForAnotherPeriod()
        {
            int suc = Sucursal(out _, out _, out _, out _);
            var opts = new eConsolidatedOptions { idBranch = suc, dateFrom = Desde, dateTo = Hasta, nit = "0", isIncludeRenewedClients = true };

            var items = JArray.Parse(new SalesConsolidatedBll(1).salesConsolidatedJSON(1, opts));
            Func<int, JToken> item = id => items.Single(i => (int)i["idConcept"] == id);
            Assert.Equal(4, (int)item(6)["quantity"]);
            Assert.Equal(300000d, (double)item(6)["value"]);
            Assert.Equal(2, (int)item(8)["quantity"]);
            Assert.Equal(120000d, (double)item(12)["value"]);  // B's first and C's: not monthly
            Assert.Equal("Ingresos", (string)item(11)["type"]);

            opts.dateFrom = opts.dateTo = new DateTime(2001, 1, 1);
            Assert.All(JArray.Parse(new SalesConsolidatedBll(1).salesConsolidatedJSON(1, opts)), i => Assert.Equal(0, (int)i["quantity"]));
        }

        [Fact]
        public void TheIncomeTotalRowsAchievementIsTheRatioOfIncomeToTargetNotASumOfPercentages()
        {
            int suc = Sucursal(out _, out _, out _, out _);
            var total = JArray.Parse(Pagina.Web(suc, "/Informes/ConsolidadoVentas.aspx?id=1", typeof(ConsolidadoVentas), "cargarInformeIngresos", suc, Desde, Hasta, false, "0"))
                .First(f => (int)f["variable"] == 0);
            Assert.Equal("100.00", (string)total["cumplimiento"]); // income and no target, as each concept with income shows
        }
    }
}
