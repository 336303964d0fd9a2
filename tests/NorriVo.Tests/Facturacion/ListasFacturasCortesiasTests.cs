using System;
using System.Linq;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;
using I = Solnotra.NorriVo.Empleado.Informacion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The invoice and courtesy lists of the information pages, read from the views vw_consultafactura and
    /// vw_consultadeCortesia (every column their mappings read), on a plan sold and a courtesy given by the billing pages.
    /// </summary>
    public class ListasFacturasCortesiasTests
    {
        public class Listas : PaginasFacturacionTests.Pagina
        {
            public string[] CortesiaListada()
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO"); // the site's culture (web.config)
                string numero = M.Cortesias.guardarAbonado("[{'idPlan':" + Plan + ",'identificacion':'" + Cliente + "','fechaInicio':'" + DateTime.Today.ToString("yyyy-MM-dd") + "','fechaFinal':'" +
                    DateTime.Today.AddDays(7).ToString("yyyy-MM-dd") + "','observaciones':'cortesia','subTotal':0,'iva':0,'cantidad':1,'idSucursalPlan':" + Sucursal +
                    ",'nitEmpresa':'','idcomercial':0,'txtTipo':'Cliente','DetalleProductos':[{'codigo':'" + Plan + "','tipoProducto':'Plan','iva':'0','valorUnitario':'0','Cantidad':'1','Total':'0','porcentajeIva':'0'}]}]");
                var fila = I.Empleado_Informacion_Cortesias.cargarCOrtesias().Single(f => f.Documento == Cliente);
                return new[] { numero, fila.NRO + "|" + fila.PRODUCTO + "|" + fila.CLIENTE.Trim() + "|" + fila.F__COMPRA + "|" + fila.F__VENCIMIENTO + "|" + fila.Plan_Tipo_Tarifa + "|" + fila.Vendido_en };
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
            var pagina = Aparte.Crear<Listas>();
            pagina.Entrar();
            var r = pagina.CortesiaListada();
            Assert.Equal(r[0] + "|MES " + pagina.Sucursal + "|Ana Prueba" + pagina.Sucursal + "|" + DateTime.Today.ToString("dd/MM/yyyy") + "|" +
                         DateTime.Today.AddDays(7).ToString("dd/MM/yyyy") + "|Mensual|Sede " + pagina.Sucursal, r[1]);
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
