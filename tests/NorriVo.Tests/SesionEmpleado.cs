using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.SessionState;
using NorriVo.Core.BLL;
using NorriVo.Core.MelleTiaControler;
using NorriVo.Core.Session;

namespace NorriVo.Tests
{
    /// <summary>
    /// Begins behind the licence check, which stays in force: the staff session that
    /// RegistrarSesion.registrarInicioSesion_Empleado stores after the licence answer (gym 1, branch 1, employee
    /// 1000000001 of db/seed, the permissions of the central user 1), and a request that carries it, so that a page's
    /// web methods and code read it from HttpContext.Current.Session["Empleado"].
    /// </summary>
    public static class SesionEmpleado
    {
        public static ObjSession Crear(int gym = 1, int sucursal = 1, string cedula = "1000000001", int usuarioCentral = 1)
        {
            var emp = new EmpleadosBll().GetEmpleadoByIdentificacion(cedula, gym);
            var g = new GimnasioBll(gym).GetGymById(gym);
            var u = new ObjSession();
            u.NitGimnasio = g.gim_nit.Trim(); u.cdgimnasio = gym; u.cdgimnasio_MSW = Convert.ToInt32(g.IdMelleTia);
            u.NombreGimnasio = g.gim_nombre_gimnasio.Trim(); u.EmailGimnasio = (g.gim_mail ?? "").Trim();
            u.IdSucursal = sucursal; u.NombreSucursal = "Sucursal " + sucursal; u.strSimboloMoneda = "$";
            u.nitEmpresaSucursal = new SucursalesBll(gym).GetSucursalById(sucursal, gym)?.suc_strfkGimnasioNit ?? ""; // as sign-in stores the branch's company
            u.Usuario = emp.emp_mail; u.NombreUsuario = emp.emp_nombre; u.ApellidoUsuario = emp.emp_primer_apellido;
            u.IdentificacionUsuario = emp.emp_identifi.Trim(); u.codigoEmpleado = emp.cdempleado; u.CorreoUsuario = emp.emp_mail;
            u.URLImagen = (g.url_imagen ?? "").Trim(); u.URLGimnasio = (g.gim_web ?? "").Trim();
            u.MELLETIA_PLAN = "test"; u.MELLETIA_CREAR = true; u.MELLETIA_FECHA_FIN = DateTime.Now.AddYears(1); u.MELLETIA_EMPRESA = u.cdgimnasio_MSW;
            var permisos = new DataSet();
            permisos.Tables.Add(new dMelleTia().listarPermisosPorUsuario(usuarioCentral, Convert.ToInt32(ConfigurationManager.AppSettings["IdAplicacionNorriVo"] ?? "1")));
            u.dtFormPermisos = permisos;
            return u;
        }

        /// <summary>Makes HttpContext.Current a request of the page (path and query) whose session holds the staff session.</summary>
        public static HttpContext Entrar(ObjSession sesion, string pagina = "/Empleado/Principal/GraficasGerente.aspx?id=1")
        {
            var partes = pagina.Split(new[] { '?' }, 2);
            var contexto = new HttpContext(new HttpRequest(Path.GetFileName(partes[0]), "http://127.0.0.1:8080" + partes[0], partes.Length > 1 ? partes[1] : ""),
                new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(contexto, new HttpSessionStateContainer("prueba", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            contexto.Session["Empleado"] = sesion;
            HttpContext.Current = contexto;
            return contexto;
        }

        /// <summary>Entrar, with the test's own configuration put back afterwards: System.Web, once started, would answer it
        /// from a site's hosting.</summary>
        public static void EntrarConLaConfiguracion(ObjSession sesion, string pagina)
        {
            var campo = typeof(ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            object propia = campo.GetValue(null);
            Entrar(sesion, pagina);
            campo.SetValue(null, propia);
        }
    }
}
