/*
 * Saves a promotional code campaign through the page's static GuardarCodigoCampana, then finds it
 * both in the campaign list and in the report covering today to a month ahead. The campaign name
 * and the code both carry the branch number, so each test's campaign is distinct.
 */
using System;
using System.Linq;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>A promotional code campaign saved and listed on its page (Modulo/CampaniaCodigoPromocionales), through the page's web methods.</summary>
    public class CodigosPromocionalesTests
    {
        public class Campana : PaginasFacturacionTests.Pagina
        {
            public string[] Guardar()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO"); // the site's culture (web.config)
                string codigo = "PROMO" + Sucursal, hoy = DateTime.Today.ToString("yyyy-MM-dd"), mes = DateTime.Today.AddMonths(1).ToString("yyyy-MM-dd");
                // The positional arguments follow the page's form; the plan is passed as text and
                // the dates are written year first.
                bool guardada = M.CampaniaCodigoPromocionales.GuardarCodigoCampana("Campaña " + Sucursal, codigo, "Aplica una vez", true, "10", false, "0", hoy, mes, "06:00", "22:00", "5", Plan.ToString(), true, false, true);
                var lista = M.CampaniaCodigoPromocionales.CargarCodigosPromocionalesCampana().Single(c => c.DescCodigoPromocional == codigo);
                // Single fails if the report returns more than one row for the code in that range.
                var informe = M.CampaniaCodigoPromocionales.CargarReporteCodigosCampanas(codigo, hoy, mes).Single();
                return new[] { guardada.ToString(), informe.NOMBRE_CAMPANA + "|" + informe.CODIGO_PROMOCIONAL + "|" + informe.NOMBRE_PLAN + "|" + informe.ESTADO };
            }
        }

        [Fact]
        public void PromotionalCodeCampaignIsSavedAndListed()
        {
            var pagina = Aparte.Crear<Campana>();
            pagina.Entrar();
            var r = pagina.Guardar();
            Assert.Equal("True", r[0]);
            // The report names the plan sold by the page, MES followed by the branch number, and
            // shows the campaign as Activo.
            Assert.Equal("Campaña " + pagina.Sucursal + "|PROMO" + pagina.Sucursal + "|MES " + pagina.Sucursal + "|Activo", r[1]);
        }
    }
}
