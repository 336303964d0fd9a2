/*
 * Serves session-checked lookups to script callers: menus, branches, clients, professionals, theme
 * settings, version notices and admin catalogs. Nearly every public web method reads an ObjSession
 * stored under "Empleado", "Cliente" or "Admin". If it is missing, the method throws an exception
 * whose message is "SessionFailed", or "DeadSession" in the version methods. Otherwise it passes
 * the session's gym id to a private overload, which builds a business-layer object and returns its
 * result. The menu methods fetch a flat table of menu rows from a SOAP client and nest it into a
 * tree by recursing on each row's parent id. They then wrap that tree with fixed Home and logout
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Configuration;
using System.Data;

using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.WebServices
{
    /// <summary>
    /// Descripción breve de Generic
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class Generic : System.Web.Services.WebService
    {
        /// <summary>
        /// Needs no session and touches no data, so it only answers with a fixed text.
        /// </summary>
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// Builds the employee side menu. The tree from the SOAP rows comes first. "Inicio" is then
        /// inserted at index 0, and "Cambiar Sede" and "Salir" are appended. So for three root
        /// modules the list holds six top entries: Home, the three modules, change branch and
        /// logout, in that order.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public eMenu getMenuEmployee()
        {
            // A null session entry casts to null and is caught by the check below. An entry of
            // another type would throw InvalidCastException at this cast instead.
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                // The message text is what the script caller receives in the fault. The version
                // methods further down use "DeadSession" for the same condition.
                throw new Exception("SessionFailed");
            }

            eMenu objMenu = new eMenu();
            // The using block disposes the SOAP client once the menu is built, including on the
            // return inside it.
            using (wsMelleTia.wsMelleTiaSoapClient client = new wsMelleTia.wsMelleTiaSoapClient())
            {
                // The menu rows are keyed by the session's cdgimnasio_MSW, not by cdgimnasio,
                // which is used for the page links.
                DataTable dt = client.ConsultarMenusEmpleados(oSession1.cdgimnasio_MSW);
                // If the UrlMelleTiaAdministrativo app setting is absent, the indexer returns null
                // and ToString throws before any menu is built.
                string path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";          
                objMenu.idBranch = oSession1.IdSucursal;
                objMenu.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + oSession1.URLImagen;
                objMenu.nameBranch = oSession1.NombreSucursal;
                objMenu.nameGym = oSession1.NombreGimnasio;
                objMenu.nameUser = oSession1.NombreUsuario;
                // The fixed entries use id and rootId 0. They get an empty children list so they
                // serialize like leaf modules rather than with a null child list.
                eMenuItem menuItemHome = new eMenuItem();
                menuItemHome.description = "Inicio";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios-home-outline";
                menuItemHome.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx?id=" + Convert.ToString(oSession1.cdgimnasio);
                menuItemHome.childrens = new List<eMenuItem>();
                // Root modules are the rows whose intfkIdPadre is 0. The recursion below fills
                // every level under them.
                objMenu.menu = getMenuEmployee(0, dt, path, oSession1.cdgimnasio);
                // The insert happens after the tree is built so Home lands in front of the module
                // entries.
                objMenu.menu.Insert(0, menuItemHome);
                // A fresh instance is needed here. Reassigning fields on the previous object would
                // also change the Home entry already placed in the list.
                menuItemHome = new eMenuItem();
                menuItemHome.description = "Cambiar Sede";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-arrow-swap";
                menuItemHome.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/Default.aspx?id=" + Convert.ToString(oSession1.cdgimnasio);
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu.Add(menuItemHome);
                menuItemHome = new eMenuItem();
                menuItemHome.description = "Salir";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios-close-empty";
                // Unlike the other entries, the url of the logout item holds script call text
                // rather than an address.
                menuItemHome.url = "llamarServidor(\"CerrarSession\");";
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu.Add(menuItemHome);
                return objMenu;
            }
        }

        /// <summary>
        /// Returns the children of idFather, depth first, keeping only rows with Seleccion=1. Each
        /// item's children come from a recursive call with that item's intpkIdModulo. The parent
        /// links in the table must form a tree. A chain that loops back to an ancestor keeps
        /// recursing until the stack runs out. The path argument is handed down unchanged.
        /// </summary>
        private List<eMenuItem> getMenuEmployee(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            List<eMenuItem> lstMenu = new List<eMenuItem>();
            // For idFather 5 the expression is "Seleccion=1 AND intfkIdPadre=5". A row with
            // Seleccion other than 1 is skipped, and its whole subtree goes with it, since
            // children are only reached through their parent.
            string strFilter = "Seleccion=1 AND intfkIdPadre=" + idFather;
            // Leaf modules match no rows, so the loop does not run and an empty list ends that
            // branch of the recursion.
            DataRow[] arrDts = dt.Select(strFilter);
            eMenuItem objMenu;

            foreach (DataRow drModulePadre in arrDts)
            {
                objMenu = new eMenuItem();
                objMenu.description = drModulePadre["NombreMenu"].ToString();
                // The id goes through ToString and then Convert.ToInt32. A DBNull id becomes an
                // empty string, which throws FormatException.
                objMenu.id = Convert.ToInt32(drModulePadre["intpkIdModulo"].ToString());
                objMenu.rootId = Convert.ToInt32(drModulePadre["intfkIdPadre"].ToString());
                objMenu.urlIcon = drModulePadre["ClaseCss"].ToString();
                // No slash is added between the application path and NombreFormulario, so form
                // names are expected to start with "/". For example, "/Empleado/Clientes.aspx"
                // under "/app" for gym 12 gives ".../app/Empleado/Clientes.aspx?id=12".
                objMenu.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drModulePadre["NombreFormulario"].ToString() + "?id=" + cdgimnasio;                
                objMenu.childrens = getMenuEmployee(Convert.ToInt32(objMenu.id), dt, path, cdgimnasio);
                lstMenu.Add(objMenu);
            }

            return lstMenu;
        }

        /// <summary>
        /// Lists the branches of the employee's gym. The client variant below does the same from
        /// the "Cliente" session.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getBranchs()
        {
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getBranchs(oSession1.cdgimnasio);
        }

        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getBranchsClient()
        {
            // Same check as the employee variant, but against the session stored under "Cliente".
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getBranchs(oSession1.cdgimnasio);
        }

        /// <summary>
        /// Both session variants end here. The gym id is given to the SucursalesBll constructor and
        /// also to the query itself.
        /// </summary>
        private List<eGenericEntity> getBranchs(int cdgimnasio)
        {
            List<eGenericEntity> lst = new List<eGenericEntity>();
            SucursalesBll objSucursalesBLL = new SucursalesBll(cdgimnasio);
            lst = objSucursalesBLL.getBranchsByGym(cdgimnasio);
            return lst;
        }

        /// <summary>
        /// Tells an employee caller whether they are a specialist of their gym. Errors, including
        /// the missing-session exception, reach the caller through the catch and rethrow.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public Boolean validatePermissions()
        {
            try
            {
                ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (oSession1 == null)
                {
                    throw new Exception("SessionFailed");
                }

                // The check uses the session's IdentificacionUsuario together with its gym id.
                return validatePermissions(oSession1.IdentificacionUsuario, oSession1.cdgimnasio);
            }catch(Exception ex) { throw ex;  }
        }
    
        /// <summary>
        /// The result is whatever isSpecialist reports for this identification within this gym.
        /// </summary>
        private Boolean validatePermissions(String employedID, int cdgimnasio)
        {
            EspecialidadesBll objEspecialidadesBLL = new EspecialidadesBll(cdgimnasio);
            return objEspecialidadesBLL.isSpecialist(employedID, cdgimnasio);
        }

        /// <summary>
        /// Searches the gym's clients by name or identification. The filter text goes to the
        /// business layer unchanged.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getClientsFilterEmployed(string filter)
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getClientsFilter(filter, oSession1.cdgimnasio);
        }

        private List<eGenericEntity> getClientsFilter(String filter, int cdgimnasio)
        {
            List<eGenericEntity> lst = new List<eGenericEntity>();
            ClientesBll objClientesBLL = new ClientesBll(cdgimnasio);
            // The business method takes the gym id first and the filter second, the reverse of
            // this helper's parameter order.
            lst = objClientesBLL.getClientByNameOrID(cdgimnasio, filter);
            return lst;
        }

        /// <summary>
        /// Lists the professional employees of the session's gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getProfessional()
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getProfessional(oSession1.cdgimnasio);
        }

        private List<eGenericEntity> getProfessional(Int32 cdgimnasio)
        {
            List<eGenericEntity> lst = new List<eGenericEntity>();
            EmpleadosBll objEmpleadoBLL = new EmpleadosBll(cdgimnasio);
            lst = objEmpleadoBLL.getProfesinalsEmployeesByGym(cdgimnasio);
            return lst;
        }
        #region DISEÑO

        /// <summary>
        /// Returns the theme settings of the employee's gym. The client variant further down calls
        /// the same loader.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public DesingGym GetDesing()
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
                throw new Exception("SessionFailed");

            return cargaDiseno(oSession1.cdgimnasio);

        }

        /// <summary>
        /// Copies the gym's look settings into a DesingGym. Each null field is replaced by a fixed
        /// default. For example, a gym with only gim_colorboton "#E53935" set gets that button
        /// color, while every other color falls back, such as "#2196F3" for the top bar and "#ddd"
        /// for the menu.
        /// </summary>
        DesingGym cargaDiseno(Int32 cdgimnasio)
        {
            GimnasioBll objGimnasioBLL = new GimnasioBll(cdgimnasio);
            gim_gimnasio objGimnasio = new gim_gimnasio();
            // A gym id with no record makes the field reads below throw NullReferenceException.
            objGimnasio = objGimnasioBLL.GetGymById(cdgimnasio);
            DesingGym objDesingGym = new DesingGym();
            objDesingGym.cdgimnasio = cdgimnasio;
            // The background image is the only setting without a fallback. When it is null,
            // url_fondo keeps whatever value DesingGym starts with.
            if (objGimnasio.gim_imagen_fondo != null)
            {
                // These image paths are relative to the site root. The menu images, by contrast,
                // are made absolute from the request.
                objDesingGym.url_fondo = @"/images/Gimnasios/" + objGimnasio.gim_imagen_fondo;
            }
            if (objGimnasio.gim_posicion_imagen_fondo != null)
            {
                objDesingGym.posicion_url_fondo = objGimnasio.gim_posicion_imagen_fondo;
            }
            else
            {
                // "mosaico" is the background position used when the gym stores none.
                objDesingGym.posicion_url_fondo = "mosaico";
            }
            if (objGimnasio.gim_colorbarrasup != null)
            {
                objDesingGym.colorBarraSup = objGimnasio.gim_colorbarrasup;
            }
            else
            {
                objDesingGym.colorBarraSup = "#2196F3";
            }
            if (objGimnasio.gim_colortextobarrasup != null)
            {
                objDesingGym.colorTextoBarraSup = objGimnasio.gim_colortextobarrasup;
            }
            else
            {
                objDesingGym.colorTextoBarraSup = "#fff";
            }
            if (objGimnasio.gim_colorbarrainf != null)
            {
                objDesingGym.colorBarraInf = objGimnasio.gim_colorbarrainf;
            }
            else
            {
                objDesingGym.colorBarraInf = "#f5f5f5";
            }
            if (objGimnasio.gim_colortextobarrainf != null)
            {
                objDesingGym.colorTextoBarraInf = objGimnasio.gim_colortextobarrainf;
            }
            else
            {
                objDesingGym.colorTextoBarraInf = "#000000";
            }
            if (objGimnasio.gim_colormenu != null)
            {
                objDesingGym.colorMenu = objGimnasio.gim_colormenu;
            }
            else
            {
                objDesingGym.colorMenu = "#ddd";
            }
            if (objGimnasio.gim_colortextomenu != null)
            {
                objDesingGym.colorTextoMenu = objGimnasio.gim_colortextomenu;
            }
            else
            {
                objDesingGym.colorTextoMenu = "#444";
            }
            if (objGimnasio.gim_colorboton != null)
            {
                objDesingGym.colorBotones = objGimnasio.gim_colorboton;
            }
            else
            {
                objDesingGym.colorBotones = "#43A047";
            }
            if (objGimnasio.gim_colortextoboton != null)
            {
                objDesingGym.colorTextoBotones = objGimnasio.gim_colortextoboton;
            }
            else
            {
                objDesingGym.colorTextoBotones = "#FFF";
            }
            if (objGimnasio.gim_tipoletra != null)
            {
                objDesingGym.ddlTipoLetra = objGimnasio.gim_tipoletra;
            }
            else
            {
                // The font choice falls back to "0", stored as text like the other settings.
                objDesingGym.ddlTipoLetra = "0";
            }
            if (objGimnasio.gim_colorletra != null)
            {
                objDesingGym.colorLetra = objGimnasio.gim_colorletra;
            }
            else
            {
                objDesingGym.colorLetra = "#000000";
            }
            if (objGimnasio.gim_coloriconomenu != null)
            {
                objDesingGym.colorIconosMenu = objGimnasio.gim_coloriconomenu;
            }
            else
            {
                objDesingGym.colorIconosMenu = "#000000";
            }
            // The logo falls back to a placeholder image from the machines folder when the gym has
            // no image file.
            if (objGimnasio.url_imagen != null)
            {
                objDesingGym.urlLogo = @"/images/Gimnasios/" + objGimnasio.url_imagen;
            }
            else
            {
                objDesingGym.urlLogo = @"/images/Maquinas/noPhoto.jpg";
            }
            return objDesingGym;
        }

        #endregion

        /// <summary>
        /// Same theme loader, gated by the "Cliente" session instead of "Empleado".
        /// </summary>
        [WebMethod(EnableSession = true)]
        public DesingGym getDesingBootstrapClient()
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (oSession1 == null)
                throw new Exception("SessionFailed");

            return cargaDiseno(oSession1.cdgimnasio);

        }

        /// <summary>
        /// Builds the client side menu. It has no branch id or name and no change-branch entry, so
        /// only Home and logout surround the modules.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public eMenu getMenuClient()
        {
            try
            {
                ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
                if (oSession1 == null)
                {
                    throw new Exception("SessionFailed");
                }
                eMenu objMenu = new eMenu();

                // This client is created outside a using block, unlike in the other menu methods.
                wsMelleTia.wsMelleTiaSoapClient client = new wsMelleTia.wsMelleTiaSoapClient();
                DataTable dt = client.ConsultarMenusClientes(oSession1.cdgimnasio_MSW);
                string path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                objMenu.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + oSession1.URLImagen;
                objMenu.nameGym = oSession1.NombreGimnasio;
                objMenu.nameUser = oSession1.NombreUsuario;
                eMenuItem menuItemHome = new eMenuItem();
                menuItemHome.description = "Inicio";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios7-home-outline";
                menuItemHome.url = "location.href=\"" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/Principal.aspx?id=" + Convert.ToString(oSession1.cdgimnasio) + "\"";
                menuItemHome.childrens = new List<eMenuItem>();
                // Client rows come from ConsultarMenusClientes, keyed by the same cdgimnasio_MSW
                // as the employee menu.
                objMenu.menu = getMenuClient(0, dt, path, oSession1.cdgimnasio);
                objMenu.menu.Insert(0, menuItemHome);
                menuItemHome = new eMenuItem();
                menuItemHome.description = "Salir";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios7-close-empty";
                menuItemHome.url = "llamarServidor(\"CerrarSession\");";
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu.Add(menuItemHome);
                return objMenu;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Works like the employee builder but without the Seleccion=1 condition, so every row
        /// under idFather is included.
        /// </summary>
        private List<eMenuItem> getMenuClient(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            try
            {
                List<eMenuItem> lstMenu = new List<eMenuItem>();
                string strFilter =  " intfkIdPadre=" + idFather;
                DataRow[] arrDts = dt.Select(strFilter);
                eMenuItem objMenu;

                foreach (DataRow drModulePadre in arrDts)
                {
                    objMenu = new eMenuItem();
                    objMenu.description = drModulePadre["NombreMenu"].ToString();
                    objMenu.id = Convert.ToInt32(drModulePadre["intpkIdModulo"].ToString());
                    objMenu.rootId = Convert.ToInt32(drModulePadre["intfkIdPadre"].ToString());
                    objMenu.urlIcon = drModulePadre["ClaseCss"].ToString();
                    // Module urls are wrapped in location.href script text and carry no id query
                    // parameter, unlike the Home entry.
                    objMenu.url = "location.href=\"" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drModulePadre["NombreFormulario"].ToString() + "\"";
                    objMenu.childrens = getMenuClient(Convert.ToInt32(objMenu.id), dt, path, cdgimnasio);
                    lstMenu.Add(objMenu);
                }

                return lstMenu;
            }
            catch (Exception ex) { throw ex; }

        }

        /// <summary>
        /// Has no body. Because it is session-enabled, a request to it still loads the caller's
        /// session state.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void refreshSession()
        {

        }

        /// <summary>
        /// The session only gates access. The list returned is not filtered by gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getUserTypeHealthSectorEmployee()
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getUserTypeHealthSector();
        }

        private List<eGenericEntity> getUserTypeHealthSector()
        {
            List<eGenericEntity> lst = new List<eGenericEntity>();
            UserTypeHealthSectorBll objUserTypeBll = new UserTypeHealthSectorBll();
            lst = objUserTypeBll.get();
            return lst;
        }

        /// <summary>
        /// Returns city areas for a city and department within the employee's gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getCityAreaByCityDepartamentEmployee(Int32 cityID, Int32 departamentID)
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            // The helper takes the gym id between the city and department ids, so the argument
            // order differs from this method's own.
            return getCityAreaByCityDepartament(cityID, oSession1.cdgimnasio, departamentID);
        }

        private List<eGenericEntity> getCityAreaByCityDepartament(int cityID, Int32 cdgimnasio, Int32 departamentID)
        {
            CityAreaBll objCityArea = new CityAreaBll();
            List<eGenericEntity> lstBase = new List<eGenericEntity>();
            lstBase = objCityArea.getByCityDepartament(cityID, cdgimnasio, departamentID);
            return lstBase;
        }

        /// <summary>
        /// Returns residence area types; as with the user types, the session only gates the call.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getTypeResidenceAreaEmployee()
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getTypeResidenceArea();
        }

        private List<eGenericEntity> getTypeResidenceArea()
        {
            TypeResidenceAreaBll objTypeResidenceAreaBLL = new TypeResidenceAreaBll();
            List<eGenericEntity> lstBase = new List<eGenericEntity>();
            lstBase = objTypeResidenceAreaBLL.get();
            return lstBase;
        }

        /// <summary>
        /// Returns the payment gateway settings of the employee's gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public PaymentGateway getPaymentGatewayEmployed()
        {
            ObjSession oSession1 = new ObjSession();
            oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getPaymentGatewayEmployed(oSession1.cdgimnasio);
        }

        private PaymentGateway getPaymentGatewayEmployed(int cdgimnasio)
        {
            // The gateway is resolved by the Funciones helper from the gym id alone.
            Funciones objFunciones = new Funciones();
            return objFunciones.getPaymenGatewayCodeByGym(cdgimnasio);
        }

        /// <summary>
        /// Answers whether a session exists for the given user type without throwing. Only
        /// "Empleado" and "Cliente" can return true. Any other value, including "Admin" or null,
        /// returns false.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public Boolean ValidateSession(string userType)
        {
            ObjSession oSessionEmp1 = new ObjSession();
            ObjSession oSessionCli1 = new ObjSession();
            switch (userType)
            {
                case "Empleado":
                    oSessionEmp1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                    if (oSessionEmp1 == null)
                    {
                        return false;
                    }
                    return true;
                case "Cliente":
                    oSessionCli1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
                    if (oSessionCli1 == null)
                    {
                        return false;
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Tells whether the user should still be shown the current version's notices. A true
        /// response means a current version with a positive id exists and no view record is stored
        /// for this user and type. A user type other than "Empleado" or "Cliente" skips the session
        /// check and looks up an empty user id.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public responseVersionByUser ValidateVersion(string userType)
        {
            ObjSession oSessionEmp1 = new ObjSession();
            ObjSession oSessionCli1 = new ObjSession();
            VersionBll objVersionBLL = new VersionBll();
            VersionByUserBll objVersionByUserBLL = new VersionByUserBll();
            List<eVersion> lstBase = new List<eVersion>();
            Int32 versionID = 0;
            string userID = string.Empty;
            DataTable dtbResult = new DataTable();

            responseVersionByUser objResponse = new responseVersionByUser();
            switch (userType)
            {
                case "Empleado":
                    oSessionEmp1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                    if (oSessionEmp1 == null)
                    {
                        throw new Exception("DeadSession");
                    }
                    userID = oSessionEmp1.IdentificacionUsuario;
                    break;
                case "Cliente":
                    oSessionCli1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
                    if (oSessionCli1 == null)
                    {
                        throw new Exception("DeadSession");
                    }
                    userID = oSessionCli1.IdentificacionUsuario;
                    break;
            }
            // The first element of GetVersions is taken as the current version. GetActualVersion
            // below makes the same choice, so both agree on which version is meant.
            lstBase = objVersionBLL.GetVersions();
            if (lstBase != null && lstBase.Count > 0)
            {
                versionID = lstBase[0].id;
                if (versionID > 0)
                {
                    // Any row here means the user has already seen this version. After
                    // SaveRegisterVersionByUser stores a view, this lookup finds it and the
                    // response turns false.
                    dtbResult = objVersionByUserBLL.GetSpecificRecord(versionID, userID, userType);
                    if (dtbResult != null && dtbResult.Rows.Count > 0)
                    {
                        objResponse.response = false;
                        objResponse.userType = userType;
                        objResponse.versionId = versionID;
                    }
                    else
                    {
                        objResponse.response = true;
                        objResponse.userType = userType;
                        objResponse.versionId = versionID;
                    }
                }
                else
                {
                    // A version id of 0 or less is treated as no version, and the response is
                    // false.
                    objResponse.response = false;
                    objResponse.userType = userType;
                    objResponse.versionId = versionID;
                }
            }
            else
            {
                // With no versions at all, versionId stays 0 in the response.
                objResponse.response = false;
                objResponse.userType = userType;
                objResponse.versionId = versionID;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns the notices of one version for a user type, or null when there are none. A null
        /// or empty userType skips every lookup and also returns null.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eNoveltyByVersion> GetNovelties(string userType, Int32 versionId)
        {
            ObjSession oSessionEmp1 = new ObjSession();
            ObjSession oSessionCli1 = new ObjSession();
            ObjSession oSessionAdmin = new ObjSession();
            List<eNoveltyByVersion> lstBase = new List<eNoveltyByVersion>();
            NoveltyByVersionBll objNoveltyByVersionBLL = new NoveltyByVersionBll();
            VersionBll objVersionBLL = new VersionBll();
            eVersion objVersion = new eVersion();
            if (!string.IsNullOrEmpty(userType))
            {
                switch (userType)
                {
                    case "Empleado":
                        oSessionEmp1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                        if (oSessionEmp1 == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        break;
                    case "Cliente":
                        oSessionCli1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
                        if (oSessionCli1 == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        break;
                    case "Admin":
                        oSessionAdmin = (ObjSession)(HttpContext.Current.Session["Admin"]);
                        if (oSessionAdmin == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        // Admin callers are given the employee notices, because the lookup below
                        // uses the rewritten type. Unknown types pass through without any session
                        // check.
                        userType = "Empleado";
                        break;
                }
                // Notices are only read when the version id exists. Otherwise the list stays empty
                // and the method returns null.
                objVersion = objVersionBLL.GetSpecificVersion(versionId);
                if (objVersion != null)
                {
                    lstBase = objNoveltyByVersionBLL.GetNoveltiesByVersion(versionId, userType);
                }
            }
            // An empty result is turned into null, so callers must handle null rather than an
            // empty array.
            if (lstBase != null && lstBase.Count > 0)
            {
                return lstBase;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stores that the user has seen a version, stamped with the server's local DateTime.Now.
        /// The return value is the Insert result. A null or empty userType returns false without
        /// writing. Any other unknown type still inserts a row with an empty user id.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public Boolean SaveRegisterVersionByUser(string userType, Int32 versionId)
        {
            string userID = string.Empty;
            ObjSession oSessionEmp1 = new ObjSession();
            ObjSession oSessionCli1 = new ObjSession();
            VersionByUserBll objVersionByUserBLL = new VersionByUserBll();
            eVersionByUser objVersionByUser = new eVersionByUser();
            if (!string.IsNullOrEmpty(userType))
            {
                switch (userType)
                {
                    case "Empleado":
                        oSessionEmp1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                        if (oSessionEmp1 == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        userID = oSessionEmp1.IdentificacionUsuario;
                        break;
                    case "Cliente":
                        oSessionCli1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
                        if (oSessionCli1 == null)
                        {
                            throw new Exception("DeadSession");
                        }
                        userID = oSessionCli1.IdentificacionUsuario;
                        break;
                }
                objVersionByUser.dateOfView = DateTime.Now;
                objVersionByUser.userId = userID;
                objVersionByUser.userType = userType;
                objVersionByUser.versionId = versionId;
                return objVersionByUserBLL.Insert(objVersionByUser);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Needs no session. It returns the first entry from GetVersions, or null when the list is
        /// empty or null.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public eVersion GetActualVersion()
        {
            VersionBll objVersionBLL = new VersionBll();
            List<eVersion> lstBase = new List<eVersion>();
            eVersion objVersion = new eVersion();
            lstBase = objVersionBLL.GetVersions();
            if (lstBase != null && lstBase.Count > 0)
            {
                return lstBase[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Like getMenuEmployee, but it also sends the full user name and the photo. Its modules
        /// are filtered by the session's form permissions in getMenuEmployee2. The middle entry
        /// reads "Cambiar de Sede".
        /// </summary>
        [WebMethod(EnableSession = true)]
        public eMenu getMenuEmployee2()
        {
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            eMenu objMenu = new eMenu();
            using (wsMelleTia.wsMelleTiaSoapClient client = new wsMelleTia.wsMelleTiaSoapClient())
            {
                DataTable dt = client.ConsultarMenusEmpleados(oSession1.cdgimnasio_MSW);
                string path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                objMenu.idBranch = oSession1.IdSucursal;
                objMenu.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + oSession1.URLImagen;
                objMenu.nameBranch = oSession1.NombreSucursal;
                objMenu.nameGym = oSession1.NombreGimnasio;
                objMenu.nameUser = oSession1.NombreUsuario;
                objMenu.nameUserComp = oSession1.NombreUsuario + " " + oSession1.ApellidoUsuario;
                EmpleadosBll objEmpleadosBLL = new EmpleadosBll(oSession1.cdgimnasio);
                gim_empleados objEmpleados = new gim_empleados();
                string strUrlImage = "";
                // If no employee or no photo is found, imageUser stays an empty string rather than
                // null.
                objEmpleados = objEmpleadosBLL.GetEmpleadoByIdentificacion(oSession1.IdentificacionUsuario, oSession1.cdgimnasio);
                if (objEmpleados != null)
                {
                    if (objEmpleados.emp_foto != null)
                    {
                        // The bytes are base64 encoded into a data URI that is always labeled
                        // image/png, whatever format was stored.
                        strUrlImage = "data:image/png;base64," + Convert.ToBase64String(objEmpleados.emp_foto.ToArray());
                    }
                }

                objMenu.imageUser = strUrlImage;

                eMenuItem menuItemHome = new eMenuItem();
                menuItemHome.description = "Inicio";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios-home-outline";
                menuItemHome.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx?id=" + Convert.ToString(oSession1.cdgimnasio);
                menuItemHome.childrens = new List<eMenuItem>();
                // The root call reads the same session again inside the recursion to find the
                // permission table.
                objMenu.menu = getMenuEmployee2(0, dt, path, oSession1.cdgimnasio);
                objMenu.menu.Insert(0, menuItemHome);
                menuItemHome = new eMenuItem();
                menuItemHome.description = "Cambiar de Sede";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-arrow-swap";
                menuItemHome.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Empleado/Principal/Default.aspx?id=" + Convert.ToString(oSession1.cdgimnasio);
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu.Add(menuItemHome);
                menuItemHome = new eMenuItem();
                menuItemHome.description = "Salir";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios-close-empty";
                menuItemHome.url = "llamarServidor(\"CerrarSession\");";
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu.Add(menuItemHome);
                return objMenu;
            }
        }

        /// <summary>
        /// Builds the permission-filtered employee tree. A module with a form is kept only if the
        /// first permission row whose strNombreFormulario contains that form's file name has
        /// bitIngresar true. The session must hold an employee whose dtFormPermisos has at least
        /// one table. Otherwise the lookups below throw and the exception is rethrown. Icons come
        /// from the ClaseCssfa column.
        /// </summary>
        private List<eMenuItem> getMenuEmployee2(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            try
            {
                ObjSession oSessionEmp1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);

                DataTable dtbDatosDataTable = new DataTable();
                DataSet ds = new DataSet();
                // The permission table is read from the session on every recursive call. The
                // DataSet is the one held in session state.
                ds = oSessionEmp1.dtFormPermisos;
                dtbDatosDataTable = ds.Tables[0];

                List<eMenuItem> lstMenu = new List<eMenuItem>();
                string strFilter = "Seleccion=1 AND intfkIdPadre=" + idFather;
                DataRow[] arrDts = dt.Select(strFilter);
                eMenuItem objMenu;

                foreach (DataRow drModulePadre in arrDts)
                {
                    objMenu = new eMenuItem();
                    objMenu.description = drModulePadre["NombreMenu"].ToString();
                    objMenu.id = Convert.ToInt32(drModulePadre["intpkIdModulo"].ToString());
                    objMenu.rootId = Convert.ToInt32(drModulePadre["intfkIdPadre"].ToString());
                    objMenu.urlIcon = drModulePadre["ClaseCssfa"].ToString();
                    objMenu.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drModulePadre["NombreFormulario"].ToString() + "?id=" + cdgimnasio;
                    // Children are built before this item is judged. An item without a form can
                    // then be kept or dropped by how many of its children survived their own
                    // checks.
                    objMenu.childrens = getMenuEmployee2(Convert.ToInt32(objMenu.id), dt, path, cdgimnasio);

                    // Takes the last path segment. For "/Empleado/Clientes/Listado.aspx" this
                    // gives "Listado.aspx". Split always returns at least one element, so an empty
                    // form name or one ending in "/" yields "" and falls to the children-only
                    // branch.
                    string[] arrString = drModulePadre["NombreFormulario"].ToString().Split(char.Parse("/"));
                    string strname = "";
                    if (arrString.Length > 0)
                        strname = arrString[arrString.Length - 1];
                    if (strname != "")
                    {
                        // The LIKE pattern with "*" on both sides matches the name anywhere in
                        // strNombreFormulario. The filter stays set on the session table's default
                        // view after the method returns.
                        dtbDatosDataTable.DefaultView.RowFilter = string.Format("strNombreFormulario like '*{0}*'", strname);
                        bool bitIngresar = false;
                        // When no permission row matches, the item is dropped even if it has
                        // visible children.
                        if (dtbDatosDataTable.DefaultView.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(dtbDatosDataTable.DefaultView[0]["bitIngresar"].ToString()))
                                bitIngresar = Convert.ToBoolean(dtbDatosDataTable.DefaultView[0]["bitIngresar"].ToString());
                            if (bitIngresar)
                                lstMenu.Add(objMenu);
                        }

                    }
                    else
                    {
                        // si la opcion no tiene url solo se debe mostrar el menú si tiene sub menus
                        if (objMenu.childrens.Count > 0)
                            lstMenu.Add(objMenu);
                    }
                }
                return lstMenu;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Like getMenuClient, but it adds the branch name, the full user name and an image address
        /// from the client business layer. Its Home and module urls are plain addresses ending in
        /// ?id= and the gym id rather than location.href script text.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public eMenu getMenuClient2()
        {
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }
            eMenu objMenu = new eMenu();

            using (wsMelleTia.wsMelleTiaSoapClient client = new wsMelleTia.wsMelleTiaSoapClient())
            {
                DataTable dt = client.ConsultarMenusClientes(oSession1.cdgimnasio_MSW);
                string path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                objMenu.image = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/images/Gimnasios/" + oSession1.URLImagen;
                objMenu.nameBranch = oSession1.NombreSucursal;
                objMenu.nameGym = oSession1.NombreGimnasio;
                objMenu.nameUser = oSession1.NombreUsuario;
                objMenu.nameUserComp = oSession1.NombreUsuario + " " + oSession1.ApellidoUsuario;
                ClientesBll objClientesBLL = new ClientesBll(oSession1.cdgimnasio);
                // The image address comes back as a string from the business layer and is passed
                // through unchanged.
                string strUrlImage = objClientesBLL.getUrlImageClient(oSession1.IdentificacionUsuario, oSession1.cdgimnasio);
                objMenu.imageUser = strUrlImage;
                eMenuItem menuItemHome = new eMenuItem();
                menuItemHome.description = "Inicio";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios7-home-outline";
                menuItemHome.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "/Cliente/Principal/Principal.aspx?id=" + Convert.ToString(oSession1.cdgimnasio);
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu = getMenuClient2(0, dt, path, oSession1.cdgimnasio);
                objMenu.menu.Insert(0, menuItemHome);
                menuItemHome = new eMenuItem();
                menuItemHome.description = "Salir";
                menuItemHome.id = 0;
                menuItemHome.rootId = 0;
                menuItemHome.urlIcon = "ion-ios7-close-empty";
                menuItemHome.url = "llamarServidor(\"CerrarSession\");";
                menuItemHome.childrens = new List<eMenuItem>();
                objMenu.menu.Add(menuItemHome);
                return objMenu;
            }
        }

        /// <summary>
        /// Keeps every row under idFather, like getMenuClient, but takes icons from ClaseCssfa and
        /// appends ?id=cdgimnasio to each form url.
        /// </summary>
        private List<eMenuItem> getMenuClient2(int idFather, DataTable dt, string path, int cdgimnasio)
        {
            List<eMenuItem> lstMenu = new List<eMenuItem>();
            string strFilter = " intfkIdPadre=" + idFather;
            DataRow[] arrDts = dt.Select(strFilter);
            eMenuItem objMenu;

            foreach (DataRow drModulePadre in arrDts)
            {
                objMenu = new eMenuItem();
                objMenu.description = drModulePadre["NombreMenu"].ToString();
                objMenu.id = Convert.ToInt32(drModulePadre["intpkIdModulo"].ToString());
                objMenu.rootId = Convert.ToInt32(drModulePadre["intfkIdPadre"].ToString());
                objMenu.urlIcon = drModulePadre["ClaseCssfa"].ToString();
                objMenu.url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + drModulePadre["NombreFormulario"].ToString() + "?id=" + cdgimnasio;
                objMenu.childrens = getMenuClient2(Convert.ToInt32(objMenu.id), dt, path, cdgimnasio);
                lstMenu.Add(objMenu);
            }
            return lstMenu;
        }

        /// <summary>
        /// Returns the branches of one company, identified by businessName, within the employee's
        /// gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getBranchsByBusinessNameEmployed(string businessName)
        {
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }
            return getBranchsByBusinessName(oSession1.cdgimnasio, businessName);
        }

        private List<eGenericEntity> getBranchsByBusinessName(int cdgimnasio, string businessName)
        {
            List<eGenericEntity> lst = new List<eGenericEntity>();
            SucursalesBll objSucursalesBLL = new SucursalesBll(cdgimnasio);
            lst = objSucursalesBLL.getBranchsByGymBusinessName(cdgimnasio, businessName);
            return lst;
        }

        /// <summary>
        /// Returns the companies of the employee's gym, which can then be passed to the branch
        /// lookup above.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getBusinessNameEmployed()
        {
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getBusinessName(oSession1.cdgimnasio);
        }

        private List<eGenericEntity> getBusinessName(int cdgimnasio)
        {
            EmpresasBll objEmpresaBLL = new EmpresasBll(cdgimnasio);
            List<eGenericEntity> lstBase = new List<eGenericEntity>();
            lstBase = objEmpresaBLL.getBusiness(cdgimnasio);
            return lstBase;
        }

        /// <summary>
        /// Returns the plans of the employee's gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getPlanEmployed()
        {
            ObjSession oSession1 = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (oSession1 == null)
            {
                throw new Exception("SessionFailed");
            }

            return getPlan(oSession1.cdgimnasio);
        }

        private List<eGenericEntity> getPlan(int cdgimnasio)
        {
            PlanesBll objPlanesBLL = new PlanesBll(cdgimnasio);
            List<eGenericEntity> lstBase = new List<eGenericEntity>();
            lstBase = objPlanesBLL.getPlan(cdgimnasio);
            return lstBase;
        }

        /// <summary>
        /// In the admin methods the gym id comes from the caller's argument. The Admin session only
        /// gates access and supplies no gym.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getListPaymentGatewayAdmin(int cdgimnasio)
        {
            ObjSession oSessionAdmin = (ObjSession)(HttpContext.Current.Session["Admin"]);
            if (oSessionAdmin == null)
            {
                throw new Exception("SessionFailed");
            }

            return getListPaymentGateway(cdgimnasio);
        }

        private List<eGenericEntity> getListPaymentGateway(int cdgimnasio)
        {
            // The gym id only configures the business object. getListPaymentGateway itself takes
            // no gym argument.
            PaymentGatewayBll objPaymentGatewayBLL = new PaymentGatewayBll(cdgimnasio);
            List<eGenericEntity> lstBase = new List<eGenericEntity>();
            lstBase = objPaymentGatewayBLL.getListPaymentGateway();
            return lstBase;
        }

        /// <summary>
        /// Returns master branch records for the gym named by the argument.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eMasterBranch> getMasterBranchsAdmin(int gymID)
        {
            ObjSession oSessionAdmin = (ObjSession)(HttpContext.Current.Session["Admin"]);
            if (oSessionAdmin == null)
            {
                throw new Exception("SessionFailed");
            }

            return getMasterBranchs(gymID);
        }

        private List<eMasterBranch> getMasterBranchs(int cdgimnasio)
        {
            SucursalesBll objSucursalesBLL = new SucursalesBll(cdgimnasio);
            return objSucursalesBLL.getMasterBranchs(cdgimnasio);
        }

        /// <summary>
        /// Returns the web codes listed by DianBll for the gym named by the argument.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGenericEntity> getDIANWebCodeAdmin(int gymID)
        {
            ObjSession oSessionAdmin = (ObjSession)(HttpContext.Current.Session["Admin"]);
            if (oSessionAdmin == null)
            {
                throw new Exception("SessionFailed");
            }

            return getDIANWebCode(gymID);
        }

        private List<eGenericEntity> getDIANWebCode(int cdgimnasio)
        {
            DianBll objDianBLL = new DianBll(cdgimnasio);
            return objDianBLL.getListDianWeb(cdgimnasio);
        }

        /// <summary>
        /// Lists every gym and takes no gym argument. Its helper is static because it reads no
        /// instance or request state.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eGym> getGymsAdmin()
        {
            ObjSession oSessionAdmin = new ObjSession();
            oSessionAdmin = (ObjSession)(HttpContext.Current.Session["Admin"]);
            if (oSessionAdmin == null)
                throw new Exception("SessionFailed");

            return getListGyms();
        }

        private static List<eGym> getListGyms()
        {
            CompanyBll objCompanyBLL = new CompanyBll();
            return objCompanyBLL.getGyms();
        }

        /// <summary>
        /// Returns the employee list of the gym named by the argument.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<eEmployee> getEmployeesAdmin(int gymID)
        {
            ObjSession oSessionAdmin = (ObjSession)(HttpContext.Current.Session["Admin"]);
            if (oSessionAdmin == null)
            {
                throw new Exception("SessionFailed");
            }

            return getListEmployee(gymID);
        }

        private List<eEmployee> getListEmployee(int cdgimnasio)
        {
            EmpleadosBll objEmployeeBLL = new EmpleadosBll(cdgimnasio);
            return objEmployeeBLL.getListEmployee(cdgimnasio);
        }
    }
}
