using System;
using System.Configuration;
using System.Reflection;
using Newtonsoft.Json;

namespace NorriVo.Tests.Tableros
{
    /// <summary>Runs a page's static web method as the page runs it: on a request of the page that carries the staff session
    /// (SesionEmpleado), in an application domain of the site (Aparte), answering its result as JSON.</summary>
    public class Pagina : MarshalByRefObject
    {
        /// <summary>Made at the first call, in a domain of the site (Aparte) that serves all the calls.</summary>
        static readonly Lazy<Pagina> aparte = new Lazy<Pagina>(() => Aparte.Crear<Pagina>());

        public static string Web(int sucursal, string ruta, Type pagina, string metodo, params object[] argumentos)
        {
            return aparte.Value.Llamar(sucursal, ruta, pagina.FullName, metodo, argumentos);
        }

        /// <summary>Web, as a user limited to the branches that User_Branches_Entry relates to usuario.</summary>
        public static string WebRestringido(string usuario, string ruta, Type pagina, string metodo, params object[] argumentos)
        {
            return aparte.Value.Llamar(1, ruta, pagina.FullName, metodo, argumentos, usuario);
        }

        public override object InitializeLifetimeService() { return null; }

        /// <summary>Calls one at a time (the type is named, not passed: the site's assembly loads in this domain once).</summary>
        public string Llamar(int sucursal, string ruta, string pagina, string metodo, object[] argumentos, string restringido = null)
        {
            lock (typeof(Pagina))
            {
                var sesion = SesionEmpleado.Crear(sucursal: sucursal);
                if (restringido != null) { sesion.intSucursal_Permitida = 1; sesion.IdentificacionUsuario = restringido; }
                SesionEmpleado.EntrarConLaConfiguracion(sesion, ruta);
                try { return JsonConvert.SerializeObject(typeof(Solnotra.NorriVo.AppCode.RegistrarSesion).Assembly.GetType(pagina).GetMethod(metodo).Invoke(null, argumentos)); }
                catch (TargetInvocationException ex) { throw new Exception(ex.InnerException.ToString()); }
            }
        }
    }
}
