/*
 * Tests of the platform administrator's pages. Most enter a page under /Admin with an ObjSession
 * naming the administrator, then call the page's static methods or the business classes behind
 * them and read back what was stored. xUnit runs this class in the "Paginas" collection, so it
 * never runs in parallel with other classes in that collection.
 */
using System;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Tests.Integraciones;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>The platform administrator's area (Admin/), its session holding the administrator alone (no staff session).</summary>
    [Collection("Paginas")]
    public class AdministradorTests
    {
        [Fact]
        public void TheAdministratorSavesABranchOfTheBranchesPage()
        {
            // AdminSucursales' save: SucursalesBll.Update, whose movement reads the staff session the admin area has none of
            Pagina.Entrar("/Admin/AdminSucursales.aspx", "Admin", new ObjSession { IdentificacionUsuario = "1000000001" });
            string telefono = "601" + new Random().Next(1000000, 9999999);
            var sucursales = new SucursalesBll(1);
            var sucursal = sucursales.GetSucursalById(1, 1);
            sucursal.suc_strTelefono = telefono;
            Assert.True(sucursales.Update(sucursal));
            Assert.Equal(telefono, new SucursalesBll(1).GetSucursalById(1, 1).suc_strTelefono);
        }

        [Fact]
        public void AGymWithoutAnEmployeeRoleThatCancelsRecurrenceAtOnceLoadsForEditingWithThatSetting()
        {
            // AdminGimnasios' edit form: listaGimnasioEditar, whose answer the form shows and saves back
            using (var db = new NorriVo.Core.DAL.AbstractEntityDataContext(1))
            {
                var gimnasio = db.gim_gimnasio.Single(g => g.cdgimnasio == 1);
                // The original values are kept so that the finally block restores gym 1 even if
                // the assertion fails.
                int? rol = gimnasio.IdRolEmpleado;
                bool? cancela = gimnasio.gim_bitcancelarecurrenciainmediata;
                gimnasio.IdRolEmpleado = null;
                gimnasio.gim_bitcancelarecurrenciainmediata = true;
                // The changes are submitted before the call, so listaGimnasioEditar reads the null
                // role and the true flag.
                db.SubmitChanges();
                try
                {
                    var editado = AdminGimnasios.listaGimnasioEditar(1).Single();
                    // With no employee role, IdEmpleadoSPAW must come back as 0, and the
                    // recurrence setting as True.
                    Assert.Equal("0|True", editado.IdEmpleadoSPAW + "|" + editado.CancelaRecurrenciaImnediata);
                }
                finally { gimnasio.IdRolEmpleado = rol; gimnasio.gim_bitcancelarecurrenciainmediata = cancela; db.SubmitChanges(); }
            }
        }

        [Fact]
        public void TheEmployeesPageListsAnEmployeeWithoutAdmissionDate()
        {
            // as the gym's settings save creates its online-billing employee: no admission date
            Pagina.Entrar("/Admin/Empleados.aspx", "Admin", new ObjSession { IdentificacionUsuario = "1000000001" });
            string id = "9" + new Random().Next(10000000, 99999999);
            // No admission date is set on the new employee. The listing must show 01/01/1900 for
            // it instead of failing.
            new EmpleadosBll(1).Insert(new NorriVo.Core.DAL.gim_empleados { emp_identifi = id, cdgimnasio = 1, emp_nombre = "Facturador en línea", bits_replica = "1", emp_estado = true });
            Assert.Equal("01/01/1900", Admin_Empleados.WM_ConsultaPrincipal(1).Single(e => e.identificacion == id).fecha);
        }

        [Fact]
        public void TheAdministratorsEditOfAnEmployeeKeepsTheDataItsFormDoesNotShow()
        {
            Pagina.Entrar("/Admin/Employees.aspx", "Admin", new ObjSession { IdentificacionUsuario = "1000000001" });
            string id = "9" + new Random().Next(10000000, 99999999);
            // Birth date, card code, manager flag, sex and branch are set here, but none of them
            // are passed in the eEmployee given to saveEditEmployeeAdmin.
            new EmpleadosBll(1).Insert(new NorriVo.Core.DAL.gim_empleados { emp_identifi = id, cdgimnasio = 1, emp_nombre = "Ana", bits_replica = "1", emp_estado = true,
                emp_fecha_nacimien = new DateTime(1990, 1, 15), emp_strcodtarjeta = "T" + id, bitEsGerente = true, emp_sexo = 2, emp_sucursal = 1 });
            Admin_Employee.saveEditEmployeeAdmin(new NorriVo.Core.Entidades.eEmployee { cdgimnasio = 1, branchID = 1, employeeID = id, name = "Ana María", firstLastName = "Ruiz",
                secondLastName = "", mail = "ana@norrivo.local", address = "Calle 3", telephone = "6010000002", cellPhone = "3000000002" });
            var guardado = new NorriVo.Core.DAL.AbstractEntityDataContext(1).gim_empleados.Single(e => e.cdgimnasio == 1 && e.emp_identifi == id);
            // Only the name may change. Birth date, card code, manager flag and sex must come back
            // exactly as inserted.
            Assert.Equal("Ana María|1990-01-15|T" + id + "|True|2", guardado.emp_nombre + "|" + guardado.emp_fecha_nacimien.Value.ToString("yyyy-MM-dd") + "|"
                + guardado.emp_strcodtarjeta + "|" + guardado.bitEsGerente + "|" + guardado.emp_sexo);
        }

        [Fact]
        public void AMaintenanceNoticeIsSavedAndFoundByItsTitle()
        {
            Pagina.Entrar("/Admin/Mantenimiento.aspx", "Admin", new ObjSession { IdentificacionUsuario = "1000000001" });
            string titulo = "Mantenimiento " + new Random().Next(1000, 9999);
            // The start and end dates are passed as yyyy-MM-dd text.
            Assert.True(Mantenimiento.guardarMantenimiento(true, titulo, "2026-12-20", "2026-12-21", "Sin servicio", true, ""));
            // The search result is text that must contain the tituloMantenimiento property with
            // the new random title.
            Assert.Contains("\"tituloMantenimiento\":\"" + titulo + "\"", Mantenimiento.buscarMantenimiento(titulo, "", ""));
        }
    }
}
