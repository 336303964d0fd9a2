/*
 * Sells one branch's additional charges by two routes and checks the reports that count them. The
 * first route is a site sale on the billing page with a 10125 charge line. The second is invoice
 * 500 with a 37000 charge, sent the way the desktop sends it through WSComunicaNetVigente. Each
 * fact gets its own Pagina, calls Entrar, sells, then reads one group of reports. Consolidados
 * reads concept 21 from two consolidated reports, Cobros reads two additional-charge reports, and
 * Congelados reads the suspended-plans list for the freeze test.
 */
using System;
using System.Linq;
using Solnotra.NorriVo.WebServices;
using Xunit;
using M = Solnotra.NorriVo.Empleado.Modulo;
using E = Solnotra.NorriVo.Empleado.Informes;

namespace NorriVo.Tests.Informes
{
    /// <summary>The additional charges in the reports, sold on the site (a charge line of the billing page's sale, written to
    /// gim_planes_usuario_Detalle) and sent by the desktop (an invoice and its charge through WSComunicaNetVigente, written to
    /// gim_cobro_factura), in a branch of their own; and a freeze that is unfrozen leaves SuspendedPlans.</summary>
    public class CobrosAdicionalesTests
    {
        public class Pagina : Facturacion.PaginasFacturacionTests.Pagina
        {
            /// <summary>Today: the plan sold with a charge of 10125 on the billing page, and invoice 500 of the desktop with
            /// a charge of 37000, both of the branch's charge code.</summary>
            public void VenderConCobros()
            {
                // Dates go as dd/MM/yyyy, as the billing page posts them, for a term of one month.
                string hoy = DateTime.Today.ToString("dd/MM/yyyy"), mes = DateTime.Today.AddMonths(1).ToString("dd/MM/yyyy");
                // dato is the header with total 110125. dato2 holds the plan line of 100000 and a
                // 'Cobro adicional' line of 10125 whose code is the branch. dato4 is one cash
                // payment of 110125. Since 100000 + 10125 = 110125, lines, header and payment
                // agree.
                M.Empleado_Modulo_Facturacion.GuardarFacturaGeneral("[{'dato':[{'getidentificacion':'" + Cliente + "','getidplan':" + Plan + ",'getsucursalplan':'" + Sucursal +
                    "','getComercial':'0','getfechainicio':'" + hoy + "','getfechavcto':'" + mes + "','getvalor':'110125','getiva':'0','getdescuento':'0,00','getdescripcion':'','getmotivo':'FACTURA'," +
                    "'getmotivodesc':'','getusuariodescCC':'','getcantidad':'1','getEmpresa':'0','getAutorizacion':'','getglo_cambioPlan':false,'getBitBolsaDinero':false}]," +
                    "'dato2':[{'getcodigof':'" + Plan + "','gettipof':'Plan','getdescripcionf':'MES','getivaf':'0','getvaloruf':'100000','getcantidadf':'1','gettotalf':'100000','isAdministration':'false'}," +
                    "{'getcodigof':'" + Sucursal + "','gettipof':'Cobro adicional','getdescripcionf':'TOALLA WEB','getivaf':'0','getvaloruf':'10125','getcantidadf':'1','gettotalf':'10125','isAdministration':'false'}]," +
                    "'dato3':[],'dato4':[{'getcodigopago':'1','getformapago':'EFECTIVO','getvalorpago':'110125','getcomprobante':'','getdescripcion':'','getProveedorDatafono':'0'}],'dato5':[]}]");

                // Fila is given the table name and, for each type, a space-separated list of
                // columns; its first row is filled in below.
                var factura = Integraciones.SincronizacionCatalogosTests.Fila("gim_planes_usuario",
                    (typeof(int), "plusu_Cantidad plusu_codigo_plan plusu_com_numero plusu_descuento plusu_dias_congelados plusu_intcantidadtotaltiquetes plusu_motivo_descuento " +
                        "plusu_nueva_factura plusu_numero_fact plusu_puntosdisponibles plusu_sede plusu_sucursal plusu_tiq_disponible plusu_fkdia_codigo plusu_intfkSucursalPlan"),
                    (typeof(bool), "plusu_avisado plusu_bitAbonado plusu_bitBolsaDinero plusu_bitCambioPlan plusu_bitEsConvenio plusu_bitregistroonline plusu_est_anulada plusu_est_copia plusu_est_impreso"),
                    (typeof(double), "plusu_comercial plusu_identifi_beca plusu_identifi_cliente plusu_identifi_desc plusu_numero_fact_titular plusu_usuario plusu_usuario_anula plusu_valor plusu_valor_iva"),
                    (typeof(string), "plusu_descripc_anulada plusu_empresasclientes plusu_forma_pago plusu_strAutorizacion"),
                    (typeof(DateTime), "plusu_fecha_anulada plusu_fecha_compra plusu_fecha_inicio plusu_fecha_vcto"),
                    (typeof(short), "plusu_intturno"));
                var r = factura.Rows[0];
                // Invoice 500 of the branch: the branch number fills the branch, seat, plan-branch
                // and DIAN-code fields. The value 137000 equals 100000 plus the 37000 charge sent
                // next.
                r["plusu_numero_fact"] = 500; r["plusu_sucursal"] = r["plusu_sede"] = r["plusu_intfkSucursalPlan"] = r["plusu_fkdia_codigo"] = Sucursal; r["plusu_codigo_plan"] = Plan; r["plusu_Cantidad"] = 1;
                r["plusu_identifi_cliente"] = double.Parse(Cliente); r["plusu_usuario"] = 1000000001d; r["plusu_forma_pago"] = "1"; r["plusu_valor"] = 137000d;
                r["plusu_fecha_compra"] = r["plusu_fecha_inicio"] = DateTime.Today; r["plusu_fecha_vcto"] = DateTime.Today.AddMonths(1);
                var cobro = Integraciones.SincronizacionCatalogosTests.Fila("gim_cobro_factura", (typeof(double), "cantidad_venta"), (typeof(int), "cdgimnasio cob_fkdia_codigo"),
                    (typeof(bool), "cobro_bitIsAdministration"), (typeof(int), "cobro_sucursal"), (typeof(decimal), "cobro_valor"), (typeof(int), "Concecutivo_cobro"),
                    (typeof(string), "Iva_venta nro_cobro_factura"), (typeof(int), "numero_fact_cobro"));
                // Values follow the column order of the Fila call: quantity 1, gym 1, DIAN code,
                // not administration, branch, value 37000, consecutive, IVA '0', number as text,
                // and invoice 500, which ties the charge to the invoice above.
                cobro.Rows[0].ItemArray = new object[] { 1d, 1, Sucursal, false, Sucursal, 37000m, Sucursal, "0", Sucursal.ToString(), 500 };
                var ws = new WSComunicaNetVigente();
                // The invoice is sent before the charge that names it through numero_fact_cobro
                // 500.
                ws.InsertarModificarPlanesUsuarioNETtoWEB(factura, 1);
                ws.InsertarModificarRetornarCobroFacturaNew(cobro, 1);
            }

