using System;
using System.Configuration;
using System.Reflection;
using Newtonsoft.Json;

namespace NorriVo.Tests.Tableros
{
    /// <summary>Runs a page's static web method as the page runs it: on a request of the page that carries the staff session
    /// (SesionEmpleado), in an application domain of its own, answering its result as JSON.</summary>
    public class Pagina : MarshalByRefObject
    {
        public static string Web(int sucursal, string ruta, Type pagina, string metodo, params object[] argumentos)
        {
            var dominio = AppDomain.CreateDomain("pagina", null, AppDomain.CurrentDomain.SetupInformation);
            // The application's path, as a host gives it, which pages' own configuration reads (Page()).
            dominio.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            dominio.SetData(".appVPath", "/");
            try { return ((Pagina)dominio.CreateInstanceAndUnwrap(typeof(Pagina).Assembly.FullName, typeof(Pagina).FullName)).Llamar(sucursal, ruta, pagina, metodo, argumentos); }
            finally { AppDomain.Unload(dominio); }
        }

        public string Llamar(int sucursal, string ruta, Type pagina, string metodo, object[] argumentos)
        {
            var sesion = SesionEmpleado.Crear(sucursal: sucursal);
            // System.Web, once started, answers ConfigurationManager from a site's hosting, which a test has not: the
            // test's own configuration stays in place.
            var campo = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            var propia = campo.GetValue(null);
            SesionEmpleado.Entrar(sesion, ruta);
            campo.SetValue(null, propia);
            try { return JsonConvert.SerializeObject(pagina.GetMethod(metodo).Invoke(null, argumentos)); }
            catch (TargetInvocationException ex) { throw new Exception(ex.InnerException.ToString()); }
        }
    }
}
