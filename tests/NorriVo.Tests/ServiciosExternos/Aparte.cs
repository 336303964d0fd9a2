using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace NorriVo.Tests.ServiciosExternos
{
    /// <summary>Runs a test's body in an application domain of its own: the pages' code loads System.Web, which, once
    /// loaded, takes over the configuration that the other tests read their connections from. The domain is the site's
    /// application (virtual path "/", the site root), as the pages' constructors need it.</summary>
    public static class Aparte
    {
        public static void Correr(CrossAppDomainDelegate cuerpo)
        {
            var dominio = AppDomain.CreateDomain("servicios", null, AppDomain.CurrentDomain.SetupInformation);
            dominio.SetData(".appVPath", "/");
            dominio.SetData(".hostingVirtualPath", "/");
            dominio.SetData(".hostingInstallDir", System.IO.Path.GetDirectoryName(typeof(object).Assembly.Location));
            dominio.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            dominio.SetData(".appPath", System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/")));
            try { dominio.DoCallBack(cuerpo); }
            finally { AppDomain.Unload(dominio); }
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
