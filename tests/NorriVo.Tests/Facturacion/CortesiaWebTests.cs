/*
 * Inserts a courtesy invoice worth 100000 through PlanesUsuarioEspecialBll.InsertFactura and takes
 * the first cell of its first row as the new number. It then reads the courtesy back through the
 * courtesies page's client filter and inserts a second one. The test expects the listed row to
 * show that number, the plan, client and branch names, and "NO" for annulment. It also expects the
 * second number to be exactly one higher than the first.
 */
using System;
using System.Linq;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>A web courtesy (spInsertarCortesia) as the members' courtesy confirmation page makes it, listed on the courtesies page.</summary>
    public class CortesiaWebTests
    {
        public class Web : PaginasFacturacionTests.Pagina
        {
            public string[] Cortesia()
            {
                var bll = new NorriVo.Core.BLL.PlanesUsuarioEspecialBll(1);
                string numero = bll.InsertFactura(Plan, Sucursal, Cliente, "", 0m, 100000m, 0m, 0m, 0m, DateTime.Now, "Cortesia", 1).Rows[0][0].ToString();
                var fila = M.Cortesias.ConsultaAbonadosFiltro("", "", 0, Cliente, "0", "0").Single();
                string siguiente = bll.InsertFactura(Plan, Sucursal, Cliente, "", 0m, 100000m, 0m, 0m, 0m, DateTime.Now, "Cortesia", 1).Rows[0][0].ToString();
                return new[] { numero, fila.factura + "|" + fila.plan + "|" + fila.cliente + "|" + fila.anulacion + "|" + fila.sucursalventa, siguiente };
            }
        }

        [Fact]
        public void WebCourtesyIsNumberedAfterTheGymsLastCourtesyAndListed()
        {
            var pagina = Aparte.Crear<Web>();
            pagina.Entrar();
            var r = pagina.Cortesia();
            Assert.Equal(r[0] + "|MES " + pagina.Sucursal + "|Ana Prueba" + pagina.Sucursal + "|NO|Sede " + pagina.Sucursal, r[1]);
            Assert.Equal(int.Parse(r[0]) + 1, int.Parse(r[2]));
        }
    }
}
