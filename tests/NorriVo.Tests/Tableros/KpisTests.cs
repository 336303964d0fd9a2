/*
 * Seeds a fresh branch with members, entries and a visit in the current month, then checks the KPI
 * report's totals. A second test sells a plan spanning the previous month and checks the
 * drill-down methods that list the members behind each figure. A third checks that a
 * branch-restricted user is refused another branch. Periods are the month and year joined by an
 * underscore, with no zero padding.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes.InformesKPIs;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The KPI report (Informes/InformesKPIs/InformesKPIsModulo), through its page's web methods.</summary>
    public class KpisTests
    {
        const string Ruta = "/Informes/InformesKPIs/InformesKPIsModulo.aspx?id=1";

        [Fact]
        public void KpiReportCountsTheBranchsMembersVisitorsAndMembersAtRisk()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string socia = Datos.Cliente(suc, hoy, sexo: 1);
            // One member, with sexo 1, gets five entries on the first day of the month at hours 1
            // to 5.
            Datos.Factura(suc, socia, 80000, hoy, hoy.AddMonths(1));
            using (var ctx = new AbstractEntityDataContext())
            {
                for (int i = 1; i <= 5; i++)
                    ctx.gim_entradas_usuarios.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = i, enusu_sucursal = suc, enusu_identifi = socia,
                        enusu_fecha_entrada = new DateTime(hoy.Year, hoy.Month, 1).AddHours(i), enusu_plan = 0 });
                // The visit id takes another Datos.Sucursal() value, and the visitor a fresh
                // identification.
                ctx.Visit.InsertOnSubmit(new Visit { Id = Datos.Sucursal(), cdgimnasio = 1, VisitorId = Datos.Identificacion(), Branch = suc, DateVisit = hoy, bits_replica = "" });
                ctx.SubmitChanges();
            }
            // A second member, with sexo 2, has a plan but no entries.
            Datos.Factura(suc, Datos.Cliente(suc, hoy, sexo: 2), 80000, hoy, hoy.AddMonths(1));

            var kpi = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarInformeKPIs", "0", suc, hoy.Month + "_" + hoy.Year, "1"));
            Assert.Equal("2", (string)kpi["resumenAfiliados"]["ClientesActivosMesActual"]);
            Assert.Equal("2", (string)kpi["resumenAfiliados"]["AltasActual"]);
            Assert.Equal("1", (string)kpi["generosAfiliados"].Single(g => (string)g["Sexo"] == "FEMENINO")["cantidad"]);
            Assert.Equal("2", (string)kpi["afiliadosporEdad"]["entre_31_60"]);
            // The member with five entries falls in Acc_4_a_7, and the member with none gives
            // TotalSinAccesos 1.
            Assert.Equal("1", (string)kpi["AccesosGeneral"]["Acc_4_a_7"]);
            Assert.Equal("1", (string)kpi["SinAccesosGeneral"]["TotalSinAccesos"]);

            var captacion = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarInformeKPIsCaptacionFidelizacion", "0", suc, hoy.Month + "_" + hoy.Year));
            Assert.Equal("1", (string)captacion["visitantesGeneral"]["Cantidad"]);
            Assert.Equal("1", (string)captacion["cantidadDePersonasEnRiesgoEnGeneral"]["cantidadDePersonasEnRiesgoEnGeneral"]);
            // The last promedioE entry is five entries over two active members, 5 / 2 = 2.50,
            // given as a string with two decimals.
            Assert.Equal("2.50", (string)captacion["promedioE"].Last()["Cantidad"]);
        }

        [Fact]
        public void KpiDrillDownsListTheMembersBehindTheFigures()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            // This member joins and buys a plan a month earlier, and the plan runs to a month
            // after today, covering both months of the queried range.
            var antes = hoy.AddMonths(-1);
            string socio = Datos.Cliente(suc, antes, sexo: 2);
            Datos.Factura(suc, socio, 60000, antes, hoy.AddMonths(1));
            // desde is the previous month's period, built the same way as periodo.
            string periodo = hoy.Month + "_" + hoy.Year, desde = antes.Month + "_" + antes.Year;

            var riesgo = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarAfiliadosEnRiesgo_Lupa", "0", suc, periodo, desde, periodo));
            var fila = riesgo["afiliadosEnRiesgoTablaModal"].Single();
            Assert.Equal(socio, (string)fila["identificacion"]);
            Assert.Equal("Prueba Tablero", (string)fila["Nombre"]);
            // promedioE holds two entries for this two-month range.
            Assert.Equal(2, riesgo["promedioE"].Count());

            var accesos = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarAfiliadosPorAccesos_Lupa", "0", suc, periodo, desde, periodo));
            // The member has no entries, so Acc_0 counts 1.
            Assert.Equal("1", (string)accesos["DatosGeneralesAccesos_Lupa"]["Acc_0"]);
            var generos = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarAfiliados_GenerosLupa", "0", suc, periodo, "1", desde, periodo));
            // sexo 2 is reported as MASCULINO. Two rows carry the member with cantidad 1, as do
            // two age rows and the two plan rows below.
            Assert.Equal(2, generos["generosAfiliados"].Count(g => (string)g["Sexo"] == "MASCULINO" && (string)g["cantidad"] == "1"));
            var edades = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarAfiliadosPorEdadLupa", "0", suc, periodo, "1", desde, periodo));
            Assert.Equal(2, edades["afiliadosporEdadDetallado"].Count(e => (string)e["Tipo"] == "entre_31_60"));
            var planes = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarAfiliadosPorPlanes_Lupa", "0", suc, periodo, "1", desde, periodo));
            Assert.Equal(new[] { "1", "1" }, planes["afiliadosporplanes_detallado"].Select(p => (string)p["Contador_Detallado"]));
            var visitas = JObject.Parse(Pagina.Web(suc, Ruta, typeof(InformesKPIsModulo), "CargarAfiliadosPorEdadVisitantes", "0", suc, periodo, desde, periodo));
            // No visit was seeded in this test, so the visitors count is "0".
            Assert.Equal("0", (string)visitas["visitantesGeneral"]["Cantidad"]);
        }

        [Fact]
        public void AUserLimitedToOneBranchGetsNoKpisOfAnotherBranch()
        {
            string usuario = Datos.Identificacion();
            new NorriVo.Core.BLL.SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            // Passing "900000001" with a fresh branch the user was not given must throw. The
            // message here reads "Sucursal no permitida", spaced unlike the demographic page's
            // SucursalNoPermitida.
            Assert.Contains("Sucursal no permitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, Ruta, typeof(InformesKPIsModulo), "CargarInformeKPIs",
                "900000001", Datos.Sucursal(), DateTime.Today.Month + "_" + DateTime.Today.Year, "1")).Message);
        }
    }
}
