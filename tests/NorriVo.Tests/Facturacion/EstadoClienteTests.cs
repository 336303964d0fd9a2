using System;
using Xunit;
using Ma = Solnotra.NorriVo.Empleado.Maestros;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>A client's state (issue 13, job 1) on the staff clients master page: made inactive and active again, and
    /// retired, on a client with a plan sold on the billing page. (The staff pages have no save of a new client.)</summary>
    public class EstadoClienteTests
    {
        public class PaginaEstado : PaginasFacturacionTests.Pagina
        {
            public string[] CambiarEstado()
            {
                Vender();
                bool inactivo = Ma.Empleado_Maestros_Clientes.InActivarMaestro(Cliente, 1);
                bool? estado1 = Ma.Empleado_Maestros_Clientes.cargarEditarClientes(Cliente).cli_estado;
                bool activo = Ma.Empleado_Maestros_Clientes.ActivarMaestro(Cliente, 1);
                bool? estado2 = Ma.Empleado_Maestros_Clientes.cargarEditarClientes(Cliente).cli_estado;
                var retiro = Ma.Empleado_Maestros_Clientes.ValidateTermPlanClientRetired(Cliente);
                bool retirado = Ma.Empleado_Maestros_Clientes.RetireClient(Cliente);
                return new[] { inactivo + "|" + estado1 + "|" + activo + "|" + estado2, Newtonsoft.Json.JsonConvert.SerializeObject(retiro),
                               retirado + "|" + Ma.Empleado_Maestros_Clientes.cargarEditarClientes(Cliente).cli_bitRetired };
            }
        }

        [Fact]
        public void ClientIsMadeInactiveActiveAgainAndRetired()
        {
            var p = Aparte.Crear<PaginaEstado>();
            p.Entrar();
            var r = p.CambiarEstado();
            Assert.Equal("True|False|True|True", r[0]);
            Assert.Contains("\"planId\":" + p.Plan + ",\"planValue\":100000.0", r[1]);
            Assert.Contains("\"quantityInvoices\":1", r[1]);
            Assert.Equal("True|True", r[2]);
        }
    }
}
