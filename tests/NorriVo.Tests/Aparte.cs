using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

// The pages' code keeps the request, the session and the configuration in state the domain shares: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NorriVo.Tests
{
    /// <summary>
    /// The application domains in which the tests run the site's pages: the pages' code loads System.Web, which, once
    /// loaded, takes over the configuration that the other tests read their connections from, and keeps data of its own
    /// from one call to the next. Each is the site's application (virtual path "/", the site root), as the pages'
    /// constructors need it, new for each test and never unloaded: Mono 6.8 has crashed the test host
    /// (mono_domain_free) unloading such domains.
    /// </summary>
    public static class Aparte
    {
        private static readonly object turno = new object();

        private static AppDomain Nuevo()
        {
            var d = AppDomain.CreateDomain("sitio", null, AppDomain.CurrentDomain.SetupInformation);
            d.SetData(".appVPath", "/");
            d.SetData(".hostingVirtualPath", "/");
            d.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            d.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            d.SetData(".appPath", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/")));
            return d;
        }

        /// <summary>Runs the body there, one at a time, in the culture of the site's requests (web.config, globalization
        /// es-CO: the pages read and write dates in it); a failure comes back as its type, message and trace (xunit's own
        /// do not cross domains).</summary>
        public static void Correr(CrossAppDomainDelegate cuerpo)
        {
            lock (turno)
            {
                var dominio = Nuevo();
                dominio.SetData("cuerpo", cuerpo);
                dominio.DoCallBack(CorrerCuerpo);
            }
        }

        /// <summary>An object of the test's own class made there, whose methods run the pages' code.</summary>
        public static T Crear<T>() where T : MarshalByRefObject
        {
            return (T)Nuevo().CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        private static void CorrerCuerpo()
        {
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
            try { ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("cuerpo"))(); }
            catch (Exception ex) { throw new Exception(ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = cultura; }
        }

        /// <summary>Makes HttpContext.Current a request of the site's page (path under the root, and query) as the host hands
        /// it over (with its worker request: the application path and address that the pages build their links from), with
        /// an empty session.</summary>
        public static HttpContext Pedido(string pagina, string consulta = "")
        {
            var contexto = new HttpContext(new SimpleWorkerRequest(pagina.TrimStart('/'), consulta, new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(contexto, new HttpSessionStateContainer("prueba", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = contexto;
            return contexto;
        }
    }
}
