/*
 * Checks invoice, income, company, branch and plan-history reports through their pages' web
 * methods, each over data created inside Aparte.Correr. SucursalConVenta is the shared setup: it
 * inserts an active branch tied to a company NIT and adds a client with a 100000 invoice running
 * one month from today. It returns the branch number. Before each web method the test calls Entrar
 * with that page's path. The company tests build their NITs by prefixing a number from
 * Datos.Sucursal with 901, 902 or 903, so they never share a company row.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Tests.Tableros;
using Solnotra.NorriVo.Informes;
using Xunit;

namespace NorriVo.Tests.Informes
{
    /// <summary>The invoice reports of Informes/InformeFacturaModulo and InformeIngresoAppModulo, and the company and branch
    /// filters of the sales reports (ConsolidadoVentas, Ventas), through the pages' web methods over a plan sold in a branch
    /// of its own.</summary>
    public class EmpresasSucursalesTests
    {
        /// <summary>The page's request with the staff session; the test's own configuration stays in place.</summary>
        static void Entrar(string ruta)
        {
            SesionEmpleado.EntrarConLaConfiguracion(SesionEmpleado.Crear(), ruta);
        }

        static int SucursalConVenta(string nit, out string cliente)
        {
            int suc = Datos.Sucursal();
            using (var ctx = new AbstractEntityDataContext())
            {
                // suc_strfkGimnasioNit ties the branch to the company, which is what lets the
                // sales reports' company filters find it.
                ctx.gim_sucursales.InsertOnSubmit(new gim_sucursales { suc_intpkIdentificacion = suc, cdgimnasio = 1, suc_strCodigo = suc.ToString(),
                    suc_strNombre = "Sede " + suc, suc_strfkGimnasioNit = nit, suc_bitActiva = true, bits_replica = "", intFkIdDocumentoSoporte = 0 });
                ctx.SubmitChanges();
            }
            // The client is created for the branch as of today and billed 100000 from today to a
            // month on: a first sale, not a renewal.
            cliente = Datos.Cliente(suc, DateTime.Today);
            Datos.Factura(suc, cliente, 100000, DateTime.Today, DateTime.Today.AddMonths(1));
            return suc;
        }

        [Fact]
        public void InvoiceReportsListThePlanSoldInTheBranch()
        {
            Aparte.Correr(() =>
            {
                string cliente;
                int suc = SucursalConVenta("900000001", out cliente);
                string hoy = DateTime.Today.ToString("yyyy-MM-dd");
                Entrar("/Informes/InformeFacturaModulo.aspx?id=1");
                // Filters on invoices created today in the branch, with '0' for company, employee
                // and seller. Single asserts that the sale is the only row.
                var empresas = InformeFacturaModulo.CargarFacturasEmpresas(new eFacturaFiltroModuloEmpresa { bitFcreacion = true, txtFcreacionini = hoy, txtFcreacionfin = hoy,
                    intsucursal = suc, strtipofactura = "", strEmpresa = "0", strempleado = "0", ddlcomercialEmpleado = "0" }).Single();
                // The row must show the client's document and NUEVA for the renewal field.
                Assert.Equal(cliente + "|NUEVA", empresas.DOCUMENTO + "|" + empresas.FACTURA_RENOVADA);
                Entrar("/Informes/InformeIngresoAppModulo.aspx?id=1");
                var filas = InformeIngresoAppModulo.CargarFacturas(new eFacturaFiltroModulo { bitFcreacion = true, txtFcreacionini = hoy, txtFcreacionfin = hoy,
                    intsucursal = suc, strtipofactura = "1", strempleado = "0", ddlcomercialEmpleado = "0" });
                Assert.Empty(filas);   // the only invoice is a new one, not a renewal
            });
        }

        [Fact]
        public void ACompanySavedOnItsPageListsItsBranchesOnTheSalesReports()
        {
            Aparte.Correr(() =>
            {
                string cliente, nit = "901" + Datos.Sucursal();
                int suc = SucursalConVenta(nit, out cliente);
                Entrar("/Empleado/Modulo/Empresa.aspx?id=1");
                Solnotra.NorriVo.Empleado.Modulo.Empresa.saveNewEnterprise(new eEnterprise { nit = nit, businessName = "Empresa " + nit, name = "Empresa", address = "Calle 1",
                    telephone1 = "6041234", imageEnterprise = "", technologicalSupplierUser = "", technologicalSupplierPassword = "", strRegistroMercantil = "" });
                Assert.Contains(new EmpresasBll().ListsRazonSocialGym(1), e => e.gim_nit == nit);   // the company dropdown of both pages
                Entrar("/Informes/Ventas.aspx?id=1");
                // Each page must list exactly one branch for the new NIT, with the branch number
                // as the item value.
                Assert.Equal(suc.ToString(), Ventas.CargarSucursales(nit).Single().Value);
                Entrar("/Informes/ConsolidadoVentas.aspx?id=1");
                Assert.Equal(suc.ToString(), ConsolidadoVentas.CargarSucursales(nit).Single().Value);
                var figuras = ConsolidadoVentas.cargarInformeCantidades(suc, DateTime.Today, DateTime.Today, false, 0, nit);
                Assert.Equal(1, figuras.Single(f => f.variable == 6).cantidad);   // the new unit sold there
            });
        }

        [Fact]
        public void ACompanySavedOnItsPageWithAJpegLogoKeepsTheLogo()
        {
            Aparte.Correr(() =>
            {
                string nit = "902" + Datos.Sucursal();
                // The logo goes as a data URL, and the stored bytes must equal the Base64-decoded
                // bytes exactly.
                byte[] logo = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
                Entrar("/Empleado/Modulo/Empresa.aspx?id=1");
                Solnotra.NorriVo.Empleado.Modulo.Empresa.saveNewEnterprise(new eEnterprise { nit = nit, businessName = "Empresa " + nit, name = "Empresa", address = "Calle 1",
                    telephone1 = "6041234", imageEnterprise = "data:image/jpeg;base64," + Convert.ToBase64String(logo), technologicalSupplierUser = "", technologicalSupplierPassword = "", strRegistroMercantil = "" });
                // The row is read back in a context opened with 1, and the whole byte array is
                // compared.
                using (var ctx = new AbstractEntityDataContext(1))
                    Assert.Equal(logo, ctx.gim_empresas.Single(e => e.cdgimnasio == 1 && e.gim_nit == nit).gim_logo.ToArray());
            });
        }

        [Fact]
        public void ACompanyUpdatedOnTheInformationPageTakesItsJpegLogoAndKeepsWhatTheFormDoesNotSend()
        {
            Aparte.Correr(() =>
            {
                string nit = "903" + Datos.Sucursal();
                byte[] logo = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
                using (var ctx = new AbstractEntityDataContext(1))
                {
                    // The row starts with an SMTP host and a bank code that the information page's
                    // form does not send, so both must survive the update.
                    ctx.gim_empresas.InsertOnSubmit(new gim_empresas { cdgimnasio = 1, gim_nit = nit, gim_razon_social = "Empresa " + nit, gim_direccion = "Calle 1",
                        gim_smtp = "smtp.empresa.co", gim_codredeban = "RB" + nit, bits_replica = "1", strRegistroMercantil = "" });
                    ctx.SubmitChanges();
                }
                Entrar("/Empleado/Informacion/Empresa.aspx?id=1");
                var empresa = new Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Empresa.Empresas { gim_nit = nit, gim_razon_social = "Empresa " + nit,
                    gim_nombre_gimnasio = "Empresa", gim_direccion = "Calle 2", gim_telefono = "6041234", gim_logo = "data:image/jpeg;base64," + Convert.ToBase64String(logo), updateSave = false };
                Assert.True(Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Empresa.GuardarActualizar(empresa));   // the update sends no bank code
                // Clearing gim_logo on the second save must leave the stored logo in place.
                empresa.gim_logo = "";
                Assert.True(Solnotra.NorriVo.Empleado.Informacion.Empleado_Informacion_Empresa.GuardarActualizar(empresa));   // nor, here, a logo
                using (var ctx = new AbstractEntityDataContext(1))
                {
                    var fila = ctx.gim_empresas.Single(e => e.cdgimnasio == 1 && e.gim_nit == nit);
                    // The address takes the sent value, while the SMTP host and bank code keep
                    // their seeded values.
                    Assert.Equal("Calle 2|smtp.empresa.co|RB" + nit, fila.gim_direccion + "|" + fila.gim_smtp + "|" + fila.gim_codredeban);
                    // The null check turns a cleared logo into a failed comparison instead of an
                    // exception.
                    Assert.Equal(logo, fila.gim_logo == null ? null : fila.gim_logo.ToArray());
                }
            });
        }

        [Fact]
        public void PlanHistoryListsTheClientWithoutAPlanAndPlansInForceAndObtainedListTheClientsSale()
        {
            Aparte.Correr(() =>
            {
                string cliente;
                int suc = SucursalConVenta("900000001", out cliente);
                string anterior = Datos.Cliente(suc, DateTime.Today.AddDays(-40));   // a plan that ended 5 days ago
                // Billed from 40 days ago to 5 days ago, so this client has no plan today while
                // the first client does.
                Datos.Factura(suc, anterior, 50000, DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-5));
                Entrar("/Informes/Movement/HistoricClientsPlans.aspx?id=1");   // clients with no plan today, any seller ("0")
                // Single requires the lapsed client to be the only one listed for the branch.
                Assert.Equal(anterior, Solnotra.NorriVo.Informes.Movement.HistoricClientsPlans.LoadDataReport(suc, "0").Single().clientId);
                Entrar("/Informes/Administration/ClientsWithVigentPlan2.aspx?id=1");
                // The branch's clients with a plan in force today must include the first client.
                Assert.Contains(Solnotra.NorriVo.Informes.Administration.ClientsWithVigentPlan2.LoadDataReport(suc, 0, DateTime.Today, DateTime.Today, true, false, "0", false, "0", 0, 0), r => r.clientId == cliente);
                Entrar("/Informes/Movement/ObtainedRenewedPlans.aspx?id=1");
                // The plans obtained today in the branch must include the first client's sale.
                Assert.Contains(Solnotra.NorriVo.Informes.Movement.ClientObtainedRenewedPlans.LoadDataReport(suc, "", DateTime.Today, DateTime.Today, "0"), r => r.clientId == cliente);
            });
        }
    }
}