            public string[] Consolidados()
            {
                // Concept 21 is read from the income report (variable) and from the JSON
                // consolidated report (idConcept). Single fails if either report lacks it or
                // repeats it.
                var otros = Solnotra.NorriVo.Informes.ConsolidadoVentas.cargarInformeIngresos(Sucursal, DateTime.Today, DateTime.Today, false, "0").Single(v => v.variable == 21);
                var item = Newtonsoft.Json.Linq.JArray.Parse(new NorriVo.Core.BLL.SalesConsolidatedBll(1).salesConsolidatedJSON(1, new NorriVo.Core.Entidades.eConsolidatedOptions {
                    idBranch = Sucursal, dateFrom = DateTime.Today, dateTo = DateTime.Today, nit = "0", isIncludeRenewedClients = true })).Single(i => (int)i["idConcept"] == 21);
                // Gives the first report's quantity, then the second's quantity and value, joined
                // with '|'.
                return new[] { otros.cantidad.ToString(), item["quantity"] + "|" + item["value"] };
            }

            public string[] Cobros()
            {
                // Both reports cover today only, in the test's branch, with '0' for company,
                // classification and seller.
                var filas = E.Empleado_Informes_RptAditionalPayment.GetReport(new E.GetReportOptions { nitempresa = "0", intsucursal = Sucursal, initialDate = DateTime.Today,
                    finalDate = DateTime.Today, clasificacion = "0", ddlcomercialEmpleado = "0" });
                var informe = E.Empleado_Informes_ReporteCobroAdicional.CargarReporte(new E.Empleado_Informes_ReporteCobroAdicional.ConsultaReporte { Fechadesde = DateTime.Today.ToString("yyyy-MM-dd"),
                    Fechahasta = DateTime.Today.ToString("yyyy-MM-dd"), nitempresa = "0", intsucursal = Sucursal }).Single();
                // Sorting by value puts the site charge (10125) before the desktop's (37000,
                // invoice 500). Then come the chart totals, then whether any row's text contains
                // TOALLA WEB, the site charge's description.
                return filas.OrderBy(f => f.valor).Select(f => f.factura + "|" + f.valor).Concat(informe.ListGrafica.Select(g => g.Total.ToString()))
                    .Concat(new[] { string.Concat(informe.ListFilas.Select(f => f.Fila)).Contains("TOALLA WEB").ToString() }).ToArray();
            }

