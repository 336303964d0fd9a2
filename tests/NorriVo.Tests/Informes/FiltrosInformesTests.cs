/*
 * Reads the report pages' markup from the web project's source tree to find the defaults their
 * forms submit, then passes those values to the pages' static web methods and checks that the sold
 * plan appears. Pagina extends the billing tests' page, so each test gets its own branch, client
 * and sale. Entrar runs before Vender or VenderPlanGrande, and the report helpers then read Plan
 * and Sucursal as the sale left them. A third test scans every report page whose code loads
 * branches and fails on any numeric branch input.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Informes
{
    /// <summary>The report forms' defaults and lists as their markup gives them (the expiries' "Todos" plan, the plan summaries'
    /// last plan, the branch lists), run through the pages' web methods over a plan that the billing tests' page sells on a
    /// branch of its own.</summary>
    public class FiltrosInformesTests
    {
        /// <summary>
        /// The path climbs four levels from the test binaries' folder into the web project's src
        /// folder, so it depends on the build output staying at that depth. A missing page throws
        /// from File.ReadAllText.
        /// </summary>
        internal static string Marcado(string pagina)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/" + pagina));
        }

        public class Pagina : Facturacion.PaginasFacturacionTests.Pagina
        {
            /// <summary>A plan of the branch whose code is above four digits, sold to the client today.</summary>
            public void VenderPlanGrande()
            {
                // Adding the branch to 10000000 gives an eight-digit code that belongs to this
                // branch alone. For example, branch 37 gives 10000037. Plan is set before the
                // insert and before Vender, so both use the same code.
                Plan = 10000000 + Sucursal;
                using (var ctx = new AbstractEntityDataContext())
                {
                    // The plan row is committed before Vender is called, so the sale finds the
                    // plan already stored.
                    ctx.gim_planes.InsertOnSubmit(new gim_planes { cdgimnasio = 1, pla_codigo = Plan, pla_descripc = "MES " + Plan, pla_tipo = "M", pla_tipoMensualidad = "M", pla_cantidad = 1, pla_vigencia = 30, pla_valor = 100000, pla_can_tiq_spi = 0, bits_replica = "1" });
                    ctx.SubmitChanges();
                }
                Vender();
            }

            public string[] Vencimientos(string plan)
            {
                // The window runs from today to one month and one day ahead. Each row is flattened
                // to "client|plan" so that one Assert.Equal compares the whole list.
                return Solnotra.NorriVo.Informes.Movement.Expiration.LoadDataReport(Sucursal, 0, DateTime.Today, DateTime.Today.AddMonths(1).AddDays(1), false, false, false, plan, "0", "0")
                    .Select(f => f.clientId + "|" + f.planId).ToArray();
            }

            public string[] Resumenes(int hasta)
            {
                // Both summaries cover today only and plans 0 through hasta, so a plan code above
                // hasta would drop out of both.
                var resumen = Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_PlanSummary.getReportSummaryServer(new ePlanSummary.options { dateFrom = DateTime.Today,
                    dateTo = DateTime.Today, planFrom = 0, planTo = hasta, nit = "0", idBranch = Sucursal });
                var planes = Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_Reporteresumenplanes.CargarReporte(new Solnotra.NorriVo.Empleado.Informes.Empleado_Informes_Reporteresumenplanes.ConsultaReporte {
                    Fechadesde = DateTime.Today.ToString("yyyy-MM-dd"), Fechahasta = DateTime.Today.ToString("yyyy-MM-dd"), desde = 0, hasta = hasta, nitempresa = "0", intsucursal = Sucursal });
                // Summary rows come first, then the plans report's rows, each as "code|quantity".
                return resumen.Select(f => f.code + "|" + f.quantity).Concat(planes.Select(f => f.Codigo + "|" + f.Cantidad)).ToArray();
            }
        }

        [Fact]
        public void ExpirationWithThePlanListOnTodosListsTheExpiry()
        {
            string todos = Regex.Match(Marcado("Informes/Movement/Expiration.aspx"), "<select id=\"plan\"[^>]*><option value=\"([^\"]*)\">Todos<").Groups[1].Value;
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            pagina.Vender();
            // Exactly one row is expected, the sold client with the sold plan, so a filter that
            // dropped rows or let others in fails.
            Assert.Equal(new[] { pagina.Cliente + "|" + pagina.Plan }, pagina.Vencimientos(todos));
        }

        [Fact]
        public void APlanAboveFourDigitsCountsInBothPlanSummariesByDefault()
        {
            // Reads each page's default upper plan bound. The equality check that follows keeps
            // both defaults in step, so one value drives both reports.
            int resumen = int.Parse(Regex.Match(Marcado("Empleado/Informes/PlanSummary.aspx"), "id=\"opts_planTo\"[^>]*value=\"(\\d+)\"").Groups[1].Value);
            int planes = int.Parse(Regex.Match(Marcado("Empleado/Informes/Reporteresumenplanes.aspx"), "id=\"rpt_hasta\"[^>]*value=\"(\\d+)\"").Groups[1].Value);
            Assert.Equal(resumen, planes);
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            pagina.VenderPlanGrande();
            // Expects one "plan|1" entry per report, which holds only when the default bound
            // reaches the eight-digit code.
            Assert.Equal(new[] { pagina.Plan + "|1", pagina.Plan + "|1" }, pagina.Resumenes(resumen));
        }

        /// <summary>Each report page (Informes, Empleado/Informes) whose code has CargarSucursales takes the branch from a list (none is a number box), filled from
        /// that method when its company is chosen.</summary>
        [Fact]
        public void ReportPagesWithCargarSucursalesTakeTheBranchFromAList()
        {
            var raiz = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/");
            // Keeps only pages whose code-behind declares CargarSucursales(string nit). The
            // leading space in the search text stops it matching longer names that end the same
            // way.
            var paginas = new[] { "Informes", "Empleado/Informes" }.SelectMany(c => Directory.GetFiles(raiz + c, "*.aspx", SearchOption.AllDirectories))
                .Where(a => File.Exists(a + ".cs") && File.ReadAllText(a + ".cs").Contains(" CargarSucursales(string nit)")).ToList();
            // Stops the scan from passing on an empty list if the path or the method signature no
            // longer matches any file.
            Assert.NotEmpty(paginas);
            // Case-insensitive match on any number input whose id contains "ucursal" or "ranch",
            // which covers both spellings with either capital. File names are collected so a
            // failure lists the offending pages.
            var cajas = paginas.Where(a => Regex.IsMatch(File.ReadAllText(a), "<input type=\"number\" id=\"[^\"]*(ucursal|ranch)[^\"]*\"", RegexOptions.IgnoreCase))
                .Select(Path.GetFileName).ToArray();
            Assert.Empty(cajas);
            // Checks one page concretely: the expiries form must fill the list with id branchId
            // when its company is chosen.
            Assert.Contains("sucursalesInforme(this, '#branchId')", Marcado("Informes/Movement/Expiration.aspx"));
        }
    }
}
