/*
 * Code-behind for a page where an employee manages a gym's contracts. On first load it builds an
 * HTML option list of contract types. Static page methods called from the browser list contracts,
 * fetch one contract, its signature image and its questions, and save a contract with its
 * questions. Each page method reads the logged-in employee from the "Empleado" session entry and
 * uses its gym id to scope the ContratoBll calls; with no session it throws instead. Saving
 * decodes a Base64 signature, inserts or updates depending on whether the gym already has a
 * contract of that type, then writes the questionnaire through DetallePreguntas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using System.Web.Services;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using System.Data.Linq;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    /// <summary>
    /// Descripción breve de ContratoDatosNew
    /// </summary>
    public partial class ContratoDatosNew : System.Web.UI.Page
    {        
        /// <summary>
        /// HTML option markup for the contract-type select; it is filled only on the first load, so
        /// it stays empty on postbacks.
        /// </summary>
        public string ListTipocontrato = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a valid session nothing is built and the method just returns.
            if (!RegistrarSesion.ValidarSiHaySesion()) return;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                ContratoBll funcionesContrato = new ContratoBll(objSession.cdgimnasio);
                List<gim_tipo_contrato> tipo_contrato = new List<gim_tipo_contrato>();
                tipo_contrato = funcionesContrato.getTipoContratos(objSession.cdgimnasio);
                // The list starts with a selected placeholder whose value 0 means no choice. Type
                // 4 is skipped. Descriptions are HTML-encoded, while the numeric codes are
                // inserted as they are.
                ListTipocontrato = "<option value='0' selected='selected'>Seleccione</option>";
                foreach (var item in tipo_contrato)
                {
                    //No se cargan  los contratos recursivos que ya se mostraron.
                    if (item.gim_codigo_contrato != 4)
                        ListTipocontrato += "<option value='" + item.gim_codigo_contrato.ToString() + "'>" + HttpUtility.HtmlEncode(item.gim_descripcion) + "</option>";
                }
            }
        }

        [WebMethod]
        public static List<gim_contrato> WM_ConsultaPrincipal()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing session surfaces to the caller as an exception whose message is
            // "SesionMuerta".
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }
            ContratoBll funcionesContrato = new ContratoBll();
            List<gim_contrato> datos= new List<gim_contrato>();
            datos = funcionesContrato.GetAllsContratoByGymList(objSession.cdgimnasio);
            return datos;
        }

        /// <summary>
        /// Drops the first 22 characters, the prefix ahead of the Base64 payload, and decodes the
        /// rest. A null string, one shorter than 22 characters or invalid Base64 all end in the
        /// catch and return null.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {

            try
            {
                base64String = base64String.Remove(0, 22);
                // Convertir Base64 String to byte[]
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {
                return null;
            }
            
        }
        /// <summary>
        /// Shape of the JSON the client posts to GuardarActualizar. cuestionario and codigo carry
        /// parallel '|'-separated lists of question texts and question codes, and updateSave asks
        /// to overwrite an existing contract of the same type.
        /// </summary>
        public class DatoContrato
        {
            public int cont_codigo { get; set; }
            public string cont_texto { get; set; }
            public string cont_firma_responsable { get; set; }
            public bool updateSave { get; set; }
            public int int_fkTipoContrato { get; set; }
            public string cuestionario { get; set; }
            public string codigo { get; set; }
            
        }

        /// <summary>
        /// Splits the texts and codes on '|' and pairs them by position, sending each pair to
        /// UpdatePreguntas under the given contract code; an empty or null Pregunta writes nothing.
        /// </summary>
        private static void DetallePreguntas(int gymId, int cdcontrato, string codigo, string Pregunta)
        {
            ContratoBll funcionesContrato = new ContratoBll(gymId);
            if (!string.IsNullOrEmpty(Pregunta))
            {
                string[] lista = Pregunta.Split('|');
                string[] listacodigo = codigo.Split('|');
                if (lista.Length != 0)
                {
                    for (int i = 0; i < lista.Length; i++)
                    {                       
                        // Positions with an empty code are skipped; e.g. Pregunta "A|B" with
                        // codigo "5|" updates only question 5, giving it the text "A".
                        if (listacodigo[i].ToString() != "")
                        {
                            gim_preguntas objdatopregunta = new gim_preguntas();
                            objdatopregunta.cdgimnasio = gymId;
                            // A code of "0" maps to 0; any other value must parse as an int or
                            // Convert throws.
                            objdatopregunta.preg_codigo = listacodigo[i].ToString() == "" ? 0 : listacodigo[i].ToString() == "0" ? 0 : Convert.ToInt32(listacodigo[i].ToString());
                            objdatopregunta.int_fkcodigo_contrato = cdcontrato;
                            objdatopregunta.preg_descripcion = lista[i].ToString();
                            // Every question is saved with the same all-ones replica string and
                            // marked as modified.
                            objdatopregunta.bits_replica = "111111111111111111111111111111";
                            objdatopregunta.pre_modificado = 1;
                            funcionesContrato.UpdatePreguntas(objdatopregunta);                           
                        }
                    }
                }
            }
        }

        [WebMethod]
        public static List<gim_contrato> DetalleContrato(int codigoContrato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }
            ContratoBll funcionesContrato = new ContratoBll(objSession.cdgimnasio);
            List<gim_contrato> contratodatos = new List<gim_contrato>();
            contratodatos = funcionesContrato.ContratoCodigo(objSession.cdgimnasio, codigoContrato);
            return contratodatos;
        }

        [WebMethod]
        public static string convertFirma(int codigoContrato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }
            ContratoBll funcionesContrato = new ContratoBll(objSession.cdgimnasio);
            gim_contrato contratodatos = new gim_contrato();
            contratodatos = funcionesContrato.ContratoGym(objSession.cdgimnasio, codigoContrato);
            string imageBase64 = "";
            // With no stored signature the result is an empty string; otherwise it is plain Base64
            // with no prefix, unlike the input Base64ToImage expects.
            if (contratodatos.cont_firma_responsable != null)
            {
               byte[] byteArrayIn = contratodatos.cont_firma_responsable.ToArray();
               imageBase64 = Convert.ToBase64String(byteArrayIn); 
            }
            
            return imageBase64;
        }

        [WebMethod]
        public static bool GuardarActualizar(DatoContrato jsonClase)
        {
            bool actualizacion = jsonClase.updateSave;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // This method throws with "DeadSession", while the other page methods use
                // "SesionMuerta".
                throw new Exception("DeadSession");
            }
            ContratoBll funcionesContrato = new ContratoBll(objSession.cdgimnasio);
            gim_contrato clsContrato = new gim_contrato();
            ContratoBll insertUpdate = new ContratoBll();
            List<gim_contrato> listCont = new List<gim_contrato>();
            // Contracts are looked up by contract type, so each gym has at most one contract per type;
            // an update keeps the code of the contract found (an insert takes the gym's next code).
            listCont = insertUpdate.GetAllsContratoByGymList(objSession.cdgimnasio).Where(c => c.int_fkTipoContrato == jsonClase.int_fkTipoContrato).ToList();
            clsContrato.cdgimnasio = objSession.cdgimnasio;
            // When the gym has no contract of this type yet, the new code is the type number
            // itself; e.g. type 2 inserts contract code 2.
            clsContrato.cont_codigo = listCont.Count > 0 ? listCont[0].cont_codigo : jsonClase.int_fkTipoContrato;
            // If the image string cannot be decoded, the signature is stored as null. On update,
            // the existing signature is kept instead.
            clsContrato.cont_firma_responsable = Base64ToImage(jsonClase.cont_firma_responsable);
            clsContrato.cont_texto = jsonClase.cont_texto;
            clsContrato.int_fkTipoContrato = jsonClase.int_fkTipoContrato;
            clsContrato.bits_replica = "111111111111111111111111111111";
            clsContrato.cont_activar = true;
            clsContrato.cont_modificado = 0; 
            clsContrato.cont_mostrar_contrato = true;
            
            // No contract of this type exists, so insert it and attach the questions to the code
            // InsertarContrato returns.
            if (listCont == null || listCont.Count == 0)
            {
                int countcontrato = 0;
                countcontrato = funcionesContrato.InsertarContrato(clsContrato);
                DetallePreguntas(objSession.cdgimnasio, countcontrato, jsonClase.codigo, jsonClase.cuestionario);
                return true;
            }
            else
            {
                int? tipocontrato = 0;
                foreach (var item in listCont)
                {
                    tipocontrato = item.int_fkTipoContrato;
                }
                // listCont was filtered on this same type, so the comparison always holds and only
                // updateSave decides: without it, an existing contract of the type is rejected.
                if (tipocontrato == clsContrato.int_fkTipoContrato && jsonClase.updateSave != true)
                {
                    throw new Exception("Ya existe un contrato asociado a este tipo de contrato");
                }
                else
                {
                    // Updates are flagged as modified with 1, while inserts keep 0.
                    clsContrato.cont_modificado = 1;
                    if (clsContrato.cont_firma_responsable == null)
                        clsContrato.cont_firma_responsable = listCont[listCont.Count - 1].cont_firma_responsable;
                    funcionesContrato.ActualizarContrato(clsContrato);
                    // On update the questions are tied to the contract code sent by the client,
                    // not to the code found in listCont.
                    DetallePreguntas(objSession.cdgimnasio, jsonClase.cont_codigo, jsonClase.codigo, jsonClase.cuestionario);
                    return true;
                }
            }
        }

        [WebMethod]
        public static List<gim_preguntas> Preguntas(int cdcontrato)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("SesionMuerta");
            }
            // Returns the gym's questions for the given contract code, the same records
            // DetallePreguntas writes.
            ContratoBll funcionesContrato = new ContratoBll(objSession.cdgimnasio);
            List<gim_preguntas> datosPreguntas = new List<gim_preguntas>();
            datosPreguntas = funcionesContrato.getPreguntas(objSession.cdgimnasio, cdcontrato);
            return datosPreguntas;
        }
    }
}
