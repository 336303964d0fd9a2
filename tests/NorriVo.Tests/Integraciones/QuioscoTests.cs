using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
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
                // the gym's plan contract (type 1) and consent (type 5), as the contracts page keeps them
                foreach (int tipo in new[] { 1, 5 })
                    if (!dc.gim_contrato.Any(c => c.cdgimnasio == 1 && c.int_fkTipoContrato == tipo))
                        dc.gim_contrato.InsertOnSubmit(new gim_contrato { cdgimnasio = 1, cont_codigo = 900 + tipo, int_fkTipoContrato = tipo, cont_activar = true, cont_mostrar_contrato = true,
                            bits_replica = "", cont_texto = "Yo <<NombreCliente>>, <<IdentificacionCliente>>, firmo el " + tipo });
                dc.SubmitChanges();
            }
            int factura = new PlanesUsuarioBll(1).GetPlanActualDelCliente(id, 1).plusu_numero_fact;
            Assert.Contains("Ana Prueba", signcontract.ConsultarContratosPlan(1, 1, factura, id).Single().cont_texto);
            Assert.Contains("Ana Prueba", SignContracts.ConsultarContratosPlan(1, 1, factura, id).Single().cont_texto);
            Assert.Contains(id, signconsent.ConsultarContrato(1, id).Single().cont_texto);
            Assert.Empty(signconsent.ConsultarContrato(1, "1" + id));
        }

        [Fact]
        public void ClientWithAPlanSignsThePlansContractOnce()
        {
            string id = ServiciosWebTests.Cliente(DateTime.Today.AddMonths(1));
            int factura = new PlanesUsuarioBll(1).GetPlanActualDelCliente(id, 1).plusu_numero_fact;
            var firma = new signcontract.gimdetalle_contrato { cdgimnasio = 1, dtcont_doc_cliente = double.Parse(id), dtcont_numero_plan = factura, dtcont_sucursal_plan = 1,
                dtcont_txtContrato = "Yo Ana Prueba firmo", dtcont_firma_cliente = "data:image/png;base64,iVBORw0KGgo=" };
            // the kiosk's request, with no staff session (the signature's movement is logged with no user)
            Pagina.Entrar("/Quiosco/Principal/signcontract.aspx", null, null);
            Assert.True(signcontract.GuardarFirmacontrato(firma, "F"));
            using (var dc = new AbstractEntityDataContext(1))
                Assert.Equal(factura, dc.gim_detalle_contrato.Single(d => d.cdgimnasio == 1 && d.dtcont_doc_cliente == double.Parse(id)).dtcont_numero_plan);
            Assert.Contains("no tiene plan vigente", Assert.Throws<Exception>(() => signcontract.GuardarFirmacontrato(firma, "F")).Message);
        }
    }
}
