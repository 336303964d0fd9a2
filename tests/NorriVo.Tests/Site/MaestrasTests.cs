/*
 * Checks the master pages' design loading and sign-out handlers, each run inside a separate
 * application domain through PaginaAparte. The design methods return colour fields, which are
 * joined with '|' so that one string comparison covers them all. Sign-out builds a bare Page,
 * gives it the context that SesionEmpleado.Entrar creates, and invokes the master's private click
 * handler by reflection. The test then reads where the response redirects. Errors come back as
 * exception type names, so a failing page shows which exception it raised.
 */
using System;
using Xunit;
using M = Solnotra.NorriVo.master_pages;

namespace NorriVo.Tests.Site
{
    /// <summary>The master pages: the gym design (cargarDiseño), whose colours the theme script writes after a '#', and
    /// the sign-out.</summary>
    public class MaestrasTests
    {
        public class PaginaAparte : MarshalByRefObject
        {
            public string Colores(int cdgimnasio)
            {
                try
                {
                    var d = new M.Cliente_Gymsoft().cargarDiseño(cdgimnasio);
                    var i = new M.InformesEmpleado_GymSoft().cargarDiseño(cdgimnasio);
                    // Joins three client-design colours and two report-design colours in a fixed
                    // order, which the expected string in the first test matches.
                    return d.colorBarraSup + "|" + d.colorBotones + "|" + d.colorLetra + "|" + i.colorBarraSup + "|" + i.colorLetra;
                }
                catch (Exception ex) { return ex.GetType().Name; }
            }

            /// <summary>The master's sign-out handler on a request whose session has expired: where it sends the browser.</summary>
            public string Salir(System.Web.UI.MasterPage maestra, string manejador)
            {
                try
                {
                    // Builds a request for the company start page with no session user, which is
                    // the expired-session case.
                    var contexto = SesionEmpleado.Entrar(null, "/Empresa/Default.aspx");
                    maestra.Page = new System.Web.UI.Page();
                    // Gives the master a template directory, so that any relative path the handler
                    // resolves is based on the master pages folder.
                    maestra.AppRelativeTemplateSourceDirectory = "~/master pages/";
                    // A Page only gets its context, request and response from ProcessRequest.
                    // Without these non-public fields, the handler would see no request to
                    // redirect.
                    foreach (var campo in typeof(System.Web.UI.Page).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                    { // the request's context, request and response, as ProcessRequest gives them to the page
                        if (campo.FieldType == typeof(System.Web.HttpContext)) campo.SetValue(maestra.Page, contexto);
                        if (campo.FieldType == typeof(System.Web.HttpRequest)) campo.SetValue(maestra.Page, contexto.Request);
                        if (campo.FieldType == typeof(System.Web.HttpResponse)) campo.SetValue(maestra.Page, contexto.Response);
                    }
                    // The handler is private, so it is found by name with non-public binding and
                    // called with a null sender, as the tests need no real control.
                    maestra.GetType().GetMethod(manejador, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(maestra, new object[] { null, EventArgs.Empty });
                    // The redirect target the handler set is the result, or null if it did not
                    // redirect.
                    return contexto.Response.RedirectLocation;
                }
                catch (System.Reflection.TargetInvocationException ex) { return ex.InnerException.GetType().Name; }
            }

            public string SalirEmpresa() { return Salir(new M.Empresa(), "lnk_Cerrar_Sesion_Click"); }

            public string SalirMedisoft() { return Salir(new M.Medisoft(), "btnCerrarSesion_Click"); }

            public string ColoresCliente(int cdgimnasio)
            {
                try { var d = new M.Cliente_Gymsoft().cargarDiseño(cdgimnasio); return d.colorBarraSup + "|" + d.colorBotones; }
                catch (Exception ex) { return ex.GetType().Name; }
            }
        }

        [Fact]
        public void AGymWithoutStoredColoursGetsDefaultsWithoutTheHashTheScriptAdds()
        {
            // Gym 1 has no stored colours, so the defaults are expected, with no leading '#',
            // because the theme script adds it.
            Assert.Equal("2196F3|43A047|000000|2196F3|000000", Aparte.Crear<PaginaAparte>().Colores(1));
        }

        [Fact]
        public void AGymThatIsNotFoundGetsTheDefaultDesign()
        {
            Assert.Equal("2196F3|43A047", Aparte.Crear<PaginaAparte>().ColoresCliente(999));
        }

        [Fact]
        public void SigningOutAfterTheSessionExpiredGoesToTheStartPage()
        {
            var pagina = Aparte.Crear<PaginaAparte>();
            Assert.Equal("/Default.aspx", pagina.SalirEmpresa());
            // The two masters send an expired session to different start pages: the company one to
            // the root page, the Medisoft one to the employee page with id 0.
            Assert.Equal("/Empleado/Default.aspx?id=0", pagina.SalirMedisoft());
        }
    }
}
