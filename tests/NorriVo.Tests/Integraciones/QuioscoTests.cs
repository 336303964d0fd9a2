/*
 * Exercises the kiosk's static page methods for showing and signing plan contracts and consents.
 * Contract rows are seeded for gym 1 only when none of that type exist, and each client comes with
 * a current plan. The invoice number of that plan links the contract queries and the stored
 * signature row. Every signing call follows Pagina.Entrar with no session, as a kiosk request has
 * none. The last test builds a new gym, saves its settings through the settings page to choose the
 * kiosk's contract types, and then signs the one contract offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.Empleado.Configuracion;
using Solnotra.NorriVo.Quiosco.Principal;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The kiosk (Quiosco/Principal/*) for a client with a plan: the plan's contract and the consent to sign.</summary>
    [Collection("Paginas")]
    public class QuioscoTests
    {
        [Fact]
        public void ClientWithAPlanReadsThePlansContractAndTheConsentWithHisData()
        {
            string id = ServiciosWebTests.Cliente(DateTime.Today.AddMonths(1));
            using (var dc = new AbstractEntityDataContext(1))
            {
                // the gym's plan contract (type 1) and consent (type 5), each under the gym's next code as ContratoDatos saves one (another test's contract may hold the code equal to the type)
                foreach (int tipo in new[] { 1, 5 })
                    if (!dc.gim_contrato.Any(c => c.cdgimnasio == 1 && c.int_fkTipoContrato == tipo))
                    {
                        // The code is the gym's highest cont_codigo plus one, which is 0 + 1 = 1
                        // when the gym has none; the nullable cast makes Max return null instead
                        // of throwing on an empty set.
                        dc.gim_contrato.InsertOnSubmit(new gim_contrato { cdgimnasio = 1, cont_codigo = (dc.gim_contrato.Where(c => c.cdgimnasio == 1).Max(c => (int?)c.cont_codigo) ?? 0) + 1,
                            int_fkTipoContrato = tipo, cont_activar = true, cont_mostrar_contrato = true, bits_replica = "", cont_texto = "Yo <<NombreCliente>>, <<IdentificacionCliente>>, firmo el " + tipo });
                        dc.SubmitChanges();
                    }
            }
            // The invoice number of the client's current plan is the key the contract queries
            // take.
            int factura = new PlanesUsuarioBll(1).GetPlanActualDelCliente(id, 1).plusu_numero_fact;
            // Both kiosk pages fill the template's name and id markers, so the client's full name
            // must show in the text.
            Assert.Contains("Ana Prueba", signcontract.ConsultarContratosPlan(1, 1, factura, id).Single().cont_texto);
            Assert.Contains("Ana Prueba", SignContracts.ConsultarContratosPlan(1, 1, factura, id).Single().cont_texto);
            Assert.Contains(id, signconsent.ConsultarContrato(1, id).Single().cont_texto);
            // An id that belongs to no client yields no consent at all.
            Assert.Empty(signconsent.ConsultarContrato(1, "1" + id));
        }

        [Fact]
        public void ClientWithAPlanSignsThePlansContractOnce()
        {
            string id = ServiciosWebTests.Cliente(DateTime.Today.AddMonths(1));
            int factura = new PlanesUsuarioBll(1).GetPlanActualDelCliente(id, 1).plusu_numero_fact;
            // dtcont_doc_cliente is a double, so the client's id string is parsed into it.
            var firma = new signcontract.gimdetalle_contrato { cdgimnasio = 1, dtcont_doc_cliente = double.Parse(id), dtcont_numero_plan = factura, dtcont_sucursal_plan = 1,
                dtcont_txtContrato = "Yo Ana Prueba firmo", dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=" };
            // the kiosk's request, with no staff session (the signature's movement is logged with no user)
            Pagina.Entrar("/Quiosco/Principal/signcontract.aspx", null, null);
            // The kiosk request has no staff session, so the signature is logged with no user.
            Assert.True(signcontract.GuardarFirmacontrato(firma, "F"));
            using (var dc = new AbstractEntityDataContext(1))
                Assert.Equal(factura, dc.gim_detalle_contrato.Single(d => d.cdgimnasio == 1 && d.dtcont_doc_cliente == double.Parse(id)).dtcont_numero_plan);
            // Signing the same plan again throws, and the message contains "no tiene plan
            // vigente", so a plan can be signed only once.
            Assert.Contains("no tiene plan vigente", Assert.Throws<Exception>(() => signcontract.GuardarFirmacontrato(firma, "F")).Message);
        }

        [Fact]
        public void ClientWithAPlanSignsTheConsentAndItKeepsHisSignature()
        {
            string id = ServiciosWebTests.Cliente(DateTime.Today.AddMonths(1));
            using (var dc = new AbstractEntityDataContext(1))
                if (!dc.gim_contrato.Any(c => c.cdgimnasio == 1 && c.int_fkTipoContrato == 5))
                {
                    // The consent (type 5) is seeded only when the gym has none, under the gym's
                    // next free code as above.
                    dc.gim_contrato.InsertOnSubmit(new gim_contrato { cdgimnasio = 1, cont_codigo = (dc.gim_contrato.Where(c => c.cdgimnasio == 1).Max(c => (int?)c.cont_codigo) ?? 0) + 1,
                        int_fkTipoContrato = 5, cont_activar = true, cont_mostrar_contrato = true, bits_replica = "", cont_texto = "Yo <<NombreCliente>>, <<IdentificacionCliente>>, consiento" });
                    dc.SubmitChanges();
                }
            var firma = new signconsent.gimdetalle_contrato { cdgimnasio = 1, dtcont_doc_cliente = double.Parse(id), dtcont_txtContrato = "Yo Ana Prueba consiento",
                dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", bits_replica = "" };
            Pagina.Entrar("/Quiosco/Principal/signconsent.aspx", null, null);
            Assert.True(signconsent.GuardarFirmacontrato(firma, "F"));
            using (var dc = new AbstractEntityDataContext(1))
                Assert.Equal(8, dc.gim_detalle_contrato.Single(d => d.cdgimnasio == 1 && d.dtcont_doc_cliente == double.Parse(id) && d.dtcont_FKcontrato == 5).dtcont_firma_cliente.Length);
        }

        [Fact]
        public void TheKioskListsTheContractsTheSettingsPageChoseAndTheClientSignsThem()
        {
            // a gym whose settings were never saved (the settings page saves them on its insert path), its general contract (type 1) as the
            // contracts page keeps it, and a client of it holding a plan
            int gym = new Random().Next(100000, 999999);
            // A leading 7 plus nine random digits gives a ten-digit client id.
            string id = "7" + new Random().Next(100000000, 999999999);
            using (var dc = new AbstractEntityDataContext(gym))
            {
                // A gym with a random code has no saved settings, so the settings save below must
                // take its insert path.
                dc.gim_gimnasio.InsertOnSubmit(new gim_gimnasio { cdgimnasio = gym, gim_nit = "800" + gym, gim_nombre_gimnasio = "Gimnasio " + gym, estado = "Activo", IdMelleTia = gym, IdRolEmpleado = 4, url_imagen = "" });
                dc.gim_contrato.InsertOnSubmit(new gim_contrato { cdgimnasio = gym, cont_codigo = 1, int_fkTipoContrato = 1, cont_activar = true, cont_mostrar_contrato = true,
                    bits_replica = "", cont_texto = "Yo <<NombreCliente>>, <<IdentificacionCliente>>, firmo" });
                dc.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = gym, cli_identifi = id, cli_nombres = "Ana", cli_primer_apellido = "Prueba", cli_estado = true, cli_sucursal = 1,
                    TypePersonID = 1, TaxSystemID = 1, bits_replica = "" });
                dc.SubmitChanges();
            }
            int factura = new Random().Next(100000, 999999);
            // The plan starts today and ends a month ahead, so the kiosk counts it as current.
            new PlanesUsuarioBll(gym).InsertPlanUsuario(new gim_planes_usuario { cdgimnasio = gym, plusu_numero_fact = factura, plusu_identifi_cliente = id, plusu_codigo_plan = 1,
                plusu_fecha_compra = DateTime.Today, plusu_fecha_inicio = DateTime.Today, plusu_fecha_vcto = DateTime.Today.AddMonths(1), plusu_usuario = "1000000001",
                plusu_sucursal = 1, plusu_fkdia_codigo = 1, plusu_valor = 100000, plusu_est_anulada = false, bits_replica = "" });

            // the settings page (Empleado/Configuracion/Configuraciones) saves the gym's settings with the kiosk's contract types
            var sesion = SesionEmpleado.Crear();
            // The employee session points at the new gym so that the settings page reads and saves
            // that gym.
            sesion.cdgimnasio = gym;
            Pagina.Entrar("/Empleado/Configuracion/Empleado_Configuracion_Configuraciones.aspx?id=" + gym, "Empleado", sesion);
            // A null configuration confirms that nothing was saved for this gym yet.
            Assert.Null(Empleado_Configuracion_Configuraciones.ConsultaPrincipal().configuration);
            // the form as the page's script sends it: its lists, and its text boxes empty
            var ajustes = new eConfiguration { contractTypesQuiosco = new List<int> { 1 }, socialNetworks = new List<eSocialNetwork>(), tabletConfigurations = new List<eTabletConfiguration>(),
                TabletConfigurationMaestroInterfacesContables = new List<eTabletConfigMaestroInterfacesContables>(), accountTypesList = new List<EKeyValue>(), bank = new List<eBank>(),
                appConfigurations = new eAppConfigurations(), agreementCode = "", agreementName = "", messageAfterAccountRegistration = "", strUsuarioPRIVOTEC = "",
                strMsgDataAuthorization = "", strMsgFingerprintAuthorization = "" };
            // contractTypesQuiosco lists type 1, the type of the gym's only contract, while the
            // other lists and texts are given empty values as the page's script sends them.
            Assert.True(Empleado_Configuracion_Configuraciones.guardarConfiguracion(ajustes));

            Pagina.Entrar("/Quiosco/Principal/SignContracts.aspx", null, null);
            // Single fails unless exactly one contract is offered, the one whose type the settings
            // chose.
            var contrato = SignContracts.GetContractsToSign(gym, 1, factura, id, false, 0).Single();
            Assert.Equal((1, "Contrato General"), (contrato.id, contrato.title));
            // The template's markers are filled with the client's name.
            Assert.Contains("Yo Ana Prueba", contrato.contractText);
            // No plan number is passed here; the list form takes several signatures at once.
            Assert.True(SignContracts.GuardarFirmacontrato(new List<SignContracts.gimdetalle_contrato> { new SignContracts.gimdetalle_contrato { cdgimnasio = gym,
                dtcont_FKcontrato = 1, dtcont_doc_cliente = double.Parse(id), dtcont_txtContrato = contrato.contractText, dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=", bits_replica = "" } }, "D"));
            using (var dc = new AbstractEntityDataContext(gym))
            {
                var firmado = dc.gim_detalle_contrato.Single(d => d.cdgimnasio == gym && d.dtcont_doc_cliente == double.Parse(id) && d.dtcont_FKcontrato == 1);
                // The stored row still carries the invoice number of the plan, and an 8-character
                // signature.
                Assert.Equal((factura, 8), (firmado.dtcont_numero_plan, firmado.dtcont_firma_cliente.Length));
            }
        }
    }
}
