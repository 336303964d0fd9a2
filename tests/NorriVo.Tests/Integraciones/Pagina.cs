using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using NorriVo.Core.Session;

namespace NorriVo.Tests.Integraciones
{
    /// <summary>Tests that make pages run alone, so that no other test reads the configuration while System.Web takes it.</summary>
    [Xunit.CollectionDefinition("Paginas", DisableParallelization = true)]
    public class Paginas { }

    /// <summary>
    /// A page of the site on a request whose session holds what sign-in stored (SesionEmpleado.Entrar), so that a
    /// page's own event handler runs as a postback runs it. System.Web, once a request or a page is made, puts the
    /// web host's configuration in place of the process's, and outside a host that finds no web.config: the tests'
    /// own (App.config) is put back, and the site root is the application's folder.
    /// </summary>
    internal static class Pagina
    {

        static readonly FieldInfo sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);

        public static HttpContext Entrar(string ruta, string clave, object valor)
        {
            lock (sistema)
            {
                var propia = sistema.GetValue(null);
                AppDomain.CurrentDomain.SetData(".appPath", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_SolnotraNorriVo/src")) + "/");
                AppDomain.CurrentDomain.SetData(".appVPath", "/");
                var contexto = SesionEmpleado.Entrar(new ObjSession(), ruta);
                new Page();
                sistema.SetValue(null, propia);
                contexto.Session["Empleado"] = null;
                if (clave != null) contexto.Session[clave] = valor;
                return contexto;
            }
        }

        /// <summary>The page of the request, with the controls its handlers use (name, control).</summary>
        public static T Crear<T>(HttpContext contexto, params object[] controles) where T : Page, new()
        {
            var pagina = new T();
            foreach (var (campo, valor) in new[] { ("_context", (object)contexto), ("_request", contexto.Request), ("_response", contexto.Response) })
                typeof(Page).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pagina, valor);
            pagina.AppRelativeVirtualPath = "~" + contexto.Request.Path;
            for (int i = 0; i < controles.Length; i += 2)
                typeof(T).GetField((string)controles[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pagina, controles[i + 1]);
            return pagina;
        }

        /// <summary>Each control of the page as its markup makes it.</summary>
        public static void Controles(Page pagina)
        {
            foreach (var campo in pagina.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (typeof(Control).IsAssignableFrom(campo.FieldType) && !campo.FieldType.IsAbstract)
                    campo.SetValue(pagina, Activator.CreateInstance(campo.FieldType));
        }

        /// <summary>Runs the page's handler of a control's event (as its markup binds it).</summary>
        public static void Pulsar(Page pagina, string manejador) =>
            pagina.GetType().GetMethod(manejador, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(pagina, new object[] { null, EventArgs.Empty });
    }
}
