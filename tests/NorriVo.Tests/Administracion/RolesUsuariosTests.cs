/*
 * Tests for the staff pages that manage roles, role permissions and company users, run against the
 * data store for the company of a staff session made by SesionEmpleado.Crear. Most tests start
 * from a fresh role saved by NuevoRol, then read it back through the list and detail queries the
 * pages use. Some compare values with what those queries return, some change the role or its
 * permissions and check that the change was stored, and the last three call the Profiles and Users
 * pages' static web methods after SesionEmpleado.EntrarConLaConfiguracion has set up a request on
 * that page.
 */
using System;
using System.Data;
using System.Linq;
using NorriVo.Core.MelleTiaControler;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Xunit;

namespace NorriVo.Tests.Administracion
{
    /// <summary>Roles, role details and company users of the staff administration pages (Empleado/Administracion:
    /// Empleado_Administracion_Roles, Empleado_Administracion_DetalleRoles, AdministrarUsuarios), through the
    /// MelleTiaControler classes as the pages call them, for the company of the staff session.</summary>
    public class RolesUsuariosTests
    {
        /// <summary>
        /// Saves a role for the company and returns it with IdRol filled in by Guardar, which later
        /// steps read and the second test checks is positive.
        /// </summary>
        private static eRoles NuevoRol(int empresa)
        {
            // Eight hex characters of a new GUID keep role names apart between runs; state 13 is
            // the one the listing later shows as "Activo".
            var rol = new eRoles { Nombre = "Rol " + Guid.NewGuid().ToString("N").Substring(0, 8), Descripcion = "Caja", Estado = 13, IdAplicacion = 8, IdEmpresa = empresa };
            Assert.True(new nRoles().Guardar(rol));
            return rol;
        }

        [Fact]
        public void ARoleChosenOnTheDetailPageFillsItsFormAndItsPermissionsAreUpdated()
        {
            int empresa = SesionEmpleado.Crear().MELLETIA_EMPRESA;
            eRoles rol = NuevoRol(empresa);
            // Gives the role one permission row on form 2, with only Ingresar and Guardar set.
            Assert.True(new nDetalleRoles().Guardar(new eDetalleRoles { IdRol = rol.IdRol, IdFormulario = 2, Ingresar = true, Guardar = true }));

            // Single fails unless the company's detail listing has exactly one row for this role,
            // the row just saved.
            DataRow fila = new nDetalleRoles().ListarPorEmpresa(new eDetalleRoles { IdEmpresa = empresa }).Select("intfkIdRol = " + rol.IdRol).Single();
            // The page's object carries only the company and the detail id, so every permission
            // bit starts false.
            var detalle = new eDetalleRoles { IdEmpresa = empresa, IdDetalleRol = (int)fila["intpkIdDetalleRol"] };
            DataRow form = new nDetalleRoles().ListarPorEmpresaDetalle(detalle).Rows[0];
            // The bit columns turn into "True" or "False" through ToString; Modificar was never
            // set, so it reads "False".
            Assert.Equal(new[] { "NorriVo", "NorriVo", rol.Nombre, "Caja", "True", "True", "False" },
                new[] { "strNombreEmpresa", "strNombreAplicacion", "strNombreRol", "strDescripcion", "bitIngresar", "bitGuardar", "bitModificar" }.Select(c => form[c].ToString()));

            // The page sends only the six bits (role and form not set): the row keeps its role and form.
            detalle.Ingresar = true; detalle.Modificar = true; detalle.Imprimir = true;
            Assert.True(new nDetalleRoles().Actualizar(detalle));
            DataRow despues = new nDetalleRoles().ListarPorId(detalle).Rows[0];
            // Actualizar writes all six bits from the object: Guardar, saved as true but never set
            // here, is now false, while Modificar and Imprimir turn true.
            Assert.Equal(new object[] { rol.IdRol, 2, true, false, true, true },
                new[] { "intfkIdRol", "intfkIdFormulario", "bitIngresar", "bitGuardar", "bitModificar", "bitImprimir" }.Select(c => despues[c]));
            // A movement entry with before and after text can be saved against the role's id.
            Assert.True(new nDetalleMovimientos().Guardar(new eDetalleMovimientos { IdMovimiento = 8, IdAfectado = rol.IdRol, RegistroAntes = "a", RegistroDespues = "b" }));
        }

