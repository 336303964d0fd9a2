/*
 * Tests the online sign-up path, with client rows inserted directly through
 * AbstractEntityDataContext and users through UsuariosBll. Where a sign-up page is needed, Aparte
 * opens a faked request and Integraciones.Pagina builds the page and calls its handler. The cases
 * covered are client sign-in by email and hashed password, the activation link that turns an
 * inactive client active, the guardian lookup that returns only the identification and names, and
 * the payment page opened with a company session. Identifications are random eight-digit numbers,
 * so rows left by other runs are unlikely to collide.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Xunit;

namespace NorriVo.Tests.Core
{
    /// <summary>A member signed up online (client and user, as Autoregistro/Datos saves them) signs in, on the data host.</summary>
    public class AutoregistroTests
    {
        [Fact]
        public void MemberSignedUpOnlineSignsInWithEmailAndPasswordOnly()
        {
            // Random.Next excludes its upper bound, so the id always has eight digits and starts
            // with 6.
            string id = new Random().Next(60000000, 69999999).ToString(), correo = "socio" + id + "@example.com";
            // The user is saved with the MD5 text of the password, and sign-in is given that same
            // hashed text, not the plain password.
            string clave = new CryptoMD5().GetMD5("Clave123");
            using (var ctx = new AbstractEntityDataContext())
            {
                // The client row as ClientesBll.Insert writes it (its movement record needs the page's session).
                ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = "Ana", TypePersonID = 1, TaxSystemID = 1,
                    cli_fecha_ingreso = DateTime.Now, bits_replica = "111111111111111111111111111111" });
                // The client row is committed before the user is inserted and before sign-in is
                // checked.
                ctx.SubmitChanges();
            }
            Assert.True(new UsuariosBll().Insert(new gim_usuarios { usu_documento = id, usu_usuario = correo, usu_contrasena = clave, usu_perfil = 2,
                nombre = "Ana", email = correo, estado = "Activo" }, 1));

            var usuarios = new UsuariosBll(1);
            // The document is trimmed before comparing, so any padding in the returned column
            // cannot fail the test.
            Assert.Equal(id, usuarios.validarUsuarioCliente(correo, clave, 1).Rows[0]["usu_documento"].ToString().Trim());
            // A wrong password yields an empty table, not an error.
            Assert.Equal(0, usuarios.validarUsuarioCliente(correo, new CryptoMD5().GetMD5("otra"), 1).Rows.Count);
            // The right credentials asked for gym 2 also give no row, so the sign-in is bound to
            // the gym.
            Assert.Equal(0, usuarios.validarUsuarioCliente(correo, clave, 2).Rows.Count);
        }

        [Fact]
        public void ActivateAccountLinkActivatesTheInactiveClientOfTheMail()
        {
            Aparte.Correr(() =>
            {
                string id = new Random().Next(60000000, 69999999).ToString();
                using (var ctx = new AbstractEntityDataContext())
                {
                    // cli_estado starts false; the activation has to turn it true.
                    ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = "Ana", TypePersonID = 1, TaxSystemID = 1, cli_estado = false,
                        cli_fecha_ingreso = DateTime.Now, bits_replica = "111111111111111111111111111111" });
                    ctx.SubmitChanges();
                }
                // the link of the activation mail (EnvioMail): the identification encrypted, and the gym
                string codc = new global::NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta().Encripta(id);
                var contexto = Aparte.Pedido("/Autoregistro/ActivarCuenta.aspx", "Id=1&codc=" + System.Web.HttpUtility.UrlEncode(codc));
                // Only hdMensajeError is supplied, as a new HiddenField, and the link's click
                // handler is then called directly without any Page_Load.
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Autoregistro.Autoregistro_ActivarCuenta>(contexto, "hdMensajeError", new System.Web.UI.WebControls.HiddenField());
                Integraciones.Pagina.Pulsar(pagina, "lnkActivarCuenta_Click");
                // The client is read back by identification in gym 1.
                Assert.True(new ClientesBll().GetClienteByIdentificacionYGym(id, 1).cli_estado);
            });
        }

        [Fact]
        public void GuardianLookUpOfTheSignUpsDataPageGivesTheIdentificationAndNameOnly()
        {
            Aparte.Correr(() =>
            {
                string id = new Random().Next(60000000, 69999999).ToString();
                using (var ctx = new AbstractEntityDataContext())
                {
                    // Mail, mobile, address and birth date are filled in so the test can show that
                    // the lookup leaves them out.
                    ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = "Ana", cli_primer_apellido = "Paz", cli_segundo_apellido = "Gil",
                        cli_mail = "ana" + id + "@example.com", cli_celular = "3001234567", cli_direccio = "Calle 1", cli_fecha_nacimien = new DateTime(1980, 1, 2), TypePersonID = 1, TaxSystemID = 1,
                        cli_fecha_ingreso = DateTime.Now, bits_replica = "111111111111111111111111111111" });
                    ctx.SubmitChanges();
                }
                // the gym's session that the sign-up's pages keep (RegistrarSesion.registrarInicioSesion_Empresa)
                Aparte.Pedido("/Autoregistro/Datos.aspx", "Id=1").Session["Empresa"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1 };
                var acudiente = Solnotra.NorriVo.Autoregistro.Datos.GetAcudiente(id);
                Assert.Equal(id + "|Ana Paz Gil", acudiente.cli_identifi + "|" + acudiente.cli_nombres + " " + acudiente.cli_primer_apellido + " " + acudiente.cli_segundo_apellido);
                // Each of the four fields is null or empty, and null concatenates as empty text,
                // so only the three separators remain.
                Assert.Equal("|||", acudiente.cli_mail + "|" + acudiente.cli_celular + "|" + acudiente.cli_direccio + "|" + acudiente.cli_fecha_nacimien);
                // A leading 9 gives a nine-digit identification this test never inserted, and the
                // lookup returns null for it.
                Assert.Null(Solnotra.NorriVo.Autoregistro.Datos.GetAcudiente("9" + id));
            });
        }

        [Fact]
        public void CompanyWithItsSessionOpensThePaymentPageOfTheChosenPlan()
        {
            Aparte.Correr(() =>
            {
                var contexto = Aparte.Pedido("/Autoregistro/Pago.aspx", "id=1");
                // the company's session (RegistrarSesion.registrarInicioSesion_EmpresaCliente) and the plan its beneficiary list chose
                contexto.Session["Empresa"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdentificacionUsuario = "900123456" };
                contexto.Session["Plan_Seleccionado"] = new global::NorriVo.Core.Session.ObjSession { cdgimnasio = 1, IdPlan = 1, IdSucursal = 1, NombrePlan = "MENSUAL" };
                var pagina = Integraciones.Pagina.Crear<Solnotra.NorriVo.Autoregistro.Pago>(contexto);
                Integraciones.Pagina.Controles(pagina);
                // The page gets its form through Page's private _form field, because no markup
                // builds one in this test.
                typeof(System.Web.UI.Page).GetField("_form", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(pagina, new System.Web.UI.HtmlControls.HtmlForm());
                Integraciones.Pagina.Pulsar(pagina, "Page_Load");
                // Success means the company session is still present and no redirect has been set.
                Assert.NotNull(contexto.Session["Empresa"]);
                Assert.Null(contexto.Response.RedirectLocation);
            });
        }
    }
}
