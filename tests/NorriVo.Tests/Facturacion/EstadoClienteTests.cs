using System;
using System.Linq;
using NorriVo.Core.DAL;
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

            /// <summary>The masters page's delete of a client of gym 2, sent gym 2, then of the session's own client:
            /// "deleted|rows of the gym 2 client left|own client deleted".</summary>
            public string BorrarClientes()
            {
                string otro = Cliente + "2";
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cli_identifi = otro, cdgimnasio = 2, cli_nombres = "Eva", cli_primer_apellido = "Gil", cli_tipo_identifi = 1, cli_sexo = 1,
                        cli_estado = true, bits_replica = "1", TypePersonID = 1, TaxSystemID = 1 });
                    ctx.SubmitChanges();
                }
                bool borrado = Ma.Empleado_Maestros_Clientes.eliminarMaestro(otro, 2);
                using (var ctx = new AbstractEntityDataContext())
                    return borrado + "|" + ctx.gim_clientes.Count(c => c.cli_identifi == otro && c.cdgimnasio == 2) + "|" + Ma.Empleado_Maestros_Clientes.eliminarMaestro(Cliente, 1);
            }

            /// <summary>The clients page's change of identification, without a staff session and then with one, the caller
            /// naming gym 2, branch 0 and another user: "refusal|rows of the new identification in gym 1|branch and user recorded".</summary>
            public string CambiarIdentificacion()
            {
                string nueva = "9" + Cliente.Substring(1), sinSesion;
                double actual = double.Parse(nueva);
                var sesion = System.Web.HttpContext.Current.Session["Empleado"];
                System.Web.HttpContext.Current.Session["Empleado"] = null;
                sinSesion = Error(() => Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_ClientesRespaldo.acciones(1, Sucursal, "1000000001", Cliente, nueva));
                System.Web.HttpContext.Current.Session["Empleado"] = sesion;
                Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_ClientesRespaldo.acciones(2, 0, "55", Cliente, nueva);
                using (var ctx = new AbstractEntityDataContext())
                {
                    var cambio = ctx.gim_cambio_id.Where(c => c.cdgimnasio == 1 && c.cambio_id_actual == actual).ToList().Last();
                    return sinSesion + "|" + ctx.gim_clientes.Count(c => c.cli_identifi == nueva && c.cdgimnasio == 1) + "|" + cambio.cambio_sucursal + "|" + cambio.cambio_usuario;
                }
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

        [Fact]
        public void TheMastersPageDeletesOnlyAClientOfTheSessionsGym()
        {
            var p = Aparte.Crear<PaginaEstado>();
            p.Entrar();
            Assert.Equal("False|1|True", p.BorrarClientes());
        }

        [Fact]
        public void TheClientsPageChangesAnIdentificationOnlyForAStaffSessionAndInItsGym()
        {
            var p = Aparte.Crear<PaginaEstado>();
            p.Entrar();
            Assert.Equal("DeadSession|1|" + p.Sucursal + "|1000000001", p.CambiarIdentificacion());
        }
    }
}
