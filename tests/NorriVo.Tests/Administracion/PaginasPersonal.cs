using System;
using System.Linq;
using NorriVo.Core.Entidades;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>Runs staff pages' web methods with the staff session in an application domain of its own: System.Web,
    /// once loaded, takes over the configuration that the other tests read their connections from. Each call answers
    /// text, or the message of what it threw.</summary>
    public class PaginasPersonal : MarshalByRefObject
    {
        public static T En<T>(Func<PaginasPersonal, T> llamada)
        {
            var dominio = AppDomain.CreateDomain("personal", null, AppDomain.CurrentDomain.SetupInformation);
            try { return llamada((PaginasPersonal)dominio.CreateInstanceAndUnwrap(typeof(PaginasPersonal).Assembly.FullName, typeof(PaginasPersonal).FullName)); }
            finally { AppDomain.Unload(dominio); }
        }

        private static string Correr(string pagina, Func<string> llamada)
        {
            try
            {
                // The test's own configuration stays in place: System.Web, once started, would answer it from a site's hosting.
                var campo = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                var propia = campo.GetValue(null);
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), pagina);
                campo.SetValue(null, propia);
                return llamada();
            }
            catch (Exception ex) { return ex.GetBaseException().Message; }
        }

        /// <summary>Saves a terminal of branch 1 and lists the gym's terminals whose name holds it: "name|branchName|state".</summary>
        public string TerminalGuardadaYListada(string nombre, string ip)
        {
            return Correr("/Empleado/Administracion/Terminals.aspx?id=1", () =>
            {
                Solnotra.NorriVo.Empleado.Administracion.Terminals.SaveTerminal(new eTerminal { name = nombre, ipAddress = ip, branchId = 1, terminalType = 1, dialTypeId = 1, state = true, port = "4370" });
                return string.Join(";", Solnotra.NorriVo.Empleado.Administracion.Terminals.GetTerminals(1, nombre, "", 0).Select(t => t.name + "|" + t.branchName + "|" + t.state))
                    + "#" + Solnotra.NorriVo.Empleado.Administracion.Terminals.GetTerminalsList().Count(t => t.name == nombre);
            });
        }

        /// <summary>Saves an active employee (no photo) on the employees page and lists the gym's employees and the active
        /// ones: "save message|name|position of the employee in the full list|in the active list".</summary>
        public string EmpleadoGuardadoYListado(string cedula)
        {
            return Correr("/Empleado/Modulo/Empleados.aspx?id=1", () =>
            {
                string guardado = Solnotra.NorriVo.Empleado.Modulo.Empleados.guardarEmpleados(cedula, true, "Lina", "Mora", "Paz", "1990-01-15", 0, "lina@norrivo.local", "O+", 2,
                    "Calle 2", 6010000001, 3000000001, DateTime.Today.ToString("yyyy-MM-dd"), 0, 0, "900000001", 1, 0, true, "", 0, "", false, false, false, cedula, 1, "", false, "");
                var todos = Solnotra.NorriVo.Empleado.Modulo.Empleados.cargarEmpleados();
                var activos = Solnotra.NorriVo.Empleado.Modulo.Empleados.filterEmployee("-1", "true");
                var inactivos = Solnotra.NorriVo.Empleado.Modulo.Empleados.filterEmployee("-1", "false") ?? new System.Collections.Generic.List<Solnotra.NorriVo.Empleado.Modulo.Empleados.EmpleadosEntidad>();
                return guardado + "|" + todos.Single(e => e.identificacion == cedula).nombre + "|" + activos.Single(e => e.identificacion == cedula).estado + "|" + inactivos.Count(e => e.identificacion == cedula);
            });
        }

        /// <summary>Saves a zone of branch 1 and lists the gym's zones, active zones and the zones of branch 1 with that name.</summary>
        public string ZonaGuardadaYListada(string nombre, bool activa)
        {
            return Correr("/Empleado/Configuracion/Zonas.aspx?id=1", () =>
            {
                Solnotra.NorriVo.Empleado.Configuracion.Zonas.SaveZonas(new eZonas { name = nombre, zonalId = "Z", branchId = 1, descripcion = "Piscina", state = activa });
                return string.Join(",", new[] { Solnotra.NorriVo.Empleado.Configuracion.Zonas.GetZonas(), Solnotra.NorriVo.Empleado.Configuracion.Zonas.GetZonasActivas(),
                    Solnotra.NorriVo.Empleado.Configuracion.Zonas.GetZonasPlanesNuevo(1) }.Select(l => l.Count(z => z.name == nombre && z.NombreSucursal != null)));
            });
        }
    }

    /// <summary>Terminals (Empleado/Administracion/Terminals) and zones (Empleado/Configuracion/Zonas) of the gym,
    /// through the pages' web methods.</summary>
    public class TerminalesZonasTests
    {
        [Fact]
        public void ATerminalSavedOnThePageIsListedWithItsBranch()
        {
            string nombre = "Torniquete " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string ip = "10.1." + new Random().Next(1, 250) + "." + new Random().Next(1, 250);
            Assert.Equal(nombre + "|Principal|True#1", PaginasPersonal.En(p => p.TerminalGuardadaYListada(nombre, ip)));
        }

        [Fact]
        public void AnInactiveZoneIsListedButNotOfferedToActiveListsOrNewPlans()
        {
            string nombre = "Zona " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("1,1,1", PaginasPersonal.En(p => p.ZonaGuardadaYListada(nombre, true)));
            Assert.Equal("1,0,0", PaginasPersonal.En(p => p.ZonaGuardadaYListada(nombre + "x", false)));
        }
    }
}

namespace NorriVo.Tests.Administracion
{
    /// <summary>The gym's employees (Empleado/Modulo/Empleados), through the page's web methods.</summary>
    public class EmpleadosTests
    {
        [Fact]
        public void AnEmployeeSavedOnThePageIsListedAmongTheActiveOnes()
        {
            string cedula = "6" + new Random().Next(10000000, 99999999);
            Assert.Equal("El empleado se registró correctamente|Lina Mora Paz|Activo|0", PaginasPersonal.En(p => p.EmpleadoGuardadoYListado(cedula)));
        }
    }
}