        [Fact]
        public void ARoleIsSavedListedAndTakenOutOfUseWhileItsCompanyHasNoPlan()
        {
            int empresa = SesionEmpleado.Crear().MELLETIA_EMPRESA;
            eRoles rol = NuevoRol(empresa);
            Assert.True(rol.IdRol > 0);
            // Validar finds exactly one row for the saved role.
            Assert.Single(new nRoles().Validar(rol).Rows.Cast<DataRow>());
            Assert.Contains(new nRoles().ListarRolesPorEmpresa(new eRoles { IdEmpresa = empresa }).Rows.Cast<DataRow>(), r => (int)r["intpkIdRol"] == rol.IdRol);

            DataRow fila = new nRoles().ListarPorId(rol).Rows[0];
            Assert.Equal(new[] { "NorriVo", "NorriVo", "Activo" }, new[] { fila["strNombreAplicacion"], fila["strNombreEmpresa"], fila["strEstado"] }.Select(v => v.ToString()));
            // The states of tblRoles include "Inactivo" with id 14, the value used below to take
            // the role out of use.
            Assert.Contains(new nEstados().ListarPorTabla(new eEstados { NombreTabla = "tblRoles" }).Rows.Cast<DataRow>(), r => r["strEstado"].ToString() == "Inactivo" && (int)r["intpkIdEstado"] == 14);

            rol.Estado = 14;
            // An empty result means no company with a current plan is tied to the role, the
            // condition the test name gives for taking it out of use.
            Assert.Empty(new nRoles().ValidarRolConEmpresasAsociadasAPlanVijente(rol).Rows.Cast<DataRow>());
            Assert.True(new nRoles().Actualizar(rol));
            // Reading the role back confirms that Actualizar stored state 14.
            Assert.Equal("Inactivo", new nRoles().ListarPorId(rol).Rows[0]["strEstado"].ToString());
        }

        [Fact]
        public void ACompanyUserShowsWithItsCompanyRoleAndStateButNoApplicationIsOfferedWithoutAPlan()
        {
            int empresa = SesionEmpleado.Crear().MELLETIA_EMPRESA;
            eRoles rol = NuevoRol(empresa);
            // The user name is "u" plus ten hex characters and the identification "77" plus seven
            // random digits; state 17 reads back as "Activo".
            var usuario = new eUsuariosClientes { IdEmpresa = empresa, IdRol = rol.IdRol, NombreUsuario = "u" + Guid.NewGuid().ToString("N").Substring(0, 10),
                Cedula = "77" + new Random().Next(1000000, 9999999), Nombres = "Ana", Apellidos = "Gil", Genero = false, Clave = "x", Correo = "ana@norrivo.local", Estado = 17 };
            // Guardar takes the user by ref, and its IdUsuario is read afterwards.
            Assert.True(new nUsuariosClientes().Guardar(ref usuario));

            DataRow fila = new nUsuariosClientes().ListarPorId(usuario).Rows[0];
            Assert.Equal(new[] { "NorriVo", rol.Nombre, "NorriVo", "Activo" },
                new[] { "strNombreEmpresa", "strNombreRol", "strNombreAplicacion", "strEstado" }.Select(c => fila[c].ToString()));
            // The licence stays in force: the company has no plan, so the users page offers no application
            // and finds no maximum of registered users.
            Assert.Empty(new nDetallePlanes().ListarAplicacionesPorEmpresa(new eDetallePlanes { IdEmpresa = empresa }).Rows.Cast<DataRow>());
            // With no plan there is no maximum row to check the new user against.
            Assert.Empty(new nUsuariosClientes().ValidarMaximoUsuariosRegistrados(usuario).Rows.Cast<DataRow>());
        }