            /// <summary>The invoices ReporteCobroAdicional counts for the branch when it lists all branches.</summary>
            public int FacturasEnTodasLasSedes()
            {
                var informe = E.Empleado_Informes_ReporteCobroAdicional.CargarReporte(new E.Empleado_Informes_ReporteCobroAdicional.ConsultaReporte { Fechadesde = DateTime.Today.ToString("yyyy-MM-dd"),
                    Fechahasta = DateTime.Today.ToString("yyyy-MM-dd"), nitempresa = "0", intsucursal = 0 }).Single();
                // Single fails unless exactly one chart entry is named 'Sede ' plus the branch
                // number.
                return informe.ListGrafica.Single(g => g.Sucursal == "Sede " + Sucursal).Total;
            }

            /// <summary>The invoices SuspendedPlans lists for the branch (none: the page's method answers null).</summary>
            public int[] Congelados()
            {
                // A null answer becomes an empty array, so a branch with no freezes returns an
                // empty array rather than null.
                return Solnotra.NorriVo.Informes.Movement.SuspendedPlans.LoadDataReport(Sucursal, "0")?.Select(f => f.invoiceId).ToArray() ?? new int[0];
            }
        }

        [Fact]
        public void ConsolidatedSalesCountTheChargeSoldOnTheSiteAndTheOneTheDesktopSent()
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            pagina.VenderConCobros();
            // Two charges, one per route, worth 10125 + 37000 = 47125.
            Assert.Equal(new[] { "2", "2|47125" }, pagina.Consolidados());
        }

        [Fact]
        public void AdditionalChargeReportsListTheChargeSoldOnTheSiteAndTheOneTheDesktopSent()
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            pagina.VenderConCobros();
            // The lower site charge comes first, the chart total of 2 counts both invoices, and
            // the site charge's description appears among the rows.
            Assert.Equal(new[] { "1|10125", "500|37000", "2", "True" }, pagina.Cobros());
        }

        /// <summary>Issue 65: in the report of all branches, the first invoice of each branch after the first counts too. The
        /// later of the two branches by name is read: the first branch of the report also counts the sales of other tests made
        /// in branches with no row, which come first.</summary>
        [Fact]
        public void TheAdditionalChargeReportOfAllBranchesCountsEveryInvoiceOfEachBranch()
        {
            var una = Aparte.Crear<Pagina>();
            una.Entrar();
            una.VenderConCobros();
            var otra = Aparte.Crear<Pagina>();
            otra.Entrar();
            otra.VenderConCobros();
            // Ordinal comparison of the two names picks the one listed later. For numbers of equal
            // length this is the higher one, for example 'Sede 12' after 'Sede 11'.
            var despues = string.CompareOrdinal("Sede " + una.Sucursal, "Sede " + otra.Sucursal) > 0 ? una : otra;
            // The branch has one site invoice and the desktop's invoice 500, so its total is 2.
            Assert.Equal(2, despues.FacturasEnTodasLasSedes());
        }

        [Fact]
        public void AnUnfrozenFreezeAndOneCancelledBeforeItBeganLeaveSuspendedPlans()
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            // Two plans are sold, and Vender returns their invoice numbers as text.
            string hoy = DateTime.Today.ToString("yyyy/MM/dd"), numero = pagina.Vender(), otra = pagina.Vender();
            // The first freeze starts today and ends four days on. The second starts five days on,
            // so it has not begun when it is undone.
            pagina.Accion("Congelar", numero, hoy, DateTime.Today.AddDays(4).ToString("yyyy/MM/dd"), 5, false);
            pagina.Accion("Congelar", otra, DateTime.Today.AddDays(5).ToString("yyyy/MM/dd"), DateTime.Today.AddDays(9).ToString("yyyy/MM/dd"), 5, false);
            // Both frozen invoices must be listed before either freeze is undone.
            Assert.Equal(new[] { numero, otra }, pagina.Congelados().Select(n => n.ToString()).OrderBy(n => n));
            pagina.Accion("Descongelar", numero, "", "", 0, false);
            pagina.Accion("Descongelar", otra, "", "", 0, false);
            // After both unfreezes the list is empty, whether the report answers null or no rows.
            Assert.Empty(pagina.Congelados());
        }
    }
}
