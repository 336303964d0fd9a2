/*
 * Writes a credit for an invoice sold through Vender, then drives the credit payments page's
 * static web methods over it. These cover the listing, the arrears check, partial payments, the
 * receipt and moving the due date, plus the refusal of a zero payment or a past date. Credito must
 * run before any of these reads, since the page can only find credits present in gim_creditos.
 * ListarYPagar pays 50000 and then the remaining 69000 of a 119000 credit, so its final detail
 * read finds nothing open.
 */
using System;
using NorriVo.Core.DAL;
using Xunit;
using I = Solnotra.NorriVo.Empleado.Informacion;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// Credits and their payments (issue 13, job 5) through the credit payments page's web methods, on a plan sold on the
    /// billing page. No code of the site creates a credit (gim_creditos), so the test writes the invoice's credit itself.
    /// </summary>
    public class CreditosTests
    {
        public class PaginaCreditos : PaginasFacturacionTests.Pagina
        {
            public void Credito(int dias)
            {
                string numero = Vender();
                using (var ctx = new AbstractEntityDataContext())
                {
                    // The date is today plus dias, so -1 makes the credit overdue and 5 leaves it
                    // not yet due. cre_numero 1 matches the getcodigo used by the payment JSON
                    // below. With nothing paid, the 119000 value is what the first detail read
                    // reports as ValorResta.
                    ctx.gim_creditos.InsertOnSubmit(new gim_creditos { cre_numero = 1, cre_identifi = double.Parse(Cliente), cre_factura = int.Parse(numero), cre_fecha = DateTime.Today.AddDays(dias),
                        cre_valor = 119000, cre_valor_abono = 0, cre_sucursal = Sucursal, cre_fkdia_codigo = Sucursal, cdgimnasio = 1, bits_replica = "1" });
                    ctx.SubmitChanges();
                }
            }

            public string[] ListarYPagar()
            {
                Credito(-1);
                var cliente = I.Empleado_Informacion_Pagodecreditos.cargarClientesGen(Cliente)[0];
                string antes = I.Empleado_Informacion_Pagodecreditos.CargarDetalle(Cliente), mora = I.Empleado_Informacion_Pagodecreditos.CargarDetalleValidacion(Cliente);
                // Pays 50000 with payment form 1 against credit 1, so the next detail read must
                // show 119000 - 50000 = 69000 still owed.
                bool pagado = I.Empleado_Informacion_Pagodecreditos.GuardarPago("[{'getFormaPago':'1','dato':[{'getcodigo':'1','getValor':'50000'}]}]");
                string despues = I.Empleado_Informacion_Pagodecreditos.CargarDetalle(Cliente);
                // Takes the first row of the payments table as the payment just made, and its NRO
                // opens that payment's receipt for this branch.
                var pago = I.Empleado_Informacion_Pagodecreditos.cargarTablaPrincipal()[0];
                string recibo = I.Empleado_Informacion_Pagodecreditos.CargarDetallePago(pago.NRO, Sucursal);
                // Moves credit 1's date ten days ahead with a reason; GetCreditInformation must
                // then report the new date, a 69000 balance and 50000 paid.
                bool movido = I.Empleado_Informacion_Pagodecreditos.GuardarPagoF("[{'dato':[{'getcodigo':'1','getFecha':'" + DateTime.Today.AddDays(10).ToString("yyyy-MM-dd") + "','getMotivo':'acuerdo'}]}]");
                var credito = I.Empleado_Informacion_Pagodecreditos.GetCreditInformation(Cliente, Sucursal, 0)[0];
                // Pays the remaining 69000, after which the last detail read is expected to be an
                // empty JSON array.
                I.Empleado_Informacion_Pagodecreditos.GuardarPago("[{'getFormaPago':'1','dato':[{'getcodigo':'1','getValor':'69000'}]}]");
                return new[] { cliente.identificacion + "|" + cliente.nombre + "|" + cliente.grupofamiliar, antes, mora, pagado + "|" + despues,
                               pago.NRO + "|" + pago.Identificacion + "|" + pago.Cliente + "|" + pago.pag_valor, recibo,
                               movido + "|" + credito.paymentDate + "|" + credito.balance + "|" + credito.totalAbonned, I.Empleado_Informacion_Pagodecreditos.CargarDetalle(Cliente) };
            }

            public string[] Rechazos()
            {
                // Due in five days, so the arrears check returns an empty JSON string.
                Credito(5);
                string[] r = new string[3];
                r[0] = I.Empleado_Informacion_Pagodecreditos.CargarDetalleValidacion(Cliente);
                // Each refused call must throw, and its message is kept; a slot stays null if the
                // call doesn't throw.
                try { I.Empleado_Informacion_Pagodecreditos.GuardarPago("[{'getFormaPago':'1','dato':[{'getcodigo':'1','getValor':'0'}]}]"); } catch (Exception e) { r[1] = e.Message; }
                try { I.Empleado_Informacion_Pagodecreditos.GuardarPagoF("[{'dato':[{'getcodigo':'1','getFecha':'" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "','getMotivo':'x'}]}]"); } catch (Exception e) { r[2] = e.Message; }
                return r;
            }
        }

        private static PaginaCreditos Entrar()
        {
            var p = Aparte.Crear<PaginaCreditos>();
            p.Entrar();
            return p;
        }

        [Fact]
        public void CreditOfASoldPlanIsListedOverduePaidInPartsAndItsDateMoved()
        {
            var p = Entrar();
            var r = p.ListarYPagar();
            Assert.Equal(p.Cliente + "|Ana Prueba" + p.Sucursal + "|NO", r[0]);
            Assert.Contains("\"CodPago\":1", r[1]);
            Assert.Contains("\"ValorResta\":119000.0", r[1]);
            Assert.Equal("\"El cliente tiene créditos en mora\"", r[2]);
            Assert.StartsWith("True|", r[3]);
            Assert.Contains("\"ValorResta\":69000.0", r[3]);
            Assert.Equal("1|" + p.Cliente + "|Ana Prueba" + p.Sucursal + "|50000", r[4]);
            Assert.Contains("\"ValorAbono\":50000.0", r[5]);
            Assert.StartsWith("True|" + DateTime.Today.AddDays(10).ToShortDateString(), r[6]);
            Assert.EndsWith("|69000|50000", r[6]);
            Assert.Equal("[]", r[7]);
        }

        [Fact]
        public void CreditNotYetDueIsNoArrearAndAZeroPaymentOrAPastDateIsRefused()
        {
            var r = Entrar().Rechazos();
            Assert.Equal("\"\"", r[0]);
            Assert.Equal("El valor a pagar debe ser mayor que cero", r[1]);
            Assert.Equal("No se puede actualizar, la fecha debe ser mayor al día de hoy", r[2]);
        }
    }
}
