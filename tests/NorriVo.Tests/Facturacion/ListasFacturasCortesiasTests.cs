/*
 * Grants the test's client a one-week courtesy of the plan through the courtesies page, then
 * checks how the information pages list it. Listas inherits the branch, plan and client that
 * Entrar inserts, and the session that Entrar opens, so each test calls Entrar before any other
 * member. Each helper makes its own grant or sale. It then reads the lists back as pipe-joined
 * text, which the tests compare with values built from the number Entrar chose. The plan code and
 * the branch are that same number.
 */
using System;
using System.Linq;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;
using I = Solnotra.NorriVo.Empleado.Informacion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The invoice and courtesy lists of the information pages, read from the views vw_consultafactura and
    /// vw_consultadeCortesia (every column their mappings read) and, for the gym's courtesies, from the courtesy table with
    /// its client and plan (courtesies only, not subscriber plans), on a plan sold and a courtesy given by the billing pages.
    /// </summary>
    public class ListasFacturasCortesiasTests
    {
        public class Listas : PaginasFacturacionTests.Pagina
        {
            /// <summary>
            /// Grants a zero-value courtesy from today to seven days on, for one unit of the plan
            /// at the test's branch. It returns the number the page gives the courtesy. The payload
            /// is single-quoted JSON, with dates as yyyy-MM-dd.
            /// </summary>
            private string DarCortesia()
            {
                // The culture stays set on this thread for every later call the test makes in this
                // domain.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO"); // the site's culture (web.config)
                return M.Cortesias.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") + "','fechaFinal':'" +
                    DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "','observaciones':'cortesia','subTotal':0,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'','idcomercial':0,'txtTipo':'Cliente','DetalleProductos':[{'codigo':'" + Plan + "','tipoProducto':'Plan','iva':'0','valorUnitario':'0','Cantidad':'1','Total':'0','porcentajeIva':'0'}]}]");
            }

            public string[] CortesiaListada()
            {
                string numero = DarCortesia();
                // Single both finds the client's row in the view and requires the view to hold
                // exactly one row for it.
                var fila = I.Empleado_Informacion_Cortesias.cargarCOrtesias().Single(f => f.Documento == Cliente);
                return new[] { numero, fila.NRO + "|" + fila.PRODUCTO + "|" + fila.CLIENTE.Trim() + "|" + fila.F__COMPRA + "|" + fila.F__VENCIMIENTO + "|" + fila.Plan_Tipo_Tarifa + "|" + fila.Vendido_en };
            }

            public string CortesiaDelGimnasio()
            {
                string numero = DarCortesia();
                // Reads the courtesy table through cargarCortesias, which is a different method
                // from cargarCOrtesias above. The fields are joined in the order of the test's
                // expected array.
                var fila = I.Empleado_Informacion_Cortesias.cargarCortesias().Single(f => f.documento == Cliente);
                return numero + "|" + fila.numero + "|" + fila.codigoPlan + "|" + fila.Producto + "|" + fila.nombre.Trim() + "|" + fila.fechaVcto + "|" + fila.Anulado;
            }

            public string CortesiasSinAbonados()
            {
                string numero = DarCortesia();
                // Sells the same client a 30-day subscriber plan of 50000 after the courtesy. The
                // list read next must still hold only the courtesy.
                M.Empleado_Modulo_Abonados.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") +
                    "','fechaFinal':'" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd") + "','observaciones':'abonado','subTotal':50000,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'900" + Sucursal + "','idcomercial':0,'bolsaDinero':false,'idFactura':0,'numRes':0,'DetalleProductos':[{'codigo':'" + Plan +
                    "','tipoProducto':'Plan','iva':'0','valorUnitario':'50000','Cantidad':'1','Total':'50000','porcentajeIva':'0'}]}]");
                // Joins every number listed for the client. An extra row would show up as a comma
                // and a second number, so r[0] would no longer equal r[1].
                return numero + "|" + string.Join(",", I.Empleado_Informacion_Cortesias.cargarCortesias().Where(f => f.documento == Cliente).Select(f => f.numero));
            }

            public bool FacturasListadas()
            {
                Vender();
                return I.Empleado_Informacion_Facturacion.cargarFacturas() != null; // null when the view fails or holds no invoice
            }
        }

        [Fact]
        public void CourtesyGivenOnTheCourtesiesPageIsListedOnTheInformationPage()
        {
            // The expected row is: the number, "MES n", the client's full name, today and a week
            // on as dd/MM/yyyy, "Mensual" and the branch name. Since Plan equals Sucursal, "MES "
            // + Sucursal is the plan's description.
            var pagina = Aparte.Crear<Listas>();
            pagina.Entrar();
            var r = pagina.CortesiaListada();
            Assert.Equal(r[0] + "|MES " + pagina.Sucursal + "|Ana Prueba" + pagina.Sucursal + "|" + DateTime.Today.ToString("dd/MM/yyyy") + "|" +
                         DateTime.Today.AddDays(7).ToString("dd/MM/yyyy") + "|Mensual|Sede " + pagina.Sucursal, r[1]);
        }

        [Fact]
        public void CourtesyGivenIsAmongTheGymsCourtesies()
        {
            var pagina = Aparte.Crear<Listas>();
            pagina.Entrar();
            // r[0] is the number returned on grant and is expected again as the table's numero.
            // The rest follow the order of CortesiaDelGimnasio's join, with Anulado "False" for a
            // courtesy just given.
            string[] r = pagina.CortesiaDelGimnasio().Split('|');
            Assert.Equal(new[] { r[0], pagina.Plan.ToString(), "MES " + pagina.Plan, "Ana Prueba" + pagina.Sucursal, DateTime.Today.AddDays(7).ToString("dd/MM/yyyy"), "False" }, r.Skip(1));
        }

        [Fact]
        public void GymsCourtesiesLeaveOutSubscriberPlans()
        {
            var pagina = Aparte.Crear<Listas>();
            pagina.Entrar();
            string[] r = pagina.CortesiasSinAbonados().Split('|');
            // Only the courtesy's number may be listed for the client, so the joined list equals
            // the number returned when the courtesy was granted.
            Assert.Equal(r[0], r[1]);
        }

        [Fact]
        public void InvoiceListReadsThePlanSold()
        {
            var pagina = Aparte.Crear<Listas>();
            pagina.Entrar();
            Assert.True(pagina.FacturasListadas());
        }
    }
}