        [Fact]
        public void ANewRoleIsSavedOnTheProfilesPageWithItsFormsStartingId()
        {
            // Sets up a staff request on the Profiles page, which its static methods read the
            // session and settings from.
            SesionEmpleado.EntrarConLaConfiguracion(SesionEmpleado.Crear(), "/Empleado/Seguridad/Profiles.aspx?id=1");
            string nombre = "Rol " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // the fields of the page's SaveRoll form: the id as it starts (0), name, description and the forms allowed and not
            int id = Solnotra.NorriVo.Empleado.Seguridad.Profiles.SaveRoll("{\"id\":0,\"name\":\"" + nombre + "\",\"description\":\"Caja\",\"idfof\":\"2_puedeIngresar\",\"idnotfor\":\"3_puedeIngresar\"}");
            // The dropdown entry for the new role has its id as the value and its name as the
            // description.
            Assert.Contains(Solnotra.NorriVo.Empleado.Seguridad.Profiles.GetDropDownInformation(), r => r.Value == id && r.Description == nombre);
        }

        [Fact]
        public void AProfileSavedWithNoFormUncheckedKeepsTheDescriptionItIsEditedTo()
        {
            SesionEmpleado.EntrarConLaConfiguracion(SesionEmpleado.Crear(), "/Empleado/Seguridad/Profiles.aspx?id=1");
            string nombre = "Rol " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // With id 0 the call creates the role; an empty idnotfor means no form is unchecked.
            int id = Solnotra.NorriVo.Empleado.Seguridad.Profiles.SaveRoll("{\"id\":0,\"name\":\"" + nombre + "\",\"description\":\"Caja\",\"idfof\":\"2_puedeIngresar\",\"idnotfor\":\"\"}");
            // Passing the returned id edits the same role and changes only its description.
            Solnotra.NorriVo.Empleado.Seguridad.Profiles.SaveRoll("{\"id\":" + id + ",\"name\":\"" + nombre + "\",\"description\":\"Recepcion\",\"idfof\":\"2_puedeIngresar\",\"idnotfor\":\"\"}");
            Assert.Equal("Recepcion", Solnotra.NorriVo.Empleado.Seguridad.Profiles.GetRollById(id).StrDescripcion);
        }

        [Fact]
        public void TheUsersPageGivesNoPasswordAndNeitherShowsNorChangesAUserOfAnotherCompany()
        {
            ObjSession sesion = SesionEmpleado.Crear();
            // Adding one to the session's company id gives a user that belongs to a different
            // company.
            var ajeno = new eUsuariosClientes { IdEmpresa = sesion.MELLETIA_EMPRESA + 1, IdRol = NuevoRol(sesion.MELLETIA_EMPRESA).IdRol, NombreUsuario = "u" + Guid.NewGuid().ToString("N").Substring(0, 10),
                Cedula = "78" + new Random().Next(1000000, 9999999), Nombres = "Eva", Apellidos = "Sol", Genero = false, Clave = "x", Correo = "eva@norrivo.local", Estado = 17 };
            Assert.True(new nUsuariosClientes().Guardar(ref ajeno));
            SesionEmpleado.EntrarConLaConfiguracion(sesion, "/Empleado/Seguridad/Users.aspx?id=1");

            // For that user GetUser returns an object whose userId is 0.
            Assert.Equal(0, Solnotra.NorriVo.Empleado.Seguridad.Empleado_Seguridad_Users.GetUser(ajeno.IdUsuario).userId);
            // ChangeState refuses the change, and the next check shows the stored state is still
            // "Activo".
            Assert.False(Solnotra.NorriVo.Empleado.Seguridad.Empleado_Seguridad_Users.ChangeState(ajeno.IdUsuario, 18));
            Assert.Equal("Activo", new nUsuariosClientes().ListarPorId(ajeno).Rows[0]["strEstado"].ToString());
            // the session's own user comes, without its stored password
            var propio = Solnotra.NorriVo.Empleado.Seguridad.Empleado_Seguridad_Users.GetUser(1);
            Assert.Equal("admin", propio.userName);
            // The password field is left null even for the session's own user.
            Assert.Null(propio.password);
        }

        [Fact]
        public void StaffSignInReadsNoGraceDaysPastTheLicenceEnd()
        {
            // The first row of the grace-day query gives zero days after the licence ends.
            Assert.Equal("0", new RegistrarSesion().ConsultarDiasdeGracias().Rows[0]["Dias_De_Gracia_SYLATO"].ToString());
        }
    }
}
