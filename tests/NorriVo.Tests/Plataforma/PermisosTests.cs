using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace NorriVo.Tests.Plataforma
{
    /// <summary>
    /// The staff pages' permission check (master_pages/Empleado.Master.cs): the page is refused unless the forms that
    /// sign-in keeps in the staff session (ObjSession.dtFormPermisos, from the central platform's profiles through
    /// dMelleTia.listarPermisosPorUsuario) hold the page with bitIngresar.
    /// </summary>
    public class PermisosTests
    {
        // The master page's filter of the session's forms for the page it opens (paginaActual).
        private static bool Entra(DataSet permisos, string paginaActual)
        {
            var vista = permisos.Tables[0].DefaultView;
            vista.RowFilter = "strNombreFormulario like '*/" + paginaActual + "*'";
            bool entra = vista.Count > 0 && bool.Parse(vista[0]["bitIngresar"].ToString());
            vista.RowFilter = "";
            return entra;
        }

        [Fact]
        public void TheAdministratorEntersTheStaffPagesAndAUserWithoutTheFormIsRefused()
        {
            var administrador = SesionEmpleado.Crear();
            Assert.True(Entra(administrador.dtFormPermisos, "clientes.aspx"));
            Assert.True(Entra(administrador.dtFormPermisos, "cortesias.aspx"));

            // A profile of gym 1 that reaches only the home page, and a central user holding it.
            int usuario;
            using (var cn = new SqlConnection(ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ConnectionString))
            using (var cmd = new SqlCommand(
                "INSERT INTO dbo.tblRoles (intfkIdAplicacion, intfkIdEmpresa, strNombre, strDescripcion, intfkEstado) VALUES (8, 1, @nombre, @nombre, 13); " +
                "DECLARE @rol INT = SCOPE_IDENTITY(); " +
                "INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar) " +
                "SELECT @rol, intpkIdFormulario, 1 FROM dbo.tblFormularios WHERE strNombreFormulario = 'Empleado/Principal/GraficasGerente.aspx'; " +
                "INSERT INTO dbo.tblUsuariosClientes (intfkIdEmpresa, intfkIdRol, strNombreUsuario, strCedula, intfkEstado) VALUES (1, @rol, @nombre, @nombre, 17); " +
                "SELECT CAST(SCOPE_IDENTITY() AS INT);", cn))
            {
                cmd.Parameters.AddWithValue("@nombre", "recepcion" + new Random().Next(100000, 999999));
                cn.Open();
                usuario = (int)cmd.ExecuteScalar();
            }

            var recepcion = SesionEmpleado.Crear(usuarioCentral: usuario);
            Assert.True(Entra(recepcion.dtFormPermisos, "graficasgerente.aspx"));
            Assert.False(Entra(recepcion.dtFormPermisos, "clientes.aspx"));
            Assert.False(Entra(recepcion.dtFormPermisos, "cortesias.aspx"));
        }
    }
}
