/*
 * Freezes and unfreezes plans through the billing and courtesies pages' static methods, then reads
 * expiries back through the same pages. Congelar builds the freeze payload, sells a plan or gives
 * a courtesy on the test's branch, and returns the pages' messages and dates as strings in a fixed
 * order that the tests index. A plan sold here expires a month from today and a courtesy a week
 * from today, so every expected date is one of those plus the frozen days.
 */
using System;
using System.Linq;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// Mass freezes of a branch's current plans (spCongelacionMasiva_Facturas, spCongelacionMasiva_CortesiasAbonados) from the
    /// billing and courtesies pages' web methods, on a plan sold and a courtesy given there, and one invoice's and one courtesy's freeze undone.
    /// </summary>
    public class CongelacionMasivaTests
    {
        public class Congelar : PaginasFacturacionTests.Pagina
        {
            private string Dato(string accion)
            {
                // Five frozen days, from tomorrow to six days ahead, on the test's branch; number
                // 0 leaves the mass action to cover the branch's current plans.
                return "[{'strTipoAccionUpd':'" + accion + "','plusu_numero_fact':'0','plusu_dias_congelados':'5','plusu_fecha_inicio':'" + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy") +
                    "','plusu_fecha_vcto':'" + DateTime.Today.AddDays(6).ToString("dd/MM/yyyy") + "','plusu_descripc_anulada':'vacaciones','intsucursal':'" + Sucursal + "'}]";
            }

            private string Vence(string numero)
            {
                // fechafin of the invoice's first header row is the expiry as the billing page
                // shows it.
                return M.Empleado_Modulo_Facturacion.CargarDetalleFacturaEnc(Cliente, numero, Sucursal.ToString()).First().fechafin;
            }

            public string[] Facturas()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO"); // the site's culture (web.config)
                // This runs before any sale, so the branch has nothing to freeze and the page
                // answers with a message.
                string vacia = M.Empleado_Modulo_Facturacion.GuardarAccionesCongelacionMasiva(Dato("CongelacionMasiva"));
                string numero = Vender();
                // The single sale is now frozen, so its expiry moves from a month ahead to a month
                // plus 5 days.
                string congelada = M.Empleado_Modulo_Facturacion.GuardarAccionesCongelacionMasiva(Dato("CongelacionMasiva"));
                string vence = Vence(numero);
                string vigentes = M.Cortesias.ConsultadeCongelacionMasivaexistencia(Sucursal);
                // A selective unfreeze sends the same payload with the sold number and
                // tipocongelacion 2 in place of number 0.
                string descongelada = M.Empleado_Modulo_Facturacion.GuardarAccionesdescongelacionselectiva(Dato("DescongelarVarios").Replace("'plusu_numero_fact':'0'", "'plusu_numero_fact':'" + numero + "','tipocongelacion':'2'"));
                // The order matters: the last item is read after the unfreeze, when the list of
                // freezes should be empty.
                return new[] { vacia, numero, congelada, vence, vigentes, descongelada, Vence(numero), M.Cortesias.ConsultadeCongelacionMasivaexistencia(Sucursal) };
            }

            public string[] Unica()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
                string numero = Vender();
                Accion("Congelar", numero, DateTime.Today.AddDays(5).ToString("yyyy/MM/dd"), DateTime.Today.AddDays(15).ToString("yyyy/MM/dd"), 11, false); // the days typed count the first and last day
                // From day 5 to day 15 gives 15 - 5 + 1 = 11 days, so the expiry moves from a
                // month ahead to a month plus 11 days.
                string congelada = Vence(numero);
                // Unfreezing before the freeze begins gives all 11 days back.
                Accion("Descongelar", numero, "", "", 0, false);
                return new[] { congelada, Vence(numero) };
            }

            // A week's courtesy of the plan to the client, given on the courtesies page; its number.
            string DarCortesia()
            {
                return M.Cortesias.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") + "','fechaFinal':'" +
                    DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "','observaciones':'cortesia','subTotal':0,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'','idcomercial':0,'txtTipo':'Cliente','DetalleProductos':[{'codigo':'" + Plan + "','tipoProducto':'Plan','iva':'0','valorUnitario':'0','Cantidad':'1','Total':'0','porcentajeIva':'0'}]}]");
            }

            public string[] CortesiaUnica()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
                string numero = DarCortesia();
                // vigencia reads as start - end; Single holds because the client has only this
                // courtesy.
                Func<string> vence = () => M.Cortesias.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0").Single().vigencia;
                // Day 2 to day 6 gives 6 - 2 + 1 = 5 days, so the courtesy's end moves from day 7
                // to day 12.
                Accion("Congelar", numero, DateTime.Today.AddDays(2).ToString("yyyy/MM/dd"), DateTime.Today.AddDays(6).ToString("yyyy/MM/dd"), 5, true);
                string congelada = vence();
                Accion("Descongelar", numero, "", "", 0, true);
                return new[] { congelada, vence() };
            }

            public string[] Cortesias()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
                DarCortesia();
                // Mass freeze of the branch's courtesies with the same five-day payload used for
                // invoices.
                string congelada = M.Cortesias.GuardarAccionesCongelacionMasiva(Dato("CongelacionMasiva"));
                var fila = M.Cortesias.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0").Single();
                // The detail comes back as JSON text; its diasvence of 12 is the week of courtesy
                // plus the 5 frozen days.
                string detalle = M.Cortesias.CargarDetalleAbonados(Convert.ToInt32(fila.idAbonado));
                return new[] { congelada, detalle };
            }
        }

        [Fact]
        public void BranchInvoicesAreFrozenTogetherListedAndUnfrozen()
        {
            var pagina = Aparte.Crear<Congelar>();
            pagina.Entrar();
            var r = pagina.Facturas();
            string sede = "Sede " + pagina.Sucursal;
            var co = new System.Globalization.CultureInfo("es-CO");
            Assert.Equal("No hay facturas vigentes para congelar", r[0]);
            // The freeze summary names the branch and the range of invoice numbers it covered,
            // here only the one sold.
            Assert.StartsWith("<b>Sucursal: " + sede + "</b> Cantidad congelaciones: 1 (desde: " + r[1] + " hasta: " + r[1] + ")", r[2]);
            Assert.Contains("dias congelados: 5<br><b>Responsable: 1000000001-", r[2]);
            // The expiry is compared as an es-CO short date, the format the page returns.
            Assert.Equal(DateTime.Today.AddMonths(1).AddDays(5).ToString("d", co), r[3]);
            Assert.Contains("<b>Sucursal: " + sede + "</b> Cantidad congelaciones: 1 (desde: " + r[1] + " hasta: " + r[1] + ")", r[4]);
            Assert.StartsWith("Se descongeló ", r[5]); Assert.Contains(" facturas con éxito.", r[5]);
            Assert.Equal(DateTime.Today.AddMonths(1).ToString("d", co), r[6]);
            // The list of freezes is empty once nothing on the branch is frozen.
            Assert.Equal("", r[7]);
        }

        [Fact]
        public void InvoiceUnfrozenBeforeItsFreezeBeginsGetsItsExpiryBack()
        {
            var pagina = Aparte.Crear<Congelar>();
            pagina.Entrar();
            var r = pagina.Unica();
            var co = new System.Globalization.CultureInfo("es-CO");
            Assert.Equal(new[] { DateTime.Today.AddMonths(1).AddDays(11).ToString("d", co), DateTime.Today.AddMonths(1).ToString("d", co) }, r);
        }

        [Fact]
        public void CourtesyUnfrozenBeforeItsFreezeBeginsGetsItsExpiryBack()
        {
            var pagina = Aparte.Crear<Congelar>();
            pagina.Entrar();
            var r = pagina.CortesiaUnica();
            string inicio = DateTime.Today.ToString("yyyy/MM/dd") + " - ";
            Assert.Equal(new[] { inicio + DateTime.Today.AddDays(12).ToString("yyyy/MM/dd"), inicio + DateTime.Today.AddDays(7).ToString("yyyy/MM/dd") }, r);
        }

        [Fact]
        public void BranchCourtesiesAreFrozenTogether()
        {
            var pagina = Aparte.Crear<Congelar>();
            pagina.Entrar();
            var r = pagina.Cortesias();
            Assert.StartsWith("<b>Sucursal: Sede " + pagina.Sucursal + "</b> Cantidad congelaciones: 1", r[0]);
            Assert.Contains("\"diasvence\":\"12\"", r[1]);
        }
    }
}
