/*
 * Each test seeds its own rows, drives the report code (mostly page web methods through
 * Pagina.Web) and checks fields of the answer. Denied marks come from a temperature rejection
 * recorded through CodigosQrBLL, and additional entries come from raw SQL inserts. The services
 * log reads two log tables, and the credit note is saved through CreditNotesBLL before the page
 * fetches it. The log and expense tests run inside Aparte.Correr, after SesionEmpleado.Entrar on
 * the page's path.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>Reports of issue 17's second part: denied access marks, additional entries, the services' log, a credit note
    /// handed to the invoicing provider, and the plans list of the invoice reports; through their pages' code.</summary>
    public class Informes2Tests
    {
        [Fact]
        public void DeniedMarksReportListsTheMarkATerminalSavedAndAnswersNoneElsewhere()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            // The test asserts true before reading the report. The temperature 385 must come back
            // as 38,5°, and the mark time as 15:20 today.
            Assert.True(new CodigosQrBLL(1).canceledForTemperature("QR" + cliente, 1, suc, 385, cliente, hoy.AddHours(15).AddMinutes(20)));
            string dia = hoy.ToString("yyyy-MM-dd"), ruta = "/Informes/MarcacionesDenegadas.aspx?id=1";
            var tipo = typeof(Solnotra.NorriVo.Informes.MarcacionesDenegadas);

            var fila = JArray.Parse(Pagina.Web(suc, ruta, tipo, "ConsultarReporte", dia, dia, "0", "", suc)).Single();
            Assert.Equal(cliente, (string)fila["identificacion"]);
            Assert.Equal("Prueba Tablero", (string)fila["nombre"]);
            Assert.Equal("Cliente", (string)fila["tipo"]);
            Assert.Equal("38,5°", (string)fila["temperaturaCorporal"]);
            Assert.Equal("Temperatura corporal anormal", (string)fila["motivoDenegación"]);
            // For a branch with no marks, the page answers the literal text null rather than an
            // empty array, so the raw string is compared.
            Assert.Equal("null", Pagina.Web(suc, ruta, tipo, "ConsultarReporte", dia, dia, "0", "", suc + 1));
        }

        [Fact]
        public void DeniedMarksReportShowsTheAfternoonHourAndAWholeDegreeTemperature()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            // Here the temperature is 40, which must show as "40" with no comma or degree sign,
            // while 385 above shows as "38,5°".
            Assert.True(new CodigosQrBLL(1).canceledForTemperature("QR" + cliente, 1, suc, 40, cliente, hoy.AddHours(15).AddMinutes(20)));
            string dia = hoy.ToString("yyyy-MM-dd");

            var fila = JArray.Parse(Pagina.Web(suc, "/Informes/MarcacionesDenegadas.aspx?id=1", typeof(Solnotra.NorriVo.Informes.MarcacionesDenegadas), "ConsultarReporte", dia, dia, "0", "", suc)).Single();
            // The hour is in 24-hour form, so 15 hours and 20 minutes after midnight shows as
            // 15:20:00.
            Assert.Equal("15:20:00", (string)fila["hora"]);
            Assert.Equal("40", (string)fila["temperaturaCorporal"]);
        }

        [Fact]
        public void AdditionalEntriesReportListsTheBranchsEntriesWithinTheHours()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            // The access terminals write these rows (the mapping has no key for LINQ to SQL to insert by).
            using (var ctx = new AbstractEntityDataContext())
                foreach (var hora in new[] { 9, 20 })
                    ctx.ExecuteCommand("INSERT INTO gim_entradas_adicionales (adi_numero, cdgimnasio, adi_descripcion, adi_fecha, adi_hora, adi_modificado, adi_sucursal) " +
                        "VALUES ({0}, 1, {1}, {2}, {3}, 0, {4})", suc * 10 + hora, "Barrera " + hora, hoy, hoy.AddHours(hora), suc % 30000);
            // adi_numero was suc * 10 + hour, giving distinct numbers for 9 and 20, and both rows
            // use suc % 30000, the same branch the query filters on. The 6:00 to 12:00 window
            // keeps the 9:00 entry and drops the 20:00 one, so Single returns Barrera 9.
            var filas = new AdditionalIncomeBLL().getReportAdditionalIncome(new eAdditionalIcome { cdgimnasio = 1, IdBranch = suc % 30000, nitCompany = "0",
                startDate = hoy, endDate = hoy, startTime = hoy.AddHours(6), endTime = hoy.AddHours(12) });
            var fila = filas.Single();
            Assert.Equal("Barrera 9", fila.strDescription);
            Assert.Equal(suc % 30000, fila.intBranchId);
        }

        [Fact]
        public void ServicesLogListsTheGymsErrorsOfTheService()
        {
            Aparte.Correr(() =>
            {
                var ahora = DateTime.Now;
                // A fresh identification in the service name lets the queries filter down to this
                // test's two rows.
                string servicio = "SONDA " + Datos.Identificacion();
                using (var ctx = new AbstractEntityDataContext())
                {
                    ctx.tblAlertas_Automatizadas_LogErrores.InsertOnSubmit(new tblAlertas_Automatizadas_LogErrores { cdgimnasio = 1, servicio = servicio, log_dtmDateLog = ahora, log_strProcess = "Sin respuesta" });
                    ctx.tblAlertas_Automatizadas_LogProcesos.InsertOnSubmit(new tblAlertas_Automatizadas_LogProcesos { cdgimnasio = 1, servicio = servicio, log_dtmDateLog = ahora, log_strProcess = "Consulta" });
                    ctx.SubmitChanges();
                }
                var contexto = SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Admin/LogPel.aspx");
                // The page also reads Session["Admin"], filled here from Session["Empleado"].
                contexto.Session["Admin"] = contexto.Session["Empleado"];
                // The window runs one hour either side of the rows' log time, formatted as
                // yyyy-MM-ddTHH:mm.
                string desde = ahora.AddHours(-1).ToString("yyyy-MM-ddTHH:mm"), hasta = ahora.AddHours(1).ToString("yyyy-MM-ddTHH:mm");
                // With "1" and "Error", only the error-table row comes back. With "0" and an empty
                // type, both the error and the process rows count, giving 2.
                var fila = LogPel.ConsultadeLog(desde, hasta, "1", servicio, "Error").Single();
                Assert.Equal("Sin respuesta", fila.Descripcion);
                Assert.Equal(servicio, fila.Servicio);
                Assert.Equal(2, LogPel.ConsultadeLog(desde, hasta, "0", servicio, "").Count);
            });
        }

        [Fact]
        public void CreditNoteGoesToTheProviderWithItsLineAndTheInvoicesPayment()
        {
            int suc = Datos.Sucursal();
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            Datos.Factura(suc, cliente, 100000, hoy, hoy.AddMonths(1));
            gim_planes_usuario factura;
            using (var ctx = new AbstractEntityDataContext())
                factura = ctx.gim_planes_usuario.Single(p => p.cdgimnasio == 1 && p.plusu_identifi_cliente == cliente);
            // The note is 50000 plus 9500 of tax, 59500 in total, against the 100000 invoice. Its
            // one line uses the plan code, or 0 when the invoice has none.
            var guardada = new CreditNotesBLL().DsSaveCreditNote(new DataCreditNote { GYMID = 1, BranchID = suc, ClientID = cliente, InvoiceID = factura.plusu_numero_fact,
                DianID = factura.plusu_fkdia_codigo, ConceptCreditNoteID = 1, CreditNoteValue = "50000", CreditNoteValueIVA = "9500", CreditNoteTotalValue = "59500",
                strComment = "devolución", CreationUser = "1000000001", EstablishmentInvoiceNumber = "1", InvoiceNumber = "2",
                DataCreditNotesDetailSave = new System.Collections.Generic.List<DataInvoiceDetailSave> { new DataInvoiceDetailSave { ProductID = factura.plusu_codigo_plan ?? 0,
                    IsProduct = false, MaxValueCreditNote = 100000, CreditNoteValue = 50000, CreditNoteValueIVA = 9500 } } });
            // The note number is read from the first row of the last table in the returned
            // DataSet.
            string numero = guardada.Tables[guardada.Tables.Count - 1].Rows[0]["NumeroNotaCredito"].ToString();

            // The web method answers a JSON string whose content is itself JSON, so it is parsed
            // twice.
            var nota = JObject.Parse((string)JToken.Parse(Pagina.Web(suc, "/Empleado/Modulo/CreditNotes.aspx?id=1", typeof(Solnotra.NorriVo.Empleado.Modulo.CreditNotes),
                "ConsultarNotasCreditoDescargar", cliente, suc.ToString(), numero)));
            Assert.Equal("NCT", (string)nota["tipo_documento"]);
            // The number is left-padded with zeros to nine digits, so note 45 would give
            // 001-002-000000045.
            Assert.Equal("001-002-" + numero.PadLeft(9, '0'), (string)nota["documento"]);
            Assert.Equal("devolución", (string)nota["adicional1"]);
            Assert.Equal(50000, (double)nota["detalles"].Single()["precio"]);
            // The page's check (ValidarDatosEntidadValoresNotaCredito) takes its own tax and total only within a rounding
            // difference, so the note keeps its stored ones; the invoice's one payment is set to the note's total.
            Assert.Equal(59500, (double)nota["total"]);
            Assert.Equal(59500, (double)nota["cobros"].Single()["monto"]);
        }

        [Fact]
        public void InvoiceReportsListTheGymsPlans()
        {
            var planes = JArray.Parse(Pagina.Web(1, "/Informes/InformeFacturaModulo.aspx?id=1", typeof(Solnotra.NorriVo.Informes.InformeFacturaModulo), "cargarPlanes"));
            Assert.NotEmpty(planes);
            Assert.All(planes, p => Assert.Equal(1, (int)p["cdgimnasio"]));
        }

        [Fact]
        public void ExpenseSavedOnItsPageIsReportedLoggedAndVoided()
        {
            Aparte.Correr(() =>
            {
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Gastos/ModGastos.aspx?id=1");
                int suc = Datos.Sucursal();
                // Both descriptions end in the branch number, so the Single lookups by description
                // below find only this test's master rows.
                string tipo = "ASEO " + suc, sub = "ESCOBAS " + suc;
                Assert.True(Solnotra.NorriVo.Empleado.Administracion.Maestros.InsertOrUpdateMaster("TiposGasto", "", tipo, "", "", ""));
                int tg, sg;
                // The new type's code is read back by its description, because
                // InsertOrUpdateMaster returns only a bool.
                using (var ctx = new AbstractEntityDataContext()) tg = ctx.gim_tipo_gasto.Single(t => t.cdgimnasio == 1 && t.tg_descripcion == tipo).tg_codigo;
                Assert.True(Solnotra.NorriVo.Empleado.Administracion.Maestros.InsertOrUpdateMasterSubGTipoGasto("SubGTiposGasto", "", sub, tg.ToString(), "Fijo", false));
                using (var ctx = new AbstractEntityDataContext()) sg = ctx.gim_sub_tipo_gasto.Single(t => t.cdgimnasio == 1 && t.subtg_descripcion == sub).subtg_codigo;

                // InsertGastos returns the expense number as a string, which is parsed later for
                // voiding.
                string numero = Solnotra.NorriVo.Empleado.Gastos.Empleado_Gastos_ModGastos.InsertGastos(new gim_gastos { g_intIdSucursal = suc, g_intIdTipoGasto = tg,
                    g_intIdSubGrupoTipoGasto = sg, g_floValor = 25000, g_strFormaPago = "EFECTIVO", g_strNota = "compra", dtmFechaGasto = DateTime.Today });
                string filtro = new JObject { ["fechadesde"] = DateTime.Today.ToString("yyyy-MM-dd"), ["fechahasta"] = DateTime.Today.ToString("yyyy-MM-dd"),
                    ["idsucursal"] = suc.ToString(), ["idTipoGasto"] = "", ["idSubGrupo"] = "" }.ToString();
                Assert.Equal("25000", Solnotra.NorriVo.Empleado.Gastos.Empleado_Gastos_InformeGastos.selectReportWS(filtro).Single().valor);
                // The movement log is read for inserts ("I") on gim_gastos from today to tomorrow.
                var registro = Solnotra.NorriVo.Informes.Movement.MovementLog.GetDataMovementServer(new eMovement.opts { DateFrom = DateTime.Today,
                    DateTo = DateTime.Today.AddDays(1), TableId = "gim_gastos", Type = "I", EmployeeId = "" });
                // The trailing comma stops a longer branch number that shares the same leading
                // digits from matching, such as 123 against 12.
                Assert.Contains(registro, m => m.JSON_After.Contains("\"g_intIdSucursal\":" + suc + ","));

                // After voiding with the reason duplicado, the expense drops out of the same
                // report filter.
                Assert.True(Solnotra.NorriVo.Empleado.Gastos.Empleado_Gastos_ModGastos.nullifyGastos(int.Parse(numero), "duplicado"));
                Assert.Empty(Solnotra.NorriVo.Empleado.Gastos.Empleado_Gastos_InformeGastos.selectReportWS(filtro));
            });
        }
    }
}
