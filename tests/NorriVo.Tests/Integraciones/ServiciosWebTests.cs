/*
 * Calls the web methods that outside systems use, against gym 1's database, and checks what they
 * answer. Cliente inserts a fresh client with a random id and, when given an end date, a plan 1
 * invoice that runs until then. The tests here and the synchronisation tests both build on it.
 * Nothing is cleaned up afterwards, so keys are drawn at random to keep repeated runs apart.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.WebServices;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The web methods the mobile app and the gym's other systems call (WebServices/*.asmx), on data of gym 1.</summary>
    public class ServiciosWebTests
    {
        static readonly Random azar = new Random();

        /// <summary>A client of gym 1 as the clients page stores it and, when vence is given, a plan 1 invoice until then.</summary>
        internal static string Cliente(DateTime? vence = null)
        {
            // The id has ten digits: for example "7" + 123456789 gives "7123456789". Callers parse
            // it with double.Parse where a desktop table wants a double, and ten digits stay exact
            // in a double.
            string id = "7" + azar.Next(100000000, 999999999);
            using (var dc = new AbstractEntityDataContext(1))
            {
                dc.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = "Ana", cli_primer_apellido = "Prueba", cli_celular = "3000000000",
                    cli_estado = true, cli_sucursal = 1, cli_mail = id + "@norrivo.local", TypePersonID = 1, TaxSystemID = 1, bits_replica = "" });
                dc.SubmitChanges();
            }
            // Without vence no invoice is written. The refusal test passes yesterday instead, so
            // that client has a plan that has already run out.
            if (vence != null)
                new PlanesUsuarioBll(1).InsertPlanUsuario(new gim_planes_usuario { cdgimnasio = 1, plusu_numero_fact = azar.Next(100000, 999999), plusu_identifi_cliente = id,
                    plusu_codigo_plan = 1, plusu_fecha_compra = DateTime.Today, plusu_fecha_inicio = DateTime.Today, plusu_fecha_vcto = vence, plusu_usuario = "1000000001",
                    plusu_sucursal = 1, plusu_fkdia_codigo = 1, plusu_valor = 100000, plusu_est_anulada = false, bits_replica = "" });
            return id;
        }

        [Fact]
        public void MobileAppSignsInAndReadsTheClientAndTheCurrentPlan()
        {
            // Setting the end a month ahead keeps the plan current today, and the exact date is
            // compared on the answer below.
            DateTime vence = DateTime.Today.AddMonths(1);
            string id = Cliente(vence);
            // The user name arrives with spaces around it and still signs in. The answer is the
            // user's code as text; the last test shows that a bad password gives an empty string.
            Assert.Equal("1000000001", new WSComunicaNetVigente().ValidarUsuarioSYLATO(" admin ", "8e7fca10040318874e36f6d10efe5363"));
            var cliente = new Generic1().dtConsultaClient(1, id, "your_access_key");
            // The expected name keeps a trailing space, so this comparison pins the exact spacing
            // the lookup produces.
            Assert.Equal("Ana Prueba ", cliente.Rows[0]["Nombre"]);
            Assert.Equal("3000000000", cliente.Rows[0]["Celular"]);
            var plan = new WSComunicaNetVigente().ConsultarPlanVigente(id, 1);
            Assert.Equal("MENSUAL", plan.Rows[0]["NombrePlan"]);
            Assert.Equal(vence, plan.Rows[0]["FechaVencimiento"]);
        }

        [Fact]
        public void EntryTheDesktopSendsIsTheClientsLastEntryOnce()
        {
            string id = Cliente(DateTime.Today.AddMonths(1));
            var ingresos = new DataTable("gim_entradas_usuarios");
            foreach (var (nombre, tipo) in new[] { ("enusu_identifi", typeof(double)), ("enusu_numero", typeof(int)), ("enusu_plan", typeof(int)), ("enusu_fecha_entrada", typeof(DateTime)),
                ("enusu_hora_entrada", typeof(DateTime)), ("enusu_fecha_salida", typeof(DateTime)), ("enusu_hora_salida", typeof(DateTime)), ("enusu_sucursal", typeof(short)),
                ("enusu_sede", typeof(int)), ("enusu_referenciacodigo", typeof(string)), ("enusu_referenciadesc", typeof(string)), ("enusu_strtipoventa", typeof(string)),
                ("enusu_intnumero", typeof(int)), ("enusu_blnrestotiquete", typeof(bool)), ("enusu_strconcepto", typeof(string)) })
                ingresos.Columns.Add(nombre, tipo);
            DateTime hora = DateTime.Today.AddHours(7);
            // Exit date and exit time are null because the client has not left. enusu_numero is
            // random, so an entry left by an earlier run is not matched.
            ingresos.Rows.Add(double.Parse(id), azar.Next(100000000, 999999999), 1, hora, hora, DBNull.Value, DBNull.Value, (short)1, 1, "", "", "Factura", 0, false, "");
            var ws = new WSComunicaNetVigente();
            Assert.True(ws.InsertarModificarRetornarIngresos(ingresos, 1));
            // Sending the same table a second time must still succeed and must leave only one
            // entry, which the count below checks.
            Assert.True(ws.InsertarModificarRetornarIngresos(ingresos, 1));
            // The last entry comes back as two strings: its time in the current culture's text
            // form and the branch name.
            Assert.Equal(new[] { hora.ToString(), "Principal" }, new EntradasUsuarioBll(1).GetUltimoIngresoCliente(id, 1));
            Assert.Single(new EntradasUsuarioBll(1).EntradasUsuarioFecha(1, id, DateTime.Today, DateTime.Today.AddDays(1), 10));
        }

        [Fact]
        public void PatientLookupAnswersTheMembersData()
        {
            string id = Cliente();
            var paciente = new WSComunicaNetVigente().ConsultarInformacionPaciente(id, 1);
            Assert.Equal(new object[] { id, "Ana", "Prueba", "3000000000" }, new[] { "cli_identifi", "cli_nombres", "cli_primer_apellido", "cli_celular" }.Select(c => paciente.Rows[0][c]).ToArray());
            var respuesta = new StringWriter();
            new XmlSerializer(typeof(DataTable)).Serialize(respuesta, paciente);   // as the SOAP answer writes it
            // Each column becomes an element named after it, so renaming a column changes the
            // answer that callers parse.
            Assert.Contains("<cli_nombres>Ana</cli_nombres>", respuesta.ToString());
        }

        [Fact]
        public void PlanLookupRefusesUnknownCompanyAndClientWithoutPlan_ClientLookupWantsTheKey()
        {
            var ws = new WSComunicaNetVigente();
            // Assert.Throws matches the exact type, so the lookup must throw a plain Exception
            // whose message carries the unknown gym code.
            Assert.Equal("No se encontro gimnasioSP:987654", Assert.Throws<Exception>(() => ws.ConsultarPlanVigente("1", 987654)).Message);
            Assert.Equal("El cliente no tiene plan vigente", Assert.Throws<Exception>(() => ws.ConsultarPlanVigente(Cliente(DateTime.Today.AddDays(-1)), 1)).Message);
            // A bad password returns an empty string rather than throwing.
            Assert.Equal("", ws.ValidarUsuarioSYLATO("admin", "otra"));
            Assert.Throws<Exception>(() => new Generic1().dtConsultaClient(1, "1", "otra"));
        }
    }
}
