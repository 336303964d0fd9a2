/*
 * Sends courtesies, points, invoice lines and invoice charges from the desktop's side to the
 * synchronisation methods for gym 1. Each test sends a table built in the test, sends it again
 * with a changed value, then reads the database or a business-layer method to see that the row was
 * updated rather than added. Cortesia builds a full courtesy row in which only the invoice number,
 * client, end date and DIAN code vary. Guardada reads the stored courtesy back by invoice number
 * and branch 1.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.WebServices;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>What the gym's desktop system sends to the web (WSComunicaNetVigente): courtesies, invoice lines, invoice charges.</summary>
    public class SincronizacionEspecialesTests
    {
        static readonly Random azar = new Random();

        /// <summary>A courtesy row of the desktop, typed as the web methods read it (dian null: an empty DIAN code).</summary>
        static DataTable Cortesia(double factura, string cliente, DateTime vence, int? dian = 1)
        {
            var t = new DataTable("gim_planes_usuario_especiales");
            // When dian is null, boxing it gives null and the ?? operator puts DBNull.Value in the
            // last column. The (object) cast is what lets ?? mix the boxed int with DBNull.
            var valores = new (string, Type, object)[] {
                ("plusu_numero_fact", typeof(double), factura), ("plusu_fecha_compra", typeof(DateTime), DateTime.Today), ("plusu_identifi_cliente", typeof(double), double.Parse(cliente)),
                ("plusu_codigo_plan", typeof(int), 1), ("plusu_tiq_disponible", typeof(int), 0), ("plusu_fecha_vcto", typeof(DateTime), vence), ("plusu_descuento", typeof(int), 0),
                ("plusu_identifi_desc", typeof(double), 0d), ("plusu_usuario", typeof(double), 1000000001d), ("plusu_est_impreso", typeof(bool), false), ("plusu_est_copia", typeof(bool), false),
                ("plusu_est_anulada", typeof(bool), false), ("plusu_descripc_anulada", typeof(string), ""), ("plusu_fecha_anulada", typeof(DateTime), DBNull.Value),
                ("plusu_usuario_anula", typeof(double), 0d), ("plusu_avisado", typeof(bool), false), ("plusu_valor", typeof(double), 0d), ("plusu_forma_pago", typeof(string), "EF"),
                ("plusu_identifi_beca", typeof(double), 0d), ("plusu_sucursal", typeof(int), 1), ("plusu_nueva_factura", typeof(double), 0d), ("plusu_valor_iva", typeof(double), 0d),
                ("plusu_fecha_inicio", typeof(DateTime), DateTime.Today), ("plusu_cantidad", typeof(int), 1), ("plusu_dias_congelados", typeof(int), 0), ("plusu_motivo_descuento", typeof(int), 0),
                ("plusu_modificado", typeof(int), 1), ("plusu_sede", typeof(int), 1), ("plusu_numero_fact_titular", typeof(double), 0d), ("plusu_intcantidadtotaltiquetes", typeof(int), 0),
                ("plusu_bitEsConvenio", typeof(bool), false), ("plusu_bitCambioPlan", typeof(bool), false), ("plusu_intturno", typeof(short), (short)0), ("plusu_intfkSucursalPlan", typeof(int), 1),
                ("bool_modificado_replica", typeof(bool), true), ("plusu_puntosdisponibles", typeof(int), 0), ("plusu_com_numero", typeof(int), 0), ("plusu_fkdia_codigo", typeof(int), (object)dian ?? DBNull.Value) };
            foreach (var v in valores) t.Columns.Add(v.Item1, v.Item2);
            t.Rows.Add(valores.Select(v => v.Item3).ToArray());
            return t;
        }

        /// <summary>
        /// Single throws if a send had stored the courtesy twice.
        /// </summary>
        static gim_planes_usuario_especiales Guardada(double factura)
        {
            using (var dc = new AbstractEntityDataContext(1))
                return dc.gim_planes_usuario_especiales.Single(p => p.cdgimnasio == 1 && p.plusu_numero_fact == factura && p.plusu_sucursal == 1);
        }

        [Fact]
        public void CourtesyFromTheDesktopIsAddedThenUpdatedAsSynchronised()
        {
            string cliente = ServiciosWebTests.Cliente();
            // A random integer held as a double, because the courtesy's invoice number column is a
            // double.
            double factura = azar.Next(100000, 999999);
            var ws = new WSComunicaNetVigente();
            // The DT variant returns a table of the rows it stored. For a new courtesy that is one
            // row carrying its invoice number.
            var nuevas = ws.InsertarModificarRetornarPlanesUsuariosEspecialesDT(Cortesia(factura, cliente, DateTime.Today.AddDays(7)), 1);
            Assert.Equal(factura, Convert.ToDouble(nuevas.Rows.Cast<DataRow>().Single()["plusu_numero_fact"]));
            // The row was sent with plusu_modificado 1 and bool_modificado_replica true, yet it is
            // stored with plusu_modificado 0.
            Assert.Equal(0, Guardada(factura).plusu_modificado);

            // A second send with the same number and a later end date updates the stored row.
            ws.InsertarModificarRetornarPlanesUsuariosEspecialesDT(Cortesia(factura, cliente, DateTime.Today.AddDays(10)), 1);
            Assert.Equal(DateTime.Today.AddDays(10), Guardada(factura).plusu_fecha_vcto);

            // The array variant returns the invoice numbers it saved, and it also stores
            // plusu_modificado as 0.
            Assert.Equal(new[] { factura }, ws.InsertarModificarRetornarPlanesUsuariosEspeciales(Cortesia(factura, cliente, DateTime.Today.AddDays(14)), 1));
            var cortesia = Guardada(factura);
            Assert.Equal(DateTime.Today.AddDays(14), cortesia.plusu_fecha_vcto);
            Assert.Equal(0, cortesia.plusu_modificado);
        }

        /// <summary>
        /// Each case pairs the DIAN code that is sent with the iddian value expected in the
        /// member's listing.
        /// </summary>
        [Theory]
        [InlineData(1, 1)]
        [InlineData(null, 0)] // an empty code is stored as 0, as ...DT sends it
        public void CourtesyFromTheDesktopsArrayOperationKeepsItsDianCodeForTheMembersHome(int? dian, int listado)
        {
            string cliente = ServiciosWebTests.Cliente();
            double factura = azar.Next(100000, 999999);
            new WSComunicaNetVigente().InsertarModificarRetornarPlanesUsuariosEspeciales(Cortesia(factura, cliente, DateTime.Today.AddDays(7), dian), 1);
            // the member's home lists the month's courtesies from here (ConsultaCortesiasCliente) and converts the DIAN code
            var lista = new PlanesUsuarioBll(1).dtCortesiasCliente(cliente, 1, DateTime.Today, DateTime.Today);
            // iddian goes through ToString before Convert.ToInt32, so the check holds whether the
            // column is text or a number. Single fails unless the day's listing holds exactly this
            // courtesy.
            Assert.Equal(listado, Convert.ToInt32(lista.Rows.Cast<DataRow>().Single()["iddian"].ToString()));
        }

        [Fact]
        public void PointsFromTheDesktopAreAddedThenUpdated()
        {
            int transaccion = azar.Next(100000000, 999999999);
            var megas = new DataTable("gim_megas");
            megas.Columns.Add("intmeg_Fknumero_transaccion", typeof(int)); megas.Columns.Add("intmeg_puntos", typeof(int)); megas.Columns.Add("strmeg_tipotrasaccion", typeof(string));
            megas.Columns.Add("datmeg_fecha_compra", typeof(DateTime)); megas.Columns.Add("intmeg_sucursal_transaccion", typeof(int)); megas.Columns.Add("intmeg_identifi_cliente", typeof(double));
            string cliente = ServiciosWebTests.Cliente();
            // Ten points from a purchase at branch 1, keyed by the random transaction number, for
            // a fresh client whose id is sent as a double.
            megas.Rows.Add(transaccion, 10, "COMPRA", DateTime.Today, 1, double.Parse(cliente));
            var ws = new WSComunicaNetVigente();
            // Only a non-null result is checked here.
            Assert.NotNull(ws.InsertarModificarRetornarMegas(megas, 1));
            // Only the points change, so the second send carries the same key.
            megas.Rows[0]["intmeg_puntos"] = 25;
            // the second send overwrites the row with the code's own UPDATE (bool_modificado_replica='')
            Assert.NotNull(ws.InsertarModificarRetornarMegas(megas, 1));
            // the member's pages read them under the member's gym (Cliente.master)
            Assert.Equal(25, new PlanesUsuarioBll(1).GetMegasDisponibles(1, cliente));
        }

        [Fact]
        public void InvoiceLineFromTheDesktopIsAddedThenUpdatedAndNotSentBack()
        {
            int factura = azar.Next(100000, 999999);
            var lineas = new DataTable("gim_detalle_factura");
            // Columns are added in the exact order of the values in Rows.Add below.
            foreach (var c in new[] { "det_numero", "det_factura", "det_codigo_pago" }) lineas.Columns.Add(c, typeof(int));
            lineas.Columns.Add("det_valor_pago", typeof(double));
            lineas.Columns.Add("det_numero_documento", typeof(string)); lineas.Columns.Add("det_numero_documento_uno", typeof(string));
            foreach (var c in new[] { "det_sucursal", "det_modificado", "det_sede" }) lineas.Columns.Add(c, typeof(int));
            lineas.Columns.Add("bool_modificado_replica", typeof(bool));
            lineas.Columns.Add("cdgimnasio", typeof(int)); lineas.Columns.Add("det_comprobante_fp", typeof(string)); lineas.Columns.Add("det_fkdia_codigo", typeof(int));
            lineas.Rows.Add(1, factura, 1, 50000d, "", "", 1, 1, 1, true, 1, "", 1);
            var ws = new WSComunicaNetVigente();
            var r = ws.InsertarModificarRetornarDetalleFacturaNew(lineas, 1).Rows.Cast<DataRow>().Single();
            // The answer row starts with the action taken, INSERT on the first send, then the line
            // number and the invoice, then two values of 1 taken from the row.
            Assert.Equal(new object[] { "INSERT", 1, factura, 1, 1 }, r.ItemArray);

            lineas.Rows[0]["det_valor_pago"] = 80000d;
            // The same key with a new value is reported as UPDATE.
            Assert.Equal("UPDATE", ws.InsertarModificarRetornarDetalleFacturaNew(lineas, 1).Rows[0]["Accion"]);
            // The line is read by invoice and branch. Single fails if the update had added a
            // second line.
            using (var dc = new AbstractEntityDataContext(1))
                Assert.Equal(80000d, dc.gim_detalle_factura.Single(d => d.cdgimnasio == 1 && d.det_factura == factura && d.det_sucursal == 1).det_valor_pago);
            // The list of changed lines that the desktop fetches holds no line of this invoice, so
            // a line that came from the desktop is not sent back to it.
            Assert.Empty(ws.retornarDetalleFacturaModificadosSYLATOToSYLATO(1).Select("det_factura = " + factura));
        }

        [Fact]
        public void InvoiceChargeFromTheDesktopIsAddedThenUpdated()
        {
            int factura = azar.Next(100000, 999999), consecutivo = azar.Next(100000000, 999999999);
            var cobros = new DataTable("gim_cobro_factura");
            cobros.Columns.Add("cantidad_venta", typeof(double));
            foreach (var c in new[] { "cdgimnasio", "cob_fkdia_codigo" }) cobros.Columns.Add(c, typeof(int));
            cobros.Columns.Add("cobro_bitIsAdministration", typeof(bool)); cobros.Columns.Add("cobro_sucursal", typeof(int));
            // cobro_valor is decimal, so the values below carry the m suffix.
            cobros.Columns.Add("cobro_valor", typeof(decimal)); cobros.Columns.Add("Concecutivo_cobro", typeof(int));
            cobros.Columns.Add("Iva_venta", typeof(string)); cobros.Columns.Add("nro_cobro_factura", typeof(string)); cobros.Columns.Add("numero_fact_cobro", typeof(int));
            // Values follow column order: quantity, gym, DIAN code, administration flag, branch,
            // value, consecutive, VAT as text, charge number as text and invoice.
            cobros.Rows.Add(1d, 1, 1, false, 1, 120000m, consecutivo, "0", "1", factura);
            var ws = new WSComunicaNetVigente();
            var r = ws.InsertarModificarRetornarCobroFacturaNew(cobros, 1);
            // The answer table is named after the charge table.
            Assert.Equal("gim_cobro_factura", r.TableName);
            // Its single row gives the action, the consecutive and the invoice, then two values of
            // 1.
            Assert.Equal(new object[] { "INSERT", consecutivo, factura, 1, 1 }, r.Rows.Cast<DataRow>().Single().ItemArray);

            cobros.Rows[0]["cobro_valor"] = 150000m;
            Assert.Equal("UPDATE", ws.InsertarModificarRetornarCobroFacturaNew(cobros, 1).Rows[0]["Accion"]);
            // Reading the charges of this invoice finds exactly one, and its value is the updated
            // 150000, so the second send did not add a charge.
            Assert.Equal(150000m, new CobroFacturaBll(1).GetCobrosPorFactura(factura, 1, 1, 1).Single().cobro_valor);
        }
    }
}
