/*
 * Serves the browser through static page methods, most of which first read the caller's ObjSession
 * from the ASP.NET session under "Empleado", "Cliente" or "Admin" and throw when it is missing.
 * They then pass the gym code from that session, or one supplied by the caller for admin calls, to
 * a private helper that calls a business-layer class or the SOAP menu service. Menus are built by
 * recursive walks over a flat DataTable of modules linked by parent id, then framed with fixed
 * Home, branch-change and exit entries. Other methods return branding colors with defaults, lookup
 * lists, release-notice state, tutorial videos and batches of scheduled client activities. The
 * class keeps no state of its own: per-user data lives in the session object and each call stands
 * alone.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace Solnotra.NorriVo.AppCode
{
    /// <summary>
    /// The page is a host for the static [WebMethod] members below, which ASP.NET calls without
    /// creating a page instance. Every result is built from the session and the request alone.
    /// </summary>
    public class Generic : System.Web.UI.Page
    {
        /// <summary>
        /// Designer field for the page's server form. None of the static methods use it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Left empty because the static page methods never run the page life cycle, so nothing
        /// placed here would run for them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        [WebMethod]
        public static string HelloWorld()
        {
            // Returns a fixed string and reads no session, so it answers even when nobody is
            // logged in.
            return "Hello World!!";
        }

        [WebMethod]
        public static eMenu getMenuEmployee()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            eMenu result = new eMenu();
            // A missing or expired session yields null here. The check turns that into an
            // exception whose message, "SessionFailed", is the text the client receives; the
            // version methods further down use "DeadSession" instead.
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            // The using block disposes the SOAP client after the menu is built, including when an
            // exception is thrown inside it.
            using (wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient())
            {
                // The table is fetched with cdgimnasio_MSW, the gym code the menu service knows.
                // The local cdgimnasio is used only in the URLs and query strings built below.
                DataTable dt = ws.ConsultarMenusEmpleados(session_Emp.cdgimnasio_MSW);
                // The "UrlMelleTiaAdministrativo" setting must exist; if it is missing, ToString
                // on the null value throws before any menu is built.
                string Path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                result.idBranch = session_Emp.IdSucursal;
                // Builds an absolute image address from the request's scheme and host, the
                // application path and the stored file name. For example, host part A, path "/app"
                // and file "logo.png" give "A/app/images/Gimnasios/logo.png".
                result.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + session_Emp.URLImagen;
                result.nameBranch = session_Emp.NombreSucursal;
                result.nameGym = session_Emp.NombreGimnasio;
                result.nameUser = session_Emp.NombreUsuario;

                // Fixed entries use id 0 and rootId 0 and get an empty, non-null children list.
                // This gives them the same shape as leaf items from the recursive builder.
                eMenuItem Home = new eMenuItem();
                Home.description = "Inicio";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-ios-home-outline";
                // The Home link carries the gym code in the "id" query value, the same value the
                // tree items append to their own URLs.
                Home.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx?id=" + session_Emp.cdgimnasio.ToString();
                Home.childrens = new List<eMenuItem>();
                // The tree is built from root parent 0 first, and Home is then inserted at index
                // 0. The final order is Home, the service items in table order, "Cambiar Sede",
                // then "Salir".
                result.menu = getMenuEmployee(0, dt, Path, session_Emp.cdgimnasio);
                result.menu.Insert(0, Home);

                // The Home variable is reused for each fixed entry. A new eMenuItem is created
                // each time, so the items already added to the list are not changed.
                Home = new eMenuItem();
                Home.description = "Cambiar Sede";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-arrow-swap";
                Home.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/Default.aspx?id=" + session_Emp.cdgimnasio.ToString();
                Home.childrens = new List<eMenuItem>();
                result.menu.Add(Home);

                Home = new eMenuItem();
                Home.description = "Salir";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-ios-close-empty";
                // The exit entry's url holds JavaScript call text instead of an address, so
                // whatever renders the menu has to treat this entry differently from the links.
                Home.url = "llamarServidor(\"CerrarSession\");";
                Home.childrens = new List<eMenuItem>();
                result.menu.Add(Home);




                return result;
            }
        }

        /// <summary>
        /// Returns the children of idFather among the rows marked Seleccion=1, depth-first: each
        /// row's subtree is built by a recursive call on its own module id before the row is added.
        /// Sibling order is the order DataTable.Select returns. Parent links must form a tree
        /// rooted at 0; a module that is its own ancestor would recurse without end.
        /// </summary>
        private static List<eMenuItem> getMenuEmployee(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            List<eMenuItem> result = new List<eMenuItem>();
            // The parent id is an int, so plain concatenation gives a valid filter with no
            // quoting. For example, idFather 12 gives "Seleccion=1 AND intfkIdPadre=12".
            string exp = @"Seleccion=1 AND intfkIdPadre=" + idFather;
            DataRow[] query = dt.Select(exp);
            eMenuItem family;
            foreach (DataRow row in query)
            {
                family = new eMenuItem();

                family.description = row["NombreMenu"].ToString();
                // Ids are parsed through ToString. A DBNull value becomes an empty string, and
                // Convert.ToInt32 then throws a FormatException, so every row needs both id
                // columns.
                family.id = Convert.ToInt32(row["intpkIdModulo"].ToString());
                family.rootId = Convert.ToInt32(row["intfkIdPadre"].ToString());
                family.urlIcon = row["ClaseCss"].ToString();
                // The form column is appended directly after the application path, so it is
                // expected to start with "/". For example, path "/app", form "/Empleado/X.aspx"
                // and gym 12 give "A/app/Empleado/X.aspx?id=12".
                family.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + row["NombreFormulario"].ToString() + "?id=" + cdgimnasio;
                // The recursion runs before the item is added to the result, so a whole subtree is
                // complete by the time its parent is appended.
                family.childrens = getMenuEmployee(Convert.ToInt32(family.id), dt, path, cdgimnasio);

                result.Add(family);
            }

            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getBranchs()
        {
            // Employee entry point. The branch list is always taken for the gym in the session,
            // never for a value sent by the browser.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getBranchs(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Shared by the employee and client entry points. It returns whatever
        /// SucursalesBll.getBranchsByGym gives for the gym; the list created on the first line is
        /// replaced.
        /// </summary>
        private static List<eGenericEntity> getBranchs(int cdgimnasio)
        {
            List<eGenericEntity> result = new List<eGenericEntity>();
            SucursalesBll bll = new SucursalesBll(cdgimnasio);

            result = bll.getBranchsByGym(cdgimnasio);
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getBranchsClient()
        {
            // Same lookup as getBranchs, but it requires a "Cliente" session instead of an
            // employee one.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getBranchs(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Public overload for server-side callers that already hold a session object. It is not a
        /// web method, and it applies the same null rule as the web entry points.
        /// </summary>
        public static bool validatePermissions(ObjSession session_Emp)
        {
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return validatePermissions(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio);
        }

        [WebMethod]
        public static bool validatePermissions()
        {
            // Web entry point that reads the employee session and checks the same permission as
            // the overload above.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return validatePermissions(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Permission here means EspecialidadesBll.isSpecialist returns true for the employee's
        /// identification within the gym.
        /// </summary>
        private static bool validatePermissions(string employedID, int cdgimnasio)
        {
            EspecialidadesBll bll = new EspecialidadesBll(cdgimnasio);
            return bll.isSpecialist(employedID, cdgimnasio);
        }

        [WebMethod]
        public static List<eGenericEntity> getClientsFilterEmployed(String filter)
        {
            // The filter text goes through unchanged. Any matching by name or identification
            // happens in ClientesBll.getClientByNameOrID.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getClientsFilter(filter, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Shared by the employee client search. It returns the business method's list as is.
        /// </summary>
        private static List<eGenericEntity> getClientsFilter(String filter, int cdgimnasio)
        {
            List<eGenericEntity> result = new List<eGenericEntity>();
            ClientesBll bll = new ClientesBll(cdgimnasio);

            result = bll.getClientByNameOrID(cdgimnasio, filter);
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getProfessional()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getProfessional(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns the professional employees of the gym as produced by
        /// EmpleadosBll.getProfesinalsEmployeesByGym.
        /// </summary>
        private static List<eGenericEntity> getProfessional(int cdgimnasio)
        {
            List<eGenericEntity> result = new List<eGenericEntity>();
            EmpleadosBll bll = new EmpleadosBll(cdgimnasio);

            result = bll.getProfesinalsEmployeesByGym(cdgimnasio);
            return result;
        }

        [WebMethod]
        public static DesingGym GetDesing()
        {
            // Returns the employee-side branding. Clients use getDesingBootstrapClient, which
            // fills the same structure from the "Cliente" session.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"]; ;
            if (session_Emp == null)
                throw new Exception("SessionFailed");

            return cargaDiseno(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Copies each stored design value of the gym into DesingGym and falls back to a fixed
        /// default when the value is null. Empty strings are not null, so they are kept rather than
        /// replaced. The gym is loaded once and all fields come from that single record.
        /// </summary>
        private static DesingGym cargaDiseno(int cdgimnasio)
        {
            GimnasioBll bll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gym = new gim_gimnasio();
            gym = bll.GetGymById(cdgimnasio);
            DesingGym result = new DesingGym();
            result.cdgimnasio = cdgimnasio;

            // The background path is root-relative, without the application path, unlike the menu
            // image. When no background is stored, url_fondo stays unset instead of getting a
            // default.
            if (gym.gim_imagen_fondo != null)
            {
                result.url_fondo = "/images/Gimnasios/" + gym.gim_imagen_fondo;
            }

            // From here on every field follows the same rule: a stored value wins, otherwise a
            // fixed CSS value. The background position default is "mosaico", and the color
            // defaults are hex color strings.
            if (gym.gim_posicion_imagen_fondo != null)
            {
                result.posicion_url_fondo = gym.gim_posicion_imagen_fondo;
            }
            else
            {
                result.posicion_url_fondo = "mosaico";
            }

            if (gym.gim_colorbarrasup != null)
            {
                result.colorBarraSup = gym.gim_colorbarrasup;
            }
            else
            {
                result.colorBarraSup = "#2196F3";
            }

            if (gym.gim_colortextobarrasup != null)
            {
                result.colorTextoBarraSup = gym.gim_colortextobarrasup;
            }
            else
            {
                result.colorTextoBarraSup = "#fff";
            }

            if (gym.gim_colorbarrainf != null)
            {
                result.colorBarraInf = gym.gim_colorbarrainf;
            }
            else
            {
                result.colorBarraInf = "#f5f5f5";
            }

            if (gym.gim_colortextobarrainf != null)
            {
                result.colorTextoBarraInf = gym.gim_colortextobarrainf;
            }
            else
            {
                result.colorTextoBarraInf = "#000000";
            }

            if (gym.gim_colormenu != null)
            {
                result.colorMenu = gym.gim_colormenu;
            }
            else
            {
                result.colorMenu = "#ddd";
            }

            if (gym.gim_colortextomenu != null)
            {
                result.colorTextoMenu = gym.gim_colortextomenu;
            }
            else
            {
                result.colorTextoMenu = "#444";
            }

            if (gym.gim_colorboton != null)
            {
                result.colorBotones = gym.gim_colorboton;
            }
            else
            {
                result.colorBotones = "#43A047";
            }

            if (gym.gim_colortextoboton != null)
            {
                result.colorTextoBotones = gym.gim_colortextoboton;
            }
            else
            {
                result.colorTextoBotones = "#FFF";
            }

            if (gym.gim_tipoletra != null)
            {
                result.ddlTipoLetra = gym.gim_tipoletra;
            }
            else
            {
                // The font setting is a string code, not a font name; "0" is used when none is
                // stored.
                result.ddlTipoLetra = "0";
            }

            if (gym.gim_colorletra != null)
            {
                result.colorLetra = gym.gim_colorletra;
            }
            else
            {
                result.colorLetra = "#000000";
            }

            if (gym.gim_coloriconomenu != null)
            {
                result.colorIconosMenu = gym.gim_coloriconomenu;
            }
            else
            {
                result.colorIconosMenu = "#000000";
            }

            // Logo fallback: a gym with no stored image gets the shared placeholder picture, again
            // as a root-relative path.
            if (gym.url_imagen != null)
            {
                result.urlLogo = "/images/Gimnasios/" + gym.url_imagen;
            }
            else
            {
                result.urlLogo = "/images/Maquinas/noPhoto.jpg";
            }

            return result;
        }

        [WebMethod]
        public static DesingGym getDesingBootstrapClient()
        {
            // Client counterpart of GetDesing. It needs a "Cliente" session, and the design comes
            // from the same cargaDiseno.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Cliente"]; ;
            if (session_Emp == null)
                throw new Exception("SessionFailed");

            return cargaDiseno(session_Emp.cdgimnasio);
        }

        [WebMethod]
        public static eMenu getMenuClient()
        {
            // Builds the client menu from ConsultarMenusClientes. Unlike the employee menu, it
            // sets no branch data and has no branch-change entry.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            eMenu result = new eMenu();

            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            DataTable dt = ws.ConsultarMenusClientes(session_Emp.cdgimnasio_MSW);
            string Path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

            // The header image is built the same way as in the employee menu, from the stored file
            // name of the session.
            result.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + session_Emp.URLImagen;
            result.nameGym = session_Emp.NombreGimnasio;
            result.nameUser = session_Emp.NombreUsuario;

            eMenuItem Home = new eMenuItem();
            Home.description = "Inicio";
            Home.id = 0;
            Home.rootId = 0;
            Home.urlIcon = "ion-ios7-home-outline";
            // Client links are JavaScript text of the form location.href="…", with the address
            // inside escaped quotes. For example, host A, path "/app" and gym 12 give
            // location.href="A/app/Cliente/Principal/Principal.aspx?id=12".
            Home.url = "location.href=\"" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/Principal.aspx?id=" + session_Emp.cdgimnasio.ToString() +"\"";
            Home.childrens = new List<eMenuItem>();
            // The order is the same as in the employee menu: tree items from root 0, Home inserted
            // first, and the exit entry appended last.
            result.menu = getMenuClient(0, dt, Path, session_Emp.cdgimnasio);
            result.menu.Insert(0, Home);

            Home = new eMenuItem();
            Home.description = "Salir";
            Home.id = 0;
            Home.rootId = 0;
            Home.urlIcon = "ion-ios7-close-empty";
            Home.url = "llamarServidor(\"CerrarSession\");";
            Home.childrens = new List<eMenuItem>();
            result.menu.Add(Home);

            return result;
        }

        /// <summary>
        /// Recursive like getMenuEmployee, but it keeps every row under the parent, with no
        /// Seleccion filter. The form URLs are wrapped in location.href text and carry no gym id.
        /// </summary>
        private static List<eMenuItem> getMenuClient(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            List<eMenuItem> result = new List<eMenuItem>();
            // The leading space does not affect the filter expression. For idFather 5 the
            // expression reads "intfkIdPadre=5".
            string exp = @" intfkIdPadre=" + idFather;
            DataRow[] query = dt.Select(exp);
            eMenuItem family;

            foreach (DataRow row in query)
            {
                family = new eMenuItem();

                family.description = row["NombreMenu"].ToString();
                family.id = Convert.ToInt32(row["intpkIdModulo"].ToString());
                family.rootId = Convert.ToInt32(row["intfkIdPadre"].ToString());
                family.urlIcon = row["ClaseCss"].ToString();
                // For form "/Cliente/Pagos.aspx" the url becomes
                // location.href="A/app/Cliente/Pagos.aspx", with no query string.
                family.url = "location.href=\"" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + row["NombreFormulario"].ToString() + "\"";
                family.childrens = getMenuClient(Convert.ToInt32(family.id), dt, path, cdgimnasio);

                result.Add(family);
            }

            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getUserTypeHealthSectorEmployee()
        {
            // The session is only checked. The list itself does not depend on the gym, so nothing
            // from the session is passed on.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getUserTypeHealthSector();
        }

        /// <summary>
        /// Uses a business class built without a gym code. Every caller gets the same list.
        /// </summary>
        private static List<eGenericEntity> getUserTypeHealthSector()
        {
            List<eGenericEntity> result = new List<eGenericEntity>();
            UserTypeHealthSectorBll bll = new UserTypeHealthSectorBll();

            result = bll.get();
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getCityAreaByCityDepartamentEmployee(int cityID, int departamentID)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getCityAreaByCityDepartament(cityID, session_Emp.cdgimnasio, departamentID);
        }

        /// <summary>
        /// Returns CityAreaBll.getByCityDepartament for the given city and department within the
        /// gym.
        /// </summary>
        private static List<eGenericEntity> getCityAreaByCityDepartament(int cityID, int cdgimnasio, int departamentID)
        {
            CityAreaBll bll = new CityAreaBll();
            List<eGenericEntity> result = new List<eGenericEntity>();

            result = bll.getByCityDepartament(cityID, cdgimnasio, departamentID);
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getTypeResidenceAreaEmployee()
        {
            // Session check only. The residence area types are not filtered by gym.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getTypeResidenceArea();
        }

        private static List<eGenericEntity> getTypeResidenceArea()
        {
            TypeResidenceAreaBll bll = new TypeResidenceAreaBll();
            List<eGenericEntity> result = new List<eGenericEntity>();

            result = bll.get();
            return result;
        }


        [WebMethod]
        public static PaymentGateway getPaymentGatewayEmployed()
        {
            // Returns the gym's payment gateway configuration as a PaymentGateway object, looked
            // up through Funciones.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getPaymentGatewayEmployed(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Delegates to Funciones.getPaymenGatewayCodeByGym. A new Funciones instance is created on
        /// every call.
        /// </summary>
        private static PaymentGateway getPaymentGatewayEmployed(int cdgimnasio)
        {
            Funciones _funciones = new Funciones();
            return _funciones.getPaymenGatewayCodeByGym(cdgimnasio);
        }

        [WebMethod]
        public static bool ValidateSession(string userType)
        {
            switch (userType)
            {
                case "Empleado":
                    ObjSession session_Emp = new ObjSession();
                    session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                    if (session_Emp == null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                case "Cliente":
                    ObjSession session_Cli = new ObjSession();
                    session_Cli = (ObjSession)HttpContext.Current.Session["Cliente"];

                    if (session_Cli != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    break;
            }
            return false;
        }

        [WebMethod]
        public static responseVersionByUser ValidateVersion(string userType)
        {
            ObjSession session_Emp = new ObjSession();
            ObjSession session_Cli = new ObjSession();
            VersionBll bll_Version = new VersionBll();
            VersionByUserBll bll_VersionByUser = new VersionByUserBll();
            List<eVersion> cbo_Version = new List<eVersion>();
            int versionID = 0;
            string userID = string.Empty;
            DataTable dt_List = new DataTable();
            responseVersionByUser result = new responseVersionByUser();

            switch (userType)
            {
                case "Empleado":
                    // Session failures here throw "DeadSession" rather than "SessionFailed", so
                    // callers of the version methods test for that text.
                    session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                    if (session_Emp == null)
                    {
                        throw new Exception("DeadSession");
                    }
                    break;
                case "Cliente":
                    session_Cli = (ObjSession)HttpContext.Current.Session["Cliente"];
                    if (session_Cli == null)
                    {
                        throw new Exception("DeadSession");
                    }
                    break;
                default:
                    break;
            }

            // The user id comes from whichever session matched the type. For any other type it
            // stays empty and the lookup below runs with an empty id.
            if (userType == "Empleado")
            {
                userID = session_Emp.IdentificacionUsuario;
            }
            else if (userType == "Cliente")
            {
                userID = session_Cli.IdentificacionUsuario;
            }

            // Only element 0 is read, so the ordering of GetVersions decides which version counts
            // as the newest.
            cbo_Version = bll_Version.GetVersions(); //capturamos última versión

            if (cbo_Version != null)
            {
                if (cbo_Version.Count > 0)
                {
                    versionID = cbo_Version[0].id;
                    if (versionID > 0)
                    {
                        // A row found means the user has already registered this version through
                        // SaveRegisterVersionByUser, so the notice is not needed (false). No row
                        // means true.
                        dt_List = bll_VersionByUser.GetSpecificRecord(versionID, userID, userType);
                        if (dt_List != null && dt_List.Rows.Count > 0)
                        {
                            result.response = false;
                            result.userType = userType;
                            result.versionId = versionID;
                            return result;
                        }
                        else
                        {
                            result.response = true;
                            result.userType = userType;
                            result.versionId = versionID;
                            return result;
                        }
                    }
                    else
                    {
                        // A version whose id is 0 or less is treated like having no version: the
                        // result is false, with versionId carrying that value.
                        result.response = false;
                        result.userType = userType;
                        result.versionId = versionID;
                        return result;
                    }
                }
                else
                {
                    result.response = false;
                    result.userType = userType;
                    result.versionId = versionID;
                    return result;
                }
            }
            else
            {
                result.response = false;
                result.userType = userType;
                result.versionId = versionID;
                return result;
            }
        }

        [WebMethod]
        public static List<eNoveltyByVersion> GetNovelties(string userType, int versionId)
        {
            ObjSession session_Emp = new ObjSession();
            ObjSession session_Cli = new ObjSession();
            ObjSession session_Admin = new ObjSession();
            List<eNoveltyByVersion> list = new List<eNoveltyByVersion>();
            NoveltyByVersionBll bll_List = new NoveltyByVersionBll();
            VersionBll bll_Version = new VersionBll();
            eVersion item_Version = new eVersion();

            if (!string.IsNullOrEmpty(userType))
            {
                switch (userType)
                {
                    case "Empleado":
                        session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                        if (session_Emp == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        break;
                    case "Cliente":
                        session_Cli = (ObjSession)HttpContext.Current.Session["Cliente"];
                        if (session_Cli == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        break;
                    // "Admin" is the only extra type accepted here. It needs an "Admin" session.
                    case "Admin":
                        session_Admin = (ObjSession)HttpContext.Current.Session["Admin"];
                        if (session_Admin == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        // Administrators are served the employee novelties: the type is rewritten
                        // before the query, so it reads the "Empleado" entries.
                        userType = "Empleado";
                        break;
                    default:
                        break;
                }

                // The version must exist before its novelties are read. An unknown versionId stops
                // here with null.
                item_Version = bll_Version.GetSpecificVersion(versionId);
                if (item_Version != null)
                {
                    list = bll_List.GetNoveltiesByVersion(versionId, userType);
                    if (list != null && list.Count > 0)
                    {
                        return list;
                    }
                    return null;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        [WebMethod]
        public static bool SaveRegisterVersionByUser(string userType, int versionId)
        {
            string userID = string.Empty;
            ObjSession session_Emp = new ObjSession();
            ObjSession session_Cli = new ObjSession();
            VersionByUserBll bll_Version = new VersionByUserBll();
            eVersionByUser item_Version = new eVersionByUser();

            if (!string.IsNullOrEmpty(userType))
            {
                switch (userType)
                {
                    case "Empleado":
                        session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                        if (session_Emp == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        break;
                    case "Cliente":
                        session_Cli = (ObjSession)HttpContext.Current.Session["Cliente"];
                        if (session_Cli == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        break;
                    default:
                        break;
                }

                // As in ValidateVersion, only the two session types yield a user id. The record
                // then stores that id together with the type text as sent.
                if (userType == "Empleado")
                {
                    userID = session_Emp.IdentificacionUsuario;
                }
                else if (userType == "Cliente")
                {
                    userID = session_Cli.IdentificacionUsuario;
                }

                // The view time is the server's local clock when the call is handled.
                item_Version.dateOfView = DateTime.Now;
                item_Version.userId = userID;
                item_Version.userType = userType;
                item_Version.versionId = versionId;

                return bll_Version.Insert(item_Version);

            }
            else
            {
                return false;
            }
        }

        [WebMethod]
        public static eMenu getMenuEmployee2()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            eMenu result = new eMenu();
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            using (wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient())
            {
                DataTable dt = ws.ConsultarMenusEmpleados(session_Emp.cdgimnasio_MSW);
                string Path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                result.idBranch = session_Emp.IdSucursal;
                result.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + session_Emp.URLImagen;
                result.nameBranch = session_Emp.NombreSucursal;
                result.nameGym = session_Emp.NombreGimnasio;
                result.nameUser = session_Emp.NombreUsuario;
                // The full name joins first name and surname with one space. A null surname leaves
                // a trailing space, because concatenation treats null as empty.
                result.nameUserComp = session_Emp.NombreUsuario + " " +session_Emp.ApellidoUsuario;

                #region Optener Imagen del empleado
                EmpleadosBll _employeeBLL = new EmpleadosBll(session_Emp.cdgimnasio);
                gim_empleados _employees = new gim_empleados();
                string imgSrc = "";
                // The employee is looked up by identification within the session's gym. When no
                // employee or no photo is found, imageUser stays an empty string.
                _employees = _employeeBLL.GetEmpleadoByIdentificacion(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio);
                if (_employees != null)
                {
                    if (_employees.emp_foto != null)
                    {
                        // Copies the stored bytes and base64-encodes them into a data URI the
                        // browser can show inline. The media type is always given as PNG, whatever
                        // format the bytes hold.
                        imgSrc = "data:image/png;base64," + Convert.ToBase64String(_employees.emp_foto.ToArray());
                    }
                }
                result.imageUser = imgSrc;
                #endregion

                eMenuItem Home = new eMenuItem();
                Home.description = "Inicio";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-ios-home-outline";
                Home.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx?id=" + session_Emp.cdgimnasio.ToString();
                Home.childrens = new List<eMenuItem>();
                // The session is passed down because the recursive helper reads the permission
                // table stored in it.
                result.menu = getMenuEmployee2(0, dt, Path, session_Emp.cdgimnasio, session_Emp);
                result.menu.Insert(0, Home);

                Home = new eMenuItem();
                Home.description = "Cambiar de Sede";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-arrow-swap";
                Home.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/Default.aspx?id=" + session_Emp.cdgimnasio.ToString();
                Home.childrens = new List<eMenuItem>();
                result.menu.Add(Home);

                Home = new eMenuItem();
                Home.description = "Salir";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-ios-close-empty";
                Home.url = "llamarServidor(\"CerrarSession\");";
                Home.childrens = new List<eMenuItem>();
                result.menu.Add(Home);




                return result;
            }
        }

        /// <summary>
        /// Walks the module tree like getMenuEmployee, then keeps an item only if the session's
        /// permission table allows its form. Items without a form name are kept only when at least
        /// one child survived. Because children are filtered first, a parent that is hidden removes
        /// its whole subtree, and an empty section disappears.
        /// </summary>
        private static List<eMenuItem> getMenuEmployee2(int idFather, DataTable dt, string path, int cdgimnasio, ObjSession session_Emp)
        {
            try
            {

                DataTable dt_PermisosxUsuario = new DataTable();
                DataSet ds_Datos = new DataSet();
                // The session must hold dtFormPermisos with at least one table. Otherwise
                // Tables[0], or a null DataSet, throws, and the catch below rethrows the error.
                ds_Datos = session_Emp.dtFormPermisos;

                dt_PermisosxUsuario = ds_Datos.Tables[0];

                List<eMenuItem> result = new List<eMenuItem>();
                string exp = @"Seleccion=1 AND intfkIdPadre=" + idFather;
                DataRow[] query = dt.Select(exp);
                eMenuItem family;

                foreach (DataRow row in query)
                {
                    family = new eMenuItem();

                    family.description = row["NombreMenu"].ToString();
                    family.id = Convert.ToInt32(row["intpkIdModulo"].ToString());
                    family.rootId = Convert.ToInt32(row["intfkIdPadre"].ToString());
                    // This builder reads the icon from ClaseCssfa, unlike the older employee menu,
                    // which reads ClaseCss.
                    family.urlIcon = row["ClaseCssfa"].ToString();


                    // The condition is true exactly when the module id equals one of the listed
                    // ids: it reads "not different from every listed id", and 353 is also tested
                    // on its own. In that case the item is marked bitVersionLite, but only for a
                    // session flagged as lite.
                    if (!(family.id != 329 && family.id != 158 && family.id != 343 && family.id != 344 && family.id != 326 && family.id != 83 && family.id != 325 && family.id != 337 && family.id != 36 && family.id != 37 && family.id != 39 && family.id != 45 && family.id != 321 && family.id != 322 && family.id != 131 && family.id != 49 && family.id != 103 && family.id != 180 && family.id != 331 && family.id != 51 && family.id != 123 && family.id != 52 && family.id != 89 && family.id != 130 && family.id != 330 && family.id != 138 && family.id != 135 && family.id != 117 && family.id != 133 && family.id != 181 && family.id != 108 && family.id != 90 && family.id != 119 && family.id != 104 && family.id != 124 && family.id != 105 && family.id != 118 && family.id != 48 && family.id != 185 && family.id != 353 && family.id != 332) || family.id == 353)
                    {
                        if (session_Emp.bitVersionLite)
                        {
                            family.bitVersionLite = true;
                        }
                    }

                    family.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + row["NombreFormulario"].ToString() + "?id=" + cdgimnasio;
                    // The subtree is built before the permission check. The nested calls overwrite
                    // the RowFilter on the same shared DefaultView, which is why this level sets
                    // its own filter only after the recursive call returns.
                    family.childrens = getMenuEmployee2(Convert.ToInt32(family.id), dt, path, cdgimnasio, session_Emp);

                    // For "/Empleado/Clientes/Lista.aspx" the last segment, "Lista.aspx", is
                    // taken. Split always returns at least one element, so the length check always
                    // passes. An empty form name, or one ending in "/", gives "".
                    string[] routeForm = row["NombreFormulario"].ToString().Split(char.Parse("/")); //capturanmos NombreFormulario
                    string nameForm = "";
                    if (routeForm.Length > 0)
                        nameForm = routeForm[routeForm.Length - 1]; //buscamos el útimo campo porque es el nombre

                    if (nameForm != "")
                    {
                        // The wildcard LIKE matches substrings, so "Lista.aspx" also matches a row
                        // named "OtraLista.aspx", and only the first row of the filtered view is
                        // read. A form name containing a single quote makes the filter expression
                        // invalid and throws.
                        dt_PermisosxUsuario.DefaultView.RowFilter = string.Format("strNombreFormulario like '*{0}*'", nameForm); //filtramos por NombreFormulario
                        bool bitIngresar = false;
                        if (dt_PermisosxUsuario.DefaultView.Count > 0) //validamos que exista el usuario con el formulario
                        {
                            // An empty or DBNull bitIngresar counts as false. Otherwise the text
                            // must parse as a boolean, such as "True" or "False", or
                            // Convert.ToBoolean throws.
                            if (!string.IsNullOrEmpty(dt_PermisosxUsuario.DefaultView[0]["bitIngresar"].ToString()))
                                bitIngresar = Convert.ToBoolean(dt_PermisosxUsuario.DefaultView[0]["bitIngresar"].ToString());

                            if (bitIngresar == true)
                                result.Add(family); //adicionamos a la lista que se muestra en el menú
                        }
                    }
                    else
                    {
                        // Rows with no form name act as section headers. They stay only if the
                        // filtered children list built above is not empty.
                        if (family.childrens.Count > 0)
                            result.Add(family); //adicionamos a la lista que se muestra en el menú
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this method.
                throw ex;
            }
        }

        [WebMethod]
        public static eMenu getMenuClient2()
        {
            ObjSession session_Emp = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            eMenu result = new eMenu();

            using (wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient())
            {
                DataTable dt = ws.ConsultarMenusClientes(session_Emp.cdgimnasio_MSW);
                string Path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

                result.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + session_Emp.URLImagen;
                result.nameBranch = session_Emp.NombreSucursal;
                result.nameGym = session_Emp.NombreGimnasio;
                result.nameUser = session_Emp.NombreUsuario;
                result.nameUserComp = session_Emp.NombreUsuario + " " + session_Emp.ApellidoUsuario;

                #region Optener Imagen del cliente
                ClientesBll _clientBLL = new ClientesBll(session_Emp.cdgimnasio);
                // The client image comes from ClientesBll as a ready URL string instead of raw
                // bytes, so no data URI is built here.
                string imageUrl = _clientBLL.getUrlImageClient(session_Emp.IdentificacionUsuario, session_Emp.cdgimnasio);
                result.imageUser = imageUrl;
                #endregion

                eMenuItem Home = new eMenuItem();
                Home.description = "Inicio";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-ios7-home-outline";
                Home.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/Principal.aspx?id=" + session_Emp.cdgimnasio.ToString();
                Home.childrens = new List<eMenuItem>();
                result.menu = getMenuClient2(0, dt, Path, session_Emp.cdgimnasio);
                result.menu.Insert(0, Home);

                Home = new eMenuItem();
                Home.description = "Salir";
                Home.id = 0;
                Home.rootId = 0;
                Home.urlIcon = "ion-ios7-close-empty";
                Home.url = "llamarServidor(\"CerrarSession\");";
                Home.childrens = new List<eMenuItem>();
                result.menu.Add(Home);

                return result;
            }
        }

        /// <summary>
        /// Recursive builder with no Seleccion filter and no permission filter: every row under the
        /// parent is kept. It reads icons from ClaseCssfa and URLs get "?id=" and the gym code, as
        /// in the employee menu.
        /// </summary>
        private static List<eMenuItem> getMenuClient2(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            List<eMenuItem> result = new List<eMenuItem>();
            string exp = @" intfkIdPadre=" + idFather;
            DataRow[] query = dt.Select(exp);
            eMenuItem family;

            foreach (DataRow row in query)
            {
                family = new eMenuItem();

                family.description = row["NombreMenu"].ToString();
                family.id = Convert.ToInt32(row["intpkIdModulo"].ToString());
                family.rootId = Convert.ToInt32(row["intfkIdPadre"].ToString());
                family.urlIcon = row["ClaseCssfa"].ToString();
                family.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + row["NombreFormulario"].ToString() + "?id=" + cdgimnasio;
                family.childrens = getMenuClient2(Convert.ToInt32(family.id), dt, path, cdgimnasio);

                result.Add(family);
            }

            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getBranchsByBusinessNameEmployed(string businessName)
        {
            // Lists the branches of the session's gym that belong to the given business name.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getBranchsByBusinessName(session_Emp.cdgimnasio, businessName);
        }

        /// <summary>
        /// Returns SucursalesBll.getBranchsByGymBusinessName for the gym and the name as sent.
        /// </summary>
        [WebMethod]
        private static List<eGenericEntity> getBranchsByBusinessName(int cdgimnasio, string businessName)
        {
            List<eGenericEntity> result = new List<eGenericEntity>();
            SucursalesBll bll = new SucursalesBll(cdgimnasio);

            result = bll.getBranchsByGymBusinessName(cdgimnasio, businessName);
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getBusinessNameEmployed()
        {
            // Returns the businesses registered for the session's gym.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getBusinessName(session_Emp.cdgimnasio);
        }

        private static List<eGenericEntity> getBusinessName(int cdgimnasio)
        {
            EmpresasBll bll = new EmpresasBll(cdgimnasio);
            List<eGenericEntity> result = new List<eGenericEntity>();

            result = bll.getBusiness(cdgimnasio);
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getPlanEmployed()
        {
            // Returns the plans of the session's gym from PlanesBll.getPlan.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getPlan(session_Emp.cdgimnasio);
        }

        private static List<eGenericEntity> getPlan(int cdgimnasio)
        {
            PlanesBll bll = new PlanesBll(cdgimnasio);
            List<eGenericEntity> result = new List<eGenericEntity>();

            result = bll.getPlan(cdgimnasio);
            return result;
        }

        [WebMethod]
        public static List<eGenericEntity> getListPaymentGatewayAdmin(int cdgimnasio)
        {
            // Admin endpoints take the gym id from the request instead of a session. Any gym
            // passed by an admin caller is queried.
            ObjSession session_Admin = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Admin == null)
            {
                throw new Exception("SessionFailed");
            }
            return getListPaymentGateway(cdgimnasio);
        }

        /// <summary>
        /// The gym code is given both to the business class constructor and, through it, to the
        /// query. getListPaymentGateway itself takes no argument.
        /// </summary>
        private static List<eGenericEntity> getListPaymentGateway(int cdgimnasio)
        {
            PaymentGatewayBll bll = new PaymentGatewayBll(cdgimnasio);
            List<eGenericEntity> result = new List<eGenericEntity>();

            result = bll.getListPaymentGateway();
            return result;
        }


        [WebMethod]
        public static List<eMasterBranch> getMasterBranchsAdmin(int gymID)
        {
            // Admin entry point returning master branch records for the requested gym.
            ObjSession session_Admin = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Admin == null)
            {
                throw new Exception("SessionFailed");
            }
            return getMasterBranchs(gymID);
        }

        private static List<eMasterBranch> getMasterBranchs(int cdgimnasio)
        {
            SucursalesBll bll = new SucursalesBll(cdgimnasio);
            return bll.getMasterBranchs(cdgimnasio);
        }

        [WebMethod]
        public static List<eGenericEntity> getDIANWebCodeAdmin(int gymID)
        {
            // Admin entry point. It requires an "Admin" session and returns DianBll.getListDianWeb
            // for the requested gym.
            ObjSession session_Admin = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Admin == null)
            {
                throw new Exception("SessionFailed");
            }
            return getDIANWebCode(gymID);
        }

        private static List<eGenericEntity> getDIANWebCode(int cdgimnasio)
        {
            DianBll bll = new DianBll(cdgimnasio);
            return bll.getListDianWeb(cdgimnasio);
        }

        [WebMethod]
        public static List<eGym> getGymsAdmin()
        {
            // Lists all gyms through CompanyBll. No gym code is involved, so the only check is the
            // admin session.
            ObjSession session_Admin = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Admin == null)
                throw new Exception("SessionFailed");

            return getListGyms();
        }

        private static List<eGym> getListGyms()
        {
            CompanyBll _companyBLL = new CompanyBll();
            return _companyBLL.getGyms();
        }

        [WebMethod]
        public static List<eEmployee> getEmployeesAdmin(int gymID)
        {
            // Returns the employee list of the requested gym for an admin caller.
            ObjSession session_Admin = (ObjSession)HttpContext.Current.Session["Admin"];
            if (session_Admin == null)
            {
                throw new Exception("SessionFailed");
            }
            return getListEmployee(gymID);
        }

        private static List<eEmployee> getListEmployee(int cdgimnasio)
        {
            EmpleadosBll bll = new EmpleadosBll(cdgimnasio);
            return bll.getListEmployee(cdgimnasio);
        }

        [WebMethod]
        public static List<eCliente> getClientsFilterEmployedEntityClient(String filter)
        {
            // Employee search that returns full eCliente records, not the generic id/name pairs of
            // getClientsFilterEmployed.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getClientsFilterEntityClient(filter, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Calls the same business method, GetClientsByGymWithFilter, as getClientsFilterSurvey.
        /// </summary>
        private static List<eCliente> getClientsFilterEntityClient(String filter, int cdgimnasio)
        {
            List<eCliente> result = new List<eCliente>();
            ClientesBll bll = new ClientesBll(cdgimnasio);

            result = bll.GetClientsByGymWithFilter(cdgimnasio, filter);
            return result;
        }


        [WebMethod]
        public static bool getWithPaymentGateway()
        {
            // Client entry point. It is true when the session's gym has a payment gateway id set.
            ObjSession session_Cli = new ObjSession();
            session_Cli = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (session_Cli == null)
            {
                throw new Exception("SessionFailed");
            }
            return getWithPaymentGateway(session_Cli.cdgimnasio);
        }

        /// <summary>
        /// Only the presence of paymentGatewayID counts; its value is not checked. A gym that
        /// GetGymById cannot find gives a null record, and reading its property throws.
        /// </summary>
        private static bool getWithPaymentGateway(int cdgimnaiso)
        {
            GimnasioBll bll = new GimnasioBll(cdgimnaiso);
            gim_gimnasio gym = new gim_gimnasio();
            gym = bll.GetGymById(cdgimnaiso);
            if (gym.paymentGatewayID.HasValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        [WebMethod]
        public static bool getWithDebitAccount()
        {
            // Client entry point that reports whether debit-account payment is enabled for the
            // gym.
            ObjSession session_Cli = new ObjSession();
            session_Cli = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (session_Cli == null)
            {
                throw new Exception("SessionFailed");
            }
            return getWithDebitAccount(session_Cli.cdgimnasio);
        }

        /// <summary>
        /// Returns false when no configuration exists or DebitAccount is null. Otherwise the stored
        /// value is converted to bool.
        /// </summary>
        private static bool getWithDebitAccount(int cdgimnaiso)
        {
            ConfiguracionBll bll = new ConfiguracionBll(cdgimnaiso);
            tblConfiguracion config = new tblConfiguracion();
            config = bll.GetConfiguration(cdgimnaiso);
            if (config != null)
                return config.DebitAccount == null ? false : Convert.ToBoolean(config.DebitAccount);
            else
                return false;
        }

        /// <summary>
        /// Employee counterpart of getWithPaymentGateway. It reads the "Empleado" session into the
        /// local variable that the client version also uses, and calls the same helper.
        /// </summary>
        [WebMethod]
        public static bool getWithPaymentGatewayEmployed()
        {
            ObjSession session_Cli = new ObjSession();
            session_Cli = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Cli == null)
            {
                throw new Exception("SessionFailed");
            }
            return getWithPaymentGateway(session_Cli.cdgimnasio);
        }

        [WebMethod]
        public static bool getWithDebitAccountEmployed()
        {
            ObjSession session_Cli = new ObjSession();
            session_Cli = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Cli == null)
            {
                throw new Exception("SessionFailed");
            }
            return getWithDebitAccount(session_Cli.cdgimnasio);
        }

        [WebMethod]
        public static List<eGenericEntity> getCityByDepartmentEmployee(int departmentID)
        {
            // Returns the cities of a department, as seen by the session's gym.
            ObjSession session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getCityByDepartment(departmentID, session_Emp.cdgimnasio);
        }

        private static List<eGenericEntity> getCityByDepartment(int departmentID, int cdgimnasio)
        {
            CiudadesBll bll = new CiudadesBll(cdgimnasio);
            return bll.getListCityByDepartmen(cdgimnasio, departmentID);
        }

        [WebMethod]
        public static bool hasModulePermission(string module)
        {
            // Asks the menu service whether a module with the given name exists for the gym's
            // service code. The name is sent verbatim, and the service's answer is returned as is.
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            wsMelleTiaSoapClient ws = new wsMelleTiaSoapClient();
            string moduleName = string.Empty;
            bool respuesta = false;
            moduleName = module;
            respuesta = ws.ConsultExistingMenu(session_Emp.cdgimnasio_MSW, moduleName);
            return respuesta;
        }

        [WebMethod]
        public static List<EKeyValue> activityTypes()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            List<EKeyValue> result = new List<EKeyValue>();
            ModComTiposActividadBll _modCom_tipoActividadBll = new ModComTiposActividadBll();
            List<gim_ModCom_tipoActividades> lst_tipoActividades = _modCom_tipoActividadBll.GetTipoActividadesByGym(session_Emp.cdgimnasio);

            foreach (gim_ModCom_tipoActividades item in lst_tipoActividades)
            {
                // Leaves out the type whose trimmed description is exactly "Whatsapp". The
                // comparison is case-sensitive, so "WhatsApp" would still be listed.
                if (item.ModCom_tiac_descripcion.ToString().Trim() != "Whatsapp")
                {
                    result.Add(new EKeyValue()
                    {
                        key = item.ModCom_tiac_codigo.ToString(),
                        value = item.ModCom_tiac_descripcion,
                    });
                }
            }

            return result;
        }

        [WebMethod]
        public static List<EKeyValue> activityResponsibles()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            List<EKeyValue> result = new List<EKeyValue>();
            EmpleadosBll bll = new EmpleadosBll(session_Emp.cdgimnasio);

            if (isManager(session_Emp.cdgimnasio, session_Emp.IdentificacionUsuario))
            {
                List<vw_ListaProfesores> lst_Responsibles = bll.GetProfesoresOrdenNombre(session_Emp.cdgimnasio);
                foreach (vw_ListaProfesores item in lst_Responsibles)
                {
                    result.Add(new EKeyValue()
                    {
                        key = item.cdempleado.ToString(),
                        value = item.nombre
                    });
                }
            }
            else
            {
                gim_empleados item = bll.GetEmpleadoPorCedulaYGimnasio(session_Emp.cdgimnasio, session_Emp.IdentificacionUsuario);
                if (item != null)
                {
                    result.Add(new EKeyValue()
                    {
                        key = item.cdempleado.ToString(),
                        value = item.emp_nombre + " " +item.emp_primer_apellido + " " + item.emp_segundo_apellido
                    });
                }
            }

            return result;
        }

        [WebMethod]
        public static List<EKeyValue> activityCategorias()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            List<EKeyValue> result = new List<EKeyValue>();
            ModComProgramActividadBll bll = new ModComProgramActividadBll(session_Emp.cdgimnasio);

            List<gim_ModCom_Categoria_Campanias_CRM> _Employees = bll.GetListaProgramActCategorias(session_Emp.cdgimnasio);
            foreach (gim_ModCom_Categoria_Campanias_CRM item in _Employees)
            {
                result.Add(new EKeyValue()
                {
                    key = item.id.ToString(),
                    value = item.descripcion
                });
            }
            return result;
        }


        /// <summary>
        /// Reads only the first employee matching the identification in the gym. No match, or a
        /// null bitEsGerente, gives false.
        /// </summary>
        private static bool isManager(int cdgimnasio, string id)
        {
            bool result = false;
            EmpleadosBll _EmployeeBLL = new EmpleadosBll(cdgimnasio);
            List<gim_empleados> lstResult = _EmployeeBLL.GetEmpleadoPorCedulaGimnasio(cdgimnasio, id);

            if (lstResult.Count > 0)
            {
                if (lstResult[0].bitEsGerente.HasValue)
                {
                    result = lstResult[0].bitEsGerente.Value;
                }
            }

            return result;
        }

        [WebMethod]
        public static List<EKeyValue> activityTemplates(int id)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            List<EKeyValue> result = new List<EKeyValue>();
            ModComPlantillasMsgBll bll = new ModComPlantillasMsgBll(session_Emp.cdgimnasio);
            List<gim_ModCom_plantillasMsg> list = bll.GetPlantillasMsgByIdAndGym(id, session_Emp.cdgimnasio);

            foreach (gim_ModCom_plantillasMsg item in list)
            {
                result.Add(new EKeyValue()
                {
                    key = item.ModCom_plant_codigo.ToString(),
                    value = item.ModCom_plant_descripcion,
                });
            }

            return result;
        }

        [WebMethod]
        public static async Task<bool> sendTestMailSendGrid(string mail, int tamplateId)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            SendMail sc = new SendMail();
            return await sc.SendTestMailSendGrid(session_Emp.cdgimnasio, mail, tamplateId);
        }

        [WebMethod]
        public static bool activityCreate(eActivitiesModule.Client Client, eActivitiesModule.Options Options)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return saveProgramActivities(Client, Options, session_Emp.cdgimnasio, session_Emp.IdSucursal);
        }

        /// <summary>
        /// Builds one DataTable row per selected client and inserts the whole table in a single
        /// call. For email (type 3) and SMS (type 4) activities, a client found in the database is
        /// included only if they accept that channel, while an unknown client id is always
        /// included.
        /// </summary>
        private static bool saveProgramActivities(eActivitiesModule.Client Client, eActivitiesModule.Options Options, int cdgimnasio, int cdSucursal)
        {
            ModComProgramActividadBll bll = new ModComProgramActividadBll(cdgimnasio);
            DataTable dt = new DataTable();
            // Columns mirror the public properties of gim_ModComProgramActividad, skipping the
            // three names listed. Every column assigned in the loop below must exist here, or the
            // row indexer throws.
            foreach (var prop in typeof(gim_ModComProgramActividad).GetProperties())
            {
                if (prop.Name != "tbl_MvtoActividad" && prop.Name != "gim_ModCom_campana" && prop.Name != "IntID")
                {
                    // Nullable property types are unwrapped because DataColumn does not accept
                    // Nullable<T>. Missing values are stored as DBNull instead.
                    dt.Columns.Add(new DataColumn(prop.Name, (Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType)));
                }
            }
            dt.AcceptChanges();

            DateTime dtpHour;
            // Formats the date as day/month/year and parses it back with the current culture,
            // keeping only the date part.
            DateTime dt_Date = Convert.ToDateTime(Options.dtmDate.ToString("dd/MM/yyyy"));
            if (dt_Date.Date == DateTime.Now.Date)
            {
                // For today the time is three hours from now. For another day it is parsed from
                // strHour in "H:mm" form, such as "7:05" or "17:05"; any other format throws a
                // FormatException.
                dtpHour = DateTime.Now.AddHours(3);
            }
            else
            {
                dtpHour = DateTime.ParseExact(Options.strHour, "H:mm", null);
            }
            

            // Only the time of day is kept. "14:30" on a later date gives that date at 14:30.
            // Today at 22:30, now plus three hours is 01:30, so the result is 01:30 on today's
            // date.
            DateTime dtpDate = dt_Date.Date.Add(dtpHour.TimeOfDay);

            // All rows share the same options. Only cli_identifi differs from one client to the
            // next.
            foreach (string item in Client.id)
            {
                DataRow row = dt.NewRow();
                
                row["bitAutomatico"] = true;
                row["bitenvioAlerta"] = false;
                // Automatic email sending is flagged for activity types 3 and 4 alike, and uses
                // the same time as the commitment date.
                row["bitenvioEmailAutom"] = Options.intActivityType == 3 || Options.intActivityType == 4 ? true : false;
                row["bitrenueva"] = false;
                row["cdgimnasio"] = cdgimnasio;
                row["cli_identifi"] = item;
                row["dtmEnvioEmailAutom"] = dtpDate;
                row["dtmfechaComprom"] = dtpDate;
                row["dtmfechaCreacion"] = DateTime.Now;
                row["emp_identifi"] = Options.strResponsibleId;
                // Status and priority are always 1, and the text fields are set to empty strings,
                // not left null.
                row["estado"] = 1;
                row["intalerta"] = Options.intTimeBefore;
                row["intPlantillaAutom"] = Options.intTemplateId;
                row["intprioridad"] = 1;
                row["intSucursal"] = cdSucursal;
                row["inttiempoActividad"] = Options.intActivityTime;
                row["inttipoActividad"] = Options.intActivityType;
                row["strNombreActividad"] = Options.strActivityName;
                row["strObjetivo"] = "";
                row["strrazonRenueva"] = "";
                row["strresultado"] = "";
                row["tipo_categoria"] = Options.strCategoria;

                // Email activities: a client that cannot be found is still added, and a found
                // client is added only when cli_envioemail is true. A null flag counts as false.
                if (Options.intActivityType == 3)
                {
                    ClientesBll _clienteBLL = new ClientesBll(cdgimnasio);
                    gim_clientes itemClient = _clienteBLL.GetClienteByIdentificacion(item, cdgimnasio);
                    if (itemClient == null)
                    {
                        dt.Rows.Add(row);
                    }
                    else if (Convert.ToBoolean(itemClient.cli_envioemail.HasValue ? itemClient.cli_envioemail.Value : false))
                    {
                        dt.Rows.Add(row);
                    }
                }
                else if (Options.intActivityType == 4)
                {
                    // SMS activities use a different lookup, GetClienteByIdentificacionYGym, but
                    // the same rule: unknown clients are added, and known clients only with
                    // cli_envioSMS true.
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll _clienteBLL = new ClientesBll(cdgimnasio);
                    cliente = _clienteBLL.GetClienteByIdentificacionYGym(item, cdgimnasio);
                    if (cliente != null)
                    {
                        if (Convert.ToBoolean(!cliente.cli_envioSMS.HasValue ? false : cliente.cli_envioSMS))
                        {
                            dt.Rows.Add(row);
                        }
                    }
                    else
                    {
                        dt.Rows.Add(row);
                    }
                }
                else
                {
                    // Every other activity type adds the row with no consent check.
                    dt.Rows.Add(row);
                }
            }

            // If every client was filtered out, the table is empty and is still passed on. The
            // result is whatever InsertTable reports.
            return bll.InsertTable(dt);
        }

        [WebMethod]
        public static void refreshSession()
        {
        }


        [WebMethod]
        public static eVersion GetActualVersion()
        {
            VersionBll bll = new VersionBll();
            List<eVersion> list_Version = new List<eVersion>();
            eVersion item_Version = new eVersion();

            list_Version = bll.GetVersions();
            if (list_Version != null && list_Version.Count > 0)
            {
                return list_Version[0];
            }
            else
            {
                return null;
            }

        }

        [WebMethod]
        public static List<eTutorialVideo> GetVideoTutorials(string formName, bool isNet, int applicationId)
        {
            List<eTutorialVideo> list_eTutorialesVideo = new List<eTutorialVideo>();
            eTutorialVideo item;

            using (wsMelleTiaSoapClient _melleTiaWS = new wsMelleTiaSoapClient())
            {
                #region Cargar los videos en los tutoriales
                // Only a non-.NET request with application id 0 falls back to the
                // "IdAplicacionNorriVo" setting. If that setting is missing, Convert.ToInt32 of
                // null gives 0, and the check below returns null.
                if (applicationId == 0 && !isNet)
                    applicationId = Convert.ToInt32(ConfigurationManager.AppSettings["IdAplicacionNorriVo"]);

                if (applicationId > 0)
                {
                    // The returned table is disposed when the block ends. Every value needed is
                    // copied into the list before that.
                    using (DataTable dtTutoriales = _melleTiaWS.GetTutorialVideosByAppByForm(applicationId, formName, isNet))
                    {
                        if (dtTutoriales != null && dtTutoriales.Rows.Count > 0)
                        {
                            foreach (DataRow item_Row in dtTutoriales.Rows)
                            {
                                item = new eTutorialVideo();
                                item.applicationId = Convert.ToInt32(item_Row["tuvi_intApplicationId"].ToString());
                                // The creation date is parsed with the current culture and
                                // rewritten as "yyyy/MM/dd". The modified date below is passed
                                // through as trimmed raw text instead.
                                item.creationDate = Convert.ToDateTime(item_Row["tuvi_dtmCreationDate"].ToString()).ToString("yyyy/MM/dd");
                                item.creationUser = item_Row["tuvi_strCreationUser"].ToString();
                                // A DataRow cell holds DBNull, not null, for a missing value.
                                // DBNull turns into an empty string, so the blank-text branch is
                                // what maps a missing form id to 0.
                                item.formId = item_Row["tuvi_intFrmId"] == null ? 0 : item_Row["tuvi_intFrmId"].ToString().Trim() == "" ? 0 : Convert.ToInt32(item_Row["tuvi_intFrmId"].ToString().Trim());
                                item.formName = item_Row["tuvi_strFrmName"] == null ? "" : item_Row["tuvi_strFrmName"].ToString();
                                item.id = Convert.ToInt32(item_Row["tuvi_intId"].ToString());
                                item.modifiedDate = item_Row["tuvi_dtmModifiedDate"] == null ? "" : item_Row["tuvi_dtmModifiedDate"].ToString().Trim();
                                item.modifiedUser = item_Row["tuvi_strModifiedUser"] == null ? "" : item_Row["tuvi_strModifiedUser"].ToString().Trim();
                                item.state = Convert.ToBoolean(item_Row["tuvi_bitState"].ToString());
                                item.technicalName = item_Row["tuvi_strTechnicalName"].ToString().Trim();
                                item.title = item_Row["tuvi_strTitle"].ToString().Trim();
                                item.url = item_Row["tuvi_strUrl"].ToString().Trim();

                                list_eTutorialesVideo.Add(item);
                            }
                            // The list is returned only when the service gave at least one row. An
                            // empty table falls through to null.
                            return list_eTutorialesVideo;
                        }
                        return null;
                    }
                }
                return null;
                #endregion
            }
        }

        [WebMethod]
        public static List<eCliente> getClientsFilterEmployedSurvey(String filter)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            return getClientsFilterSurvey(filter, session_Emp.cdgimnasio);
        }

        private static List<eCliente> getClientsFilterSurvey(String filter, int cdgimnasio)
        {
            List<eCliente> result = new List<eCliente>();
            ClientesBll bll = new ClientesBll(cdgimnasio);

            result = bll.GetClientsByGymWithFilter(cdgimnasio, filter);
            return result;
        }

        [WebMethod]
        public static string verificarNovedadesMantenimiento()
        {
            try
            {
                MantenimientoBLL _serviceBLL = new MantenimientoBLL();
                DataTable dt = new DataTable();
                dt = _serviceBLL.cargarNovedadesMantenimiento();
                string jsonResult = dataTableJSON(dt);
                return jsonResult;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Turns each row into a dictionary keyed by column name and serializes the list. A table
        /// with columns Id and Nombre and one row becomes an array holding one object with those
        /// two keys. An empty table gives "[]".
        /// </summary>
        public static string dataTableJSON(DataTable dt)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Raises the serializer's length limit to the maximum so that large tables are not
                // rejected by the default limit.
                serializer.MaxJsonLength = Int32.MaxValue;
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row;

                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }
                return serializer.Serialize(rows);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static eConfiguration getConfiguracionGeneral()
        {
            int cdgimnasio = 0;
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            cdgimnasio = session_Emp.cdgimnasio;
            eConfiguration result = new eConfiguration();
            ConfiguracionBll bll = new ConfiguracionBll(cdgimnasio);
            BankDebitAccountBll bankDebitAccountBll = new BankDebitAccountBll();
            result = bll.getConfiguration(cdgimnasio);

            if (result != null)
            {
                if (result.integrationWith > 0)
                {
                    result.bancoSeleccionado = bankDebitAccountBll.NombreBancoSeleccionado(cdgimnasio, result.integrationWith);
                }
            }
            if (result != null)
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        [WebMethod]
        public static string downloadFile()
        {
            // Returns the absolute address of a fixed workbook under the application's "Archivos"
            // folder. The file name is appended as written, spaces and accented letter included,
            // and no session is checked.
            string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Archivos/Estructura para carga masiva de inscripciones a Débito a tu cuenta.xlsx";
            return url;
        }
    }
}
