/*
 * Saves one invoice into a fresh resolution of gym 1 through PlanesUsuarioBll.GuardarFactura, then
 * checks it two ways: by reading the header, line and payment rows straight from the data context,
 * and by running the invoice report filtered to that resolution and client. Both tests call the
 * same helper, so each works on a resolution of its own and its invoice never meets another
 * test's. The helper starts the resolution's counter at 41, which is why every check expects
 * invoice 42.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>The billing screens' invoice save and the invoice report, through PlanesUsuarioBll on the data host.</summary>
    public class FacturacionTests
    {
        [Fact]
        public void InvoiceTakesTheNextNumberOfItsResolutionWithItsLinesAndPayments()
        {
            int dian = GuardarFacturaDePrueba();

            using (var ctx = new AbstractEntityDataContext())
            {
                // The save moved the resolution's counter from 41 to 42, the number it gave the
                // invoice.
                Assert.Equal(42, ctx.gim_dian.Single(d => d.dia_codigo == dian && d.cdgimnasio == 1).dia_numero_actual);
                var enc = ctx.gim_planes_usuario.Single(p => p.plusu_fkdia_codigo == dian && p.plusu_numero_fact == 42);
                Assert.Equal("1020304050", enc.plusu_identifi_cliente.Trim());
                Assert.Equal(new DateTime(2027, 1, 13), enc.plusu_fecha_vcto);
                // The payload's line type Cobroadicional is stored as COBRO ADICIONAL, and its
                // 19000 of tax on 100000 is kept as 19 percent.
                var linea = ctx.gim_planes_usuario_Detalle.Single(l => l.intCodigo_DIAN == dian && l.Numero_de_factura == 42);
                Assert.Equal("COBRO ADICIONAL", linea.Tipo_producto);
                Assert.Equal(19, linea.porcentajeIva);
                var pagos = ctx.gim_detalle_factura.Where(d => d.det_fkdia_codigo == dian && d.det_factura == 42).Select(d => d.det_valor_pago).ToList();
                // The two payments are 100000 and the text 19000,50, and they add to 119000.5, so
                // the comma in the payload is read as the decimal mark.
                Assert.Equal(119000.5, pagos.Sum());
            }
        }

        [Fact]
        public void InvoiceReportListsTheInvoiceOfTheResolutionAndClient()
        {
            int dian = GuardarFacturaDePrueba();
            var filtro = new NorriVo.Core.Entidades.eFacturaFiltroModulo { intresolucion = dian, stridentificacion = "1020304050" };
            // The report is filtered by both resolution and client identification, with gym 1 and
            // user 1000000001 as on the save.
            var filas = new PlanesUsuarioBll(1).ConsultaFacturasSpFiltro1(filtro, 1, "1000000001");
            Assert.Equal(1, filas.Rows.Count);
            var fila = filas.Rows[0];
            Assert.Equal("42", fila["NUMERO_FACTURA"].ToString());
            // TOTAL is the line total of 119000, not the 119000.5 that the payments add to.
            Assert.Equal(119000d, Convert.ToDouble(fila["TOTAL"]));
            Assert.Equal("PRESENCIAL", fila["TIPO_VENTA"]);
            Assert.Equal("Principal", fila["VENDIDO_EN"]);
            // each payment form by the name the gym gives it, else by its code (another test may name form 1)
            var formas = new AbstractEntityDataContext().gim_formas_pago.Where(f => f.cdgimnasio == 1).ToList();
            // When the gym has no form with the code, the code's own text is used, so the
            // assertion holds either way.
            Func<int, string> forma = c => formas.Where(f => f.pag_codigo == c).Select(f => f.pag_descrip).FirstOrDefault() ?? c.ToString();
            Assert.Equal(forma(1) + ", " + forma(2), fila["FORMAS_DE_PAGO"]);
            // A client identification with no invoice in the resolution gives an empty table, not
            // an error.
            Assert.Equal(0, new PlanesUsuarioBll(1).ConsultaFacturasSpFiltro1(new NorriVo.Core.Entidades.eFacturaFiltroModulo { intresolucion = dian, stridentificacion = "999" }, 1, "1000000001").Rows.Count);
        }

        /// <summary>Saves invoice 42 of a new resolution of gym 1 (counter at 41) and returns the resolution.</summary>
        private static int GuardarFacturaDePrueba()
        {
            // A random resolution code from 100000 to 899999 keeps repeated runs and the two tests
            // apart; Next never returns the upper bound.
            int dian = new Random().Next(100000, 900000);
            using (var ctx = new AbstractEntityDataContext())
            {
                // The counter sits at 41 inside the range 1 to 1000, so the next invoice is 42;
                // the resolution's tax is 19 percent.
                ctx.gim_dian.InsertOnSubmit(new gim_dian { dia_codigo = dian, cdgimnasio = 1, dia_desde_numero = 1, dia_hasta_numero = 1000,
                    dia_numero_inicio = 1, dia_numero_actual = 41, dia_iva_por = 19, bits_replica = "1" });
                ctx.SubmitChanges();
            }
            // The payload in the shape the automatic receivables run of the billing page builds it.
            var factura = JArray.Parse(@"[{'dato':[{'getidentificacion':'1020304050','getidplan':0,'getsucursalplan':'0','getComercial':'0',
                'getfechainicio':'13/12/2026','getfechavcto':'13/01/2027','getvalor':'100000','getiva':'19000','getdescuento':'0,00',
                'getdescripcion':'','getmotivo':'FACTURA','getmotivodesc':'','getusuariodescCC':'','getcantidad':'1','getEmpresa':'0',
                'getAutorizacion':'','getglo_cambioPlan':false,'getBitBolsaDinero':false}],
                'dato2':[{'getcodigof':'7','gettipof':'Cobroadicional','getdescripcionf':'Toalla','getivaf':'19000','getvaloruf':'100000','getcantidadf':'1','gettotalf':'119000','isAdministration':'false'}],
                'dato3':[],'dato4':[{'getcodigopago':'1','getformapago':'EFECTIVO','getvalorpago':'100000','getcomprobante':'','getdescripcion':'','getProveedorDatafono':'0'},
                                   {'getcodigopago':'2','getformapago':'TARJETA','getvalorpago':'19000,50','getcomprobante':'A1','getdescripcion':'','getProveedorDatafono':'0'}],'dato5':[]}]");

            // GuardarFactura returns the number it gave the invoice, as text.
            Assert.Equal("42", new PlanesUsuarioBll(1).GuardarFactura(factura, 1, dian, 1, "1000000001", "", false));
            return dian;
        }
    }
}
