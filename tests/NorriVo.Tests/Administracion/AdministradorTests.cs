using System;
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
        public void AMaintenanceNoticeIsSavedAndFoundByItsTitle()
        {
            Pagina.Entrar("/Admin/Mantenimiento.aspx", "Admin", new ObjSession { IdentificacionUsuario = "1000000001" });
            string titulo = "Mantenimiento " + new Random().Next(1000, 9999);
            Assert.True(Mantenimiento.guardarMantenimiento(true, titulo, "2026-12-20", "2026-12-21", "Sin servicio", true, ""));
            Assert.Contains("\"tituloMantenimiento\":\"" + titulo + "\"", Mantenimiento.buscarMantenimiento(titulo, "", ""));
        }
    }
}
