/*
 * Seeds one client per test under a random identification. It then adds an invoice through the
 * real billing save, plus a courtesy, entries, credits or class bookings inserted directly. Each
 * test runs the report methods the pages call and picks its own row out of shared results by
 * client id. The invoice is 100000 plus 19000 VAT, paid 100000 in cash and 19000 by card with
 * voucher A1, so reports show 119000 in total, 100000 as the value and 19000 as a card payment.
 * Empty-period checks use a long-past window and expect empty tables, null lists or zero totals.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NorriVo.Tests.Informes
{
    /// <summary>The staff reports (spRpt procedures) over an invoice of the billing save (PlanesUsuarioBll.GuardarFactura)
    /// and clients, courtesies and entries of other areas' jobs (inserted as their mapped rows); each report run as its
    /// page runs it (InformeBll).</summary>
    public class InformesTests
    {
        /// <summary>
        /// Captured once, so helpers and assertions share the same midnight even if a test runs
        /// past it.
        /// </summary>
        private static readonly DateTime Hoy = DateTime.Today;

        [Fact]
        public void SalesReportsListTheInvoiceAndAnEmptyPeriodNothing()
        {
            string cliente = NuevoCliente("Ana", "Ventas");
            int factura = NuevaFactura(cliente);
            var informe = new InformeBll();

            // DataTable.Select with the quoted client id picks this test's row out of the day's
            // invoices. Single fails on none or on duplicates.
            DataRow fila = informe.InformeFacturasPorFechas(Hoy, Hoy, 1, 1).Tables[0].Select("plusu_identifi_cliente = '" + cliente + "'").Single();
            Assert.Equal("Ana Ventas", fila["Cliente"]);
            Assert.Equal("MENSUAL", fila["pla_descripc"]);
            // 119000 is the plan's 100000 plus 19000 VAT: the whole invoice, paid.
            Assert.Equal(119000d, Convert.ToDouble(fila["Pagado"]));

            var porEmpleado = informe.GetInvoicesByPlanByEmployee(1, 0, "1000000001", Hoy, Hoy, "0", "0", "1000000001").Single(f => f.clientId == cliente);
            Assert.Equal(factura, porEmpleado.invoiceId);
            // The per-employee value is 100000, the amount without VAT.
            Assert.Equal(100000d, porEmpleado.invoiceValue);

            var porMes = informe.GetSalesTotalizedByMonth(1, 0, Hoy, Hoy, "0").Single(f => f.clientId == cliente);
            Assert.Equal(Hoy.Month, porMes.month);
            // ProofPayment carries the card payment's voucher A1 from NuevaFactura's payment list.
            Assert.Equal("A1", porMes.ProofPayment);

            Assert.Equal(0, informe.InformeFacturasPorFechas(new DateTime(2001, 1, 1), new DateTime(2001, 1, 2), 1, 1).Tables[0].Rows.Count);
            // With nothing in the period, this method returns null rather than an empty list.
            Assert.Null(informe.GetInvoicesByPlanByEmployee(1, 0, "0", new DateTime(2001, 1, 1), new DateTime(2001, 1, 2), "0", "0", "1000000001"));
        }

        [Fact]
        public void CourtesyReportsListTheCourtesyGiven()
        {
            string cliente = NuevoCliente("Luis", "Cortesia");
            NuevaCortesia(cliente);
            var informe = new InformeBll();

            DataRow fila = informe.InformeCortesiasProFecha(Hoy, Hoy, 1, 1, 1, 99).Tables[0].Select("plusu_identifi_cliente = '" + cliente + "'").Single();
            Assert.Equal("Luis Cortesia", fila["Cliente"]);
            Assert.Equal("MENSUAL", fila["pla_descripc"]);

            var porEmpleado = informe.GetCourtesyByPlanByEmployee(1, 0, "1000000001", Hoy, Hoy, "SI", "0", "1000000001").Single(f => f.clientId == cliente);
            // The courtesy client has no invoice, so it appears as a client who bought no plan.
            Assert.Equal("Cliente", porEmpleado.tipoPersona);
            Assert.Equal("NO", porEmpleado.comproPlan);

            var vigente = informe.GetClientsVigentCourtesyClient(1, 0, Hoy, Hoy.AddDays(3), cliente, "0", "1000000001").Single();
            // The courtesy is current inside today to three days ahead, and its end is today plus
            // seven days, written as yyyy/MM/dd.
            Assert.Equal(Hoy.AddDays(7).ToString("yyyy/MM/dd"), vigente.strEndDate);
        }

        [Fact]
        public void ClientsWithAPlanAndWithoutOneFallOnTheirSide()
        {
            string conPlan = NuevoCliente("Eva", "ConPlan"), sinPlan = NuevoCliente("Raul", "SinPlan");
            NuevaFactura(conPlan);
            var informe = new InformeBll();

            var con = informe.GetClientsWithVigentPlan(1, 0, 0, Hoy, Hoy, true, true, "0", false, "0", "1000000001", 0, 0);
            // The invoiced client appears with document type F.
            Assert.Equal("F", con.Single(f => f.clientId == conPlan).documentType);
            Assert.DoesNotContain(con, f => f.clientId == sinPlan);

            // Only the client without an invoice is listed as having no current plan.
            var sin = informe.GetClientsWithoutVigentPlan(1, 0, Hoy, false, "0", "1000000001");
            Assert.Contains(sin, f => f.clientId == sinPlan);
            Assert.DoesNotContain(sin, f => f.clientId == conPlan);
        }

        [Fact]
        public void EntriesReportListsEachEntryOrOneRowAPerson()
        {
            string cliente = NuevoCliente("Ines", "Entradas");
            NuevaFactura(cliente);
            using (var ctx = new AbstractEntityDataContext())
            {
                // Entries come from the access control (another area): two of the client today, 07:00-08:30 and 18:00-19:00.
                var entradas = ctx.GetTable<gim_entradas_usuarios>();
                // Same numbering as the entries helper: the highest number for gym 1 plus one, or
                // 1 on an empty table.
                int numero = (entradas.Where(x => x.cdgimnasio == 1).Max(x => (int?)x.enusu_numero) ?? 0) + 1;
                // Each pair is entry hour and exit hour after midnight. numero++ gives the two
                // rows consecutive numbers.
                foreach (var h in new[] { new[] { 7.0, 8.5 }, new[] { 18.0, 19.0 } })
                    entradas.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = numero++, enusu_sucursal = 1, enusu_identifi = cliente,
                        enusu_plan = 1, enusu_fecha_entrada = Hoy, enusu_hora_entrada = Hoy.AddHours(h[0]), enusu_fecha_salida = Hoy,
                        enusu_hora_salida = Hoy.AddHours(h[1]), bits_replica = "1" });
                ctx.SubmitChanges();
            }
            var informe = new InformeBll();
            // The time filter spans 00:00 to 23:00 of today.
            DateTime desde = Hoy, hasta = Hoy.AddHours(23);

            var filas = informe.GetEntriesByDate(1, 0, 0, Hoy, Hoy, cliente, "", desde, hasta, false, false, false, false, false, 0, false, false, "0", "1000000001");
            Assert.Equal(new[] { "07:00", "18:00" }, filas.Select(f => f.entryHour).ToArray());
            // 07:00 to 08:30 gives a stay of 01:30.
            Assert.Equal("01:30", filas[0].permanency);
            Assert.Equal("MENSUAL", filas[0].planName);

            // With "1" and the second flag set, the report groups by person: one row with 2
            // entries and 02:30, the sum of 01:30 and 01:00.
            var porPersona = informe.GetEntriesByDate(1, 0, 0, Hoy, Hoy, cliente, "1", desde, hasta, false, true, false, false, false, 0, false, false, "0", "1000000001").Single();
            Assert.Equal(2, porPersona.entriesQuantity);
            Assert.Equal("02:30", porPersona.permanency);
            // A window ending at 06:00 closes before both entries, and the method then returns
            // null.
            Assert.Null(informe.GetEntriesByDate(1, 0, 0, Hoy, Hoy, cliente, "", desde, Hoy.AddHours(6), false, false, false, false, false, 0, false, false, "0", "1000000001"));
        }

        [Fact]
        public void ExpirationsAndCashBoxListTheInvoiceOfTheirDays()
        {
            string cliente = NuevoCliente("Olga", "Caja");
            int factura = NuevaFactura(cliente);
            var informe = new InformeBll();

            // The expiry is 30 days from today, the end date NuevaFactura sends.
            var vence = informe.GetExpiration(1, 0, 0, Hoy.AddDays(30), Hoy.AddDays(30), false, false, false, "", "0", "0", "1000000001").Single(f => f.clientId == cliente);
            Assert.Equal(factura, vence.invoiceId);
            Assert.Equal("Fa", vence.documentType);
            // The plan's total comes back as the text "119000".
            Assert.Equal("119000", vence.ValorTotalPlan);

            var caja = informe.GetCashBoxBalance(1, 0, "1000000001", Hoy, Hoy, "0", "0", "1000000001");
            Assert.Equal("ACTIVA", caja.invoices.Single(f => f.clientId == cliente).state);
            // The card payment of 19000 is listed against this invoice.
            Assert.Contains(caja.methodPaymentByInvoice, p => p.invoiceId == factura && p.methodPaymentTotalValue == 19000);
            // At least, not equal, because other invoices today by the same employee add to the
            // total.
            Assert.True(caja.totalPaid >= 119000);

            var vacia = informe.GetCashBoxBalance(1, 0, "0", new DateTime(2001, 1, 1), new DateTime(2001, 1, 1), "0", "0", "1000000001");
            // An empty day gives null invoices and a zero total.
            Assert.Null(vacia.invoices);
            Assert.Equal(0, vacia.totalPaid);
        }

        [Fact]
        public void CreditReportsListWhatRemainsAndWhatWasPaid()
        {
            string cliente = NuevoCliente("Ciro", "Credito");
            // One random number serves as the credit, payment and payment-detail number, which
            // links the three rows.
            int factura = NuevaFactura(cliente), numero = new Random().Next(400000, 449999);
            using (var ctx = new AbstractEntityDataContext())
            {
                // Credits and their payments come from billing: a credit of 50000 on the invoice, 20000 of it paid today.
                ctx.GetTable<gim_creditos>().InsertOnSubmit(new gim_creditos { cdgimnasio = 1, cre_numero = numero, cre_sucursal = 1, cre_identifi = double.Parse(cliente),
                    cre_factura = factura, cre_fecha = DateTime.Now, cre_valor = 50000, cre_valor_abono = 20000, bits_replica = "1" });
                ctx.GetTable<gim_pago_creditos>().InsertOnSubmit(new gim_pago_creditos { cdgimnasio = 1, Pag_numero = numero, pag_sucursal = 1, Pag_fecha = DateTime.Now,
                    pag_valor = 20000, pag_usuario = 1000000001, bits_replica = "1" });
                ctx.GetTable<gim_detalle_pago_credito>().InsertOnSubmit(new gim_detalle_pago_credito { cdgimnasio = 1, det_pag_numero = numero, det_pag_cre_num = numero,
                    det_pag_num_pag = numero, det_pag_val_abo = 20000, det_pag_sede = 1, bits_replica = "1" });
                ctx.SubmitChanges();
            }
            var informe = new InformeBll(1);

            // 30000 is the 50000 credit less the 20000 paid.
            Assert.Equal(30000d, informe.GetPendingCredits(1, 0, cliente, Hoy, Hoy, "0", "1000000001").Single().creditValue);
            var pago = informe.GetPaidCredits(1, 0, cliente, Hoy, Hoy, "0", "1000000001").Single();
            Assert.Equal("Ciro Credito", pago.clientName);
            // Today's cash box also lists the 20000 credit payment against the client.
            Assert.Contains(informe.GetCashBoxBalance(1, 0, "1000000001", Hoy, Hoy, "0", "0", "1000000001").credits, c => c.clientId == cliente && c.payValue == 20000);
        }

        [Fact]
        public void StaffReportsOfEmpleadoInformesTakeTheirDaysAsTextAndTotalThePlansSold()
        {
            string cliente = NuevoCliente("Tere", "Resumen");
            NuevaFactura(cliente);
            NuevaCortesia(cliente);
            var informe = new InformeBll(1);
            // These staff reports take their days as yyyyMMdd text, not as DateTime.
            string hoy = Hoy.ToString("yyyyMMdd");

            // Rows of employee 1000000001 for plan code 1.
            var resumen = informe.RptResumenPlanesMWeb(hoy, hoy, 1, "0", true, 1, 1, 0).Select("ID = '1000000001' AND Codigo = 1");
            // One row for the paid sale and one for the courtesy.
            Assert.Equal(new[] { "NO", "SI" }, resumen.Select(f => f["Cortesia"].ToString()).OrderBy(c => c).ToArray());
            // At least 119000, since other sales today by the same employee on plan 1 add to it.
            Assert.True(Convert.ToDouble(resumen.Single(f => f["Cortesia"].ToString() == "NO")["Total"]) >= 119000);
            Assert.Single(informe.RptClienteConplanVigenteMWeb(hoy, hoy, 1, "0", false, true, 0, 1).Select("plusu_identifi_cliente = '" + cliente + "'"));
        }

        /// <summary>Classes, schedules and bookings belong to the classes area: one class at 07:00 today with the given
        /// instructor, booked and attended by the client. Gives the class's schedule.</summary>
        private static gim_horarios_clase ReservaAsistida(AbstractEntityDataContext ctx, string nombre, string cliente, string profesor)
        {
            var c = new gim_clases { cdgimnasio = 1, nombre = nombre, intensidad_alta = "", intensidad_media = "", intensidad_baja = "", estado = 1, bits_replica = "1" };
            ctx.GetTable<gim_clases>().InsertOnSubmit(c);
            // Submitted first so the generated cdclase is available to the schedule. The schedule
            // is submitted next so its cdhorario_clase is available to the booking.
            ctx.SubmitChanges();
            var h = new gim_horarios_clase { cdgimnasio = 1, cdclase = c.cdclase, hora = Hoy.AddHours(7), hora_fin = Hoy.AddHours(8), dia = "Lunes", profesor = profesor, cupo = 10, bits_replica = "1" };
            ctx.GetTable<gim_horarios_clase>().InsertOnSubmit(h);
            ctx.SubmitChanges();
            // The booking's estado is Asistio, the attended state this report counts.
            ctx.GetTable<gim_reservas>().InsertOnSubmit(new gim_reservas { cdgimnasio = 1, IdentificacionCliente = cliente, cdclase = c.cdclase, cdhorario_clase = h.cdhorario_clase,
                cdsucursal = 1, fecha_clase = Hoy.AddHours(7), intensidad = "", estado = "Asistio", fecha_ultima_reserva = Hoy, observaciones_cancela = "",
                fecha_maxima_cancelacion = Hoy, descripcion_plan = "MENSUAL", tipo_plan = "M", fecha_vigencia_plan = Hoy.AddDays(30), dias_disponibles_plan = "",
                bits_replica = "1", tipo_Corte_Fact = "" });
            ctx.SubmitChanges();
            return h;
        }

        [Fact]
        public void BookingsReportCountsTheClientsAttendance()
        {
            string cliente = NuevoCliente("Rosa", "Reservas");
            int clase;
            using (var ctx = new AbstractEntityDataContext())
                clase = ReservaAsistida(ctx, "SPINNING " + cliente, cliente, "1000000001").cdclase;

            // The 06:00 to 09:00 window contains the 07:00 class.
            DataRow fila = new InformeBll(1).GetinfReservas(1, "0", 0, cliente, Hoy, Hoy, "06:00", "09:00", clase, "0", "").Rows.Cast<DataRow>().Single();
            Assert.Equal("SPINNING " + cliente, fila["NombreClase"]);
            Assert.Equal("07:00", fila["HoraInico"]);
            Assert.Equal(1, Convert.ToInt32(fila["CantAsistida"]));
            // One booking, attended, gives an average of 100.
            Assert.Equal(100, Convert.ToInt32(fila["CantAsistidaProm"]));
            // A 10:00 to 12:00 window excludes the class, so no rows come back.
            Assert.Empty(new InformeBll(1).GetinfReservas(1, "0", 0, cliente, Hoy, Hoy, "10:00", "12:00", clase, "0", "").Rows.Cast<DataRow>());
        }

        [Fact]
        public void AttendanceListKeepsTheRegularInstructorOutsideTheReplacementsDates()
        {
            // The page reads the class dates in the site's culture (es-CO).
            Aparte.Correr(() =>
            {
                string cliente = NuevoCliente("Luz", "Asistencias");
                int clase, horario;
                using (var ctx = new AbstractEntityDataContext())
                {
                    // Instructor "1" is the class's regular instructor.
                    var h = ReservaAsistida(ctx, "YOGA " + cliente, cliente, "1");
                    // A replacement that ended last week.
                    ctx.GetTable<Professional_replacement_in_classes>().InsertOnSubmit(new Professional_replacement_in_classes { cdgimnasio = 1, cdclase = h.cdclase,
                        cdhorario_clase = h.cdhorario_clase, sucursal = 1, hora = Hoy.AddHours(7), hora_fin = Hoy.AddHours(8), dia = "Lunes", fecha_inicio = Hoy.AddDays(-14),
                        fecha_fin = Hoy.AddDays(-7), profesor = "1", estado = true, bits_replica = "1" });
                    ctx.SubmitChanges();
                    clase = h.cdclase;
                    horario = h.cdhorario_clase;
                }

                var fila = Solnotra.NorriVo.Informes.ReservasyAsistencias.listaClientesConAsistencias(1, clase, horario, Hoy, Hoy).Single();
                // Today's instructor must be the regular one, "1", shown by name. Trim ignores
                // padding in the stored name.
                Assert.Equal("Administrador NorriVo", fila.Instructor.Trim());
            });
        }

        [Fact]
        public void AutomaticDebitsChartAddsADayWhoseDebitHasCents()
        {
            Aparte.Correr(() =>
            {
                // Adds 0 to 59 years to a fixed base day, so separate runs seldom land on the same
                // day.
                var dia = new DateTime(2031, 3, 17).AddYears(new Random().Next(0, 60));
                using (var ctx = new AbstractEntityDataContext())
                    ctx.ExecuteCommand("INSERT INTO gim_MvtoDebAutom (mvtoDA_identifi, mvtoDA_fecha, mvtoDA_aprobado, mvtoDA_procesado, mvtoDA_descripcion, mvtoDA_valor, " +
                        "mvtoDA_sucursal, mvtoDA_modificado, cdgimnasio) VALUES ({0}, {1}, 1, 1, {2}, {3}, 1, 0, 1)", "1000000001", dia, "Debito", 49900.25);
                // Opens an employee session on the page before calling its static method.
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Informes/ProjectionAutomaticDebits/ProjectionAutomaticDebits.aspx?id=1");
                var filas = Solnotra.NorriVo.Informes.ProjectionAutomaticDebits.ProjectionAutomaticDebits.getMainProjectionServerGraph(
                    new NorriVo.Core.Entidades.eProjectionAutomaticDebitsOptions.options { dateFrom = dia, dateTo = dia });
                // The debit of 49900.25 appears as 49900, cents dropped.
                Assert.Equal("49900", filas.Single(f => f.typeDt == "INGRESOS RECAUDADOS").AcomulatedValue);
            });
        }

        /// <summary>A client of gym 1, branch 1 (the clients' page belongs to billing); returns its identification.</summary>
        internal static string NuevoCliente(string nombre, string apellido)
        {
            // A nine-digit identification, also used to build the client's mail address.
            string id = new Random().Next(400000000, 449999999).ToString();
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = nombre, cli_primer_apellido = apellido,
                    cli_estado = true, cli_sucursal = 1, cli_fecha_nacimien = new DateTime(1990, 5, 17), cli_fecha_ingreso = DateTime.Now,
                    cli_mail = id + "@prueba.example", TypePersonID = 1, TaxSystemID = 1, bits_replica = "1" });
                ctx.SubmitChanges();
            }
            return id;
        }

        /// <summary>Invoice of plan 1 (100000 + 19000 VAT, paid in cash and card) for the client today, under a resolution of its own.</summary>
        internal static int NuevaFactura(string cliente)
        {
            // A billing resolution of its own, numbered from 1 to 1000, starting at 0 with 19
            // percent VAT, so the invoice number does not depend on other tests.
            int dian = new Random().Next(400000, 449999);
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_dian.InsertOnSubmit(new gim_dian { dia_codigo = dian, cdgimnasio = 1, dia_desde_numero = 1, dia_hasta_numero = 1000,
                    dia_numero_inicio = 1, dia_numero_actual = 0, dia_iva_por = 19, bits_replica = "1" });
                ctx.SubmitChanges();
            }
            // Json.NET accepts the single quotes. dato holds the plan and dd/MM/yyyy dates, dato2
            // the invoice line, and dato4 the payments: 100000 in cash and 19000 by card with
            // voucher A1.
            var factura = JArray.Parse(@"[{'dato':[{'getidentificacion':'" + cliente + @"','getidplan':1,'getsucursalplan':'1','getComercial':'0',
                'getfechainicio':'" + Hoy.ToString("dd/MM/yyyy") + "','getfechavcto':'" + Hoy.AddDays(30).ToString("dd/MM/yyyy") + @"','getvalor':'100000','getiva':'19000',
                'getdescuento':'0','getdescripcion':'','getmotivo':'FACTURA','getmotivodesc':'','getusuariodescCC':'','getcantidad':'1','getEmpresa':'0',
                'getAutorizacion':'','getglo_cambioPlan':false,'getBitBolsaDinero':false}],
                'dato2':[{'getcodigof':'1','gettipof':'Plan','getdescripcionf':'MENSUAL','getivaf':'19000','getvaloruf':'100000','getcantidadf':'1','gettotalf':'119000','isAdministration':'false'}],
                'dato3':[],'dato4':[{'getcodigopago':'1','getformapago':'EFECTIVO','getvalorpago':'100000','getcomprobante':'','getdescripcion':'','getProveedorDatafono':'0'},
                                   {'getcodigopago':'2','getformapago':'TARJETA','getvalorpago':'19000','getcomprobante':'A1','getdescripcion':'','getProveedorDatafono':'0'}],'dato5':[]}]");
            // The number GuardarFactura returns is converted to the invoice id that the tests
            // match in reports.
            return Convert.ToInt32(new PlanesUsuarioBll(1).GuardarFactura(factura, 1, dian, 1, "1000000001", "", false));
        }

        /// <summary>A week's courtesy of plan 1 given today by employee 1000000001, numbered as the courtesies' code numbers it.</summary>
        internal static void NuevaCortesia(string cliente)
        {
            using (var ctx = new AbstractEntityDataContext())
            {
                // getConsecutivoCortesia(1) gives the courtesy its number in the courtesies' own
                // sequence. The value and VAT are zero and the row is not annulled.
                ctx.gim_planes_usuario_especiales.InsertOnSubmit(new gim_planes_usuario_especiales { cdgimnasio = 1, plusu_identifi_cliente = cliente,
                    plusu_numero_fact = new PlanesUsuarioEspecialBll(1).getConsecutivoCortesia(1), plusu_codigo_plan = 1, plusu_fecha_compra = DateTime.Now,
                    plusu_fecha_inicio = Hoy, plusu_fecha_vcto = Hoy.AddDays(7), plusu_valor = 0, plusu_valor_iva = 0, plusu_usuario = "1000000001",
                    plusu_sucursal = 1, plusu_intfkSucursalPlan = 1, plusu_est_anulada = false, plusu_descripc_anulada = "CORTESIA", bits_replica = "1" });
                ctx.SubmitChanges();
            }
        }
    }
}
