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
            dominio.SetData("cuerpo", cuerpo);
            try { dominio.DoCallBack(CorrerCuerpo); }
            finally { AppDomain.Unload(dominio); }
        }

        /// <summary>Runs the body in the culture of the site's requests (web.config, globalization es-CO: the pages read
        /// and write dates in it); a failure comes back as its type, message and trace (xunit's own do not cross domains).</summary>
        private static void CorrerCuerpo()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-CO");
            try { ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("cuerpo"))(); }
            catch (Exception ex) { throw new Exception(ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace); }
        }
    }
}
