/*
 * Backs the employee's company-information page with static page methods that client script calls
 * to list, show, save and edit company records and to list cities. Each page method first reads
 * the "Empleado" session through HttpContext.Current, throws when the session is missing, and
 * scopes its call to that session's cdgimnasio. The save paths also stamp the session's branch
 * onto the record. Two families sit side by side: one exchanges eEnterprise and eDataEnterprise
 * objects through EmpresasBll, and the other maps the nested Empresas class to and from
 * gim_empresas rows, with logos travelling as Base64 text. cargarListas builds department, bank
 * and representative lists as HTML option strings in public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data.SqlClient;


//Referencias
using Solnotra.NorriVo.AppCode;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Resources;
using NorriVo.Core.Entidades;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    public class Empleado_Informacion_Empresa : System.Web.UI.Page
    {
        //- EVENTOS DE LA PAGINA ------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Page_Load only checks the session; the data calls go through the page methods
                // below.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)Session["Empleado"];

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Static page methods have no page instance, so the session is read through
        /// HttpContext.Current. The exception text on a missing session, SessionFailed here,
        /// differs from the SesionMuerta and DeadSession used further down, which matters to any
        /// script that checks it.
        /// </summary>
        [WebMethod]
        public static eDataEnterprise getDataEnterprise()
        {
            try
            {
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obj_Session == null) throw new Exception("SessionFailed");
                return getDataEnterprise(obj_Session.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This private overload holds the EmpresasBll call, keyed by whatever cdgimnasio it is
        /// given.
        /// </summary>
        private static eDataEnterprise getDataEnterprise(int gymID)
        {
            try
            {
                EmpresasBll empresaBll = new EmpresasBll();
                return empresaBll.getDataEnterprise(gymID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static void saveNewEnterprise(eEnterprise enterprise)
        {
            try
            {
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obj_Session == null) throw new Exception("SessionFailed");

                // Branch and cdgimnasio are overwritten from the session, so any values the client
                // sent for them are discarded before the save.
                enterprise.branchID = obj_Session.IdSucursal;
                enterprise.cdgimnasio = obj_Session.cdgimnasio;
                saveEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void saveEnterprise(eEnterprise enterprise)
        {
            try
            {
                EmpresasBll enterpriseBll = new EmpresasBll();
                enterpriseBll.saveEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static void saveEditEnterprise(eEnterprise enterprise)
        {
            try
            {
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obj_Session == null) throw new Exception("SessionFailed");

                // The same session stamping as on insert applies, so the edit uses the session's
                // cdgimnasio and branch, not the client's.
                enterprise.branchID = obj_Session.IdSucursal;
                enterprise.cdgimnasio = obj_Session.cdgimnasio;
                editEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void editEnterprise(eEnterprise enterprise)
        {
            try
            {
                EmpresasBll enterpriseBll = new EmpresasBll();
                enterpriseBll.editEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static eEnterprise getDetailEnterprise(string nit)
        {
            try
            {
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obj_Session == null) throw new Exception("SessionFailed");
                // The NIT from the client is looked up only within the session's cdgimnasio.
                return getDetailEnterprise(nit, obj_Session.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static eEnterprise getDetailEnterprise(string nit, int cdgimnasio)
        {
            try
            {
                EmpresasBll empresaBll = new EmpresasBll();
                return empresaBll.geteEnterprise(nit, cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// These fields stay empty until cargarListas fills them with option markup.
        /// </summary>
        public string ListDepartamentos = "";
        public string ListEmpresa = "";
        public string ListBanco = "";
        public string ListRepresentante = "";

        /// <summary>
        /// Builds each list as raw option markup: first a selected placeholder with value 0, then
        /// one option per row with value and text HTML-encoded. ListEmpresa instead holds a single
        /// selected option whose value is cdgimnasio and whose text is the given name.
        /// </summary>
        public void cargarListas(int cdgimnasio, string nombre)
        {
            //Llenar Lista de Departamentos
            DepartamentosBll depa = new DepartamentosBll(cdgimnasio);
            List<gim_departamentos> listaDepa = new List<gim_departamentos>();
            listaDepa = depa.listaDepartamentos(cdgimnasio);
            ListDepartamentos = "<option value='0' selected='selected'>Seleccione</option>";
            foreach (gim_departamentos depart in listaDepa)
            {
                ListDepartamentos += "<option value='" + HttpUtility.HtmlEncode(depart.dep_codigo) + "'>" + HttpUtility.HtmlEncode(depart.dep_nombre) + "</option>";
            }
            ListEmpresa = "<option value='" + cdgimnasio.ToString() + "' selected='selected'>" + HttpUtility.HtmlEncode(nombre) + "</option>";

            //Llenar Lista de Bancos
            PEL_ListaBancosBll bancos = new PEL_ListaBancosBll(); //Instanciando el BLL.
            List<PEL_Lista_Bancos> listaBancos = new List<PEL_Lista_Bancos>(); //Instanciando Lista de Bancos.
            listaBancos = bancos.GetListaDeBancos(cdgimnasio); //Trayendo Lista de Bancos.
            ListBanco = "<option value='0' selected='selected'>Seleccione</option>";
            foreach (PEL_Lista_Bancos Banks in listaBancos)
            {
                ListBanco += "<option value='" + HttpUtility.HtmlEncode(Banks.lstb_CodigoBanco) + "'>" + HttpUtility.HtmlEncode(Banks.lstb_NombreBanco) + "</option>";
            }

            //Representantes
            EmpleadosBll empleados = new EmpleadosBll(cdgimnasio);
            List<gim_empleados> listaEmpleados = new List<gim_empleados>();
            listaEmpleados = empleados.GetEmployeesList(cdgimnasio);
            ListRepresentante = "<option value='0' selected='selected'>Seleccione</option>";
            foreach (gim_empleados propietarios in listaEmpleados)
            {
                // Joins the three name parts with spaces; a null part concatenates as empty, so a
                // missing second surname leaves a trailing space.
                string nombreApellido = propietarios.emp_nombre + " " + propietarios.emp_primer_apellido + " " + propietarios.emp_segundo_apellido;
                ListRepresentante += "<option value='" + HttpUtility.HtmlEncode(propietarios.emp_identifi) + "'>" + HttpUtility.HtmlEncode(nombreApellido) + "</option>";
            }

        }

        /// <summary>
        /// IndexOf gives -1 when there is no comma, so the +1 makes the whole string be decoded. A
        /// null input or invalid Base64 throws and the catch returns null, so callers get null for
        /// missing, empty and malformed logos alike.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {

                // Strips the data URL header, up to and including the first comma, before
                // decoding.
                base64String = base64String.Substring(base64String.IndexOf(',') + 1);
                byte[] bytes = Convert.FromBase64String(base64String);
                // An empty string (no logo sent) gives null, as before, not an empty image.
                return bytes.Length > 0 ? bytes : null;
            }
            catch
            {
                return null;
            }
        }



        #region Manejadores de Eventos

        //--------------------Busqueda de razon social----------------------
        [WebMethod]
        public static List<Empresas> WM_ConsultaPrincipal()
        {
            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj_Session == null) throw new Exception("SesionMuerta");

            EmpresasBll empresas = new EmpresasBll(obj_Session.cdgimnasio);
            List<Empresas> emp = new List<Empresas>();
            DataTable dt = new DataTable();

            //Data:PARATABLA
            dt = empresas.ConsultadeTablaSp("PARATABLA", obj_Session.cdgimnasio);
            dt.TableName = "tblResultado";

            // An empty result returns an empty list, not null, unlike Detalle.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Empleado_Informacion_Empresa.Empresas item = new Empresas();

                    item.ciudad = dt.Rows[i]["CIUDAD"].ToString();

                    item.gim_nit = dt.Rows[i]["NIT"].ToString();
                    item.gim_razon_social = dt.Rows[i]["RAZON_SOCIAL"].ToString();
                    item.gim_represen = dt.Rows[i]["CIUDAD"].ToString();
                    item.gim_nombre_gimnasio = dt.Rows[i]["NOMBRE"].ToString();
                    item.departamento = dt.Rows[i]["DEPARTAMENTO"].ToString();
                    item.gim_direccion = dt.Rows[i]["DIRECCION"].ToString();
                    item.gim_telefono = dt.Rows[i]["TELEFONOS"].ToString();
                    item.gim_ban_codsuper = dt.Rows[i]["COD_BANCO"].ToString();
                    item.gim_codredeban = dt.Rows[i]["COD_REDEBAN"].ToString();

                    emp.Add(item);
                }
            }
            return emp;
        }
        //--------------------Detalle de razon social----------------------
        [WebMethod]
        public static List<gim_empresas> Detalle(string NIT)
        {
            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj_Session == null) throw new Exception("SesionMuerta");

            EmpresasBll empresas = new EmpresasBll(obj_Session.cdgimnasio);
            List<gim_empresas> item = new List<gim_empresas>();
            item = empresas.ListsRazonSocialNit(obj_Session.cdgimnasio, NIT);

            // No match turns the empty list into null, so the caller receives null rather than an
            // empty array.
            if (item.Count==0)
            {
                item = null;
            }

            return item;
            

        }
        //------------------Foto empresa---------------------
        [WebMethod]
        public static string PhotoEmpresa(string NIT)
        {
            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj_Session == null) throw new Exception("SesionMuerta");

            EmpresasBll empresas = new EmpresasBll(obj_Session.cdgimnasio);
          
            gim_empresas item = new gim_empresas();
            item = empresas.ConsultadeRazonSocial(obj_Session.cdgimnasio, NIT);
            // The result is raw Base64 with no data URL header, or an empty string when no record
            // matches or the record has no logo; on the way in, Base64ToImage strips such a
            // header.
            string imagen = "";

            if (item != null)
            {
                if (item.gim_logo != null)
                {
                    byte[] imageBytes = item.gim_logo.ToArray();
                    imagen = Convert.ToBase64String(imageBytes);
                }
            }
            return imagen;
        }
        //-----------Guarda o actualiza la razon social----------
        [WebMethod]
        public static bool GuardarActualizar(Empresas jsonClase)
        {
            // updateSave true means insert and false means update; it picks the call at the end
            // and decides whether the stored record is read.
            bool variable = jsonClase.updateSave;

            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj_Session == null) throw new Exception("DeadSession");

            EmpresasBll empresas = new EmpresasBll(obj_Session.cdgimnasio);
            gim_empresas item = new gim_empresas();

            item.cdgimnasio = obj_Session.cdgimnasio;
            item.gim_nit = jsonClase.gim_nit;
            // Only an update reads the stored record; on insert, actual stays null, so the
            // defaults below apply.
            gim_empresas actual = variable ? null : empresas.ConsultadeRazonSocial(obj_Session.cdgimnasio, jsonClase.gim_nit);
            // A missing or unreadable logo arrives here as null; on update the stored logo is
            // kept.
            byte[] logo = Base64ToImage(jsonClase.gim_logo);
            // Update without a new logo: logo is null and actual is found, so the stored logo
            // stays. Insert without a logo: actual is null, so null is saved. Any decoded logo
            // replaces the stored one.
            if (logo != null || actual == null) item.gim_logo = logo;
            else item.gim_logo = actual.gim_logo;
            // Fields the form does not send get fixed empty or zero values below; on update they
            // are taken from the stored record instead.
            item.bits_replica = "111111111111111111111111111111";
            item.bool_modificado_replica = true;
            item.gim_ban_codsuper = jsonClase.gim_ban_codsuper;
            item.gim_celular = jsonClase.gim_celular;
            item.gim_ciudad = jsonClase.gim_ciudad;
            // The bank network code is taken from the client; when none is sent, an update keeps the
            // stored one and an insert leaves it blank.
            item.gim_codredeban = jsonClase.gim_codredeban ?? (actual != null ? actual.gim_codredeban : "");
            item.gim_departamento = jsonClase.gim_departamento;
            item.gim_direccion = jsonClase.gim_direccion; 
            item.gim_fax = jsonClase.gim_fax;
            item.gim_mail = jsonClase.gim_mail;
            item.gim_modificado = true;
            item.gim_nombre_gimnasio = jsonClase.gim_nombre_gimnasio;
            item.gim_razon_social = jsonClase.gim_razon_social;
            item.gim_represen = jsonClase.gim_represen;
            // The branch comes from the session, not from the posted data.
            item.gim_sucursal = obj_Session.IdSucursal;
            item.gim_telefono = jsonClase.gim_telefono;
            item.gim_telefono2 = jsonClase.gim_telefono2;
            item.gim_web = jsonClase.gim_web;
            item.gim_UsuarioFTP = "";
            item.gim_tiq_cortesia = 0;
            item.gim_strnulius = null;
            item.gim_smtp = "";
            item.gim_servidorFTP = "";
            item.gim_sede = 0;
            item.gim_rutaXML = "";
            item.gim_mensaje_mail = "";
            item.gim_indVersXmlActual = 0;
            item.gim_indVersActulizada = 0;
            item.gim_firma_mail = "";
            item.gim_fec_pro = "";
            item.gim_dias_f = "0";
            item.gim_dias_cortesia = 0;
            item.gim_cupos_spinning = 0;
            item.gim_con_mes = "0";
            item.gim_con_act = 0;
            item.gim_claveFTP = "";
            item.gim_acmolius = "";
            // If an update names a NIT with no stored record, actual is null, and
            // ActualizarRazonSocial receives the empty and zero defaults.
            if (actual != null)
            {
                item.gim_UsuarioFTP = actual.gim_UsuarioFTP;
                item.gim_tiq_cortesia = actual.gim_tiq_cortesia;
                item.gim_strnulius = actual.gim_strnulius;
                item.gim_smtp = actual.gim_smtp;
                item.gim_servidorFTP = actual.gim_servidorFTP;
                item.gim_sede = actual.gim_sede;
                item.gim_rutaXML = actual.gim_rutaXML;
                item.gim_mensaje_mail = actual.gim_mensaje_mail;
                item.gim_indVersXmlActual = actual.gim_indVersXmlActual;
                item.gim_indVersActulizada = actual.gim_indVersActulizada;
                item.gim_firma_mail = actual.gim_firma_mail;
                item.gim_fec_pro = actual.gim_fec_pro;
                item.gim_dias_f = actual.gim_dias_f;
                item.gim_dias_cortesia = actual.gim_dias_cortesia;
                item.gim_cupos_spinning = actual.gim_cupos_spinning;
                item.gim_con_mes = actual.gim_con_mes;
                item.gim_con_act = actual.gim_con_act;
                item.gim_claveFTP = actual.gim_claveFTP;
                item.gim_acmolius = actual.gim_acmolius;
            }

            // Insert and update each return the BLL's boolean result unchanged.
            if (variable)
            {
                if (empresas.InsertarRazonSocial(item))
                {               
                    return true;
                }
                else
                {                
                    return false;
                }
            }
            else
            {
                if (empresas.ActualizarRazonSocial(item))
                {               
                    return true;
                }
                else
                {
                   
                    return false;
                }
            }
        }
        //-----------Lista de ciudades----------
        [WebMethod]
        public static List<gim_ciudades> ConsultaCiudadList(string cod)
        {
            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (obj_Session == null) throw new Exception("SesionMuerta");

            CiudadesBll ciudad = new CiudadesBll(obj_Session.cdgimnasio);
            List<gim_ciudades> listaCiudad = new List<gim_ciudades>();
            // Convert.ToInt32 turns a null cod into 0 and throws FormatException on non-numeric
            // text, which reaches the caller as an error; the cities are then listed for that code
            // within the session's cdgimnasio.
            listaCiudad = ciudad.listaCiudadesByDepartmentGym(obj_Session.cdgimnasio, Convert.ToInt32(cod));

            return listaCiudad;

        }

        #endregion

        //------------------Clase-----------------------
        public class  Empresas
        {
            /// <summary>
            /// WM_ConsultaPrincipal fills this shape from the listing table, and GuardarActualizar
            /// reads it from the posted JSON.
            /// </summary>
            public string gim_nit { get; set; }
            public string gim_nombre_gimnasio { get; set; }
            public string gim_direccion { get; set; }
            public string gim_telefono { get; set; }
            public string gim_telefono2 { get; set; }
            public string gim_fax { get; set; }
            public string gim_celular { get; set; }
            public string gim_mail { get; set; }
            public string gim_web { get; set; }
            public string gim_represen { get; set; }
            /// <summary>
            /// Base64 text, optionally prefixed by a header up to a comma; Base64ToImage decodes it
            /// on save.
            /// </summary>
            public string gim_logo { get; set; }
            /// <summary>
            /// These are display names from the listing; saving uses the numeric gim_departamento
            /// and gim_ciudad instead.
            /// </summary>
            public string departamento { get; set; }
            public string ciudad { get; set; }
            public int gim_departamento { get; set; }
            public int gim_ciudad { get; set; }
            public string gim_sucursal { get; set; }
            public string gim_razon_social { get; set; }
            public string gim_ban_codsuper { get; set; }
            public string gim_codredeban { get; set; }
            /// <summary>
            /// In GuardarActualizar, true inserts and false updates.
            /// </summary>
            public bool updateSave { get; set; }
        }
    }
}
