/*
 * Drives the company portal for gym 1. Each page is built with hand-made controls, its button
 * handler is pressed through the Pagina helpers, and the test checks messages, redirects, session
 * and stored rows. The company row is seeded directly. Creating the password leaves an ObjSession
 * under "Empresa", and that same object is passed into the next request so later pages see the
 * logged-in company. Beneficiaries are stored with the same BLL insert the list page uses, and a
 * random NIT per test keeps the rows of different runs apart.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.Empresa;
using Xunit;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>The company portal (Empresa/*): a client company of gym 1 creates its password, updates its data and changes the password.</summary>
    [Collection("Paginas")]
    public class PortalEmpresaTests
    {
        [Fact]
        public void CompanyCreatesItsPasswordUpdatesItsDataAndChangesThePassword()
        {
            // The 900 prefix plus six random digits gives a fresh NIT each run, such as 900123456,
            // and the mail built from it is what the password page looks the company up by.
            string nit = "900" + new Random().Next(100000, 999999), correo = "empresa" + nit + "@example.com";
            using (var dc = new AbstractEntityDataContext(1))
            {
                // the company as the staff page of client companies stores it (Empleado_Administracion_EmpresasClientes)
                dc.gim_empresasclientes.InsertOnSubmit(new gim_empresasclientes { cdgimnasio = 1, emprcli_strNit = nit, RealNIT = nit, emprcli_strNombre = "Empresa " + nit,
                    emprcli_strEmail = correo, emprcli_strContacto = "Luis", emprcli_strDireccion = "Calle 1", emprcli_strTelefono = "6010000000", emprcli_bitcorporativo = true,
                    emprcli_modificado = 1, TypePersonID = 1, bits_replica = "" });
                dc.SubmitChanges();
            }
            // No company is logged in yet, so the password page's request carries only the gym
            // code under cdgimnasio.
            var contexto = Pagina.Entrar("/Empresa/CrearPassword.aspx", "cdgimnasio", 1);
            // The branch list has a placeholder first item and the real branch at index 1
            // selected, as a user who picked a branch leaves it.
            var sedes = new DropDownList(); sedes.Items.Add("SELECCIONE"); sedes.Items.Add(new ListItem("Principal", "1")); sedes.SelectedIndex = 1;
            var mensaje = new Label();
            // Each name is paired with the control that is set on the page field of that name, and
            // the handler then reads the typed user and the matching passwords from those
            // controls.
            Pagina.Pulsar(Pagina.Crear<CrearPassword>(contexto, "lblMensaje", mensaje, "txt_Usuario", new TextBox { Text = correo },
                "txt_NuevaContraseña", new TextBox { Text = "clave1" }, "txt_NuevaContraseñaConf", new TextBox { Text = "clave1" }, "ddl_Sucursales", sedes), "btnGuardar_Click");
            // An empty message means the handler met no validation error, and the redirect to the
            // data page shows that it went on.
            Assert.Equal("", mensaje.Text);
            Assert.Equal("/Empresa/ActualizacionDatos.aspx", contexto.Response.RedirectLocation);
            // The session object left under "Empresa" now carries the company's NIT, and the
            // following pages are entered with this object.
            var empresa = (ObjSession)contexto.Session["Empresa"];
            Assert.Equal(nit, empresa.IdentificacionUsuario);

            // The data page's request gets the same session object, so the company stays logged in
            // across pages.
            contexto = Pagina.Entrar("/Empresa/ActualizacionDatos.aspx", "Empresa", empresa);
            Pagina.Pulsar(Pagina.Crear<ActualizacionDatos>(contexto, "lblMensaje", mensaje, "txt_Correo", new TextBox { Text = correo }, "txt_Correo_Confirm", new TextBox { Text = correo },
                "txt_RazonSocial", new TextBox { Text = "Empresa Nueva" }, "txt_Contacto", new TextBox { Text = "Luis Perez" }, "txt_Direccion", new TextBox { Text = "Carrera 7" },
                "txt_Telefono", new TextBox { Text = "6015550000" }, "btn_Guardar", new Button(), "btn_Cancelar", new Button()), "btn_Guardar_Click");
            // The save must pass the page's checks, with matching mail and confirmation, and then
            // redirect to the beneficiaries list.
            Assert.Equal("", mensaje.Text);
            Assert.Equal("/Empresa/ListaBeneficiarios.aspx", contexto.Response.RedirectLocation);
            // The data page writes both rows: the address goes to the company record and the
            // business name to the portal user's nombre.
            Assert.Equal("Carrera 7", new EmpresasClientesBll(1).getEmpresaByNit(nit, 1).emprcli_strDireccion);
            Assert.Equal("Empresa Nueva", new UsuariosBll(1).GetUsuarioByUsuario(correo).nombre);

            // The session is carried on from the data page's request into the password change.
            contexto = Pagina.Entrar("/Empresa/CambiarPassword.aspx", "Empresa", contexto.Session["Empresa"]);
            var cambio = Pagina.Crear<CambiarPassword>(contexto, "lblMensaje", mensaje, "txt_Contraseña", new TextBox { Text = "clave1" },
                "txt_NuevaContraseña", new TextBox { Text = "clave2" }, "txt_NuevaContraseñaConf", new TextBox { Text = "clave2" });
            Pagina.Pulsar(cambio, "btnGuardar_Click");
            Assert.Contains("Contraseña cambiada", mensaje.Text);
            // The stored password is compared with CryptoMD5's hash of the new text, not with the
            // plain text.
            Assert.Equal(new NorriVo.Core.Helpers.CryptoMD5().GetMD5("clave2"), new UsuariosBll(1).GetUsuarioByUsuario(correo).usu_contrasena);
        }

        [Fact]
        public void CompanysBeneficiaryShowsInItsListWithHisCurrentPlan()
        {
            // The client's plan ends a month ahead, so the list must show that date and mark the
            // plan as current.
            DateTime vence = DateTime.Today.AddMonths(1);
            string id = ServiciosWebTests.Cliente(vence), nit = "901" + new Random().Next(100000, 999999);
            // as the list page's save button stores him (btn_Guardar_Click), then the list it binds (cargarGridBeneficiarios)
            Beneficiario(id, nit);
            // Assert.Single fails unless the fresh NIT has exactly one beneficiary.
            var fila = Assert.Single(new BeneficiariosEmpresaClienteBll(1).GetListaEneficiariosEmpresaCliente(nit, 1));
            // One tuple compares name, beneficiary id, employee id (E plus the id), current-plan
            // flag, due date and selection together.
            Assert.Equal(("Ana", id, "E" + id, "SI", vence, true), (fila.Nombres, fila.IdentificacionBen, fila.IdentificacionEmp, fila.PlanVigente, fila.FechaVencimiento, fila.Seleccionado));
            // Branch and plan names come from existing gym data, so only their presence is
            // checked.
            Assert.NotEmpty(fila.Sede);
            Assert.NotEmpty(fila.Plan);
        }

        [Fact]
        public void ABeneficiaryOfTwoCompaniesRemovedByOneStaysWithTheOther()
        {
            // Different prefixes give two distinct NITs, so one client becomes the beneficiary of
            // two companies.
            string id = ServiciosWebTests.Cliente(), nit = "904" + new Random().Next(100000, 999999), otra = "905" + new Random().Next(100000, 999999);
            Beneficiario(id, nit);
            Beneficiario(id, otra);
            // as the list page's delete (eliminarBeneficiario) removes him for the second company
            var bll = new BeneficiariosEmpresaClienteBll(1);
            // The lookup by the second NIT and the client's id picks only that company's link, so
            // Delete removes just one row.
            bll.Delete(bll.GetBeneficiarioEmpresaClienteByIdentificacionBen(otra, id, 1));
            using (var dc = new AbstractEntityDataContext(1))
                Assert.Equal(nit, dc.gim_BeneficiariosEmpresaCliente.Single(b => b.ben_strIdentificacionBeneficiario == id).ben_strNitEmpresa);
        }

        [Fact]
        public void CompanysPagarOpensThePaymentPageOfItsGym()
        {
            string id = ServiciosWebTests.Cliente(), nit = "903" + new Random().Next(100000, 999999);
            using (var dc = new AbstractEntityDataContext(1))
            {
                // The company is stored with 5 employees, the same count the session below carries
                // as NumEmpleados.
                dc.gim_empresasclientes.InsertOnSubmit(new gim_empresasclientes { cdgimnasio = 1, emprcli_strNit = nit, RealNIT = nit, emprcli_strNombre = "Empresa " + nit,
                    emprcli_strEmail = "empresa" + nit + "@example.com", emprcli_intnumempleados = 5, emprcli_modificado = 1, TypePersonID = 1, bits_replica = "" });
                dc.SubmitChanges();
            }
            // the beneficiary past the sign-up's appointment (step 4, as ReservarCita records it), saved and selected as the list page saves him
            new PasosRegistroBll(1).InsertarPaso(id + "@norrivo.local", 1, 4, "~/Autoregistro/Enrolamiento.aspx?id=1");
            Beneficiario(id, nit);
            // The company's session is built by hand with its NIT, gym and branch instead of
            // coming through the password page.
            var contexto = Pagina.Entrar("/Empresa/ListaBeneficiarios.aspx", "Empresa", new ObjSession { cdgimnasio = 1, IdSucursal = 1, IdentificacionUsuario = nit, NumEmpleados = 5 });
            var mensaje = new Label();
            // The date box holds tomorrow in yyyy-MM-dd form when Pagar is pressed.
            Pagina.Pulsar(Pagina.Crear<ListaBeneficiarios>(contexto, "lblMensaje", mensaje, "txt_Fecha", new TextBox { Text = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") }), "btn_Pagar_Click");
            Assert.Equal("", mensaje.Text);
            // the payment page's Siguiente builds DatosDelPago's address from this id
            Assert.Equal("/Autoregistro/Pago.aspx?id=1", contexto.Response.RedirectLocation);
            // The handler leaves the selected plan in session with TipoCompra marking a
            // client-company purchase.
            Assert.Equal("EMPRESA CLIENTE", ((ObjSession)contexto.Session["Plan_Seleccionado"]).TipoCompra);
        }

        [Fact]
        public void TheGymsOwnSessionWithoutAUserOpensTheCompanyHome()
        {
            // the shop's entry (Autoregistro/Shop_inicioSesion.aspx?id=1) keeps the gym's session under "Empresa", with no user
            var contexto = Pagina.Entrar("/Autoregistro/Shop_inicioSesion.aspx", null, null);
            // The session is registered on the request that Entrar just opened, and the object it
            // stores under "Empresa" has a null Usuario.
            Assert.True(new Solnotra.NorriVo.AppCode.RegistrarSesion().registrarInicioSesion_Empresa(1));
            Assert.Null(((ObjSession)contexto.Session["Empresa"]).Usuario);
            // The master page is created directly, with a Default page entered under that
            // user-less session as its Page.
            var maestra = new Solnotra.NorriVo.master_pages.Empresa { Page = Pagina.Crear<Default>(Pagina.Entrar("/Empresa/Default.aspx", "Empresa", contexto.Session["Empresa"])) };
            var salir = new LinkButton();
            var cabecera = new System.Web.UI.HtmlControls.HtmlGenericControl();
            // No markup runs to create the master page's controls, so its private fields are
            // filled by reflection before Page_Load writes to them.
            foreach (var (campo, control) in new (string, object)[] { ("img_Logo_CabeceraSup", new Image()), ("hlnk_URLGimnasioSup", new HyperLink()), ("head_CabeceraSup", new System.Web.UI.HtmlControls.HtmlGenericControl()),
                ("Cabecera", cabecera), ("lbl_NombreUsuario", new Label()), ("lbl_NombreGym", new Label()), ("lbl_Sucursal", new Label()), ("img_Gimnasio", new Image()),
                ("hlnk_URLGimnasio", new HyperLink()), ("lnkbtn_Login", salir) })
                typeof(Solnotra.NorriVo.master_pages.Empresa).GetField(campo, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(maestra, control);
            // Page_Load is private, so it is invoked by reflection with a null sender and empty
            // arguments.
            typeof(Solnotra.NorriVo.master_pages.Empresa).GetMethod("Page_Load", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(maestra, new object[] { null, EventArgs.Empty });
            // With no user, the header stays hidden and the login link reads SALIR.
            Assert.False(cabecera.Visible);
            Assert.Equal("SALIR", salir.Text);
        }

        /// <summary>The company's beneficiary, selected, with plan 1 in branch 1, as the list page's save button stores him (btn_Guardar_Click).</summary>
        private static void Beneficiario(string id, string nit) =>
            new BeneficiariosEmpresaClienteBll(1).Insert(new gim_BeneficiariosEmpresaCliente { cdgimnasio = 1, ben_dtmFechaRegistro = DateTime.Now, ben_intSucursal = 1, ben_modificado = 1,
                ben_Seleccionado = true, ben_strIdentificacionBeneficiario = id, ben_strIdentificacionEmpleado = "E" + id, ben_strNitEmpresa = nit, ben_intPlan = 1 });
    }
}
