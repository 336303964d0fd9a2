/*
 * Sells a 100000 plan on a fresh branch and adds one active and one voided expense for today. It
 * then checks both the expenses report and the profits report for that branch and day.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Gastos;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The expenses and profits reports (Empleado/Gastos), through their pages' web methods.</summary>
    public class GastosTests
    {
        [Fact]
        public void ExpensesAndProfitsReportsShowTheBranchsExpensesAndSales()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            Datos.Factura(suc, Datos.Cliente(suc, hoy), 100000, hoy, hoy.AddMonths(1));
            using (var ctx = new AbstractEntityDataContext())
            {
                // The number is the gym's highest expense number plus a Datos.Sucursal() value;
                // the ?? 0 covers a gym with no expenses yet. n + 1 goes to the second row.
                long n = (ctx.gim_gastos.Where(g => g.cdgimnasio == 1).Max(g => (long?)g.g_intNumeroEgreso) ?? 0) + Datos.Sucursal();
                ctx.gim_gastos.InsertOnSubmit(new gim_gastos { cdgimnasio = 1, g_intNumeroEgreso = n, g_intIdSucursal = suc, g_intIdTipoGasto = 1, g_intIdSubGrupoTipoGasto = 1,
                    g_floValor = 30000, g_strFormaPago = "EFECTIVO", g_dtmFechaCreacion = DateTime.Now, dtmFechaGasto = hoy, g_estado = "Activo" });
                // This 5000 expense is in state Anulado and must be left out of both reports.
                ctx.gim_gastos.InsertOnSubmit(new gim_gastos { cdgimnasio = 1, g_intNumeroEgreso = n + 1, g_intIdSucursal = suc, g_floValor = 5000,
                    g_dtmFechaCreacion = DateTime.Now, dtmFechaGasto = hoy, g_estado = "Anulado" });
                ctx.SubmitChanges();
            }

            // The filter is JSON text with dates as yyyy-MM-dd and every value as a string,
            // including the empty type and subgroup.
            string filtro = new JObject { ["fechadesde"] = hoy.ToString("yyyy-MM-dd"), ["fechahasta"] = hoy.ToString("yyyy-MM-dd"), ["idsucursal"] = suc.ToString(),
                ["idTipoGasto"] = "", ["idSubGrupo"] = "" }.ToString();
            var filas = JArray.Parse(Pagina.Web(suc, "/Empleado/Gastos/InformeGastos.aspx?id=1", typeof(Empleado_Gastos_InformeGastos), "selectReportWS", filtro));
            Assert.Equal("30000", (string)filas.Single()["valor"]);

            var utilidades = JArray.Parse(Pagina.Web(suc, "/Empleado/Gastos/InformeUtilidades.aspx?id=1", typeof(Empleado_Gastos_InformeUtilidades), "generarInformeUtilidadesWS",
                hoy, hoy, suc)).Single();
            // 119000 is 1.19 times the 100000 sale, the expenses are only the active 30000, and
            // 119000 − 30000 gives the 89000 profit.
            Assert.Equal("119000", (string)utilidades["tIngresos"]);
            Assert.Equal("30000", (string)utilidades["tEgresos"]);
            Assert.Equal("89000", (string)utilidades["tUtilidad"]);
        }
    }
}
