/*
 * Tests for the chart, operations and medical-report web methods, run against data each test
 * writes itself. Every test first makes a branch of its own with Sucursal. Its sales come from
 * Datos.Factura, and its access-control entries come from Entradas, placed on a far-off day.
 * Pagina.Web and Pagina.WebRestringido call the page method with the branch or a restricted user
 * and return its JSON. The tests read that JSON with JArray, checking counts, labels and the
 * SucursalNoPermitida refusals.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Tests.Tableros;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.Informes;
using Solnotra.NorriVo.Informes.Administrativo;
using Solnotra.NorriVo.Medisoft.Paciente;
using Xunit;

namespace NorriVo.Tests.Informes
{
    /// <summary>The chart reports of Informes/Ventas and Usos (sp_Informes, sp_InformeVentas, sp_Informes_Det), the operations
    /// report (sp_InformesAdministrativos) and the medical report's header (sp_Resumen_Con), through the pages' web methods, over
    /// a plan sold by the billing save (Datos.Factura) and entries of the access control (another area: mapped rows), in a
    /// branch of their own, the entries on a far day that only this test's hold.</summary>
    public class GeneralesTests
    {
        static readonly DateTime Hoy = DateTime.Today;

        /// <summary>
        /// Makes the branch row that the reports join on, so results can be matched by its name
        /// "Sede " + suc, as the operations assertions do.
        /// </summary>
        static int Sucursal()
        {
            int suc = Datos.Sucursal();
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_sucursales.InsertOnSubmit(new gim_sucursales { suc_intpkIdentificacion = suc, cdgimnasio = 1, suc_strCodigo = suc.ToString(),
                    suc_strNombre = "Sede " + suc, suc_strfkGimnasioNit = "900000001", bits_replica = "", intFkIdDocumentoSoporte = 0 });
                ctx.SubmitChanges();
            }
            return suc;
        }

        /// <summary>Entries of the client on the day: 07:00-09:30 and 18:00 (no exit yet).</summary>
        static void Entradas(int suc, string cliente, DateTime dia)
        {
            using (var ctx = new AbstractEntityDataContext())
            {
                var entradas = ctx.GetTable<gim_entradas_usuarios>();
                // The next free entry number for gym 1 is the highest plus one, or 1 when there
                // are none yet. The two rows below take this number and the one after it.
                int numero = (entradas.Where(x => x.cdgimnasio == 1).Max(x => (int?)x.enusu_numero) ?? 0) + 1;
                // Goes from 07:00 to 09:30, so it lasts 2.5 hours, which is the figure the
                // top-users report expects per client.
                entradas.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = numero, enusu_sucursal = suc, enusu_identifi = cliente, enusu_plan = 1,
                    enusu_fecha_entrada = dia, enusu_hora_entrada = dia.AddHours(7), enusu_fecha_salida = dia, enusu_hora_salida = dia.AddHours(9.5), bits_replica = "1" });
                // The 18:00 entry has no exit date or time set, so it counts as a visit but adds
                // no hours.
                entradas.InsertOnSubmit(new gim_entradas_usuarios { cdgimnasio = 1, enusu_numero = numero + 1, enusu_sucursal = suc, enusu_identifi = cliente, enusu_plan = 1,
                    enusu_fecha_entrada = dia, enusu_hora_entrada = dia.AddHours(18), bits_replica = "1" });
                ctx.SubmitChanges();
            }
        }

        [Fact]
        public void SalesChartsShowThePlanSoldAndItsClient()
        {
            int suc = Sucursal();
            string cliente = Datos.Cliente(suc, Hoy);
            Datos.Factura(suc, cliente, 90000, Hoy, Hoy.AddMonths(1));
            string ruta = "/Informes/Ventas.aspx?id=1";

            // Single also checks that the new branch shows exactly one plan row on the day.
            var plan = JArray.Parse(Pagina.Web(suc, ruta, typeof(Ventas), "consultarDatosInformesGenericoWS", "VentasPorPlan", suc, true, Hoy, Hoy, "0")).Single();
            Assert.Equal("1", (string)plan["cantidad"]);
            var valor = JArray.Parse(Pagina.Web(suc, ruta, typeof(Ventas), "selectDataReportServer", "VentasPorFormaPago", suc, true, Hoy, Hoy, "0")).Single();
            // 107100 is 90000 × 1.19, so the payment-method figure is not the sale's 90000 that
            // the Ingresos chart reports.
            Assert.Equal(107100d, double.Parse((string)valor["cantidad"], System.Globalization.CultureInfo.InvariantCulture));
            // The detail is asked for by the plan id that the chart row carries, and it names the
            // client created above.
            var detalle = new NorriVo.Core.BLL.InformeBll(1).GetDatosInformeDetalle("VentasPorPlan", 1, suc, (string)plan["id"], Hoy, Hoy, "").Rows[0];
            Assert.Equal(cliente, detalle["ID"]);
            Assert.Equal("Prueba Tablero", detalle["CLIENTE"]);
            // The sale is dated today, so a range from tomorrow to the day after returns no rows.
            Assert.Empty(JArray.Parse(Pagina.Web(suc, ruta, typeof(Ventas), "selectDataReportServer", "VentasPorPlan", suc, true, Hoy.AddDays(1), Hoy.AddDays(2), "0")));
        }

        [Fact]
        public void UsesAndOperationsCountTheEntriesOfTheDayByHourSexAgeAndPerson()
        {
            int suc = Sucursal();
            // Each branch gets its own future day: 2090-01-01 plus suc % 9000 days. For example,
            // suc 12345 gives 3345 days later, so no other data shares that day.
            var dia = new DateTime(2090, 1, 1).AddDays(suc % 9000);
            string hombre = Datos.Cliente(suc, Hoy, sexo: 2), mujer = Datos.Cliente(suc, Hoy, sexo: 1);
            Entradas(suc, hombre, dia);
            // The woman's entries fall at 07:30 and 18:30, which are still in the 07:00 and 18:00
            // hour labels. So each hour holds two entries.
            Entradas(suc, mujer, dia.AddHours(0.5));
            string ruta = "/Informes/Usos.aspx?id=1";

            var horas = JArray.Parse(Pagina.Web(suc, ruta, typeof(Formularios_Usos), "consultarDatosInformesGenericoWS", "EntradasPorHora", suc, dia, dia));
            Assert.Equal(new[] { "07:00", "18:00" }, horas.Select(h => (string)h["label"]));
            // horas[0] is the 07:00 hour, with two entries: the man's at 07:00 and the woman's at
            // 07:30.
            Assert.Equal(new[] { "2", "1", "1" }, new[] { "cantidad", "hombres", "mujeres" }.Select(c => (string)horas[0][c]));
            var sexos = JArray.Parse(Pagina.Web(suc, ruta, typeof(Formularios_Usos), "consultarDatosInformeSexosWS", "EdadesPorSexo", suc, dia, dia)).Single();
            Assert.Equal("1", (string)sexos["masculino"].Single()["e70"]);  // born in 1990, over 70 in 2090
            var detalle = JArray.Parse(Pagina.Web(suc, ruta, typeof(Formularios_Usos), "cargarInformeDetalleWS", "EntradasPorHora", "07:00", suc, dia, dia, "MASCULINO")).Single();
            Assert.Equal(hombre, (string)detalle["ID"]);

            ruta = "/Informes/Administrativo/Reportedeoperaciones.aspx?id=1";
            var top = JArray.Parse(Pagina.Web(suc, ruta, typeof(Reportedeoperaciones), "infAdministrativos10MasUsan", "10MasUsan", dia, dia, "", "", "0"));
            // Each client has one 2.5-hour visit and one visit without an exit, giving "2.50"
            // each. The Replace accepts a comma decimal separator.
            Assert.Equal(new[] { "2.50", "2.50" }, top.Select(t => ((string)t["Horas"]).Replace(",", ".")));
            var manana = JArray.Parse(Pagina.Web(suc, ruta, typeof(Reportedeoperaciones), "infAdministrativosOcupacionyUso", "Ocupacion", dia, dia, "06:00:00", "12:00:00", 1, "0"));
            // Between 06:00 and 12:00 the branch has the 07:00 and 07:30 entries, so the value is
            // 2.
            Assert.Equal("2", (string)manana.Single(o => (string)o["sucursal"] == "Sede " + suc)["value"]);
            var visitas = JArray.Parse(Pagina.Web(suc, ruta, typeof(Reportedeoperaciones), "infAdministrativosLines", "Visitas", dia, dia, "0")).Single();
            // Four entries in all (two per client), from two distinct people.
            Assert.Equal(new[] { "4", "2" }, new[] { (string)visitas["value"], (string)visitas["total"] });
        }

        [Fact]
        public void TestUsesPageShowsEachHourWithItsEntries()
        {
            int suc = Sucursal();
            var dia = new DateTime(2091, 1, 1).AddDays(suc % 9000);
            Entradas(suc, Datos.Cliente(suc, Hoy), dia);
            Entradas(suc, Datos.Cliente(suc, Hoy), dia.AddHours(0.5));

            var horas = JArray.Parse(Pagina.Web(suc, "/Informes/InformePrueba.aspx?id=1", typeof(Formularios_InformePrueba), "consultarDatosInformesGenericoWS", "EntradasPorHora", suc, dia, dia));
            // Here both clients are plain, and each of the two hours holds one entry from each of
            // them, so each hour shows 2.
            Assert.Equal(new[] { "07:00|2", "18:00|2" }, horas.Select(h => (string)h["label"] + "|" + (string)h["cantidad"]));
        }

        [Fact]
        public void TestUsesPageGivesAUserLimitedToOneBranchNoEntriesOfAnother()
        {
            int suc = Sucursal();
            var dia = new DateTime(2091, 1, 1).AddDays(suc % 9000);
            Entradas(suc, Datos.Cliente(suc, Hoy), dia);
            string usuario = Datos.Identificacion(), ruta = "/Informes/InformePrueba.aspx?id=1";
            // Registers the new user with these arguments. The assertions below show that branch 1
            // then answers while suc is refused.
            new NorriVo.Core.BLL.SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            // Branch 1 answers but is empty, because the entries on dia were written only for suc.
            Assert.Empty(JArray.Parse(Pagina.WebRestringido(usuario, ruta, typeof(Formularios_InformePrueba), "consultarDatosInformesGenericoWS", "EntradasPorHora", 1, dia, dia)));
            // Refusal is checked on the chart method, on the detail method, and on the Usos page
            // as well.
            Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, ruta, typeof(Formularios_InformePrueba), "consultarDatosInformesGenericoWS", "EntradasPorHora", suc, dia, dia)).Message);
            Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, ruta, typeof(Formularios_InformePrueba), "cargarInformeDetalleWS", "EntradasPorHora", "07:00", suc, dia, dia, "")).Message);
            Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, "/Informes/Usos.aspx?id=1", typeof(Formularios_Usos), "consultarDatosInformesGenericoWS", "EntradasPorHora", suc, dia, dia)).Message);
        }

        [Fact]
        public void SalesBySalespersonGiveAUserLimitedToOneBranchNoSalesOfAnother()
        {
            int suc = Sucursal();
            string usuario = Datos.Identificacion(), ruta = "/Informes/VentasXComercial.aspx?id=1";
            new NorriVo.Core.BLL.SucursalesIngresoUsrBll(1).TablaSucursalIngresoUsuario(1, usuario, "Insert", "", 1, true, 0, 0);
            // Only parsed: the call for the permitted branch must return a JSON array without
            // throwing.
            JArray.Parse(Pagina.WebRestringido(usuario, ruta, typeof(VentasXComercial), "cargarInforme", 1, Hoy, Hoy, "0", true, ""));
            // Both the test's branch and the value 0 must be refused for this user.
            foreach (int otra in new[] { suc, 0 })
                Assert.Contains("SucursalNoPermitida", Assert.Throws<Exception>(() => Pagina.WebRestringido(usuario, ruta, typeof(VentasXComercial), "cargarInforme", otra, Hoy, Hoy, "0", true, "900000001")).Message);
        }

        [Fact]
        public void OperationsReportAddsTheBranchsSalesAndTheAppointmentReportHeadsWithThePatient()
        {
            int suc = Sucursal();
            string cliente = Datos.Cliente(suc, Hoy);
            Datos.Factura(suc, cliente, 90000, Hoy, Hoy.AddMonths(1));
            string ruta = "/Informes/Administrativo/Reportedeoperaciones.aspx?id=1";

            var ingresos = JArray.Parse(Pagina.Web(suc, ruta, typeof(Reportedeoperaciones), "infAdministrativosStackedBar", "Ingresos", Hoy, Hoy, 1, "0"));
            // The branch's Ingresos value is the sale's 90000 from Datos.Factura.
            Assert.Equal("90000", (string)ingresos.Single(i => (string)i["sucursal"] == "Sede " + suc)["value"]);
            var barra = JArray.Parse(Pagina.Web(suc, ruta, typeof(Reportedeoperaciones), "infAdministrativosBar", "VentasPorSucursal", Hoy, Hoy, suc, "0")).Single();
            Assert.Equal(suc, (int)barra["Idsucursal"]);

            int cita;
            using (var ctx = new AbstractEntityDataContext())
            {
                // Today's 08:00–09:00 appointment for the client in this branch. The medical
                // report's header is built from it.
                var c = new tblCitas { strIdentificacionEmpleado = "1000000001", strIdentificacionPaciente = cliente, datFechaCita = Hoy, timHoraInicialCita = new TimeSpan(8, 0, 0),
                    timHoraFinalCita = new TimeSpan(9, 0, 0), intEmpresa = 1, intIdSucursal = suc, bitActivo = true, strUsuarioCreacion = "1000000001", datFechaCreacion = DateTime.Now };
                ctx.tblCitas.InsertOnSubmit(c);
                ctx.SubmitChanges();
                // The key is read only after SubmitChanges, and it is then passed to the report as
                // text.
                cita = c.intPkCita;
            }
            var cabecera = JArray.Parse(Pagina.Web(suc, "/Medisoft/Paciente/HistoriaClinica.aspx?id=1", typeof(HistoriaClinica), "cargarInformacionResumen", "Resumen", cita.ToString(), 1));
            // The first two header lines give the patient's name, which is the same "Prueba
            // Tablero" the sales detail shows, and the identification.
            Assert.Equal(new[] { "Paciente: Prueba Tablero", "Identificación: " + cliente }, cabecera.Take(2).Select(l => (string)l["Descripcion"]));
        }
    }
}
