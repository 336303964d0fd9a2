/*
 * Changes the expiry of a sold plan through guardarFechaIni_FacCortesias in two shapes and reads
 * the stored expiry back from the data context. Each method returns the stored date and the
 * requested date joined by a bar, so the tests only compare the two halves. Cambio reuses the
 * billing tests' page, whose client, plan and branch are made for each test, and Entrar must be
 * called before either method.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The billing page's expiry change (guardarFechaIni_FacCortesias) of a plain invoice (spFacturas_Est), and of a subscriber
    /// plan charged to a money bag, which sends spFacturas_Est_Esp both ticket counts, here the boxes left empty (read as 0, as
    /// SQL Server reads an empty text for a number).
    /// </summary>
    public class CambioFechasTests
    {
        /// <summary>
        /// Page holding the two expiry changes; both methods set es-CO first.
        /// </summary>
        public class Cambio : PaginasFacturacionTests.Pagina
        {
            public string Vence()
            {
                // The payloads carry day-first dates and decimal commas, so they are only read
                // correctly under the site's culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
                string hoy = DateTime.Today.ToString("dd/MM/yyyy"), mes = DateTime.Today.AddMonths(1).ToString("dd/MM/yyyy");
                // Sells a 300000 invoice marked as a money bag; the number it returns is what the
                // subscriber plan is charged to.
                string bolsa = M.Empleado_Modulo_Facturacion.GuardarFacturaGeneral("[{'dato':[{'getidentificacion':'" + Cliente + "','getidplan':" + Plan + ",'getsucursalplan':'" + Sucursal +
                    "','getComercial':'0','getfechainicio':'" + hoy + "','getfechavcto':'" + mes + "','getvalor':'300000','getiva':'0','getdescuento':'0,00','getdescripcion':'','getmotivo':'FACTURA'," +
                    "'getmotivodesc':'','getusuariodescCC':'','getcantidad':'1','getEmpresa':'0','getAutorizacion':'','getglo_cambioPlan':false,'getBitBolsaDinero':true}]," +
                    "'dato2':[{'getcodigof':'" + Plan + "','gettipof':'Plan','getdescripcionf':'MES','getivaf':'0','getvaloruf':'300000','getcantidadf':'1','gettotalf':'300000','isAdministration':'false'}]," +
                    "'dato3':[],'dato4':[{'getcodigopago':'1','getformapago':'EFECTIVO','getvalorpago':'300000','getcomprobante':'','getdescripcion':'','getProveedorDatafono':'0'}],'dato5':[]}]");
                // The 50000 subscriber plan draws on the bag through idFactura; numRes takes
                // Sucursal because the test's resolution code has the branch's value, as the
                // lookup in VenceFactura also shows.
                string abonado = M.Empleado_Modulo_Abonados.guardarAbonado("[{'nitEmpresa':'','idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") +
                    "','fechaFinal':'" + DateTime.Today.AddDays(29).ToString("yyyy-MM-dd") + "','idSucursalPlan':" + Sucursal + ",'subTotal':50000,'iva':0,'observaciones':'','idcomercial':0,'cantidad':1," +
                    "'bolsaDinero':true,'idFactura':" + bolsa + ",'numRes':" + Sucursal + ",'DetalleProductos':[{'codigo':'" + Plan + "','tipoProducto':'Plan','iva':'0','valorUnitario':'50000','Cantidad':'1','Total':'50000','porcentajeIva':'0'}]}]");
                // Forty days ahead, past the plan's 29-day span, written year first as the change
                // form sends it.
                string nuevo = DateTime.Today.AddDays(40).ToString("yyyy/MM/dd");
                // Ticket boxes are sent empty; with tipoDePlan Cortesia, the result is read from
                // gim_planes_usuario_especiales.
                M.Empleado_Modulo_Facturacion.guardarFechaIni_FacCortesias(new M.Empleado_Modulo_Facturacion.objCambioFechaOD2704 { tipoDePlan = "Cortesia", numeroDelPlan = abonado,
                    identificacionDelAfiliado = Cliente, fechaInicioActual = DateTime.Today.ToString("yyyy/MM/dd"), nuevaFechaCambioVCTO = nuevo, motivoCambioVCTO = "prueba",
                    plusu_tiq_disponible = "", plusu_tiq_disponibleEnt = "" }, "CambiarFechaVencimiento");
                // The number that guardarAbonado returned identifies the special plan row.
                using (var ctx = new AbstractEntityDataContext())
                    return ctx.gim_planes_usuario_especiales.Single(p => p.cdgimnasio == 1 && p.plusu_numero_fact == Convert.ToInt32(abonado)).plusu_fecha_vcto.Value.ToString("yyyy/MM/dd") + "|" + nuevo;
            }

            public string VenceFactura()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
                using (var ctx = new AbstractEntityDataContext()) // a number of its own: the page finds the invoice by its number alone
                { var dian = ctx.gim_dian.Single(d => d.cdgimnasio == 1 && d.dia_codigo == Sucursal); dian.dia_numero_actual = Sucursal; dian.dia_hasta_numero = Sucursal + 10; ctx.SubmitChanges(); }
                // With the counter set to Sucursal and the range ending at Sucursal + 10, the sale
                // takes Sucursal + 1; for branch 500 that is invoice 501, a number no other test's
                // branch produces.
                string numero = Vender(), nuevo = DateTime.Today.AddDays(40).ToString("yyyy/MM/dd");
                M.Empleado_Modulo_Facturacion.guardarFechaIni_FacCortesias(new M.Empleado_Modulo_Facturacion.objCambioFechaOD2704 { tipoDePlan = "Factura", numeroDelPlan = numero,
                    identificacionDelAfiliado = Cliente, fechaInicioActual = DateTime.Today.ToString("yyyy/MM/dd"), nuevaFechaCambioVCTO = nuevo, motivoCambioVCTO = "prueba",
                    plusu_tiq_disponible = "0", plusu_tiq_disponibleEnt = "0" }, "CambiarFechaVencimiento");
                // Number and resolution together identify the invoice row that the page changed.
                using (var ctx = new AbstractEntityDataContext())
                    return ctx.gim_planes_usuario.Single(p => p.cdgimnasio == 1 && p.plusu_numero_fact == Convert.ToInt32(numero) && p.plusu_fkdia_codigo == Sucursal).plusu_fecha_vcto.Value.ToString("yyyy/MM/dd") + "|" + nuevo;
            }
        }

        [Fact]
        public void PlainInvoiceTakesTheNewExpiry()
        {
            var pagina = Aparte.Crear<Cambio>();
            pagina.Entrar();
            var r = pagina.VenceFactura().Split('|');
            // The stored expiry must equal the requested one.
            Assert.Equal(r[1], r[0]);
        }

        [Fact]
        public void SubscriberPlanTakesTheNewExpiry()
        {
            var pagina = Aparte.Crear<Cambio>();
            pagina.Entrar();
            var r = pagina.Vence().Split('|');
            Assert.Equal(r[1], r[0]);
        }
    }
}
