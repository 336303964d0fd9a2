using System;

namespace NorriVo.Tests.Clases
{
    /// <summary>Runs a test's body in an application domain of its own: the pages' code loads System.Web, which, once
    /// loaded, takes over the configuration that the other tests read their connections from. The domain is the site's
    /// application (virtual path "/", the site root), as the pages' constructors need it.</summary>
    public static class Aparte
    {
        private static readonly object turno = new object();

        public static void Correr(CrossAppDomainDelegate cuerpo)
        {
            lock (turno) CorrerAparte(cuerpo);
        }

        private static void CorrerAparte(CrossAppDomainDelegate cuerpo)
        {
            var dominio = AppDomain.CreateDomain("clases", null, AppDomain.CurrentDomain.SetupInformation);
            dominio.SetData(".appVPath", "/");
            dominio.SetData(".hostingVirtualPath", "/");
            dominio.SetData(".hostingInstallDir", System.IO.Path.GetDirectoryName(typeof(object).Assembly.Location));
            dominio.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            dominio.SetData(".appPath", System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src/")));
            try { dominio.DoCallBack(CulturaDelSitio); dominio.DoCallBack(cuerpo); }
            finally { AppDomain.Unload(dominio); }
        }

        /// <summary>The culture of the site's requests (web.config, globalization es-CO): the pages read and write dates in it.</summary>
        private static void CulturaDelSitio()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
        }
    }
}
