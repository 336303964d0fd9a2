using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>A client's group and identification as the clients, invoice and visitor pages read and change them
    /// (ClientesBll).</summary>
    public class ClientesTests
    {
        private static string NuevoCliente()
        {
            string cedula = "5" + new Random().Next(10000000, 99999999);
            using (var db = new AbstractEntityDataContext(1))
            {
                db.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = cedula, cli_nombres = "Rosa", cli_primer_apellido = "Luna", cli_mail = "rosa@example.com",
                    cli_sin_huella = false, cli_recordar = false, cli_modificado = 1, bits_replica = "", cli_bitRetired = false, TypePersonID = 1, TaxSystemID = 1, cli_GrupoFamiliar = true });
                db.SubmitChanges();
            }
            return cedula;
        }

        [Fact]
        public void AClientIsFoundWithItsGroupAndItsIdentificationChangesOnce()
        {
            string cedula = NuevoCliente(), nueva = "4" + new Random().Next(10000000, 99999999);
            DataRow fila = new ClientesBll(1).ConsultarClienteGruposSp(cedula, 1).Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { cedula, "Rosa Luna", "True" }, new[] { fila["identificacion"], fila["nombre_cliente"], fila["grupof"] }.Select(v => v.ToString()));

            Assert.True(new ClientesBll(1).CambioIdentificacionClientesp(1, 1, "1000000001", cedula, nueva));
            Assert.Empty(new ClientesBll(1).ConsultarClienteGruposSp(cedula, 1).Rows.Cast<DataRow>());
            Assert.Single(new ClientesBll(1).ConsultarClienteGruposSp(nueva, 1).Rows.Cast<DataRow>());
            var ex = Assert.Throws<Exception>(() => new ClientesBll(1).CambioIdentificacionClientesp(1, 1, "1000000001", cedula, nueva));
            Assert.StartsWith("No existe un cliente", ex.Message);
        }
    }
}
