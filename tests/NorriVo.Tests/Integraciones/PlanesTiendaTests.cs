/*
 * Checks a plan's branch price and its benefits as the shop reads them through PlanesBll. Two
 * benefits of plan 1 are seeded only when the plan has none. Both the single-plan query and the
 * for-sale list must give the same benefits in OrdenBeneficio order. A company query with a
 * non-company identifier must throw.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>Plan prices of the online shop and sign-up (spConsultarValorPlanRest through PlanesBll), with the plan's benefits.</summary>
    public class PlanesTiendaTests
    {
        [Fact]
        public void BranchPriceOfOnePlanAndOfThePlansForSaleCarryTheBenefitsInOrder()
        {
            // A random base keeps the seeded benefit ids apart from other runs, and each benefit's
            // id is the base plus its order.
            int id = new Random().Next(100000, 999999);
            using (var dc = new AbstractEntityDataContext(1))
            {
                if (!dc.BeneficioPlan.Any(b => b.cdgimnasio == 1 && b.IdPlan == 1))
                {
                    // two benefits of plan 1, as the benefits page keeps them
                    foreach (var (n, texto) in new[] { (2, "Toalla"), (1, "Casillero") })
                    {
                        // Benefits are inserted with order 2 first and order 1 second, so finding
                        // Casillero first shows that the list follows OrdenBeneficio and not
                        // insertion order.
                        dc.Beneficios.InsertOnSubmit(new Beneficios { Id = id + n, cdgimnasio = 1, Descripcion = texto, estado = true, aplicaPlan = true, aplicaSede = false,
                            ben_dtmCreatedDate = DateTime.Now, ben_dtmModifiedDate = DateTime.Now });
                        dc.BeneficioPlan.InsertOnSubmit(new BeneficioPlan { cdgimnasio = 1, IdPlan = 1, IdBeneficio = id + n, OrdenBeneficio = n });
                    }
                    dc.SubmitChanges();
                }
            }
            var bll = new PlanesBll(1);
            var plan = bll.listaPlanesValorRest(1, 1, 1);
            Assert.Equal(100000, plan.valorplan);
            // Only the first two are compared, which still holds if plan 1 already had benefits
            // and seeding was skipped.
            Assert.Equal(new[] { "Casillero", "Toalla" }, plan.beneficios.Take(2));
            var enVenta = bll.listaPlanesValorRest1(1, 1, true, true, false).Single(p => p.codigo == 1);
            Assert.Equal(plan.beneficios, enVenta.beneficios);
            // An identifier that is no company's NIT makes the query throw
            // IndexOutOfRangeException, and the test fixes that behaviour.
            Assert.Throws<IndexOutOfRangeException>(() => bll.ListaPlanesEmpresaValorSubgrupoRest(1, 1, 1, "no-es-empresa"));
        }
    }
}
