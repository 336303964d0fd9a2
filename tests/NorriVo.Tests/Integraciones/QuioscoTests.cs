using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.Quiosco.Principal;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The kiosk (Quiosco/Principal/*) for a client with a plan: the plan's contract and the consent to sign.</summary>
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
    }
}
