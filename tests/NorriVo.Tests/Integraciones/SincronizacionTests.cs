/*
 * Drives the web side of the desktop synchronisation through WSComunicaNetVigente and the business
 * classes. Each test writes rows as a web page would, with the modified flags set, then calls the
 * service the desktop calls and checks what it returns or stores. Changed rows come back only
 * while flagged, and the desktop's confirmation clears the flag, so a second fetch must miss them.
 * All tests share one database for gym 1 and tell their own rows apart by random invoice numbers,
 * ids or references, which is why every lookup filters on them.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Empleado.Informacion;
using Solnotra.NorriVo.WebServices;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>What the gym's desktop system takes from the web and confirms back (WSComunicaNetVigente), and the payment log.</summary>
    public class SincronizacionTests
    {
        [Fact]
        public void InvoiceLineWrittenOnTheWebGoesToTheDesktopOnceConfirmed()
        {
            // A random six-digit invoice number keeps this test's line apart from lines left by
            // earlier runs in the shared database; Next excludes its upper bound, so the range is
            // 100000 to 999998.
            int factura = new Random().Next(100000, 999999);
            using (var dc = new AbstractEntityDataContext(1))
            {
                // a payment line as the billing page writes it (PlanesUsuarioBll.GuardarFactura: det_modificado 1)
                dc.gim_detalle_factura.InsertOnSubmit(new gim_detalle_factura { cdgimnasio = 1, det_numero = 1, det_factura = factura, det_sucursal = 1, det_fkdia_codigo = 1,
                    det_codigo_pago = 1, det_valor_pago = 100000, det_modificado = 1, bool_modificado_replica = true, bits_replica = "" });
                // The line is committed here because the service does not use this context and
                // only sees saved rows.
                dc.SubmitChanges();
            }
            var ws = new WSComunicaNetVigente();
            // The answer carries the source table's name, checked below, and must hold exactly one
            // line for this invoice.
            var lineas = ws.retornarDetalleFacturaModificadosSYLATOToSYLATO(1);
            Assert.Equal("gim_detalle_factura", lineas.TableName);
            Assert.Single(lineas.Select("det_factura = " + factura));

            // The confirmation names each line by its four int key columns: number, invoice,
            // branch and det_fkdia_codigo, matching the values inserted above.
            var confirmadas = new DataTable("modificados");
            foreach (var c in new[] { "det_numero", "det_factura", "det_sucursal", "det_fkdia_codigo" }) confirmadas.Columns.Add(c, typeof(int));
            confirmadas.Rows.Add(1, factura, 1, 1);
            // The service answers true once the confirmation is applied.
            Assert.True(ws.cambiarEstadoDetalleFacturaSYLATO(confirmadas, 1));
            // After confirmation the same fetch no longer returns the line.
            Assert.Empty(ws.retornarDetalleFacturaModificadosSYLATOToSYLATO(1).Select("det_factura = " + factura));
        }

        [Fact]
        public void CourtesyFromTheDesktopIsStoredOnceAndListedOnTheCourtesiesPage()
        {
            // A client created by ServiciosWebTests; the courtesies page later shows that client's
            // full name from this record.
            string id = ServiciosWebTests.Cliente();
            int factura = new Random().Next(100000, 999999);
            // Purchase and start dates of today fall inside the page's one-day filter below, and
            // expiry seven days later keeps the courtesy current.
            var cortesia = new gim_planes_usuario_especiales { cdgimnasio = 1, plusu_numero_fact = factura, plusu_fecha_compra = DateTime.Today, plusu_identifi_cliente = id,
                plusu_codigo_plan = 1, plusu_tiq_disponible = 0, plusu_fecha_inicio = DateTime.Today, plusu_fecha_vcto = DateTime.Today.AddDays(7), plusu_usuario = "1000000001", plusu_sucursal = 1,
                plusu_intfkSucursalPlan = 1, plusu_sede = 1, plusu_modificado = 1, plusu_fkdia_codigo = 1 };
            var bll = new PlanesUsuarioEspecialBll(1);
            bll.GuardarPlanesUsuariosEspeciales(new List<gim_planes_usuario_especiales> { cortesia });
            // Saving the same courtesy a second time must not add a row: Single below fails if the
            // invoice appears twice.
            bll.GuardarPlanesUsuariosEspeciales(new List<gim_planes_usuario_especiales> { cortesia });
            // Json.NET accepts these unquoted keys and single-quoted values. Both ends of the
            // filter are today's yyyy-MM-dd, and gettipo carries the client's id.
            var filtro = JArray.Parse("[{getFechaDesde: '" + DateTime.Today.ToString("yyyy-MM-dd") + "', getFechaHasta: '" + DateTime.Today.ToString("yyyy-MM-dd") + "', gettipo: '" + id + "'}]");
            var lista = Empleado_Informacion_Cortesias2.listFacturasFecha(1, 1, filtro);
            Assert.Equal(factura, Convert.ToInt32(lista.Rows.Cast<DataRow>().Single()["plusu_numero_fact"]));
            Assert.Equal("Ana Prueba", lista.Rows[0]["NombreCliente"]);
        }

        [Fact]
        public void DianResolutionFromTheDesktopIsStoredAndAnsweredWithItsCode()
        {
            // A random code from 10000 to 31999 keeps this resolution apart from resolutions
            // stored by earlier runs.
            int codigo = new Random().Next(10000, 32000);
            // the columns the desktop's resolution rows carry
            var dian = SincronizacionCatalogosTests.Fila("gim_dian", (typeof(int), "dia_codigo dia_desde_numero dia_hasta_numero dia_numero_inicio dia_numero_actual dia_iva_por"),
                (typeof(string), "dia_resolucion dia_prefijo dia_regimen dia_mensaje1 dia_mensaje2 dia_mensaje3"), (typeof(bool), "dia_iva dia_iva_incluido dia_imprimirresolucion dia_bitventaonline"));
            // Fila builds a one-row table; only the key, the number range and the prefix are set
            // here.
            var fila = dian.Rows[0];
            fila["dia_codigo"] = codigo; fila["dia_desde_numero"] = 779100; fila["dia_hasta_numero"] = 779199; fila["dia_prefijo"] = "NUE";
            // The service answers with the codes it stored, so the list must hold exactly this
            // resolution's code.
            Assert.Equal(new List<int> { codigo }, new WSComunicaNetVigente().InsertarModificarRetornarDianNETtoWEB(dian, 1));
            // Reading the row back through DianBll shows the prefix was written, not only
            // acknowledged.
            Assert.Equal("NUE", new DianBll(1).GetDianByIdDian(codigo, 1).dia_prefijo);
        }

        [Fact]
        public void ClientWithAPhotoChangedOnTheWebGoesToTheDesktop()
        {
            // A ten-character string id: '8' followed by nine random digits, for example
            // 8123456789.
            string id = "8" + new Random().Next(100000000, 999999999);
            using (var dc = new AbstractEntityDataContext(1))
            {
                // a buyer saved by the shop with a photo (Autoregistro_Shop.SaveClient_SesionDatosCliente: modified for the desktop)
                dc.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = "Foto", cli_primer_apellido = "Tienda", cli_estado = true,
                    cli_sucursal = 1, cli_foto = new byte[] { 137, 80, 78, 71 }, cli_modificado = 1, bool_modificado_replica = true, TypePersonID = 1, TaxSystemID = 1, bits_replica = "" });
                dc.SubmitChanges();
            }
            var clientes = new WSComunicaNetVigente().InsertarModificarRetornarClienteWEBtoNET(1);
            // XmlSerializer writes a DataTable through the table's own XML writer, which throws
            // when the table cannot be written (for instance when it has no name). This line
            // therefore fails the test if the answer holding the photo cannot be written.
            new XmlSerializer(typeof(DataTable)).Serialize(new StringWriter(), clientes); // as the SOAP answer writes it
            // The client must appear exactly once, matched by its id quoted as a string.
            Assert.Equal("Foto", clientes.Select("cli_identifi = '" + id + "'").Single()["cli_nombres"]);
        }

        [Fact]
        public void SignUpStepTheDesktopConfirmsIsNoLongerMarkedAsChanged()
        {
            // A random address used as the user name, so the step belongs to this run only.
            string usuario = "paso" + new Random().Next(100000, 999999) + "@example.com";
            var pasos = new PasosRegistroBll(1);
            pasos.InsertarPaso(usuario, 1, 2, "~/Empresa/ActualizacionDatos.aspx");
            // A freshly inserted step starts flagged as modified, with pr_modificado set to 1.
            Assert.Equal(1, pasos.GetPaso(usuario, 2, 1).pr_modificado);
            // The desktop confirms steps by user name and step number, in a table named after the
            // source table.
            var confirmados = new DataTable("gim_Pasos_Registro");
            confirmados.Columns.Add("usuario", typeof(string)); confirmados.Columns.Add("numeroPaso", typeof(int));
            confirmados.Rows.Add(usuario, 2);
            Assert.True(new WSComunicaNetVigente().InsertarModificarRetornarResultadoPasosRegistroWEBtoNET(confirmados, 1));
            // A new PasosRegistroBll reads the step again, so the 0 comes from the stored row.
            Assert.Equal(0, new PasosRegistroBll(1).GetPaso(usuario, 2, 1).pr_modificado);
        }

        [Fact]
        public void DeclinedGatewayTransactionGoesToTheDesktopWithItsDetail()
        {
            // A 22-character reference: NV plus the first 20 hex digits of a new Guid, unique to
            // this run.
            string referencia = "NV" + Guid.NewGuid().ToString("N").Substring(0, 20);
            // the shop's card payment as the gateway's answer leaves it, declined (PEL_TransaccionesBll.InsertTransaction)
            new PEL_TransaccionesBll(1).InsertTransaction(new PEL_Transaccion { tran_strReferencia = referencia, cdgimnasio = 1, tran_strMedioPago = "TC", tran_strTipoPago = "UNICO",
                tran_dtmFecha = DateTime.Now, tran_strEstado = "RECHAZADA", tran_strReasonCode = "05", tran_strReasonText = "La transacción ha sido rechazada", tran_strNombreBanco = "BANCO",
                tran_strTipoMoneda = "COP", tran_PaymentGatewayId = 1 },
                new PEL_TransaccionDetalle { FK_strReferencia = referencia, cdgimnasio = 1, det_intIdPlan = 1, det_intIdSucursal = 1, det_strIdentificacion = ServiciosWebTests.Cliente(),
                    det_dcmValor_CI = 100000, det_dcmValor_SI = 84033.61m, det_dtmFechaInicio = DateTime.Today, det_strTipoCompra = "COMPRA NORMAL" });
            var ws = new WSComunicaNetVigente();
            var transacciones = ws.InsertarModificarRetornarPelTransaccionWEBtoNET(1, 1);
            Assert.Equal("RECHAZADA", transacciones.Select("tran_strReferencia = '" + referencia + "'").Single()["tran_strEstado"]);
            // The Quote column is present in the answer and holds DBNull, since the transaction
            // set no quote.
            Assert.Equal(DBNull.Value, transacciones.Select("tran_strReferencia = '" + referencia + "'").Single()["Quote"]);
            // The detail comes through a separate call keyed by FK_strReferencia; its value with
            // tax comes back as the decimal 100000.
            Assert.Equal(100000m, ws.InsertarModificarRetornarPelDetalleTransaccionWEBtoNET(1).Select("FK_strReferencia = '" + referencia + "'").Single()["det_dcmValor_CI"]);
        }

        [Fact]
        public void PaymentLogIsWrittenForAKnownTransactionOnly()
        {
            string referencia = "NV" + Guid.NewGuid().ToString("N").Substring(0, 20);
            var logs = new LogPagosBll();
            // A fresh reference has no PEL_Transaccion row yet, so the log is refused and the call
            // returns 0.
            Assert.Equal(0, logs.InsertLogPago(referencia, 1));
            using (var dc = new AbstractEntityDataContext(1))
            {
                // A bare approved transaction is enough for the log to accept the reference.
                dc.PEL_Transaccion.InsertOnSubmit(new PEL_Transaccion { tran_strReferencia = referencia, cdgimnasio = 1, tran_strReasonText = "", tran_strNombreBanco = "",
                    tran_strTipoMoneda = "COP", tran_strMedioPago = "TC", tran_dtmFecha = DateTime.Now, tran_strEstado = "APROBADA", bits_replica = "" });
                dc.SubmitChanges();
            }
            // Now that the reference is known, the same call with a state and a message returns 1.
            Assert.Equal(1, logs.InsertLogPago(referencia, 1, "APROBADA", "Pago aprobado"));
            using (var dc = new AbstractEntityDataContext(1))
            {
                // Single holds because exactly one log row exists for the reference; the refused
                // call wrote none.
                var log = dc.LogPagos.Single(l => l.PelTransaccion__Referencia == referencia);
                Assert.True(logs.InsertLogPagoDetalle(log.LogId, DateTime.Now, 2, "Conciliado"));
                // The details are the state written with the log and the one added by hand (2).
                // Sorting puts '2' before 'APROBADA', so the order in which they are read back
                // does not matter.
                Assert.Equal(new[] { "2", "APROBADA" }, logs.GetAllDetailLogs(log.LogId).Select(d => d.Estado).OrderBy(e => e).ToArray());
            }
        }
    }
}
