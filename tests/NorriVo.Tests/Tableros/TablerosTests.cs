using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Principal;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The staff home dashboards, through their pages' web methods on the staff session.</summary>
    public class TablerosTests
    {
        /// <summary>Runs pages' web methods in an application domain of its own (System.Web, once loaded, takes over the
        /// configuration that the other tests read their connections from); answers their result as JSON.</summary>
        public class PaginaAparte : MarshalByRefObject
        {
            /// <summary>Enters the page with the staff session, keeping the test's configuration: System.Web, once started,
            /// answers ConfigurationManager from the site's hosting, which a test has not.</summary>
            static void Entrar(int sucursal, string pagina)
            {
                var sesion = SesionEmpleado.Crear(sucursal: sucursal);
                var campo = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                var propio = campo.GetValue(null);
                SesionEmpleado.Entrar(sesion, pagina);
                campo.SetValue(null, propio);
            }
            public string Gerente(int sucursal, int year)
            {
                Entrar(sucursal, "/Empleado/Principal/GraficasGerente.aspx?id=1");
                return JsonConvert.SerializeObject(Empleado_Principal_GraficasGerente.CargarDatos(sucursal, year));
            }
            public string Empleado(int sucursal)
            {
                Entrar(sucursal, "/Empleado/Principal/GraficasEmpleado.aspx?id=1");
                return JsonConvert.SerializeObject(Empleado_Principal_GraficasEmpleado.CargarDatos());
            }
        }

        public static T EnPagina<T>(Func<PaginaAparte, T> llamada)
        {
            var dominio = AppDomain.CreateDomain("pagina", null, AppDomain.CurrentDomain.SetupInformation);
            try { return llamada((PaginaAparte)dominio.CreateInstanceAndUnwrap(typeof(PaginaAparte).Assembly.FullName, typeof(PaginaAparte).FullName)); }
            finally { AppDomain.Unload(dominio); }
        }

        [Fact]
        public void ManagersDashboardShowsTheMonthsSalesAndClientsOfTheBranch()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            Datos.Factura(suc, cliente, 100000, hoy, hoy.AddMonths(1));

            var filas = JArray.Parse(EnPagina(p => p.Gerente(suc, hoy.Year)));
            string mes = new[] { "enero", "febrero", "marzo", "abril", "mayo", "junio", "julio", "agosto", "septiembre", "octubre", "noviembre", "diciembre" }[hoy.Month - 1];
            JToken Real(int tipo) => filas.Single(f => (int)f["tipo"] == tipo && !(bool)f["bitPresupuesto"]);
            Assert.Equal("100000", (string)Real(1)[mes]);
            Assert.Equal("1", (string)Real(2)[mes]);
            Assert.Equal("0", (string)Real(3)[mes]);
            Assert.Equal("1", (string)Real(4)[mes]);
        }

        [Fact]
        public void EmployeesDashboardShowsTheirSalesByPlanAndTheButtonsCounts()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            Datos.Factura(suc, Datos.Cliente(suc, hoy), 50000, hoy, hoy.AddMonths(1));
            Datos.Cliente(suc, hoy);

            var graficas = JArray.Parse(EnPagina(p => p.Empleado(suc)));
            Assert.Equal(50000m, (decimal)graficas.Single(g => (int)g["tipo"] == 1)["datos"][0]["value"]);
            Assert.Equal(50000m, (decimal)graficas.Single(g => (int)g["tipo"] == 7)["datos"].Single()["value"]);
            var botones = graficas.Single(g => (int)g["tipo"] == 6)["datos"];
            Assert.Equal(1m, (decimal)botones.Single(b => (string)b["key"] == "5")["value"]);
            Assert.Equal(1m, (decimal)botones.Single(b => (string)b["key"] == "8")["value"]);
        }
    }
}
