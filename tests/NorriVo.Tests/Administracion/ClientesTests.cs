/*
 * Checks the client records behind the clients, invoice and visitor pages. Each test inserts a
 * fresh client through NuevoCliente, drives a business class, and reads the result back through
 * ClientesBll or a plain SQL query. A random identification keeps each client apart from earlier
 * runs. The data contexts and business classes are built for gym 1, and the tests pass 1 as gym
 * and branch throughout. The patient test runs its page call through Aparte.Crear, on a Pagina
 * subclass whose Cliente it reads.
 */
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
        /// <summary>
        /// Inserts a client of gym 1 and returns its identification; other test classes can call it
        /// too. A non-null nitEmpresa is stored in cli_empresasclientes to link the client to that
        /// client company, and with the default null the client has no company.
        /// </summary>
        internal static string NuevoCliente(string nitEmpresa = null)
        {
            // A "5" followed by eight random digits gives a nine-character identification;
            // Random.Next excludes its upper bound, so the number always has exactly eight digits.
            string cedula = "5" + new Random().Next(10000000, 99999999);
            using (var db = new AbstractEntityDataContext(1))
            {
                // cli_GrupoFamiliar set to true is what the group query later reads back as grupof
                // "True". The given name and first surname are what it joins into nombre_cliente.
                db.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = cedula, cli_nombres = "Rosa", cli_primer_apellido = "Luna", cli_mail = "rosa@example.com",
                    cli_sin_huella = false, cli_recordar = false, cli_modificado = 1, bits_replica = "", cli_bitRetired = false, TypePersonID = 1, TaxSystemID = 1, cli_GrupoFamiliar = true, cli_empresasclientes = nitEmpresa });
                db.SubmitChanges();
            }
            return cedula;
        }

        /// <summary>
        /// Finds the client with its group, changes its identification once, then checks that the
        /// old identification finds nothing, the new one finds the client, and repeating the change
        /// throws.
        /// </summary>
        [Fact]
        public void AClientIsFoundWithItsGroupAndItsIdentificationChangesOnce()
        {
            // The new identification starts with "4", so it can never equal the "5"-prefixed one
            // just created.
            string cedula = NuevoCliente(), nueva = "4" + new Random().Next(10000000, 99999999);
            DataRow fila = new ClientesBll(1).ConsultarClienteGruposSp(cedula, 1).Rows.Cast<DataRow>().Single();
            // The values are compared as text, so the bit column must read "True", and the name
            // must be the given name and first surname joined by one space.
            Assert.Equal(new[] { cedula, "Rosa Luna", "True" }, new[] { fila["identificacion"], fila["nombre_cliente"], fila["grupof"] }.Select(v => v.ToString()));

            // A true return means the change from the old identification to the new one was made.
            Assert.True(new ClientesBll(1).CambioIdentificacionClientesp(1, 1, "1000000001", cedula, nueva));
            Assert.Empty(new ClientesBll(1).ConsultarClienteGruposSp(cedula, 1).Rows.Cast<DataRow>());
            Assert.Single(new ClientesBll(1).ConsultarClienteGruposSp(nueva, 1).Rows.Cast<DataRow>());
            // Repeating the change finds no client under the old identification, so ClientesBll
            // throws. Assert.Throws demands exactly System.Exception, not a subclass, and the
            // message is checked below.
            var ex = Assert.Throws<Exception>(() => new ClientesBll(1).CambioIdentificacionClientesp(1, 1, "1000000001", cedula, nueva));
            Assert.StartsWith("No existe un cliente", ex.Message);
        }
    
        /// <summary>
        /// Creates a client company and a client linked to it, then calls the NIT change with an
        /// empty action and again with "Update".
        /// </summary>
        [Fact]
        public void AClientCompanysNewNitReachesItsClientsAndTheCompany()
        {
            // The new NIT is the old one with "N" appended, so the two always differ and both stay
            // specific to this run's random part.
            string anterior = "NIT" + new Random().Next(100000, 999999), nuevo = anterior + "N";
            using (var db = new AbstractEntityDataContext(1))
            {
                db.gim_empresasclientes.InsertOnSubmit(new gim_empresasclientes { cdgimnasio = 1, emprcli_strNit = anterior, RealNIT = anterior, emprcli_strNombre = "Empresa " + anterior,
                    emprcli_modificado = 1, bits_replica = "", TypePersonID = 1 });
                db.SubmitChanges();
            }
            string cedula = NuevoCliente(anterior);
            var bll = new PlanesEmpresasClientesBll(1);
            // With an empty action the call returns exactly one row for the old NIT; with "Update"
            // it returns none, and afterwards the client reads the new NIT.
            Assert.Single(bll.spCambiodeNitEmpresaClientes(1, nuevo, anterior, "").Rows.Cast<DataRow>());
            Assert.Empty(bll.spCambiodeNitEmpresaClientes(1, nuevo, anterior, "Update").Rows.Cast<DataRow>());
            DataRow fila = new ClientesBll(1).ConsultarClienteGruposSp(cedula, 1).Rows.Cast<DataRow>().Single();
            // The company name still holds the old NIT in its text, so only the NIT the client is
            // linked by changes, not the company's name.
            Assert.Equal(new[] { nuevo, "Empresa " + anterior }, new[] { fila["nitEmpresa"].ToString(), fila["empresa"].ToString() });
        }

        /// <summary>
        /// Sends one SMS through EnviarSMS_Individual and then reads the SMS log table directly to
        /// confirm the row is marked sent.
        /// </summary>
        [Fact]
        public void AnSmsSentToAClientIsLoggedAsSent()
        {
            // The mobile number is "300" plus seven random digits, and it is the key the log row
            // is later looked up by.
            string cedula = NuevoCliente(), celular = "300" + new Random().Next(1000000, 9999999);
            var envio = new Solnotra.NorriVo.AppCode.EnvimoSMS.eDatosEnvio { cdgimnasio = 1, idsucursal = 1, identificacion = cedula, celular = celular, mensaje = "Hola",
                ModCom_plant_archivo = "Hola", sc_ModCom_confenv_SMS_login = "u", sc_ModCom_confenv_SMS_pwd = "p", sc_ModCom_confenv_SMS_codigopais = "57", sc_txtRemitente = "GYM", intCodigoPlataforma = 2 };
            // The test accepts "0" as the result of a successful send.
            Assert.Equal("0", new Solnotra.NorriVo.AppCode.EnvimoSMS().EnviarSMS_Individual(envio));
            // The raw query borrows the connection string of a gym 1 data context, so it reads the
            // same database the sender wrote to.
            using (var cn = new System.Data.SqlClient.SqlConnection(new AbstractEntityDataContext(1).Connection.ConnectionString))
            using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT identificacion, bitEnviado FROM dbo.gim_registro_envio_sms WHERE cdgimnasio = 1 AND celular = @celular", cn))
            {
                cmd.Parameters.AddWithValue("@celular", celular);
                var tabla = new DataTable();
                new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(tabla);
                // Each row becomes "identification|bit". Single fails if the number was logged
                // more than once, and the bit reads "True" only when the row is marked sent.
                Assert.Equal(cedula + "|True", tabla.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).Single());
            }
        }

        /// <summary>
        /// A subscription row inserted straight into its table must come back from DebitAccountBll
        /// with the client name, plan, branch, type and state resolved to text.
        /// </summary>
        [Fact]
        public void AClientsMercadoPagoSubscriptionShowsAmongItsAutomaticDebits()
        {
            string cedula = NuevoCliente();
            using (var db = new AbstractEntityDataContext(1))
            {
                db.PEL_SUSCRIPCION_MERCADO_PAGO.InsertOnSubmit(new PEL_SUSCRIPCION_MERCADO_PAGO { cdgimnasio = 1, Identificacion = cedula, intIdPlan = 1, intIdSucursal = 1, intIdResolucionDIAN = 1,
                    bitEstado = true, FechaCreacion = DateTime.Now, FechaProximoPago = DateTime.Today.AddMonths(1), FechaUltimoReintento = DateTime.Now, FechaAnulacion = DateTime.Now });
                db.SubmitChanges();
            }
            // Single fails unless the client has exactly one subscription.
            var debito = new DebitAccountBll(1).GetSuscripcionPorCliente(1, cedula).Single();
            Assert.Equal(new[] { "Rosa Luna", "MENSUAL", "Principal", "Mercado Pago", "Activo" }, new[] { debito.nombreCliente, debito.nombrePlan, debito.sucursal, debito.tipo, debito.state });
        }

        /// <summary>
        /// A page object created through Aparte.Crear; it reads the client's identification from
        /// Cliente, which it inherits from its base class.
        /// </summary>
        public class Paciente : Facturacion.PaginasFacturacionTests.Pagina
        {
            // The client's patient data on the clients page (cargarInfoPaciente) once the client is marked apto or not.
            public bool Apto(bool apto)
            {
                // The flag is committed before the page method runs, so cargarInfoPaciente reads
                // the value just written.
                using (var ctx = new AbstractEntityDataContext()) { ctx.gim_clientes.Single(c => c.cli_identifi == Cliente && c.cdgimnasio == 1).cli_Apto = apto; ctx.SubmitChanges(); }
                return Solnotra.NorriVo.Empleado.Modulo.Empleado_Modulo_Clientes.cargarInfoPaciente(Cliente).Apto;
            }
        }

        [Fact]
        public void AClientNotMarkedFitShowsAsNotFitOnTheClientsPage()
        {
            // Marking the client false and then true shows the page follows each change rather
            // than a fixed value.
            var pagina = Aparte.Crear<Paciente>();
            pagina.Entrar();
            Assert.False(pagina.Apto(false));
            Assert.True(pagina.Apto(true));
        }
    }
}
