/*
 * Checks tablet settings, the plans contract offered for signing, additional charges and a class
 * booking by calling the pages' static web methods from a nested Pagina. Pagina inherits its
 * branch, plan and client from PaginasFacturacionTests.Pagina. Each Pagina method does its writes
 * first, then reads back through several entry points and flattens each result to a pipe-joined
 * string, so one assertion compares a whole row. Each test prepends the branch number as r[0] so
 * its expected strings can embed it. The booking test runs on its own inside Aparte.Correr, with a
 * timetable and a client taken from Clases.Datos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Xunit;
using I = Solnotra.NorriVo.Empleado.Informacion;
using Q = Solnotra.NorriVo.Quiosco.Principal;

namespace NorriVo.Tests.Facturacion
{
    /// <summary>
    /// The signing pages' tablets (as the settings page saves them), the contract of plans (type 4) offered for signing,
    /// and the additional charges page Planes2, behind the licence, on the branch, plan and client of each test.
    /// </summary>
    public class ContratosTabletsPlanesTests
    {
        public class Pagina : PaginasFacturacionTests.Pagina
        {
            public string[] Tablets()
            {
                // Assigns tablet 1 to forms 1 and 2 of the test's branch; all four reads below
                // depend on this save having run first.
                Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_Configuraciones.saveTabletsConfigurations(new List<eTabletConfiguration> {
                    new eTabletConfiguration { branchId = Sucursal, formId = 1, tabletId = 1 }, new eTabletConfiguration { branchId = Sucursal, formId = 2, tabletId = 1 } }, 1);
                // Flattens a configuration's tablets to comma-joined "branch|form|tablet" entries,
                // so two pages' results compare as plain strings; an empty list gives an empty
                // string.
                Func<eConfiguration, string> tablets = c => string.Join(",", c.tabletConfigurations.Select(t => t.branch + "|" + t.form + "|" + t.tablet));
                // Reads the two staff signing pages, then the two kiosk pages; the test expects
                // each pair to agree and each to show only its own form.
                return new[] { tablets(I.SignContracts.getConfigurationServer()), tablets(I.Empleado_Informacion_ContratoDigitalFirma.getConfigurationServer()),
                               tablets(Q.SignContracts.getConfigurationServer(1, Sucursal, false, 0)), tablets(Q.signcontract.getConfigurationServer(1, Sucursal)) };
            }

            public string[] ContratoDePlanes()
            {
                // Sets pla_can_tiq_spi to 30 on the test's plan in gym 1 and commits before Vender
                // runs, so the sale sees the changed plan; Single throws if the plan row is
                // missing or duplicated.
                using (var ctx = new AbstractEntityDataContext()) { ctx.gim_planes.Single(p => p.pla_codigo == Plan && p.cdgimnasio == 1).pla_can_tiq_spi = 30; ctx.SubmitChanges(); }
                Vender();
                // An empty filter returns every contract type, and Single picks the one whose
                // intcontrato is "4", failing if there is none or more than one.
                var todos = I.SignContracts.ConsultaClienteV(Cliente, "", false, 18).Single(c => c.intcontrato == "4");
                // Filtering on "4" must return exactly one row, which also proves that no other
                // type passes the filter.
                var elegido = I.SignContracts.ConsultaClienteV(Cliente, "4", false, 18).Single();
                // Uses the same filter on the digital signing page; the test expects its invoice
                // and type to equal the previous line's.
                var digital = I.Empleado_Informacion_ContratoDigitalFirma.ConsultaClienteV(Cliente, "4").Single();
                return new[] { todos.activar + "|" + todos.plusu_numero_fact + "|" + todos.contrato, elegido.plusu_numero_fact + "|" + elegido.tipo,
                               digital.plusu_numero_fact + "|" + digital.tipo };
            }

            public string[] Planes2()
            {
                // Holds the form fields guardarCobros reads by name: text fields start empty and
                // flags false, and the ones that matter are then overwritten.
                var cobro = new Dictionary<string, object>();
                foreach (var c in new[] { "nro_cobro", "por_iva", "cant_inicial", "cant_vend", "codigo_barras", "base", "pla_cod_cuenta", "cobro_adi_valorneto", "cobro_adi_codbar",
                                          "codigo_producto_interfaz_contable", "cuenta_contable" })
                    cobro[c] = "";
                foreach (var c in new[] { "sin_valor", "sin_cantidad", "locker", "cobro_adi_boolesquemapuntos", "cobro_adi_bitentrenamiento", "bitReactivation", "bitApportionmentRate" })
                    cobro[c] = false;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO"); // web.config's globalization, as each request of the site runs
                // The description carries the branch number so the lookup below matches only this
                // test's charge.
                cobro["detalle_cobro"] = "Locker " + Sucursal; cobro["valor_cobro"] = "8000.5"; cobro["dias_locker"] = 0; cobro["clasificacion_cobro"] = 0; cobro["cobro_adi_bitestado"] = true;
                // For the insert and the edit alike, the test expects an empty string, which it
                // checks as "|".
                string guardado = I.Planes2.guardarCobros(cobro);
                // Single fails if the save created no row with this description or created
                // several.
                var fila = Newtonsoft.Json.Linq.JArray.Parse(I.Planes2.WM_ConsultaPrincipalCobrosAdicionales("", "Locker " + Sucursal)).Single();
                // Reusing the returned nro_cobro makes the next save edit the same row rather than
                // add one.
                cobro["nro_cobro"] = (string)fila["nro_cobro"]; cobro["detalle_cobro"] = "Locker grande " + Sucursal;
                string editado = I.Planes2.guardarCobros(cobro);
                // Read after the edit, so the detail must show the new description and the test's
                // branch in cobro_adi_sucursal.
                var detalle = Newtonsoft.Json.Linq.JArray.Parse(I.Planes2.ConsultaDetalleCobro((int)fila["nro_cobro"])).Single();
                // fila was read before the edit, so it still holds the first description. The
                // value is formatted with the invariant culture so that "8000.5" doesn't depend on
                // es-CO. The last check expects a list for "ClassificationCA" and null for an
                // unknown key.
                return new[] { guardado + "|" + editado, (string)fila["detalle_cobro"] + "|" + ((double)fila["valor_cobro"]).ToString(System.Globalization.CultureInfo.InvariantCulture), (string)detalle["detalle_cobro"] + "|" + (int)detalle["cobro_adi_sucursal"],
                               (I.Planes2.GetDropDownInformation("ClassificationCA") != null) + "|" + (I.Planes2.GetDropDownInformation("otra") == null) };
            }
        }

        /// <summary>
        /// Creates the page and calls Entrar before running the work, so every Pagina method runs
        /// on an entered page.
        /// </summary>
        private static T EnPagina<T>(Func<Pagina, T> trabajo)
        {
            var pagina = Aparte.Crear<Pagina>();
            pagina.Entrar();
            return trabajo(pagina);
        }

        [Fact]
        public void TabletSavedOnTheSettingsPageIsTheOneTheSigningPagesOfItsBranchAndFormGet()
        {
            // With the branch number as r[0], the four tablet strings fall at r[1] to r[4].
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Tablets()).ToArray());
            Assert.Equal("Sede " + r[0] + "|Firma de contratos|Wacom STU-430", r[1]);
            Assert.Equal(r[1], r[2]);
            Assert.Equal("Sede " + r[0] + "|Firma de contratos en el quiosco|Wacom STU-430", r[3]);
            Assert.Equal(r[3], r[4]);
        }

        [Fact]
        public void ContractOfPlansIsOfferedForTheInvoiceSoldThoughNoContractDataPageWritesIt()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.ContratoDePlanes()).ToArray());
            // The plans contract must be active, tied to invoice 1 and carry its name, even though
            // no contract data page writes it.
            Assert.Equal("True|1|Contrato de planes", r[1]);
            Assert.Equal("1|MES " + r[0], r[2]);
            Assert.Equal(r[2], r[3]);
        }
    
        [Fact]
        public void AdditionalChargeIsSavedOnThePlans2PageInTheBranchListedEditedAndDetailed()
        {
            var r = EnPagina(p => new[] { p.Sucursal.ToString() }.Concat(p.Planes2()).ToArray());
            Assert.Equal("|", r[1]);
            Assert.Equal("Locker " + r[0] + "|8000.5", r[2]);
            Assert.Equal("Locker grande " + r[0] + "|" + r[0], r[3]);
            Assert.Equal("True|True", r[4]);
        }
    
        [Fact]
        public void TimetablesBookingIsListedWithTheClientsPlanOnTheClientStatesPage()
        {
            Aparte.Correr(() =>
            {
                DateTime manana = DateTime.Today.AddDays(1);
                int cdclase, cdplusu;
                // Gives tomorrow's timetable and its class through cdclase, and a client's id
                // number with their plan purchase through cdplusu; both go into the booking JSON.
                int horario = Clases.Datos.ClaseConHorario(manana, out cdclase);
                string cedula = Clases.Datos.ClienteConPlan(out cdplusu);
                // Enters as staff on the calendar page with id=1 before its web method is called.
                SesionEmpleado.Entrar(SesionEmpleado.Crear(), "/Empleado/Reservas/Calendario.aspx?id=1");
                // Books the client on tomorrow's timetable from 07:00 to 08:00 against their plan
                // purchase; the date is written in the current culture's short format.
                Solnotra.NorriVo.Empleado.Reservas.Empleado_Calendario.GuardarDatosReserva("[{getCedula:'" + cedula + "',getcdhorario_clase:'" + horario + "',getFecha:'" + manana.ToShortDateString() +
                    "',getClase:'Clase',getIntensidad:'Media',getUbicacion:'0',getHorai:'07:00',getHoraf:'08:00',getProfesor:'1000000001',getPlanActua:'" + cdplusu + "',getEspecial:'false',getDataType:'Factura'}]");
                // what Empleado_EstadosCliente's Page_Load reads: the timetable's active bookings, its hour, and the clients with no plan ever bought
                var fila = new ReservasBll(1).GetReservasHorario(1, cdclase, horario).Rows.Cast<System.Data.DataRow>().Single();
                // Single requires exactly one booking on the timetable, and its plan validity is
                // compared as yyyy-MM-dd, so time of day can't break it.
                Assert.Equal(cedula + "|Activa|" + DateTime.Today.AddMonths(1).ToString("yyyy-MM-dd"), fila["cli_identifi"] + "|" + fila["estado"] + "|" + ((DateTime)fila["fecha_vigencia_plan"]).ToString("yyyy-MM-dd"));
                Assert.Equal(new TimeSpan(7, 0, 0), new HorariosClaseBll(1).GetById(horario).hora.TimeOfDay);
                // The client already holds a plan, so they must not appear among the potential
                // clients.
                Assert.DoesNotContain(new ClientesBll(1).consultarClientesPotenciales(1), c => c.cli_identifi == cedula);
            });
        }
    }
}
