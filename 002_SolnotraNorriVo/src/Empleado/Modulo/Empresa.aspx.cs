/*
 * Serves static page methods that an employee's page calls to list, read, create and update
 * company records for the gym in the employee's session. Each page method reads the "Empleado"
 * session object, throws when it is missing, and takes the gym id and branch from it before
 * calling EmpresasBll or CiudadesBll. The save paths work as an upsert keyed on NIT and gym: an
 * existing record is edited, otherwise a new one is inserted. GuardarActualizar maps the
 * JSON-bound EmpresasEntidad onto a gim_empresas row, decodes the logo from text, and lets
 * updateSave pick insert or update. The read paths return table rows, a single record, or the logo
 * as base64 text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Data;
using System.Data.Linq;
using System.Net.NetworkInformation;
using ClosedXML;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empresa : System.Web.UI.Page
    {
        /// <summary>
        /// Flat data object bound from and to JSON; the text fields carry display values, and the
        /// numeric department and city fields carry codes.
        /// </summary>
        public class EmpresasEntidad
        {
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
            public string gim_logo { get; set; }
            public string departamento { get; set; }
            public string ciudad { get; set; }
            /// <summary>
            /// These codes are what GuardarActualizar stores, while departamento and ciudad above
            /// only hold the names that WM_ConsultaPrincipal reads from the table query.
            /// </summary>
            public int gim_departamento { get; set; }
            public int gim_ciudad { get; set; }
            public string gim_sucursal { get; set; }
            public string gim_razon_social { get; set; }
            public string gim_ban_codsuper { get; set; }
            public string gim_codredeban { get; set; }

            /// <summary>
            /// Chooses the branch in GuardarActualizar: true inserts a new record and false updates
            /// an existing one.
            /// </summary>
            public bool updateSave { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // When no valid session exists the page stops here, before the session object is
                // read.
                if (!RegistrarSesion.ValidarSiHaySesion()) { return; }

                ObjSession ses = new ObjSession();
                ses = (ObjSession)Session["Empleado"];

            }
            catch (Exception ex)
            {


                throw ex;
            }
        }
        [WebMethod]
        public static List<EmpresasEntidad> WM_ConsultaPrincipal()
        {
            //Apertura
            ObjSession ses = new ObjSession();
            // The cast yields null when no employee is logged in; the exception message below then
            // reaches the caller as the error text.
            ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("SesionMuerta");

            EmpresasBll Empresas = new EmpresasBll(ses.cdgimnasio);
            List<EmpresasEntidad> ListaResultado = new List<EmpresasEntidad>();
            // defino la consulta 
            DataTable dtbl_resultado = new DataTable();
            // Runs the stored query in its "PARATABLA" mode for this gym; the column names read in
            // the loop below must match what it returns.
            dtbl_resultado = Empresas.ConsultadeTablaSp("PARATABLA", ses.cdgimnasio);
            dtbl_resultado.TableName = "tblResultado";
            // recorro la consulta

            if (dtbl_resultado.Rows.Count > 0)
            {
                // Each row becomes one entity. A database null comes out as an empty string
                // through ToString, but a missing column throws.
                for (int i = 0; i < dtbl_resultado.Rows.Count; i++)
                {
                    EmpresasEntidad Empresa = new EmpresasEntidad();
                    Empresa.ciudad = dtbl_resultado.Rows[i]["CIUDAD"].ToString();
                    Empresa.gim_nit = dtbl_resultado.Rows[i]["NIT"].ToString();
                    Empresa.gim_razon_social = dtbl_resultado.Rows[i]["RAZON_SOCIAL"].ToString();
                    Empresa.gim_represen = dtbl_resultado.Rows[i]["CIUDAD"].ToString();
                    Empresa.gim_nombre_gimnasio = dtbl_resultado.Rows[i]["NOMBRE"].ToString();
                    Empresa.departamento = dtbl_resultado.Rows[i]["DEPARTAMENTO"].ToString();
                    Empresa.gim_direccion = dtbl_resultado.Rows[i]["DIRECCION"].ToString();
                    Empresa.gim_telefono = dtbl_resultado.Rows[i]["TELEFONOS"].ToString();
                    Empresa.gim_ban_codsuper = dtbl_resultado.Rows[i]["COD_BANCO"].ToString();
                    Empresa.gim_codredeban = dtbl_resultado.Rows[i]["COD_REDEBAN"].ToString();
                    ListaResultado.Add(Empresa);
                }
            }
            // With no rows the result is an empty list, not null, which differs from what Detalle
            // does.
            return ListaResultado;
        }

        [WebMethod]
        public static void saveNewEnterprise(eEnterprise enterprise)
        {
            try
            {
                ObjSession ses = new ObjSession();
                ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (ses == null)
                    throw new Exception("SessionFailed");

                // Branch and gym always come from the session, so any values the client sent in
                // these fields are overwritten.
                enterprise.branchID = ses.IdSucursal;
                enterprise.cdgimnasio = ses.cdgimnasio;

                saveEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upsert by NIT and gym: the lookup decides whether the record goes to the edit path or to
        /// a fresh insert. So a "new" company whose NIT already exists for the gym is updated
        /// rather than duplicated.
        /// </summary>
        private static void saveEnterprise(eEnterprise enterprise)
        {
            try
            {
                EmpresasBll bll = new EmpresasBll();

                // A null result means no company with this NIT exists for the gym yet.
                eEnterprise e = bll.geteEnterprise(enterprise.nit, enterprise.cdgimnasio);
                if (e != null)
                    editEnterprise(enterprise);
                else
                    bll.saveEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod]
        public static eDataEnterprise getDataEnterprise()
        {
            try
            {
                ObjSession ses = new ObjSession();
                ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (ses == null)
                    throw new Exception("SessionFailed");

                // The gym id comes only from the session, so a caller can read data for its own
                // gym only.
                return getDataEnterprise(ses.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static eDataEnterprise getDataEnterprise(int gymID)
        {
            try
            {
                EmpresasBll bll = new EmpresasBll();
                return bll.getDataEnterprise(gymID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        [WebMethod] //buscar
        public static List<gim_ciudades> ConsultaCiudadList(string cod)//define la ciudad de el departamento seleccionado
        {
            //Apertura
            ObjSession ses = new ObjSession();
            ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("SesionMuerta");

            CiudadesBll ciudades = new CiudadesBll(ses.cdgimnasio);

            List<gim_ciudades> ciudad = new List<gim_ciudades>();

            // Convert.ToInt32 throws FormatException for non-numeric text and turns a null code
            // into 0, so the department code must be numeric text.
            ciudad = ciudades.listaCiudadesByDepartmentGym(ses.cdgimnasio, Convert.ToInt32(cod));
            return ciudad;
        }

        [WebMethod] //buscar
        public static eEnterprise getDetailEnterprise(string nit)
        {
            try
            {
                ObjSession ses = new ObjSession();
                ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (ses == null)
                    throw new Exception("SessionFailed");

                // The NIT is scoped to the session's gym, so the same NIT under another gym is not
                // found here.
                return getDetailEnterprise(nit, ses.cdgimnasio);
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
                EmpresasBll bll = new EmpresasBll();
                return bll.geteEnterprise(nit, cdgimnasio);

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
                ObjSession ses = new ObjSession();
                ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (ses == null)
                    throw new Exception("SessionFailed");

                // As in saveNewEnterprise, the session sets branch and gym before the edit, so the
                // client cannot redirect the update to another gym.
                enterprise.branchID = ses.IdSucursal;
                enterprise.cdgimnasio = ses.cdgimnasio;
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
                EmpresasBll bll = new EmpresasBll();
                bll.editEnterprise(enterprise);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Drops the first 22 characters of the text and decodes the rest as base64. For example, a
        /// 30-character input decodes only its last 8 characters.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            try
            {
                // Text shorter than 22 characters, a null input or invalid base64 all raise an
                // exception here, which the catch below turns into a null result.
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);

                return imageBytes;
            }
            catch (Exception)
            {
                // A null result lets the caller store no logo instead of failing the whole save.
                return null;
            }
        }

        [WebMethod]
        public static List<gim_empresas> Detalle(string NIT)
        {
            //Apertura
            ObjSession ses = new ObjSession();
            ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("SesionMuerta");

            EmpresasBll Empresas = new EmpresasBll(ses.cdgimnasio);

            List<gim_empresas> emp = new List<gim_empresas>();

            emp = Empresas.ListsRazonSocialNit(ses.cdgimnasio, NIT);
            // No matching record returns null instead of an empty list, so the client must check
            // for null.
            if (emp.Count == 0)
            {
                emp = null;
            }
            return emp;
        }

        [WebMethod]
        public static string PhotoEmpresa(string NIT)
        {
            //Apertura
            ObjSession ses = new ObjSession();
            ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("SesionMuerta");

            EmpresasBll Empresas = new EmpresasBll(ses.cdgimnasio);

            gim_empresas emp = new gim_empresas();

            // Looks up one record by gym and NIT; the photo stays an empty string when the record
            // or its logo is missing.
            emp = Empresas.ConsultadeRazonSocial(ses.cdgimnasio, NIT);
            string photo = "";
            if (emp != null)
            {
                if (emp.gim_logo != null)
                {
                    // The bytes are returned as plain base64 without any prefix. Text sent back to
                    // Base64ToImage would therefore lose its first 22 characters.
                    byte[] b = emp.gim_logo.ToArray();
                    photo = Convert.ToBase64String(b);
                }
            }
            return photo;
        }
        //guardar o actualizar
        public static bool GuardarActualizar(EmpresasEntidad jsonClase)
        {
            // The flag is read first so that the same mapped record can go to either the insert or
            // the update call below.
            bool guardarActualizar = jsonClase.updateSave;
            //Apertura
            ObjSession ses = new ObjSession();
            ses = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ses == null)
                throw new Exception("DeadSession");

            EmpresasBll Empresas = new EmpresasBll(ses.cdgimnasio);

            gim_empresas emp = new gim_empresas();

            emp.cdgimnasio = ses.cdgimnasio;
            emp.gim_nit = jsonClase.gim_nit;
            // When decoding fails, the logo is set from a null byte array.
            emp.gim_logo = (Binary)Base64ToImage(jsonClase.gim_logo);
            // Every save marks the record for replication, setting all replica bits to '1' and the
            // modified flag to true, whether the record is inserted or updated.
            emp.bits_replica = "111111111111111111111111111111";
            emp.bool_modificado_replica = true;
            emp.gim_ban_codsuper = jsonClase.gim_ban_codsuper;
            emp.gim_celular = jsonClase.gim_celular;
            emp.gim_ciudad = jsonClase.gim_ciudad;
            // The redeban code is always stored empty; the value sent in jsonClase.gim_codredeban
            // is not used.
            emp.gim_codredeban = "";
            emp.gim_departamento = jsonClase.gim_departamento;
            emp.gim_direccion = jsonClase.gim_direccion;
            emp.gim_fax = jsonClase.gim_fax;
            emp.gim_mail = jsonClase.gim_mail;
            emp.gim_modificado = true;
            emp.gim_nombre_gimnasio = jsonClase.gim_nombre_gimnasio;
            emp.gim_razon_social = jsonClase.gim_razon_social;
            emp.gim_represen = jsonClase.gim_represen;
            // The branch comes from the session, not from the gim_sucursal value the client sent.
            emp.gim_sucursal = ses.IdSucursal;
            emp.gim_telefono = jsonClase.gim_telefono;
            emp.gim_telefono2 = jsonClase.gim_telefono2;
            emp.gim_web = jsonClase.gim_web;
            // The fields from here down have no counterpart in EmpresasEntidad, so they get fixed
            // empty or zero values on both the insert and the update path.
            emp.gim_UsuarioFTP = "";
            emp.gim_tiq_cortesia = 0;
            emp.gim_strnulius = null;
            emp.gim_smtp = "";
            emp.gim_servidorFTP = "";
            emp.gim_sede = 0;
            emp.gim_rutaXML = "";
            emp.gim_mensaje_mail = "";
            emp.gim_indVersXmlActual = 0;
            emp.gim_indVersActulizada = 0;
            emp.gim_firma_mail = "";
            emp.gim_fec_pro = "";
            emp.gim_dias_f = "0";
            emp.gim_dias_cortesia = 0;
            emp.gim_cupos_spinning = 0;
            emp.gim_con_mes = "0";
            emp.gim_con_act = 0;
            emp.gim_claveFTP = "";
            emp.gim_acmolius = "";
            // The result passes through unchanged: true when the business layer reports success
            // for the chosen operation, false otherwise.
            if (guardarActualizar)
            {
                if (Empresas.InsertarRazonSocial(emp))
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
                if (Empresas.ActualizarRazonSocial(emp))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }
    }
}
